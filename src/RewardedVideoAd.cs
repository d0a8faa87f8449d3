/*
 * Shows a rewarded video that pays 20 coins, with a cooldown kept in PlayerPrefs. The unlock time
 * is stored as a string under plus121; Update compares it with the clock each frame to lock or
 * unlock the button, and ShowAd pushes it forward before showing an ad.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class RewardedVideoAd : MonoBehaviour
{
    public GameObject rusure;
    public GameObject addBtn;
    public ShopButton shopbtnscript;
    public Sprite locked;
    public Sprite unlocked;

    private Image addBtnImage;
   

    public Text money;

    private int lev;

    private string currDate;
    private string plusTwelveHours;

    void Awake()
    {
        addBtnImage = addBtn.GetComponent<Image>();

        // Until an ad has been clicked once, the unlock time is reset to now, so the button starts
        // unlocked.
        if (PlayerPrefs.GetInt("clicked1") != 1)
        {
            PlayerPrefs.SetString("plus121", System.DateTime.Now.ToString());
        }

        money.text = PlayerPrefs.GetInt("ScoreToMoney").ToString();
    }

    void Update()
    {
        currDate = System.DateTime.Now.ToString();

        // Dates round-trip through ToString and Convert.ToDateTime, both using the current
        // culture.
        if (System.Convert.ToDateTime(currDate) < System.Convert.ToDateTime(PlayerPrefs.GetString("plus121")))
        {
            addBtnImage.sprite = locked;
            addBtn.GetComponent<Button>().interactable = false;
        }
        else
        {
            addBtnImage.sprite = unlocked;
            addBtn.GetComponent<Button>().interactable = true;
        }
    }

    public void ShowRUSURE()
    {
        rusure.SetActive(true);
    }
    public void HideRUSURE()
    {
        rusure.SetActive(false);
    }

    public void ShowAd()
    {
        if (System.Convert.ToDateTime(currDate) >= System.Convert.ToDateTime(PlayerPrefs.GetString("plus121")))
        {
            PlayerPrefs.SetInt("clicked1", 1);
            // 0.1 minutes puts the next unlock six seconds ahead; it is stored even when no ad is
            // ready.
            PlayerPrefs.SetString("plus121", System.DateTime.Now.AddMinutes(0.1).ToString());

            if (Advertisement.IsReady())
            {
                Advertisement.Show("rewardedVideo", new ShowOptions() { resultCallback = HandleAdResult
            });
            }
        }
    }

    void HandleAdResult(ShowResult result)
    {
        switch (result)
        {
            // Only a finished view pays: 35 coins become 55; other results add nothing but still
            // reach ResetScore.
            case ShowResult.Finished:
                lev = PlayerPrefs.GetInt("ScoreToMoney");
                lev = lev + 20;
                PlayerPrefs.SetInt("ScoreToMoney", lev);
                money.text = lev.ToString();
				break;
        }
        shopbtnscript.ResetScore();
    }
}
