/*
 * Builds a runner track: Start lays six ground pieces and six obstacles ahead of the anchor, and
 * Update shows the player's z as the score. Each spawn method advances its own counter, so every
 * call places the next piece further along z.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapGenerator : MonoBehaviour
{
    public GameObject[] Obstacles;
	public GameObject[] grounds;
	public GameObject prefab;
	public GameObject player;
	public Transform anchor;
	public bool useMoreGrounds;
	public Text score;
	public Material mat;
	public float rotation;
	public float groundLen = 120f;
	public float height = -2f;

	private float offset = 100f;
	private Vector3 spawnHere;
	private Vector3 spawnObst;
	private float minusMat = 1f;
	private int counter;
	private int beg;
	private int end = 211;
	private int obstCnt = 1;
	private Quaternion groundRotation = Quaternion.identity;

     void Start()
    {
		spawnObst = new Vector3(0f, 3.2f, 0f);
		if (useMoreGrounds)
		{
			spawnHere = new Vector3(0, height, 0);
			groundRotation.w = 90;
		}
        else
        {
			spawnHere = new Vector3(0, 0, 0);

		}

		for (int i = 0; i <= 5; i++)
		{
			CreatePart();
			SpawnObstacle();

		}
		
    }

    void Update()
    {
		

		score.text = ((int)player.transform.position.z).ToString();
		
	}



	public void CreatePart()
	{
		// Pieces sit groundLen apart from the anchor: with 120, calls 0, 1, 2 place them at anchor
		// z + 0, 120, 240.
		spawnHere.z = anchor.position.z + groundLen * counter;
        

		if (useMoreGrounds)
		{
			
			Instantiate(grounds[Random.Range(0, grounds.Length)], spawnHere, Quaternion.identity);
		}
        else
        {
			Instantiate(prefab, spawnHere, Quaternion.identity);
		}

		
		counter = counter + 1;
		
	}

	public void SpawnObstacle()
	{
		Debug.Log(minusMat);

	

			// obstCnt starts at 1, so the first obstacle lands 100 ahead of the anchor, then 200,
			// 300 and so on.
			spawnObst.z = anchor.position.z + offset * obstCnt;
			// The int Random.Range excludes its upper bound, so indices run 0 to 210 until the
			// thirtieth obstacle widens the range to 223; Obstacles needs at least that many
			// entries.
			int index = Random.Range(beg, end);
			GameObject obj = Instantiate(Obstacles[index], spawnObst, Quaternion.identity);
			GameObject theChild = FindObjectRecursive.FindChild("Collectable", obj);
			Vector3 movement = theChild.transform.position;
			movement.z = theChild.transform.position.z - 50;
			theChild.transform.position = movement;

			if (obstCnt == 30)
			{
				end = 224;
			}

			obstCnt++;
		

	}

}
