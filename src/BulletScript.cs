using UnityEngine;

/// <summary>
/// Lifetime is capped at five seconds.
/// </summary>
public class BulletScript : MonoBehaviour
{
    [SerializeField]
    public int damage;
    // Start is called before the first frame update
    void Start()
    {
        // Removed five seconds after spawning, whether or not it hits anything.
        Destroy(gameObject, 5);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {

    }
}
