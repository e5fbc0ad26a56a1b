/*
 * Spawns a war prefab every 4 seconds after a 10-second wait, unless the object is tagged "right".
 * A "right"-tagged object instead loads the "EndLevel" scene when something collides with it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Simple : MonoBehaviour
{
    [SerializeField]
    private GameObject war;
    [SerializeField]
    private GameObject snip;
    Collider2D trig;
    void Start()
    {
        if(gameObject.tag != "right")
        StartCoroutine(SendWarriors());
    }

    IEnumerator SendWarriors()
    {
        yield return new WaitForSeconds(10);
        for (; ; )
        {
            Instantiate(war, transform.position, Quaternion.identity);
            yield return new WaitForSeconds(4);
        }

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(gameObject.tag == "right")
        {
            Application.LoadLevel("EndLevel");
        }
    }
}
