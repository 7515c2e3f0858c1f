/*
 * Runs a single enemy. enemyinit sets its motion, bullet pattern and type-based hp. On each
 * physics step FixedUpdate turns speed and heading into a velocity, fires the pattern through bls,
 * advances the lifetime count, runs the movingmethod script in specialmove and plays the fade-out.
 * Player bullets overlapping it inside the play rectangle subtract their power. Removal goes
 * through self_destroy, which only starts a short fade counted by ondestoycount. The object is
 * destroyed when that count reaches 5 or the lifetime count reaches 3600.
 */
using UnityEngine;

public class EnemyObjectinfo : MonoBehaviour
{
    public int hp;
    int sendnumber;
    /// <summary>
    /// rate is the speed and ang the heading in radians, measured from +y toward +x. acc and angacc
    /// are added to them on every step.
    /// </summary>
    public float rate;
    public float acc;
    public float angacc;
    public float ang;
    int enemytype;
    float vx;
    float vy;

    /// <summary>
    /// While set, deceleration from a negative acc stops at zero speed instead of reversing the
    /// enemy.
    /// </summary>
    public bool stop = true;
    public int diedblsnumber = -1;
    Animator animator;

    /// <summary>
    /// destorycount counts live steps and acts as the clock for specialmove. ondestoycount stays 0
    /// while the enemy is alive and counts fade steps after self_destroy.
    /// </summary>
    int destorycount;
    int ondestoycount;
    int taga;
    public int movingmethod;
    int isinit;
    Vector2 veo;
    public bulletspawn bls;
    Rigidbody2D rb2D;
    GameObject leftbndpnt;
    GameObject rightbndpnt;

    string aniselect = "aniselect";

    public GameObject Gethitpart;

    bool gettingattack;
    int lastgettingattackcount;

    GameLoadingControl gameLoadingControl;

    public GameObject CIRNONUMBER;

    public int cirnonumberint;

   // Start is called before the first frame update
   void Start()
    {
        animator = GetComponent<Animator>();
        rb2D = GetComponent<Rigidbody2D>();
        leftbndpnt = GameObject.Find("Point_Leftbound");
        rightbndpnt = GameObject.Find("Point_Rightbound");
        destorycount = 0;
        isinit = 1;
        CIRNONUMBER.SetActive(false);
        Gethitpart.GetComponent<ParticleSystem>().Stop();
        gameLoadingControl = GameObject.Find("EventSystem").GetComponent<GameLoadingControl>();
    }

    void FixedUpdate()
    {
        rate += acc;
        ang += angacc;
        if (stop && rate < 0)
        {
            rate = 0;
        }
        
        // Velocity is (rate·sin ang, rate·cos ang): ang 0 moves up, PI/2 moves right, -PI/2 moves
        // left and PI moves down.
        vx = rate*Mathf.Sin(ang);
        vy = rate*Mathf.Cos(ang);

        //move and withbullet

        veo.x = vx;
        veo.y = vy;
        rb2D.velocity = veo;
        if (ondestoycount == 0)
        {
            // During the fade the fired pattern switches to diedblsnumber, which defaults to -1.
            bls.sendmethod(sendnumber);
        }
        else
        {
            bls.sendmethod(diedblsnumber);
        }
       
        // hp stays at or below 0 during the fade, so the score is sent only on the frame the fade
        // starts.
        if (hp <= 0 && ondestoycount == 0)
        {
            self_destroy();
            if (enemytype == 0 || enemytype == 3)
            {
                // Types 0 and 3 score 1000 and types 1 and 2 score 5000. Type 100 sends no score.
                GameObject.Find("EventSystem").GetComponent<GameLoadingControl>().sendscore(1000);
            }
            if (enemytype == 1 || enemytype == 2)
            {
                GameObject.Find("EventSystem").GetComponent<GameLoadingControl>().sendscore(5000);
            }
        }
        //auto_destory
        if (ondestoycount == 0)
        {
            // The lifetime count advances only while alive. Reaching 3600 live steps destroys the
            // enemy with no fade and no score.
            destorycount++;
        }
        if (destorycount >= 3600)
        {
            Destroy(gameObject);
        }
        if (ondestoycount>0)
        {
            ondestoycount++;
            // Each fade step halves alpha and grows scale by 10%. self_destroy sets the count to
            // 1, and four increments reach 5, so the enemy ends at 1/16 alpha and about 1.46 times
            // its size.
            GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r , GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, GetComponent<SpriteRenderer>().color.a/2);
            transform.localScale = new Vector2(transform.localScale.x * 1.1f, transform.localScale.y * 1.1f);
        }
        if (ondestoycount == 5)
        {
            Destroy(gameObject);
        }
        //Animation
        if (enemytype == 0 || enemytype == 3)
        {
            animator.SetInteger("aniselect", 0);
        }

