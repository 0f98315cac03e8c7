/*
 * At start, aims at a fixed point low on the opposite side to where it spawned. The spawn side is
 * tested against x 9 and also sets the spin direction. Destruction is scheduled after 4 s. It then
 * flies at 30, or at 40 above score 1000, or at 50 above 2000.
 */
using UnityEngine;

public class shurikenEnemy : MonoBehaviour {
	public Vector3 target ;
	public Transform myTransform ;
	private int speed = 30;
	private int inverse =1 ;
	// Use this for initialization
	void Start () {
		myTransform = transform ;
		attackPlayer ();
		if(scoreDisplayer.score > 2000){
			speed = 50 ;
			}
		else if(scoreDisplayer.score > 1000){
			speed = 40 ;
			}
	}
	void OnBecameInvisible(){
		Destroy(gameObject);
			
		}
	// Update is called once per frame
	void Update () {
		myTransform.position = Vector3.MoveTowards(myTransform.position, target, speed * Time.deltaTime);
		myTransform.Rotate(0,0,10 * inverse);
		}
	void attackPlayer(){
		if(transform.position.x > 9){
			inverse = 1 ;
			target = new Vector3(-16,-16,-5);
			}
		else{
			target = new Vector3(16,-16,-5);
			inverse = -1;
			}
		Destroy(gameObject,4);
		}
}
