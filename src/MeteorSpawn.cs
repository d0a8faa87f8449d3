/*
 * From the start and every half second after, spawns a meteor copy 250 units ahead of the spawner
 * on z, cycling its position left, middle, right, middle, left.
 */
using UnityEngine;

public class MeteorSpawn : MonoBehaviour
{
	public GameObject meteor;
    private float zax;
    private int cnt = -1;
    private int by = 1;
    void Start()
	{
        Debug.Log("WHYYYYY");
        InvokeRepeating("CreateMeteor", 0f, 0.5f);
	}

    private void CreateMeteor()
    {
        zax = gameObject.transform.position.z + 250;
        Vector3 pos = Vector3.zero;
        Quaternion rot = Quaternion.identity;

        // cnt steps 0, 1, 2, 1, 0 because by flips at the ends; integer Range excludes its max, so
        // left x runs -29 to -6.
        cnt += by;
        if (cnt == 2)
        {
            by = -1;
            pos = new Vector3(UnityEngine.Random.Range(6, 30), UnityEngine.Random.Range(0, 10), zax);
        }

        else if (cnt == 0)
        {
            by = 1;
            pos = new Vector3(-UnityEngine.Random.Range(6, 30), UnityEngine.Random.Range(0, 15), zax);
        }
    
        else if(cnt == 1)
            pos = new Vector3(UnityEngine.Random.Range(-5, 5), UnityEngine.Random.Range(10, 20), zax);
        Instantiate(meteor, pos, rot);
    }
}
