/*
 * Each frame moves the object up to one unit toward tr, unscaled by frame time, and tumbles it by
 * a small random rotation.
 */
using UnityEngine;

public class MeteorMovement : MonoBehaviour {
    public GameObject tr;

	void Update () 
    {
        RotateSlide();
	}
	
    void RotateSlide()
    {
        gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, tr.transform.position, 1f);

        gameObject.transform.Rotate(new Vector3(UnityEngine.Random.Range(-5f, 5f), UnityEngine.Random.Range(-5f, 5f), UnityEngine.Random.Range(-5f, 5f)) * Time.deltaTime * 10f);
    }
}
