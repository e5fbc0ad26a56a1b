/*
 * Runs the level-select screen. It mutes its audio when the saved "bools" flag is 1, hides the
 * entries of game up to the unlocked level, swaps between two canvases and starts levels. Every
 * LoadLevelN button follows one pattern: it acts only when the saved "levelLock" is at least N-1,
 * then writes N-1 to "EnableScene" and loads build scene 1. So a single gameplay scene serves
 * every level and learns which one from that key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevel : MonoBehaviour {
	[SerializeField]
	private GameObject[]game;
	[SerializeField]
	private GameObject canvas1;
	[SerializeField]
	private GameObject canvas2;
/// <summary>
/// Audio on this object; Start sets its mute from "bools", the same flag LoadScene.Mute writes.
/// </summary>
private	AudioSource audio;
	void Start(){
		audio = gameObject.GetComponent<AudioSource> ();
		if (PlayerPrefs.GetInt ("bools") == 1) {
			audio.mute = true;
		} else {
			audio.mute = false;
		}
		// The loop is inclusive: with levelLock 2 it hides game[0], game[1] and game[2], so game
		// needs at least levelLock+1 entries.
		for (int i = 0; i <= PlayerPrefs.GetInt("levelLock"); i++) {
			game [i].SetActive (false);
		}
	}
	/// <summary>
	/// Arrow shows canvas2 and hides canvas1; Arrow2 undoes it.
	/// </summary>
	public void Arrow(){
		canvas1.SetActive (false);
		canvas2.SetActive (true);
	}
	public void Arrow2(){
		canvas2.SetActive (false);
		canvas1.SetActive (true);
	}
	/// <summary>
	/// Level 1 has no levelLock check, so it can always be started; it stores 0 as EnableScene.
	/// </summary>
	public void LoadLevel1 () 
	  {
		PlayerPrefs.SetInt ("EnableScene", 0);
				SceneManager.LoadScene (1); 
	  }
	public void LoadLevel2 () 
	  {
	  // levelLock 1 is enough here. LoadScene raises levelLock to EnableScene+1 when scene 3 loads
	  // after a level played at or above the current lock.
	  if (PlayerPrefs.GetInt ("levelLock") >= 1) {
		PlayerPrefs.SetInt ("EnableScene", 1);
			SceneManager.LoadScene (1);
		} 
	  }
	public void LoadLevel3 () 
	  {
	  if (PlayerPrefs.GetInt ("levelLock") >= 2) {
		PlayerPrefs.SetInt ("EnableScene", 2);
			SceneManager.LoadScene (1);
		} 
	  }
	public void LoadLevel4 () 
	  {
	  if (PlayerPrefs.GetInt ("levelLock") >= 3) {
		PlayerPrefs.SetInt ("EnableScene", 3);
			SceneManager.LoadScene (1);
		} 
	  }
	public void LoadLevel5 () 
	  {
	  if (PlayerPrefs.GetInt ("levelLock") >= 4) {
		PlayerPrefs.SetInt ("EnableScene", 4);
			SceneManager.LoadScene (1);
		} 
	  }
	public void LoadLevel6 () 
	  {
	  if (PlayerPrefs.GetInt ("levelLock") >= 5) {
		PlayerPrefs.SetInt ("EnableScene", 5);
			SceneManager.LoadScene (1);
		} 
	  }
	public void LoadLevel7 () 
	  {
	  if (PlayerPrefs.GetInt ("levelLock") >= 6) {
		PlayerPrefs.SetInt ("EnableScene", 6);
			SceneManager.LoadScene (1);
		} 
	  }
	public void LoadLevel8 () 
	  {
	  if (PlayerPrefs.GetInt ("levelLock") >= 7) {
		PlayerPrefs.SetInt ("EnableScene", 7);
			SceneManager.LoadScene (1);
		} 
	  }
	public void LoadLevel9 () 
	  {
	  if (PlayerPrefs.GetInt ("levelLock") >= 8) {
		PlayerPrefs.SetInt ("EnableScene", 8);
			SceneManager.LoadScene (1);
		} 
	  }
	/// <summary>
	/// The index written to EnableScene is always one less than the number in the method name, here
	/// 9 for level 10.
	/// </summary>
	public void LoadLevel10 () 
	{
	  if (PlayerPrefs.GetInt ("levelLock") >= 9) {
		  PlayerPrefs.SetInt ("EnableScene", 9);
		  SceneManager.LoadScene (1);
	  } 
	}
	  public void LoadLevel11 () 
	{
	  if (PlayerPrefs.GetInt ("levelLock") >= 10) {
		  PlayerPrefs.SetInt ("EnableScene", 10);
		  SceneManager.LoadScene (1);
	  } 
	}
	  public void LoadLevel12 () 
	{
	  if (PlayerPrefs.GetInt ("levelLock") >= 11) {
		  PlayerPrefs.SetInt ("EnableScene", 11);
		  SceneManager.LoadScene (1);
	  } 
	}
	  public void LoadLevel13 () 
	{
	  if (PlayerPrefs.GetInt ("levelLock") >= 12) {
		  PlayerPrefs.SetInt ("EnableScene", 12);
		  SceneManager.LoadScene (1);
	  } 
	}
	  public void LoadLevel14 () 
	{
	  if (PlayerPrefs.GetInt ("levelLock") >= 13) {
		  PlayerPrefs.SetInt ("EnableScene", 13);
		  SceneManager.LoadScene (1);
	  } 
	}
	  public void LoadLevel15 () 
	{
	  if (PlayerPrefs.GetInt ("levelLock") >= 14) {
		  PlayerPrefs.SetInt ("EnableScene", 14);
		  SceneManager.LoadScene (1);
	  } 
	}
	  public void LoadLevel16 () 
	{
	  if (PlayerPrefs.GetInt ("levelLock") >= 15) {
		  PlayerPrefs.SetInt ("EnableScene", 15);
		  SceneManager.LoadScene (1);
	  } 
	}
	  public void LoadLevel17 () 
	{
	  if (PlayerPrefs.GetInt ("levelLock") >= 16) {
		  PlayerPrefs.SetInt ("EnableScene", 16);
		  SceneManager.LoadScene (1);
	  } 
	}
	  public void LoadLevel18 () 
	{
	  if (PlayerPrefs.GetInt ("levelLock") >= 17) {
		  PlayerPrefs.SetInt ("EnableScene", 17);
		  SceneManager.LoadScene (1);
	  } 
	}
	  public void LoadLevel19 () 
	{
	  if (PlayerPrefs.GetInt ("levelLock") >= 18) {
		  PlayerPrefs.SetInt ("EnableScene", 18);
		  SceneManager.LoadScene (1);
	  } 
	}
	  public void LoadLevel20 () 
	{
	  if (PlayerPrefs.GetInt ("levelLock") >= 19) {
		  PlayerPrefs.SetInt ("EnableScene", 19);
		  SceneManager.LoadScene (1);
	  } 
	}
	  public void LoadLevel21 () 
	{
	  if (PlayerPrefs.GetInt ("levelLock") >= 20) {
		  PlayerPrefs.SetInt ("EnableScene", 20);
		  SceneManager.LoadScene (1);
	  } 
	}
	  public void LoadLevel22 () 
	{
	  if (PlayerPrefs.GetInt ("levelLock") >= 21) {
		  PlayerPrefs.SetInt ("EnableScene", 21);
		  SceneManager.LoadScene (1);
	  } 
	}
	  public void LoadLevel23 () 
	{
	  if (PlayerPrefs.GetInt ("levelLock") >= 22) {
		  PlayerPrefs.SetInt ("EnableScene", 22);
		  SceneManager.LoadScene (1);
	  } 
	}
	  public void LoadLevel24 () 
	{
	  if (PlayerPrefs.GetInt ("levelLock") >= 23) {
		  PlayerPrefs.SetInt ("EnableScene", 23);
		  SceneManager.LoadScene (1);
	  } 
	}
	  public void LoadLevel25 () 
	{
	  if (PlayerPrefs.GetInt ("levelLock") >= 24) {
		  PlayerPrefs.SetInt ("EnableScene", 24);
		  SceneManager.LoadScene (1);
	  } 
	}
	  public void LoadLevel26 () 
	{
	  if (PlayerPrefs.GetInt ("levelLock") >= 25) {
		  PlayerPrefs.SetInt ("EnableScene", 25);
		  SceneManager.LoadScene (1);
	  } 
	}
	  public void LoadLevel27 () 
	{
	  if (PlayerPrefs.GetInt ("levelLock") >= 26) {
		  PlayerPrefs.SetInt ("EnableScene", 26);
		  SceneManager.LoadScene (1);
	  } 
	}
	  public void LoadLevel28 () 
	{
	  if (PlayerPrefs.GetInt ("levelLock") >= 27) {
		  PlayerPrefs.SetInt ("EnableScene", 27);
		  SceneManager.LoadScene (1);
	  } 
	}
	  public void LoadLevel29 () 
	{
	  if (PlayerPrefs.GetInt ("levelLock") >= 28) {
		  PlayerPrefs.SetInt ("EnableScene", 28);
		  SceneManager.LoadScene (1);
	  } 
	}
	  /// <summary>
	  /// LoadScene.NextLevel stops advancing EnableScene at 25, so levels 27 to 30 are entered only
	  /// through buttons like this one.
	  /// </summary>
	  public void LoadLevel30 () 
	{
	  if (PlayerPrefs.GetInt ("levelLock") >= 29) {
		  PlayerPrefs.SetInt ("EnableScene", 29);
		  SceneManager.LoadScene (1);
	  } 
	}
}
