using UnityEngine;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{
	public AudioClip first;
	public AudioClip second;

	private static AudioSource audioSource = null;

	public Sprite isOn;
	public Sprite isOf;

	public Sprite mIsOn;
	public Sprite mIsOf;

	public GameObject myBtn;
	public GameObject myAudio;
	public GameObject myMusic;

	private Image btnImageChange;
	private Image musicImageChange;

	/// <summary>
	/// Static, so it survives scene loads: whether the shared source plays. Only the first instance,
	/// while no source is shared yet, keeps its object alive and picks a clip.
	/// </summary>
	private static bool AudioBegin = false;

	void Awake()
	{
		btnImageChange = myBtn.GetComponent<Image>();
		musicImageChange = myMusic.GetComponent<Image>();

		if (audioSource == null)
		{
			DontDestroyOnLoad(gameObject);
			// first, grab a reference to it so you can use it later
			audioSource = myAudio.GetComponent<AudioSource>();

			// Gives 0 to 99, so each clip is picked half the time.
			int roll = Random.Range(0, 100);

			if (roll >= 0 && roll <= 49)
			{
				// you can set its clip etc
				audioSource.clip = first;
			}
			else
			{
				audioSource.clip = second;
			}
		}



		// "turned4" reads 0 when never saved, so sound starts on by default.
		if (PlayerPrefs.GetInt("turned4") == 0)
		{
			if (!AudioBegin)
			{
				// Plays only if not already playing from an earlier scene.
				audioSource.Play();
			}

			AudioBegin = true;


			btnImageChange.sprite = isOn;
		}
        else
        {
			audioSource.Stop();
			AudioBegin = false;
			btnImageChange.sprite = isOf;
		}



		// "music" only drives the icon here; nothing in this class plays or stops a track from it.
		if (PlayerPrefs.GetInt("music") == 0)
		{
			

			musicImageChange.sprite = mIsOn;


		}
        else
        {
			musicImageChange.sprite = mIsOf;
		}







	}

	/// <summary>
	/// Flips the saved setting and the icon only.
	/// </summary>
	public void PlayMusic()
	{
		if (PlayerPrefs.GetInt("music") == 0)
		{
			PlayerPrefs.SetInt("music", 1);
			musicImageChange.sprite = mIsOf;
		}
		else
		{
			PlayerPrefs.SetInt("music", 0);
			musicImageChange.sprite = mIsOn;
		}


	}

	/// <summary>
	/// Keeps the saved flag, static state and icon in step with the shared source.
	/// </summary>
	public void PlayAudio()
	{
		if (PlayerPrefs.GetInt("turned4") == 0)
		{
			audioSource.Stop();
			AudioBegin = false;
			PlayerPrefs.SetInt("turned4", 1);
			
			btnImageChange.sprite = isOf;
		}
		else
		{

			audioSource.Play();
			AudioBegin = true;
			PlayerPrefs.SetInt("turned4", 0);
			
			btnImageChange.sprite = isOn;
		}

	}








	
}
