using UnityEngine;

/// <summary>
/// Counts boats reaching this trigger and moves on to the next scene when the player arrives.
/// </summary>
public class GameController : MonoBehaviour {


	int navio;
	public GM gm;
	
	// Use this for initialization
	void Start () {

		navio = 0; //sets boat counter to 0
	}
	
	// Update is called once per frame
	void Update () {

		// Checked every frame, so scene 5 is requested repeatedly until it loads.
		if (navio >= 2) { //2 boats passed and player dies
			Application.LoadLevel(5);
		}
	}
	void OnTriggerEnter2D(Collider2D obj){ //adds boats

		if (obj.gameObject.tag == "navio") {
			navio = navio + 1;

		}

		if (obj.gameObject.tag == "Player") {
			// Scenes 1 to 3 advance by one; scene 4 or any other index goes to scene 6.
			if(Application.loadedLevel > 0 && Application.loadedLevel < 4){
				Application.LoadLevel(Application.loadedLevel + 1); //if is in any of the 3 fases
			}else{
				Application.LoadLevel(6);//if's not, it means he won the game
			}
		}
	}
}
