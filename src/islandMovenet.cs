/*
 * Each frame the object moves up to 0.5 units toward tr and spins. The spin axis and speed are
 * picked at random once in Start.
 */
using UnityEngine;

public class islandMovenet : MonoBehaviour {

    public GameObject tr;
    public GameObject tr2;
    public GameObject tr3;

    private float x;
    private float y;
    private float z;

    private float by;

    // Use this for initialization
    void Start () {

        x = Random.Range(-5f, 5f);
        y = Random.Range(-5f, 5f);
        z = Random.Range(-5f, 5f);

        by = Random.Range(2f, 10f);

    }
	
	// Update is called once per frame
	void Update () {
        RotateSlide();


        
        
    }

    void RotateSlide()
    {
        gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, tr.transform.position, 0.5f);
        // Rotation speed scales with frame time. The 0.5-unit move step above does not.
        gameObject.transform.Rotate(new Vector3(x, y, z) * Time.deltaTime * by);

    }
}
