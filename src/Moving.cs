/*
 * Moves its object back and forth between x = 10.5 and x = 7.383 at its current height, each leg
 * lasting Speed seconds; LeftFirst chooses whether the first leg goes to 7.383.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Moving : MonoBehaviour
{
    public int Speed;
    public bool LeftFirst;

    public Moving()
    {
        // Speed is both the tween time and the wait, so each leg finishes before the next; with
        // the default of 3, a full cycle takes 6 s.
        Speed = 3;
    }

    // Use this for initialization
    public virtual void Start()
    {
        // Movement2 heads for 7.383 first; Movement heads for 10.5 first.
        if (LeftFirst)
            StartCoroutine(Movement2());

        else
            StartCoroutine(Movement());
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    public virtual IEnumerator Movement()
    {
        while (true)
        {
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(10.500f, transform.position.y, 0), "time", Speed, "easetype", iTween.EaseType.easeInOutSine));
            yield return new WaitForSeconds(Speed);
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(7.383f, transform.position.y, 0), "time", Speed, "easetype", iTween.EaseType.easeInOutSine));
            yield return new WaitForSeconds(Speed);
        }
    }

    public virtual IEnumerator Movement2()
    {
        while (true)
        {
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(7.383f, transform.position.y, 0), "time", Speed, "easetype", iTween.EaseType.easeInOutSine));
            yield return new WaitForSeconds(Speed);
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(10.500f, transform.position.y, 0), "time", Speed, "easetype", iTween.EaseType.easeInOutSine));
            yield return new WaitForSeconds(Speed);
        }
    }
}
