/*
 * Runs the stage background: a camera cube moves forward through fog over a scrolling ground.
 * While the boss is in a spell card, this view is swapped for a separate camera with sliding card
 * displays. FixedUpdate reads stage, slice, practice and frame counters from GameLoadingControl to
 * set speed and fog. It reads bossObjectinfo at the end of each tick to choose the mode for the
 * next tick. Only stage 1 has scripted motion.
 */
using UnityEngine;

public class backgroundControl3D : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The starting rigidbody position is kept so the camera can loop back to it.
        this.ccrb = cameracube.GetComponent<Rigidbody>();
        this.position1 = this.ccrb.position;
        // spellcardshow needs at least four objects; their positions are saved here so they can be
        // restored after each slide-in.
        for (int i = 0; i < 4; i++)
        {
            this.spellcardshowpos[i] = spellcardshow[i].transform.position;
        }

        this.bossObjectinfo = GameObject.Find("BossObject").GetComponent<bossObjectinfo>();
        this.gameLoadingControl= GameObject.Find("EventSystem").GetComponent<GameLoadingControl>();
    }

    void FixedUpdate()
    {
        // In normal mode the card displays return to their saved places, the background cameras
        // are on, the card camera is off, and the slide counter is reset for the next card.
        if(this.showstatus)
        {
            for (int i = 0; i < 4; i++)
            {
                this.spellcardshow[i].transform.position = this.spellcardshowpos[i];
            }
            this.skyboxCamera.enabled = true;
            this.Camera3d.enabled = true;
            this.SpellCardCamera.enabled = false;
            this.callcardcount = 0;

            if (this.gameLoadingControl.stage == 1)
            {

                // A practice run starting past slice 0 skips the opening: on the first frame it
                // sets cruising speed and fog directly and moves the camera 500 units ahead.
                if(this.gameLoadingControl.practice==true && this.gameLoadingControl.slice!=0 && this.gameLoadingControl.fcount==1)
                {
                    this.ccrb.velocity = new Vector3(0, 0, 4);
                    this.ground2.transform.position = new Vector3(this.ground2.transform.position.x, this.ground2.transform.position.y, this.ground2.transform.position.z - 0.2f);

                    RenderSettings.fogColor = new Color(0.29411766f, 1, 1);
                    RenderSettings.fog = true;
                    RenderSettings.fogDensity = 0.05f;
                    this.ccrb.transform.position = new Vector3(this.ccrb.transform.position.x, this.ccrb.transform.position.y,this.ccrb.transform.position.z+500);
                }

                // Slice 6 eases the speed down by 0.1 per tick toward 1 and thins the fog by 0.001
                // per tick toward 0.01; from a speed of 4 the slowdown takes about 30 ticks.
                if (this.gameLoadingControl.slice == 6)
                {
                    if (this.ccrb.velocity.z > 1)
                    {
                        this.ccrb.velocity = new Vector3(0, 0, this.ccrb.velocity.z - 0.1f);
                    }
                    this.ground2.transform.position = new Vector3(this.ground2.transform.position.x, this.ground2.transform.position.y, this.ground2.transform.position.z - 0.1f);
                    if (RenderSettings.fogDensity > 0.01f)
                    {
                        RenderSettings.fogDensity -= 0.001f;
                    }
                }
                else if (this.gameLoadingControl.slice == 7)
                {
                    // Slice 7 raises the speed again by 0.2 per tick up to 4, while the ground
                    // scrolls faster.
                    if (this.ccrb.velocity.z < 4)
                    {
                        this.ccrb.velocity = new Vector3(0, 0, this.ccrb.velocity.z + 0.2f);
                    }
                    this.ground2.transform.position = new Vector3(this.ground2.transform.position.x, this.ground2.transform.position.y, this.ground2.transform.position.z - 0.4f);
                }
                else if(this.gameLoadingControl.slice==11 && this.bossObjectinfo.spellcard>=1)
                {
                    // In slice 11 during a spell card, the fog thickens back to 0.05 and its red
                    // rises by 1/255 per tick up to 1. The speed climbs by 0.1 while it is at most
                    // 8, so it can end near 8.1, and the ground scroll follows speed divided by
                    // 15.
                    if (RenderSettings.fogDensity < 0.05f)
                    {
                        RenderSettings.fogDensity += 0.001f;
                    }
                    RenderSettings.fogColor = new Color(RenderSettings.fogColor.r + 0.003921569f > 1 ? 1 : RenderSettings.fogColor.r + 0.003921569f, 1, 1);
                    if (this.ccrb.velocity.z <= 8  )
                    {
                        this.ccrb.velocity = new Vector3(0, 0, this.ccrb.velocity.z + 0.1f);
                    }
                    this.ground2.transform.position = new Vector3(this.ground2.transform.position.x, this.ground2.transform.position.y, this.ground2.transform.position.z - this.ccrb.velocity.z / 15);
                }
                else if (this.gameLoadingControl.slice == 0)
                {
                    this.ccrb.velocity = new Vector3(0, 0, 4);
                    this.ground2.transform.position = new Vector3(this.ground2.transform.position.x, this.ground2.transform.position.y, this.ground2.transform.position.z - 0.2f);

                    // In the opening, the fog's red starts at 0.294 + 180/255 = 1 when stfcount is
                    // 0, falls linearly to 0.294 at 360, and stays there.
                    RenderSettings.fogColor = new Color(0.29411766f + ((360 - this.gameLoadingControl.stfcount)>=0?360 - this.gameLoadingControl.stfcount:0) / 360f*180f/255,1,1);
                    RenderSettings.fog = true;
                    // Density holds at 0.3 for the first 5 counts, then falls linearly to 0.05 at
                    // 305; e.g. stfcount 155 gives 0.05 + 0.25 * 150 / 305, about 0.173.
                    if (this.gameLoadingControl.stfcount <= 5)
                    {
                        RenderSettings.fogDensity = 0.3f;
                    }
                    else if (this.gameLoadingControl.stfcount <= 305)
                    {
                        RenderSettings.fogDensity = 0.05f + 0.25f * (305 - this.gameLoadingControl.stfcount) / 305;
                    }
                    else
                    {
                        RenderSettings.fogDensity = 0.05f;
                    }
                }
                else
                {
                    this.ccrb.velocity = new Vector3(0, 0, 4);
                    this.ground2.transform.position = new Vector3(this.ground2.transform.position.x, this.ground2.transform.position.y, this.ground2.transform.position.z - 0.2f);
                }

                // The skybox camera turns 1 degree per tick around the y axis.
                this.skyboxCamera.transform.Rotate(new Vector3(0, 1, 0));

                // After 4500 units of travel the cube snaps back to its start, so the scenery
                // repeats.
                if (this.ccrb.position.z - this.position1.z >= 4500)
                {
                    this.ccrb.position = position1;
                }
            }
        }
        else
        {
            // In spell card mode, this counter measures ticks since the card began and drives the
            // slide-in.
            this.callcardcount ++;
            this.skyboxCamera.enabled = false;
            this.Camera3d.enabled = false;
            this.SpellCardCamera.enabled = true;
            if (this.callcardcount <= 40)
            {
                // nowtimecon falls from 0.975 at count 1 to 0 at count 40, so each step is smaller
                // than the last; over 40 ticks the first pair rises about 1.95 units and the
                // second pair moves left about 3.9.
                float nowtimecon = 1f * (1- this.callcardcount /40f);
                // Assigning a Vector2 sets the z coordinate to 0.
                this.spellcardshow[0].transform.position = new Vector2(this.spellcardshow[0].transform.position.x, this.spellcardshow[0].transform.position.y + nowtimecon * 0.1f);
                this.spellcardshow[1].transform.position = new Vector2(this.spellcardshow[1].transform.position.x, this.spellcardshow[1].transform.position.y + nowtimecon * 0.1f);

                this.spellcardshow[2].transform.position = new Vector2(this.spellcardshow[2].transform.position.x - nowtimecon * 0.2f, this.spellcardshow[2].transform.position.y);
                this.spellcardshow[3].transform.position = new Vector2(this.spellcardshow[3].transform.position.x - nowtimecon * 0.2f, this.spellcardshow[3].transform.position.y);
                foreach (GameObject go in this.spellcardshow)
                {
                    // Alpha is a third of nowtimecon, so the displays fade to fully transparent at
                    // count 40.
                    go.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, nowtimecon / 3) ;
                }
            }
        }

        // The mode is set after this tick's work, so a change in isspellcard takes effect one tick
        // later.
        if (this.bossObjectinfo.isspellcard == true)
        {
            this.showstatus = false;
        }
        else
        {
            this.showstatus = true;
        }
    }
    public Material skyblock1;
    public Camera skyboxCamera;
    public Camera Camera3d;
    public Camera SpellCardCamera;
    public GameObject cameracube;
    private Rigidbody ccrb;
    public GameObject ground;
    public GameObject ground2;
    
    /// <summary>
    /// True for the normal background, false during a boss spell card.
    /// </summary>
    public bool showstatus = true;
    public int stagestatus = 1;
    public int callcardcount;
    private bossObjectinfo bossObjectinfo;
    private GameLoadingControl gameLoadingControl;
    public GameObject[] spellcardshow;
    private Vector3 position1;
    private Vector2[] spellcardshowpos = new Vector2[4];
}
