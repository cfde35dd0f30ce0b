/*
 * Shows a bottom banner ad, writes the saved high score, and flickers the logo between pairs of
 * Frame sprites with one sound per cycle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Logo : MonoBehaviour
{
    public Sprite[] Frame;
    public int Current;

    // Use this for initialization
    public virtual void Start()
    {
        AdMobUnityPlugin.SetBanner("BANNER");
        AdMobUnityPlugin.ShowAds();
        AdMobUnityPlugin.SetPosition("middle", "bottom");

        StartCoroutine(Animate());

        GameObject.Find("HighScore").GetComponent<TextMesh>().text = "HIGHSCORE: " + Save.HighScore;
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    /// <summary>
    /// Each loop flickers between Current and Current + 1, then moves on by two. From 0 it uses
    /// frames 0 and 1, then 2 and 3, 4 and 5, and 6 and 7, and the check at 8 wraps back to 0, so
    /// Frame needs 8 sprites.
    /// </summary>
    public virtual IEnumerator Animate()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            Current++;
            GetComponent<AudioSource>().Play();
            GetComponent<SpriteRenderer>().sprite = Frame[Current];
            yield return new WaitForSeconds(0.05f);
            Current--;
            GetComponent<SpriteRenderer>().sprite = Frame[Current];
            yield return new WaitForSeconds(0.05f);
            Current++;
            GetComponent<SpriteRenderer>().sprite = Frame[Current];
            yield return new WaitForSeconds(0.05f);
            Current--;
            GetComponent<SpriteRenderer>().sprite = Frame[Current];

            yield return new WaitForSeconds(1);
            Current++;
            GetComponent<SpriteRenderer>().sprite = Frame[Current];
            yield return new WaitForSeconds(0.05f);
            Current--;
            GetComponent<SpriteRenderer>().sprite = Frame[Current];
            yield return new WaitForSeconds(0.05f);

            Current += 2;

            if (Current == 8)
                Current = 0;
        }
    }
}
