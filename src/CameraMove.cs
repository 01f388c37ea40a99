using UnityEngine;

/// <summary>
/// Follows the target each frame and keeps the camera's own z so the 2D view depth never changes.
/// </summary>
public class CameraMove : MonoBehaviour {

	public Transform target; //Player
	public float offsetY;
	public float offsetX;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Target must be assigned, or this throws every frame.
		transform.position = new Vector3 (target.position.x + offsetX, target.position.y + offsetY, transform.position.z); //Adds an offset in the position
	}
}
