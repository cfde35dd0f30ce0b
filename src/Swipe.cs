/*
 * Cycles a three-frame sprite animation. When coins are in play, Escape or a leftward touch swipe
 * pans the camera away and then loads the Menu scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Swipe : MonoBehaviour
{
	public Sprite[] frames;

	public virtual void  Start ()
	{
		StartCoroutine (Animate());
	}
	
	public virtual void  Update ()
	{
		if (Input.touchCount > 0) Scrolling();

		if (Input.GetKeyDown(KeyCode.Escape) && GameObject.Find("Controls").GetComponent<Controls>().CoinsInPlay > 0)
		{
			StartCoroutine (QuitOut());
		}
	}
		
		
	public virtual IEnumerator Animate()
	{
		int CurrentFrame = 0;
		while (true) 
		{
			GetComponent<SpriteRenderer>().sprite = frames[CurrentFrame];
			yield return( new WaitForSeconds(0.4f));
			CurrentFrame ++;
			// Wraps after index 2, so frames needs at least three sprites.
			if (CurrentFrame > 2)  CurrentFrame = 0;
		}
	}
		
	public virtual void Scrolling()
	{
		Vector2 Delta = Input.GetTouch(0).deltaPosition;
			
		// A leftward swipe of more than 25 pixels in this frame, for example a delta x of -30.
		if (!(Delta.x >= -25))
		{	
			if (GameObject.Find("Controls").GetComponent<Controls>().CoinsInPlay > 0)
			{
				StartCoroutine (QuitOut());
			}
		}
		
	}
	
	public virtual IEnumerator QuitOut ()
		{
			iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash("position", new Vector3(23, 0, -10), "time", 0.6f, "easetype", iTween.EaseType.easeInOutSine));
			// Lets the 0.6-second pan finish before loading.
			yield return new WaitForSeconds(1);
			Application.LoadLevel("Menu");
			
		}

	public virtual void  Main ()
	{
	}
}
