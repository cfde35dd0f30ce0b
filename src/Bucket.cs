/*
 * Cycles a bucket sprite and its child's sprite through four frames, one every Speed seconds; the
 * child's frames come from its Bucket2 component, so both change in step.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Bucket  : MonoBehaviour {
	
	public Bucket()
	{
		Speed = 0.2f;
	}

	// Use this for initialization
	public virtual void Start () {
		StartCoroutine(ChangeColour());
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual IEnumerator ChangeColour()
	{
		for(; ; )
		{
			Colour++;
			if(Colour > 3)
			{
				Colour = 0;
			}
			GetComponent<SpriteRenderer>().sprite = Frame [ Colour ];
			Child.GetComponent<SpriteRenderer>().sprite = Child.GetComponent<Bucket2>().Frame [ Colour ];
			yield return new WaitForSeconds(Speed);
			// A Speed below 0.2 creeps up 0.01 per change, e.g. 0.1 returns to 0.2 after ten
			// changes.
			if(! (Speed >= 0.2f))
			{
				Speed += 0.01f;
			}
		}
	}
	
	public int Value;
	
	public Sprite[] Frame;
	
	public int Colour;
	
	public GameObject Child;
	
	public float Speed;

}
