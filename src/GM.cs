using UnityEngine;

/// <summary>
/// Persists across scene loads so the scene index recorded by Player survives a restart; only the
/// first instance is kept.
/// </summary>
public class GM : MonoBehaviour {
	public int scene;
	public static GM Instance { get; private set;}

	void Awake() {
		//If I am the first instance, make me the singleton
		if (Instance != null){
			DestroyImmediate(this.gameObject);
			return;
		} else {
			Instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
		}
}
