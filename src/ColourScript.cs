using System;
using UnityEngine;

[System.Serializable]
public class ColourScript : MonoBehaviour
{
    /// <summary>
    /// Indexed by a coin's Colour when a coin hits this barrier.
    /// </summary>
    public Sprite[] Frame;

    // Use this for initialization
    public virtual void Start()
    {
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }
}
