using UnityEngine;

public class G02ShipBehaviour : MonoBehaviour {

	public GameObject bulletTemplate;
	public int shipSpeedMod;
	public float maxSpeedX;
	public float maxSpeedY;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// apply limited movement
		float translateX = Input.GetAxis("Vertical") * shipSpeedMod;
		// Clamps each axis to its own maximum in both directions, keeping the sign.
		translateX = (translateX < 0) ? Mathf.Max( translateX, -maxSpeedX) 
									  : Mathf.Min(translateX, maxSpeedX);
		float translateY = Input.GetAxis("Horizontal") * shipSpeedMod;
		translateY = (translateY < 0) ? Mathf.Max( translateY, -maxSpeedY) 
									  : Mathf.Min(translateY, maxSpeedY);

		transform.Translate(translateX*Time.deltaTime, -translateY*Time.deltaTime, 0);
		
		// check shooting keypress
		if (Input.GetKeyDown(KeyCode.LeftControl))
		{
			Shoot();
		}
	}
	
	void Shoot()
	{	// create bullet object in same place as player
		Instantiate(bulletTemplate, transform.position, bulletTemplate.transform.rotation);
	}
}
