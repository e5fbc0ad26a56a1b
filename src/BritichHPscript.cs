/*
 * Gives an enemy, trench or bunker its hit points. It removes the object when they run out or when
 * an allied grenade touches it, and spawns a wreck prefab for trenches and bunkers.
 */
using UnityEngine;

public class BritichHPscript : MonoBehaviour
{
    
    [SerializeField]
    public int HP;
    [SerializeField]
    private GameObject destr;
    [SerializeField]
    private GameObject destr2;
	// Use this for initialization
	void Start () {
        // Only "Enemy" and "Trench" are rescaled from the saved "EnableScene" value. For 3, an
        // enemy gets 5 and a trench (3+5)*2 = 16, while a "Bunker" keeps its inspector HP.
        if (gameObject.tag == "Enemy")
        {
        HP = (PlayerPrefs.GetInt("EnableScene") + 2);
        }
        if(gameObject.tag == "Trench")
        {
        HP = (PlayerPrefs.GetInt("EnableScene") + 5)*2;
        }
	}
	
	// Update is called once per frame
	void Update () {
        if(HP <= 0)
        {
            if(gameObject.tag == "Trench")
            {
              Instantiate(destr, transform.position, Quaternion.identity);
            }
            if(gameObject.tag == "Bunker")
            {
                Instantiate(destr2, transform.position, Quaternion.identity);
            }
            Destroy(gameObject);
        }
	}
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Ally.grenade")
        {
            if (gameObject.tag == "Trench")
            {
                Instantiate(destr, transform.position, Quaternion.identity);
            }
            if (gameObject.tag == "Bunker")
            {
                Instantiate(destr2, transform.position, Quaternion.identity);
            }
            // The grenade path spawns the wreck at once and delays removal by 1.7 seconds.
            Destroy(gameObject,1.7f);
        }
    }
}
