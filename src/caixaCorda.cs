using UnityEngine;

public class caixaCorda : MonoBehaviour {
	public GameObject caixa;

	void OnCollisionEnter2D(Collision2D obj){
		if (obj.gameObject.tag == "arrow") { //if the object collides with an arrow, it puts a nailed box in that place and destroys the object
						// Spawns the replacement at this position with no rotation.
						Instantiate (caixa, transform.position, Quaternion.identity);
						Destroy (gameObject);
				}

	}
}
