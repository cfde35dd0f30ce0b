/*
 * Slides this object to the origin on In. On Out it slides off to the left over one second, then
 * jumps to the right-hand x so the next In enters from there.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Rules : MonoBehaviour
{
	public virtual void  Start ()
	{
	}
	
	public virtual void  Update ()
	{
	}
	
	public virtual void In ()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (0, 0, 0), "time", 1, "easetype", iTween.EaseType.easeOutSine));
	}
	
	public virtual IEnumerator Out ()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (-13.71f, 2.76f, -10), "time", 1, "easetype", iTween.EaseType.easeInSine));
		// Matches the tween's one-second time, so the jump follows the slide.
		yield return new WaitForSeconds (1);
		Vector3 Pos = transform.position;
		Pos.x = 13.71f;
		transform.position = Pos;
	}

	public virtual void  Main ()
	{
	}
}
