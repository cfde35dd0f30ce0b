using UnityEngine;
using System.Collections;

[System.Serializable]
public class BonusText  : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		// Slides linearly to x = -38.04117 over 4 s, the same time KillMe waits before destroying
		// it.
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(- 38.04117f,transform.position.y,0),"time",4,"easetype",iTween.EaseType.linear));
		StartCoroutine(KillMe());
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual IEnumerator KillMe()
	{
		yield return new WaitForSeconds(4);
		Destroy(gameObject);
	}

}
