using UnityEngine;

public class restartScene : MonoBehaviour { //creates a button that takes you back to the game in case of you press restart/its dead/finishes the fase/

	public GM gm;
	public void restartGame(){
		// Loads the index recorded by Player on Start; gm must be assigned.
		Application.LoadLevel (gm.scene);
	}
}
