using UnityEngine;

public class Navio : MonoBehaviour {
	 
	public int moveSpeed = 20;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate (Vector2.right * Time.deltaTime * moveSpeed); //makes the boat go to the right
    }
    /// <summary>
    /// The first contact with anything not tagged GameController disables further collisions with
    /// that collider, so the boat passes through.
    /// </summary>
    void OnCollisionEnter2D(Collision2D obj){ //Fake Collision
		if (obj.gameObject.tag != "GameController") {
			Physics2D.IgnoreCollision(obj.collider, this.GetComponent<Collider2D> ()); //all other objects ignore this boat
		}
	}
}
