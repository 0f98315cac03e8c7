using UnityEngine;

public class NewBoudergenerate2 : MonoBehaviour {
	private Transform thisTransform;
	// Use this for initialization
	void Start () {
		thisTransform = transform;
		}
	
	// Update is called once per frame
	void Update () {
		thisTransform.Translate(staticSpeed.scrollingSpeed * Time.deltaTime);
				// Instead of being destroyed, it wraps back above the view once it passes y -150,
				// so one object scrolls forever.
				if(thisTransform.position.y <-150){
						thisTransform.position = new Vector3(3,100,-17);
			}
		}
}
