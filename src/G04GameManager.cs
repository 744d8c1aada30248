using UnityEngine;

public class G04GameManager : MonoBehaviour {

	public bool standalone;
	public GameObject dropObject1;
	
	private GameObject platform;
	private GameObject currentObject;
	private Rect progressLabelRect;
	private Rect stabilityLabelRect;
	private Rect helpLabelRect;
	private string progressString;
	private string lastStableString;
	private int numDrops;
	private int stableDrops;
	private bool isStable;
	
	// Use this for initialization
	void Start () {
		platform = GameObject.Find("Platform");
		
		progressLabelRect = new Rect(0, 0, Screen.width, 50);
		stabilityLabelRect = new Rect(0, 50, Screen.width, 100);
		helpLabelRect = new Rect(0, Screen.height-50, Screen.width, Screen.height);
		
		numDrops = 0;
		isStable = true;
		
		SpawnNewObject();
	}
	
	// Update is called once per frame
	void Update () {
		if (currentObject)	// just update position of new object if any to be placed
		{
			// Using the negated camera z as depth places the point on the z = 0 plane for a camera
			// looking along +z.
			Vector3 mousePos = camera.ScreenToWorldPoint(
				new Vector3(Input.mousePosition.x, Input.mousePosition.y, 
					-camera.transform.position.z) );	// z depends on camera position
			currentObject.transform.position = mousePos;
			
			if (Input.GetMouseButtonDown(0))
			{	// hand the block over to physics
				// Collider and rigidbody are only added on drop so the held block does not collide
				// while following the mouse.
				currentObject.AddComponent<BoxCollider>();
				currentObject.AddComponent<Rigidbody>();
				currentObject.rigidbody.mass = 0.1f;
				// Rotation about x and y and motion along z are frozen so blocks stay in the 2D
				// plane.
				currentObject.rigidbody.constraints = 
					RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY
					| RigidbodyConstraints.FreezePositionZ;
				numDrops++;
				
				SpawnNewObject();
			}
		}
		
		// see whether platform is level
		isStable = (platform.transform.rigidbody.angularVelocity.magnitude == 0);
		if (isStable)
		{
			stableDrops = numDrops;
		}
		
		UpdateProgress();
		
		// check for restart/reset request
		if (Input.GetKeyDown(KeyCode.R)
				|| platform.transform.position.y < -5)
				// this criteria doesn't necessarily mean it will go off-screen!
		{
			// Reloading the scene resets all counters and blocks.
			Application.LoadLevel("Game04");
		}
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{	// escaping - quit if standalone, else return to game launcher
			if (standalone)
			{
				Application.Quit();
			}
			else
			{
				Application.LoadLevel("Launcher");
			}
		}
	}
	
	void OnGUI()
	{
		GUI.Label(progressLabelRect, progressString);
		
		if (isStable)
		{
			GUI.Label(stabilityLabelRect, "STABLE");	
		}
		else
		{
			// stableDrops counts dropped blocks still on screen, since off-screen blocks lower
			// numDrops.
			lastStableString = "Unstable - last stable with " + stableDrops 
					+ " blocks";
			GUI.Label(stabilityLabelRect, lastStableString);
		}
		
		GUI.Label(helpLabelRect, "[R]: Reset");
	}
	
	void SpawnNewObject()
	{
		Vector3 mousePos = camera.ScreenToWorldPoint(
				new Vector3(Input.mousePosition.x, Input.mousePosition.y, 
					-camera.transform.position.z) );	// z depends on camera position
				
		currentObject = Instantiate(dropObject1, mousePos,
				dropObject1.transform.rotation) as GameObject;
	}
	
	void UpdateProgress()
	{
		if (numDrops == 0)
		{
			progressString = "0 blocks dropped";
		}
		else
		{
			progressString = numDrops + " blocks dropped";
		}
	}
	
	public void DecrementBlockCount()
	{
		numDrops--;
	}
	
}
