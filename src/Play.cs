/*
 * Menu screen: shows the saved high score and loads a game scene from the stored map choice, or
 * the duo scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Play : MonoBehaviour
{
	private Vector3 startTouch;
	public Text score;

	public void Start()
	{
		

		score.text = PlayerPrefs.GetInt("HighScore").ToString();
	}


	public void PlayBtn()
	{

		// An unset Choice1 reads as 0 and falls to the default, so it loads the same scene as
		// choice 1.
		switch(PlayerPrefs.GetInt("Choice1"))
        {
			case 1:
				SceneManager.LoadScene("SampleScene");
				break;
			case 2:
				SceneManager.LoadScene("testingGrounds");
				break;
			case 3:
				SceneManager.LoadScene("CityMap");
				break;
			case 4:
				SceneManager.LoadScene("Office");
				break;
			case 5:
				SceneManager.LoadScene("ArenaGreen");
				break;
			default:
				SceneManager.LoadScene("SampleScene");
				break;
			}
	}

	public void DuoBtn()
	{
		

		SceneManager.LoadScene("Duo");
	}
}
