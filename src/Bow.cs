using UnityEngine;

//Bow controller
public class Bow : MonoBehaviour {

	/// <summary>
	/// Accumulated angle in degrees, kept separately because localEulerAngles reads back in 0 to
	/// 360 and would break the clamp.
	/// </summary>
	float rotationZ; //used to calculate the rotation

	void Start () {
		
	}
	/// <summary>
	/// Degrees per second; at 50 the bow sweeps from -30 to 30 in about 1.2 seconds.
	/// </summary>
	public int speed = 50;
	/// <summary>
	/// Not read anywhere in this class.
	/// </summary>
	public int arrowSpeed;

	// Update is called once per frame
	void Update () {

		//Up arrow pressed
		if (Input.GetKey(KeyCode.UpArrow)) {
			
			//Add rotation over time
			rotationZ += Time.deltaTime * speed;
			
			//Clamp to min and max value, -30 to 30
			rotationZ = Mathf.Clamp(rotationZ, -30, 30);
			
			//Apply it to the Z rotation
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, rotationZ);
			
		} 
		//Down arrow pressed
		else if(Input.GetKey(KeyCode.DownArrow)){
			
			//Remove rotation over time
			rotationZ -= Time.deltaTime * speed;
			
			//Clamp to min and max value, -30 to 30
			rotationZ = Mathf.Clamp(rotationZ, -30, 30);
			
			//Apply it to the Z rotation
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, rotationZ);

		}



	}
}
