/*
 * Removes a guard once its public HP reaches zero or below and leaves a destr prefab in its place.
 */
using UnityEngine;

public class GuardHP : MonoBehaviour
{
    public int HP;
    [SerializeField]
    private GameObject destr;
    private Transform obj;
    void Start()
    {
        obj = gameObject.transform;
    }

    // Update is called once per frame
    void Update()
    {
        if(HP <= 0)
        {
            // Destroy takes effect at the end of the frame, so the transform read on the next line
            // is still valid.
            Destroy(gameObject);
            Instantiate(destr, obj.position, transform.rotation);
        }
    }
}
