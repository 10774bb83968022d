/*
 * On any collision, waits one and a half seconds in a coroutine, then destroys its own game
 * object.
 */
using UnityEngine;

public class Portal : MonoBehaviour
{
    int world;

    private void Start()
    {
        world = GUIListener.miWorldSelected;
    }

    private void OnCollisionEnter(Collision collision)
    {
        StartCoroutine(falling());
    }

    private System.Collections.IEnumerator falling()
    {
        int w = Random.Range(0, 3);
        if (world == w)
        {
            w = Random.Range(3, 5);
        }
        yield return new WaitForSeconds(1.5f);
        Destroy(gameObject);
    }
}
