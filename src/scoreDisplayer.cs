/*
 * Every 0.05 s adds to a static score in proportion to player.health and shows it rounded.
 */
using UnityEngine;

public class scoreDisplayer : MonoBehaviour {
	
	public TextMesh myText ;
	public float incrementSpeed;
	public static float score ;
	void Start () {
		score = 0;
		myText = GetComponent<TextMesh>();
		InvokeRepeating("Updates",0f,0.05f);
	}
	
	void Updates () {
		if(player.health < 0){
			return ;
			}
		// At zero health the score stops and the text slides 2 units per tick until it leaves view
		// and is destroyed.
		score += incrementSpeed * 0.05f * player.health;
		myText.text = string.Empty + Mathf.Round(score);
		if(player.health == 0 ){
			transform.Translate(0.05f*40,0,0);
			}
	}
	void OnBecameInvisible(){
		Destroy(gameObject);
		}
}
