using UnityEngine;

/// <summary>
/// Officer health; the buff value is read by allied infantry when an officer enters their trigger.
/// </summary>
public class GermOfficerHp : MonoBehaviour
{
    [SerializeField]
    public float HP;
    [SerializeField]
    public float buff;
    public float Buff
    {
        get { return buff; }
        set { buff = value; }
    }
    void getter()
    {
    }
    // Start is called before the first frame update
    void Start()
    {
        // The upgrade is truncated to an int before being added, e.g. 3.9 adds 3.
        if (PlayerPrefs.GetFloat("offUP_F") > 0)
        {
            HP += (int)PlayerPrefs.GetFloat("offUP_F");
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
