/*
 * Drives a Unity boss enemy one physics tick at a time. FixedUpdate turns the speed and heading
 * fields into a Rigidbody2D velocity, runs BossstatusUpdate's phase script, sends the current
 * pattern codes to two bulletspawn objects, updates the animator, animates the spell-card banner
 * and advances any pending straight-line glide. Callboss picks a script through activeway and
 * stamps callframe; every script then keys off updateframe (frames since that call), the phase
 * counter spellcard and its countdown remainframe. Each attack phase ends when remainframe or hp
 * drops below zero, clears bullets through ClearBulletPoint, and enters a 60-frame phase that
 * either sets up the next attack or runs the exit. Hits arrive through OnTriggerStay2D, which
 * lowers hp and reports score to GameLoadingControl.
 */
using UnityEngine;

using UnityEngine.UI;

using UnityEngine.SceneManagement;


public class bossObjectinfo : MonoBehaviour
{
    //--------------基础信息－与后端接口
    public int fullhp; //满血
    /// <summary>
    /// Lowered by OnTriggerStay2D; phase checks test hp &lt; 0, so a phase does not end at exactly
    /// 0.
    /// </summary>
    public int hp = 114;  //默认一个吉利数字
    /// <summary>
    /// Pattern code handed to bls.sendmethod on every FixedUpdate; each attack phase sets its own
    /// code and every phase change resets it to 0.
    /// </summary>
    private int sendnumber;//用于向后端发送关卡需求量
    //--------------基础信息 移动相关
    public float rate;
    public float acc;
    public float ang;
    public float angacc;
    private int enemytype;
    private float vx;
    private float vy;
    /// <summary>
    /// fcount at the last Callboss; updateframe is fcount minus this, so scripts can act on the Nth
    /// frame after the call.
    /// </summary>
    private int callframe;
    private int updateframe;
    /// <summary>
    /// Selects the script BossstatusUpdate runs: 0 hides the bar and name, 1 and 3 run a four-phase
    /// fight, 2 and 4 an eight-phase fight with dialogue. Scripts 1 and 3 set it back to 0 when
    /// their exit finishes.
    /// </summary>
    public int activeway;
    //对话相关颜色
    Color reimucolor = new Color(255 / 255f, 200 / 255f, 234/ 255f,1);
    Color cirnocolor = new Color(171 / 255f, 231 / 255f, 1f, 1);

    //--------------游戏系统
    public GameObject eventsys;
    /// <summary>
    /// Cached from eventsys in Start; provides the frame counter fcount, the practice and playerno
    /// flags, the miss and bomb flags, and the score, shooting and stage calls.
    /// </summary>
    GameLoadingControl gameLoadingControl;
    /// <summary>
    /// Only its imagelist is used here, as digit sprites indexed 0 to 9 for the countdown.
    /// </summary>
    Score_Control scorecontrol;
    //--------------枚举
    public GameObject[] enemyspawnpoint;
    /// <summary>
    /// Reused buffer for the velocity written to the Rigidbody2D each FixedUpdate.
    /// </summary>
    Vector2 veo;               //出生后移动向量
    //--------------子弹创建
    public bulletspawn bls;    //创建子弹
    /// <summary>
    /// Receives boss_bluepoint_type every FixedUpdate.
    /// </summary>
    public bulletspawn bls2; //创建子弹
    /// <summary>
    /// -2 for the first six frames of each 60-frame transition or exit phase (remainframe 60 down
    /// to 55), 0 otherwise.
    /// </summary>
    private int boss_bluepoint_type;
    //--------------
    private Rigidbody2D rb2D;//碰撞          
    //引用一个背景框
    GameObject leftbndpnt;
    /// <summary>
    /// With leftbndpnt it bounds the area where the boss can be hit: the left point gives the
    /// minimum x and maximum y, the right point the maximum x and minimum y.
    /// </summary>
    GameObject rightbndpnt;


    //-----------------HP血条---------------------

    public Image bosshp;  //拖血条

    /// <summary>
    /// Shown only while isattack is true; their sprites are the ones and tens digits of remainframe
    /// in whole seconds.
    /// </summary>
    public Image bosshpmod1; //时间一
    public Image bosshpmod10; //时间十

    public Text bossname;  //显示名字


    //----------------SPELLCARD-------------------
    public Text spellcardname; //符卡名称
    public Text spellcardinfo; //符卡信息 历史记录 bonus 分数 

    /// <summary>
    /// Name of the Animator integer parameter that FixedUpdate sets from bossanistate.
    /// </summary>
    public string bossani="bossani";
    Vector2 zerovector = new Vector2 (0, 0);
    /// <summary>
    /// Captured in Start; showspellcard snaps both banner texts back here while they are hidden, so
    /// each entry animation starts from the same spot.
    /// </summary>
    private Vector2 spellcardnameoriginalposition;
    private Vector2 spellcardinfooriginalposition;


    //-----------------Talking---judgement-----
    public GameObject bosstalkingslot;
    /// <summary>
    /// Shows the current dialogue line; its colour switches between reimucolor and cirnocolor per
    /// line.
    /// </summary>
    public Text bosstalkingtext;
    /// <summary>
    /// Dialogue step: 1 to 15 is the pre-fight talk, 100 and 101 the closing talk, and 0 means no
    /// dialogue. Steps advance on Z or held left Control; a value with no line just waits for more
    /// input.
    /// </summary>
    public int talkingnumb;
    /// <summary>
    /// Fade timer for the dialogue box: counts up from 1 during a fade-in that ends at 30, and from
    /// 60 during a fade-out that ends at 90; 0 holds the current alpha.
    /// </summary>
    public int talkingslotframe;	
    public GameObject actorleft;
    public GameObject actorright;

    //-----------------spell--------new---------
    public int spellcard;
    /// <summary>
    /// Only compared and logged in practice mode.
    /// </summary>
    public int breakupspellcard = -1;
    /// <summary>
    /// Practice-mode jump target: -1 disables it, -666 starts from phase 1 through the normal setup
    /// and is then changed to -667, and any other value is written into spellcard directly.
    /// </summary>
    public int startupspellcard = -1;
    /// <summary>
    /// Frames left in the current phase; decremented once per BossstatusUpdate while spellcard is
    /// nonzero, and a phase ends when it goes below 0.
    /// </summary>
    public int remainframe;
    /// <summary>
    /// While true the countdown digits show and the bar tracks hp / fullhp; while false the bar
    /// reads empty.
    /// </summary>
    public bool isattack;
    /// <summary>
    /// Drives the spell-card banner in showspellcard and the per-frame bonus drain.
    /// </summary>
    public bool isspellcard;
    /// <summary>
    /// Banner animation counter owned by showspellcard: counts up from 1 while a spell card runs
    /// and down from at most 60 after it ends.
    /// </summary>
    public int isspellcardcount;
    /// <summary>
    /// Starts at 1000000 on each spell card and drops by 100 per frame while isspellcard is true;
    /// paid through sendscore when the card ends if getspellcardbonus is still true.
    /// </summary>
    public int spellcardbonus;
    /// <summary>
    /// Cleared if the card times out or the player misses or bombs; once false, the card pays 0.
    /// </summary>
    public bool getspellcardbonus;
    public GameObject bossclearbulletpoint;
    ClearBulletPoint clearBulletPoint;


    //-----------------动画机-------------
    private Animator animator;
    /// <summary>
    /// 0 or 1, copied to the Animator parameter each FixedUpdate; other values leave the parameter
    /// unchanged.
    /// </summary>
    public int bossanistate;


