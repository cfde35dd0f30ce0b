/*
 * Plays a splash: the sprite starts invisible and fades in after half a second. It holds, fades
 * out, then starts the Music object's audio and loads the Menu scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class av : MonoBehaviour
{
	public virtual void  Awake ()
		{
		
			Color tempColor = GetComponent<SpriteRenderer>().color;
			tempColor.a = 0;
			GetComponent<SpriteRenderer>().color = tempColor;
			
			StartCoroutine (Splash ());
				
		}

	public virtual void  Update ()
		{
		}
	
	public virtual IEnumerator Splash ()
	{
			yield return (new WaitForSeconds (0.5f));
		
			// At 0.02 per frame, alpha goes from 0 to 1 in about 50 frames.
			while (GetComponent<SpriteRenderer>().color.a < 1) {
			
				Color tempColor = GetComponent<SpriteRenderer>().color;
				tempColor.a += 0.02f;
				GetComponent<SpriteRenderer>().color = tempColor;
				yield return null;
			
			}
		
			yield return (new WaitForSeconds (1.5f));
		
			while (GetComponent<SpriteRenderer>().color.a > 0) {
			
				Color tempColor = GetComponent<SpriteRenderer>().color;
				tempColor.a -= 0.02f;
				GetComponent<SpriteRenderer>().color = tempColor;
				yield return null;
			
			}
		
			GameObject.Find ("Music").audio.Play ();
			yield return new WaitForSeconds (0.4f);
			// Music starts 0.4 seconds before the Menu scene is loaded.
			Application.LoadLevel ("Menu");
	}

	public virtual void  Main ()
	{
	}
}
