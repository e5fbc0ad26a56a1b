using UnityEngine;

/// <summary>
/// Sniper health, raised by the same upgrade that raises sniper damage.
/// </summary>
public class GermSnipHp : MonoBehaviour
{
    [SerializeField]  
    public float HP;

    void Start()
    {
        if (PlayerPrefs.GetFloat("snipUP_F") > 0)
        {
            // Added without truncation, unlike the officer's and grenadier's HP bonus.
            HP += PlayerPrefs.GetFloat("snipUP_F");
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (HP <= 0)
        {
            Destroy(gameObject);
        }

    }
}