        if (enemytype == 1 || enemytype == 2)
        {
            animator.SetInteger("aniselect", 1);
        }

        if (enemytype == 100)
        {
            animator.SetInteger("aniselect", 100);
            // Type 100 starts spinning 5 degrees per step once it has lived 150 steps.
            if (destorycount>=150)
            {
                transform.Rotate(0, 0, 5, Space.Self);
            }
        }




        //Gethitpart
        

        if (gameLoadingControl.fcount - lastgettingattackcount >= 2)
        {
            gettingattack = false;
            Gethitpart.GetComponent<ParticleSystem>().Stop();
        }

        specialmove();
    }

    /// <summary>
    /// Types 1 and 2 are also drawn at double size. Any type other than 0, 1, 2, 3 or 100 leaves hp
    /// unchanged. tag1 selects the curve and extra pattern used by the 100 and 101 scripts.
    /// </summary>
    public void enemyinit(float rate1, float acc1, float angacc1, bool stop1, float ang1, int number1,int enytype, int movingmethod1 = 0, int tag1 = 0, int diedblsnumber1 = -1)
    {
        rate = rate1;
        ang = ang1;
        sendnumber = number1;
        enemytype = enytype;

        acc = acc1;
        angacc = angacc1;
        stop = stop1;
        movingmethod = movingmethod1;
        taga = tag1;
        diedblsnumber = diedblsnumber1;

        if (enemytype == 0) hp = 100;
        if (enemytype == 1)
        {
            transform.localScale = new Vector3(2,2,2);
            hp = 2400;
        }
        if (enemytype == 2)
        {
            transform.localScale = new Vector3(2, 2, 2);
            hp = 1200;
        }
        if (enemytype == 3) hp = 25;
        if (enemytype == 100) hp = 999999;

    }
    void specialmove()
    {
        if (movingmethod == 1)
        {
            // Method 1: after 300 steps the enemy halts, then accelerates leftward by 0.1 per
            // step.
            if (destorycount == 300)
            {
                rate = 0;
                ang = -Mathf.PI / 2;
                acc = 0.1f;
            }
        }

        if (movingmethod == 2)
        {
            if (destorycount == 300)
            {
                self_destroy();
            }
        }

        if (movingmethod == 3)
        {
            // Methods 3 and 4 drift at 0.5 from step 180, leftward for 3 and rightward for 4, and
            // then accelerate from step 360.
            if (destorycount == 180)
            {
                rate = 0.5f;
                acc = 0;
                ang = -Mathf.PI / 2;
            }
            if (destorycount == 360)
            {
                acc = 0.1f;
            }
        }
        if (movingmethod == 4)
        {
            if (destorycount == 180)
            {
                rate = 0.5f;
                acc = 0;
                ang = Mathf.PI / 2;
            }
            if (destorycount == 360)
            {
                acc = 0.1f;
            }
        }

        if (movingmethod == 100)
        {
            // Methods 100 and 101 end as soon as the object named BossObject is no longer on
            // spellcard 3. It is looked up by name on every step.
            if (GameObject.Find("BossObject").GetComponent<bossObjectinfo>().spellcard!=3) {
                self_destroy();
            }
            if (destorycount == 1)
            {
                CIRNONUMBER.SetActive(true);
                CIRNONUMBER.GetComponent<SpriteRenderer>().sprite = GameObject.Find("EventSystem").GetComponent<Score_Control>().imagelist[cirnonumberint];
            }
            // Re-aims at the player on every step from 30 to 90, so at launch the enemy heads to
            // where the player was at step 90.
            if (destorycount >= 30 && destorycount <= 90)
            {
                Vector2 recordplayerpos = GameObject.Find("player").transform.position;
                ang = Returnangle(transform.position, recordplayerpos);
            }
            if (destorycount == 90)
            {
                rate = 1f;
                // The launch adds a curve of 2·(taga-3)·PI/150 per step: taga 1 gives -4PI/150,
                // taga 2 gives -2PI/150, taga 3 gives none and taga 5 gives +4PI/150. The heading
                // bends by that amount each step until the stop at 150.
                angacc = angacc + 2 * (taga - 3) * Mathf.PI / 150f;
            }
            if (destorycount == 150)
            {
                rate = 0f;
                ang = 0f;
            }
            // From step 180 to 239, taga 1 and taga 2 fire extra patterns on top of the regular
            // one from FixedUpdate. The fade starts at step 240.
            if (destorycount >= 180 && destorycount < (60 + 180))
            {
                if (taga == 1)
                {
                    bls.sendmethod(1004);
                }
                if (taga == 2)
                {
                    bls.sendmethod(0);
                }
            }
            if (destorycount == (60 + 180))
            {
                self_destroy();
            }
        }

        if (movingmethod == 101)
        {
            if (GameObject.Find("BossObject").GetComponent<bossObjectinfo>().spellcard != 3)
            {
                self_destroy();
            }
            if (destorycount == 1)
            {
                CIRNONUMBER.SetActive(true);
                CIRNONUMBER.GetComponent<SpriteRenderer>().sprite = GameObject.Find("EventSystem").GetComponent<Score_Control>().imagelist[cirnonumberint];
            }
            // Method 101 aims until step 120, so it flies only 30 steps before the stop at 150.
            // Its taga 1 pattern is 1014.
            if (destorycount >= 30 && destorycount <= 120)
            {
                Vector2 recordplayerpos = GameObject.Find("player").transform.position;
                ang = Returnangle(transform.position, recordplayerpos);
            }
            if (destorycount == 120)
            {
                rate = 1f;
                angacc = angacc + 2 * (taga - 3) * Mathf.PI / 150f;
            }
            if (destorycount == 150)
            {
                rate = 0f;
                ang = 0f;
            }
            if (destorycount >= 180 && destorycount < (60 + 180))
            {
                if (taga == 1)
                {
                    bls.sendmethod(1014);
                }
                if (taga == 2)
                {
                    bls.sendmethod(0);
                }
            }
            if (destorycount == (60 + 180))
            {
                self_destroy();
            }
        }
    }


    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("playerbullet")){
            // A hit counts only for a bullet still marked onetrigger, and only while this enemy is
            // inside the play rectangle, with leftbnd at the top-left and rightbnd at the
            // bottom-right.
            if (collision.gameObject.GetComponent<player_bul>().onetrigger && transform.position.x <= rightbndpnt.transform.position.x && transform.position.x >= leftbndpnt.transform.position.x && transform.position.y <= leftbndpnt.transform.position.y && transform.position.y >= rightbndpnt.transform.position.y) {
                
                // Type 100 takes no damage. isinit is set in Start, so hits are ignored before
                // Start has run.
                if (enemytype != 100 && isinit == 1)
                {
                    lastgettingattackcount = gameLoadingControl.fcount;
                    if (gettingattack == false)
                    {
                        Gethitpart.GetComponent<ParticleSystem>().Play();
                        gettingattack = true;
                    }


                    player_bul t = collision.gameObject.GetComponent<player_bul>();



                    // Damage and the 10-point score apply on each call for as long as the overlap
                    // continues. A bullet that is not consumed keeps hitting until it leaves or
                    // its onetrigger is cleared.
                    hp = hp-t.power;
                    if (t.canbedestorybyenemyandboss)
                    {
                        // Clearing onetrigger makes every later overlap check on this bullet fail,
                        // including checks by other enemies.
                        t.onetrigger = false;
                        t.self_destory(1);
                    }
                    GameObject.Find("EventSystem").GetComponent<GameLoadingControl>().sendscore(10);
                }
            }
        }
    }

    /// <summary>
    /// Repeated calls during the fade change nothing. If other code calls this before hp reaches 0,
    /// the fade runs without any score being sent.
    /// </summary>
    public void self_destroy()
    {
        if (ondestoycount == 0)
        {
            ondestoycount = 1;
        }
    }

    /// <summary>
    /// Returns the heading from pnt1 toward pnt2 in the same convention as the velocity in
    /// FixedUpdate.
    /// </summary>
    float Returnangle(Vector2 pnt1, Vector2 pnt2)
    {
        float vecx = pnt1.x - pnt2.x;
        float vecy = pnt1.y - pnt2.y;

        float ang1 = 0;
        if (vecx != 0)
            ang1 = Mathf.Abs(Mathf.Atan(vecx / vecy));

        // Example: self at (0,0) and player at (1,1) give a vector of (-1,-1). No branch matches,
        // so the result is atan(1) = PI/4, and the velocity points up and right toward the player.
        // If only the y difference is 0, the division gives infinity and Atan gives PI/2.
        if (vecx > 0 && vecy <= 0)
            ang1 = ang1 + 2 * (Mathf.PI / 2 - ang1) + Mathf.PI;

        if (vecx > 0 && vecy > 0)
            ang1 = ang1 - Mathf.PI;

        if (vecx < 0 && vecy > 0)
            ang1 = ang1 + 2 * (Mathf.PI / 2 - ang1);

        // When the x difference is 0, the result is PI (down) if pnt2 is level with or below pnt1,
        // and 0 (up) if it is above.
        if (vecx == 0 && vecy >= 0)
            ang1 = Mathf.PI;

        if (vecx == 0 && vecy < 0)
            ang1 = 0;

        return ang1;
    }

}
