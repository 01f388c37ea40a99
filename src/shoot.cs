using UnityEngine;

public class shoot : MonoBehaviour {
	public int arrowQtd;
	public GameObject arrow;
	public GameObject fakeArrow;
	/// <summary>
	/// Cooldown in frames; 50 means ready, so a shot resets it and it climbs back at one per frame.
	/// </summary>
	public int tempo = 50; //time between shoots
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Z)) { //shoot if Z key is down
						
			if(tempo == 50){ //check if time has passed
				// The displayed arrow hides while cooling down and reappears once the counter
				// reaches 50.
				fakeArrow.SetActive(false);
				Instantiate(arrow, transform.position, transform.rotation);       
				tempo = 0;
				arrowQtd += 1;
			}
				}
		if(tempo != 50){
			tempo = tempo + 1;
		} else{
			fakeArrow.SetActive(true);
			}

}
}
