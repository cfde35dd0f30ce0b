/*
 * Animates a coin being thrown to the top of the board at the pointer's x, then replaces itself
 * with a real Coin of the same colour. Start picks the colour and the target; Flick runs the
 * tweens, spawns the coin and destroys this object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class CoinFlick : MonoBehaviour
{
    public float xPos;
    public GameObject CoinObj;
    public int Colour;

    public Sprite[] Frame;

    // Use this for initialization
    public virtual void Start()
    {
        Colour = UnityEngine.Random.Range(0, 4);

        GetComponent<SpriteRenderer>().sprite = Frame[Colour];
        Vector3 mouseCoords = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        xPos = mouseCoords.x;

        // Clamps the target to -7.3..7.3; for example, a pointer at x = 9 aims at 7.3.
        if (!(xPos >= -7.3f))
            xPos = -7.3f;

        if (!(xPos <= 7.3f))
            xPos = 7.3f;

        StartCoroutine(Flick());
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    public virtual IEnumerator Flick()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(xPos, 3.740f, 0), "time", 1, "easetype", iTween.EaseType.easeOutBack));
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.66f, 0.66f, 0.66f), "time", 1, "easetype", iTween.EaseType.easeOutSine));

        // The coin appears at 0.9 s, just before the 1 s tweens finish.
        yield return new WaitForSeconds(0.9f);

        GameObject NewCoin = (GameObject)Instantiate(CoinObj, transform.position, transform.rotation);
        NewCoin.GetComponent<SpriteRenderer>().sprite = NewCoin.GetComponent<Coin>().Frame[Colour];
        NewCoin.GetComponent<Coin>().Colour = Colour;

        Destroy(gameObject);
    }
}
