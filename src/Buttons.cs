/*
 * Menu button that shows its pressed sprite on press and goes back to frame 0 on any mouse
 * release. Releasing a normal button disables it and OtherButton, slides the camera out, and loads
 * Level after 1.5 s. Releasing the rules button fades the backdrop in and shows the rules panel.
 * Stage moves to 1 and then 2, and the next click anywhere runs RulesFunction. RulesFunction hides
 * the panel, fades the backdrop out, resets the panel's x and re-enables both buttons.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Buttons  : MonoBehaviour {
	
	public Buttons()
	{
		isenabled=true;
	}

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(Input.GetMouseButtonUp(0))
		{
			GetComponent<SpriteRenderer>().sprite = frames [ 0 ];
		}
		if((Input.GetMouseButtonDown(0)) && Stage == 2)
		{
			StartCoroutine(RulesFunction());
		}
	}
	
	public virtual IEnumerator RulesFunction()
	{
		audio.Play();
		// Stage 3 keeps further clicks from restarting the closing sequence while it runs.
		Stage = 3;
		StartCoroutine(GameObject.Find("RulesBack1").GetComponent<Rules>().Out());
		yield return new WaitForSeconds(0.9f);
		StartCoroutine(GameObject.Find("BlackAlpha").GetComponent<BlackFade>().FadeOut());
		yield return new WaitForSeconds(0.3f);
		Vector3 position = GameObject.Find("RulesBack1").transform.position;
		position.x = 13.71f;
		GameObject.Find("RulesBack1").transform.position = position;
		Stage = 0;
		isenabled = true;
		OtherButton.GetComponent<Buttons>().isenabled = true;
	}
	
	public virtual void OnMouseDown()
	{
		if(isenabled)
		{
			GetComponent<SpriteRenderer>().sprite = frames [ 1 ];
		}
	}
	
	public virtual IEnumerator OnMouseUp()
	{
		if(isenabled)
		{
			audio.Play();
			isenabled = false;
			OtherButton.GetComponent<Buttons>().isenabled = false;
			if(! RulesButton)
			{
				GameObject.Find("Main Camera").GetComponent<CameraTransition>().SlideOut();
				yield return new WaitForSeconds(1.5f);
				Application.LoadLevel(Level);
			}
			else
			{
				Stage = 1;
				StartCoroutine(GameObject.Find("BlackAlpha").GetComponent<BlackFade>().FadeIn());
				GameObject.Find("RulesBack1").GetComponent<Rules>().In();
				yield return new WaitForSeconds(1);
				Stage = 2;
			}
		}
	}
	
	public Sprite[] frames;
	
	public bool isenabled;
	
	public GameObject OtherButton;
	
	public string Level;
	
	public bool RulesButton;
	
	public int Stage;

}
