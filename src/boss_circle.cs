/*
 * Animates a circle under a boss: while the parent bossObjectinfo reports isattack, it spins,
 * pulses in size and fades in to half opacity; otherwise it is hidden and its fade-in counter
 * resets.
 */
using UnityEngine;

public class boss_circle : MonoBehaviour
{
    private int attackcount;
    private int scaleup = 1;
    void Start()
    {
    }



    void FixedUpdate()
    {
        if (GetComponentInParent<bossObjectinfo>().isattack)
        {
            attackcount++;
            scaleup++;
            this.transform.Rotate(0, 0, 5, Space.Self);
            // Scale x and y swing between 2.7 and 3.3 out of phase with each other, one cycle
            // every 2π·10 ≈ 63 fixed steps.
            this.transform.localScale = new Vector2(3 + 0.3f * Mathf.Sin(scaleup / 10f), 3 + 0.3f * Mathf.Cos(scaleup / 10f));
            if (scaleup >= 100000)
            {
                scaleup = 0;
            }
            if (attackcount <= 30)
            {
                GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f * (attackcount / 30f));
            }
            else
            {
                GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
            }
        }
        else
        {
            attackcount = 0;
            GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        }
    }
}
