/*
 * Flies the arrow left in its own local space every frame and destroys it on a collision. Hitting
 * a "gruda"-tagged object first leaves a copy of the arrow prefab there, with its Z rotation set
 * to zero.
 */
using UnityEngine;

public class Arrow : MonoBehaviour { 
	public GameObject arrow;

	public int moveSpeed = 5;

    void Start()
    {
		transform.Translate (Vector2.left * Time.deltaTime * moveSpeed);

    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate (Vector2.left * Time.deltaTime * moveSpeed);
    }
	    void OnCollisionEnter2D(Collision2D obj){
        // Hits on Player or navio tags leave the arrow flying.
        if (obj.gameObject.tag != "Player" && obj.gameObject.tag != "navio" && obj.gameObject.tag != "gruda"){
 			
			Destroy(gameObject);
		} else if (obj.gameObject.tag == "gruda") {
			GameObject stuckArrow = Instantiate(arrow, transform.position, Quaternion.identity);
			stuckArrow.transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y,  0);
			Destroy(gameObject);
		}
    }
}
