using UnityEngine;

public class G02GameManager : MonoBehaviour {

	public GameObject enemyTemplate;
	public float spawnTickPeriod = 0.5f;	// in seconds
	
	private float spawnTimer;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// spawn objects
		if (spawnTimer >= spawnTickPeriod)
		{
			spawnTimer = 0;
			// Each tick there is a 10% chance to spawn one enemy at x 20 with integer y from -8 to
			// 7.
			if (Random.Range(0, 100) < 10)
			{
				Instantiate(enemyTemplate, 
						new Vector3(20, Random.Range(-8, 8), 0), 
						enemyTemplate.transform.rotation);
			}
		}
		else
		{
			spawnTimer += Time.deltaTime;
		}
	}
}
