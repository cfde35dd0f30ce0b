/*
 * Applies Sort as the renderer's sorting order once, at start.
 */
using UnityEngine;

[System.Serializable]
public class SortingLayer : MonoBehaviour
{
	public int Sort;

	public virtual void  Start ()
	{
		renderer.sortingOrder = Sort;
	}
	
	public virtual void  Update ()
	{
	}
	
	public virtual void  Main ()
	{
	}
}
