/*
 * Toggles a clicked object between two tilts: each mouse press starts a coroutine that flips State
 * and tweens the z rotation to -45 or +45 degrees, keeping Moving true while it turns.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Barriers  : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void OnMouseDown()
	{
		StartCoroutine(Rotate());
	}
	
	public virtual IEnumerator Rotate()
	{
		if(State == 0)
		{
			Moving = true;
			State = 1;
			iTween.RotateTo(gameObject,iTween.Hash("name","Rotate1","rotation",new Vector3(0,0,- 45),"time",0.75f,"easetype",iTween.EaseType.easeOutBack));
			// Waits 0.8 s, just past the 0.75 s tween, so Moving clears only after the motion
			// settles.
			yield return new WaitForSeconds(0.8f);
			Moving = false;
		}
		else
		{
			Moving = true;
			State = 0;
			iTween.RotateTo(gameObject,iTween.Hash("name","Rotate2","rotation",new Vector3(0,0,45),"time",0.75f,"easetype",iTween.EaseType.easeOutBack));
			yield return new WaitForSeconds(0.8f);
			Moving = false;
		}
	}
	
	public int State;
	
	public bool Moving;

}
