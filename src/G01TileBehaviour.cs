/*
 * A clickable tile that toggles its on state at once and shows each toggle as a half turn about
 * its x axis. A click also asks the manager to flip its neighbours.
 */
using UnityEngine;

public class G01TileBehaviour : MonoBehaviour {

	public int rowIndex;
	public int colIndex;
	public bool isOn;
	
	private G01TileManager tileManagerScript;
	private int mQueuedFlips;
	private float mAngleFlipped;
	
	// Use this for initialization
	void Start () {
		tileManagerScript = 
				GameObject.Find("GameLogicObject").GetComponent<G01TileManager>();
	}
	
	// Update is called once per frame
	void Update () {
		if (mQueuedFlips > 0)
		{
			// At 200 degrees per second, a half turn takes 0.9 seconds. Queued flips play one
			// after another, so isOn can change before the tile has visibly turned.
			float angleDeg = Time.deltaTime * 200;
			transform.Rotate(angleDeg, 0, 0);
			mAngleFlipped += angleDeg;

			if (mAngleFlipped >= 180)
			{
				transform.Rotate(180 - mAngleFlipped, 0, 0);	// tidy orientation to an integer number of flips
				mQueuedFlips--;
				mAngleFlipped = 0;
			}
		}
	}
	
	void OnMouseDown()
	{
		audio.Play();
		
		FlipTile();
		tileManagerScript.TriggerAdjacentFlips(rowIndex, colIndex);
	}
	
	public void FlipTile()
	{
		mQueuedFlips++;
		isOn = !isOn;
	}
	
	public bool IsTileOn()
	{
		return isOn;
	}
}
