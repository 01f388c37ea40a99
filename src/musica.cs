using UnityEngine;

public class musica : MonoBehaviour {
	
	//To make it singleton
	
	public static musica Instance { get; private set;}
	
	/// <summary>
	/// Keeps one music object alive across scenes so the sound does not restart on each load.
	/// </summary>
	void Awake() {
		//If I am the first instance, make me the singleton
		if (Instance != null){
			DestroyImmediate(this.gameObject);
			return;
		} else {
			Instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
		
		//Singleton for music/ sounds 
	}
}