    //-----------------出场及退场------------------
    private Vector2 startvector;
    private Vector2 endvector;
    private bool bossmoveneedtowork;
    private float bossmoveang;

    //-----------------特殊效果-
    public Sprite[] speicaleffectsprite;
    public ParticleSystem bossquit;
    /// <summary>
    /// Scale captured at remainframe 30 of the exit phase and restored after the swell-and-fade.
    /// </summary>
    private Vector2 originScale;
    /// <summary>
    /// Hit-flash particles: started on the first hit and stopped by FixedUpdate two ticks after the
    /// last one.
    /// </summary>
    public GameObject Gethitpart;
    // Start is called before the first frame update

    void Start()
    {
        // eventsys must carry GameLoadingControl and Score_Control, and bossclearbulletpoint a
        // ClearBulletPoint, because every FixedUpdate uses the cached components.
        rb2D = GetComponent<Rigidbody2D>();
        gameLoadingControl = eventsys.GetComponent<GameLoadingControl>();
        scorecontrol = eventsys.GetComponent<Score_Control>();
        animator = GetComponent<Animator>();

        //Boss symbol原中心位置
        spellcardnameoriginalposition = spellcardname.transform.position;
        spellcardinfooriginalposition = spellcardinfo.transform.position;

        //抹消弹幕
        clearBulletPoint = bossclearbulletpoint.GetComponent<ClearBulletPoint>();

        //初始化对话
        bosstalkingslot.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0);
        // The dialogue box starts fully transparent with no text; the talk sequence in
        // BossstatusUpdate fades it in.
        bosstalkingtext.text = "";

        //背景框
        leftbndpnt = GameObject.Find("Point_Leftbound");
        // Found by scene object name; OnTriggerStay2D reads both points on every contact, so the
        // scene needs objects with these names.
        rightbndpnt = GameObject.Find("Point_Rightbound");


        // Starts a glide toward spawn slot 13, so enemyspawnpoint needs at least 14 entries.
        // FixedUpdate carries the glide out one step per tick and holds rate at 0 until the boss
        // arrives.
        movingboss(enemyspawnpoint[13].transform.position, true, 0.1f);

        // The flash only runs while hits are landing.
        Gethitpart.GetComponent<ParticleSystem>().Stop();

