/*
 * When Automatic is set, cycles a TextMesh through the Colour entries, one every 0.1 s, wrapping
 * index 9 back to 0. The array therefore needs at least ten colours.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ChangeTextColour  : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		if(Automatic)
		{
			StartCoroutine(ChangeColour());
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual IEnumerator ChangeColour()
	{
		for(; ; )
		{
			ColourSelect++;
			if(ColourSelect > 9)
			{
				ColourSelect = 0;
			}
			GetComponent<TextMesh>().color = Colour [ ColourSelect ];
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	public Color[] Colour;
	
	public int ColourSelect;
	
	public bool Automatic;

}
