/*
 * Runs the battle screen. It shows the level, unlocks unit types from the saved "levelLock" value,
 * earns score over time and spends it on spawning units from the UI buttons. Start reads the saved
 * values and starts the Income coroutine, which writes the score to Textbox; the Inst methods
 * lower the same score and refresh the same text. Pause, Resume and Back switch Time.timeScale and
 * the pause panels. Mute stores its choice under "bools" for the next Start to restore.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InstantiateScript : MonoBehaviour
{
    private AudioSource audio;
    [SerializeField]
    private float score;
    [SerializeField]
    private float score1;
    [SerializeField]
    private float maxScore;
    [SerializeField]
    private GameObject warrior;
    [SerializeField]
    private GameObject sniper;
    [SerializeField]
    private GameObject officer;
    [SerializeField]
    private GameObject grenader;
    [SerializeField]
    private GameObject pause;
    [SerializeField]
    private GameObject play;
    [SerializeField]
    private GameObject MuteButtonPic;
    [SerializeField]
    private GameObject VolumeButtonPic;
    [SerializeField]
    private float price1;
    [SerializeField]
    private float price2;
    [SerializeField]
    private float price3;
    [SerializeField]
    private float price4;
    [SerializeField]
    private Text Textbox;
    [SerializeField]
    private Text levleltextbox;
    private int bools;
    [SerializeField]
    private GameObject[] mas;
    [SerializeField]
    private GameObject[] core;
    private void Start()
    {
        // No space is added, so a saved 2 shows as "Level2".
        levleltextbox.text = "Level" + PlayerPrefs.GetInt("EnableScene");
        // The thresholds 5, 10 and 15 each hide one core object, in order. For levelLock 12,
        // core[0] and core[1] are hidden and core[2] stays.
        if(PlayerPrefs.GetInt("levelLock") >= 5)
        {
            core[0].SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelLock") >= 10)
        {
            core[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelLock") >= 15)
        {
            core[2].SetActive(false);
        }
        // mas needs an entry for every saved "EnableScene" value, since that value is used
        // directly as the index.
        mas[PlayerPrefs.GetInt("EnableScene")].SetActive(true);
        StartCoroutine(Income());
         audio = gameObject.GetComponent<AudioSource>();
        // A saved 1 means muted. Any other value, including a missing key read as 0, starts with
        // sound on.
        if(PlayerPrefs.GetInt("bools") == 1)
        {
            audio.mute = true;
            MuteButtonPic.SetActive(true);
            VolumeButtonPic.SetActive(false);
        }
        else
        {
            audio.mute = false;
            MuteButtonPic.SetActive(false);
            VolumeButtonPic.SetActive(true);
        }
    }

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
        
        Pause();
        
        }
    }
    public void InstWarrior()
    {
    
        // Buying needs strictly more score than the price: with price1 at 30, a score of 30 buys
        // nothing, and 31 buys a warrior and leaves 1.
        if (score > price1)
        {
            Instantiate(warrior, gameObject.transform.position, Quaternion.identity);
            score -= price1;
            Textbox.text = score.ToString();
        }
    }
    public void InstSniper()
    {
        
        // Snipers, officers and grenadiers also need levelLock at 5, 10 and 15, the same
        // thresholds that hide the core objects in Start.
        if (score > price2 && PlayerPrefs.GetInt("levelLock") >= 5)
        {
            Instantiate(sniper, gameObject.transform.position, Quaternion.identity);
            score -= price2;
            Textbox.text = score.ToString();
        }

    }
    public void InstOfficer()
    {
        
        if (score > price3 && PlayerPrefs.GetInt("levelLock") >= 10)
        {
            Instantiate(officer, gameObject.transform.position, Quaternion.identity);
            score -= price3;
            Textbox.text = score.ToString();
        }

    }
    public void InstGren()
    {
        
        if (score > price4 && PlayerPrefs.GetInt("levelLock") >= 15)
        {
            Instantiate(grenader, gameObject.transform.position, Quaternion.identity);
            score -= price4;
            Textbox.text = score.ToString();
        }

    }
    public void Resume()
    {

        Time.timeScale = 1;
        pause.SetActive(false);
        play.SetActive(true);
    }
    public void Pause()
    {
        // A timeScale of 0 also halts the Income coroutine, because WaitForSeconds counts scaled
        // time.
        Time.timeScale = 0;
        pause.SetActive(true);
        play.SetActive(false);
    }
    public void Back()
    {
        // timeScale carries over into the next scene, so it is set back to 1 before scene 0 loads.
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Any collision with this object loads the scene at build index 5.
        Application.LoadLevel(5);
    }
    public void Mute()
    {
        if (audio.mute == true)
        {
            bools = 0;
            audio.mute = false;
            MuteButtonPic.SetActive(false);
            VolumeButtonPic.SetActive(true);
        }
        else
        {
            bools = 1;
            audio.mute = true;
            MuteButtonPic.SetActive(true);
            VolumeButtonPic.SetActive(false);
        }
        PlayerPrefs.SetInt("bools", bools);
    }
    /// <summary>
    /// Adds score1 each second while score is below maxScore, and the last step may pass the cap:
    /// score 95, score1 10 and maxScore 100 end at 105. Once spending drops the score below the
    /// cap, the outer loop resumes the income within a second.
    /// </summary>
    IEnumerator Income()
    {
        for (; ; )
        {
            while (score < maxScore)
            {
                score += score1;
                Textbox.text = score.ToString();
                yield return new WaitForSeconds(1);
            }
            yield return new WaitForSeconds(1);
        }
    }
}
