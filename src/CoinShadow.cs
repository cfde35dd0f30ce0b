/*
 * A trail sprite that starts at 0.8 alpha, fades by 0.05 every 0.01 s and then destroys itself;
 * Coin sets its sprite from Frame by colour.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class CoinShadow : MonoBehaviour
{
    public Sprite[] Frame;

    // Use this for initialization
    public virtual void Start()
    {
        Color tempColor = GetComponent<SpriteRenderer>().color;
        tempColor.a = 0.8f;
        GetComponent<SpriteRenderer>().color = tempColor;
        StartCoroutine(FadeOut());
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    public virtual IEnumerator FadeOut()
    {
        // Ends once alpha reaches zero or below, after about 16 steps from 0.8.
        while (GetComponent<SpriteRenderer>().color.a > 0)
        {
            var tempColor = GetComponent<SpriteRenderer>().color;
            tempColor.a -= 0.05f;
            GetComponent<SpriteRenderer>().color = tempColor;
            yield return new WaitForSeconds(0.01f);
        }
        Destroy(gameObject);
    }
}
