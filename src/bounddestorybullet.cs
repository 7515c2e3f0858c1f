/*
 * Trigger boundary: any collider tagged "bullet" entering it gets self_destory(2), an instant
 * removal into the pool or by Destroy.
 */
using UnityEngine;

public class bounddestorybullet : MonoBehaviour
{

    void Start()
    {

    }


    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("bullet"))
        {
            collision.gameObject.GetComponent<bullet>().self_destory(2);
        }
    }
}
