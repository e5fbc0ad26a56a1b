using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Allied infantry health: upgraded once at start and buffed once by an officer.
/// </summary>
public class GermansHpScript : MonoBehaviour
{

    [SerializeField]
    public float HP;
    private Animator anim;
    [SerializeField]
    private int lay;
    [SerializeField]
    private string sort;
    [SerializeField]
    private GameObject trench;
    [SerializeField]
    private GameObject Officer;
    private float buff;

    private bool buffed;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetFloat("warUP_F") > 0)
        {
            Debug.Log(true);
            HP += PlayerPrefs.GetFloat("warUP_F");
        }
        // The buff is copied at Start, so later changes to the officer's buff do not reach this
        // unit.
        buff = Officer.GetComponent<GermOfficerHp>().buff;
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {


        if (HP <= 0)
        {
            Destroy(gameObject);
        }

    }
    void OnTriggerEnter2D(Collider2D collision)
    {

        // The buffed flag limits the buff to the first officer contact, however many times triggers
        // fire.
        if (collision.tag == "Ally.officer" && !buffed)
        {
            HP += buff;
            buffed = true;
        }
    }

}
