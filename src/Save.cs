/*
 * Keeps this object across scene loads. On start it loads the stored high score into the static
 * HighScore, first writing a zero default when the marker key is absent.
 */
using UnityEngine;

[System.Serializable]
public class Save : MonoBehaviour
{
	public virtual void  Awake ()
	{
		DontDestroyOnLoad (transform.gameObject);
	}
	
	public virtual void  Start ()
	{
		if(PlayerPrefs.HasKey("previoussave"))
		{
			print ("Previous save found");
			HighScore = PlayerPrefs.GetInt("HighScore");
			PlayerPrefs.Save();
		}
	else
		{
			print ("Previous save not found - creating defaults");
			// Only the key's presence is checked, never its value.
			PlayerPrefs.SetString("previoussave", "Save Exists");
			PlayerPrefs.SetInt("HighScore", 0);
			PlayerPrefs.Save();
			HighScore = PlayerPrefs.GetInt("HighScore");	
		}
	}

	public virtual void  Update ()
	{
	}
	
	public virtual void  Main ()
	{
	}
	/// <summary>
	/// Static, so any script can read it without a reference.
	/// </summary>
	[System.NonSerialized]
	static public int HighScore;
}
