/*
 * Finds a target by growing its trigger each tick and recording, in enypos, the position of an
 * enemy or boss it touches. A sweep restarts on each hit, or when workingcount passes
 * workingphase. Each full sweep without a hit, and each hit outside the play area, adds to
 * nullenemycount. After five such misses, enypos.y is set to 114514, the no-target value.
 */
using UnityEngine;

public class TailRadar : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // This overrides the field default of 1, so one sweep lasts 11 ticks, with the count
        // running 0 to 10.
        workingphase = 10;
        initscale = this.transform.localScale;
        enypos = this.transform.position;
        // Until the first hit, the target point sits 100 units above the starting position.
        enypos.y += 100;
    }

    void FixedUpdate()
    {
        workingcount++;
        // Reaching the end of a sweep without a hit counts as one empty sweep.
        if (workingcount > workingphase)
        {
            workingcount = 0;
            nullenemycount++;
        }
        if(nullenemycount>=5)
        {
            enypos = this.transform.position;
            enypos.y = 114514;
        }

        
        // The radar is kept centred on its parent, and its scale is 4 per sweep tick: 0 at the
        // start and 40 at count 10.
        this.transform.localPosition = new Vector2(0,0);
        this.transform.localScale = new Vector2(4 * workingcount, 4 * workingcount);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        
        if ((collision.gameObject.CompareTag("enemyobj") &&
            collision.gameObject.GetComponent<EnemyObjectinfo>().movingmethod != 100))
        {
            enypos = collision.gameObject.transform.position;
        // leftbound marks the top-left corner and rightbound the bottom-right: x must lie between
        // them, with y below leftbound and above rightbound.
        if (enypos.x > leftbound.transform.position.x && enypos.x < rightbound.transform.position.x &&
            enypos.y < leftbound.transform.position.y && enypos.y > rightbound.transform.position.y)
        {
            nullenemycount = 0;
        }
        else
        {
            nullenemycount += 1;
            enypos.y = 114514;
        }
        // Any matching hit restarts the sweep at scale 0.
        workingcount = 0;
        }
        // Bosses use the same area test, with no movingmethod filter.
        if ((collision.gameObject.CompareTag("bossobj")))
        {
            enypos = collision.gameObject.transform.position;
            if (enypos.x > leftbound.transform.position.x && enypos.x < rightbound.transform.position.x &&
            enypos.y < leftbound.transform.position.y && enypos.y > rightbound.transform.position.y)
            {
                nullenemycount = 0;
            }
            else
            {
                nullenemycount += 1;
                enypos.y = 114514;
            }
            workingcount = 0;
        }
    }
    public Vector2 enypos;
    private int workingphase = 1;
    private int workingcount;
    public int nullenemycount;
    private Vector2 initscale;
    public GameObject leftbound;
    public GameObject rightbound;
}
