using UnityEngine;

[System.Serializable]
public class Bucket2  : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	/// <summary>
	/// Indexed by Bucket's Colour (0..3), so it needs at least four sprites.
	/// </summary>
	public Sprite[] Frame;

}
