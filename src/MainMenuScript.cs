/*
 * Runs the main menu: on mobile it shows ads when loaded, wires DialogButton events to the play,
 * more-apps and exit-dialog handlers, and plays a delayed horse sound. On Android the back key
 * opens an exit dialog. Its No button restores the menu and its Yes button quits.
 */
using UnityEngine;
using System.Collections;

public class MainMenuScript : MonoBehaviour 
{
	public Camera HudCamera;
	public  GameObject playButton,moreappsButton;
	/// <summary>
	/// These lowercase fields are objects shown and hidden with the dialog. They are separate from
	/// the capitalized ones, whose DialogButton components carry the click events.
	/// </summary>
	public  GameObject playbutton,moreappsbutton,restore;
	public GameObject exitDialog,exitDialogYesButton,exitDialogNoButton;
	RaycastHit hit;
	Ray myRay;
	public AudioClip clickSound;

	public AudioClip HorseSound;
	
	void OnApplicationQuit()
	{	

	
	}

	void Awake()
	{
		if(Application.platform == RuntimePlatform.Android  || Application.platform == RuntimePlatform.IPhonePlayer)
		{
		AdNetwork.Instance.showBanner();
		AdNetwork.Instance.showUnityAd();
		}
		// Resets "Fail_ads" to 0 each time the menu loads.
		PlayerPrefs.SetInt("Fail_ads",0);
		PlayerPrefs.Save();


	}


	IEnumerator MainMEnuAnimation()
	{
		yield return new WaitForSeconds(7);
	}
	void OnEnable()
	{
		playButton.GetComponent<DialogButton>().TouchDown_Click_Event += PlayButton_OnClickListener;
		moreappsButton.GetComponent<DialogButton>().TouchDown_Click_Event += MoreButton_OnClickListener;
		exitDialogYesButton.GetComponent<DialogButton>().TouchDown_Click_Event += Exit_YesButton_OnClickListener;
		exitDialogNoButton.GetComponent<DialogButton>().TouchDown_Click_Event += Exit_NoButton_OnClickListener;
		
	}
	void Start()
	{
		StartCoroutine(horseeSound());	
			restore.SetActive(false);
	}
	


	void Update()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				// Disabling the menu buttons' DialogButton components stops them reacting while
				// the dialog is open; both dialog handlers turn them back on.
				playButton.GetComponent<DialogButton>().enabled = false;
				moreappsButton.GetComponent<DialogButton>().enabled = false;
				AdNetwork.Instance.showHeyzap();
				playbutton.SetActive(false);
				moreappsbutton.SetActive(false);
				exitDialog.SetActive(true);
			}		
		}
	}
	public void PlayButton_OnClickListener(GameObject sender)
	{
		Camera.main.audio.PlayOneShot(clickSound);
		Application.LoadLevel("Level Selection");

	}

	public void MoreButton_OnClickListener(GameObject sender)
	{
		Camera.main.audio.PlayOneShot(clickSound);
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games+Studio");
	AGameUtils.moreAppsLink();
	}

	/// <summary>
	/// Only plays the click, and OnEnable doesn't subscribe it.
	/// </summary>
	public void FeedbackButton_OnClickListener(GameObject sender)
	{
		Camera.main.audio.PlayOneShot(clickSound);
	}
	
	public void Exit_YesButton_OnClickListener(GameObject sender)
	{
		moreappsButton.GetComponent<DialogButton>().enabled = true;
		playButton.GetComponent<DialogButton>().enabled = true;
		Camera.main.audio.PlayOneShot(clickSound);
		Application.Quit();
	}

	
	public void Exit_NoButton_OnClickListener(GameObject sender)
	{
		moreappsButton.GetComponent<DialogButton>().enabled = true;
		playButton.GetComponent<DialogButton>().enabled = true;
		Camera.main.audio.PlayOneShot(clickSound);
		exitDialog.SetActive(false);
		playbutton.SetActive(true);
		moreappsbutton.SetActive(true);
	}
	
	IEnumerator horseeSound()
	{
		// The horse sound plays four seconds after Start, through the main camera's AudioSource.
		yield return new WaitForSeconds(4);
		Camera.main.audio.PlayOneShot(HorseSound);
	}
}
