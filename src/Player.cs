using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour {
	/// <summary>
	/// Negative, so Vector2.right moves the player left in local space; the y rotation of 0 or 180
	/// decides the world direction.
	/// </summary>
	public int moveSpeed = -50;
	public Animator anim;
	public GameObject restartButton;
	public GM gm;
	Rigidbody2D rb;
	public Text vidaText;
	bool canwalk;
	bool isDead;
	bool isGrounded; //Checks if you are in the ground, so you don´t stay there jumping forever
	/// <summary>
	/// Counts frames, not seconds, so the walk pose restart rate depends on frame rate.
	/// </summary>
	int i; //counts frames of the walking animation
	int vida; //health of the player
	/// <summary>
	/// Only ganhaVida caps at this; Start sets health below it.
	/// </summary>
	int vidaMax = 5; //maximum possible health

	// Use this for initialization
	void Start () {
		vida = 3; //set health to 3
		rb = this.GetComponent<Rigidbody2D> (); //to player
		canwalk = true; 
		isGrounded = true;
		// Layers 8, 9 and 10 are numeric indices set in the project; changing the layer setup
		// silently breaks these.
		Physics2D.IgnoreLayerCollision (8, 9, true); //Layer 8 is the player, and we are ignoring the boats, so there will be no collision
		// Also ignores collisions between layers 9 and 10.
		Physics2D.IgnoreLayerCollision (9, 10, true);
		isDead = false;
		// Requires gm to be assigned in this scene; restartScene reloads whatever index is stored
		// here.
		gm.scene = Application.loadedLevel;
	}
	
	// Update is called once per frame
	void Update () {
		if (isDead == false) {
			anim.SetBool ("walking", false); //animation if the player is not walking

			// Left and right are independent checks, so holding both applies both translations and
			// the right one's rotation wins.
			if (Input.GetKey(KeyCode.LeftArrow)){
				transform.Translate (Vector2.right * Time.deltaTime * moveSpeed); //while the left arrow is pressed, the player walks
				transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, 0,  transform.localEulerAngles.z);
				if (canwalk == true ){
					anim.SetBool("walking", true);
					canwalk = false;
				} //animation to see the player walking, first time you press the arrow
				if (canwalk == false ){
					i = i + 1;
				}
				// Re-triggers the walking flag every 32 frames of held input.
				if (i == 32){
					canwalk = true;
					i = 0;
				} //reset again, to the first pose
		} 
		if (Input.GetKey(KeyCode.RightArrow)){
				transform.Translate (Vector2.right * Time.deltaTime * moveSpeed);//while the right arrow is pressed, the player walks
				transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, 180,  transform.localEulerAngles.z); 
				if (canwalk == true ){
					anim.SetBool("walking", true);
					canwalk = false;
				}
				if (canwalk == false ){
					i = i + 1;
				}
				if(i == 32){
					canwalk = true;
					i = 0;
				}
			
			} 
			// isGrounded is only restored by touching "chao", so landing on anything else blocks
			// further jumps.
			if (Input.GetKeyDown(KeyCode.Space) && isGrounded == true) { //space to jump
				rb.AddForce(new Vector2(0, 15), ForceMode2D.Impulse); //jump 
				isGrounded = false;
			}
			if (Input.GetKeyUp(KeyCode.RightArrow) || Input.GetKeyUp(KeyCode.LeftArrow)){ //if you stop pressing the button, the player stands still
				i = 0;
				canwalk = true;
			}
	}
		}
	void OnCollisionEnter2D(Collision2D obj){
		if (obj.gameObject.tag == "chao") {
			isGrounded = true; //can jump again
		}
		if (obj.gameObject.tag == "enemy") {
			perdeVida(1);
		}
	}
	/// <summary>
	/// Damage is not blocked after death, so health stays clamped at 0 and the death animation and
	/// button fire again.
	/// </summary>
	public void perdeVida(int x){ //lose lives, depends on the stregth of the enemy
		vida = vida - x;
		if (vida <= 0) { //in case of health <= 0, the player is deaded
						vida = 0;
						anim.Play ("morte"); //animation of the player dying
						isDead = true;
						restartButton.SetActive (true); //button restart appears
				}
		// Text is only refreshed on a change, so it shows nothing updated until the first hit or
		// heal.
		vidaText.text = ": " + vida; //health appears at the top
	}
	public void ganhaVida(){
		vida = vida + 1;
		if (vida > vidaMax) {
			vida = vidaMax; //can´t pass the life max
		}
		vidaText.text = ": " + vida;
	}
	public void restartGame(){
		restartButton.SetActive (false);
		// Reloads by index, so the scene order in the build settings must match.
		Application.LoadLevel (Application.loadedLevel); //loads the phase again, according to the number of the scene in the Unity
	}
}
