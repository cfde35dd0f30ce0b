/*
 * Resets the material color to opaque white when the object starts, clearing any tint.
 */
using UnityEngine;

[System.Serializable]
public class bc : MonoBehaviour
{
	public virtual void  Start ()
	{
		renderer.material.color = Color.white;
	}
	
	public virtual void  Update ()
	{
	}
	
	public virtual void  Main ()
	{
	}
}
