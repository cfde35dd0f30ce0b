/*
 * Sweeps its object between x = 7 and x = -7, 9 s per leg, while cycling its sprite through Frame
 * every 0.1 s; the two coroutines run side by side.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Hash : MonoBehaviour
{
    public Sprite[] Frame;
    public int Colour;

    // Use this for initialization
    public virtual void Start()
    {
        StartCoroutine(Moving());
        StartCoroutine(Animate());
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    public virtual IEnumerator Moving()
    {
        while (true)
        {
            // The wait matches the tween time, so each leg ends before the next begins.
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(7, transform.position.y, 0), "time", 9, "easetype", iTween.EaseType.easeInOutSine));
            yield return new WaitForSeconds(9);
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-7, transform.position.y, 0), "time", 9, "easetype", iTween.EaseType.easeInOutSine));
            yield return new WaitForSeconds(9);
        }
    }

    public virtual IEnumerator Animate()
    {
        while (true)
        {
            // Colour is raised before it is used, so starting from 0 the first frame shown is 1,
            // and Frame needs 10 sprites.
            Colour++;
            if (Colour > 9)
                Colour = 0;

            GetComponent<SpriteRenderer>().sprite = Frame[Colour];

            yield return new WaitForSeconds(0.1f);
        }
    }
}
