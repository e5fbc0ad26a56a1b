/*
 * Moves a player-controlled unit along x from the Horizontal axis at Speed units per second. It
 * mirrors movement in the Go12 animator flag and destroys the object once HP, lowered through
 * DmageMe, reaches zero or less.
 */
using UnityEngine;

public class walk : MonoBehaviour
{
    [SerializeField]
    private float Speed;

    private Animator _animation;
    private bool run;
    [SerializeField]
    public int HP;
    bool flag;
    [SerializeField]
    private Collider2D bullet;
    [SerializeField]
    private GameObject dam;
    [SerializeField]
    private LayerMask mask;

    // Start is called before the first frame update
    void Start()
    {
        _animation = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {


        bool fire = Input.GetButtonDown("Fire1");
        float axisX = Input.GetAxis("Horizontal");


        gameObject.transform.Translate(Vector3.right * axisX * Speed * Time.deltaTime);
        if (axisX != 0)
        {
            run = true;
        }
        else
        {
            run = false;
        }

        _animation.SetBool("Go12", run);



        if (HP <= 0)
        {
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Lowers HP only; the destroy check waits for the next Update.
    /// </summary>
    public void DmageMe(int hp)
    {
        HP -= hp;
    }
}
