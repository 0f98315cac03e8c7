/*
 * Starts at a random whole x from -6 to 5, since the integer Random.Range excludes its maximum. It
 * cycles runTextures as frames and moves sideways at a speed scaled by player.health. Past x ±8 it
 * reverses and mirrors its x scale.
 */
using UnityEngine;

public class verticalMovementEnemy : MonoBehaviour {
	private Vector3 originalPosition;
	private Transform myTransform;
	public float moveMentSpeed; 
	private float changedTime = 0f; 
	public Texture[] runTextures ;
	private float runAnimationTextureCount;
	public float runAnimationTextureSpeed;
	public Material mat;
	// Use this for initialization
	void Start () {
		
		myTransform = transform ;
		originalPosition = myTransform.position ;
		myTransform.position = new Vector3(Random.Range(-6,6),originalPosition.y,originalPosition.z);
		mat = renderer.material;
		myTransform.localScale = new Vector3(.37627542f,.7762754f,7.2f);
		}
	
	// Update is called once per frame
	void Update () {
		runAnimationTextureCount += runAnimationTextureSpeed * Time.deltaTime ;
		// The frame counter wraps to 0 once past the last index. Rounding picks the frame, so with
		// 4 textures a count of 2.6 shows frame 3.
		if(runAnimationTextureCount > runTextures.Length-1){
			runAnimationTextureCount = 0 ;
			}
		mat.mainTexture = runTextures[Mathf.RoundToInt(runAnimationTextureCount)];
		myTransform.Translate (moveMentSpeed * Time.deltaTime * player.health, 0, 0);
		// Edge checks run at most every 0.3 s, so the enemy can move back inside ±8 before it can
		// be reversed again.
		if(Time.timeSinceLevelLoad - changedTime > 0.3f){
			changedTime = Time.timeSinceLevelLoad;
			if(myTransform.position.x >8){
				moveMentSpeed *= -1;
				myTransform.localScale = new Vector3(.37627542f,.7762754f,7.2f);
				}else if(myTransform.position.x < -8){
					moveMentSpeed*= -1 ;
				myTransform.localScale = new Vector3(-.37627542f,.7762754f,7.2f);
					}
			}
		}
}
