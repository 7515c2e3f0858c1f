/*
 * Spawns enemy waves on a frame counter. Each physics step it copies eight spawn-point positions,
 * then runs one of two parallel sets of wave methods depending on scr.rank: 3 selects one set, 1
 * the other, and any other rank spawns nothing. Each wave method checks scr.slice to see whether
 * its section is active, measures frames since the start frame stored in its spawninit slot, and
 * calls SpawnEnemy on matching frames. SpawnEnemy clones the enemyobject prefab at a point chosen
 * by GetEnemyPosition and passes the movement and type values to the clone's EnemyObjectinfo.
 * Apart from the placeholder written to slots 0 and 11, start frames are recorded only when a wave
 * method is called with stimulate set, and FixedUpdate never passes it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
 public class EnemySpawn : MonoBehaviour
{
    /// <summary>
    /// Prefab cloned for every enemy. ctenemyobject holds only the most recent clone and is
    /// overwritten on each spawn.
    /// </summary>
    public GameObject enemyobject;
    public GameObject ctenemyobject;
    public GameObject eventsys;
    /// <summary>
    /// Set once in Start from eventsys. Every wave reads slice, fcount, rank, practice and
    /// rdframeintget from it, so eventsys must carry a GameLoadingControl or the first FixedUpdate
    /// throws.
    /// </summary>
    private GameLoadingControl scr;
    /// <summary>
    /// Spawn points selected by numbers 1 to 8 in GetEnemyPosition. All eight must be assigned,
    /// because FixedUpdate reads each of them every step.
    /// </summary>
    public GameObject spn1;
    public GameObject spn2;
    public GameObject spn3;
    public GameObject spn4;
    public GameObject spn5;
    public GameObject spn6;
    public GameObject spn7;
    public GameObject spn8;
    /// <summary>
    /// Snapshots of the spawn points taken at the start of each FixedUpdate, so every wave in one
    /// step uses the same positions. The Vector2 conversion drops z.
    /// </summary>
    private Vector2 pos1;
    private Vector2 pos2;
    private Vector2 pos3;
    private Vector2 pos4;
    private Vector2 pos5;
    private Vector2 pos6;
    private Vector2 pos7;
    private Vector2 pos8;
    /// <summary>
    /// Start frame per wave: the rank 3 waves use slots 0–5 and 7–10, the rank 1 waves use slots
    /// 11–20, and the other slots are not touched here.
    /// </summary>
    private int[] spawninit;
    // One generator for all spawns: Randoms made in the same millisecond draw alike.
    private System.Random random = new System.Random();
    // Start is called before the first frame update
    void Start()
    {
        scr = eventsys.GetComponent<GameLoadingControl>();
        // A new int array begins with every element zero, so a wave that was never stimulated
        // measures its window from frame 0, except slots 0 and 11, which swap zero for a
        // placeholder.
        spawninit = new int[999];
        foreach (int i in spawninit)
        {
            spawninit[i] = 0;
        }
    }

    /// <summary>
    /// Positions are refreshed first so that spawns in this step use the current points. The wave
    /// methods run with stimulate false, so they only spawn against start frames recorded earlier,
    /// and spawn900 and spawn900n do nothing on this path.
    /// </summary>
    void FixedUpdate()
    {
        pos1 = spn1.transform.position;
        pos2 = spn2.transform.position;
        pos3 = spn3.transform.position;
        pos4 = spn4.transform.position;
        pos5 = spn5.transform.position;
        pos6 = spn6.transform.position;
        pos7 = spn7.transform.position;
        pos8 = spn8.transform.position;

        if (scr.rank == 3)
        {
            spawn000();
            spawn001();
            spawn002();
            spawn003();
            spawn004();
            spawn005();
            spawn007();
            spawn008();
            spawn009();
            spawn010();
            spawn900();
             
        }
        if (scr.rank == 1)
        {
            spawn000n();
            spawn001n();
            spawn002n();
            spawn003n();
            spawn004n();
            spawn005n();
            spawn007n();
            spawn008n();
            spawn009n();
            spawn010n();
            spawn900n();
        }
    }
    /// <summary>
    /// Clones the prefab at the resolved position with no rotation. spawnpos, nsx and nsy only
    /// choose the position; the remaining values go to enemyinit in its own order, and cirnonumber
    /// is written to cirnonumberint after enemyinit runs. A clone without EnemyObjectinfo stays in
    /// the scene with none of these values applied.
    /// </summary>
    public void SpawnEnemy(float rate1, float acc, float angacc, bool stop, float ang1,  int number1, int enytype,  int spawnpos, bool nsx,bool nsy, int movingmethod = 0, int spectag = 0, int cirnonumber = 0, int diedblsnumber = -1)
    {
        ctenemyobject = Instantiate(enemyobject, GetEnemyPosition(spawnpos, nsx, nsy), Quaternion.identity);
        EnemyObjectinfo enemyinfo = ctenemyobject.GetComponent<EnemyObjectinfo>();
        if (enemyinfo != null)
        {
            enemyinfo.enemyinit(rate1, acc , angacc , stop , ang1 , number1 , enytype , movingmethod , spectag , diedblsnumber);
            enemyinfo.cirnonumberint = cirnonumber;
        }
        
    }
    /// <summary>
    /// Numbers 1–8 pick the cached points, and 20 picks the object named BossObject, which must
    /// exist, otherwise Find returns null and reading its transform throws. Any other number leaves
    /// v at the origin. The numbers are exclusive, so at most one branch matches.
    /// </summary>
    public Vector2 GetEnemyPosition(int number, bool noisex, bool noisey)
    {
        Vector2 v = new Vector2();

        
        if(number == 1)
        {
            v = pos1;
        }
        if(number == 2)
        {
            v = pos2;
        }
        if(number == 3)
        {
            v = pos3;
        }
        if (number == 4)
        {
            v = pos4;
        }
        if (number == 5)
        {
            v = pos5;
        }
        if (number == 6)
        {
            v = pos6;
        }
        if (number == 7)
        {
            v = pos7;
        }
        if (number == 8)
        {
            v = pos8;
        }
        if(number == 20)
        {
             v=   GameObject.Find("BossObject").transform.position;
        }
        // When stfcount + seed is 0 or 1, Next returns 0, sin(0) is 0 and no jitter is added.
        if (noisex)
        {
            // random.Next(max) returns a value in 0..max-1 and throws if max is negative.
            // The sine of that integer shifts the position by at most 1 unit either way.
            v.x += 1*Mathf.Sin(random.Next(scr.stfcount + scr.seed));
        }
        if (noisey)
        {
            // The same jitter is applied to y, with its own draw.
            v.y += 1 * Mathf.Sin(random.Next(scr.stfcount + scr.seed));
        }
        return v;
    }

    /// <summary>
    /// Every wave method follows the same pattern: act only in its slice, optionally record the
    /// current frame as its start, then spawn on frames measured from that start. A start recorded
    /// by stimulate gives a diff of 0 and so an immediate spawn.
    /// </summary>
    public void spawn000(bool stimulate= false)
    {
        if(scr.slice == 0)
        {
           // A zero slot is replaced by a placeholder far below any non-negative frame. For
           // non-negative fcount both windows below then fail until a stimulate call records a
           // real start.
           if(spawninit[0] == 0)
           {
               spawninit[0] = -114514;
           }
            if (stimulate == true)
            {
                spawninit[0] = scr.fcount;
            }
            // Multiples of 30 up to 300 are also multiples of 15, so the return stops the second
            // check from spawning a second enemy in the same frame. Together the branches spawn
            // every 15 frames from diff 0 to 495: 34 enemies from point 1, with y jitter.
            if ((scr.fcount - spawninit[0]) % 30 == 0 && scr.fcount - spawninit[0]  <= 300)
            {
                SpawnEnemy(4f, 0, 0f, true, Mathf.PI / 2, 2, 0, 1, false, true, 0);
                return;
            }
            if ((scr.fcount - spawninit[0]) % 15 == 0 && scr.fcount - spawninit[0]  <= 500)
            {
                SpawnEnemy(4f, 0, 0f, true, Mathf.PI / 2, 2, 0, 1, false, true, 0);
                return;
            }
        }
    }
    /// <summary>
    /// Three phases timed from slot 1: one type 1 enemy from point 7 at diff 60, a stream from
    /// point 8 between diff 120 and 270, and another type 1 enemy from point 8 at diff 280.
    /// </summary>
    public void spawn001(bool stimulate = false)
    {
        if (scr.slice == 1)
        {
            if (stimulate == true)
            {
                spawninit[1] = scr.fcount;
            }
            if (scr.fcount - spawninit[1] == 60)
            {
                SpawnEnemy(3f, -0.04f, 0f, true,  Mathf.PI, 3, 1, 7, false, false, 1, 0, 0, -2);
            }
            // The cadence uses the absolute fcount, not the diff, so the stream lines up with
            // multiples of 20 on the game clock. A start of 0 gives frames 120 to 260 (8 enemies);
            // a start of 5 gives frames 140 to 260 (7 enemies).
            if (scr.fcount - spawninit[1] >= 120 && scr.fcount - spawninit[1] <= 270 && scr.fcount % 20 == 0 && true)
            {
                SpawnEnemy(3f, 0, Mathf.PI / 200, true,  Mathf.PI, 5, 0, 8, true, false, 2);
            }
            if (scr.fcount - spawninit[1] == 280)
            {
                SpawnEnemy(3f, -0.04f, 0f, true,  Mathf.PI, 3, 1, 8, false, false, 1, 0, 0, -2);
            }
        }
    }
    public void spawn002(bool stimulate = false)
    {
        if (scr.slice == 2)
        {
            if (stimulate == true)
            {
                spawninit[2] = scr.fcount;
            }
            // With no lower bound on the diff, the stream runs from the first call in slice 2 up
            // to 150 frames after the start, on absolute multiples of 20. A start of 0 gives
            // frames 0 to 140, which is 8 enemies from point 7, turning the opposite way to
            // spawn001's stream.
            if (scr.fcount - spawninit[2] <= 150 && scr.fcount % 20 == 0 && true)
            {
                SpawnEnemy(3f, 0.00f, -Mathf.PI / 200, true,  Mathf.PI, 5, 0, 7, true, false, 2);
            }
        }
    }
    public void spawn003(bool stimulate = false)
    {
        if (scr.slice == 3)
        {
            if (stimulate == true)
            {
                spawninit[3] = scr.fcount;
            }
            // Only the single frame at diff 60 spawns the pair of slower type 2 enemies at points
            // 7 and 8.
            if (scr.fcount - spawninit[3] == 60)
            {
                SpawnEnemy(1.5f, 0.00f, -0f, true,  Mathf.PI, 4, 2, 7, false, false, 0, 0, 0, -2);
                SpawnEnemy(1.5f, 0.00f, -0f, true, Mathf.PI , 4, 2, 8, false, false, 0, 0, 0, -2);
            }

        }
    }
    public void spawn004(bool stimulate = false)
    {
        if (scr.slice == 4)
        {
            if (stimulate == true)
            {
                spawninit[4] = scr.fcount;
            }
            // Pairs with spawn005 as a mirror image: point 7 with -PI/200 here and point 8 with
            // +PI/200 there, both every 15 absolute frames up to diff 200.
            if (scr.fcount - spawninit[4] <= 200 && scr.fcount % 15 == 0 && true)
            {
                SpawnEnemy(3f, 0.00f, -Mathf.PI / 200, true,  Mathf.PI, 5, 0, 7, true, false, 2);
            }
        }

    }
    public void spawn005(bool stimulate = false)
    {
        if (scr.slice == 5)
        {
            if (stimulate == true)
            {
                spawninit[5] = scr.fcount;
            }
            if (scr.fcount - spawninit[5] <= 200 && scr.fcount % 15 == 0 && true)
            {
                SpawnEnemy(3f, 0, Mathf.PI / 200, true, Mathf.PI, 5, 0, 8, true, false, 2);
            }
        }
    }
    /// <summary>
    /// Runs in slices 7 and 8 and shares slot 7 across both. In practice mode it neither records a
    /// start nor spawns.
    /// </summary>
    public void spawn007(bool stimulate = false)
    {
        if (scr.slice == 7 || scr.slice == 8)
        {
            if (scr.practice != true)
            {
                if (stimulate == true)
                {
                    spawninit[7] = scr.fcount;
                }
                // Frames ending in 0 spawn from point 1 heading around PI/2, and frames ending in
                // 5 spawn from point 2 heading around -PI/2. For a non-negative rdframeintget
                // value, value % 10 - 5 lies in -5..4, which tilts the heading by -PI/40 to
                // +PI/50.
                if (scr.fcount - spawninit[7] <= 200 && scr.fcount % 10 == 0)
                {
                    SpawnEnemy(4f, 0, 0, true, (scr.rdframeintget() % 10 - 5) * Mathf.PI / 200 + (Mathf.PI / 2), 0, 0, 1, false, true);
                }

                if (scr.fcount - spawninit[7] <= 200 && scr.fcount % 10 == 5)
                {
                    SpawnEnemy(4f, 0, 0, true, (scr.rdframeintget() % 10 - 5) * Mathf.PI / 200 - (Mathf.PI / 2), 0, 0, 2, false, true);
                }
            }
        }
    }
    public void spawn008(bool stimulate = false)
    {
        if (scr.slice == 8)
        {
            if (stimulate == true)
            {
                spawninit[8] = scr.fcount;
            }
            // At diff 60 both type 1 enemies appear together, differing in point (7, 8),
            // movingmethod (4, 3) and number1 (6, 7).
            if (scr.fcount - spawninit[8] == 60)
            {
                SpawnEnemy(3f, -0.04f, 0f, true, Mathf.PI, 6, 1, 7, false, false, 4, 0, 0, -2);
                SpawnEnemy(3f, -0.04f, 0f, true, Mathf.PI, 7, 1, 8, false, false, 3, 0, 0, -2);
            }
        }
    }
    public void spawn009(bool stimulate = false)
    {
        if (scr.slice == 9 || scr.slice == 10)
        {
            if (stimulate == true)
            {
                spawninit[9] = scr.fcount;
            }
            // Runs in slices 9 and 10 from slot 9. Over diff 0 to 600 it spawns every 10 frames,
            // 61 enemies in all. Multiples of 20 use point 8 and the rest use point 7, so the
            // points alternate: 31 from point 8 and 30 from point 7.
            if (scr.fcount - spawninit[9] <= 600 && (scr.fcount - spawninit[9]) % 10 == 0)
            {
                int spawnpos = 7;
                if ((scr.fcount - spawninit[9]) % 20 == 0)
                {
                    spawnpos = 8;
                }
                // For a non-negative rdframeintget value, the heading is PI offset by -5..4 steps
                // of PI/100.
                SpawnEnemy(2f, 0, 0, true, Mathf.PI + (-5 + scr.rdframeintget() % 10) * Mathf.PI / 100, 8, 3, spawnpos, true, true);
            }
        }
    }
    public void spawn010(bool stimulate = false)
    {
        if (scr.slice == 10)
        {
            if (stimulate == true)
            {
                spawninit[10] = scr.fcount;
            }
            // Only runs in slice 10, overlapping spawn009's second slice. Spawning every 20 frames
            // up to diff 600 gives 31 enemies: 16 at point 8 on multiples of 40 and 15 at point 7.
            if (scr.fcount - spawninit[10] <= 600 && (scr.fcount - spawninit[10]) % 20 == 0)
            {
                int spawnpos = 7;
                if ((scr.fcount - spawninit[10]) % 40 == 0)
                {
                    spawnpos = 8;
                }
                SpawnEnemy(2.3f, 0, 0, true, Mathf.PI + (-5 + scr.rdframeintget() % 10) * Mathf.PI / 100, 9, 0, spawnpos, true, true);
            }
        }
    }
    /// <summary>
    /// Spawns only on an explicit stimulate call, in any slice. Each such call adds two enemies at
    /// the BossObject position with both jitters: one heading -PI/2 at 2.5 and one heading PI/2 at
    /// 3.
    /// </summary>
    public void spawn900(bool stimulate = false, int truenmb = 0, int fakenmb = 0)
    {
        if (stimulate == true)
        {
            // Frame parity decides which enemy gets spectag 1 with truenmb and which gets spectag
            // 2 with fakenmb: even frames give spectag 1 to the -PI/2 enemy, odd frames to the
            // PI/2 one. On odd frames the spectag 2 enemy gets diedblsnumber -1 instead of 0. A
            // negative odd fcount leaves a remainder of -1, so neither pair spawns.
            if (scr.fcount % 2 == 0)
            {
                SpawnEnemy(2.5f, 0, 0, true, -Mathf.PI / 2, 0, 100, 20, true, true, 100, 1, truenmb, 0);
                SpawnEnemy(3f, 0, 0, true, Mathf.PI / 2, 0, 100, 20, true, true, 100, 2, fakenmb, 0);
            }
            if (scr.fcount % 2 == 1)
            {
                SpawnEnemy(2.5f, 0, 0, true, -Mathf.PI / 2, 0, 100, 20, true, true, 100, 2, fakenmb, -1);
                SpawnEnemy(3f, 0, 0, true, Mathf.PI / 2, 0, 100, 20, true, true, 100, 1, truenmb, 0);

            }
        }
 
    }
    /// <summary>
    /// The n-suffixed methods repeat the schedules above using slots 11 to 20, with number1 raised
    /// by 10 wherever the other set passes a non-zero value.
    /// </summary>
    public void spawn000n(bool stimulate = false)
    {
        if (scr.slice == 0)
        {
            if (spawninit[11] == 0)
            {
                spawninit[11] = -114514;
            }
            if (stimulate == true)
            {
                spawninit[11] = scr.fcount;
            }
            // As in spawn000, the return keeps a frame from spawning twice, so enemies come every
            // 15 frames up to diff 495.
            if ((scr.fcount - spawninit[11]) % 30 == 0 && scr.fcount - spawninit[11] <= 300)
            {
                SpawnEnemy(4f, 0, 0f, true, Mathf.PI / 2, 12, 0, 1, false, true, 0);
                return;
            }
            if ((scr.fcount - spawninit[11]) % 15 == 0 && scr.fcount - spawninit[11] <= 500)
            {
                SpawnEnemy(4f, 0, 0f, true, Mathf.PI / 2, 12, 0, 1, false, true, 0);
                return;
            }
        }
    }
    public void spawn001n(bool stimulate = false)
    {
        if (scr.slice == 1)
        {
            if (stimulate == true)
            {
                spawninit[12] = scr.fcount;
            }
            if (scr.fcount - spawninit[12] == 60)
            {
                SpawnEnemy(3f, -0.04f, 0f, true, Mathf.PI, 13, 1, 7, false, false, 1, 0, 0, -2);
            }
            if (scr.fcount - spawninit[12] >= 120 && scr.fcount - spawninit[12] <= 270 && scr.fcount % 20 == 0 && true)
            {
                // As in spawn001, the stream follows absolute multiples of 20, not the diff.
                SpawnEnemy(3f, 0, Mathf.PI / 200, true, Mathf.PI, 15, 0, 8, true, false, 2);
            }
            if (scr.fcount - spawninit[12] == 280)
            {
                SpawnEnemy(3f, -0.04f, 0f, true, Mathf.PI, 13, 1, 8, false, false, 1, 0, 0, -2);
            }
        }
    }
    public void spawn002n(bool stimulate = false)
    {
        if (scr.slice == 2)
        {
            if (stimulate == true)
            {
                spawninit[13] = scr.fcount;
            }
            if (scr.fcount - spawninit[13] <= 150 && scr.fcount % 20 == 0 && true)
            {
                SpawnEnemy(3f, 0.00f, -Mathf.PI / 200, true, Mathf.PI, 15, 0, 7, true, false, 2);
            }
        }
    }
    public void spawn003n(bool stimulate = false)
    {
        if (scr.slice == 3)
        {
            if (stimulate == true)
            {
                spawninit[14] = scr.fcount;
            }
            if (scr.fcount - spawninit[14] == 60)
            {
                SpawnEnemy(1.5f, 0.00f, -0f, true, Mathf.PI, 14, 2, 7, false, false, 0, 0, 0, -2);
                SpawnEnemy(1.5f, 0.00f, -0f, true, Mathf.PI, 14, 2, 8, false, false, 0, 0, 0, -2);
            }

        }
    }
    public void spawn004n(bool stimulate = false)
    {
        if (scr.slice == 4)
        {
            if (stimulate == true)
            {
                spawninit[15] = scr.fcount;
            }
            if (scr.fcount - spawninit[15] <= 200 && scr.fcount % 15 == 0 && true)
            {
                SpawnEnemy(3f, 0.00f, -Mathf.PI / 200, true, Mathf.PI, 15, 0, 7, true, false, 2);
            }
        }

    }
    public void spawn005n(bool stimulate = false)
    {
        if (scr.slice == 5)
        {
            if (stimulate == true)
            {
                spawninit[16] = scr.fcount;
            }
            if (scr.fcount - spawninit[16] <= 200 && scr.fcount % 15 == 0 && true)
            {
                SpawnEnemy(3f, 0, Mathf.PI / 200, true, Mathf.PI, 15, 0, 8, true, false, 2);
            }
        }
    }
    /// <summary>
    /// As in spawn007, this is skipped entirely in practice mode, and slot 17 is shared across
    /// slices 7 and 8.
    /// </summary>
    public void spawn007n(bool stimulate = false)
    {
        if (scr.slice == 7 || scr.slice == 8)
        {
            if (scr.practice != true)
            {
                if (stimulate == true)
                {
                    spawninit[17] = scr.fcount;
                    
                }
                if (scr.fcount - spawninit[17] <= 200 && scr.fcount % 10 == 0)
                {
                    SpawnEnemy(4f, 0, 0, true, (scr.rdframeintget() % 10 - 5) * Mathf.PI / 200 + (Mathf.PI / 2), 0, 0, 1, false, true);
                }

                if (scr.fcount - spawninit[17] <= 200 && scr.fcount % 10 == 5)
                {
                    SpawnEnemy(4f, 0, 0, true, (scr.rdframeintget() % 10 - 5) * Mathf.PI / 200 - (Mathf.PI / 2), 0, 0, 2, false, true);
                }
            }
        }
    }
    public void spawn008n(bool stimulate = false)
    {
        if (scr.slice == 8)
        {
            if (stimulate == true)
            {
                spawninit[18] = scr.fcount;
            }
            if (scr.fcount - spawninit[18] == 60)
            {
                SpawnEnemy(3f, -0.04f, 0f, true, Mathf.PI, 16, 1, 7, false, false, 4, 0, 0, -2);
                SpawnEnemy(3f, -0.04f, 0f, true, Mathf.PI, 17, 1, 8, false, false, 3, 0, 0, -2);
            }
        }
    }
    /// <summary>
    /// Slot 19 spans slices 9 and 10, as slot 9 does for spawn009.
    /// </summary>
    public void spawn009n(bool stimulate = false)
    {
        if (scr.slice == 9 || scr.slice == 10)
        {
            if (stimulate == true)
            {
                spawninit[19] = scr.fcount;
            }
            if (scr.fcount - spawninit[19] <= 600 && (scr.fcount - spawninit[19]) % 10 == 0)
            {
                int spawnpos = 7;
                if ((scr.fcount - spawninit[19]) % 20 == 0)
                {
                    spawnpos = 8;
                }
                SpawnEnemy(2f, 0, 0, true, Mathf.PI + (-5 + scr.rdframeintget() % 10) * Mathf.PI / 100, 18, 3, spawnpos, true, true);
            }
        }
    }
    public void spawn010n(bool stimulate = false)
    {
        if (scr.slice == 10)
        {
            if (stimulate == true)
            {
                spawninit[20] = scr.fcount;
            }
            if (scr.fcount - spawninit[20] <= 600 && (scr.fcount - spawninit[20]) % 20 == 0)
            {
                int spawnpos = 7;
                if ((scr.fcount - spawninit[20]) % 40 == 0)
                {
                    spawnpos = 8;
                }
                SpawnEnemy(2.3f, 0, 0, true, Mathf.PI + (-5 + scr.rdframeintget() % 10) * Mathf.PI / 100, 19, 0, spawnpos, true, true);
            }
        }
    }
    /// <summary>
    /// Same as spawn900 but with movingmethod 101 instead of 100.
    /// </summary>
    public void spawn900n(bool stimulate = false, int truenmb = 0, int fakenmb = 0)
    {
        if (stimulate == true)
        {
            if (scr.fcount % 2 == 0)
            {
                SpawnEnemy(2.5f, 0, 0, true, -Mathf.PI / 2, 0, 100, 20, true, true, 101, 1, truenmb, 0);
                SpawnEnemy(3f, 0, 0, true, Mathf.PI / 2, 0, 100, 20, true, true, 101, 2, fakenmb, 0);
            }
            if (scr.fcount % 2 == 1)
            {
                SpawnEnemy(2.5f, 0, 0, true, -Mathf.PI / 2, 0, 100, 20, true, true, 101, 2, fakenmb, -1);
                SpawnEnemy(3f, 0, 0, true, Mathf.PI / 2, 0, 100, 20, true, true, 101, 1, truenmb, 0);

            }
        }

    }
    IEnumerator test01145()
    {
        return null;
    }

    /// <summary>
    /// While scr.isstop is true, each run waits on a zero-second WaitForSeconds, starts a fresh
    /// copy of itself and ends, so the check repeats until isstop clears. A caller yielding on this
    /// coroutine resumes when the first copy ends, not when isstop becomes false.
    /// </summary>
    IEnumerator delayuntilstart()
    {
        if (scr.isstop == true)
        {
            yield return new WaitForSeconds(0.0f);
            StartCoroutine(delayuntilstart());
        }
        else
        {
            yield return null;
        }
        
        
    }

}
