using UnityEngine;

public class staticSpeed : MonoBehaviour {
	public static Vector3 scrollingSpeed = new Vector3(0f,-30f,0f);
	
	// Use this for initialization
	void Start () {
		scrollingSpeed.y = -30f;
		}
	
	// Update is called once per frame
	void Update () {
		// Scroll speed only grows while the player lives and stops once it reaches -60.
		if(scrollingSpeed.y > -60 && player.health > 0){
			scrollingSpeed -= new Vector3(0,Time.deltaTime*.05f,0);
		}
		
	}
}
