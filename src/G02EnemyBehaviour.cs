using UnityEngine;

/// <summary>
/// Enemies only move left along local x at a fixed speed.
/// </summary>
public class G02EnemyBehaviour : MonoBehaviour {

	public int shipSpeed = 10;	// in m/s
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(-shipSpeed*Time.deltaTime, 0, 0);
	}
}
