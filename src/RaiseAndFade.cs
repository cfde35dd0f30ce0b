/*
 * Lifts the object and fades its material's alpha, then destroys it once it is fully transparent.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RaiseAndFade : MonoBehaviour
{
	public virtual void  Start ()
	{
		StartCoroutine (Go ());
	}
	
	public virtual void  Update ()
	{
	}
	
	public virtual IEnumerator Go ()
	{
		// Each step raises it 0.01 and removes 0.01 alpha, so from alpha 1 it runs at least 100
		// steps.
		while (renderer.material.color.a > 0) {
			
			Vector3 Pos = transform.position;
			Pos.y += 0.01f;
			transform.position = Pos;
			
			Color CMat = renderer.material.color;
			CMat.a -= 0.01f;
			renderer.material.color = CMat;
			yield return new WaitForSeconds (0.01f);
		}
		Destroy (gameObject);
	}

	public virtual void  Main ()
	{
	}
}
