using UnityEngine;

/// <summary>
/// Spins a collectible.
/// </summary>
public class RotatingCollectible : MonoBehaviour 
{ //the rotating thing
	void Update () 
  	{
        // 45 degrees per second on each axis, independent of frame rate.
        gameObject.transform.Rotate(new Vector3(45, 45, -45) * Time.deltaTime);
	}
} //end of rotating thing
