using System;
using UnityEngine;

[System.Serializable]
public class Peg : MonoBehaviour
{
    public Sprite[] Frame;
    /// <summary>
    /// True until a coin first hits the peg; only that first hit adds to Pegs.
    /// </summary>
    public bool New;

    public Peg()
    {
        New = true;
    }

    // Use this for initialization
    public virtual void Start()
    {
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }
}
