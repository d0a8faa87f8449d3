using UnityEngine;

public class TestingSTUFFF : MonoBehaviour {


    private float timeAdded;

    // Use this for initialization
    void Start () {
        // Marks the moment three seconds after Start, which Update compares against.
        timeAdded = Time.time + 3;

    }
	
	// Update is called once per frame
	void Update () {


        if (timeAdded <= Time.time)
        {



        }


	}
}
