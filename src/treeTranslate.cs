using UnityEngine;

public class treeTranslate : MonoBehaviour {
	private Transform thisTransform ;

	// Use this for initialization
	void Start () {
		thisTransform = transform;
		}
	void OnBecameInvisible(){
		Destroy(gameObject);
		}
	
	// Update is called once per frame
	void Update () {
		// All scenery reads the same shared static speed, so objects stay in step as it
		// accelerates.
		thisTransform.Translate(staticSpeed.scrollingSpeed * Time.deltaTime);
		}
}
