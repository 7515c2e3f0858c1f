/*
 * Runs the stage 1 script as a fixed-step timeline driven by two counters on the shared
 * GameLoadingControl: slice picks the current segment and stfcount is the tick within it. Each
 * segment makes one spawn call on the EnemySpawn component, or one Callboss on the boss component,
 * at a set tick. At the segment's end tick it advances slice and resets stfcount to 0, so the next
 * segment counts from zero. Rank 3 and rank 1 run parallel timelines with the same timings but
 * different spawn methods and boss ids; other ranks get no spawns here. During slice 0 it also
 * fades the item-get border line in and then out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Reads and writes eventsys.slice and eventsys.stfcount and resets stfcount itself, so anything
/// else that writes those fields shifts the stage timing.
/// </summary>
public class OnStageControl :MonoBehaviour
{
    /// <summary>
    /// Fetched from a parent in Start; its stage, rank, slice, stfcount and practice fields drive
    /// every branch below.
    /// </summary>
    private GameLoadingControl eventsys;
    public GameObject EnemySpawn;
    /// <summary>
    /// Component fetched from the EnemySpawn object; each spawn method below is called on an exact
    /// tick match.
    /// </summary>
    private EnemySpawn scr;
    public GameObject boss;
    /// <summary>
    /// Public, but Start overwrites it with the component on boss, so any Inspector assignment is
    /// replaced.
    /// </summary>
    public bossObjectinfo bossobjectinfo;
    public GameObject itemgetborderline;
    /// <summary>
    /// Alpha the border line's sprite had at Start; both fades scale between 0 and this value
    /// rather than 1.
    /// </summary>
    private float itemgetborderlinea;
    

    // Start is called before the first frame update
    void Start()
    {
        // These lookups have no null handling, so a missing parent component, EnemySpawn object or
        // boss fails on first use in FixedUpdate.
        eventsys = GetComponentInParent<GameLoadingControl>();
        scr = EnemySpawn.GetComponent<EnemySpawn>();
        bossobjectinfo = boss.GetComponent<bossObjectinfo>();
        // Saves the authored alpha before zeroing it, so the line starts hidden and the fade-in
        // can restore its original opacity.
        itemgetborderlinea = itemgetborderline.GetComponent<SpriteRenderer>().color.a;
        itemgetborderline.GetComponent<SpriteRenderer>().color = new Color(itemgetborderline.GetComponent<SpriteRenderer>().color.r, itemgetborderline.GetComponent<SpriteRenderer>().color.g, itemgetborderline.GetComponent<SpriteRenderer>().color.b, 0);
    }

    void FixedUpdate()
    {
        // The fade runs for any rank, but only in stage 1 slice 0; that slice lasts 640 ticks, so
        // both fades finish before slice 1 begins.
        if (eventsys.stage == 1 && eventsys.slice == 0)
        {
            if (eventsys.stfcount >= 30 && eventsys.stfcount <= 90)
            {
                // Linear fade-in over 60 ticks: stfcount 30 gives 0, 60 gives half the saved alpha
                // and 90 the full alpha, which then holds through tick 150.
                itemgetborderline.GetComponent<SpriteRenderer>().color = new Color(itemgetborderline.GetComponent<SpriteRenderer>().color.r, itemgetborderline.GetComponent<SpriteRenderer>().color.g, itemgetborderline.GetComponent<SpriteRenderer>().color.b, itemgetborderlinea * ((eventsys.stfcount - 30) / 60f));
            }
            if (eventsys.stfcount > 150 && eventsys.stfcount <= 210)
            {
                // Linear fade-out: 180 gives half the saved alpha and 210 gives 0, leaving the
                // line hidden again.
                itemgetborderline.GetComponent<SpriteRenderer>().color = new Color(itemgetborderline.GetComponent<SpriteRenderer>().color.r, itemgetborderline.GetComponent<SpriteRenderer>().color.g, itemgetborderline.GetComponent<SpriteRenderer>().color.b, itemgetborderlinea * ((210 - eventsys.stfcount) / 60f));
            }
        }

        //符卡1
        //Nomal ver.
        if(eventsys.stage==1 && eventsys.rank ==3)
        {
            // Blocks are plain ifs checked in order. When one advances slice, the next block runs
            // in the same tick with stfcount 0; its triggers are 5 or 10 and its end tick is
            // larger, so nothing fires until later ticks.
            if (eventsys.slice == 0)//0
            {
                if (eventsys.stfcount == 10)
                {
                    // Fires only on an exact match with 10, so it runs once per slice unless
                    // stfcount is set back to 10.
                    scr.spawn000(true);                    
                }
                // Slice 0 ends at tick 640; each end check resets stfcount to 0 so the next
                // slice's ticks count from the switch.
                if (eventsys.stfcount == 640)
                {
                    eventsys.slice = 1;
                    eventsys.stfcount = 0;
                }
            }
            if (eventsys.slice == 1)//1
            {
                if (eventsys.stfcount == 10)
                {
                    scr.spawn001(true);
                }
                // 5 * 60 = 300 ticks.
                if (eventsys.stfcount == 5 * 60)
                {
                    eventsys.slice = 2;
                    eventsys.stfcount = 0;
                }
            }
            if (eventsys.slice == 2)//2
            {
                if (eventsys.stfcount == 10)
                {
                    scr.spawn002(true);
                }
                if (eventsys.stfcount == 3 * 60)
                {
                    eventsys.slice = 3;
                    eventsys.stfcount = 0;
                }
            }
            if (eventsys.slice == 3)//3
            {
                if (eventsys.stfcount == 10)
                {
                    scr.spawn003(true);
                }
                // Slice 3 ends at 200 ticks.
                if (eventsys.stfcount == 200)
                {
                    eventsys.slice = 4;
                    eventsys.stfcount = 0;
                }
            }
            if (eventsys.slice == 4)//4
            {
                if (eventsys.stfcount == 10)
                {
                    scr.spawn004(true);
                }
                if (eventsys.stfcount == 2 * 60)
                {
                    eventsys.slice = 5;
                    eventsys.stfcount = 0;
                }
            }
            if (eventsys.slice == 5)//5
            {
                if (eventsys.stfcount == 10)
                {
                    scr.spawn005(true);
                }
                if (eventsys.stfcount == 4 * 60)
                {
                    eventsys.slice = 6;
                    eventsys.stfcount = 0;
                }
            }
            if (eventsys.slice == 6)//6
            {
                if (eventsys.stfcount == 10)
                {
                    // Slice 6 spawns no enemies itself; it calls the boss with id 1 at tick 10.
                    bossobjectinfo.Callboss(1);
                }
                // Leaves slice 6 at tick 1500 only outside practice mode; in practice mode this
                // code keeps slice at 6.
                if (eventsys.stfcount == 25 * 60 && !eventsys.practice)
                {
                    eventsys.slice = 7;
                    eventsys.stfcount = 0;
                }
            }
            if (eventsys.slice == 7)//7
            {
                // Spawns at tick 5 only if the boss is not attacking at that exact tick; the check
                // is made once, so an attacking boss means no spawn in this slice.
                if (eventsys.stfcount == 5 && !bossobjectinfo.isattack)
                {
                    scr.spawn007(true);
                }
                if (eventsys.stfcount == 2 * 60)
                {
                    eventsys.slice = 8;
                    eventsys.stfcount = 0;
                }
            }
            if (eventsys.slice == 8)//8
            {
                // Also triggers at tick 5, but without the boss check.
                if (eventsys.stfcount == 5)
                {
                    scr.spawn008(true);
                }
                if (eventsys.stfcount == 5 * 60)
                {
                    eventsys.slice = 9;
                    eventsys.stfcount = 0;
                }
            }
            if (eventsys.slice == 9)//9
            {
                if (eventsys.stfcount == 10)
                {
                    scr.spawn009(true);
                }
                if (eventsys.stfcount == 5 * 60)
                {
                    eventsys.slice = 10;
                    eventsys.stfcount = 0;
                }
            }
            if (eventsys.slice == 10)//10
            {
                if (eventsys.stfcount == 10)
                {
                    scr.spawn010(true);
                }
                // 4 * 60 + 30 = 270 ticks.
                if (eventsys.stfcount == 4 * 60 + 30)
                {
                    eventsys.slice = 11;
                    eventsys.stfcount = 0;
                }
            }
            // Slice 11 has no end tick, so the timeline stays here after the second boss call.
            if (eventsys.slice == 11)
            {
                // The switch tick reaches this check with stfcount 0, so the call comes one tick
                // after slice 10 ends.
                if (eventsys.stfcount == 1)
                {
                    bossobjectinfo.Callboss(2);
                }
            }
        }
        //Nomal ver END

        //Easy ver.
        if (eventsys.stage == 1 && eventsys.rank == 1)
        {
            // Same slice lengths and trigger ticks as rank 3, except the boss slice, using the
            // n-suffixed spawn methods.
            if (eventsys.slice == 0)//0
            {
                if (eventsys.stfcount == 10)
                {
                    scr.spawn000n(true);
                }
                if (eventsys.stfcount == 640)
                {
                    eventsys.slice = 1;
                    eventsys.stfcount = 0;
                }
            }
            if (eventsys.slice == 1)//1
            {
                if (eventsys.stfcount == 10)
                {
                    scr.spawn001n(true);
                }
                if (eventsys.stfcount == 5 * 60)
                {
                    eventsys.slice = 2;
                    eventsys.stfcount = 0;
                }
            }
            if (eventsys.slice == 2)//2
            {
                if (eventsys.stfcount == 10)
                {
                    scr.spawn002n(true);
                }
                if (eventsys.stfcount == 3 * 60)
                {
                    eventsys.slice = 3;
                    eventsys.stfcount = 0;
                }
            }
            if (eventsys.slice == 3)//3
            {
                if (eventsys.stfcount == 10)
                {
                    scr.spawn003n(true);
                }
                if (eventsys.stfcount == 200)
                {
                    eventsys.slice = 4;
                    eventsys.stfcount = 0;
                }
            }
            if (eventsys.slice == 4)//4
            {
                if (eventsys.stfcount == 10)
                {
                    scr.spawn004n(true);
                }
                if (eventsys.stfcount == 2 * 60)
                {
                    eventsys.slice = 5;
                    eventsys.stfcount = 0;
                }
            }
            if (eventsys.slice == 5)//5
            {
                if (eventsys.stfcount == 10)
                {
                    scr.spawn005n(true);
                }
                if (eventsys.stfcount == 4 * 60)
                {
                    eventsys.slice = 6;
                    eventsys.stfcount = 0;
                }
            }
            if (eventsys.slice == 6)//6
            {
                if (eventsys.stfcount == 10)
                {
                    // Rank 1 calls boss id 3 here and id 4 in slice 11, where rank 3 uses 1 and 2.
                    bossobjectinfo.Callboss(3);
                }
                // The boss slice lasts longer here: 30 * 60 = 1800 ticks against 1500 for rank 3;
                // practice mode again keeps slice at 6.
                if (eventsys.stfcount == 30 * 60 && !eventsys.practice)
                {
                    eventsys.slice = 7;
                    eventsys.stfcount = 0;
                }
            }
            if (eventsys.slice == 7)//7
            {
                if (eventsys.stfcount == 5 && !bossobjectinfo.isattack)
                {
                    scr.spawn007n(true);
                }
                if (eventsys.stfcount == 2 * 60)
                {
                    eventsys.slice = 8;
                    eventsys.stfcount = 0;
                }
            }
            if (eventsys.slice == 8)//8
            {
                if (eventsys.stfcount == 5)
                {
                    scr.spawn008n(true);
                }
                if (eventsys.stfcount == 5 * 60)
                {
                    eventsys.slice = 9;
                    eventsys.stfcount = 0;
                }
            }
            if (eventsys.slice == 9)//9
            {
                if (eventsys.stfcount == 10)
                {
                    scr.spawn009n(true);
                }
                if (eventsys.stfcount == 5 * 60)
                {
                    eventsys.slice = 10;
                    eventsys.stfcount = 0;
                }
            }
            if (eventsys.slice == 10)//10
            {
                if (eventsys.stfcount == 10)
                {
                    scr.spawn010n(true);
                }
                if (eventsys.stfcount == 4 * 60 + 30)
                {
                    eventsys.slice = 11;
                    eventsys.stfcount = 0;
                }
            }
            if (eventsys.slice == 11)
            {
                if (eventsys.stfcount == 1)
                {
                    bossobjectinfo.Callboss(4);
                }
            }
        }
        //Easy ver END
    }
}
