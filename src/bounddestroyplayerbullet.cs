/*
 * Trigger boundary that destroys outright every object tagged "playerbullet" entering it, without
 * pooling.
 */
using UnityEngine;

public class bounddestroyplayerbullet : MonoBehaviour
{
    void Start()
    {

    }


    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("playerbullet"))
        {
            Destroy(collision.gameObject);
        }
    }
}
