using UnityEngine;

[System.Serializable]
public class Positioning : MonoBehaviour
{
	public bool x; // Can we move on the X axis
	public bool y; // Can we move on the Y axis
	public bool z; // Can we move on the Z axis
	public float xPos; // Where should this object be on the X axis
	public float yPos; // Where should this object be on the Y axis
	public float zPos; // Where should this object be on the Z axis

	public virtual void  Start ()
	{
	if (x == true) {
		// Only the chosen axis is copied back, so the other coordinates keep their scene values.
		Vector3 Pos = transform.position;
		Pos.x = Camera.main.ViewportToWorldPoint (new Vector3(xPos, 0, 0)).x;
		transform.position = Pos;
	}	
	
	if (y == true) {
			Vector3 Pos = transform.position;
			Pos.y = Camera.main.ViewportToWorldPoint (new Vector3 (0, yPos, 0)).y;
			transform.position = Pos;
		}	
	
	if (z == true) {
			// For Z the viewport value is a distance from the camera, not a fraction.
			Vector3 Pos = transform.position;
			Pos.z = Camera.main.ViewportToWorldPoint (new Vector3 (0, 0, zPos)).z;
			transform.position = Pos;
		}
	}
	
	public virtual void  Update ()
	{
	}
	
	public virtual void  Main ()
	{
	}
}
