/*
 * Drives the player ship. Update handles per-frame input and looks: the pause toggle, focus on
 * Left Shift, animation state, blink tint and hitbox visibility. FixedUpdate moves, shoots, starts
 * bombs and steps the miss and bomb timers. State is shared through the GameLoadingControl on the
 * EventSystem object; the class reads playerno, fcount, canshoot, sp and badge numbers from it and
 * writes back life, sp, isstop and the miss and bomb flags. setmiss and setbomb start the timers.
 * Bullets are clones of one prefab that are moved into place afterwards and given a type and angle
 * through player_bul.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour
{

    /// <summary>
    /// Unit direction from the last MoveCharacter call; Update reads the sign of x to pick the
    /// animation.
    /// </summary>
    private Vector2 movement;
    /// <summary>
    /// Position captured in MoveCharacter and used as the origin for bullet offsets; it is not
    /// refreshed while a miss locks movement.
    /// </summary>
    public Vector2 pos;
    private Rigidbody2D rb2D;
    private Animator animator;
    public bool shift = false;
    /// <summary>
    /// Overwritten every Update: 3 when focused, 6 otherwise.
    /// </summary>
    public float movementSpeed = 3f;
    /// <summary>
    /// Hitbox marker whose renderer is shown only while focused and not in the miss lock.
    /// </summary>
    public GameObject pnt;
    public bool ismiss = false;
    /// <summary>
    /// Counts fixed steps since a miss started, with 0 meaning no miss. Steps 1 to 59 lock movement
    /// and shooting, 60 to 239 keep invincibility, and 240 ends the miss.
    /// </summary>
    private int missframe = 0;
    /// <summary>
    /// Counts the steps of the current bomb up to 240, then resets to 0.
    /// </summary>
    private int bombframe = 0;
    /// <summary>
    /// Set by both the miss and bomb timers and cleared when either ends; it drives the blinking
    /// tint.
    /// </summary>
    public bool isinvi = false;
    public bool isbomb = false;
    public bool isonborderline = false;
    public GameObject itemgetborderline;
    public GameObject respawnpnt;
    public GameObject boundline;

    public GameObject playerbullet1;
    public GameObject ctplayerbullet;

    public GameLoadingControl script;
    public GameObject entsys;
    public GameObject ClearBulletPoint;
    private ClearBulletPoint clearbulletpoint;
    /// <summary>
    /// Name of the integer Animator parameter that receives CharStates values.
    /// </summary>
    private string movestate = "movestate";

    private marisa_b_control marisa_B_Control;

    //slow
    public bool slowbgl;

    /// <summary>
    /// These values are written to the movestate parameter, so they must match the Animator's
    /// transition conditions.
    /// </summary>
    private enum CharStates
    {
        reimustay= 0,
        reimuleft = 1,
        reimuright = 2,
        marisastay = 3,
        marisaleft = 4,
        marisaright = 5
    }

    //Marisa Laser Badge
    public bool marsialaser1on;
    /// <summary>
    /// True once the four laser bullets exist; while it stays true, unfocused shooting spawns no
    /// new set.
    /// </summary>
    public bool marisalaser1exist;

    //Marisa Badge SpecialAttack
    public int marisabadgespeicalattack12count;
    /// <summary>
    /// Remaining steps of the two special attacks. While either is above 0, it replaces the
    /// character and badge shots, and ShootCharacter lowers it by one per call.
    /// </summary>
    public int marisabadgespeicalattack3count;

    //ArmorParticle系统
    public ParticleSystem armorparsys;

    private SpriteRenderer spriterenderer;


    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        rb2D = GetComponent<Rigidbody2D>();
        spriterenderer = GetComponent<SpriteRenderer>();
        // Looks up the shared state object by name, replacing any Inspector values of entsys and
        // script.
        entsys = GameObject.Find("EventSystem");
        script = entsys.GetComponent<GameLoadingControl>();
        marisa_B_Control = GetComponent<marisa_b_control>();
        clearbulletpoint = ClearBulletPoint.GetComponent<ClearBulletPoint>();
        // Stops and empties the armor particles so they appear only during a bomb.
        armorparsys.Pause();
        armorparsys.Clear();
    }

    // Update is called once per frame
    void Update()
    {
        //停止游戏
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            // Handled in Update because GetKeyDown is true only in the frame the key goes down,
            // and that frame can fall between fixed steps.
            script.isstop = !script.isstop;
        }
        //人物状态切换
        if (movement.x < 0)
        {
            // playerno 0 and 1 pick the two character sets; any other value leaves the parameter
            // unchanged.
            if (script.playerno == 0)
            {
                animator.SetInteger(movestate, (int)CharStates.reimuleft);
            }
            if (script.playerno == 1)
            {
                animator.SetInteger(movestate, (int)CharStates.marisaleft);
            }
        }

        if (movement.x > 0)
        {
            if (script.playerno == 0)
            {
                animator.SetInteger(movestate, (int)CharStates.reimuright);
            }
            if (script.playerno == 1)
            {
                animator.SetInteger(movestate, (int)CharStates.marisaright);
            }
        }

        if (movement.x == 0)
        {
            if (script.playerno == 0)
            {
                animator.SetInteger(movestate, (int)CharStates.reimustay);
            }
            if (script.playerno == 1)
            {
                animator.SetInteger(movestate, (int)CharStates.marisastay);
            }
        }

        // Runs after the direction checks, so the standing pose overrides them during the first 60
        // miss steps while the ship respawns.
        if (missframe != 0 && missframe <= 60)
        {
            if (script.playerno == 0)
            {
                animator.SetInteger(movestate, (int)CharStates.reimustay);
            }
            if (script.playerno == 1)
            {
                animator.SetInteger(movestate, (int)CharStates.marisastay);
            }
        }

        //尾声闪烁
        if (isinvi && script.fcount % 8 == 4)
        {
            // As fcount changes, the tint flips every 4 counts: fcount % 8 == 4 sets the blue tint
            // and % 8 == 0 restores white, an 8-count blink cycle while invincible.
            spriterenderer.color = new Color(0.6f, 0.6f, 1f, 1f);
        }

        if (isinvi && script.fcount % 8 == 0)
        {
            spriterenderer.color = new Color(1f, 1f, 1f, 1f);
        }

        if(!isinvi)
        {
            // Resets to white as soon as invincibility ends, so the ship never stays tinted.
            spriterenderer.color = Color.white;
        }

        //移动速度与判定可见
        shift = Input.GetKey(KeyCode.LeftShift);
        if (shift)
        {
            movementSpeed = 3.0f;
            // The hitbox stays hidden for miss steps 1 to 59, the same window in which movement is
            // locked.
            if (missframe == 0 || missframe >= 60)
            {
                pnt.GetComponent<Renderer>().enabled = true;
            }
            else
            {
                pnt.GetComponent<Renderer>().enabled = false;
            }
        }
        else
        {
            movementSpeed = 6.0f;
            pnt.GetComponent<Renderer>().enabled = false;
        }
    }

    private void FixedUpdate()
    {
        //如果不是miss状态，则可以移动与攻击
        if (missframe == 0 || missframe >= 60)
        {
            // MoveCharacter and ShootCharacter are skipped for miss steps 1 to 59, which leaves
            // the upward velocity set at respawn in control.
            MoveCharacter();
            //射击
            if (script.canshoot)
            {
                ShootCharacter();
            }
            else
            {
                // With shooting disabled, the laser flag drops so an active laser turns off.
                marsialaser1on = false;
            }
        }
        //雪崩条件
        if (!isbomb && !ismiss && Input.GetKey(KeyCode.X) && script.sp >= 8)
        {
            // The key bomb costs 8 and needs at least 8 sp, so sp cannot go negative through this
            // path; it is refused during a miss or a running bomb.
            setbomb(true);
        }
        //miss判断
        if (ismiss)
        {
            missframe += 1;
            isinvi = true;
            // First miss step: hide boundline, move to the respawn point, drift upward at 2 units
            // per second, and clear bullets around script.playerpos with mode 0.
            if (missframe == 1)
            {
                boundline.SetActive(false);
                Vector2 tmppos;
                tmppos = respawnpnt.transform.position;
                transform.localPosition = tmppos;
                rb2D.velocity = new Vector2(0.0f, 2.0f);
                //清桌球Start
                clearbulletpoint.createClearBulletCircle(script.playerpos, 0);
                //清桌球End
            }
            // At step 60 the drift stops and the bound line returns, on the same step that unlocks
            // movement and shooting.
            if(missframe==60)
            {
                boundline.SetActive(true);
                rb2D.velocity = new Vector2(0.0f, 0.0f);
            }
            // The miss ends at step 240, which gives 180 invincible steps after control returns.
            if (missframe == 240)
            {
                ismiss = false;
                isinvi = false;
                missframe = 0;
            }
        }
        //雪崩判断
        if (isbomb)
        {
            bombframe += 1;
            isinvi = true;
            // Particles start on the first bomb step and are stopped and cleared on step 240.
            if(bombframe==1)
            {
                armorparsys.Play();
            }
            if(bombframe == 240)
            {
                isbomb = false;
                isinvi = false;
                bombframe = 0;
                armorparsys.Pause();
                armorparsys.Clear();
            }
        }
        //传值
        script.isbombPLYCTR = isbomb;
        script.ismissPLYCTR = ismiss;
        //判断是否在itemgetborderline上边
        if (transform.position.y >= itemgetborderline.transform.position.y)
        {
            isonborderline = true;
        }
        else
        {
            isonborderline = false;
        }

        //slowbgl判定
        if(Input.GetKey(KeyCode.C))
        {
            slowbgl = true;
        }
        else
        {
            slowbgl = false;
        }

    }

    public Vector2 getpos()
    {
        return pos;
    }

    /// <summary>
    /// Starts a miss, which FixedUpdate counts from step 1. Life drops by 1 and sp is set to 24
    /// rather than reduced. Resetting missframe means a second miss during a running one restarts
    /// the 240-step timer.
    /// </summary>
    public void setmiss()
    {
        ismiss = true;
        //Life -1
        script.life -= 1;
        script.sp = 24;
        missframe = 0;
    }

    /// <summary>
    /// isclick true is the key bomb: clear mode 2, cost 8. False uses clear mode 1 and costs 10. No
    /// sp check is made here, so callers must check sp. Calling it during a running bomb does not
    /// reset bombframe, so the bomb still ends at the same step.
    /// </summary>
    public void setbomb(bool isclick)
    {
        isbomb = true;
        //雪崩清弹
        if (!isclick)
        {
            clearbulletpoint.createClearBulletCircle(script.playerpos, 1);
            script.sp = script.sp - 10;
        }
        if (isclick)
        {
            clearbulletpoint.createClearBulletCircle(script.playerpos, 2);
            script.sp = script.sp - 8;
        }
    }

    void MoveCharacter()
    {
        bool w;
        if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
        {
            w = true;
        }
        else
        {
            w = false;
        }
        bool s;
        if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
        {
            s = true;
        }
        else
        {
            s = false;
        }
        bool a;
        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
        {
            a = true;
        }
        else
        {
            a = false;
        }
        bool d;
        if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
        {
            d = true;
        }
        else
        {
            d = false;
        }

        // Left and down count only without their opposite key, while right and up apply
        // regardless, so Left+Right moves right and Up+Down moves up.
        movement.x = 0;
        movement.y = 0;
        if (a && !d)
        {
            movement.x = -1;
        }
        if (d)
        {
            movement.x = 1;
        }
        if (s && !w)
        {
            movement.y = -1;
        }
        if (w)
        {
            movement.y = 1;
        }
        // Normalizing keeps diagonal speed equal to straight speed: (1, 1) becomes about (0.707,
        // 0.707), so at speed 6 each axis moves about 4.24 units per second for a total of 6.
        movement.Normalize();
        rb2D.velocity = movement * movementSpeed;
        // Read after the velocity is set, so pos holds the position from before this step's
        // physics move.
        pos = transform.position;//获取主角当前座标
    }

    /// <summary>
    /// Fires patterns keyed on fcount remainders, so each modulus sets a rate: fcount % 5 == 0
    /// fires once every 5 counts. Special attacks replace the character and badge shots but not the
    /// cheat shot.
    /// </summary>
    void ShootCharacter()
    {
        if(Input.GetKey(KeyCode.Z))
        {
            bool marisabadgespecialattackoverride = false;
            //Cheat模式  只用于cheat
            if(script.cheatshoot && script.fcount % 2 == 0)
            {
                // The cheat shot fires on every even fcount, on top of whatever other patterns
                // fire.
                ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                player_bul ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                ctplayerbullet_script.transform.position = pos + new Vector2(0, 0);
                if (ctplayerbullet_script != null)
                {
                    ctplayerbullet_script.sendtype(999);
                }
            }

            // While this counter is above 0, the attack fires every 4 counts, straight ahead at
            // angle 0 from 0.9 below pos.
            if(marisabadgespeicalattack12count>0)//巡航核弹bomb
            {
                marisabadgespecialattackoverride = true;
                if (script.fcount % 4 == 0)
                {
                    ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                    player_bul ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                    ctplayerbullet_script.transform.position = pos + new Vector2(0, -0.9f);
                    ctplayerbullet_script.sendtype(6);
                    ctplayerbullet_script.sendang(0);
                }
            }

            if (marisabadgespeicalattack3count > 0)//大型火焰喷射bomb
            {
                marisabadgespecialattackoverride = true;
                if (script.fcount % 4 == 0)
                {
                    ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                    player_bul ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                    ctplayerbullet_script.transform.position = pos + new Vector2(0.0f, -0.9f);
                    ctplayerbullet_script.sendtype(12);
                    ctplayerbullet_script.sendang(0);

                    ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                    ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                    ctplayerbullet_script.transform.position = pos + new Vector2(0.0f, -0.9f);
                    ctplayerbullet_script.sendtype(12);
                    // The side streams are at ±2.5 degrees in radians: 2.5 / 180 * π ≈ 0.0436.
                    ctplayerbullet_script.sendang(-2.5f/180*Mathf.PI);

                    ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                    ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                    ctplayerbullet_script.transform.position = pos + new Vector2(0.0f, -0.9f);
                    ctplayerbullet_script.sendtype(12);
                    ctplayerbullet_script.sendang(+2.5f / 180 * Mathf.PI);
                }
            }

            // Turns off any active Marisa laser while a special attack runs.
            if (marisabadgespecialattackoverride)
            {
                marsialaser1on = false;
            }

            //博丽
            if (script.playerno == 0 && !marisabadgespecialattackoverride)
            {
                // Unfocused Reimu fires a type 0 pair and a type 1 pair together on every count
                // divisible by 5.
                if (!shift)
                {
                    //博丽Normal
                    //封魔针的两发同时发射
                    if (script.fcount % 5 == 0)
                    {
                        ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                        player_bul ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                        ctplayerbullet_script.transform.position = pos + new Vector2(-0.3f, 0.0f);
                        if (ctplayerbullet_script != null)
                        {
                            ctplayerbullet_script.sendtype(0);
                        }
                        ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                        ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                        ctplayerbullet_script.transform.position = pos + new Vector2(+0.3f, 0.0f);
                        if (ctplayerbullet_script != null)
                        {
                            ctplayerbullet_script.sendtype(0);
                        }
                    }
                    //符札的两发同时发射
                    if (script.fcount % 5 == 0)
                    {
                        ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                        player_bul ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                        ctplayerbullet_script.transform.position = pos + new Vector2(-0.5f, 0.0f);
                        if (ctplayerbullet_script != null)
                        {
                            ctplayerbullet_script.sendtype(1);
                        }
                        ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                        ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                        ctplayerbullet_script.transform.position = pos + new Vector2(+0.5f, 0.0f);
                        if (ctplayerbullet_script != null)
                        {
                            ctplayerbullet_script.sendtype(1);
                        }
                    }
                }
                //博丽Shift
                if (shift)
                {
                    //枫祭符（生成两组）
                    if (script.fcount % 4 == 0 && script.fcount % 40 <= 30)
                    {
                        // fcount % 4 == 0 with fcount % 40 <= 30 fires at 0, 4, …, 28 in each
                        // 40-count cycle and skips 32 and 36: eight volleys, then a gap.
                        ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                        player_bul ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                        ctplayerbullet_script.transform.position = pos + new Vector2(-0.6f, -0.8f);
                        if (ctplayerbullet_script != null)
                        {
                            ctplayerbullet_script.sendtype(2);
                        }
                        ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                        ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                        ctplayerbullet_script.transform.position = pos + new Vector2(+0.6f, -0.8f);
                        if (ctplayerbullet_script != null)
                        {
                            ctplayerbullet_script.sendtype(2);
                        }
                    }
                    //灵击弹（生成三组）
                    if (script.fcount % 2 == 0 && script.fcount % 10 != 0)
                    {
                        // Even counts except multiples of 10: 2, 4, 6 and 8 fire and 10 skips,
                        // giving four volleys of three per 10 counts.
                        ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                        player_bul ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                        ctplayerbullet_script.transform.position = pos + new Vector2(-0.3f, -0.9f);
                        if (ctplayerbullet_script != null)
                        {
                            ctplayerbullet_script.sendtype(3);
                        }
                        ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                        ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                        ctplayerbullet_script.transform.position = pos + new Vector2(0.0f, -0.9f);
                        if (ctplayerbullet_script != null)
                        {
                            ctplayerbullet_script.sendtype(3);
                        }
                        ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                        ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                        ctplayerbullet_script.transform.position = pos + new Vector2(+0.3f, -0.9f);
                        if (ctplayerbullet_script != null)
                        {
                            ctplayerbullet_script.sendtype(3);
                        }
                    }
                    //追踪符札（生成两组）
                    if (script.fcount % 10 == 2)
                    {
                        // fcount % 10 == 2 fires once per 10 counts, on a count the previous
                        // pattern also uses.
                        ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                        player_bul ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                        ctplayerbullet_script.transform.position = pos + new Vector2(-0.3f, -0.9f);
                        if (ctplayerbullet_script != null)
                        {
                            ctplayerbullet_script.sendtype(0);
                        }
                        ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                        ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                        ctplayerbullet_script.transform.position = pos + new Vector2(+0.3f, -0.9f);
                        if (ctplayerbullet_script != null)
                        {
                            ctplayerbullet_script.sendtype(0);
                        }
                    }
                }
            }
            //魔理沙
            if (script.playerno == 1 && !marisabadgespecialattackoverride)
            {
                // Focused Marisa turns the laser off and alternates two shots 4 counts apart: type
                // 10 on fcount % 8 == 0 and type 9 on % 8 == 4.
                if(shift)//into NOT shoot mode
                {
                    marsialaser1on = false;
                    //魔理沙发射容器
                    if (script.fcount % 8 == 0)
                    {
                        ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                        player_bul ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                        ctplayerbullet_script.transform.position = pos + new Vector2(-0.3f, 0.0f);
                        ctplayerbullet_script.sendtype(10);
                        ctplayerbullet_script.sendang(0);
                        ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                        ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                        ctplayerbullet_script.transform.position = pos + new Vector2(+0.3f, 0.0f);
                        ctplayerbullet_script.sendtype(10);
                        ctplayerbullet_script.sendang(0);
                    }
                    //魔理沙火焰（极弱判定）
                    if (script.fcount % 8 == 4)
                    {
                        ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                        player_bul ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                        ctplayerbullet_script.transform.position = pos + new Vector2(-0.3f, -0.2f);
                        ctplayerbullet_script.sendtype(9);
                        ctplayerbullet_script.sendang(0);
                        ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                        ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                        ctplayerbullet_script.transform.position = pos + new Vector2(+0.3f, -0.2f);
                        ctplayerbullet_script.sendtype(9);
                        ctplayerbullet_script.sendang(0);
                    }
                }
                if(!shift)//into shoot mode
                {
                    marsialaser1on = true;//先使激光状态为true，如激光清单中没有激光生成一组，如有则将其改变激光状态
                    // Each of the four laser bullets is placed at marisa_B_Control.bgl[i] and
                    // given that index through laserlocateid, so bgl needs at least four entries.
                    if (marsialaser1on && !marisalaser1exist)
                    {
                        for (int i = 0; i <= 3; i++)
                        {
                            ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                            player_bul ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                            ctplayerbullet_script.transform.position = marisa_B_Control.bgl[i].transform.position;
                            ctplayerbullet_script.sendtype(7);
                            ctplayerbullet_script.sendang(0);
                            ctplayerbullet_script.laserlocateid = i;
                        }
                        // Set after the loop, so later unfocused steps do not spawn another set.
                        marisalaser1exist = true;
                    }
                }
            }

            //BADGE Start
            //魔理沙伴随badge(animate with 魔理沙伴随badge)
            if (script.accompanybadgeno == 1 && !marisabadgespecialattackoverride)
            {
                // Badge 1 fires two type 8 bullets at pos every 10 counts, each with positionnoise
                // applied.
                if (script.fcount % 10 == 0)
                {
                    ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                    player_bul ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                    ctplayerbullet_script.transform.position = pos + new Vector2(+0.0f, 0.0f);
                    ctplayerbullet_script.sendtype(8);
                    ctplayerbullet_script.sendang(0);
                    //稀散符上
                    ctplayerbullet_script.positionnoise(true, false, true, 8);

                    ctplayerbullet = SpawnPlayerBullet(playerbullet1);
                    ctplayerbullet_script = ctplayerbullet.GetComponent<player_bul>();
                    ctplayerbullet_script.transform.position = pos + new Vector2(+0.0f, 0.0f);
                    ctplayerbullet_script.sendtype(8);
                    ctplayerbullet_script.sendang(0);
                    //稀散符下
                    ctplayerbullet_script.positionnoise(true, false, true, 8);
                }
            }
            //BADGE END
        }
        else
        {
            //激光瞬间消失
            marsialaser1on = false;
        }

        // These counters drop once per call even when Z is not held, so a special attack lasts a
        // set number of shooting-enabled fixed steps.
        if (marisabadgespeicalattack12count > 0)
        {
            marisabadgespeicalattack12count--;
        }
        if(marisabadgespeicalattack3count > 0)
        {
            marisabadgespeicalattack3count--;
        }
    }

    /// <summary>
    /// Clones the prefab at the player's transform with no rotation, and callers then move the
    /// clone to their offset. A null prefab returns null.
    /// </summary>
    public GameObject SpawnPlayerBullet(GameObject bul)
    {
        if (bul != null)
        {
            return Instantiate(bul, this.transform.position, Quaternion.identity);
        }
        return null;
    }
}
