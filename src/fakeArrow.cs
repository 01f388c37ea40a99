/*
 * Turns off collision between this object and the Player while the Player overlaps its trigger,
 * and turns it back on when the Player leaves.
 */
using UnityEngine;

public class fakeArrow : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D obj){
		if (obj.gameObject.tag == "Player") {
			Physics2D.IgnoreCollision(this.GetComponent<Collider2D>(), obj.GetComponent<Collider2D>(), true);
				}
	}
	void OnTriggerExit2D(Collider2D obj){
		if (obj.gameObject.tag == "Player") {
			Physics2D.IgnoreCollision(this.GetComponent<Collider2D>(), obj.transform.GetComponent<Collider2D>(), false);
		}
	}
}
