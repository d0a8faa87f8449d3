using UnityEngine;

/// <summary>
/// Holds the speed that every objectsBackwards reads; it rises slowly with scaled time, so it stands
/// still while the game is frozen.
/// </summary>
public class BackwardsTimer : MonoBehaviour
{
	public float speed = 16;

	void Update()
	{
		speed += Time.deltaTime / 10;
	}
}
