using UnityEngine;

/// <summary>
/// Patrol is counted in frames, so its distance depends on frame rate.
/// </summary>
public class Enemy : MonoBehaviour
{
	public Animator anim;
	private int num;



    /// <summary>
    /// Used as a divisor: each frame moves 1/15 unit, so 15 gives about 3.3 units per 50-frame
    /// half.
    /// </summary>
    public int moveSpeed = 15;


    // Use this for initialization

    void Start()
    {
    }


    // Update is called once per frame
    void Update()
    {
		// Frames 0 to 49 walk right and 50 to 99 walk back left; the animator flags flip at 0
		// and 50, and the counter wraps at 100.
		if (num < 50) {
			if (num == 0) {
				anim.SetBool ("esquerda", false);
				anim.SetBool ("direita", true);
			}
			// Integer division is avoided because Vector2 / int is a float division.
			transform.Translate (Vector2.right / moveSpeed);
			num = num + 1;
		} else if (num >= 50 && num < 100) {
			if (num == 50) {
				anim.SetBool ("direita", false);
				anim.SetBool ("esquerda", true);
			}
			transform.Translate (Vector2.left /moveSpeed);
			num = num + 1;
		} else {
			num = 0;
		}
	}


	void OnCollisionEnter2D(Collision2D obj){
		if (obj.gameObject.tag == "arrow") {
			Destroy (gameObject);
		}
	}
}
