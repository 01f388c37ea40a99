using UnityEngine;

public class braço : MonoBehaviour {
	
	float rotationZ; //used to calculate the rotation
	public int speed = 70;
	/// <summary>
	/// Limit in degrees on either side; the arm turns with the same up and down keys as Bow but
	/// over a different range.
	/// </summary>
	public int ang = 40;
	
	// Update is called once per frame
	void Update () {
		
		//Up arrow pressed
		if (Input.GetKey(KeyCode.UpArrow)) {
			
			//Add rotation over time
			rotationZ += Time.deltaTime * speed;
			
			//Clamp to min and max value, -ang to ang
			rotationZ = Mathf.Clamp(rotationZ, -ang, ang);
			
			//Apply it to the Z rotation
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, rotationZ);
			
		} 
		//Down arrow pressed
		else if(Input.GetKey(KeyCode.DownArrow)){
			
			//Remove rotation over time
			rotationZ -= Time.deltaTime * speed;
			
			//Clamp to min and max value, -ang to ang
			rotationZ = Mathf.Clamp(rotationZ, -ang, ang);
			
			//Apply it to the Z rotation
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, rotationZ);
			
		}
		
		
		
	}
}
