using UnityEngine;

/// <summary>
/// While pause is set, PlayerCollision's countdown stays at 5.
/// </summary>
public class DoubleCoinsOneLifeAd : MonoBehaviour
{
	public bool pause;

	public bool isPaused()
	{
		return pause;
	}
}
