/*
 * Holds the round state shared with the coins: Coins left to throw, CoinsInPlay not yet lost,
 * Score and Pegs. Each click while Coins is above zero spawns the Coin prefab below the screen and
 * updates the label. Coin objects change the counters and call GameOver when the last one falls;
 * GameOver builds the result text.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Controls : MonoBehaviour
{
    public GameObject Coin;
    public int Score;
    public int Coins;
    public GameObject Bonus;
    public int Pegs;
    public int CoinsInPlay;

    public TextMesh Result1;
    public TextMesh Result2;
    public TextMesh Result3;

    public int Total;

    public Controls()
    {
        // Both counters start equal. CoinsInPlay falls only when a coin leaves the board, so it
        // reaches zero only after every coin has been thrown and lost.
        Coins = 20;
        CoinsInPlay = 20;
    }

    // Use this for initialization
    public virtual void Start()
    {
        AdMobUnityPlugin.SetBanner("BANNER");
        AdMobUnityPlugin.SetPosition("middle", "top");
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (Input.GetMouseButtonDown(0) && Coins > 0)
        {
            GetComponent<AudioSource>().Play();
            Instantiate(Coin, new Vector3(0, -7, 0), transform.rotation);
            Coins -= 1;
            GameObject.Find("Remaining").GetComponent<TextMesh>().text = "COINS: " + Coins.ToString();
            GameObject.Find("Remaining").GetComponent<ChangeTextColour>().ColourSelect += 1;

            // A Bonus enters from a random side after the 6th, 14th and 18th throws, when Coins
            // drops to 14, 6 and 2.
            if (Coins == 14 || Coins == 6 || Coins == 2)
            {
                int side = UnityEngine.Random.Range(0, 2);
                if (side == 0)
                    Instantiate(Bonus, new Vector3(10, 2.961259f, 0), transform.rotation);
                else
                    Instantiate(Bonus, new Vector3(-10, 2.961259f, 0), transform.rotation);
            }

            // Wrapping after the increment keeps the index within 0 to 9.
            if (GameObject.Find("Remaining").GetComponent<ChangeTextColour>().ColourSelect > 9)
                GameObject.Find("Remaining").GetComponent<ChangeTextColour>().ColourSelect = 0;

            GameObject.Find("Remaining").GetComponent<TextMesh>().color = GameObject.Find("Remaining").GetComponent<ChangeTextColour>().Colour[GameObject.Find("Remaining").GetComponent<ChangeTextColour>().ColourSelect];
        }
    }

    public virtual void GameOver()
    {
        Result1.text = "SCORE: " + Score.ToString();
        Result2.text = "PEGS HIT: " + Pegs.ToString() + " x 100";

        // Example: a Score of 1200 and 15 pegs give 1200 + 1500 = 2700.
        Total = Score + (Pegs * 100);
        Result3.text = "TOTAL SCORE:\n" + Total.ToString();

    }

}
