/*
 * Drives this rigidbody straight along world z at the speed held by BackwardsTimer on the object
 * named scripts, re-read every physics step.
 */
using UnityEngine;

public class objectsBackwards : MonoBehaviour { 
    private GameObject scripts;
	public float speed = 16;
    private bool flag = true;

    void Start()
    {
        scripts = GameObject.Find("scripts");
        // Yaw above 3.2 degrees sends it backward.
        if(gameObject.transform.eulerAngles.y > 3.2)
        {
            flag = false;
        }
    }

	void FixedUpdate()
	{
        speed = scripts.GetComponent<BackwardsTimer>().speed;
        if(flag)
        {
            gameObject.GetComponent<Rigidbody>().velocity = Vector3.forward * speed;
        }
        else
        {
            gameObject.GetComponent<Rigidbody>().velocity = Vector3.back * speed;
        }
        
    }
}
