/*
 * When the Player touches it, plays the spike animation and starts a frame count. When the count
 * reaches 18, takes 3 health from the linked player. Touching the ground destroys it.
 */
using UnityEngine;

public class Espinho : MonoBehaviour {
	public Animator anim;
	public Player player;
	bool ok;
	int tempo;



	// Update is called once per frame
	void Update () {
		if (ok == true) {
						tempo = tempo + 1;
						morreu (tempo);
				}
	}
	void OnCollisionEnter2D(Collision2D obj){
		if (obj.gameObject.tag == "Player") {
			anim.Play ("espinho");
			ok = true;
		}
	}
	void morreu(int tempo){
		if (tempo == 18) {
			player.perdeVida(3);
		}
	}
	void OnTriggerEnter2D(Collider2D obj){
		if (obj.gameObject.tag == "chao") {
			Destroy (gameObject);
		}
	}
}
