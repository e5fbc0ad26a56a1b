using UnityEngine;

/// <summary>
/// Casts left with no layer mask, so any collider, including its own, can end the ray.
/// </summary>
public class BritishRaycast : MonoBehaviour
{
    [SerializeField]
    private float distainse;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(!Physics2D.Raycast(transform.position, Vector2.left, distainse))
        {
            Debug.Log("lol");
        }
    }
}
