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
		while (renderer.material.color.a > 0) {
			
			float _y = transform.position.y + 0.01f;
			Vector3 Pos = transform.position;
			Pos.y = _y;
			transform.position = Pos;
			
			float _a = renderer.material.color.a - 0.01f;
			Color CMat = renderer.material.color;
			CMat.a = _a;
			renderer.material.color = CMat;
			yield return new WaitForSeconds (0.01f);
		}
		Destroy (gameObject);
	}

	public virtual void  Main ()
	{
	}
}
