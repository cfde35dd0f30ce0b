/*
 * Fades a full-screen sprite's alpha in steps of 0.2 every 0.04 s. Start applies the Starting
 * alpha and fades out at once when it is 1, while Buttons calls FadeIn and FadeOut around the
 * rules panel. When Game is set, finishing a fade-out spawns a "GO!" text.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BlackFade  : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		Color colour = GetComponent<SpriteRenderer>().color;
		colour.a = Starting;
		GetComponent<SpriteRenderer>().color = colour;
		if(Starting == 1)
		{
			StartCoroutine(FadeOut());
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual IEnumerator FadeIn()
	{
		print("DOING THIS");
		// Takes about five steps, roughly 0.2 s, to go from fully clear to opaque.
		while(GetComponent<SpriteRenderer>().color.a < 1)
		{
			Color colour = GetComponent<SpriteRenderer>().color;
			colour.a += 0.2f;
			GetComponent<SpriteRenderer>().color = colour;
			yield return new WaitForSeconds(0.04f);
		}
	}
	
	public virtual IEnumerator FadeOut()
	{
		while(GetComponent<SpriteRenderer>().color.a > 0)
		{
			Color colour = GetComponent<SpriteRenderer>().color;
			colour.a -= 0.2f;
			GetComponent<SpriteRenderer>().color = colour;
			yield return new WaitForSeconds(0.04f);
		}
		if(Game)
		{
			TextMesh goText = Instantiate(BonusText,new Vector3(27.34857f,5.423962f,0),Quaternion.Euler(0,0,0)) as TextMesh;
			goText.text = "GO!";
		}
	}
	
	public float Starting;
	
	public bool Game;
	
	public TextMesh BonusText;

}
