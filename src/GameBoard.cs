/*
 * Runs the end-of-stage results screen. Show, run as a coroutine, waits three seconds, shows the
 * win or game-over panel and starts Repeat on a timer. Repeat counts up each of the four enemy
 * tank types in turn, adding to the player score, then adds the gift bonus, saves any new high
 * score and hands off to ShowTotal, which pauses the game. The buttons recycle pooled objects and
 * load a scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic; 

public class GameBoard : MonoBehaviour 
{
    public Text HiScore;

    public Text PScore;
    public int PlayerScore;
    public Text State;

    public Text Total;
    private int total;

    public GameObject GameOver;
    public GameObject Win;

    /// <summary>
    /// One entry per enemy tank type, indexed like ManagerController.Instance.Scores; Repeat uses
    /// indices 0 to 3.
    /// </summary>
    public List<TankScoreInfor> Tanks;

    private int index;
    private int count;

    private bool check;

    // Use this for initialization
    void Start () 
    {
    }

    //show gameboard
    public IEnumerator Show()
    {
        API.Instance.HideBanner();
        yield return new WaitForSeconds(3);

        ManagerController.Instance.GameOverAni.SetActive (false);

        gameObject.SetActive (true);

        // A GameState of 1 shows the win panel; any other value shows the game-over panel.
        if(ManagerController.Instance.GameState == 1)
        {
            Win.SetActive(true);
        }
        else
        {
            GameOver.SetActive(true);
        }

        State.text = "STATE " + PlayerPrefs.GetInt("State");

        HiScore.text = PlayerPrefs.GetInt("HiScore").ToString();

        total = 0;

        // Repeat is called by name, first after 0.5 seconds and then every 0.05 seconds, until it
        // cancels itself.
        InvokeRepeating("Repeat", 0.5f, 0.05f);
    }

    //show score tank enemy defeated
    public void Repeat()
    {
        print (ManagerController.Instance.Scores [index]);
        if (count < ManagerController.Instance.Scores [index]) 
        {
            // The sound plays on every other tick, at counts 0, 2, 4 and so on.
            if(count % 2 == 0)
            {
                SoundController.Intance.PlayerSoundEffect (9);
            }
            count++;

            Tanks[index].Tank.text = count.ToString();

            // Each kill of a type is worth 100 times (index + 1), so at index 2 a tick adds 300
            // and four kills show 1200.
            PlayerScore += 100 * (index + 1);
            PScore.text = PlayerScore.ToString();

            Tanks[index].Score.text = ((count * 100) * (index + 1)).ToString();
        } 
        else 
        {

            total += ManagerController.Instance.Scores [index];
            count = 0;
            // A type with zero kills moves on after one tick and adds nothing.
            index += 1;

            if (index >= 4) 
            {

                PlayerScore += ManagerController.Instance.Player1._numGiftCollect * 500;
                PScore.text = PlayerScore.ToString();

                if (PlayerPrefs.GetInt ("HiScore") < PlayerScore) 
                {
                    PlayerPrefs.SetInt ("HiScore", PlayerScore);

                    HiScore.text = PlayerPrefs.GetInt ("HiScore").ToString ();
                }

                Invoke ("ShowTotal", 0.5f);

                CancelInvoke ("Repeat");

                
            }
        }
    }

    //show toyal tank enemy defeated
    private void ShowTotal()
    {
        ManagerController.Instance.RecyleAll();
        SoundController.Intance.PlayerSoundEffect(9);

        Total.text = total.ToString ();

        // A timeScale of 0 pauses time-driven play while the results stay on screen.
        Time.timeScale = 0;
        API.Instance.ShowFull();
    }


    //button for next state
    public void ButtonNext()
    {
        ManagerController.Instance.RecyleAll();
        SoundController.Intance.PlayerSoundEffect (10);
        // Stages stop advancing at 99, so from stage 99 this button loads the State scene instead.
        if (PlayerPrefs.GetInt("State") < 99) {
            PlayerPrefs.SetInt ("State", PlayerPrefs.GetInt ("State") + 1);

            Application.LoadLevel ("GameScene");
        } else {
            Application.LoadLevel ("State");
        }

     

    }

    //button for player replay current state
    public void ButtonReplay()
    {
        ManagerController.Instance.RecyleAll();
        SoundController.Intance.PlayerSoundEffect (10);
        Application.LoadLevel ("GameScene");
    }


    //button return menu
    public void ButtonMenu()
    {
        ManagerController.Instance.RecyleAll();
        API.Instance.HideBanner();
        SoundController.Intance.PlayerSoundEffect (10);
        Application.LoadLevel ("State");
    }

}
