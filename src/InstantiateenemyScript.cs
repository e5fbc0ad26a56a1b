using UnityEngine;

/// <summary>
/// Spawner that places one enemy at this object's position per press of G.
/// </summary>
public class InstantiateenemyScript : MonoBehaviour
{
    [SerializeField]
    private GameObject enemyWarrior;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.G))
        {
            // Each press spawns a new copy; holding the key does not repeat.
            Instantiate(enemyWarrior, transform.position, Quaternion.identity);

        }

    }


}
