/*
 * Builds a grid of tile copies, indexed by row and then column, and shows the percentage of tiles
 * that are on. A clicked tile flips itself and then calls TriggerAdjacentFlips, which flips its up
 * to four orthogonal neighbours and recomputes the progress text. LayoutTileGrid must run in Start
 * before any click or progress count, because both index the grid by row and column.
 */
using UnityEngine;
using System.Collections;

public class G01TileManager : MonoBehaviour {

	public bool standalone;
	public int tilesWide = 8;
	public int tilesHigh = 8;
	public float tileSpaceBorder = 0.1f;
	public GameObject tileTemplate;
	
	private ArrayList mTileGrid;
	private Rect progressLabelRect;
	private string progressString;
	
	// Use this for initialization
	void Start () {
		progressLabelRect = new Rect(0, 0, Screen.width, 50);
		LayoutTileGrid();
		UpdateProgress();
	}
	
	// Update is called once per frame
	void Update () {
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
	}
	
	void LayoutTileGrid()
	{
		mTileGrid = new ArrayList();
		
		for (int row = 0 ; row < tilesHigh ; row++)
		{
			mTileGrid.Add(new ArrayList());
			// The pitch is the tile scale plus a border on each side, and the integer half count
			// centres the rows. For example, with tilesHigh 8 the half count is 4, so row 0 sits
			// at -3.5 pitches and row 7 at +3.5.
			float posY = ((float)row - (tilesHigh / 2) + 0.5f) 
					* (tileTemplate.transform.localScale.y + tileSpaceBorder*2);
		
			for (int col = 0 ; col < tilesWide ; col++)
			{
				float posX = ((float)col - (tilesWide / 2) + 0.5f) 
						* (tileTemplate.transform.localScale.x + tileSpaceBorder*2);
						
				GameObject tileObject = Instantiate(tileTemplate, new Vector3(posX, posY, 0),
						tileTemplate.transform.rotation) as GameObject;
						
				G01TileBehaviour tileScript = tileObject.GetComponent<G01TileBehaviour>();
				tileScript.rowIndex = row;
				tileScript.colIndex = col;
				
				ArrayList myRow = mTileGrid[row] as ArrayList;
				myRow.Add(tileObject);
			}
		}
	}
	
	void UpdateProgress()
	{
		int tilesLit = 0;
		
		for (int row = 0 ; row < tilesHigh ; row++)
		{
			for (int col = 0 ; col < tilesWide ; col++)
			{
				GameObject tileObject = (mTileGrid[row] as ArrayList)[col] as GameObject;
				G01TileBehaviour tileScript = tileObject.GetComponent<G01TileBehaviour>();
				if (tileScript.IsTileOn())
				{
					tilesLit++;
				}
			}
		}
		
		// The 0.01 offset is added before formatting. For example, 1 lit tile of 64 gives 1.5625 +
		// 0.01 = 1.5725, which prints as "1.6% complete". Tiny values take the fixed string
		// because "#.#" would print no digits for them.
		float pctComplete = ((float)tilesLit / (tilesHigh * tilesWide)) * 100 + 0.01f;

		if (pctComplete < 0.1f)
		{
			progressString = "0.0% complete";
		}
		else
		{
			progressString = pctComplete.ToString("#.#") + "% complete";
		}
	}
	
	/// <summary>
	/// Neighbours are flipped in the order above, left, right, below, and edge tiles have fewer of
	/// them. The clicked tile itself is flipped by its caller, not here.
	/// </summary>
	public void TriggerAdjacentFlips(int flippedTileRow, int flippedTileCol)
	{
		if (flippedTileRow > 0)	// non-top row so flip tile above (no vertical wrap)
		{
			GameObject above = (mTileGrid[flippedTileRow-1] 
						as ArrayList)[flippedTileCol] as GameObject;
			G01TileBehaviour aboveScript = above.GetComponent<G01TileBehaviour>();
			aboveScript.FlipTile();
		}
		
		if (flippedTileCol > 0)	// non-left col so flip tile to left (no horiz wrap)
		{
			GameObject left = (mTileGrid[flippedTileRow] 
						as ArrayList)[flippedTileCol-1] as GameObject;
			G01TileBehaviour leftScript = left.GetComponent<G01TileBehaviour>();
			leftScript.FlipTile();
		}

		if (flippedTileCol < tilesWide - 1)	// non-right col so flip tile to right (no horiz wrap)
		{
			GameObject right = (mTileGrid[flippedTileRow] 
						as ArrayList)[flippedTileCol+1] as GameObject;
			G01TileBehaviour rightScript = right.GetComponent<G01TileBehaviour>();
			rightScript.FlipTile();
		}

		if (flippedTileRow < tilesHigh - 1)	// non-bottom row so flip tile below (no vert wrap)
		{
			GameObject below = (mTileGrid[flippedTileRow+1] 
						as ArrayList)[flippedTileCol] as GameObject;
			G01TileBehaviour belowScript = below.GetComponent<G01TileBehaviour>();
			belowScript.FlipTile();
		}
		
		UpdateProgress();
	}
	
}
