/*
 * Draws a centred GUI box whose label changes while cubePos projects inside it.
 */
using UnityEngine;

public class RectScript : MonoBehaviour
{
	private Rect aimRect;
	public float width, height;
	public GameObject cubePos;

	public Vector3 newPos;
		
	private void Start() {
		aimRect = new Rect(Screen.width / 2 - width / 2, Screen.height / 2 - height / 2, width, height);
	}
		
	private void OnGUI() {
			
		Vector3 newTarget;
		newTarget = Camera.main.WorldToScreenPoint(cubePos.transform.position);
		// Screen points count y from the bottom but GUI rects count from the top, so y is flipped
		// first.
		newTarget.y = Screen.height - newTarget.y;
			
		if (aimRect.Contains(newTarget)) {
			GUI.Box(aimRect, "Box In Rect");
		}else 
		{
			GUI.Box(aimRect, "This is a title");
		}
	}
}