        // Kept paused and empty until the exit phase plays it.
        bossquit.Pause();
        bossquit.Clear();
    }

    /// <summary>
    /// Each tick runs in this order: integrate movement into the velocity, run the phase script,
    /// recompute updateframe, push pattern codes to both bulletspawn objects, update the animator,
    /// animate the banner, advance any glide, and stop the hit flash if hits have paused.
    /// </summary>
    private void FixedUpdate()
    {
        // Speed can decelerate to zero but not below, so a negative acc never reverses direction.
        // For example, rate 5 with acc -0.06 is 0.02 after 83 ticks and is clamped to 0 on the
        // 84th.
        rate += acc;
        if (rate < 0)
        {
            rate = 0;
        }
        ang += angacc;
        // ang is measured in radians from +y toward +x: 0 moves up, π/2 moves right and π moves
        // down.
        vx = rate * Mathf.Sin(ang);
        vy = rate * Mathf.Cos(ang);
        veo.x = vx;
        veo.y = vy;
        rb2D.velocity = veo;

        //update
        BossstatusUpdate();
        // Computed after BossstatusUpdate, so the phase script sees the frame count from the
        // previous tick.
        updateframe = gameLoadingControl.fcount - callframe;
        bls.sendmethod(sendnumber);
        bls2.sendmethod(boss_bluepoint_type);
        if (bossanistate == 0)
        {
            animator.SetInteger(bossani, 0);
        }

        if (bossanistate == 1)
        {
            animator.SetInteger(bossani, 1);
        }
        showspellcard();

        //boss出场
        movingboss(zerovector, false, 0.1f);

       
        // The flash stops once two or more fcount ticks pass with no hit recorded by
        // OnTriggerStay2D.
        if ((gameLoadingControl.fcount-lastgettingattackcount)>= 2)
        {
            gettingattack = false;
            Gethitpart.GetComponent<ParticleSystem>().Stop();
        }
    }

    /// <summary>
    /// Sets the script and restarts updateframe from the current fcount; every script keys its
    /// frame-1 and frame-30 steps on that count.
    /// </summary>
    public void Callboss(int callway)
    {
        activeway = callway;
        callframe = gameLoadingControl.fcount;
    }

    /// <summary>
    /// Shared bookkeeping comes first: countdown, timer digits, bonus drain and practice jumps. The
    /// block for the current activeway follows. Within a block the phase checks run in ascending
    /// order, so when a phase ends and increments spellcard, the next phase's block runs in the
    /// same call.
    /// </summary>
    void BossstatusUpdate()
    {

        // Idle: hide the bar and the name.
        if (activeway == 0)
        {
            bosshp.enabled = false;
            bossname.enabled = false;
        }

        //1st动作
        if (spellcard != 0)
        {
            // With spellcard at 0 the countdown stops, so an idle boss keeps its last remainframe.
            remainframe--;

        }

        if (isattack == true)
        {
            bosshpmod1.enabled = true;
            bosshpmod10.enabled = true;
            // Converts frames to whole seconds and splits off the digits. For example, remainframe
            // 1199 is 19 seconds, giving mod1 9 and mod10 (19 - 9) / 10 = 1; 2400 gives 0 and 4.
            int mod1 = (remainframe / 60) % 10;
            int mod10 = ((remainframe / 60) % 100 - (remainframe / 60) % 10) / 10;
            if (mod10 > 9)
            {
                mod10 = 9;
            }
            bosshpmod1.sprite = scorecontrol.imagelist[mod1]; ;
            bosshpmod10.sprite = scorecontrol.imagelist[mod10]; ;
        }
        else
        {
            bosshpmod1.enabled = false;
            bosshpmod10.enabled = false;
        }

        if (isspellcard == true)
        {
            // For example, after 600 frames of a card the bonus reads 1000000 - 60000 = 940000.
            spellcardbonus -= 100;
        }
        // Rewritten every frame; the bonus shows 0 once it is lost.
        spellcardinfo.text = "——————————————————\n" + "Bonus  " + (getspellcardbonus ? spellcardbonus.ToString() : "0") + "   History 0 / 0    ";

        if (gameLoadingControl.practice)
        {
            // Only logs; it changes no state.
            if (spellcard == breakupspellcard && breakupspellcard != -1)
            {
                Debug.Log(spellcard + " end " + breakupspellcard);
                Debug.Log("熔断");
            }

            if (gameLoadingControl.practice)
            {
                // Runs only while spellcard is 0 or 1, or while a -666 request is pending, and
                // runs before the activeway blocks. With startupspellcard 2, an idle boss becomes
                // phase 2 with a 60-frame timer, and phase 2's own block then opens the spell
                // card. With -666, spellcard becomes -666, which the activeway block turns into
                // the normal phase 1 setup in the same call.
                if (spellcard == 1 || startupspellcard == -666 || spellcard==0)
                {

                    if (startupspellcard != -1)
                    {
                        if (startupspellcard != -667)
                        {
                            spellcard = startupspellcard;
                        }
                        // A jump to any phase other than 1 first clears bullets and applies the
                        // values a transition phase uses: nothing attacking, code 0, a large hp
                        // and a 60-frame timer.
                        if ((startupspellcard != 1) && (startupspellcard != -666) && (startupspellcard != -667))
                        {

                            clearBulletPoint.createClearBulletCircle(transform.position, 4);
                            isattack = false;
                            isspellcard = false;
                            sendnumber = 0;
                            hp = fullhp = 11451419;
                            remainframe = 60;
                        }
                        // Marks the request as consumed, so later passes through this block skip
                        // the assignment to spellcard.
                        if (startupspellcard == -666)
                        {
                            startupspellcard = -667;
                        }
                        Debug.Log("开始");

                    }
                }
            }
        }

        // Four-phase fight: entry, non-spell phase 1, transition phase 2, spell card phase 3 and
        // exit phase 4.
        if (activeway == 3)
        {
            //init

            //基础血条
            if (updateframe == 1)
            {
                bosshp.enabled = true;
                bossname.enabled = true;
                bossname.text = "Cirno";
            }
            // The bar grows over the first 30 frames; 30 × 0.0333333335 is about 1.
            if (updateframe <= 30)
            {
                bosshp.fillAmount = updateframe * 0.0333333335f;
            }
            else
            {
                if (isattack == true)
                {
                    bosshp.fillAmount = ((float)hp) / ((float)fullhp);
                }
                else
                {
                    bosshp.fillAmount = 0;
                }

            }

            //出场
            if (updateframe == 1)
            {
                // Entry at frame 1: teleport to slot 6, head toward slot 8, and clear bullets
                // around the new position.
                Vector2 pos = enemyspawnpoint[6].transform.position;
                transform.position = pos;
                rate = 5;
                ang = Returnangle(transform.position, enemyspawnpoint[8].transform.position);
                // Starts at speed 5 and decelerates by 0.06 per tick, stopping after 84 ticks when
                // FixedUpdate clamps rate at 0.
                acc = -0.0600f;
                bossanistate = 1;

                //出场抹消弹幕
                clearBulletPoint.createClearBulletCircle(transform.position, 3);



            }
            // The entry ends at frame 30, and the -666 request makes the phase 1 setup below run
            // in this same call.
            if (updateframe == 30)
            {
                //移动结束;
                bossanistate = 0;
                spellcard = -666;
                spellcardbonus = 0;

            }

            //战斗
            if (spellcard == -666)
            {
                // The 2400-frame timer shows 40 on the countdown digits.
                bossanistate = 0;
                spellcard = 1;
                hp = fullhp = 28000;
                remainframe = 2400;
                spellcardbonus = 0;
                Debug.Log("切入1非");
            }

            if (spellcard == 1)
            {
                isattack = true;
                isspellcard = false;
                sendnumber = 1010;
                // Either the timer running out or the health going below 0 ends the non-spell
                // phase.
                if (remainframe < 0 || hp < 0)
                {
                    //抹消所有弹幕
                    clearBulletPoint.createClearBulletCircle(transform.position, 4);

                    //转换下一阶段
                    isattack = false;
                    isspellcard = false;
                    sendnumber = 0;
                    spellcard++;
                    // Phase 2 ends on remainframe < 0 or hp < 0, so with this refill it ends on
                    // its 60-frame timer unless 11451419 damage lands first.
                    hp = fullhp = 11451419;
                    remainframe = 60;

                }
            }
            if (spellcard == 2)
            {

                // remainframe is 60 when this phase is entered, so the -2 code covers 60 down to
                // 55, six frames.
                if (remainframe >= 60 - 5)
                {
                    boss_bluepoint_type = -2;
                }
                else
                {
                    boss_bluepoint_type = 0;
                }

                bossanistate = 0;
                if (remainframe < 0 || hp < 0)
                {
                    // Spell card setup: raises isspellcard, which starts the banner in
                    // showspellcard and the bonus drain.
                    isattack = true;
                    isspellcard = true;
                    spellcardname.text = "冻符「Dry Ice」";
                    // The card name depends on playerno, and so does the pattern code in phase 3.
                    if (gameLoadingControl.playerno == 1)
                    {
                        spellcardname.text = "冻符「Frozen Comet」";
                    }


                    sendnumber = 0;
                    spellcard++;
                    hp = fullhp = 35000 ;
                    // 1200 frames show as 20 on the countdown digits.
                    remainframe = 60 * 20;
                    spellcardbonus = 1000000;
                    getspellcardbonus = true;
                }
            }

            if (spellcard == 3)
            {
                bossanistate = 1;
                if (gameLoadingControl.playerno == 1)
                {
                    // With playerno 1 this card sends code 1017; with any other playerno it sends
                    // 1011.
                    sendnumber = 1017;
                }
                else
                {
                    sendnumber = 1011;
                }

                // Checked every frame of the card, so a single miss or bomb at any point forfeits
                // the bonus.
                if (remainframe < 0 || gameLoadingControl.ismissPLYCTR || gameLoadingControl.isbombPLYCTR)
                {
                    getspellcardbonus = false;
                }

                if (remainframe < 0 || hp < 0)
                {

                    // A timed-out or forfeited card pays 0 through the sendscore call below.
                    if (getspellcardbonus == false)
                    {
                        spellcardbonus = 0;
                    }

                    if (getspellcardbonus == true)
                    {
                        showGetspellcardbonusImage();
                    }



                    // Sent whether or not the bonus was kept; spellcardbonus is 0 in the lost
                    // case.
                    gameLoadingControl.sendscore(spellcardbonus);

                    //抹消所有弹幕
                    clearBulletPoint.createClearBulletCircle(transform.position, 4);

                    //转换下一阶段
                    isattack = false;
                    isspellcard = false;
                    sendnumber = 0;
                    spellcard++;
                    hp = fullhp = 11451419;

                    remainframe = 60;
                }
            }


            if (spellcard == 4)
            {
                if (remainframe >= 60 - 5)
                {
                    boss_bluepoint_type = -2;
                }
                else
                {
                    boss_bluepoint_type = 0;
                }
                // remainframe was set to 60 on entry and is 59 one call later, so this runs once,
                // one frame into the exit.
                if (remainframe == 59)
                {
                    isattack = false;
                    isspellcard = false;
                    bosshp.enabled = false;
                    bossname.enabled = false;
                    sendnumber = 0;
                }


                // Leave toward slot 7 while speeding up; rate 5 plus 0.06 per tick reaches 10
                // after about 84 ticks.
                if (remainframe == 0)
                {
                    rate = 5;
                    ang = Returnangle(transform.position, enemyspawnpoint[7].transform.position);
                    acc = 0.0600f;
                }
                // Once rate reaches 10 the boss stops, and the script hands control back.
                if (rate >= 10)
                {
                    acc = 0;
                    rate = 0;
                    //try to reset the condition


                    activeway = 0;
                    // Back to idle: with spellcard 0 the countdown stops, and activeway 0 hides
                    // the bar and name on the next call.
                    spellcard = 0;
                }
            }
        }

        // The same four-phase script as activeway 3, with bullet codes 1000, 1001 and 1007
        // instead.
        if (activeway == 1)
        {
            //init

            //基础血条
            if (updateframe == 1)
            {
                bosshp.enabled = true;
                bossname.enabled = true;
                bossname.text = "Cirno";
            }
            if (updateframe <= 30)
            {
                bosshp.fillAmount = updateframe * 0.0333333335f;
            }
            else
            {
                if (isattack == true)
                {
                    bosshp.fillAmount = ((float)hp) / ((float)fullhp);
                }
                else
                {
                    bosshp.fillAmount = 0;
                }

            }

            //出场
            if (updateframe == 1)
            {
                Vector2 pos = enemyspawnpoint[6].transform.position;
                transform.position = pos;
                rate = 5;
                ang = Returnangle(transform.position, enemyspawnpoint[8].transform.position);
                acc = -0.0600f;
                bossanistate = 1;

                //出场抹消弹幕
                clearBulletPoint.createClearBulletCircle(transform.position, 3);



            }
            if (updateframe == 30)
            {
                //移动结束;
                bossanistate = 0;
            }

            if (updateframe == 30)
            {

                spellcard = -666;
                spellcardbonus = 0;
            }

            //战斗
            if (spellcard == -666)
            {
                bossanistate = 0;
                spellcard = 1;
                hp = fullhp = 28000;
                remainframe = 2400;
                spellcardbonus = 0;
                Debug.Log("切入1非");
            }

            if (spellcard == 1)
            {
                isattack = true;
                isspellcard = false;
                sendnumber = 1000;
                if (remainframe < 0 || hp < 0)
                {
                    //抹消所有弹幕
                    clearBulletPoint.createClearBulletCircle(transform.position, 4);

                    //转换下一阶段
                    isattack = false;
                    isspellcard = false;
                    sendnumber = 0;
                    spellcard++;
                    hp = fullhp = 11451419;
                    remainframe = 60;

                }
            }
            if (spellcard == 2)
            {

                if (remainframe >= 60 - 5)
                {
                    boss_bluepoint_type = -2;
                }
                else
                {
                    boss_bluepoint_type = 0;
                }

                bossanistate = 0;
                if (remainframe < 0 || hp < 0)
                {
                    isattack = true;
                    isspellcard = true;
                    spellcardname.text = "冻符「Dry Ice」";
                    if (gameLoadingControl.playerno == 1)
                    {
                        spellcardname.text = "冻符「Frozen Comet」";
                    }


                    sendnumber = 0;
                    spellcard++;
                    hp = fullhp = 35000 ;
                    remainframe = 60 * 20;
                    spellcardbonus = 1000000;
                    getspellcardbonus = true;
                }
            }

            if (spellcard == 3)
            {
                bossanistate = 1;
                if (gameLoadingControl.playerno == 1)
                {
                    sendnumber = 1007;
                }
                else
                {
                    sendnumber = 1001;
                }

                if (remainframe < 0 || gameLoadingControl.ismissPLYCTR || gameLoadingControl.isbombPLYCTR)
                {
                    getspellcardbonus = false;
                }

                if (remainframe < 0 || hp < 0)
                {

                    if (getspellcardbonus == false)
                    {
                        spellcardbonus = 0;
                    }

                    if (getspellcardbonus == true)
                    {
                        showGetspellcardbonusImage();
                    }



                    gameLoadingControl.sendscore(spellcardbonus);

                    //抹消所有弹幕
                    clearBulletPoint.createClearBulletCircle(transform.position, 4);

                    //转换下一阶段
                    isattack = false;
                    isspellcard = false;
                    sendnumber = 0;
                    spellcard++;
                    hp = fullhp = 11451419;

                    remainframe = 60;
                }
            }


            if (spellcard == 4)
            {
                if (remainframe >= 60 - 5)
                {
                    boss_bluepoint_type = -2;
                }
                else
                {
                    boss_bluepoint_type = 0;
                }
                if (remainframe == 59)
                {
                    isattack = false;
                    isspellcard = false;
                    bosshp.enabled = false;
                    bossname.enabled = false;
                    sendnumber = 0;
                }


                if (remainframe == 0)
                {
                    rate = 5;
                    ang = Returnangle(transform.position, enemyspawnpoint[7].transform.position);
                    acc = 0.0600f;
                }
                if (rate >= 10)
                {
                    acc = 0;
                    rate = 0;
                    //try to reset the condition


                    activeway = 0;
                    spellcard = 0;
                }
            }
        }

        // Setup shared by both eight-phase scripts: the bar and name at frame 1, the dialogue box
        // fades and lines, and the bar fill. This runs before the activeway 2 and 4 blocks in each
        // call.
        if (activeway == 2 || activeway == 4)
        {

            //基础血条
            if (updateframe == 1)
            {
                bosshp.enabled = true;
                bossname.enabled = true;
                bossname.text = "Cirno";
                bosshp.fillAmount = 0;
            }

            // spellcard 8 reaches remainframe 0 sixty frames into the exit phase. The bar and name
            // go and, outside practice, the closing dialogue starts at step 100.
            if (spellcard == 8 && remainframe == 0)
            {
                bosshp.enabled = false;
                bossname.enabled = false;
                bossname.text = "";
                bosshp.fillAmount = 0;

                if (!gameLoadingControl.practice)
                {
                    talkingnumb = 100;
                    talkingslotframe = 1;
                }

            }
            //无交战对话，开始刷弹
            if (updateframe == 30)
            {


                bossanistate = 0;



                // Outside practice, frame 30 opens the pre-fight dialogue and fades the box in. In
                // practice no dialogue runs.
                if (!gameLoadingControl.practice)
                {
                    //phase0进入countertable，phase10aka phase100进入局尾对话
                    talkingnumb = 1;
                    talkingslotframe = 1;
                }


            }

            //Talking
            if (talkingslotframe != 0)
            {
                // Advanced before the range checks below, so a box set to 1 first draws at 2 and
                // one set to 60 first draws at 61.
                talkingslotframe++;
            }
            // Fade-in: alpha rises linearly to 0.3921569 at frame 30, and the timer then drops to
            // 0 so the alpha holds.
            if (talkingslotframe >= 1 && talkingslotframe <= 30)
            {
                bosstalkingslot.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.3921569f * (float)talkingslotframe / 30f);
                if (talkingslotframe == 30)
                {
                    talkingslotframe = 0;
                }
            }
            // Fade-out mirrors the fade-in; at 61 the alpha is 29/30 of the maximum and at 90 it
            // is 0.
            if (talkingslotframe >= 1 + 59 && talkingslotframe <= 30 + 60)
            {
                bosstalkingslot.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.3921569f * (float)(30 + 60 - talkingslotframe) / 30f);
                if (talkingslotframe == 30 + 60)
                {
                    talkingslotframe = 0;
                }
            }
            // Each step writes its line every frame while that step is current; steps with no
            // matching line show nothing new.
            if (talkingnumb != 0 && !gameLoadingControl.practice)
            {
                if (talkingnumb == 1)
                {
                    // The player cannot shoot during the pre-fight talk until step 15.
                    gameLoadingControl.canshoot = false;
                    bosstalkingtext.text = "抢走我的BADGE的人，就是你吗？";
                    bosstalkingtext.color = cirnocolor;
                }
                if (talkingnumb == 2)
                {
                    bosstalkingtext.text = "BADGE？ 是说这些妖精们掉下来的";
                    bosstalkingtext.color = reimucolor;
                }
                if (talkingnumb == 3)
                {
                    bosstalkingtext.text = "很像一元硬币的东西呢";
                    bosstalkingtext.color = reimucolor;
                }
                if (talkingnumb == 4)
                {
                    bosstalkingtext.text = "只要把它们冻成一串";
                    bosstalkingtext.color = cirnocolor;
                }
                if (talkingnumb == 5)
                {
                    bosstalkingtext.text = "那就是威力十足的冰锥弹幕了";
                    bosstalkingtext.color = cirnocolor;
                }
                if (talkingnumb == 6)
                {
                    bosstalkingtext.text = "在此地停留的冰之妖精";
                    bosstalkingtext.color = reimucolor;
                }
                if (talkingnumb == 7)
                {
                    bosstalkingtext.text = "你和这些BADGE有关吗？";
                    bosstalkingtext.color = reimucolor;
                }
                if (talkingnumb == 8)
                {
                    bosstalkingtext.text = "…当然，笨蛋是肯定做不出这些事的吧";
                    bosstalkingtext.color = reimucolor;
                }
                if (talkingnumb == 9)
                {
                    bosstalkingtext.text = "你手上的BADGE 好漂亮啊";
                    bosstalkingtext.color = cirnocolor;
                }
                if (talkingnumb == 10)
                {
                    bosstalkingtext.text = "把它们交出来做成冰锥弹幕的话…";
                    bosstalkingtext.color = cirnocolor;
                }
                if (talkingnumb == 11)
                {
                    bosstalkingtext.text = "真是个脑子里只有弹幕的笨蛋";
                    bosstalkingtext.color = reimucolor;
                }
                if (talkingnumb == 12)
                {
                    bosstalkingtext.text = "本以为能见到元凶";
                    bosstalkingtext.color = reimucolor;
                }
                if (talkingnumb == 13)
                {
                    bosstalkingtext.text = "没想到捅了妖精的窝";
                    bosstalkingtext.color = reimucolor;

                }
                if (talkingnumb == 14)
                {
                    bosstalkingtext.text = "和你的BADGE一起消失吧！";
                    bosstalkingtext.color = reimucolor;
                    // The step pins the fade timer at 60 every frame, so the box sits at 29/30 of
                    // full alpha until the player advances. The fade-out then completes.
                    talkingslotframe = 60;
                }
                if (talkingnumb == 15)
                {
                    gameLoadingControl.canshoot = true;
                    //开始
                    bosstalkingtext.text = "";

                    // Each frame at step 15 sets -666 again. The battle-start block in the
                    // activeway 2 or 4 section moves talkingnumb to 16 in the same call, so this
                    // takes effect once.
                    spellcard = -666;
                }


                if (talkingnumb == 100)
                {
                    gameLoadingControl.canshoot = false;
                    bosstalkingtext.text = "笨蛋变大了反而更好当靶子了呢";
                    bosstalkingtext.color = reimucolor;
                    // As with step 14, the box is held at the start of its fade-out while this
                    // line waits for input.
                    talkingslotframe = 60;
                }
                if (talkingnumb == 101)
                {
                    gameLoadingControl.canshoot = true;
                    bosstalkingtext.text = "";
                    // Moves the game on to the next stage after the closing line.
                    gameLoadingControl.nextstage(true);
                    // Stepping to 102 keeps nextstage from being called again on later frames.
                    talkingnumb++;
                }

                //Judgement
                if (Input.GetKeyDown(KeyCode.Z))
                {
                    // One press advances one step.
                    talkingnumb++;
                }
                if (Input.GetKey(KeyCode.LeftControl))
                {
                    // Holding left Control advances one step whenever fcount is a multiple of 15,
                    // four steps per 60 frames.
                    if ((gameLoadingControl.fcount % 15) == 0)
                    {
                        talkingnumb++;
                    }
                }

            }



            //spell card hp
            if (spellcard == 1)
            {

                // During the first 30 frames of phase 1 (remainframe 2400 to 2370) the bar fills
                // from 0. For example, at 2385 it is 15 × 0.0333 = 0.5.
                if (remainframe >= 2400 - 30)
                {
                    bosshp.fillAmount = (2400 - remainframe) * 0.0333333335f;
                }
                else
                {
                    if (isattack == true)
                    {
                        bosshp.fillAmount = ((float)hp) / ((float)fullhp);
                    }
                    else
                    {
                        bosshp.fillAmount = 0;
                    }

                }

            }
            else
            {
                if (isattack == true)
                {
                    bosshp.fillAmount = ((float)hp) / ((float)fullhp);
                }
                else
                {
                    bosshp.fillAmount = 0;
                }
            }
        }


        // Eight-phase fight that opens with dialogue: non-spell phase 1 (code 1002), spell card 3
        // (1003), non-spell 5 (1005) and spell card 7 (1006), with 60-frame transitions at 2, 4
        // and 6 and the exit at 8.
        if (activeway == 2)
        {
            //剧情

            if (updateframe == 1)
            {
                //背对着走回来
                setbossposition(GameObject.Find("ES_Point7").transform.position);
                // The boss is placed at scene object ES_Point7 and glides to slot 8. While the
                // glide runs, movingboss zeroes rate and ang each tick.
                movingboss(enemyspawnpoint[8].transform.position, true, 0.1f);
                ang = Returnangle(transform.position, enemyspawnpoint[8].transform.position);
                //出场抹消弹幕
                clearBulletPoint.createClearBulletCircle(transform.position, 3);

            }


            if (spellcard == -666)
            {

                bossanistate = 0;

                spellcard = 1;
                hp = fullhp = 28000;
                remainframe = 2400;
                spellcardbonus = 0;
                // Moves the dialogue past step 15, so the talk block stops sending -666.
                if (!gameLoadingControl.practice)
                {
                    //phase1进入战斗
                    talkingnumb++;
                }

                Debug.Log("切入1非");
            }

            if (spellcard == 1)
            {
                isattack = true;
                isspellcard = false;
                sendnumber = 1002;
                if (remainframe < 0 || hp < 0)
                {
                    //抹消所有弹幕
                    clearBulletPoint.createClearBulletCircle(transform.position, 4);

                    //转换下一阶段
                    isattack = false;
                    isspellcard = false;
                    sendnumber = 0;
                    spellcard++;
                    hp = fullhp = 11451419;
                    remainframe = 60;
                    // Each transition glides back to slot 8, so every phase starts from the same
                    // spot.
                    movingboss(enemyspawnpoint[8].transform.position, true, 0.1f);

                }
            }
            if (spellcard == 2)
            {

                if (remainframe >= 60 - 5)
                {
                    boss_bluepoint_type = -2;
                }
                else
                {
                    boss_bluepoint_type = 0;
                }

                bossanistate = 0;
                // In this script the transition phases end only on the timer.
                if (remainframe < 0)
                {
                    isattack = true;
                    isspellcard = true;
                    spellcardname.text = "「Cirno的完美算数教室」";

                    sendnumber = 0;
                    spellcard++;
                    hp = fullhp = 45000;


                    remainframe = 2400;
                    spellcardbonus = 1000000;
                    getspellcardbonus = true;
                }
            }

            if (spellcard == 3)
            {
                bossanistate = 1;
                sendnumber = 1003;

                if (remainframe < 0 || gameLoadingControl.ismissPLYCTR || gameLoadingControl.isbombPLYCTR)
                {
                    getspellcardbonus = false;
                }

                if (remainframe < 0 || hp < 0)
                {

                    if (getspellcardbonus == false)
                    {
                        spellcardbonus = 0;
                    }

                    if (getspellcardbonus == true)
                    {
                        showGetspellcardbonusImage();
                    }



                    gameLoadingControl.sendscore(spellcardbonus);

                    //抹消所有弹幕
                    clearBulletPoint.createClearBulletCircle(transform.position, 4);

                    //转换下一阶段
                    isattack = false;
                    isspellcard = false;
                    sendnumber = 0;
                    spellcard++;
                    hp = fullhp = 11451419;

                    remainframe = 60;
                    movingboss(enemyspawnpoint[8].transform.position, true, 0.1f);
                }
            }

            if (spellcard == 4)
            {
                if (remainframe >= 60 - 5)
                {
                    boss_bluepoint_type = -2;
                }
                else
                {
                    boss_bluepoint_type = 0;
                }
                bossanistate = 0;
                // Leads into a second non-spell phase, with the card name cleared and the bonus
                // off.
                if (remainframe < 0)
                {
                    isattack = true;
                    isspellcard = false;
                    spellcardname.text = "";
                    sendnumber = 0;
                    spellcard++;
                    hp = fullhp = 35000;
                    remainframe = 2400;
                    spellcardbonus = 0;
                    getspellcardbonus = false;
                }
            }

            if (spellcard == 5)
            {
                isattack = true;
                isspellcard = false;
                sendnumber = 1005;
                if (remainframe < 0 || hp < 0)
                {
                    //抹消所有弹幕
                    clearBulletPoint.createClearBulletCircle(transform.position, 4);

                    //转换下一阶段
                    isattack = false;
                    isspellcard = false;
                    sendnumber = 0;
                    spellcard++;
                    hp = fullhp = 11451419;
                    remainframe = 60;
                    movingboss(enemyspawnpoint[8].transform.position, true, 0.1f);

                }
            }
            if (spellcard == 6)
            {

                if (remainframe >= 60 - 5)
                {
                    boss_bluepoint_type = -2;
                }
                else
                {
                    boss_bluepoint_type = 0;
                }

                bossanistate = 0;
                if (remainframe < 0)
                {
                    isattack = true;
                    isspellcard = true;
                    spellcardname.text = "雪符「Speed Up Cirno Rush!」";

                    sendnumber = 0;
                    spellcard++;
                    hp = fullhp = 20500 + 4500;
                    remainframe = 2400;
                    spellcardbonus = 1000000;
                    getspellcardbonus = true;
                }
            }

            // This phase sets neither isattack nor bossanistate; it keeps isattack true and
            // bossanistate 0 from phase 6's setup.
            if (spellcard == 7)
            {
                sendnumber = 1006;

                if (remainframe < 0 || gameLoadingControl.ismissPLYCTR || gameLoadingControl.isbombPLYCTR)
                {
                    getspellcardbonus = false;
                }

                if (remainframe < 0 || hp < 0)
                {

                    if (getspellcardbonus == false)
                    {
                        spellcardbonus = 0;
                    }

                    if (getspellcardbonus == true)
                    {
                        showGetspellcardbonusImage();
                    }



                    gameLoadingControl.sendscore(spellcardbonus);

                    //抹消所有弹幕
                    clearBulletPoint.createClearBulletCircle(transform.position, 4);

                    //转换下一阶段
                    isattack = false;
                    isspellcard = false;
                    sendnumber = 0;
                    spellcard++;
                    hp = fullhp = 11451419;
                    remainframe = 60;
                    movingboss(enemyspawnpoint[8].transform.position, true, 0.002f);
                }
            }

            // Exit phase: particles, a swell-and-fade, then a move off to ES_Point16.
            if (spellcard == 8)
            {
                if (remainframe >= 60 - 5)
                {
                    boss_bluepoint_type = -2;
                }
                else
                {
                    boss_bluepoint_type = 0;
                }
                // The bossquit particles play from remainframe 50 and stop at 30.
                if (remainframe == 30 + 20)
                {
                    bossquit.Play();
                }
                // The scale is captured here so the swell below multiplies from the pre-exit size.
                if (remainframe == 30)
                {
                    originScale = transform.localScale;
                    bossanistate = 0;
                    bossquit.Stop();
                }

                // The swell-and-fade lasts 30 frames. scale = 1 - remainframe / 15 grows as
                // remainframe goes negative: -1 gives 1.067, -15 gives 2 and -30 gives 3.
                if (remainframe < 0 && remainframe >= -30)
                {
                    var scale = 1f - ((float)remainframe) / 15f;
                    transform.localScale = new Vector2(scale * originScale.x, scale * originScale.y);
                    // Alpha is 1 - scale / 2, so it is about 0.47 on the first frame and 0 at
                    // remainframe -15, going negative after that.
                    GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f - scale / 2);
                }


                // One frame after the fade, the boss moves to scene object ES_Point16 with its
                // scale and colour restored; spellcard stays 8 and remainframe keeps falling.
                if (remainframe == -31)
                {
                    transform.position = GameObject.Find("ES_Point16").transform.position;
                    transform.localScale = originScale;
                    GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                }



            }


        }



        // The same eight-phase fight as activeway 2, with codes 1012, 1013, 1015 and 1016.
        if (activeway == 4)
        {
            //剧情

            if (updateframe == 1)
            {
                //背对着走回来
                setbossposition(GameObject.Find("ES_Point7").transform.position);
                movingboss(enemyspawnpoint[8].transform.position, true, 0.1f);
                ang = Returnangle(transform.position, enemyspawnpoint[8].transform.position);
                //出场抹消弹幕
                clearBulletPoint.createClearBulletCircle(transform.position, 3);

            }


            if (spellcard == -666)
            {

                bossanistate = 0;

                spellcard = 1;
                hp = fullhp = 28000;
                remainframe = 2400;
                spellcardbonus = 0;
                // Moves the dialogue past step 15, as in activeway 2.
                if (!gameLoadingControl.practice)
                {
                    //phase10进入战斗
                    talkingnumb++;
                }

            }

            if (spellcard == 1)
            {
                isattack = true;
                isspellcard = false;
                sendnumber = 1012;
                if (remainframe < 0 || hp < 0)
                {
                    //抹消所有弹幕
                    clearBulletPoint.createClearBulletCircle(transform.position, 4);

                    //转换下一阶段
                    isattack = false;
                    isspellcard = false;
                    sendnumber = 0;
                    spellcard++;
                    hp = fullhp = 11451419;
                    remainframe = 60;
                    movingboss(enemyspawnpoint[8].transform.position, true, 0.1f);

                }
            }
            if (spellcard == 2)
            {

                if (remainframe >= 60 - 5)
                {
                    boss_bluepoint_type = -2;
                }
                else
                {
                    boss_bluepoint_type = 0;
                }

                bossanistate = 0;
                // Unlike activeway 2, the transition phases here also end on hp < 0, although the
                // large refill makes the timer the usual end.
                if (remainframe < 0 || hp < 0)
                {
                    isattack = true;
                    isspellcard = true;
                    spellcardname.text = "「Cirno的完美算数教室」";

                    sendnumber = 0;
                    spellcard++;
                    hp = fullhp = 45000;


                    remainframe = 2400;
                    spellcardbonus = 1000000;
                    getspellcardbonus = true;
                }
            }

            if (spellcard == 3)
            {
                bossanistate = 1;
                sendnumber = 1013;

                if (remainframe < 0 || gameLoadingControl.ismissPLYCTR || gameLoadingControl.isbombPLYCTR)
                {
                    getspellcardbonus = false;
                }

                if (remainframe < 0 || hp < 0)
                {

                    if (getspellcardbonus == false)
                    {
                        spellcardbonus = 0;
                    }

                    if (getspellcardbonus == true)
                    {
                        showGetspellcardbonusImage();
                    }



                    gameLoadingControl.sendscore(spellcardbonus);

                    //抹消所有弹幕
                    clearBulletPoint.createClearBulletCircle(transform.position, 4);

                    //转换下一阶段
                    isattack = false;
                    isspellcard = false;
                    sendnumber = 0;
                    spellcard++;
                    hp = fullhp = 11451419;

                    remainframe = 60;
                    movingboss(enemyspawnpoint[8].transform.position, true, 0.1f);
                }
            }

            if (spellcard == 4)
            {
                if (remainframe >= 60 - 5)
                {
                    boss_bluepoint_type = -2;
                }
                else
                {
                    boss_bluepoint_type = 0;
                }
                bossanistate = 0;
                if (remainframe < 0 || hp < 0)
                {
                    isattack = true;
                    isspellcard = false;
                    spellcardname.text = "";
                    sendnumber = 0;
                    spellcard++;
                    hp = fullhp = 35000;
                    remainframe = 2400;
                    spellcardbonus = 0;
                    getspellcardbonus = false;
                }
            }

            if (spellcard == 5)
            {
                isattack = true;
                isspellcard = false;
                sendnumber = 1015;
                if (remainframe < 0 || hp < 0)
                {
                    //抹消所有弹幕
                    clearBulletPoint.createClearBulletCircle(transform.position, 4);

                    //转换下一阶段
                    isattack = false;
                    isspellcard = false;
                    sendnumber = 0;
                    spellcard++;
                    hp = fullhp = 11451419;
                    remainframe = 60;
                    movingboss(enemyspawnpoint[8].transform.position, true, 0.1f);

                }
            }
            if (spellcard == 6)
            {

                if (remainframe >= 60 - 5)
                {
                    boss_bluepoint_type = -2;
                }
                else
                {
                    boss_bluepoint_type = 0;
                }

                bossanistate = 0;
                if (remainframe < 0 || hp < 0)
                {
                    isattack = true;
                    isspellcard = true;
                    spellcardname.text = "雪符「Speed Up Cirno Rush!」";

                    sendnumber = 0;
                    spellcard++;
                    hp = fullhp = 25000;
                    remainframe = 2400;
                    spellcardbonus = 1000000;
                    getspellcardbonus = true;
                }
            }

            if (spellcard == 7)
            {
                sendnumber = 1016;

                if (remainframe < 0 || gameLoadingControl.ismissPLYCTR || gameLoadingControl.isbombPLYCTR)
                {
                    getspellcardbonus = false;
                }

                if (remainframe < 0 || hp < 0)
                {

                    if (getspellcardbonus == false)
                    {
                        spellcardbonus = 0;
                    }

                    if (getspellcardbonus == true)
                    {
                        showGetspellcardbonusImage();
                    }



                    gameLoadingControl.sendscore(spellcardbonus);

                    //抹消所有弹幕
                    clearBulletPoint.createClearBulletCircle(transform.position, 4);

                    //转换下一阶段
                    isattack = false;
                    isspellcard = false;
                    sendnumber = 0;
                    spellcard++;
                    hp = fullhp = 11451419;
                    remainframe = 60;
                    movingboss(enemyspawnpoint[8].transform.position, true, 0.002f);
                }
            }

            if (spellcard == 8)
            {

                if (remainframe >= 60 - 5)
                {
                    boss_bluepoint_type = -2;
                }
                else
                {
                    boss_bluepoint_type = 0;
                }
                if (remainframe == 30 + 20)
                {
                    bossquit.Play();
                }
                if (remainframe == 30)
                {
                    originScale = transform.localScale;
                    bossanistate = 0;
                    bossquit.Stop();
                }

                if (remainframe < 0 && remainframe >= -30)
                {
                    var scale = 1f - ((float)remainframe) / 15f;
                    transform.localScale = new Vector2(scale * originScale.x, scale * originScale.y);
                    GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f - scale / 2);
                }


                if (remainframe == -31)
                {
                    transform.position = GameObject.Find("ES_Point16").transform.position;
                    transform.localScale = originScale;
                    GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                }




            }

        }



    }

    void showGetspellcardbonusImage()
    {

    }


    /// <summary>
    /// Starts a glide when call is true: it records the target and the angle but does not move that
    /// call. When call is false and a glide is pending, it moves one step toward the target. spd
    /// sets the step length of each stepping call.
    /// </summary>
    public void movingboss(Vector2 endpos, bool call = false, float spd = 0.1f)
    {
        startvector.x = transform.position.x;
        startvector.y = transform.position.y;

        if (call)
        {
            endvector = endpos;
            bossmoveneedtowork = true;
            // Only the absolute sine and cosine of this angle are used below, so the direction
            // GetAngle measures does not matter here.
            bossmoveang = GetAngle(endpos);

        }

        // These split each step between the axes. For example, from (0,0) to (3,4) the fractions
        // are 0.6 and 0.8, so a 0.1 step adds 0.06 to x and 0.08 to y and both axes arrive
        // together after about 50 ticks.
        float movex = Mathf.Abs(Mathf.Sin(bossmoveang));
        float movey = Mathf.Abs(Mathf.Cos(bossmoveang));

        if (call == false && bossmoveneedtowork)
        {
            // While a glide is pending, velocity-driven motion is cancelled every tick, including
            // any rate, acc or ang a phase set earlier in the same tick.
            rate = 0;
            acc = 0;
            angacc = 0;
            ang = 0;
            // Each axis steps toward the target and snaps to it when the step would reach or pass
            // it. The snap check runs after the step, so an axis can step and then snap in the
            // same call.
            if (startvector.x < endvector.x && startvector.x + spd * movex < endvector.x) { startvector.x += spd * movex; }
            if (startvector.x < endvector.x && startvector.x + spd * movex >= endvector.x) { startvector.x = endvector.x; }
            if (startvector.x > endvector.x && startvector.x - spd * movex > endvector.x) { startvector.x -= spd * movex; }
            if (startvector.x > endvector.x && startvector.x - spd * movex <= endvector.x) { startvector.x = endvector.x; }
            if (startvector.y < endvector.y && startvector.y + spd * movey < endvector.y) { startvector.y += spd * movey; }
            if (startvector.y < endvector.y && startvector.y + spd * movey >= endvector.y) { startvector.y = endvector.y; }
            if (startvector.y > endvector.y && startvector.y - spd * movey > endvector.y) { startvector.y -= spd * movey; }
            if (startvector.y > endvector.y && startvector.y - spd * movey <= endvector.y) { startvector.y = endvector.y; }
            // The glide ends only when both axes equal the target exactly, which the snaps
            // guarantee.
            if (startvector.y == endvector.y && startvector.x == endvector.x) { bossmoveneedtowork = false; }

            // startvector is reread from the transform on every call, so a teleport during a glide
            // makes it continue from the new spot.
            transform.position = startvector;
        }

    }

    /// <summary>
    /// Teleports without touching glide state; a pending glide continues from the new position.
    /// </summary>
    public void setbossposition(Vector2 endpos)
    {
        transform.position = endpos;

    }

    /// <summary>
    /// Animates the spell-card banner from isspellcard and the counter isspellcardcount. While a
    /// card is active the counter rises one per frame and drives the entry animation. After the
    /// card ends the counter falls while both texts slide out, and at 0 they are hidden and reset.
    /// </summary>
    void showspellcard()
    {
        // At rest the texts are hidden and returned to the positions captured in Start.
        if ((isspellcard == false) && (isspellcardcount == 0))
        {
            spellcardname.enabled = false;
            spellcardinfo.enabled = false;
            spellcardname.transform.position = spellcardnameoriginalposition;
            spellcardinfo.transform.position = spellcardinfooriginalposition;
        }

        //撤离
        if ((isspellcard == false) && (isspellcardcount > 60))
        {
            // A long card leaves the counter high, so it is cut to 60; the slide-out then always
            // lasts at most 60 frames.
            isspellcardcount = 60;
        }
        if ((isspellcard == false) && (isspellcardcount <= 60) && (isspellcardcount > 0))
        {
            // Each slide-out frame moves both texts 0.1 right, 6 units over 60 frames.
            isspellcardcount--;
            Vector2 pp = spellcardname.transform.position;
            pp.x = pp.x + (0.1f);
            spellcardname.transform.position = pp;

            pp = spellcardinfo.transform.position;
            pp.x = pp.x + (0.1f);
            spellcardinfo.transform.position = pp;
        }

        //进场
        if ((isspellcard == true) && (isspellcardcount == 0))
        {
            // Starting at 1 lets the entry branch below run in the same call.
            isspellcardcount = 1;
        }
        if ((isspellcard == true) && (isspellcardcount != 0))
        {
            if (isspellcardcount == 1)
            {
                // Frame 1 drops the name 5 down and 2.4 left from its resting spot.
                spellcardname.enabled = true;
                Vector2 pp = spellcardname.transform.position;
                pp.y = pp.y - (5);

                pp.x -= 2.4f;
                spellcardname.transform.position = pp;
                spellcardinfo.enabled = true;
            }
            if ((isspellcardcount >= 3) && (isspellcardcount <= 23))
            {
                Vector2 pp = spellcardname.transform.position;
                // Frames 3 to 23 slide the name right by 0.012 × (23 - count), easing from 0.24 to
                // 0. The total is 0.012 × 210 = 2.52, ending 0.12 right of its resting x.
                pp.x = pp.x + 0.12f * (2 * (23 - isspellcardcount) / 20f);
                spellcardname.transform.position = pp;
            }
            if (isspellcardcount <= 30)
            {

            }
            else if (isspellcardcount <= 50)
            {

            }
            else if (isspellcardcount <= 80)
            {

            }
            else if (isspellcardcount <= 100)
            {
                Vector2 pp = spellcardname.transform.position;
                // Frames 81 to 100 raise the name by 0.024 × (count - 80). The total is 0.024 ×
                // 210 = 5.04, ending 0.04 above its resting y.
                pp.y = pp.y + (0.024f * (isspellcardcount - 80));
                spellcardname.transform.position = pp;
            }
            else if (isspellcardcount <= 120)
            {
                Vector2 pp = spellcardname.transform.position;
                pp.y = pp.y + 0;
                spellcardname.transform.position = pp;
            }
            spellcardname.color = new Color(1, 1, 1, 1);

            if (isspellcardcount <= 100)
            {
                spellcardinfo.color = new Color(1, 1, 1, 0);
            }
            if ((isspellcardcount >= 100) && (isspellcardcount <= 120))
            {
                // The info text stays invisible through frame 100, then fades in linearly to full
                // at frame 120.
                spellcardinfo.color = new Color(1, 1, 1, 1.00f * ((float)(isspellcardcount - 100) / 20));
            }
            // The count keeps climbing for as long as the card lasts; the exit clamps it back to
            // 60.
            isspellcardcount++;
        }
    }

    /// <summary>
    /// Returns the heading from pnt1 toward pnt2 in FixedUpdate's convention (velocity = rate·(sin,
    /// cos)). For example, pnt1 (0,0) and pnt2 (1,-1) give vec (-1,1), so answer = π - π/4 = 3π/4,
    /// whose sine 0.71 and cosine -0.71 move right and down.
    /// </summary>
    float Returnangle(Vector2 pnt1, Vector2 pnt2)
    {
        float vecx = pnt1.x - pnt2.x;
        float vecy = pnt1.y - pnt2.y;
        float answer = 0;
        if (vecx != 0)
        {
            // atan gives the acute angle from the y axis; the quadrant branches below turn it into
            // a full heading.
            answer = Mathf.Abs(Mathf.Atan(vecx / vecy));
        }
        if (vecx > 0 && vecy <= 0)
        {
            answer = answer + 2 * (Mathf.PI / 2 - answer) + Mathf.PI;
        }
        if (vecx > 0 && vecy > 0)
        {
            answer = answer - Mathf.PI;
        }
        if (vecx < 0 && vecy > 0)
        {
            answer = answer + 2 * (Mathf.PI / 2 - answer);
        }
        // Purely vertical cases: pnt2 below gives π (down) and pnt2 above gives 0 (up).
        if (vecx == 0 && vecy >= 0)
        {
            answer = Mathf.PI;
        }
        if (vecx == 0 && vecy < 0)
        {
            answer = 0;
        }
        return answer;
    }

    /// <summary>
    /// Runs for every physics step a collider overlaps the boss, but damage counts only while the
    /// boss is inside the bounds from leftbndpnt and rightbndpnt.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision)
    {
        //如果目标在背景框内
        if (transform.position.x <= rightbndpnt.transform.position.x && transform.position.x >= leftbndpnt.transform.position.x
            && transform.position.y <= leftbndpnt.transform.position.y && transform.position.y >= rightbndpnt.transform.position.y)
        {
            // Only armed player bullets hit; onetrigger is cleared below once a destroyable bullet
            // has hit.
            if (collision.gameObject.CompareTag("playerbullet") && collision.gameObject.GetComponent<player_bul>().onetrigger)
            {
                // The last-hit frame lets FixedUpdate stop the flash two ticks after hits stop.
                lastgettingattackcount = gameLoadingControl.fcount;
                if (gettingattack == false)
                {
                    Gethitpart.GetComponent<ParticleSystem>().Play();
                    gettingattack = true;
                }
                
                
                
                
                // A bullet with power 0 deals 15.
                int damage = collision.gameObject.GetComponent<player_bul>().power;
                if (damage == 0)
                {
                    damage = 15;
                }
                hp -= damage;
                player_bul bulletattribute1 = collision.gameObject.GetComponent<player_bul>();
                // Destroyable bullets are disarmed before self_destory(1), so later stay callbacks
                // from the same bullet fail the onetrigger test. Bullets that cannot be destroyed
                // keep onetrigger here and deal damage on each callback while they overlap.
                if (bulletattribute1.canbedestorybyenemyandboss)
                {
                    bulletattribute1.onetrigger = false;
                    bulletattribute1.self_destory(1);
                }
                // Each hit also adds 10 score through a GameLoadingControl looked up by the object
                // name EventSystem.
                GameObject.Find("EventSystem").GetComponent<GameLoadingControl>().sendscore(10);

            }
        }
    }

    /// <summary>
    /// Set when the hit flash starts, so repeated hits do not restart the particles; cleared by
    /// FixedUpdate when hits pause.
    /// </summary>
    bool gettingattack;
    int lastgettingattackcount;

    /// <summary>
    /// Uses the same formula as Returnangle but with the vector from this object to targetpos. It
    /// therefore returns the heading from targetpos back toward this object, so GetAngle(t) equals
    /// Returnangle(t, position).
    /// </summary>
    public float GetAngle(Vector2 targetpos)
    {
        Vector2 pnt2 = transform.position;
        Vector2 pnt1 = targetpos;
        float vecx = pnt1.x - pnt2.x;
        float vecy = pnt1.y - pnt2.y;
        float angle = 0;
        if (vecx != 0)
        {
            angle = Mathf.Abs(Mathf.Atan(vecx / vecy));
        }
        if (vecx > 0 && vecy <= 0)
        {
            angle = angle + 2 * (Mathf.PI / 2 - angle) + Mathf.PI;
        }
        if (vecx > 0 && vecy > 0)
        {
            angle = angle - Mathf.PI;
        }
        if (vecx < 0 && vecy > 0)
        {
            angle = angle + 2 * (Mathf.PI / 2 - angle);
        }
        if (vecx == 0 && vecy >= 0)
        {
            angle = Mathf.PI;
        }
        if (vecx == 0 && vecy < 0)
        {
            angle = 0;
        }
        return angle;
    }
}
