/*
 * Acts as a collision sensor at a fixed offset under its parent. Enemy bullets that hit it are
 * destroyed and cost the player a miss or a bomb, and point items are counted into score and badge
 * totals. Start pulls the controllers from eventsys, so that object must carry all three.
 */
using UnityEngine;

public class det_point : MonoBehaviour
{
    public GameObject ply;
    Rigidbody2D rb2D;
    public GameObject eventsys;
    GameLoadingControl gameloadingcontrol;
    private whitebadgecontrol whitebadgecontrol;
    Score_Control score_Control;
    Vector2 rel = new Vector2(-0.02f, 0.0f);
    // Start is called before the first frame update
    void Start()
    {
        rb2D = this.GetComponent<Rigidbody2D>();
        gameloadingcontrol = eventsys.GetComponent<GameLoadingControl>();
        this.whitebadgecontrol = eventsys.GetComponent<whitebadgecontrol>();
        score_Control = eventsys.GetComponent<Score_Control>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void FixedUpdate()
    {
        // Resetting the local offset every physics step keeps the sensor at (-0.02, 0) under its
        // parent, whatever the body does.
        this.transform.localPosition = rel;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("bullet"))
        {
            collision.gameObject.GetComponent<bullet>().self_destory(1);
            ply = GameObject.Find("player");
            PlayerControl plycon = ply.GetComponent<PlayerControl>();
            // A hit during a miss, invincibility or a bomb is ignored, though the bullet has
            // already been destroyed.
            if (!plycon.ismiss && !plycon.isinvi && !plycon.isbomb)
            {
                // Below 16 sp, or with badge 3, the hit is a miss; otherwise it becomes a bomb.
                // For example, sp 20 with badge 1 calls setbomb(false).
                if(gameloadingcontrol.sp < 16 || gameloadingcontrol.accompanybadgeno == 3)
                {
                    plycon.setmiss();
                }
                else
                {
                    plycon.setbomb(false);
                }
            }
        }
        if (collision.gameObject.CompareTag("point"))
        {
            var point = collision.gameObject.GetComponent<scorepoint>();
            if (point.needtodestory == true)
            {
                point.needtodestory2 = true;
                if (point.pointtype == 0)
                {
                    score_Control.bluepointcount++;
                    if(this.whitebadgecontrol.badgehyper == true)
                    {
                        this.whitebadgecontrol.outburstbluepoint++;
                    }
                }
                if (point.pointtype == 1 && this.whitebadgecontrol.badgehyper == false)
                {
                    this.whitebadgecontrol.badgeamount++;
                }
            }
        }
        // Runs for every point contact, after any counting above.
        if (collision.gameObject.CompareTag("point"))
        {
            collision.gameObject.GetComponent<scorepoint>().destory_contact();
        }
    }
}
