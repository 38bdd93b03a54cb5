/*
 * Each frame while GamePlay.GameStart is set, the static timeLeft counts up or down, depending on
 * GamePlay's gametype. Its whole seconds are then written to the Text on the same object. Because
 * timeLeft is static, other scripts such as wind_trigger change the same value.
 */
using UnityEngine;
using UnityEngine.UI;

public class timer : MonoBehaviour {

    string timedis;
    float sec = 0.0f;

    int min = 0;
    int hou = 0;
    public float _timer=0;
    public static float timeLeft =0;
    public bool startime = true;

    public static float currentLevel;
    GamePlay timeupfunction;
    Text Timer;
   
    // Use this for initialization
    void Start ()
    {
        sec = 0;
        min = 0;
        hou = 0;
        startime = true;
        timeupfunction = (GamePlay)FindObjectOfType(typeof(GamePlay));
        Timer = gameObject.GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update () {

        if (GamePlay.GameStart)
        {
            if(timeupfunction.gametype == GamePlay.GameTypeTime.TotalTimeLimit)
            {
                timeLeft += Time.deltaTime;
            }
            else
                timeLeft -= Time.deltaTime;
            
            if(timeLeft <= 0)
            {
                // Runs on every frame that timeLeft stays at or below zero, not just once.
                timeupfunction.getMoreTimePanel();
            }
        }
        if (startime)
        {
            
            sec = sec - Time.deltaTime;

            if (Mathf.Floor(sec) >= 60)
            {
                sec = 0.0f;

                min = min + 1;
            }


            if (min >= 60)
            {
                min = 0;
                hou = hou + 1;
            }

                // Floor drops the fraction: 12.7 shows as 12, and -0.3 shows as -1.
                timedis = Mathf.Floor(timeLeft).ToString();
            
            Timer.text = "" + timedis;
            // Overflow keeps a long number on one line instead of wrapping it.
            Timer.horizontalOverflow = HorizontalWrapMode.Overflow;

        }

    }
}
