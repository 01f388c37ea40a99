using UnityEngine;
using UnityEngine.UI;
 
public class fadeImage : MonoBehaviour {
	public Animator anim;
	
	// Use this for initialization
	void Start () {
		
		
		// Overwrites any Inspector-assigned Animator, so this GameObject must have one.
		anim = GetComponent<Animator>();
		
		
	}
	
	// Method to Start game on cick
	public void StartGame()
	{
		anim.Play("fade");

	}

	// Update is called once per frame
	void Update () 
	{
		
	}

	// Animation event at the end of the fade: loads the scene at build index 1.
	public void anima()
	{
		Debug.Log("anim");
		Application.LoadLevel(1);
	}
}
