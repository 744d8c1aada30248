using UnityEngine;

public class LauncherMenu : MonoBehaviour {

	private Rect helpLabelRect;
	private Rect button1Rect;
	private Rect button2Rect;
	
	// Use this for initialization
	void Start () {
		// button rectangles - two of them stacked around the middle
		int centerX = Screen.width >> 1;
		int centerY = Screen.height >> 1;
		int sizeX = Screen.width >> 3;
		int sizeY = Screen.height >> 3;
		// The first button ends at the vertical centre and the second starts there, so the pair
		// straddles the middle.
		int yPos = centerY - sizeY;
		
		button1Rect = new Rect(centerX-(sizeX>>1), yPos, sizeX, sizeY);
		yPos += sizeY;
		button2Rect = new Rect(centerX-(sizeX>>1), yPos, sizeX, sizeY);
		
		helpLabelRect = new Rect(0, Screen.height-50, Screen.width, Screen.height);
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {	// escaping - quit - no need to check flag since this IS the launcher
			Application.Quit();
        }
	}
	
	void OnGUI()
	{
		GUI.Label(helpLabelRect, "[Esc] returns here from each game");
		
		if (GUI.Button(button1Rect, "Flip"))
		{
			Application.LoadLevel("Game01");
		}
		if (GUI.Button(button2Rect, "Balance"))
		{
			Application.LoadLevel("Game04");
		}
	}
}
