/*
 * Handles menus, the reward screen and sound settings across several scenes. Start bumps a saved
 * counter and sets up ads. When build scene 3 is loaded, it pays a reward into the saved
 * "allmoney", may unlock the next level and counts the reward up on screen. Mute flips the saved
 * "bools" flag that this and other scripts read at start. The public loaders switch scenes by name
 * or index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LoadScene : MonoBehaviour {

	private AudioSource audio;
	private SpriteRenderer rend;
	[SerializeField]
	private int level; // для переключения между кнопкой выключения звука и включения

	[SerializeField]
	private GameObject MuteButtonPic;
	[SerializeField]
	private GameObject VolumeButtonPic;

	private bool Volumeon;	
	private int bools;
	private int allmoney; // деньги игрока
	private int allmoneyValue; // количество денег
	[SerializeField]
	private Text Value; // UI текст

	private int TextValue; // вспомоготально переменная
	[SerializeField]
	private GameObject AdsButton;

	[SerializeField]
	private GameObject anim;
	[SerializeField]
	private GameObject anim2;
	private Animator an;
	private Animator an2;

	private int counter; // вспомогательная переменная
	void Start () {
		if (!PlayerPrefs.HasKey ("counter")) {
			PlayerPrefs.SetInt ("counter", 0);
		}
		// The counter rises once per Start of this script and, being saved, keeps counting across
		// sessions.
		PlayerPrefs.SetInt ("counter", PlayerPrefs.GetInt ("counter") + 1);
		counter = PlayerPrefs.GetInt ("counter");
		if (Advertisement.isSupported) {
			Advertisement.Initialize ("YOUR_GAME_ID", false); // инициализация рекламы
		}
		Debug.Log (PlayerPrefs.GetInt("levelLock"));
		Debug.Log (Application.loadedLevel);
		audio = gameObject.GetComponent<AudioSource> (); //сохраняем аудио
		if (Application.loadedLevel == 3) {
			// The reward grows with the square of EnableScene: EnableScene 4 gives 1000 + 4*4*100
			// = 2600.
			allmoneyValue = 1000 + PlayerPrefs.GetInt ("EnableScene")*PlayerPrefs.GetInt ("EnableScene")*100;
			allmoney = PlayerPrefs.GetInt ("allmoney") + allmoneyValue;
			PlayerPrefs.SetInt ("allmoney", allmoney);

			// Replaying an older level leaves levelLock alone; only a level at or past the lock
			// unlocks EnableScene+1.
			if (PlayerPrefs.GetInt ("EnableScene") >= PlayerPrefs.GetInt("levelLock")) {
				PlayerPrefs.SetInt ("levelLock", PlayerPrefs.GetInt ("EnableScene") + 1);
			}
		}
		// Outside scene index level, the animators and both button pictures are read, so they must
		// be assigned there; Mute and Credits rely on them.
		if (Application.loadedLevel != level) {
			an2 = anim2.GetComponent<Animator>();
			an = anim.GetComponent<Animator>();
			if (PlayerPrefs.GetInt ("bools") == 1) {
				audio.mute = true;
				MuteButtonPic.SetActive (true);
				VolumeButtonPic.SetActive (false);
			} else {
				audio.mute = false;
				MuteButtonPic.SetActive (false);
				VolumeButtonPic.SetActive (true);
			}
		}

		if (PlayerPrefs.GetInt ("bools") == 1) {
			audio.mute = true;
		}
		else {
			audio.mute = false;
		}
		if (Application.loadedLevel == 3) {
			StartCoroutine (CountUpReward ());
		}
	}

	private void ads2(){}
	public void Shop () 
	{
		Application.LoadLevel ("shop"); // загрузка магазина
	}
	public void Restart () 
	{
				Application.LoadLevel (1); 
	}
	public void NextLevel () 
	{
		// EnableScene 0 to 24 advances by one and reloads scene 1; at 25 or more, scene 0 loads
		// instead.
		if (PlayerPrefs.GetInt ("EnableScene") <= 24) {
			PlayerPrefs.SetInt ("EnableScene", PlayerPrefs.GetInt("EnableScene")+1);
			Application.LoadLevel (1);
		}
		else 
			Application.LoadLevel(0);
	}
	public void SceneLoad () 
	{
		Application.LoadLevel ("MainLoad");
	}
	public void Mute()
	{
		if (audio.mute) {
			bools = 0;
			audio.mute = false;
			MuteButtonPic.SetActive (false);
			VolumeButtonPic.SetActive (true);
		}
		else {
			bools = 1;
			audio.mute = true;
			MuteButtonPic.SetActive (true);
			VolumeButtonPic.SetActive (false);
		}
		// LoadLevel and AllMoneyInGame read this flag in Start to mute their own audio.
		PlayerPrefs.SetInt ("bools", bools);
	}

	public void Ads () {
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
			// Adds the reward a second time, doubling it; the button is hidden so this happens
			// only once. The count-up stops so that it can't write over the doubled reward.
			allmoney = allmoney + allmoneyValue;
			PlayerPrefs.SetInt ("allmoney", allmoney); // получаем больше денег
			StopAllCoroutines ();
			Value.text = (allmoneyValue * 2).ToString ();
			AdsButton.SetActive (false);
		}
	}
	public void ShopLoad() 
	{
		Application.LoadLevel (4);
	}

	public void Credits(){
	an.Play ("ButtonAnim");
	an2.Play("PanelAnim");
	}
 
	private IEnumerator CountUpReward(){
		int i = 0;
		// Each step adds allmoneyValue/100 in integer math. Every reward is a multiple of 100, so
		// after 100 steps of at least 0.01 seconds each, the text lands exactly on the reward: 26
		// per step for 2600.
		while (i < 100) {
			TextValue = TextValue + allmoneyValue/100;
			Value.text = TextValue.ToString(); // плавно изменить текст
			yield return new WaitForSeconds (0.01f);
			i++;
		}
	}
}
