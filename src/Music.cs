using System;
using UnityEngine;

[System.Serializable]
public class Music : MonoBehaviour
{
    public virtual void Awake()
    {
        // Keeps the music object alive across scene loads so playback is not restarted.
        DontDestroyOnLoad(transform.gameObject);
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
