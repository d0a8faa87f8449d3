using UnityEngine;

public class BasicRotation : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        // Scaled by deltaTime: 10 degrees per second around each axis at any frame rate.
        gameObject.transform.Rotate(new Vector3(1, 1, 1) * Time.deltaTime * 10);
    }
}
