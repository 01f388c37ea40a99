using UnityEngine;
using UnityEngine.UI;

//Useful only for the first phase, it lets you end the fase in case of you have to reach the boat with the food
public class endBoat : MonoBehaviour {
	public GameObject restartButton;
	public GameObject text;

//"if you touch the boat, call the button to go to the next phase and the text that says you're excited to return to her"
	void OnTriggerEnter2D(Collider2D obj){
		// Shows the restart button and the text when a boat reaches this trigger.
		if (obj.gameObject.tag == "navio") {
			restartButton.SetActive(true);
			text.SetActive(true);
		
				}
	}
}
