/*
 * Drives one short-lived helper object that drifts, spins and fires player bullets on a fixed
 * timetable chosen by its integer type, then shrinks and destroys itself. Each physics tick,
 * FixedUpdate first applies the shared movement, with speed changed by acc along angle ang. It
 * then runs the branch for type 1 to 5, each keyed to the lifetime tick counter, which is
 * incremented at the end. Bullets are created through SpawnPlayerBullet and given a kind through
 * sendtype. While a branch raises candestoryplybullet or candestorbullet, OnTriggerEnter2D removes
 * overlapping player bullets or enemy bullets respectively.
 */
using UnityEngine;

public class ReimuservitorControl : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The two bound markers are found by name once; type 2 reads their positions on its first
        // tick to choose its drift side.
        leftbnd = GameObject.Find("Point_Leftbound");
        rightbnd = GameObject.Find("Point_Rightbound");
        // Types 3 and 4 send commands to this child BulletSpawn component near the end of their
        // life.
        this.bls = this.transform.Find("BulletSpawn").GetComponent<bulletspawn>();
    }

    private void FixedUpdate()
    {
        // With the default acc of -0.007 the speed drops every tick until it is clamped at zero,
        // so a launched object coasts to a stop; e.g. spd 0.1 reaches 0 after 15 ticks.
        if (this.canmove)
        {
            this.spd += this.acc;
            if(this.spd<0)
            {
                this.spd = 0;
            }
            // ang is in radians; cos and sin split the speed into x and y steps.
            this.transform.position = new Vector3(this.transform.position.x + this.spd * Mathf.Cos(ang),
                this.transform.position.y + this.spd * Mathf.Sin(ang), this.transform.position.z);
        }
        // Type 1 spins 5 degrees per tick and rises for 30 ticks. It fires kind 4 bullets at a
        // widening interval until tick 300, then tints, starts clearing player bullets and shrinks
        // until it is destroyed at tick 360.
        if (this.type == 1)
        {
            this.transform.Rotate(0f, 0f, 5f, Space.Self);
            if (lifetime <= 30)
            {
                // The rise step is 0.15 times the square root of the remaining fraction of 30
                // ticks, an ease-out: 0.15 at tick 0, about 0.106 at tick 15, and 0 at tick 30.
                this.transform.position = new Vector3(this.transform.position.x,
                    this.transform.position.y + 0.15f * Mathf.Pow((30 - lifetime) / 30f, 0.5f), this.transform.position.z);
            }
            int Repeatrate = 2;

            // The shot interval grows with age: every 3 ticks up to 100, every 4 up to 150, every
            // 8 up to 250 and every 12 up to 300; the checks run from the smallest bound up, so
            // the first match wins.
            if (lifetime <= 100)
            {
                Repeatrate = 3;
            }
            else if (lifetime <= 150)
            {
                Repeatrate = 4;
            }
            else if (lifetime <= 250)
            {
                Repeatrate = 8;
            }
            else if(lifetime<= 300)
            {
                Repeatrate = 12;
            }

            // Firing needs lifetime to be a multiple of the interval; e.g. at tick 120 the
            // interval is 4, so a bullet spawns, and at tick 121 none does.
            if (lifetime <= 300 && this.lifetime % Repeatrate == 0)
            {
                player_bul b = SpawnPlayerBullet(this.playerbullet1).GetComponent<player_bul>();
                b.transform.position = this.transform.position;
                if (b != null)
                {
                    b.sendtype(4);
                }
            }

            // Tick 300 passes both this test and the firing test above, so the last shot and the
            // fade start together. Scaling by 0.95 per tick over the 60 ticks to 360 leaves about
            // 0.046 of the size at 300.
            if (lifetime >= 300)
            {
                this.transform.Find("表层图片").GetComponent<SpriteRenderer>().color = new Color(1, 0.5f, 0.5f, 0.5f);
                this.candestoryplybullet = true;
                this.transform.localScale = new Vector3(this.transform.localScale.x * 0.95f, this.transform.localScale.y * 0.95f, this.transform.localScale.z * 0.95f);
            }

            if (lifetime == 360)
            {
                Destroy(this.gameObject);
            }
        }
        else if (this.type == 2)
        {
            // Type 2 is invisible (alpha 0 on the child sprite) and drifts sideways and up for 30
            // ticks. It fires kind 5 bullets with position noise every 2 ticks until tick 60, then
            // shrinks and is destroyed at tick 90.
            this.transform.Rotate(0f, 0f, 5f, Space.Self);
            this.transform.Find("表层图片").GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0f);
            // On the first tick the drift goes toward whichever bound is farther from the player's
            // x; e.g. a player nearer the right bound gives -1, a leftward drift.
            if (lifetime == 0)
            {
                float x = GameObject.Find("player").transform.position.x;
                if (Mathf.Abs(x - leftbnd.transform.position.x) > Mathf.Abs(x - rightbnd.transform.position.x))
                {
                    movewhere = -1;
                }
                else
                {
                    movewhere = 1;
                }
            }
            if (lifetime <= 30)
            {
                // The horizontal drift uses the same square-root ease-out as the rise, scaled by
                // 0.05 instead of 0.15 and signed by movewhere.
                this.transform.position = new Vector3(this.transform.position.x + movewhere * 0.05f * Mathf.Pow((30 - lifetime) / 30f, 0.5f),
                    this.transform.position.y + 0.15f * Mathf.Pow((30 - lifetime) / 30f, 0.5f), this.transform.position.z);
            }

            if (lifetime <= 60 && this.lifetime % 2 == 0)
            {
                player_bul b = SpawnPlayerBullet(this.playerbullet1).GetComponent<player_bul>();
                b.transform.position = this.transform.position;
                if (b != null)
                {
                    b.sendtype(5);
                    b.positionnoise(true, true, true, 3);
                }
            }
            if (lifetime >= 60)
            {
                this.transform.localScale = new Vector3(this.transform.localScale.x * 0.95f, this.transform.localScale.y * 0.95f, this.transform.localScale.z * 0.95f);
            }

            if (lifetime == 90)
            {
                Destroy(this.gameObject);
            }
        }
        else if (this.type == 3)
        {
            // Type 3 spins, stops moving at tick 30 and clears enemy bullets through tick 60. It
            // fires two interleaved streams until tick 240, then shrinks, signals bls, and is
            // destroyed at tick 300.
            this.transform.Rotate(0f, 0f, 5f, Space.Self);
            if (lifetime == 30)
            {
                this.canmove = false;
            }
            if (lifetime <= 60)
            {
                this.candestorbullet = true;
            }
            else
            {
                this.candestorbullet = false;
            }

            if (lifetime <= 60)
            {
                // Alpha fades linearly from 1 at tick 0 to 0.5 at tick 60; e.g. tick 30 gives 0.5
                // + 0.5 * 30 / 60 = 0.75. The float factor is multiplied first, so the division is
                // not integer division.
                this.transform.Find("表层图片").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f + 0.5f * (60 - lifetime) / 60);
            }
            // Kind 4 fires every 6 ticks and kind 3 every 8 ticks; on multiples of 24 (0, 24, 48
            // and so on) both fire in the same tick.
            if(lifetime <= 240 && this.lifetime % 6 == 0)
            {
                player_bul b = SpawnPlayerBullet(this.playerbullet1).GetComponent<player_bul>();
                b.transform.position = this.transform.position;
                if (b != null)
                {
                    b.sendtype(4);
                }
            }

            if (lifetime <= 240 && this.lifetime % 8 == 0)
            {
                player_bul b = SpawnPlayerBullet(this.playerbullet1).GetComponent<player_bul>();
                b.transform.position = this.transform.position;
                if (b != null)
                {
                    b.sendtype(3);
                }
            }

            if (lifetime >= 240)
            {
                this.transform.Find("表层图片").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
                this.transform.localScale = new Vector3(this.transform.localScale.x * 0.95f, this.transform.localScale.y * 0.95f, this.transform.localScale.z * 0.95f);
                // bls receives -3 for the four ticks 240 to 243, then 0 on every later tick until
                // destruction.
                if(lifetime<=243)
                {
                    bls.sendmethod(-3);
                }
                else
                {
                    bls.sendmethod(0);
                }
            }

            if (lifetime == 300)
            {
                Destroy(this.gameObject);
            }
        }
        else if (this.type == 4)
        {
            // Type 4 is a longer, cyan form of type 3. It spins faster, fades over 120 ticks and
            // fires three streams until tick 360, then shrinks, signals bls the same way, and is
            // destroyed at tick 420.
            this.transform.Rotate(0f, 0f, 8f, Space.Self);
            if (lifetime == 30)
            {
                this.canmove = false;
            }
            if (lifetime <= 60)
            {
                this.candestorbullet = true;
            }
            else
            {
                this.candestorbullet = false;
            }

            if (lifetime <= 120)
            {
                this.transform.Find("表层图片").GetComponent<SpriteRenderer>().color = new Color(0, 1, 1, 0.5f + 0.5f * (120 - lifetime) / 120);
            }
            // The intervals 4, 6 and 3 all coincide on multiples of 12, including tick 0, so three
            // bullets spawn in that tick.
            if (lifetime <= 360 && this.lifetime % 4 == 0)
            {
                player_bul b = SpawnPlayerBullet(this.playerbullet1).GetComponent<player_bul>();
                b.transform.position = this.transform.position;
                if (b != null)
                {
                    b.sendtype(4);
                }
            }

            if (lifetime <= 360 && this.lifetime % 6 == 0)
            {
                player_bul b = SpawnPlayerBullet(this.playerbullet1).GetComponent<player_bul>();
                b.transform.position = this.transform.position;
                if (b != null)
                {
                    b.sendtype(3);
                }
            }

            if (lifetime <= 360 && this.lifetime % 3 == 0)
            {
                player_bul b = SpawnPlayerBullet(this.playerbullet1).GetComponent<player_bul>();
                b.transform.position = this.transform.position;
                if (b != null)
                {
                    b.sendtype(5);
                }
            }

            if (lifetime >= 360)
            {
                this.transform.Find("表层图片").GetComponent<SpriteRenderer>().color = new Color(0, 1, 1, 0.5f);
                this.transform.localScale = new Vector3(this.transform.localScale.x * 0.95f, this.transform.localScale.y * 0.95f, this.transform.localScale.z * 0.95f);
                // This is the same -3 then 0 sequence as type 3, shifted to ticks 360 to 363.
                if (lifetime <= 363)
                {
                    bls.sendmethod(-3);
                }
                else
                {
                    bls.sendmethod(0);
                }
            }

            if (lifetime == 420)
            {
                Destroy(this.gameObject);
            }
        }
        else if (this.type == 5)
        {
            // Type 5 fires nothing: it is invisible, stops at tick 30 and clears player bullets
            // through tick 180, then shrinks and is destroyed at tick 240.
            this.transform.Rotate(0f, 0f, 8f, Space.Self);
            if (lifetime == 30)
            {
                this.canmove = false;
            }
            this.transform.Find("表层图片").GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
            if (lifetime <= 180)
            {
                this.candestoryplybullet = true;
            }
            else
            {
                this.candestoryplybullet = false;
            }

            if (lifetime >= 180)
            {
                this.transform.localScale = new Vector3(this.transform.localScale.x * 0.95f, this.transform.localScale.y * 0.95f, this.transform.localScale.z * 0.95f);
            }


            if (lifetime == 240)
            {
                Destroy(this.gameObject);
            }
        }
        // lifetime is incremented last, so the first FixedUpdate runs its branch with lifetime 0.
        this.lifetime++;
    }
    public int type = 1;//非待机态时，行为方式
    /// <summary>
    /// This tick counter drives every timetable; it is public, so a nonzero starting value skips
    /// ahead in the schedule.
    /// </summary>
    public int lifetime;
    public float ang;//移动角（弧度制）
    public float spd;//移动速度
    public float acc = -0.007f;//移动加速度
    public bool canmove = true;
    /// <summary>
    /// Types 1 and 5 raise this flag; while it is set, OnTriggerEnter2D removes overlapping objects
    /// tagged playerbullet.
    /// </summary>
    public bool candestoryplybullet;
    /// <summary>
    /// Types 3 and 4 raise this flag for their first 60 ticks; while it is set, OnTriggerEnter2D
    /// removes objects tagged bullet.
    /// </summary>
    public bool candestorbullet;

    private int movewhere = -1;//-1:left 1:right

    /// <summary>
    /// This prefab is used for every bullet spawned here, and callers read a player_bul component
    /// from each clone.
    /// </summary>
    public GameObject playerbullet1;

    private GameObject leftbnd;
    private GameObject rightbnd;
    private bulletspawn bls;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("playerbullet")&&this.candestoryplybullet)
        {
            // Player bullets are told to destroy themselves with argument 2; enemy bullets below
            // get argument 1.
            collision.gameObject.GetComponent<player_bul>().self_destory(2);
        }
        if (collision.gameObject.CompareTag("bullet") && this.candestorbullet)
        {
            collision.gameObject.GetComponent<bullet>().self_destory(1);
        }
    }
    public GameObject SpawnPlayerBullet(GameObject bul)
    {
        // Returns a clone at this object's position with no rotation, or null when no prefab is
        // given.
        if (bul != null)
        {
            return Instantiate(bul, this.transform.position, Quaternion.identity);
        }
        else
        {
            return null;
        }
    }
}
