using UnityEngine;

public class player : MonoBehaviour {
	// Static, so it outlives a level load: Start brings the player back to life in a restarted level.
	public static int health;
	// Use this for initialization
	void Start () {
		health = 1;
	}
}
