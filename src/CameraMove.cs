/*
 * Moves the object with the arrow keys at ten units per second: left and right shift it
 * diagonally, trading X against Z, and up and down change only its height.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
	private float posX;
	private float posZ;
	private float posY;
	private int camera_velocity = 10;

	// Use this for initialization
	void Start() {
		// Position lives in these fields, so each keypress rebuilds transform.position from them
		// and discards any change made elsewhere since Start.
		posX = transform.position.x;
		posY = transform.position.y;
		posZ = transform.position.z;
	}
	
	// Update is called once per frame
	void Update() {
		
		if (Input.GetKey(KeyCode.LeftArrow))
		{
         	posX -= camera_velocity * Time.deltaTime;
			posZ += camera_velocity * Time.deltaTime;
      		transform.position = new Vector3(posX,posY,posZ);
     	}
    	if (Input.GetKey(KeyCode.RightArrow)) {
         	posX += camera_velocity * Time.deltaTime;
			posZ -= camera_velocity * Time.deltaTime;
      		transform.position = new Vector3(posX,posY,posZ);
     	}	
  		if (Input.GetKey(KeyCode.UpArrow)) {
         	posY += camera_velocity * Time.deltaTime;
      		transform.position = new Vector3(posX,posY,posZ);
     	}
    	if (Input.GetKey(KeyCode.DownArrow)) {
         	posY -= camera_velocity * Time.deltaTime;
      		transform.position = new Vector3(posX,posY,posZ);
     	}	
				
	}
}
