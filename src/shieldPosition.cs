/*
 * Follows target's position each frame and pulses its scale around 7.1 with a sine wave. That
 * scale is multiplied by the static transisitionState, so 0 shrinks it toward nothing and 1 shows
 * it. Above scale 3 it also spins, and target's side of x 5 sets the spin direction.
 */
using UnityEngine;

public class shieldPosition : MonoBehaviour {
	
	public Transform target;
	private Transform thisTransform;
	private Vector2 velocity;
	public float smoothTime = 0.3f;


	public float speed;
	public float count ;
	public float rotateSpeed = -60f;
 
    public Vector3  targetPosition ;
	public static int transisitionState= 0;
	// Use this for initialization
	void Start () {
		thisTransform = transform ;

	}
	
	// Update is called once per frame
	void Update () {
		targetPosition = target.position ;
		if(thisTransform.localScale.x > 3){
			
			if(targetPosition.x > 5){
				thisTransform.Rotate(0,0,-rotateSpeed);
				}
			else{
				thisTransform.Rotate (0,0,rotateSpeed);
				}
			}
		thisTransform.position = targetPosition;
        count += speed * Time.deltaTime;
        float scale = Mathf.Sin (count);
        Vector3 newScale = new Vector3 (7.1f,7.1f,7.1f) + new Vector3 (scale,scale,scale);
        newScale = newScale * transisitionState;
        // Scale changes by at most 10 units per second.
        thisTransform.localScale = Vector3.MoveTowards (thisTransform.localScale,newScale,Time.deltaTime * 10); 
	}
	}
