// Runs the scripts in src/ through the example player, with the input lines a user gives it.
// The tests share the stand-in's static state, so they stay in one class and run one at a time.
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {

	// Starts a scene as the player does, with what earlier tests left cleared, and runs its first frame.
	static void Start(string scene, bool standalone) {
		Application.quit = false;
		Input.axes.Clear();
		Time.deltaTime = 0.02f;
		Player.standalone = standalone;
		Player.Load(scene);
		Player.Command("wait 1");
	}

	static T[] All<T>() where T : Component {
		return GameObject.scene.Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();
	}

	static bool OnLauncher() {
		return GameObject.Find("Main Camera").GetComponent<LauncherMenu>() != null;
	}

	static int Lit() {
		return All<G01TileBehaviour>().Count(t => t.isOn);
	}

	static Transform Tile(int row, int col) {
		return All<G01TileBehaviour>().Single(t => t.rowIndex == row && t.colIndex == col).transform;
	}

	// Holds one axis for a frame, checks how far the ship moved, then lets go.
	static void Moves(string axis, string value, float dx, float dy) {
		Vector3 before = GameObject.Find("Ship").transform.position;
		Player.Command("axis " + axis + " " + value);
		Vector3 after = GameObject.Find("Ship").transform.position;
		Assert.Equal(before.x + dx, after.x, 4);
		Assert.Equal(before.y + dy, after.y, 4);
		Player.Command("axis " + axis + " 0");
	}

	[Fact]
	public void LauncherStartsEachGameAndQuits() {
		Start("Launcher", false);
		Player.Command("click 400 340");
		Assert.NotNull(GameObject.Find("GameLogicObject"));
		Start("Launcher", false);
		Player.Command("click 400 260");
		Assert.NotNull(GameObject.Find("Main Camera").GetComponent<G04GameManager>());
		Player.Command("key Escape");	// Balance started from the launcher returns to it
		Assert.True(OnLauncher());
		Player.Command("click 400 100");	// beside the buttons
		Assert.True(OnLauncher());
		Player.Command("key Escape");
		Assert.True(Application.quit);
	}

	[Fact]
	public void FlipTurnsTheClickedTileAndItsNeighbours() {
		Start("Game01", false);
		Assert.Contains("0.0% complete", GUI.drawn);
		Player.Command("click 148 48");	// the bottom left corner
		Assert.Equal(3, Lit());
		Assert.Contains("4.7% complete", GUI.drawn);
		Player.Command("click 364 264");	// row 3, column 3
		Assert.Equal(8, Lit());
		Player.Command("click 148 48");
		Assert.Equal(5, Lit());
		Assert.Contains("7.8% complete", GUI.drawn);
		Player.Command("wait 50");
		Assert.Equal(180, Tile(3, 3).rotation.eulerAngles.x);
		Player.Command("key Escape");
		Assert.True(OnLauncher());
		Start("Game01", true);
		Player.Command("key Escape");
		Assert.True(Application.quit);
	}

	[Fact]
	public void FlipsStopAtTheEdgesAndEachEndsOnAHalfTurn() {
		Start("Game01", false);
		Time.deltaTime = 0.035f;	// 7 degrees a frame, so each flip overshoots 180 by 2
		Player.Command("click 652 552");	// the top right corner
		Assert.Equal(3, Lit());
		Player.Command("click 652 552");	// a second flip, queued behind the first
		Player.Command("wait 60");
		Assert.Equal(0, Lit());
		Assert.Equal(360, Tile(7, 7).rotation.eulerAngles.x);
	}

	[Fact]
	public void ShipMovesAtMostItsMaximumAndShoots() {
		Start("Game02", true);
		// Vertical moves the ship along x and Horizontal along -y, at most 5 a second.
		Moves("Vertical", "1", 0.1f, 0);
		Moves("Vertical", "-1", -0.1f, 0);
		Moves("Horizontal", "1", 0, -0.1f);
		Moves("Horizontal", "-1", 0, 0.1f);
		Moves("Vertical", "0.2", 0.04f, 0);	// below the maximum
		Assert.Null(GameObject.Find("Bullet"));
		Player.Command("key LeftControl");
		Assert.Equal(GameObject.Find("Ship").transform.position, GameObject.Find("Bullet").transform.position);
	}

	[Fact]
	public void EnemiesComeInAtX20AndMoveLeft() {
		Start("Game02", true);
		int count = 0;
		for (int i = 0; i < 100000 && count < 10; i++)
		{
			Player.Frame();
			G02EnemyBehaviour[] enemies = All<G02EnemyBehaviour>();
			if (enemies.Length > count)
			{
				Transform enemy = enemies.Last().transform;
				Assert.Equal(20, enemy.position.x);
				Assert.InRange(enemy.position.y, -8, 7);
				Player.Frame();
				Assert.Equal(19.8, enemy.position.x, 4);
				count = enemies.Length;
			}
		}
		Assert.Equal(10, count);
	}

	[Fact]
	public void BalanceDropsBlocksAndResets() {
		Start("Game04", false);
		Assert.Contains("0 blocks dropped", GUI.drawn);
		Player.Command("click 300 200");
		Assert.Contains("1 blocks dropped", GUI.drawn);
		G04BlockBehaviour[] blocks = All<G04BlockBehaviour>();
		Assert.Equal(2, blocks.Length);
		Rigidbody dropped = blocks[0].rigidbody;
		Assert.Equal(0.1f, dropped.mass);
		Assert.Equal(RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY
				| RigidbodyConstraints.FreezePositionZ, dropped.constraints);
		Assert.Null(blocks[1].rigidbody);	// the new block is held
		// There is no physics: the test tips the platform and lets the block fall itself.
		GameObject.Find("Platform").rigidbody.angularVelocity = new Vector3(0, 0, 1);
		Player.Command("wait 1");
		Assert.Contains("Unstable - last stable with 1 blocks", GUI.drawn);
		dropped.transform.position = new Vector3(0, -6, 0);
		Player.Command("wait 2");	// the count drops after the label of the first frame
		Assert.DoesNotContain(dropped.gameObject, GameObject.scene);
		Assert.Contains("0 blocks dropped", GUI.drawn);
		Player.Command("click 300 200");
		Player.Command("key R");
		Player.Command("wait 1");
		Assert.Contains("0 blocks dropped", GUI.drawn);
		Assert.Contains("STABLE", GUI.drawn);
		Player.Command("click 300 200");
		GameObject.Find("Platform").transform.position = new Vector3(0, -6, 0);
		Player.Command("wait 2");
		Assert.Contains("0 blocks dropped", GUI.drawn);
		Assert.Single(All<G04BlockBehaviour>());
		Start("Game04", true);
		Player.Command("key Escape");
		Assert.True(Application.quit);
	}
}
