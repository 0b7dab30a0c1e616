/*
 * Runs the level's countdown, the pause and scene buttons, and the end-of-level check. Start sets
 * the time budget for the saved level. Update counts it down while unpaused and calls
 * GameOverController, which loads the Game Over scene once: either when time runs out, or when
 * isGameCompleted is set from outside, after working out the earning from time left and the hit
 * count kept by HurdleDetectorScript. Results go out through PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlayUIController : MonoBehaviour
{
    #region Game Env Vars

    public GameObject pause_Menu, loading, controls;

    Int32 level_Num;

    public Text timeText;

    float mytime;

    TimeSpan remainingTime;
    
    bool isPause, isGameOver;

    [HideInInspector]
    public bool isGameCompleted;

    SpeedDetector speedDetectorObj;

    [HideInInspector]
    public Int32 earning;

    #endregion

    #region Actual Boys/Girls

    void Awake ()
    {
       
        level_Num = PlayerPrefs.GetInt("Level");

    }// AWAKE

    void Start()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            RCC_Settings.instance.controllerType = RCC_Settings.ControllerType.Mobile;
        }

        speedDetectorObj = FindObjectOfType<SpeedDetector>();
        Time.timeScale = 1;

        SetLevelValues();

    }// START

    void Update()
    {
        if (isPause == false)
        {
            //View Timer on UI
            mytime = mytime - Time.deltaTime;

            // TimeSpan.ToString gives hh:mm:ss with an optional fraction, so 275.5 s becomes
            // 00:04:35.5000000 and Substring(4, 4) yields 4:35, the single minute digit and the
            // seconds.
            remainingTime = TimeSpan.FromSeconds(mytime);

            if(remainingTime>TimeSpan.FromSeconds(60))
            {
                timeText.text = " " + remainingTime.ToString().Substring(4, 4);
            }
            else
            {
                // Below a minute only the two seconds digits show, e.g. 00:00:42.1 gives 42 Sec.
                timeText.text = " " + remainingTime.ToString().Substring(6, 2) + " Sec";
            }

            // Under 20 seconds the text turns red and a ping-pong scale tween is requested on
            // every unpaused frame.
            if(mytime<20f)
            {
                timeText.color = Color.red;
                iTween.ScaleTo(timeText.gameObject, iTween.Hash("x", 2, "y", 2, "looptype", iTween.LoopType.pingPong));
            }

        }// Is Pause

        GameOverController();

    }// UPDATE

    void SetLevelValues()
    {
        // Clears the saved earning at level start so an earlier run's value is not kept.
        PlayerPrefs.SetInt("Earning", 0);

        // Level numbers outside 1 to 10 match no case and leave mytime at 0, so the first unpaused
        // frame ends the level as TimeUp.
        switch (level_Num)
        {
            case 1:
               

                mytime = 300;
                
                break;

            case 2:
               

                mytime = 350;
               
                break;

            case 3:
                

                mytime = 350;
                
                break;

            case 4:
               

                mytime = 400;
                
                break;

            case 5:
                

                mytime = 400;
               
                break;

            case 6:
                

                mytime = 400;
              
                break;

            case 7:
                

                mytime = 450;
               
                break;


            case 8:
               

                mytime = 450;
                
                break;


            case 9:
               

                mytime = 450;

                break;

            case 10:
                

                mytime = 450;
                
                break;
                    
        }// Switch

    }// SET LEVEL VALUES

    /// <summary>
    /// Pausing mutes audio and stops the timer and game-over checks through isPause; Time.timeScale
    /// is left unchanged.
    /// </summary>
    public void PauseFunction()
    {
        AudioListener.volume = 0;

        pause_Menu.SetActive(true);
        isPause = true;

        AdsManager.Instance.ShowFacebookInterstitial();

    }// PAUSE FUNCTION

    public void Restart()
    {
        Time.timeScale = 1;
        AudioListener.volume = 1;
        loading.SetActive(true);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

    }// RESTART

    public void MenuFunction()
    {
        AudioListener.volume = 1;
        loading.SetActive(true);
        SceneManager.LoadSceneAsync("Splash");

    }// Menu FUNCTION

    public void ResumeFunction()
    {
        AudioListener.volume = 1;
        pause_Menu.SetActive(false);
        isPause = false;

    }// RESUME FUNCTION

    #endregion

    void GameOverController()
    {
        // isGameOver keeps the scene load to one call, since Update runs this every frame.
        if (!isPause && !isGameOver)
        {
            if (mytime <= 0)
            {
                PlayerPrefs.SetString("GameOver", "TimeUp");
                SceneManager.LoadSceneAsync("Game Over");
                isGameOver = true;
            }
            else if (isGameCompleted)
            {

              // Tiers by seconds left: 300 to 450 gives 250, 100 to under 300 gives 150, 10 to
              // under 100 gives 100; under 10 keeps the earning as it stands.
              if (mytime <= 450 && mytime >= 300)
                {
                    earning = 250;
                }
                else if (mytime < 300 && mytime >= 100)
                {
                    earning = 150;
                }
                else if (mytime < 100 && mytime >= 10)
                {
                    earning = 100;
                }

                // The hits of the level, at 10 each while earning is at least 50.
                for (int hits = FindObjectOfType<HurdleDetectorScript>().count; hits > 0 && earning >= 50; hits--) earning -= 10;

                // Example: 180 s left and 3 hits give 150 - 30 = 120; the check runs before each
                // cut, so 100 with 6 hits ends at 40.
                PlayerPrefs.SetInt("Earning", earning);
                PlayerPrefs.SetString("GameOver", "LevelComplete");
                SceneManager.LoadSceneAsync("Game Over");
                PlayerPrefs.SetFloat("Time", mytime);
                isGameOver = true;
            }
        }//Pause


    }//GAME OVER CONTROLLER



 

}//CLASS
