/*
 * Every 2 seconds, spawns a copy of meteor at z = 240.
 */
using UnityEngine;

public class islandSpawner : MonoBehaviour
{

    public GameObject meteor;

    private int cnt = -1;
    private int by = 1;


    // Use this for initialization
    void Start()
    {
        InvokeRepeating("CreateMeteor", 0f, 2f);


    }

    void CreateMeteor()
    {
        Vector3 pos = Vector3.zero;
        Quaternion rot = Quaternion.identity;

        // cnt bounces 0, 1, 2, 1, 0, and so on. The spawn point follows it: left (negative x),
        // center, right, center.
        cnt += by;



        if (cnt == 2)
        {

            by = -1;

            // Integer Random.Range excludes the upper bound, so x is 6 to 29 here.
            pos = new Vector3(Random.Range(6, 30), Random.Range(10, 20), 240);

        }

        else if (cnt == 0)
        {

            by = 1;

            pos = new Vector3(-Random.Range(6, 30), Random.Range(10, 25), 240);

        }

        else if (cnt == 1)
        {

            pos = new Vector3(Random.Range(-5, 5), Random.Range(10, 30), 240);

        }

        Instantiate(meteor, pos, rot);
    }
}
