/*
 * Handles the player's trigger hits. Coins raise both the on-screen count and the saved
 * ScoreToMoney total, while anything else ends the run. A crash freezes time, fills and shows the
 * result panel, saves a new high score and runs a realtime countdown that reloads the scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerCollision : MonoBehaviour //collisions with the buildings
{
    private Swipe swipescr;
    public GameObject panel;
    public Text PanelScore, PanelCoins, Score, Coins, Counter;
    int wallet;

    public DoubleCoinsOneLifeAd dcol;
    




    void Start()
    {

    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Collectable")
        {
            Text coinsLabel = GameObject.Find("Coins").GetComponent<Text>();
            // int.Parse throws if the label text is not an integer.
            int coinCount = int.Parse(coinsLabel.text);
            coinCount += 1;

            wallet = PlayerPrefs.GetInt("ScoreToMoney");
            wallet += 1;
            PlayerPrefs.SetInt("ScoreToMoney", wallet);
            
            coinsLabel.text = coinCount.ToString();
            Destroy(collision.gameObject);
        }
        else
        {
            dcol.pause = false;
            collision.gameObject.transform.parent.gameObject.SetActive(false);
            // With timeScale at 0, scaled waits stall, so the countdown below waits in real time.
            Time.timeScale = 0;
            PanelCoins.text = Coins.text;
            PanelScore.text = Score.text;
            StartCoroutine(CountDown(5));
            panel.SetActive(true);

            if (int.Parse(Score.text) > PlayerPrefs.GetInt("HighScore"))
            {
                PlayerPrefs.SetInt("HighScore", int.Parse(Score.text));
            }

        }
    }

    IEnumerator CountDown(int countdownValue)
    {
        while (countdownValue >= 0)
        {
            Counter.text = countdownValue.ToString();
            yield return new WaitForSecondsRealtime(1f);
            // While dcol reports a pause the count restarts at 5; otherwise it shows 5 down to 0,
            // about six seconds, before reloading.
            if(!dcol.isPaused())
                countdownValue--;
            else
                countdownValue = 5;
        }

            Time.timeScale = 1;
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);

    }
}
