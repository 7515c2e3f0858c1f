/*
 * Plays a particle effect while objects tagged bullet touch this child, which is held at a fixed
 * local offset. The trigger sets isoncoll and starts the particles, and a frame count divisible by
 * 10 clears the flag. The next tick then clears and pauses the effect, so it ends up to about ten
 * ticks after the last contact.
 */
using UnityEngine;

public class point_grze : MonoBehaviour
{
    public GameObject ply;

    private Rigidbody2D rb2D;

    public GameObject eventsys;

    private GameLoadingControl gameloadingcontrol;

    private Vector2 rel = new Vector2(-0.02f, 0f);

    private ParticleSystem parsys;

    private bool isoncoll;

    private void Start()
    {
        this.rb2D = base.GetComponent<Rigidbody2D>();
        this.gameloadingcontrol = this.eventsys.GetComponent<GameLoadingControl>();
        this.parsys = base.GetComponent<ParticleSystem>();
        this.parsys.Pause();
    }

    private void FixedUpdate()
    {
        if (!this.isoncoll)
        {
            this.parsys.Clear();
            this.parsys.Pause();
        }
        base.transform.localPosition = this.rel;
        if (this.gameloadingcontrol.fcount % 10 == 0)
        {
            this.isoncoll = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("bullet"))
        {
            this.isoncoll = true;
            this.parsys.Play();
        }
    }
}
