using UnityEngine;

/// <summary>
/// Blocks without a rigidbody are still being placed by the cursor and are never removed here.
/// </summary>
public class G04BlockBehaviour : MonoBehaviour {

	private G04GameManager gameScript;
	
	// Use this for initialization
	void Start () {
		gameScript = GameObject.Find("Main Camera").GetComponent<G04GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
		if (rigidbody)
		{	//remove if off screen to avoid performance degradation
			// Falling below -5 removes the block and takes it off the drop count.
			if (transform.position.y < -5)
			{
				gameScript.DecrementBlockCount();
				Destroy(gameObject);
			}
		}
	}
}
