/*
 * A falling coin that scores against buckets, builds its own multiplier from pegs and barriers,
 * and ends the round when it is the last one in play. Start pushes it down, starts a shadow trail
 * and finds the result panels by name. Collisions change Multiplier and the shared counters on the
 * object named "Controls". Update watches for the coin leaving the bottom of the screen; the last
 * coin to leave calls Controls.GameOver and then runs this class's GameOver coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Coin : MonoBehaviour
{
    /// <summary>
    /// Starts at 1 and rises by one for each scoring peg or barrier hit; every later bucket hit
    /// pays the bucket's Value times this.
    /// </summary>
    public int Multiplier;
    /// <summary>
    /// Index into the Frame arrays of pegs, barriers and shadows, so whatever this coin touches
    /// takes its colour; the spawner sets it right after instantiation.
    /// </summary>
    public int Colour;
    public Sprite[] Frame;
    public GameObject CoinShadowObj;
    public GameObject ScoreUI;
    public GameObject Boom;
    public GameObject BucketEffect;
    /// <summary>
    /// When true, every peg hit raises Multiplier, not only first hits.
    /// </summary>
    public bool Special;
    public GameObject SpecialFX;
    public TextMesh BonusText;
    /// <summary>
    /// Set on the first ExtraBall contact, so one coin adds at most one extra coin.
    /// </summary>
    public bool ExtraBall;

    public GameObject Results1;
    public GameObject Results2;
    public GameObject Results3;
    public GameObject Results4;
    public GameObject Results5;

    public bool Dead;

    // Use this for initialization
    public virtual void Start()
    {
        GetComponent<Rigidbody2D>().AddForce(new Vector2(0, -40));
        // The shadow loop reads Colour, and Start runs after the spawner has assigned it, so the
        // first shadow already has the right colour.
        StartCoroutine(DropShadows());
        Multiplier = 1;

        Results1 = GameObject.Find("ResultBox1");
        Results2 = GameObject.Find("ResultBox2");
        Results3 = GameObject.Find("ResultBox3");
        Results4 = GameObject.Find("Home");
        Results5 = GameObject.Find("Restart");
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Below y = -6 the coin has left the board; it is then destroyed or moved to y = 100, so
        // the count drops only once per coin.
        if (transform.position.y < -6)
        {
            float hiddenY = 100;
            transform.position = new Vector3(transform.position.x, hiddenY, transform.position.z);
            GameObject.Find("Controls").GetComponent<Controls>().CoinsInPlay -= 1;

            // Zero means no coin is left. Controls.GameOver must run first because it computes
            // Total, which the GameOver coroutine compares with the high score before its first
            // yield.
            if (GameObject.Find("Controls").GetComponent<Controls>().CoinsInPlay == 0)
            {
                GameObject.Find("Controls").GetComponent<Controls>().GameOver();
                StartCoroutine(GameOver());
                // The last coin is hidden and made kinematic instead of destroyed, because
                // destroying it would stop the GameOver coroutine it has just started.
                GetComponent<Renderer>().enabled = false;
                GetComponent<Rigidbody2D>().isKinematic = true;
                Dead = true;
            }
            else
                Destroy(gameObject);
        }
    }

    public virtual IEnumerator GameOver()
    {
        // Only a strictly higher total replaces the high score; it is written to PlayerPrefs under
        // "HighScore" and saved at once.
        if (GameObject.Find("Controls").GetComponent<Controls>().Total > Save.HighScore)
        {
            Save.HighScore = GameObject.Find("Controls").GetComponent<Controls>().Total;
            PlayerPrefs.SetInt("HighScore", Save.HighScore);
            PlayerPrefs.Save();
            GameObject.Find("NewHighScore").GetComponent<Renderer>().enabled = true;
        }

        yield return new WaitForSeconds(0.5f);
        StartCoroutine(GameObject.Find("BlackAlpha").GetComponent<BlackFade>().FadeIn());
        yield return new WaitForSeconds(0.5f);
        // Each panel slides horizontally and keeps its own y, 0.2 s after the one before; the two
        // buttons stop at x = 3.71 and -3.71 instead of at the centre.
        iTween.MoveTo(Results1, iTween.Hash("position", new Vector3(0, Results1.transform.position.y, 0), "time", 1, "easetype", iTween.EaseType.easeInSine));
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(Results2, iTween.Hash("position", new Vector3(0, Results2.transform.position.y, 0), "time", 1, "easetype", iTween.EaseType.easeInSine));
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(Results3, iTween.Hash("position", new Vector3(0, Results3.transform.position.y, 0), "time", 1, "easetype", iTween.EaseType.easeInSine));
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(Results4, iTween.Hash("position", new Vector3(3.710f, Results4.transform.position.y, 0), "time", 1, "easetype", iTween.EaseType.easeInSine));
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(Results5, iTween.Hash("position", new Vector3(-3.710f, Results5.transform.position.y, 0), "time", 1, "easetype", iTween.EaseType.easeInSine));
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("Click").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("Click").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("Click").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("Click").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("Click").GetComponent<AudioSource>().Play();
    }


    public virtual void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Bucket")
        {
            if (!GameObject.Find("Hit").GetComponent<AudioSource>().isPlaying)
                GameObject.Find("Hit").GetComponent<AudioSource>().Play();

            // Example: after two unlit pegs Multiplier is 3, so a bucket whose Value is 50 adds
            // 150 to Score.
            GameObject.Find("Controls").GetComponent<Controls>().Score += coll.gameObject.GetComponent<Bucket>().Value * Multiplier;
            GameObject.Find("Score").GetComponent<TextMesh>().text = "SCORE: " + GameObject.Find("Controls").GetComponent<Controls>().Score.ToString();
        }

        if (coll.gameObject.tag == "ExtraBall" && !ExtraBall)
        {
            // Both counters rise: CoinsInPlay so the round waits for the extra coin to fall too,
            // and Coins so Controls allows one more throw.
            GameObject.Find("Controls").GetComponent<Controls>().CoinsInPlay += 1;
            GameObject.Find("Super").GetComponent<AudioSource>().Play();
            ExtraBall = true;
            GameObject.Find("Controls").GetComponent<Controls>().Coins += 1;
            GameObject.Find("Remaining").GetComponent<TextMesh>().text = "COINS: " + GameObject.Find("Controls").GetComponent<Controls>().Coins.ToString();
            GameObject ScoreObj = (GameObject)Instantiate(ScoreUI, new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z), Quaternion.Euler(0, 0, 0));
            ScoreObj.GetComponent<TextMesh>().text = "BALL SAVED!";
        }
        if (coll.gameObject.tag == "Peg")
        {
            GameObject.Find("Score").GetComponent<ChangeTextColour>().ColourSelect += 1;
            if (GameObject.Find("Score").GetComponent<ChangeTextColour>().ColourSelect > 9)
                GameObject.Find("Score").GetComponent<ChangeTextColour>().ColourSelect = 0;

            GameObject.Find("Score").GetComponent<TextMesh>().color = GameObject.Find("Score").GetComponent<ChangeTextColour>().Colour[GameObject.Find("Score").GetComponent<ChangeTextColour>().ColourSelect];

            // A peg scores only on its first hit, unless the coin is Special.
            if (coll.gameObject.GetComponent<Peg>().New || Special)
            {
                // Pegs counts only first hits, whichever coin made them; GameOver values each at
                // 100.
                if (coll.gameObject.GetComponent<Peg>().New)
                    GameObject.Find("Controls").GetComponent<Controls>().Pegs += 1;

                GetComponent<AudioSource>().Play();
                Instantiate(Boom, coll.transform.position, coll.transform.rotation);

                Multiplier += 1;

                GameObject ScoreObj = (GameObject)Instantiate(ScoreUI, new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z), Quaternion.Euler(0, 0, 0));
                ScoreObj.GetComponent<TextMesh>().text = "x " + Multiplier;
            }
            else
            {
                if (!GameObject.Find("Hit").GetComponent<AudioSource>().isPlaying)
                    GameObject.Find("Hit").GetComponent<AudioSource>().Play();
            }

            // After any hit the peg is no longer new and shows the colour of the last coin that
            // touched it.
            coll.gameObject.GetComponent<Peg>().New = false;
            coll.gameObject.GetComponent<SpriteRenderer>().sprite = coll.gameObject.GetComponent<Peg>().Frame[Colour];
        }

        if (coll.gameObject.tag == "Barrier")
        {
            GetComponent<AudioSource>().Play();
            coll.gameObject.GetComponent<SpriteRenderer>().sprite = coll.gameObject.GetComponent<ColourScript>().Frame[Colour];

            Multiplier += 1;

            GameObject ScoreObj = (GameObject)Instantiate(ScoreUI, new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z), Quaternion.Euler(0, 0, 0));
            ScoreObj.GetComponent<TextMesh>().text = "x " + Multiplier;
        }
    }

    public virtual IEnumerator DropShadows()
    {
        // Spawns a shadow every 0.11 s in this coin's colour until Dead is set.
        while (!Dead)
        {
            GameObject NewShadow = (GameObject)Instantiate(CoinShadowObj, transform.position, transform.rotation);
            NewShadow.GetComponent<SpriteRenderer>().sprite = NewShadow.GetComponent<CoinShadow>().Frame[Colour];
            yield return new WaitForSeconds(0.11f);
        }
    }
}
