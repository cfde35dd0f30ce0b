/*
 * Moves the camera with one-second tweens: SlideOut drops it to y=-10 easing in, and SlideIn
 * returns it to x=0, y=0 at z=-10 easing out.
 */
using UnityEngine;

[System.Serializable]
public class CameraTransition  : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void SlideIn()
	{
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(0,0,- 10),"time",1,"easetype",iTween.EaseType.easeOutBack));
	}
	
	public virtual void SlideOut()
	{
		print("YES");
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(0,- 10,- 10),"time",1,"easetype",iTween.EaseType.easeInBack));
	}

}
