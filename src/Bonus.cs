/*
 * Sends a spawned bonus sprite across the screen away from its starting side: an object left of
 * x=0 tweens to x=10, any other to x=-10, over 9 seconds at its current height.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Bonus  : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		if(! (transform.position.x >= 0))
		{
			StartCoroutine(MoveRight());
		}
		else
		{
			StartCoroutine(MoveLeft());
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual IEnumerator MoveLeft()
	{
		print("Moving Left");
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(- 10,transform.position.y,0),"time",9,"easetype",iTween.EaseType.easeInOutSine));
		// Waits 10 s, past the 9 s tween, before destroying the object.
		yield return new WaitForSeconds(10);
		Destroy(gameObject);
	}
	
	public virtual IEnumerator MoveRight()
	{
		print("Moving Right");
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(10,transform.position.y,0),"time",9,"easetype",iTween.EaseType.easeInOutSine));
		yield return new WaitForSeconds(10);
		Destroy(gameObject);
	}
	
	public bool Used;

}
