/*
 * Runs a title-menu scene as a state machine held in gameselect. Screens 0 to 5 read keys, and
 * each transition value the code assigns, written 9xy, animates for up to 60 ticks from screen x
 * to screen y. FixedUpdate advances currentcount, plays the intro over the first 100 ticks, and
 * resets framefstwork and buttonrank3dframe. This lets Update apply per-tick steps once per fixed
 * tick however often it runs. Choices go to a SendDataObject found by name, and Z on the badge
 * screen loads the next scene by build index. Each Update ends by stepping the camera toward the
 * target its active block chose.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Scene = UnityEngine.SceneManagement.Scene;

public class LoadingGame : MonoBehaviour
{
    /// <summary>
    /// FixedUpdate sets this to true on every tick, and the blocks in Update that check it set it
    /// to false when they finish. Steps guarded by it therefore run at most once per fixed tick,
    /// even when Update runs several times between ticks.
    /// </summary>
    private bool framefstwork = true;
    //弹幕初始化控制变量
    private bool titlepartsysiswork = true;//标题画面的粒子系统
    /// <summary>
    /// Sizes the badge pose arrays in Start and is the point where badgeno wraps. It is also the
    /// modulus for the icon index chosen in transbadgepos.
    /// </summary>
    private int badgenomax = 4;//徽章最大值
    /// <summary>
    /// playerno wraps within 0 to playermaxno - 1, so with 2 it toggles between 0 and 1.
    /// </summary>
    private int playermaxno = 2;//目前自机数量
    /// <summary>
    /// Starts at 1 and wraps between 1 and a local maximum of 2 on the practice screen. That screen
    /// sends it to SendDataObject on every Update.
    /// </summary>
    private int practicestage = 1;//练习模式选择阶段
    /// <summary>
    /// Starts at 1 and wraps between 1 and the slice count that practicemode reports for the
    /// current stage and difficulty.
    /// </summary>
    private int practiceslice = 1;//练习模式选择章节
    /// <summary>
    /// Highest main menu index, so state runs from 0 to 3 and buttonarray3d needs four entries.
    /// buttonarray gets maxstate + 1 slots in Start, of which only three are filled.
    /// </summary>
    private int maxstate = 3;
    public UnityEngine.UI.Text gamestart;
    public UnityEngine.UI.Text tutorial;
    public UnityEngine.UI.Text quit;
    public UnityEngine.UI.Text info;
    public UnityEngine.UI.Text tutorialinfo;
    /// <summary>
    /// Page of the tutorial text, kept between 0 and 3 by wrapping in both directions.
    /// </summary>
    public int tutorialint;
    public UnityEngine.UI.Text[] buttonarray;
    /// <summary>
    /// Needs four entries, each with children named text and text2. Their colours mark the row that
    /// ranklevel selects.
    /// </summary>
    public GameObject[] rankobj;//rank选择菜单标题difficult用
    public GameObject[] buttonarray3d;//选项（大）
    /// <summary>
    /// Resting z of the first 3D button, read in Start. On the main screen every button drifts back
    /// to this z, and the selected one moves to 0.08 below it.
    /// </summary>
    public float initz3d;
    public GameObject terr;
    public GameObject cylinder1;
    /// <summary>
    /// cylinder1's starting height, read in Start. The main screen raises cylinder1 by 0.01 per
    /// Update until it is back at or above this value.
    /// </summary>
    private float cylinder1_y;
    public Camera cam3d;
    public GameObject cam3dtran1;
    public GameObject cam3dtran2;
    public GameObject cam3dtran3;
    /// <summary>
    /// Camera pose at Start. It is the camera target on the main screen and the target that
    /// transition 910 heads back to.
    /// </summary>
    public Vector3 cam3d_initpos;
    public Quaternion cam3d_initrot;
    /*下列变量用于Difficult3D页面特效用
    中间的方块
    */
    public Vector3 cam3d_sldpos;
    /// <summary>
    /// Together with cam3d_sldpos, this is the camera target that the end of Update steps toward.
    /// Blocks overwrite both on each Update, so the last assignment in an Update wins.
    /// </summary>
    public Quaternion cam3d_sldrot;
    /// <summary>
    /// Entries 1 to 4 are the boxes for ranklevel 0 to 3. The chosen box slides toward entry 5's
    /// position and the others toward entry 6's. Entry 0 fades during the player transitions, and
    /// entry 8 is hidden and shown together with entries 1 to 4.
    /// </summary>
    public GameObject[] buttonrank3d;//难度选择（大，方块）
    /// <summary>
    /// FixedUpdate clears this flag, and transitions 901, 910, 913, 931, 935 and 953 set it after
    /// their gated steps. Each gated change therefore happens once per fixed tick.
    /// </summary>
    private bool buttonrank3dframe;//过渡时部分方块不需要动，false会导致它们动，即方块与klee闪烁部分
    public float rnkinitx3d;  
    private int changeprocess;
    //**********************************************
    public GameObject frame;//遮罩，高于其他所有物体，退出StartMenu。
    /// <summary>
    /// Spun on every tick up to tick 60 together with loading_r2, then both are deactivated at tick
    /// 60.
    /// </summary>
    public GameObject loading_r1;//domoe环
    public GameObject loading_r2;//mercy环
    //故事模式，以下变量用于赋y值下落，难度也用这相同的书写结构
    public GameObject[] titleroll;
    public GameObject[] titleroll2;
    public GameObject PlayingInfo;
    public GameObject TitleImg;
    public GameObject TitleReimuImg;
    //下列变量与故事模式全屏泡泡变换有关
    public GameObject titlecube1;
    /// <summary>
    /// Start gives it the same material instance as titlecube1, so the red tint that transitions
    /// 901 and 910 put on purewhite_ram shows on both cubes.
    /// </summary>
    public GameObject titlecube2;
    public GameObject[] titlepartsys;//标题处的粒子系统控制
    public GameObject lightcube1;
    /// <summary>
    /// Start gives it rankselectcube1b's material instance and alpha 0. Transition 901 fades it in
    /// and 910 fades it out. 913 and 953 widen it, and 931 and 935 divide that widening back out.
    /// </summary>
    public GameObject rankselectcube1;
    public GameObject rankselectcube1b;
    /// <summary>
    /// Scale of rankselectcube1b saved at elapsed 10 of transition 901. Later ticks scale from
    /// this base so the growth does not compound.
    /// </summary>
    private Vector3 rankselectcube1bv3;
    /// <summary>
    /// Scrolling sprites on the difficulty and practice screens. The first entry stays put and
    /// serves as the anchor for the rest, unlike titleroll, which uses a named scene object.
    /// </summary>
    public GameObject[] rankroll;
    public GameObject[] rankroll2;
    //**************************************
    //Difficult相关
    private int rankrollcount;
    public GameObject ranktitleimg;//rank标题图片
    /// <summary>
    /// Moved by 0.01 per Update toward the height of the selected difficulty box.
    /// </summary>
    public GameObject ranktitletarget;
    public GameObject rankpartsys;
    /// <summary>
    /// True while the difficulty particles play. Screens 1 and 5 start them once, and screen 0
    /// stops and clears them.
    /// </summary>
    private bool rankpartsysiswork;
    public GameObject fumocircle;
    public GameObject fumoselect;
    public GameObject fumoname;
    public GameObject fumoinfo;
    public GameObject fumoimg;
    //**************************************
    //Badge相关
    public Vector3[] badgepos;
    public GameObject[] badgelist;
    public GameObject badgechain;
    /// <summary>
    /// Chain position read in Start. Transitions 934 and 943 place the chain relative to it on each
    /// tick instead of stepping it.
    /// </summary>
    Vector3 badigechainpos;
    public GameObject badgeyouwishfor;
    public Quaternion[] badgerot;
    /// <summary>
    /// badgerotinit and badgeposinit are sized 3 and filled at tick 30 of transition 934 by
    /// badgelist index, so badgelist must hold at most three entries.
    /// </summary>
    public Quaternion[] badgerotinit;
    public Vector3[] badgeposinit;
    public Vector3[] badgescl;
    public Sprite[] badgesprite;
    public GameObject badgeinfo;
    /// <summary>
    /// Index of the chosen badge, from 0 to badgenomax - 1. It is sent to SendDataObject on every
    /// Update of the badge screen.
    /// </summary>
    private int badgeno;
    /// <summary>
    /// Advances with badgeno but wraps at 3. It rotates which badge sits in slot 0 of the three
    /// on-screen slots.
    /// </summary>
    private int badgenoUIoffset;
    public GameObject practicetitle;
    public GameObject select1;
    public GameObject select2;
    //**************************************

    public Material purewhite;
    public Material purewhite_diff;
    /// <summary>
    /// Material instance read from titlecube1 in Start and assigned to both title cubes. Its red
    /// channel rises by 3/255 per tick for 30 ticks in 901 and falls the same amount in 910.
    /// </summary>
    private Material purewhite_ram;
    private Material purewhite_diff_ram;
    //**************************************
    Playerselecttext playerselecttext;
    /// <summary>
    /// Fixed-tick counter advanced only in FixedUpdate. Update compares it with gameselectcount and
    /// the change-frame fields to time animations and key repeats.
    /// </summary>
    public int currentcount;
    /// <summary>
    /// The key flags stay false until currentcount reaches 120. After that, each is true only on
    /// the Update in which its key went down.
    /// </summary>
    private bool down;
    private bool up;
    private bool z;
    private bool x;
    private bool left;
    private bool right;
    /// <summary>
    /// Main menu cursor, from 0 to maxstate.
    /// </summary>
    private int state=0;    
    /// <summary>
    /// Screen or transition in progress: 0 main menu, 1 difficulty, 2 tutorial, 3 player, 4 badge,
    /// 5 practice stage choice. Each transition value the code assigns has the form 9xy and ends on
    /// screen y.
    /// </summary>
    private int gameselect;
    /// <summary>
    /// Tick at which the current screen or transition began. elapsed = currentcount -
    /// gameselectcount drives each animation.
    /// </summary>
    private int gameselectcount;
    /// <summary>
    /// Difficulty cursor from 0 to 3, which wraps at both ends. Only levels 1 and 3 are accepted
    /// with Z.
    /// </summary>
    private int ranklevel;
    private int playerno;
    /// <summary>
    /// Set to true by Down and false by Up on the player screen. It gives the spin direction of
    /// fumocircle after a change.
    /// </summary>
    private bool playerchangedirection;
    /// <summary>
    /// Tick of the last difficulty change or practice row change. It is used to ignore presses
    /// within 10 ticks and 3 ticks of it, respectively.
    /// </summary>
    private int ranklevelchangeframe;
    /// <summary>
    /// Tick of the last player or badge change. Besides the key guard, it times the 10-tick
    /// fumocircle spin and the 15-tick badge shuffle.
    /// </summary>
    private int playerlevelchangeframe;
    /// <summary>
    /// Set by main menu options 0 and 1 and pushed to SendDataObject. It decides whether Z on the
    /// difficulty screen opens practice screen 5 or plays 913, and whether X on the player screen
    /// plays 935 or 931.
    /// </summary>
    private bool practice = false;
    /// <summary>
    /// Row on the practice screen: 0 edits the stage and 1 the slice. It wraps between the two.
    /// </summary>
    private int practiceselect = 0;
    // Start is called before the first frame update
    void Start()
    {
        // Time.timeScale is global, so setting it here makes the menu's fixed ticks run at normal
        // speed whatever value the previous scene left.
        Time.timeScale = 1;
        // Reading .material gives titlecube1 its own material instance. Start then puts that one
        // object on both title cubes, so later colour changes to purewhite_ram reach both.
        purewhite_ram = titlecube1.GetComponent<MeshRenderer>().material;
        purewhite_diff_ram = rankselectcube1b.GetComponent<MeshRenderer>().material;
        // rankselectcube1 is given rankselectcube1b's instance and its alpha is set to 0 here.
        // Transition 901 raises the alpha from tick 30.
        rankselectcube1.GetComponent<MeshRenderer>().material = purewhite_diff_ram;
        rankselectcube1.GetComponent<MeshRenderer>().material.color = new Color(rankselectcube1.GetComponent<MeshRenderer>().material.color.r, rankselectcube1.GetComponent<MeshRenderer>().material.color.g, rankselectcube1.GetComponent<MeshRenderer>().material.color.b, 0);
        titlecube1.GetComponent<MeshRenderer>().material = purewhite_ram;
        titlecube2.GetComponent<MeshRenderer>().material = purewhite_ram;
        playerselecttext = gameObject.GetComponent<Playerselecttext>();
        RenderSettings.fogDensity = 0.2f;
        // Replaces the array set in the Inspector with four slots. Only the first three are filled
        // below, one for each menu text.
        buttonarray = new Text[maxstate+1];//状态选择中文字现状
        cylinder1_y = cylinder1.transform.position.y;
        // The difficulty cube's base scale, in case no Update falls on tick 10 of transition 901.
        rankselectcube1bv3 = rankselectcube1b.transform.localScale;
        cam3d_initpos = cam3d.transform.position;//开场动画预备
        cam3d_initrot = cam3d.transform.rotation;
        buttonarray[0] = gamestart;
        buttonarray[1] = tutorial;
        buttonarray[2] = quit;
        frame.SetActive(true);
        // Pose arrays sized by badgenomax. The loop below fills them in badgelist order and needs
        // badgelist to have no more entries than that.
        badgepos = new Vector3[badgenomax];
        badgerot = new Quaternion[badgenomax];
        badgescl = new Vector3[badgenomax];
        badgeposinit = new Vector3[3];
        badgerotinit = new Quaternion[3];
        badigechainpos = badgechain.transform.position;
        int i = 0;
        foreach(GameObject go in badgelist)
        {
            badgepos[i] = go.transform.position;
            badgerot[i] = go.transform.rotation;
            badgescl[i] = go.transform.localScale;
            i++;
        }
        // Base z for the main screen button push and base x for the difficulty boxes, both read
        // from entry 0.
        initz3d = buttonarray3d[0].transform.position.z;
        rnkinitx3d = buttonrank3d[0].transform.position.x;
    }
    /*
     FixedUpdate 函数在固定的时间间隔被调用。这可能在每一帧调用也可能在一帧调用多次，
    这中间取决于当前帧率是否与设定的固定帧率持平、超过、还是低于固定帧率。FixedUpdate 可用于对刚体组件进行基于物理的移动和旋转。
    它提供更高的精度。在游戏GUI闪烁的情况下、或在于减慢时间的情况下显示流畅的动作，需要使用此函数。
    用于更新frame的数值。
    */
    
    private void FixedUpdate()
    {
        // Re-arms both once-per-tick gates before the Updates that follow this tick.
        framefstwork = true;
        buttonrank3dframe = false;//过渡阶段方块的过渡值，除过渡阶段无过渡值，由于计算的原因（方块发光的tint减小），无过渡时，保持无过渡值
        // The only place currentcount advances, so every count and elapsed value in Update is
        // measured in fixed ticks.
        currentcount++;//出现阶段，取消部分按钮

        // Tick 1 parks the buttons: button i drops by 0.5*(i+1) and tilts to -90 degrees in x.
        // Ticks 61 to 100 below bring them back.
        if (currentcount==1)//按钮先处于略低，角度更倾斜位置
        {
            for(int i=0;i<=maxstate;i++)
            {
                int j = i + 1;
                buttonarray3d[i].transform.position = new Vector3(buttonarray3d[i].transform.position.x, buttonarray3d[i].transform.position.y - 0.5f*j, buttonarray3d[i].transform.position.z);
                buttonarray3d[i].transform.localEulerAngles = new Vector3(-90, 0, 0);
            }
            // The story cube gets an extra 90 degrees in z. Ticks 61 to 100 turn 80 of them back
            // at 2 per tick.
            titlecube1.transform.localEulerAngles = new Vector3
                (titlecube1.transform.localEulerAngles.x, titlecube1.transform.localEulerAngles.y, titlecube1.transform.localEulerAngles.z + 90);//故事模式全屏泡泡初始化
        }
        if (currentcount <= 80 && currentcount > 60)
        {
            // Fades the overlay from opaque at tick 60 to clear at tick 80. For example, alpha is
            // 0.5 at tick 70.
            frame.GetComponent<Image>().color = new Color(1, 1, 1, (80-currentcount) / 20.0f);
        }
        if (currentcount <= 60)
        {
            // Over ticks 1 to 60 the two rings turn 180 and 90 degrees.
            loading_r1.transform.Rotate(new Vector3(0, 0, -3));
            loading_r2.transform.Rotate(new Vector3(0, 0, -1.5f));
            if (currentcount == 60)
            {
                loading_r1.SetActive(false);
                loading_r2.SetActive(false);
            }
        }
        if (currentcount <= 100 && currentcount > 60)//选择面板出现
        {
            titlecube1.transform.localEulerAngles = new Vector3
                (titlecube1.transform.localEulerAngles.x, titlecube1.transform.localEulerAngles.y, titlecube1.transform.localEulerAngles.z - 2);
        }//故事模式背景出现
        if (currentcount <= 80 && currentcount > 60)
        {
            // Each button rises for 20 ticks at a speed scaled to its drop. Button 0 gains
            // 20*0.025 = 0.5 and button 3 gains 20*0.1 = 2.0, exactly the 0.5*(i+1) taken at tick
            // 1. The starts are staggered at ticks 61, 71, 76 and 81.
            buttonarray3d[0].transform.position = new Vector3(buttonarray3d[0].transform.position.x, buttonarray3d[0].transform.position.y + 0.025f, buttonarray3d[0].transform.position.z);
        }
        if (currentcount <= 90 && currentcount > 70)
        {
            buttonarray3d[1].transform.position = new Vector3(buttonarray3d[1].transform.position.x, buttonarray3d[1].transform.position.y + 0.05f, buttonarray3d[1].transform.position.z);
        }
        if (currentcount <= 95 && currentcount > 75)
        {
            buttonarray3d[2].transform.position = new Vector3(buttonarray3d[2].transform.position.x, buttonarray3d[2].transform.position.y + 0.075f, buttonarray3d[2].transform.position.z);
        }
        if (currentcount <= 100 && currentcount > 80)
        {
            buttonarray3d[3].transform.position = new Vector3(buttonarray3d[3].transform.position.x, buttonarray3d[3].transform.position.y + 0.1f, buttonarray3d[3].transform.position.z);
            // Ticks 81 to 100 add 20*4.5 = 90 degrees, bringing every button from -90 back to 0 in
            // x.
            for (int i=0;i<=maxstate;i++)
            {
                buttonarray3d[i].transform.localEulerAngles = new Vector3(buttonarray3d[i].transform.localEulerAngles.x + 4.5f, 0, 0);
            }
        }


    }
        // Update is called once per frame
    void Update()
    {
        //用于设定排位10帧以后按键排除部分值，用于你游戏进入后立刻按值除外。
        if (currentcount >= 120)
        {
            // Before tick 120 the flags keep their field default of false, so presses during the
            // intro are ignored.
            up = Input.GetKeyDown(KeyCode.UpArrow);
            down = Input.GetKeyDown(KeyCode.DownArrow);
            z = Input.GetKeyDown(KeyCode.Z);
            x = Input.GetKeyDown(KeyCode.X);
            left = Input.GetKeyDown(KeyCode.LeftArrow);
            right = Input.GetKeyDown(KeyCode.RightArrow);
        }
        // Wraps the counter before it grows without bound. A transition running at the wrap would
        // see a negative elapsed.
        if (currentcount == 1000000)
        {
            currentcount = 0;
        }

        //练习模式选择部分
        if (gameselect == 5)
        {
            //Z进入选择玩家
            if (z)
            {
                // Z has no elapsed check here, so it is accepted from the first Update on the
                // screen. X waits 10 ticks and returns through 951 to the difficulty screen.
                gameselect = 953;
                gameselectcount = currentcount;
            }
            //X返回难度选择
            if (x && currentcount - gameselectcount >= 10)
            {
                gameselect = 951;
                gameselectcount = currentcount;
            }
            // Row changes within 3 ticks of the last one are ignored. The row index wraps between
            // 0 and 1, so Up on row 0 gives row 1.
            if (down && currentcount - ranklevelchangeframe > 3)
            {
                practiceselect++;
                ranklevelchangeframe = currentcount;
            }
            if (up && currentcount - ranklevelchangeframe > 3)
            {
                practiceselect--;
                ranklevelchangeframe = currentcount;
            }
            if (practiceselect < 0)
            {
                practiceselect = 1;
            }
            if (practiceselect > 1)
            {
                practiceselect = 0;
            }
            //阶段选择
            if (practiceselect == 0)
            {
                if (left)
                {
                    practicestage--;
                }
                if (right)
                {
                    practicestage++;
                }
                // Stage wraps over 1 to stagemax: Left from 1 gives 2, and Right from 2 gives 1.
                int stagemax = 2;
                if (practicestage <= 0)
                {
                    practicestage = stagemax;
                }
                if (practicestage > stagemax)
                {
                    practicestage = 1;
                }
            }
            //章节选择
            if (practiceselect == 1)
            {
                if (left)
                {
                    practiceslice--;
                }
                if (right)
                {
                    practiceslice++;
                }
                if (practiceslice <= 0)
                {
                    // Slice wraps over 1 to the count practicemode returns for this stage and
                    // difficulty. If that count is 3, Left from 1 gives 3 and Right from 3 gives
                    // 1.
                    practiceslice = gameObject.GetComponent<practicemode>().checkStageMaxSlice(practicestage, ranklevel);
                }
                if (practiceslice > gameObject.GetComponent<practicemode>().checkStageMaxSlice(practicestage, ranklevel))
                {
                    practiceslice = 1;
                }
            }
            // Both practice values are pushed on every Update of this screen, and SendDataObject
            // is looked up by name each time.
            GameObject.Find("SendDataObject").GetComponent<SendDataObject>().practicestage = practicestage;
            GameObject.Find("SendDataObject").GetComponent<SendDataObject>().practiceslice = practiceslice;
        }
        //徽章部分
        if (gameselect==4)
        {
            GameObject.Find("SendDataObject").GetComponent<SendDataObject>().badgeno = badgeno;
            //Z读入徽章
            if (z && gameselect == 4)
            {
                // The only scene change in this class. It loads the scene after the active one in
                // build order, with the current badge already pushed to SendDataObject.
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
            }
            //X读出徽章
            if (x && currentcount - gameselectcount >= 10)
            {
                gameselect = 943;
                gameselectcount = currentcount;
            }

            // The description is read before Down is applied below, so after a press it shows the
            // new badge from the next Update.
            badgeinfo.GetComponent<TextMesh>().text = playerselecttext.badgeinfo[badgeno];
            // Only Down moves the choice, with a 15-tick guard. badgeno wraps at badgenomax while
            // badgenoUIoffset wraps at 3. With four badges, four presses from 0 and 0 leave
            // badgeno at 0 and the offset at 1.
            if (down && currentcount - playerlevelchangeframe > 15)//徽章往下滚动15帧（一秒）
            {
                badgeno++;
                badgenoUIoffset++;
                playerlevelchangeframe = currentcount;
            }
            if (badgeno >= badgenomax)
            {
                badgeno = 0;
            }
            if (badgenoUIoffset>=3)
            {
                badgenoUIoffset = 0;
            }
        }
        else
        {
            // Every other screen blanks the badge description.
            badgeinfo.GetComponent<TextMesh>().text = "";
        }
        //难度选择玩家部分
        if (gameselect==3)
        {
            //Z读入玩家参数
            if (z && gameselect == 3)
            {
                // Z has no delay and starts transition 934 to the badge screen.
                gameselect = 934;
                gameselectcount = currentcount;
            }
            //X读出玩家参数
            if (x && currentcount - gameselectcount >= 10)
            {
                // X returns the way the screen was reached: 935 back to the practice choice, or
                // 931 back to difficulty.
                if (practice)
                {
                    gameselect = 935;
                }
                else
                {
                    gameselect = 931;
                }

                gameselectcount = currentcount;
            }
            //主角变换行为，主角位置，按状态进行颜色修改
            if (down && currentcount - playerlevelchangeframe > 10)
            {
                // Down and Up step playerno with a 10-tick guard and record the direction for the
                // fumocircle spin.
                playerno++;
                playerlevelchangeframe = currentcount;
                playerchangedirection = true;
            }
            if (up && currentcount - playerlevelchangeframe > 10)//选菜单时是ranklevelchangeframe
            {
                playerno--;
                playerlevelchangeframe = currentcount;
                playerchangedirection = false;
            }
            
            if (playerno >= playermaxno)
            {
                playerno = 0;
            }
            if (playerno < 0)
            {
                playerno = playermaxno - 1;
            }
            // The chosen player is pushed on every Update of this screen.
            GameObject.Find("SendDataObject").GetComponent<SendDataObject>().playerno = playerno;//向sendata传递入数值
        }
        //教程模式部分，变换的时候几个数字改下
        if (gameselect==2)
        {
            //Z读入grazepoint可以掉按X不行
            
            if (left && tutorialinfo.enabled == true)
            {
                // Page turns need tutorialinfo to be enabled already, and it is enabled further
                // down. On the first Update of this screen the current page is shown without
                // turning.
                tutorialint -= 1;
            }
            if (right && tutorialinfo.enabled == true)
            {
                tutorialint += 1;
            }
            if (x && currentcount - gameselectcount >= 10)
            {
                // Opening the tutorial does not reset gameselectcount, so this 10-tick check
                // counts from the start of the last transition.
                gameselectcount = currentcount;
                gameselect = 0;
            }
            // The hint and the page text are rewritten on every Update for the current page.
            info.text = "确认教学导览";
            tutorialinfo.enabled = true;
            if (tutorialint == 0)
            {
                tutorialinfo.text = "Manual\n\n【背景故事】\n我是谁？我在哪？我为什么会变成FUMO？\n后面没了\n【按动Left/Right翻页】";
            }
            if (tutorialint == 1)
            {
                tutorialinfo.text = "Manual\n\n【资源设定】\n残机：残机表示自机的剩余生命值。当残机数小于零，游戏结束。（待做）\n护甲：护甲能提供灵击以及spell card释放。其值会在残机条下方显示。\n护甲可以通过特定按键激活。主动激活护甲会根据自机种类和相关状态，\n释放对应的spell card(待做），同时损失8点护甲值。当护甲值大于16时，\n自机中弹会自动激活护甲，释放通常的灵击攻击，同时损失10点护甲。\n存在多种方式能够回复护甲值（待做），但连续被动释放护甲时，释放的\n灵击效果会下降（无），请多加注意。\n火力：不提供增加火力的道具，对应地，中弹及激活护甲并不会损失火力。\n自机的火力由自机种类、对应子机配置(待做）以及高低速状态决定。\n玩家可按照自己的习惯选择合适的配置进行游戏。\n特殊符卡攻击（无）：不同于普通的spell card释放，特殊符卡攻击并不消耗\n护甲值。后面的我编不下去了，下一次再做\n【按动Left/Right翻页】";
            }
            if (tutorialint == 2)
            {
                tutorialinfo.text = "Manual\n\n【资源设定】\n奖残：面数+分数奖残（未定）\n分数系统：（未定）\n【按动Left/Right翻页】";
            }
            if (tutorialint == 3)
            {
                tutorialinfo.text = "Manual\n\n【操作设定】(暂定不可修改)\nZ：射击键\nX：释放Spellcard\nESC:切换暂停选单\nWASD/方向键：移动（待定）\n【调试键位】\nO：开启/关闭大威力子弹\nJ/K/L：使游戏速率变为10/1/0.3倍\nB:快速跳至boss战\n【按动Left/Right翻页】";
            }
            // Pages wrap over 0 to tutmax: Right on page 3 gives 0, and Left on page 0 gives 3.
            int tutmax = 3;
            if(tutorialint==tutmax+1)
            {
                tutorialint = 0;
            }
            if (tutorialint==-1)
            {
                tutorialint = tutmax;
            }
        }
        //难度选择无动画部分
        if (gameselect==1)
        {
            // Hides the main menu texts on every Update. Transition 910 enables them again when it
            // ends.
            gamestart.enabled = false;
            tutorial.enabled = false;
            quit.enabled = false;
            info.enabled = false;
            // check is set only for levels 1 and 3, so Z on level 0 or 2 changes nothing.
            bool check = false;
            if (z && gameselect == 1)
            {
                if (ranklevel == 1)
                {
                    GameObject.Find("SendDataObject").GetComponent<SendDataObject>().rank = ranklevel;
                    gameselectcount = currentcount;
                    check = true;
                }
                
                if (ranklevel == 3)
                {
                    GameObject.Find("SendDataObject").GetComponent<SendDataObject>().rank = ranklevel;
                    gameselectcount = currentcount;

                    check = true;
                }
                // Story mode plays transition 913 to the player screen. Practice mode jumps
                // straight to screen 5 with no transition, with gameselectcount already restarted
                // above.
                if (!practice && check!=false)
                {
                    gameselect = 913;
                }
                else if (check)
                {
                    gameselect = 5;
                }
            }
            //X读出难度
            if (x && currentcount - gameselectcount >= 10)
            {
                    // After 10 ticks on the screen, X plays transition 910 back to the main menu.
                    gameselect = 910;
                    gameselectcount = currentcount;
            }
            //难度变更行为，目标位置，按状态颜色修改
            if (down && currentcount - ranklevelchangeframe > 10)
            {
                // 10-tick guard between changes. ranklevel then wraps at both ends: 3 goes to 0
                // and 0 goes to 3.
                ranklevel++;//change aim level
                ranklevelchangeframe = currentcount;
            }
            if (up && currentcount - ranklevelchangeframe > 10)
            {
                ranklevel--;
                ranklevelchangeframe = currentcount;
            }
            if (ranklevel == -1)
            {
                ranklevel = 3;
            }
            if (ranklevel == 4)
            {
                ranklevel = 0;
            }
            // Shows the chosen row in white and the others in grey. rankobj must hold four
            // entries.
            for (int i = 0; i < 4; i++)
            {
                if (i == ranklevel)
                {
                    rankobj[i].transform.Find("text").GetComponent<Text>().color = new Color(1, 1, 1, 1);
                    rankobj[i].transform.Find("text2").GetComponent<Text>().color = new Color(1, 1, 1, 1);
                }
                else
                {
                    rankobj[i].transform.Find("text").GetComponent<Text>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                    rankobj[i].transform.Find("text2").GetComponent<Text>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                }
            }
        }
        //选择菜单变更部分
        if (gameselect == 0)
        {
            //选择菜单变更行为
            if (up)
            {
                // state wraps over 0 to maxstate, so Up on option 0 gives option 3.
                state--;
            }
            if (down)
            {
                state++;
            }
            if (state > maxstate)
            {
                state = 0;
            }
            if (state < 0)
            {
                state = maxstate;
            }
            //Z读入菜单选项
            if (z && currentcount - gameselectcount >= 10)
            {
                // Options 0 and 1 both play transition 901 and differ only in practice, which is
                // pushed at once. Option 2 opens the tutorial without restarting gameselectcount,
                // and option 3 does nothing on Z.
                if (state == 0)
                {
                    gameselect = 901;
                    gameselectcount = currentcount;
                    practice = false;
                    GameObject.Find("SendDataObject").GetComponent<SendDataObject>().practice = practice;
                }
                if (state == 1)
                {
                    gameselect = 901;
                    gameselectcount = currentcount;
                    practice = true;
                    GameObject.Find("SendDataObject").GetComponent<SendDataObject>().practice = practice;
                }
                if (state == 2)
                {
                    gameselect = 2;
                }
            }
            //菜单状态显式
            if (state == 0)
            {
                // The info text is set only for options 0 and 2, so other options keep the last
                // text. Any option but 0 hides the tutorial page.
                info.text = "开始故事模式(Z选中，上下键切换菜单，X退出)";
            }
            else
            {
                tutorialinfo.enabled = false;
            }
            // Leaves info alone when it already holds the alternate exit message.
            if (state == 2 && info.text != "我说了按右上角退出")
            {
                info.text = "按右上角退出";
            }
            //难度选择间接调用关闭所有文字
            for (int i=0;i<4;i++)
            {
                    // All four difficulty labels are switched off on every Update of the main
                    // menu.
                    rankobj[i].SetActive(false);
            }
        }
        //主界面部分
        if (gameselect == 0)
        {
            //按钮退出主界面
            foreach (GameObject go in buttonarray3d)
            {
                // Every Update on the main menu reactivates all four 3D buttons.
                go.SetActive(true);
            }
            int i = 0;
            for(i=0;i<=maxstate;i++)
            {
                // On each Update, unselected buttons move 0.01 in z back toward initz3d. The
                // selected one moves 0.01 the other way until it is 0.08 past initz3d, which takes
                // about 8 Updates. The guards stop each move within one step of its limit.
                if (i!=state&&buttonarray3d[i].transform.position.z<initz3d)
                {
                    buttonarray3d[i].transform.position=new Vector3(buttonarray3d[i].transform.position.x, buttonarray3d[i].transform.position.y, buttonarray3d[i].transform.position.z+0.01f);
                }
                if (i == state && buttonarray3d[i].transform.position.z > initz3d-0.08f)
                {
                    buttonarray3d[i].transform.position = new Vector3(buttonarray3d[i].transform.position.x, buttonarray3d[i].transform.position.y , buttonarray3d[i].transform.position.z - 0.01f);
                }
                if (i != state)
                {
                    buttonarray3d[i].GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
                }
                if (i == state)
                {
                    buttonarray3d[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                }
            }
            float sin;
            // The selected button rocks in yaw with an amplitude of 20 degrees and a period of
            // 12π, about 37.7 ticks. The angle comes from currentcount, so it follows ticks rather
            // than frames, and it starts once the intro ends at tick 100.
            sin = 20 * Mathf.Sin((currentcount - 100) / 6f);
            for (i = 0; i <= maxstate && currentcount>100; i++)
            {
                if (i==state)
                {
                    buttonarray3d[i].transform.eulerAngles = new Vector3(buttonarray3d[i].transform.eulerAngles.x, sin, buttonarray3d[i].transform.eulerAngles.z);
                }
                else
                {
                    // Unity reads eulerAngles.y back in 0 to 360, so Abs leaves it unchanged.
                    // Angles up to 180 fall by 0.3 per Update, and angles above 180 rise by 0.3
                    // toward 360. Within 2 of 0 the angle snaps to 0; for example, 350 climbs past
                    // 360, reads back near 0 and snaps.
                    if (Mathf.Abs(buttonarray3d[i].transform.eulerAngles.y) <= 2)
                    {
                        buttonarray3d[i].transform.eulerAngles = new Vector3(buttonarray3d[i].transform.eulerAngles.x, 0, buttonarray3d[i].transform.eulerAngles.z);
                    }
                    else if (Mathf.Abs(buttonarray3d[i].transform.eulerAngles.y) <= 180)
                    {
                        buttonarray3d[i].transform.eulerAngles = new Vector3(buttonarray3d[i].transform.eulerAngles.x, buttonarray3d[i].transform.eulerAngles.y - 0.3f, buttonarray3d[i].transform.eulerAngles.z);
                    }
                    if(Mathf.Abs(buttonarray3d[i].transform.eulerAngles.y)>180)
                    {
                        buttonarray3d[i].transform.eulerAngles = new Vector3(buttonarray3d[i].transform.eulerAngles.x, buttonarray3d[i].transform.eulerAngles.y + 0.3f, buttonarray3d[i].transform.eulerAngles.z);
                    }

                }

            }

            // titleroll falls 0.0007 and titleroll2 0.0009 per Update. An object that has fallen
            // four of its own heights below its named anchor jumps back to the anchor, which is
            // looked up on every check.
            foreach(GameObject go in titleroll)
            {
                float spd = 0.0007f;
                go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - spd, go.transform.position.z);
                if (-go.transform.position.y + GameObject.Find("titlerollgroupbnd").transform.position.y >= 4*go.GetComponent<Renderer>().bounds.size.y)
                {
                    go.transform.position = GameObject.Find("titlerollgroupbnd").transform.position;
                }
            }
            foreach (GameObject go in titleroll2)
            {
                float spd = 0.0009f;
                go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - spd, go.transform.position.z);
                if (-go.transform.position.y + GameObject.Find("titlerollgroupbnd_1").transform.position.y >= 4 * go.GetComponent<Renderer>().bounds.size.y)
                {
                    go.transform.position = GameObject.Find("titlerollgroupbnd_1").transform.position;
                }
            }


            // Raises cylinder1 back to its Start height at 0.01 per Update.
            if (gameselect == 0 && cylinder1.transform.position.y < cylinder1_y)
            {
                cylinder1.transform.position = new Vector3(cylinder1.transform.position.x, cylinder1.transform.position.y + 0.01f, cylinder1.transform.position.z);
            }
            // On the main menu the camera target is the pose saved in Start.
            cam3d_sldpos = cam3d_initpos;
            cam3d_sldrot = cam3d_initrot;

            // Restarts the title particles once after returning to the main menu. The flag is set
            // inside the loop, so an empty titlepartsys keeps it false.
            if (titlepartsysiswork==false)
            {
                foreach(GameObject go in titlepartsys)
                {
                    go.GetComponent<ParticleSystem>().Play();
                    titlepartsysiswork = true;
                }
            }
        }
        else
        {
            // Outside the main menu the title particles are stopped on every Update, which halts
            // emission. When elapsed is exactly 5 they are cleared, removing what was already
            // emitted.
            foreach (GameObject go in titlepartsys)
            {
                titlepartsysiswork = false;
                go.GetComponent<ParticleSystem>().Stop();
                if (currentcount - gameselectcount == 5)
                {
                    go.GetComponent<ParticleSystem>().Clear();
                }
            }
        }
        //难度选择动画部分
        if (gameselect == 1)
        {
            foreach (GameObject go in buttonrank3d)
            {
                // Every Update on the difficulty screen reactivates all entries of buttonrank3d.
                go.SetActive(true);
            }
            // Runs once per tick. The chosen box slides in x and z toward entry 5 at 0.015 per
            // tick, and the other boxes slide toward entry 6. Each axis snaps to the target once
            // the box reaches or passes it.
            for (int i = 1; i <= 4 && framefstwork == true; i++)
            {

                if (i != ranklevel + 1)
                {
                    int aim = 6;
                    float speedx = 0.015f;
                    float speedz = 0.015f;
                    if (buttonrank3d[i].transform.position.x > buttonrank3d[aim].transform.position.x)
                    {
                        buttonrank3d[i].transform.position = new Vector3(buttonrank3d[i].transform.position.x - speedx, buttonrank3d[i].transform.position.y,
                            buttonrank3d[i].transform.position.z);
                    }
                    else
                    {
                        buttonrank3d[i].transform.position = new Vector3(buttonrank3d[aim].transform.position.x, buttonrank3d[i].transform.position.y,
                            buttonrank3d[i].transform.position.z);
                    }
                    if (buttonrank3d[i].transform.position.z > buttonrank3d[aim].transform.position.z)
                    {
                        buttonrank3d[i].transform.position = new Vector3(buttonrank3d[i].transform.position.x, buttonrank3d[i].transform.position.y,
                            buttonrank3d[i].transform.position.z - speedz);
                    }
                    else
                    {
                        buttonrank3d[i].transform.position = new Vector3(buttonrank3d[i].transform.position.x, buttonrank3d[i].transform.position.y,
                            buttonrank3d[aim].transform.position.z);
                    }
                }

                if (i == ranklevel + 1)
                {
                    int aim = 5;
                    float speedx = 0.015f;
                    float speedz = 0.015f;
                    if (buttonrank3d[i].transform.position.x <buttonrank3d[aim].transform.position.x)
                    {
                        buttonrank3d[i].transform.position = new Vector3(buttonrank3d[i].transform.position.x + speedx, buttonrank3d[i].transform.position.y,
                            buttonrank3d[i].transform.position.z);
                    }
                    else
                    {
                        buttonrank3d[i].transform.position = new Vector3(buttonrank3d[aim].transform.position.x, buttonrank3d[i].transform.position.y,
                            buttonrank3d[i].transform.position.z);
                    }
                    if (buttonrank3d[i].transform.position.z <buttonrank3d[aim].transform.position.z)
                    {
                        buttonrank3d[i].transform.position = new Vector3(buttonrank3d[i].transform.position.x, buttonrank3d[i].transform.position.y,
                            buttonrank3d[i].transform.position.z + speedz);
                    }
                    else
                    {
                        buttonrank3d[i].transform.position = new Vector3(buttonrank3d[i].transform.position.x, buttonrank3d[i].transform.position.y,
                            buttonrank3d[aim].transform.position.z);
                    }
                }

            }
            // Spins the title faster at higher difficulty: 0.15*(sqrt(ranklevel)+1) degrees per
            // Update, which is 0.15 at level 0 and about 0.41 at level 3.
            ranktitleimg.transform.localEulerAngles = new Vector3
                (ranktitleimg.transform.localEulerAngles.x, ranktitleimg.transform.localEulerAngles.y, ranktitleimg.transform.localEulerAngles.z + 0.15f * (Mathf.Pow(ranklevel, 0.5f) + 1));
            // Two opposing 0.01 steps toward the chosen box's height. Far from the target only one
            // fires; within 0.01 both fire and cancel, so the marker holds. For example, at 1.00
            // with target 1.005 it goes to 1.01 and straight back to 1.00.
            if (ranktitletarget.transform.position.y - 0.01f <= buttonrank3d[ranklevel + 1].transform.position.y)
            {
                ranktitletarget.transform.position = new Vector3(ranktitletarget.transform.position.x, ranktitletarget.transform.position.y + 0.01f, ranktitletarget.transform.position.z);
            }
            if (ranktitletarget.transform.position.y + 0.01f >= buttonrank3d[ranklevel + 1].transform.position.y)
            {
                ranktitletarget.transform.position = new Vector3(ranktitletarget.transform.position.x, ranktitletarget.transform.position.y - 0.01f, ranktitletarget.transform.position.z);
            }
            // A temporary object that only holds the anchor position for the rolls. It is created
            // here and destroyed at the end of this block on each Update.
            GameObject rollbnd = new GameObject();
            bool rollbndset = false;
            // rankrollcount moves one step per tick toward 10 at level 3 and toward 0 otherwise.
            // dir below gives the sign of the alpha change.
            if (ranklevel == 3 && rankrollcount < 10 && framefstwork == true) { rankrollcount++; }
            if (ranklevel != 3 && rankrollcount > 0 && framefstwork == true) { rankrollcount--; }
            float texturespeed = 15.0f / 255.0f;
            float dir = 1;
            if (ranklevel == 3)
            {
                dir = 1;
            }
            else
            {
                dir = -1;
            }

            foreach (GameObject go in rankroll)
            {
                float spd = 0.0007f;
                // The first sprite in the array only sets the anchor and does not move. Later ones
                // scroll and jump back to the anchor after falling four of their heights.
                if (rollbndset == false)
                {
                    rollbnd.transform.position = go.transform.position;
                }
                else
                {
                    go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - spd, go.transform.position.z);
                    if (-go.transform.position.y + rollbnd.transform.position.y >= 4 * go.GetComponent<Renderer>().bounds.size.y)
                    {
                        go.transform.position = rollbnd.transform.position;
                    }
                }
                rollbndset = true;
                // Alpha dip around the swap. With the count rising and dir = 1, counts 1 to 4 each
                // lower alpha by 15/255, count 5 lowers and raises (net zero) and swaps, and
                // counts 6 to 9 restore it. Falling with dir = -1 mirrors this, so each change
                // dips alpha by 60/255 and restores it.
                if (rankrollcount <= 5 && rankrollcount > 0 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a - dir * texturespeed);
                }
                if (rankrollcount >= 5 && rankrollcount < 10 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a + dir * texturespeed);
                }
                // At count 5 the sprite is copied from the scene object named
                // titlerollbound_spriteln for level 3, or titlerollbound_spriteoth otherwise. Both
                // are looked up by name.
                if (rankrollcount == 5 && ranklevel == 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteln").GetComponent<SpriteRenderer>().sprite;
                }
                else if (rankrollcount == 5 && ranklevel != 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteoth").GetComponent<SpriteRenderer>().sprite;
                }
            }
            rollbndset = false;
            // Same scroll, dip and swap for rankroll2, at a scroll speed of 0.0009.
            foreach (GameObject go in rankroll2)
            {
                float spd = 0.0009f;
                if (rollbndset == false)
                {
                    rollbnd.transform.position = go.transform.position;
                }
                else
                {
                    go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - spd, go.transform.position.z);
                    if (-go.transform.position.y + rollbnd.transform.position.y >= 4 * go.GetComponent<Renderer>().bounds.size.y)
                    {
                        go.transform.position = rollbnd.transform.position;
                    }
                }
                rollbndset = true;
                if (rankrollcount <= 5 && rankrollcount > 0 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a - dir * texturespeed);
                }
                if (rankrollcount >= 5 && rankrollcount < 10 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a + dir * texturespeed);
                }

                if (rankrollcount == 5 && ranklevel == 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteln").GetComponent<SpriteRenderer>().sprite;
                }
                else if (rankrollcount == 5 && ranklevel != 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteoth").GetComponent<SpriteRenderer>().sprite;
                }
            }
            Object.Destroy(rollbnd);
            // Starts the difficulty particles once. The flag keeps Play from being called on every
            // Update.
            if (rankpartsysiswork == false)
            {
                rankpartsys.GetComponent<ParticleSystem>().Play();
                rankpartsysiswork = true;
            }

            //rankparticle
            var emission = rankpartsys.GetComponent<ParticleSystem>().emission;
            // Emission rises with difficulty: 10, 50, 100 and 300 particles per second for levels
            // 0 to 3.
            if (ranklevel == 0)
            {
                emission.rateOverTime = 10;
            }
            if (ranklevel == 1)
            {
                emission.rateOverTime = 50;
            }
            if (ranklevel == 2)
            {
                emission.rateOverTime = 100;
            }
            if (ranklevel == 3)
            {
                emission.rateOverTime = 300;
            }
            // Difficulty camera target. framefstwork is then cleared so the box slide and roll
            // ramp wait for the next tick.
            cam3d_sldpos = cam3dtran1.transform.position;
            cam3d_sldrot = cam3dtran1.transform.rotation;
            framefstwork = false;
        }
        else if (gameselect == 0)
        {
            // Only the main menu stops the difficulty particles, so the transitions and the player
            // and badge screens leave them as they are.
            rankpartsysiswork = false;
            rankpartsys.GetComponent<ParticleSystem>().Stop();
            if(currentcount-gameselectcount==5)
            {
                rankpartsys.GetComponent<ParticleSystem>().Clear();
            }
        }
        if (gameselect==2)
        {
            // Tutorial camera target.
            cam3d_sldpos = cam3dtran2.transform.position;
            cam3d_sldrot = cam3dtran2.transform.rotation;
        }
        //难度选择玩家部分动画部分
        if (gameselect == 3)
        {
            // The spin sign follows the direction of the last player change: +1 after Down, -1
            // after Up.
            int dir = 0;
            if (playerchangedirection)
            {
                dir = 1;
            }
            else
            {
                dir = -1;
            }
            ranktitleimg.transform.localEulerAngles = new Vector3
                (ranktitleimg.transform.localEulerAngles.x, ranktitleimg.transform.localEulerAngles.y, ranktitleimg.transform.localEulerAngles.z + 0.15f * (Mathf.Pow(ranklevel, 0.5f) + 1));
            //fumo机器出现动画
            if (currentcount-playerlevelchangeframe<=10)
            {
                // For 10 ticks after a change, the circle turns dir*(10-e)/3 degrees per Update,
                // where e is the number of ticks since the change. That is about 3.3 at e = 0, 1
                // at e = 7 and 0 at e = 10.
                fumocircle.transform.eulerAngles = new Vector3(fumocircle.transform.eulerAngles.x, fumocircle.transform.eulerAngles.y, fumocircle.transform.eulerAngles.z + dir * 1f * (10-(currentcount-playerlevelchangeframe)) / 3f);
            }
            // The name and description are indexed by playerno in Playerselecttext, which needs at
            // least playermaxno entries in each list.
            fumoname.GetComponent<TextMesh>().text = playerselecttext.fumoname[playerno];
            fumoinfo.GetComponent<TextMesh>().text = playerselecttext.fumoinfo[playerno];
            cam3d_sldpos = cam3dtran3.transform.position;
            cam3d_sldrot = cam3dtran3.transform.rotation;
            framefstwork = false;
        }
        //徽章
        if(gameselect==4)
        {
            ranktitleimg.transform.localEulerAngles = new Vector3
                (ranktitleimg.transform.localEulerAngles.x, ranktitleimg.transform.localEulerAngles.y, ranktitleimg.transform.localEulerAngles.z + 0.15f * (Mathf.Pow(ranklevel, 0.5f) + 1));
            // For 15 ticks after a Down press, badge i heads for slot (badgenoUIoffset + i) mod 3,
            // and the badge bound for slot 0 gets the special drop. With offset 1, badge 0 goes to
            // slot 1, badge 1 to slot 2, and badge 2 to slot 0.
            if (currentcount - playerlevelchangeframe <= 15)
            {
                int i = 0;
                foreach (GameObject go in badgelist)
                {
                    int j = badgenoUIoffset + i;
                    bool spec = false;
                    // One subtraction is enough because both the offset and the badge index are
                    // below 3.
                    if (j >= 3)
                    {
                        j -= 3;
                    }
                    if (j == 0)
                    {
                        spec = true;
                    }
                    transbadgepos(go, badgepos[j], badgerot[j], badgescl[j], spec, badgeno);
                    i++;
                }
            }
        }
        //练习模式
        if (gameselect == 5)
        {
            int i = 0;
            foreach(GameObject go in buttonrank3d)
            {
                // Hides entries 0 to 4 and entry 8 of buttonrank3d while a practice stage is
                // chosen. Transition 951 shows them again.
                if (i <= 4||i==8)
                {
                    go.SetActive(false);
                }
                i++;
            }
            // The title and both rows appear 5 ticks into the screen. The else branch below hides
            // them 1 tick into any other screen or transition.
            if (currentcount - gameselectcount == 5)
            { 
                practicetitle.SetActive(true);
                select1.SetActive(true);
                select2.SetActive(true);
            }

            // The active row is opaque and the other row is half transparent.
            if (practiceselect == 0)
            {
                select1.GetComponent<TextMesh>().color = new Color(1, 1, 1, 1);
                select2.GetComponent<TextMesh>().color = new Color(1, 1, 1, 0.5f);
            }
            if (practiceselect == 1)
            {
                select1.GetComponent<TextMesh>().color = new Color(1, 1, 1, 0.5f);
                select2.GetComponent<TextMesh>().color = new Color(1, 1, 1, 1);
            }
            select1.GetComponent<TextMesh>().text = "STAGE " + practicestage;
            // The slice caption comes from practicemode for the current stage, slice and
            // difficulty.
            select2.GetComponent<TextMesh>().text = gameObject.GetComponent<practicemode>().getStageSliceName(practicestage, practiceslice, ranklevel);

            // From here the block repeats the difficulty screen's title spin, roll ramp and
            // particles, but not the box slide.
            ranktitleimg.transform.localEulerAngles = new Vector3
                (ranktitleimg.transform.localEulerAngles.x, ranktitleimg.transform.localEulerAngles.y, ranktitleimg.transform.localEulerAngles.z + 0.15f * (Mathf.Pow(ranklevel, 0.5f) + 1));
            GameObject rollbnd = new GameObject();
            bool rollbndset = false;
            if (ranklevel == 3 && rankrollcount < 10 && framefstwork == true) { rankrollcount++; }
            if (ranklevel != 3 && rankrollcount > 0 && framefstwork == true) { rankrollcount--; }
            float texturespeed = 15.0f / 255.0f;
            float dir = 1;
            if (ranklevel == 3)
            {
                dir = 1;
            }
            else
            {
                dir = -1;
            }

            foreach (GameObject go in rankroll)
            {
                float spd = 0.0007f;
                if (rollbndset == false)
                {
                    rollbnd.transform.position = go.transform.position;
                }
                else
                {
                    go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - spd, go.transform.position.z);
                    if (-go.transform.position.y + rollbnd.transform.position.y >= 4 * go.GetComponent<Renderer>().bounds.size.y)
                    {
                        go.transform.position = rollbnd.transform.position;
                    }
                }
                rollbndset = true;
                if (rankrollcount <= 5 && rankrollcount > 0 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a - dir * texturespeed);
                }
                if (rankrollcount >= 5 && rankrollcount < 10 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a + dir * texturespeed);
                }
                if (rankrollcount == 5 && ranklevel == 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteln").GetComponent<SpriteRenderer>().sprite;
                }
                else if (rankrollcount == 5 && ranklevel != 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteoth").GetComponent<SpriteRenderer>().sprite;
                }
            }
            rollbndset = false;
            foreach (GameObject go in rankroll2)
            {
                float spd = 0.0009f;
                if (rollbndset == false)
                {
                    rollbnd.transform.position = go.transform.position;
                }
                else
                {
                    go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - spd, go.transform.position.z);
                    if (-go.transform.position.y + rollbnd.transform.position.y >= 4 * go.GetComponent<Renderer>().bounds.size.y)
                    {
                        go.transform.position = rollbnd.transform.position;
                    }
                }
                rollbndset = true;
                if (rankrollcount <= 5 && rankrollcount > 0 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a - dir * texturespeed);
                }
                if (rankrollcount >= 5 && rankrollcount < 10 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a + dir * texturespeed);
                }

                if (rankrollcount == 5 && ranklevel == 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteln").GetComponent<SpriteRenderer>().sprite;
                }
                else if (rankrollcount == 5 && ranklevel != 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteoth").GetComponent<SpriteRenderer>().sprite;
                }
            }
            Object.Destroy(rollbnd);
            if (rankpartsysiswork == false)
            {
                rankpartsys.GetComponent<ParticleSystem>().Play();
                rankpartsysiswork = true;
            }
            var emission = rankpartsys.GetComponent<ParticleSystem>().emission;
            if (ranklevel == 0)
            {
                emission.rateOverTime = 10;
            }
            if (ranklevel == 1)
            {
                emission.rateOverTime = 50;
            }
            if (ranklevel == 2)
            {
                emission.rateOverTime = 100;
            }
            if (ranklevel == 3)
            {
                emission.rateOverTime = 300;
            }
            cam3d_sldpos = cam3dtran1.transform.position;
            cam3d_sldrot = cam3dtran1.transform.rotation;
            framefstwork = false;
        }
        else if(currentcount-gameselectcount==1)
        {
            // Runs for every value of gameselect except 5 when elapsed is 1, hiding the practice
            // labels one tick after each screen or transition starts.
            practicetitle.SetActive(false);
            select1.SetActive(false);
            select2.SetActive(false);
        }
        //退出主界面
        float diff = 0.01f;
        // Ticks since gameselectcount, computed once for all blocks below. A block that finishes
        // its transition zeroes it and restarts gameselectcount.
        int elapsed = currentcount - gameselectcount;
        if (gameselect == 901)
        {
            // The camera moves 0.025 per Update on each axis during this transition.
            diff = 0.025f;
            int dt = 0;
            foreach (GameObject go in buttonarray3d)
            {
                // All buttons are greyed. Each then drops 0.1 per tick for 29 ticks, with each
                // higher index starting 5 ticks earlier: button 3 over ticks 1 to 29 and button 0
                // over ticks 16 to 44. Each drops 2.9 units.
                go.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
                if (elapsed > 5 * (maxstate - dt) && elapsed < 30 + 5 * (maxstate - dt)&&!buttonrank3dframe)
                {
                    go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - 0.1f, go.transform.position.z);
                }
                dt++;
            }
            // For 30 ticks the story cube turns 2 degrees and sinks elapsed*0.01 per tick, 4.35 in
            // all. After tick 10 the second cube also moves 0.35 in x and sinks elapsed*0.02 per
            // tick. Transition 910 retraces both.
            if (elapsed < 30 && !buttonrank3dframe)
            {
                titlecube1.transform.localEulerAngles = new Vector3
                (titlecube1.transform.localEulerAngles.x, titlecube1.transform.localEulerAngles.y, titlecube1.transform.localEulerAngles.z + 2);
                titlecube1.transform.position = new Vector3
                (titlecube1.transform.position.x, titlecube1.transform.position.y - (((float)elapsed) / 10) * 0.1f, titlecube1.transform.position.z);
                if (elapsed>10)
                {
                    titlecube2.transform.position = new Vector3
                        (titlecube2.transform.position.x + 0.35f, titlecube2.transform.position.y - (((float)elapsed) / 10) * 0.2f, titlecube2.transform.position.z);
                    titlecube2.transform.localEulerAngles = new Vector3
                (titlecube2.transform.localEulerAngles.x + 1, titlecube2.transform.localEulerAngles.y + 4, titlecube2.transform.localEulerAngles.z);
                }
            }
            // At tick 10 the cube's scale is saved and multiplied by 8. Later ticks scale from the
            // saved value, so the factors do not compound.
            if (elapsed == 10 && !buttonrank3dframe)
            {
                float size = 8;
                rankselectcube1bv3 = rankselectcube1b.transform.localScale;
                rankselectcube1b.transform.localScale = new Vector3(size * rankselectcube1b.transform.localScale.x, size * rankselectcube1b.transform.localScale.y, size * rankselectcube1b.transform.localScale.z);
            }
            if (elapsed>10 && !buttonrank3dframe)
            {
                // The size eases back as 1+7*(1-(e-10)/50)^3 times the saved scale: about 7.6 at
                // tick 11, 1.9 at tick 35 and 1 at tick 60.
                float size =1+7*Mathf.Pow(1-(float)(elapsed - 10) / 50, 3);
                // Forces exactly 1 at tick 61, where the cubic would dip just below 1.
                if (elapsed==61)
                {
                    size = 1;
                }
                rankselectcube1b.transform.localScale = new Vector3(size * rankselectcube1bv3.x, size * rankselectcube1bv3.y, size * rankselectcube1bv3.z);
            }

            if (!buttonrank3dframe)
            {
                // Plane alpha ramps over ticks 30 to 60 and is clamped to 0..1; it is 0.5 at tick
                // 45.
                float planealpha = (float)(elapsed - 30) / 30;
                if (planealpha > 1)
                {
                    planealpha = 1;
                }
                if (planealpha < 0)
                {
                    planealpha = 0;
                }
                rankselectcube1.GetComponent<MeshRenderer>().material.color = new Color(rankselectcube1.GetComponent<MeshRenderer>().material.color.r, rankselectcube1.GetComponent<MeshRenderer>().material.color.g, rankselectcube1.GetComponent<MeshRenderer>().material.color.b, planealpha);
            }
            // The big cube stays transparent through tick 20, then gains 15/255 per tick until it
            // reaches 125/255 at tick 29.
            if (elapsed <= 20 && !buttonrank3dframe)
            {
                rankselectcube1b.GetComponent<MeshRenderer>().material.color = new Color(rankselectcube1b.GetComponent<MeshRenderer>().material.color.r, rankselectcube1b.GetComponent<MeshRenderer>().material.color.g, rankselectcube1b.GetComponent<MeshRenderer>().material.color.b, 0);
            }
            if (elapsed > 20 && !buttonrank3dframe)
            {
                rankselectcube1b.GetComponent<MeshRenderer>().material.color = new Color(rankselectcube1b.GetComponent<MeshRenderer>().material.color.r, rankselectcube1b.GetComponent<MeshRenderer>().material.color.g, rankselectcube1b.GetComponent<MeshRenderer>().material.color.b, ((elapsed - 20) * 15 > 125 ? 125 : (elapsed - 20) * 15) / 255.0f);
            }
            // Ticks 1 to 30 add 3/255 red per tick, 90/255 in all, to the title cubes' shared
            // material and to the plane. Transition 910 subtracts the same amounts.
            if (elapsed > 0 && elapsed <= 30 && !buttonrank3dframe)
            {
                purewhite_ram.color = new Color(purewhite_ram.color.r + 3.0f / 255, purewhite_ram.color.g, purewhite_ram.color.b);
                rankselectcube1.GetComponent<MeshRenderer>().material.color =new Color(rankselectcube1.GetComponent<MeshRenderer>().material.color.r + 3.0f / 255
                    , rankselectcube1.GetComponent<MeshRenderer>().material.color.g,rankselectcube1.GetComponent<MeshRenderer>().material.color.b,
                    rankselectcube1.GetComponent<MeshRenderer>().material.color.a);
            }
            if (!buttonrank3dframe)
            {
                // Fog is set to light blue at tick 0. From tick 30 it moves toward (160, 194,
                // 255)/255 at 4 and 6 per tick; green reaches its cap at tick 36 and red at tick
                // 45.
                if (elapsed == 0)
                {
                    RenderSettings.fogColor = new Color(101.0f / 255.0f, 159.0f / 255.0f, 1);
                }
                if (elapsed >= 30)
                {
                    int fogcount = elapsed - 30;
                    float r = (101 + 4 * fogcount) / 255.0f;
                    float g = (159 + 6 * fogcount) / 255.0f;
                    float b = (1);
                    if (r > 160.0f / 255.0f)
                    {
                        r = 160.0f / 255.0f;
                    }
                    if (g > 194.0f / 255.0f)
                    {
                        g = 194.0f / 255.0f;
                    }
                    if (elapsed > 0)
                    {
                        RenderSettings.fogColor = new Color(r, g, b);
                    }
                }
            }
            // Closes the once-per-tick gate. The steps below it run on every Update.
            buttonrank3dframe = true;
            // The title rolls, info text and title image fade out over 15 ticks. At tick 5 the
            // fade factor is 2/3, giving titleroll about 97/255 of its 145/255 peak.
            float fade = (float)(15 - (elapsed <= 15 ? elapsed : 15)) / 15;
            float roll2alpha = fade * 84 / 255;
            float rollalpha = fade * 145 / 255;
            foreach (GameObject go in titleroll)
            {
                go.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, rollalpha);
            }
            foreach (GameObject go in titleroll2)
            {
                go.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, roll2alpha);
            }
            PlayingInfo.GetComponent<TextMesh>().color = new Color(PlayingInfo.GetComponent<TextMesh>().color.r, PlayingInfo.GetComponent<TextMesh>().color.g, PlayingInfo.GetComponent<TextMesh>().color.b, (15 - (float)elapsed) / 15);
            // The title rolls keep scrolling while they fade.
            foreach (GameObject go in titleroll)
            {
                float spd = 0.0007f;
                go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - spd, go.transform.position.z);
                if (-go.transform.position.y + GameObject.Find("titlerollgroupbnd").transform.position.y >= 4 * go.GetComponent<Renderer>().bounds.size.y)
                {
                    go.transform.position = GameObject.Find("titlerollgroupbnd").transform.position;
                }
            }
            foreach (GameObject go in titleroll2)
            {
                float spd = 0.0009f;
                go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - spd, go.transform.position.z);
                if (-go.transform.position.y + GameObject.Find("titlerollgroupbnd_1").transform.position.y >= 4 * go.GetComponent<Renderer>().bounds.size.y)
                {
                    go.transform.position = GameObject.Find("titlerollgroupbnd_1").transform.position;
                }
            }
            //titlepartsys动画
            GameObject rollbnd = new GameObject();
            bool rollbndset = false;
            foreach (GameObject go in rankroll)
            {
                float spd = 0.0007f;
                // The rank rolls start transparent at tick 0 and fade in over ticks 51 to 60, to
                // 84/255 for rankroll and 145/255 for rankroll2. They are already scrolling around
                // their first-entry anchors meanwhile.
                if (elapsed == 0)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, 0);
                }
                if (elapsed <= 60 && elapsed > 50)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, (elapsed - 50) / 10.0f * 84 / 255.0f);
                }

                if (rollbndset == false)
                {
                    rollbnd.transform.position = go.transform.position;
                }
                else
                {
                    go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - spd, go.transform.position.z);
                    if (-go.transform.position.y + rollbnd.transform.position.y >= 4 * go.GetComponent<Renderer>().bounds.size.y)
                    {
                        go.transform.position = rollbnd.transform.position;
                    }
                }
                rollbndset = true;
            }
            rollbndset = false;
            foreach (GameObject go in rankroll2)
            {
                float spd = 0.0009f;
                if (elapsed == 0)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, 0);
                }
                if (elapsed <= 60 && elapsed > 50)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, (elapsed - 50) / 10.0f * 145 / 255.0f);
                }

                if (rollbndset == false)
                {
                    rollbnd.transform.position = go.transform.position;
                }
                else
                {
                    go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - spd, go.transform.position.z);
                    if (-go.transform.position.y + rollbnd.transform.position.y >= 4 * go.GetComponent<Renderer>().bounds.size.y)
                    {
                        go.transform.position = rollbnd.transform.position;
                    }
                }
                rollbndset = true;
            }
            Object.Destroy(rollbnd);
            // Title image alpha falls from 1 to 0 over 15 ticks and is clamped at 0. The second
            // image follows at 36/255 of that value.
            float titlealpha = (15 - (float)elapsed) / 15;
            if (titlealpha < 0)
            {
                titlealpha = 0;
            }
            TitleImg.GetComponent<SpriteRenderer>().color = new Color(TitleImg.GetComponent<SpriteRenderer>().color.r, TitleImg.GetComponent<SpriteRenderer>().color.g,
                TitleImg.GetComponent<SpriteRenderer>().color.b, titlealpha);
            TitleReimuImg.GetComponent<SpriteRenderer>().color = new Color(TitleReimuImg.GetComponent<SpriteRenderer>().color.r, TitleReimuImg.GetComponent<SpriteRenderer>().color.g,
                 TitleReimuImg.GetComponent<SpriteRenderer>().color.b, 36.0f / 255.0f * titlealpha);
            // At tick 15, after the title has faded, the camera target switches to the difficulty
            // view. Until then it keeps the main menu pose.
            if (elapsed==15)
            {
                cam3d_sldpos = cam3dtran1.transform.position;
                cam3d_sldrot = cam3dtran1.transform.rotation;
            }


            // After 60 ticks screen 1 takes over, and its elapsed count starts from this tick.
            if (elapsed>=60)
            {
                elapsed = 0;
                gameselect = 1;
                gameselectcount = currentcount;
            }
        }
        //退出难度选择（上级菜单）
        if (gameselect==910)
        {
            // The difficulty boxes are hidden at once. Screen 1 reactivates them the next time it
            // runs.
            foreach (GameObject go in buttonrank3d)
            {
                go.SetActive(false);
            }
            // The camera moves 0.03 per Update on each axis on the way back.
            diff = 0.03f;
            int dt = 0;
            foreach (GameObject go in buttonarray3d)
            {
                go.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
                // Buttons rise 0.1 per tick in windows from 21+3*dt to 51+3*dt, exclusive: button
                // 0 over ticks 22 to 50 and button 3 over ticks 31 to 59. Each rise is 29 ticks
                // and 2.9 units, undoing the drop in 901.
                if (elapsed > 30 - 3 * maxstate + 3 * dt && elapsed < 60 - 3 * maxstate + 3 * dt && !buttonrank3dframe)
                {
                    go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y + 0.1f, go.transform.position.z);
                }
                dt++;
            }
            // Mirror of 901: (29-e)*0.01 per tick over ticks 0 to 29 adds up to the same 4.35. The
            // second cube retraces its 0.35 and e*0.02 steps over ticks 11 to 29.
            if (elapsed < 30 && !buttonrank3dframe)
            {
                titlecube1.transform.localEulerAngles = new Vector3
                (titlecube1.transform.localEulerAngles.x, titlecube1.transform.localEulerAngles.y, titlecube1.transform.localEulerAngles.z - 2);
                titlecube1.transform.position = new Vector3
               (titlecube1.transform.position.x, titlecube1.transform.position.y + (29 - (float)elapsed) / 10 * 0.1f, titlecube1.transform.position.z);
                if (elapsed > 10)
                {
                    titlecube2.transform.position = new Vector3
                       (titlecube2.transform.position.x - 0.35f, titlecube2.transform.position.y + (((float)elapsed) / 10) * 0.2f, titlecube2.transform.position.z);
                    titlecube2.transform.localEulerAngles = new Vector3
                (titlecube2.transform.localEulerAngles.x - 1, titlecube2.transform.localEulerAngles.y - 4, titlecube2.transform.localEulerAngles.z);
                }
            }

            if (!buttonrank3dframe)
            {
                // The plane fades out over 15 ticks, clamped at 0.
                float planealpha = (float)(15 - elapsed) / 15;
                if (planealpha < 0)
                {
                    planealpha = 0;
                }
                rankselectcube1.GetComponent<MeshRenderer>().material.color = new Color(rankselectcube1.GetComponent<MeshRenderer>().material.color.r, rankselectcube1.GetComponent<MeshRenderer>().material.color.g, rankselectcube1.GetComponent<MeshRenderer>().material.color.b, planealpha);
            }

            if (!buttonrank3dframe)
            {
                // Big cube alpha falls by 8/255 per tick from 125/255 and is 0 from tick 16.
                rankselectcube1b.GetComponent<MeshRenderer>().material.color = new Color(rankselectcube1b.GetComponent<MeshRenderer>().material.color.r, rankselectcube1b.GetComponent<MeshRenderer>().material.color.g, rankselectcube1b.GetComponent<MeshRenderer>().material.color.b, ((125 - 8 * elapsed < 0 ? 0 : 125 - 8 * elapsed)) / 255.0f);
            }
            if (elapsed > 0 && elapsed <= 30 && !buttonrank3dframe)
            {
                purewhite_ram.color = new Color(purewhite_ram.color.r - 3.0f / 255, purewhite_ram.color.g, purewhite_ram.color.b);
                rankselectcube1.GetComponent<MeshRenderer>().material.color = new Color(rankselectcube1.GetComponent<MeshRenderer>().material.color.r - 3.0f / 255, rankselectcube1.GetComponent<MeshRenderer>().material.color.g, rankselectcube1.GetComponent<MeshRenderer>().material.color.b, rankselectcube1.GetComponent<MeshRenderer>().material.color.a);
            }
            if (!buttonrank3dframe)
            {
                // Fog returns from (160, 194) to the light blue at 4 and 6 per tick, clamped at
                // 101 and 159. Nothing is written at tick 0.
                float r = (160 - 4 * elapsed) / 255.0f;
                float g = (194 - 6 * elapsed) / 255.0f;
                float b = (1);
                if (r < 101.0f / 255.0f)
                {
                    r = 101.0f / 255.0f;
                }
                if (g < 159.0f / 255.0f)
                {
                    g = 159.0f / 255.0f;
                }
                if (elapsed > 0)
                {
                    RenderSettings.fogColor = new Color(r, g, b);
                }
            }
            buttonrank3dframe = true;

            // The title rolls and info text fade back in over 15 ticks.
            float fade = (float)(elapsed <= 15 ? elapsed : 15) / 15;
            float roll2alpha = fade * 84 / 255;
            float rollalpha = fade * 145 / 255;
            foreach (GameObject go in titleroll)
            {
                go.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, rollalpha);
            }
            foreach (GameObject go in titleroll2)
            {
                go.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, roll2alpha);

            }
            PlayingInfo.GetComponent<TextMesh>().color = new Color(PlayingInfo.GetComponent<TextMesh>().color.r, PlayingInfo.GetComponent<TextMesh>().color.g, PlayingInfo.GetComponent<TextMesh>().color.b, (float)elapsed / 15);
            foreach (GameObject go in titleroll)
            {
                float spd = 0.0007f;
                go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - spd, go.transform.position.z);
                if (-go.transform.position.y + GameObject.Find("titlerollgroupbnd").transform.position.y >= 4 * go.GetComponent<Renderer>().bounds.size.y)
                {
                    go.transform.position = GameObject.Find("titlerollgroupbnd").transform.position;
                }
            }
            foreach (GameObject go in titleroll2)
            {
                float spd = 0.0009f;
                go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - spd, go.transform.position.z);
                if (-go.transform.position.y + GameObject.Find("titlerollgroupbnd_1").transform.position.y >= 4 * go.GetComponent<Renderer>().bounds.size.y)
                {
                    go.transform.position = GameObject.Find("titlerollgroupbnd_1").transform.position;
                }
            }
            GameObject rollbnd = new GameObject();
            bool rollbndset = false;
            foreach (GameObject go in rankroll)
            {
                float spd = 0.0007f;
                // Up to tick 10, rank roll alpha is multiplied by 0.8 on each Update rather than
                // each tick, so the depth of this fade follows the number of Updates. Ten Updates
                // leave about 11%.
                if (elapsed <= 10)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, 0.8f * go.GetComponent<SpriteRenderer>().color.a);
                }
                if (rollbndset == false)
                {
                    rollbnd.transform.position = go.transform.position;
                }
                else
                {
                    go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - spd, go.transform.position.z);
                    if (-go.transform.position.y + rollbnd.transform.position.y >= 4 * go.GetComponent<Renderer>().bounds.size.y)
                    {
                        go.transform.position = rollbnd.transform.position;
                    }
                }
                rollbndset = true;
            }
            rollbndset = false;
            foreach (GameObject go in rankroll2)
            {
                float spd = 0.0009f;
                if (elapsed <= 10)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, 0.8f * go.GetComponent<SpriteRenderer>().color.a);
                }
                if (rollbndset == false)
                {
                    rollbnd.transform.position = go.transform.position;
                }
                else
                {
                    go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - spd, go.transform.position.z);
                    if (-go.transform.position.y + rollbnd.transform.position.y >= 4 * go.GetComponent<Renderer>().bounds.size.y)
                    {
                        go.transform.position = rollbnd.transform.position;
                    }
                }
                rollbndset = true;
            }
            Object.Destroy(rollbnd);
            // The title image and its companion fade back in over the last 10 ticks.
            if (elapsed >= 50)
            {
                TitleImg.GetComponent<SpriteRenderer>().color = new Color(TitleImg.GetComponent<SpriteRenderer>().color.r, TitleImg.GetComponent<SpriteRenderer>().color.g,
                    TitleImg.GetComponent<SpriteRenderer>().color.b, (elapsed - 50) / 10.0f);
                TitleReimuImg.GetComponent<SpriteRenderer>().color = new Color(TitleReimuImg.GetComponent<SpriteRenderer>().color.r, TitleReimuImg.GetComponent<SpriteRenderer>().color.g,
                     TitleReimuImg.GetComponent<SpriteRenderer>().color.b, 36.0f / 255.0f * (elapsed - 50) / 10);
            }

            // From tick 1 the camera heads back to the pose saved in Start.
            if (elapsed == 1)
            {
                cam3d_sldpos = cam3d_initpos;
                cam3d_sldrot = cam3d_initrot;
            }
            // Returning to the main menu also re-enables the four texts that screen 1 hid.
            if (elapsed >= 60)
            {
                elapsed = 0;
                gameselect = 0;
                gameselectcount = currentcount;
                gamestart.enabled = true;
                tutorial.enabled = true;
                quit.enabled = true;
                info.enabled = true;
            }
        }
        if (gameselect == 902)
        {
            diff = 0.1f;
        }

        if (gameselect==913)
        {
            // The camera moves only 0.001 per Update during this transition.
            diff = 0.001f;
            // For ticks 0 to 15 both cubes grow by 1+0.002*(15-e) in x and by 1+0.0047*(15-e) in z
            // per tick, compounding to about 1.27 in x and 1.73 in z. 931 and 935 divide by the
            // same factors, and 953 repeats this growth.
            if (!buttonrank3dframe&&elapsed<=15)
            {
                rankselectcube1.transform.localScale=new Vector3(rankselectcube1.transform.localScale.x * (1 + 0.03f * (float)(15-elapsed)/15), rankselectcube1.transform.localScale.y,
                    rankselectcube1.transform.localScale.z * (1 + 0.07f * (float)(15 - elapsed) / 15));
                rankselectcube1b.transform.localScale= new Vector3(rankselectcube1b.transform.localScale.x * (1 + 0.03f * (float)(15 - elapsed) / 15), rankselectcube1b.transform.localScale.y,
                    rankselectcube1b.transform.localScale.z * (1 + 0.07f * (float)(15 - elapsed) / 15));
            }
            // Keeps the difficulty-based title spin running.
            ranktitleimg.transform.localEulerAngles = new Vector3
                (ranktitleimg.transform.localEulerAngles.x, ranktitleimg.transform.localEulerAngles.y, ranktitleimg.transform.localEulerAngles.z + 0.15f * (Mathf.Pow(ranklevel, 0.5f) + 1));

            // Rank roll alpha is set from elapsed: 84-3e for rankroll and 145-3e for rankroll2,
            // reaching 0 at ticks 28 and 49. The ramp below then adds its own per-tick change.
            foreach (GameObject go in rankroll)
            {
                go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, ((84 - 3*elapsed < 0 ? 0 : 84 - 3*elapsed)) / 255.0f);
            }
            foreach (GameObject go in rankroll2)
            {
                go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, ((145 - 3*elapsed < 0 ? 0 : 145 -3*elapsed))/ 255.0f);
            }

            GameObject rollbnd = new GameObject();
            bool rollbndset = false;
            // The roll ramp and scroll continue, so a level change made just before Z still
            // finishes its dip and swap here.
            if (ranklevel == 3 && rankrollcount < 10 && framefstwork == true) { rankrollcount++; }
            if (ranklevel != 3 && rankrollcount > 0 && framefstwork == true) { rankrollcount--; }
            float texturespeed = 15.0f / 255.0f;
            float dir = 1;
            if (ranklevel == 3)
            {
                dir = 1;
            }
            else
            {
                dir = -1;
            }

            foreach (GameObject go in rankroll)
            {
                float spd = 0.0007f;
                if (rollbndset == false)
                {
                    rollbnd.transform.position = go.transform.position;
                }
                else
                {
                    go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - spd, go.transform.position.z);
                    if (-go.transform.position.y + rollbnd.transform.position.y >= 4 * go.GetComponent<Renderer>().bounds.size.y)
                    {
                        go.transform.position = rollbnd.transform.position;
                    }
                }
                rollbndset = true;
                if (rankrollcount <= 5 && rankrollcount > 0 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a - dir * texturespeed);
                }
                if (rankrollcount >= 5 && rankrollcount < 10 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a + dir * texturespeed);
                }
                if (rankrollcount == 5 && ranklevel == 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteln").GetComponent<SpriteRenderer>().sprite;
                }
                else if (rankrollcount == 5 && ranklevel != 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteoth").GetComponent<SpriteRenderer>().sprite;
                }
            }
            rollbndset = false;
            foreach (GameObject go in rankroll2)
            {
                float spd = 0.0009f;
                if (rollbndset == false)
                {
                    rollbnd.transform.position = go.transform.position;
                }
                else
                {
                    go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - spd, go.transform.position.z);
                    if (-go.transform.position.y + rollbnd.transform.position.y >= 4 * go.GetComponent<Renderer>().bounds.size.y)
                    {
                        go.transform.position = rollbnd.transform.position;
                    }
                }
                rollbndset = true;
                if (rankrollcount <= 5 && rankrollcount > 0 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a - dir * texturespeed);
                }
                if (rankrollcount >= 5 && rankrollcount < 10 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a + dir * texturespeed);
                }

                if (rankrollcount == 5 && ranklevel == 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteln").GetComponent<SpriteRenderer>().sprite;
                }
                else if (rankrollcount == 5 && ranklevel != 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteoth").GetComponent<SpriteRenderer>().sprite;
                }
            }
            Object.Destroy(rollbnd);
            if (!buttonrank3dframe)
            {
                // Fog brightens by 2 per tick from (160, 194) to its cap of (190, 224), reached at
                // tick 15.
                float r = (160 + 2 * elapsed) / 255.0f;
                float g = (194 + 2 * elapsed) / 255.0f;
                float b = (1);
                if (r > 190.0f / 255.0f)
                {
                    r = 190.0f / 255.0f;
                }
                if (g > 224.0f / 255.0f)
                {
                    g = 224.0f / 255.0f;
                }
                if (elapsed > 0)
                {
                    RenderSettings.fogColor = new Color(r, g, b);
                }
            }
            if (!buttonrank3dframe)
            {
                // The front piece turns 0.4*e degrees per tick, about 708 degrees over ticks 0 to
                // 59, and fades by 5/255 per tick until it is gone at tick 51.
                buttonrank3d[0].transform.eulerAngles = new Vector3(buttonrank3d[0].transform.eulerAngles.x, buttonrank3d[0].transform.eulerAngles.y+4f*elapsed/10f, buttonrank3d[0].transform.eulerAngles.z);
                buttonrank3d[0].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (255 - 5 * elapsed >= 0 ? 255 - 5 * elapsed : 0) / 255.0f);
                // Entries 1 to 4 and 8 are hidden. Transitions 931 and 951 turn them back on.
                int dt = 0;
                foreach(GameObject go in buttonrank3d)
                {
                    if (dt!=0&&dt>=1&&dt<=4)
                    {
                        go.SetActive(false);
                    }
                    if(dt==8)
                    {
                        go.SetActive(false);
                    }
                    dt++;
                }
                // fumoselect stays transparent until tick 50. There, 26*(e-15) already exceeds
                // 255, so it appears at full alpha in one step.
                fumoselect.SetActive(true);
                fumocircle.SetActive(true);
                if(elapsed<50)
                {
                    fumoselect.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                }
                if(elapsed>=50)
                {
                    fumoselect.GetComponent<SpriteRenderer>().color = new Color(1,1,1, (26 * (elapsed-15)>=255?255: 26 * (elapsed - 15))/ 255.0f);
                }
                // The circle fades in from tick 15 at 5/255 per tick up to 99/255, reached at tick
                // 35. It also turns (60-e)/22 degrees per tick, about 2 at tick 15 and slowing to
                // near 0 by tick 59.
                if(elapsed<15)
                {
                    fumocircle.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                }
                else
                {
                    fumocircle.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (5 * (elapsed - 15)>=99?99: 5 * (elapsed - 15))/ 255.0f);
                    fumocircle.transform.eulerAngles = new Vector3(fumocircle.transform.eulerAngles.x, fumocircle.transform.eulerAngles.y, fumocircle.transform.eulerAngles.z + 1 * (float)(60 - elapsed) / 22);
                }
                // From tick 30 the name, image and info are active, and their alpha is reset to 0
                // on each tick. After tick 30 it is set to 9*(e-30)/255, for example 180/255 at
                // tick 50.
                if (elapsed >= 30)
                {
                    fumoname.SetActive(true);
                    fumoimg.SetActive(true);
                    fumoinfo.SetActive(true);
                    fumoname.GetComponent<TextMesh>().color = new Color(1, 1, 1, 0);
                    fumoinfo.GetComponent<TextMesh>().color = new Color(1, 1, 1, 0);
                }
                if (elapsed > 30)
                {
                    fumoname.GetComponent<TextMesh>().color = new Color(1, 1, 1, (9 * (elapsed - 30))/ 255.0f);
                    fumoinfo.GetComponent<TextMesh>().color = new Color(1, 1, 1, (9 * (elapsed - 30))/ 255.0f);
                }
            }
            buttonrank3dframe = true;
            // Player camera target. framefstwork is cleared so the roll ramp waits for the next
            // tick.
            cam3d_sldpos = cam3dtran3.transform.position;
            cam3d_sldrot = cam3dtran3.transform.rotation;
            framefstwork = false;
            // After 60 ticks the player screen takes over.
            if (elapsed >= 60)
            {
                elapsed = 0;
                gameselect = 3;
                gameselectcount = currentcount;
            }
        }
        if (gameselect == 931)
        {
            // The camera moves only 0.001 per Update on the way back.
            diff = 0.001f;
            // Undoes 913's widening by dividing by the same factors over ticks 0 to 15.
            if (!buttonrank3dframe && elapsed <= 15)
            {
                rankselectcube1.transform.localScale = new Vector3(rankselectcube1.transform.localScale.x * 1/(1 + 0.03f * (float)(15 - elapsed) / 15), rankselectcube1.transform.localScale.y,
                    rankselectcube1.transform.localScale.z *1 / (1 + 0.07f * (float)(15 - elapsed) / 15));
                rankselectcube1b.transform.localScale = new Vector3(rankselectcube1b.transform.localScale.x * 1 / (1 + 0.03f * (float)(15 - elapsed) / 15), rankselectcube1b.transform.localScale.y,
                    rankselectcube1b.transform.localScale.z * 1 / (1 + 0.07f * (float)(15 - elapsed) / 15)); 
            }
            ranktitleimg.transform.localEulerAngles = new Vector3
                (ranktitleimg.transform.localEulerAngles.x, ranktitleimg.transform.localEulerAngles.y, ranktitleimg.transform.localEulerAngles.z + 0.15f * (Mathf.Pow(ranklevel, 0.5f) + 1));

            // Rank rolls fade back in at 3/255 per tick, capped at 84/255 and 145/255.
            foreach (GameObject go in rankroll)
            {
                go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, ((3*elapsed > 84 ? 84 : 3* elapsed)) / 255.0f);
            }
            foreach (GameObject go in rankroll2)
            {
                go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, ((3*elapsed > 145 ? 145 : 3*elapsed)) / 255.0f);
            }

            GameObject rollbnd = new GameObject();
            bool rollbndset = false;
            if (ranklevel == 3 && rankrollcount < 10 && framefstwork == true) { rankrollcount++; }
            if (ranklevel != 3 && rankrollcount > 0 && framefstwork == true) { rankrollcount--; }
            float texturespeed = 15.0f / 255.0f;
            float dir = 1;
            if (ranklevel == 3)
            {
                dir = 1;
            }
            else
            {
                dir = -1;
            }

            foreach (GameObject go in rankroll)
            {
                float spd = 0.0007f;
                if (rollbndset == false)
                {
                    rollbnd.transform.position = go.transform.position;
                }
                else
                {
                    go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - spd, go.transform.position.z);
                    if (-go.transform.position.y + rollbnd.transform.position.y >= 4 * go.GetComponent<Renderer>().bounds.size.y)
                    {
                        go.transform.position = rollbnd.transform.position;
                    }
                }
                rollbndset = true;
                if (rankrollcount <= 5 && rankrollcount > 0 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a - dir * texturespeed);
                }
                if (rankrollcount >= 5 && rankrollcount < 10 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a + dir * texturespeed);
                }
                if (rankrollcount == 5 && ranklevel == 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteln").GetComponent<SpriteRenderer>().sprite;
                }
                else if (rankrollcount == 5 && ranklevel != 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteoth").GetComponent<SpriteRenderer>().sprite;
                }
            }
            rollbndset = false;
            foreach (GameObject go in rankroll2)
            {
                float spd = 0.0009f;
                if (rollbndset == false)
                {
                    rollbnd.transform.position = go.transform.position;
                }
                else
                {
                    go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - spd, go.transform.position.z);
                    if (-go.transform.position.y + rollbnd.transform.position.y >= 4 * go.GetComponent<Renderer>().bounds.size.y)
                    {
                        go.transform.position = rollbnd.transform.position;
                    }
                }
                rollbndset = true;
                if (rankrollcount <= 5 && rankrollcount > 0 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a - dir * texturespeed);
                }
                if (rankrollcount >= 5 && rankrollcount < 10 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a + dir * texturespeed);
                }

                if (rankrollcount == 5 && ranklevel == 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteln").GetComponent<SpriteRenderer>().sprite;
                }
                else if (rankrollcount == 5 && ranklevel != 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteoth").GetComponent<SpriteRenderer>().sprite;
                }
            }
            Object.Destroy(rollbnd);
            if (!buttonrank3dframe)
            {
                // Fog darkens by 2 per tick from (190, 224) back to (160, 194).
                float r = (190 -2*elapsed) / 255.0f;
                float g = (224-2*elapsed) / 255.0f;
                float b = (1);
                if (r < 160.0f / 255.0f)
                {
                    r = 160.0f / 255.0f;
                }
                if (g < 194.0f / 255.0f)
                {
                    g = 194.0f / 255.0f;
                }
                if (elapsed > 0)
                {
                    RenderSettings.fogColor = new Color(r, g, b);
                }
            }
            if (!buttonrank3dframe)
            {
                // The front piece takes fumoselect's rotation, dropping the turn added in 913, and
                // fades in at 5/255 per tick. Entries 1 to 4 and 8 are shown again.
                buttonrank3d[0].transform.eulerAngles =fumoselect.transform.eulerAngles;
                buttonrank3d[0].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (5 * elapsed>255?255: 5 * elapsed) / 255.0f);
                int dt = 0;
                foreach (GameObject go in buttonrank3d)
                {
                    if (dt != 0 && dt >= 1 && dt <= 4)
                    {
                        go.SetActive(true);
                    }
                    if (dt == 8)
                    {
                        go.SetActive(true);
                    }
                    dt++;
                }
                // From tick 10 fumoselect's alpha is 255-6e, so it starts at 195/255 and is clear
                // by tick 43. From tick 15 the circle's alpha is 99-2e, starting at 69/255 and
                // clear by tick 50.
                if(elapsed>=10)
                {
                    fumoselect.GetComponent<SpriteRenderer>().color = new Color(1,1,1,(255-6* elapsed<0?0: 255 - 6 * elapsed) / 255.0f);
                }
                if (elapsed >= 15)
                {
                    fumocircle.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, ( 99 - 2 * elapsed < 0 ? 0: 99 - 2 * elapsed) / 255.0f);
                }
                // Both are deactivated only on the Update where elapsed equals 60, which is also
                // the Update that ends this transition.
                if(elapsed==60)
                {
                    fumoselect.SetActive(false);
                    fumocircle.SetActive(false);
                }
                // From tick 1 the image is hidden, and the name and info fade by 9/255 per tick.
                // They are clear by tick 29 and deactivated at tick 30.
                if (elapsed > 0)
                {
                    fumoimg.SetActive(false);
                    fumoname.GetComponent<TextMesh>().color = new Color(1, 1, 1, (255 -9*elapsed < 0 ? 0 : 255 - 9*elapsed) / 255.0f);
                    fumoinfo.GetComponent<TextMesh>().color = new Color(1, 1, 1, (255-9*elapsed < 0 ? 0 : 255 - 9 * elapsed) / 255.0f);
                }
                if (elapsed == 30)
                {
                    fumoname.SetActive(false);
                    fumoinfo.SetActive(false);
                }
            }
            buttonrank3dframe = true;
            // Difficulty camera target.
            cam3d_sldpos = cam3dtran1.transform.position;
            cam3d_sldrot = cam3dtran1.transform.rotation;
            framefstwork = false;
            if (elapsed >= 60)
            {
                elapsed = 0;
                // After 60 ticks the difficulty screen takes over.
                gameselect = 1;
                gameselectcount = currentcount;
            }
        }
        //中间动画
        if (gameselect == 934)
        {
            // Keeps the title spin. Once per tick, fumoselect and info fade linearly over 60
            // ticks, the name loses 20/255 per tick and is gone by tick 13, and the circle drops
            // from 99/255 to 0 by tick 10.
            ranktitleimg.transform.localEulerAngles = new Vector3
                (ranktitleimg.transform.localEulerAngles.x, ranktitleimg.transform.localEulerAngles.y, ranktitleimg.transform.localEulerAngles.z + 0.15f * (Mathf.Pow(ranklevel,0.5f)+1));
            //fumo circle动画
            if(framefstwork)
            {
                //fumo被移动不选时变淡
                fumoselect.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (float)(60 - elapsed) / 60);//fumo被移动时变淡
                fumoname.GetComponent<TextMesh>().color = new Color(1, 1, 1, (255 - 20 * elapsed < 0 ? 0 : 255 - 20 * elapsed) / 255.0f);//name淡出
                fumocircle.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (99 - 10 * elapsed>=0?99 - 10 * elapsed:0) / 255.0f);//圆圈淡出
                fumoinfo.GetComponent<TextMesh>().color = new Color(1, 1, 1, (float)(60 - elapsed) / 60);//信息便淡
            }
            //徽章you wish for淡入
            if (elapsed==10)
            {
                // At tick 10 the wish-for badge is made transparent and activated along with the
                // chain. It then fades in by 1/50 per tick and is opaque at tick 60.
                badgeyouwishfor.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                badgeyouwishfor.SetActive(true);
                badgechain.SetActive(true);
            }
            if(elapsed>=10&&framefstwork)
            {
                badgeyouwishfor.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (float)(elapsed-10) / 50);
            }
            //链子下落动画
            if(elapsed>=10&&elapsed<=30&&framefstwork)
            {
                // The chain is placed 0.06*(30-e) above its Start position: 1.2 above at tick 10,
                // descending to exactly that position at tick 30.
                float dy = 0.06f * (30 - elapsed);
                badgechain.transform.position = new Vector3(badigechainpos.x, badigechainpos.y + dy, badigechainpos.z);
            }
            if (elapsed==30 && framefstwork)
            {
                // At tick 30 the badges are activated and their current poses are stored in
                // badgelist order, as the base for the fall below.
                int i = 0;
                foreach (GameObject go in badgelist)
                {
                    go.SetActive(true);
                    badgerotinit[i] = go.transform.rotation;
                    badgeposinit[i] = go.transform.position;
                    i++;
                }
            }
            if (elapsed >= 30 && elapsed <= 60 && framefstwork)
            {

                int i = 0;
                // Badges are placed 0.01*(60-e)^1.5 above the stored positions. That is about 1.64
                // at tick 30, so they first jump up, then fall to 0.32 above at tick 50 and land
                // at tick 60.
                float dy = 0.01f * Mathf.Pow(60 - elapsed, 1.5f);
                foreach (GameObject go in badgelist)
                {
                    go.transform.position = new Vector3(badgeposinit[i].x, badgeposinit[i].y+dy, badgeposinit[i].z);
                    i++;
                }
            }
            framefstwork = false;
            if (elapsed >= 60)
            {
                elapsed = 0;
                // After 60 ticks the badge screen takes over.
                gameselect = 4;
                gameselectcount = currentcount;
            }
        }
        //badge动画
        if (gameselect == 943)
        {
            // Reverse of 934: the player visuals fade back in at the same rates, capped at their
            // normal levels, while the wish-for badge fades out from tick 10 and reaches 0 at tick
            // 60.
            ranktitleimg.transform.localEulerAngles = new Vector3
                (ranktitleimg.transform.localEulerAngles.x, ranktitleimg.transform.localEulerAngles.y, ranktitleimg.transform.localEulerAngles.z + 0.15f * (Mathf.Pow(ranklevel, 0.5f) + 1));
            //fumo circle动画
            if (framefstwork)
            {
                //fumo被移动不选时变淡
                fumoselect.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (float)(elapsed) / 60);//fumo被移动时变淡
                fumoname.GetComponent<TextMesh>().color = new Color(1, 1, 1, (20 * elapsed > 255 ? 255 : 20 * elapsed) / 255.0f);//name淡出
                fumocircle.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (10 * elapsed > 99 ? 99 : 10 * elapsed) / 255.0f);//圆圈淡出
                fumoinfo.GetComponent<TextMesh>().color = new Color(1, 1, 1, (float)(elapsed) / 60);//信息便淡
            }
            //徽章you wish for淡出
            if (elapsed >= 10 && framefstwork)
            {
                badgeyouwishfor.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (float)(60-elapsed) / 50);
            }
            if (elapsed >= 10 && elapsed <= 30 && framefstwork)
            {
                // The chain slides down and to the left together by 0.001*(e-10)^2.5. It reaches
                // about 1.79 from its rest position at tick 30 and stays there.
                float dy = 0.001f * Mathf.Pow(elapsed-10, 2.5f);
                badgechain.transform.position = new Vector3(badigechainpos.x - dy, badigechainpos.y - dy, badigechainpos.z);
            }
            // The badges are hidden from tick 15.
            if (elapsed >= 15 && framefstwork)
            {
                foreach(GameObject go in badgelist)
                {
                    go.SetActive(false);
                }
            }
            framefstwork = false;

            if (elapsed >= 60)
            {
                elapsed = 0;
                // After 60 ticks the player screen takes over again.
                gameselect = 3;
                gameselectcount = currentcount;
            }
        }
        //退出选择玩家（上级菜单）
        if(gameselect==935)
        {
            // Back to the practice choice: the same cube shrink, roll fade-in, fog and player
            // fade-out as 931. The difference is that entries 0 to 4 and 8 stay hidden and the
            // transition ends on screen 5.
            diff = 0.001f;
            if (!buttonrank3dframe && elapsed <= 15)
            {
                rankselectcube1.transform.localScale = new Vector3(rankselectcube1.transform.localScale.x * 1 / (1 + 0.03f * (float)(15 - elapsed) / 15), rankselectcube1.transform.localScale.y,
                    rankselectcube1.transform.localScale.z * 1 / (1 + 0.07f * (float)(15 - elapsed) / 15));
                rankselectcube1b.transform.localScale = new Vector3(rankselectcube1b.transform.localScale.x *1 / (1 + 0.03f * (float)(15 - elapsed) / 15), rankselectcube1b.transform.localScale.y,
                    rankselectcube1b.transform.localScale.z *1 /(1 + 0.07f * (float)(15 - elapsed) / 15));
            }
            int i = 0;
            foreach (GameObject go in buttonrank3d)
            {
                if (i <= 4 || i == 8)
                {
                    go.SetActive(false);
                }
                i++;
            }
            ranktitleimg.transform.localEulerAngles = new Vector3
                (ranktitleimg.transform.localEulerAngles.x, ranktitleimg.transform.localEulerAngles.y, ranktitleimg.transform.localEulerAngles.z + 0.15f * (Mathf.Pow(ranklevel, 0.5f) + 1));

            foreach (GameObject go in rankroll)
            {
                go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, ((3 * elapsed > 84 ? 84 : 3 * elapsed)) / 255.0f);
            }
            foreach (GameObject go in rankroll2)
            {
                go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, ((3 * elapsed > 145 ? 145 : 3 * elapsed)) / 255.0f);
            }

            GameObject rollbnd = new GameObject();
            bool rollbndset = false;
            if (ranklevel == 3 && rankrollcount < 10 && framefstwork == true) { rankrollcount++; }
            if (ranklevel != 3 && rankrollcount > 0 && framefstwork == true) { rankrollcount--; }
            float texturespeed = 15.0f / 255.0f;
            float dir = 1;
            if (ranklevel == 3)
            {
                dir = 1;
            }
            else
            {
                dir = -1;
            }

            foreach (GameObject go in rankroll)
            {
                float spd = 0.0007f;
                if (rollbndset == false)
                {
                    rollbnd.transform.position = go.transform.position;
                }
                else
                {
                    go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - spd, go.transform.position.z);
                    if (-go.transform.position.y + rollbnd.transform.position.y >= 4 * go.GetComponent<Renderer>().bounds.size.y)
                    {
                        go.transform.position = rollbnd.transform.position;
                    }
                }
                rollbndset = true;
                if (rankrollcount <= 5 && rankrollcount > 0 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a - dir * texturespeed);
                }
                if (rankrollcount >= 5 && rankrollcount < 10 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a + dir * texturespeed);
                }
                if (rankrollcount == 5 && ranklevel == 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteln").GetComponent<SpriteRenderer>().sprite;
                }
                else if (rankrollcount == 5 && ranklevel != 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteoth").GetComponent<SpriteRenderer>().sprite;
                }
            }
            rollbndset = false;
            foreach (GameObject go in rankroll2)
            {
                float spd = 0.0009f;
                if (rollbndset == false)
                {
                    rollbnd.transform.position = go.transform.position;
                }
                else
                {
                    go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - spd, go.transform.position.z);
                    if (-go.transform.position.y + rollbnd.transform.position.y >= 4 * go.GetComponent<Renderer>().bounds.size.y)
                    {
                        go.transform.position = rollbnd.transform.position;
                    }
                }
                rollbndset = true;
                if (rankrollcount <= 5 && rankrollcount > 0 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a - dir * texturespeed);
                }
                if (rankrollcount >= 5 && rankrollcount < 10 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a + dir * texturespeed);
                }

                if (rankrollcount == 5 && ranklevel == 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteln").GetComponent<SpriteRenderer>().sprite;
                }
                else if (rankrollcount == 5 && ranklevel != 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteoth").GetComponent<SpriteRenderer>().sprite;
                }
            }
            Object.Destroy(rollbnd);
            if (!buttonrank3dframe)
            {
                float r = (190 - 2 * elapsed) / 255.0f;
                float g = (224 - 2 * elapsed) / 255.0f;
                float b = (1);
                if (r < 160.0f / 255.0f)
                {
                    r = 160.0f / 255.0f;
                }
                if (g < 194.0f / 255.0f)
                {
                    g = 194.0f / 255.0f;
                }
                if (elapsed > 0)
                {
                    RenderSettings.fogColor = new Color(r, g, b);
                }
            }
            if (!buttonrank3dframe)
            {
                if (elapsed >= 10)
                {
                    fumoselect.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (255 - 6 * elapsed < 0 ? 0 : 255 - 6 * elapsed) / 255.0f);
                }
                if (elapsed >= 15)
                {
                    fumocircle.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (99 - 2 * elapsed < 0 ? 0 : 99 - 2 * elapsed) / 255.0f);
                }
                if (elapsed == 60)
                {
                    fumoselect.SetActive(false);
                    fumocircle.SetActive(false);
                }
                if (elapsed > 0)
                {
                    fumoimg.SetActive(false);
                    fumoname.GetComponent<TextMesh>().color = new Color(1, 1, 1, (255 - 9 * elapsed < 0 ? 0 : 255 - 9 * elapsed) / 255.0f);
                    fumoinfo.GetComponent<TextMesh>().color = new Color(1, 1, 1, (255 - 9 * elapsed < 0 ? 0 : 255 - 9 * elapsed) / 255.0f);
                }
                if (elapsed == 30)
                {
                    fumoname.SetActive(false);
                    fumoinfo.SetActive(false);
                }
            }
            buttonrank3dframe = true;
            // The camera heads for the difficulty view, which the practice screen also uses.
            cam3d_sldpos =cam3dtran1.transform.position;
            cam3d_sldrot = cam3dtran1.transform.rotation;
            framefstwork = false;
            if (elapsed >= 60)
            {
                elapsed = 0;
                // After 60 ticks the practice choice screen takes over.
                gameselect = 5;
                gameselectcount = currentcount;
            }
        }
        //练习模式进入选择玩家
        if (gameselect == 953)
        {
            // Practice choice to the player screen: the same steps as 913, except that the front
            // piece only fades and does not turn.
            diff = 0.001f;
            if (!buttonrank3dframe && elapsed <= 15)
            {
                rankselectcube1.transform.localScale = new Vector3(rankselectcube1.transform.localScale.x * (1 + 0.03f * (float)(15 - elapsed) / 15), rankselectcube1.transform.localScale.y,
                    rankselectcube1.transform.localScale.z * (1 + 0.07f * (float)(15 - elapsed) / 15));
                rankselectcube1b.transform.localScale = new Vector3(rankselectcube1b.transform.localScale.x * (1 + 0.03f * (float)(15 - elapsed) / 15), rankselectcube1b.transform.localScale.y,
                    rankselectcube1b.transform.localScale.z * (1 + 0.07f * (float)(15 - elapsed) / 15));
            }
            ranktitleimg.transform.localEulerAngles = new Vector3
                (ranktitleimg.transform.localEulerAngles.x, ranktitleimg.transform.localEulerAngles.y, ranktitleimg.transform.localEulerAngles.z + 0.15f * (Mathf.Pow(ranklevel, 0.5f) + 1));

            foreach (GameObject go in rankroll)
            {
                go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, ((84 - 3 * elapsed < 0 ? 0 : 84 - 3 * elapsed)) / 255.0f);
            }
            foreach (GameObject go in rankroll2)
            {
                go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, ((145 - 3 * elapsed < 0 ? 0 : 145 - 3 * elapsed)) / 255.0f);
            }

            GameObject rollbnd = new GameObject();
            bool rollbndset = false;
            if (ranklevel == 3 && rankrollcount < 10 && framefstwork == true) { rankrollcount++; }
            if (ranklevel != 3 && rankrollcount > 0 && framefstwork == true) { rankrollcount--; }
            float texturespeed = 15.0f / 255.0f;
            float dir = 1;
            if (ranklevel == 3)
            {
                dir = 1;
            }
            else
            {
                dir = -1;
            }

            foreach (GameObject go in rankroll)
            {
                float spd = 0.0007f;
                if (rollbndset == false)
                {
                    rollbnd.transform.position = go.transform.position;
                }
                else
                {
                    go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - spd, go.transform.position.z);
                    if (-go.transform.position.y + rollbnd.transform.position.y >= 4 * go.GetComponent<Renderer>().bounds.size.y)
                    {
                        go.transform.position = rollbnd.transform.position;
                    }
                }
                rollbndset = true;
                if (rankrollcount <= 5 && rankrollcount > 0 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a - dir * texturespeed);
                }
                if (rankrollcount >= 5 && rankrollcount < 10 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a + dir * texturespeed);
                }
                if (rankrollcount == 5 && ranklevel == 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteln").GetComponent<SpriteRenderer>().sprite;
                }
                else if (rankrollcount == 5 && ranklevel != 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteoth").GetComponent<SpriteRenderer>().sprite;
                }
            }
            rollbndset = false;
            foreach (GameObject go in rankroll2)
            {
                float spd = 0.0009f;
                if (rollbndset == false)
                {
                    rollbnd.transform.position = go.transform.position;
                }
                else
                {
                    go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - spd, go.transform.position.z);
                    if (-go.transform.position.y + rollbnd.transform.position.y >= 4 * go.GetComponent<Renderer>().bounds.size.y)
                    {
                        go.transform.position = rollbnd.transform.position;
                    }
                }
                rollbndset = true;
                if (rankrollcount <= 5 && rankrollcount > 0 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a - dir * texturespeed);
                }
                if (rankrollcount >= 5 && rankrollcount < 10 && framefstwork == true)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r, go.GetComponent<SpriteRenderer>().color.g, go.GetComponent<SpriteRenderer>().color.b, go.GetComponent<SpriteRenderer>().color.a + dir * texturespeed);
                }

                if (rankrollcount == 5 && ranklevel == 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteln").GetComponent<SpriteRenderer>().sprite;
                }
                else if (rankrollcount == 5 && ranklevel != 3)
                {
                    go.GetComponent<SpriteRenderer>().sprite = GameObject.Find("titlerollbound_spriteoth").GetComponent<SpriteRenderer>().sprite;
                }
            }
            Object.Destroy(rollbnd);
            if (!buttonrank3dframe)
            {
                float r = (160 + 2 * elapsed) / 255.0f;
                float g = (194 + 2 * elapsed) / 255.0f;
                float b = (1);
                if (r > 190.0f / 255.0f)
                {
                    r = 190.0f / 255.0f;
                }
                if (g > 224.0f / 255.0f)
                {
                    g = 224.0f / 255.0f;
                }
                if (elapsed > 0)
                {
                    RenderSettings.fogColor = new Color(r, g, b);
                }
            }
            if (!buttonrank3dframe)
            {
                // The front piece fades by 5/255 per tick, while entries 1 to 4 and 8 are kept
                // hidden.
                buttonrank3d[0].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (255 - 5 * elapsed >= 0 ? 255 - 5 * elapsed : 0) / 255.0f);
                int dt = 0;
                foreach (GameObject go in buttonrank3d)
                {
                    if (dt != 0 && dt >= 1 && dt <= 4)
                    {
                        go.SetActive(false);
                    }
                    if (dt == 8)
                    {
                        go.SetActive(false);
                    }
                    dt++;
                }
                fumoselect.SetActive(true);
                fumocircle.SetActive(true);
                if (elapsed < 50)
                {
                    fumoselect.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                }
                if (elapsed >= 50)
                {
                    fumoselect.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (26 * (elapsed - 15) >= 255 ? 255 : 26 * (elapsed - 15)) / 255.0f);
                }
                if (elapsed < 15)
                {
                    fumocircle.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                }
                else
                {
                    fumocircle.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (5 * (elapsed - 15) >= 99 ? 99 : 5 * (elapsed - 15)) / 255.0f);
                    fumocircle.transform.eulerAngles = new Vector3(fumocircle.transform.eulerAngles.x, fumocircle.transform.eulerAngles.y, fumocircle.transform.eulerAngles.z + 1 * (float)(60 - elapsed) / 22);
                }
                if (elapsed >= 30)
                {
                    fumoname.SetActive(true);
                    fumoimg.SetActive(true);
                    fumoinfo.SetActive(true);
                    fumoname.GetComponent<TextMesh>().color = new Color(1, 1, 1, 0);
                    fumoinfo.GetComponent<TextMesh>().color = new Color(1, 1, 1, 0);
                }
                if (elapsed > 30)
                {
                    fumoname.GetComponent<TextMesh>().color = new Color(1, 1, 1, (9 * (elapsed - 30)) / 255.0f);
                    fumoinfo.GetComponent<TextMesh>().color = new Color(1, 1, 1, (9 * (elapsed - 30)) / 255.0f);
                }
            }
            buttonrank3dframe = true;
            cam3d_sldpos = cam3dtran3.transform.position;
            cam3d_sldrot = cam3dtran3.transform.rotation;
            framefstwork = false;
            if (elapsed >= 60)
            {
                elapsed = 0;
                // After 60 ticks the player screen takes over.
                gameselect = 3;
                gameselectcount = currentcount;
            }
        }
        //退出模式选择（上级菜单）
        if (gameselect == 951)
        {
            // Makes the front piece opaque and reactivates entries 0 to 4 and 8. From elapsed 1 it
            // hands over to screen 1, whose own code slides the boxes back into place.
            int i = 0;
            foreach (GameObject go in buttonrank3d)
            {
                if (i==0)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                }
                if (i <= 4 || i == 8)
                {
                    go.SetActive(true);
                }
                i++;
            }


            if (elapsed >= 1)
            {
                elapsed = 0;
                gameselect = 1;
                gameselectcount = currentcount;
            }
        }
        // Steps the camera by diff on each axis toward cam3d_sldpos. More than one step away, only
        // one of each pair fires; within one step both fire and cancel, so the camera holds near
        // the target. For example, x = 0 with target 0.005 and diff 0.01 goes up by 0.01 and back
        // down by 0.01.
        if (cam3d.transform.position.x < cam3d_sldpos.x)
        {
            cam3d.transform.position = new Vector3(cam3d.transform.position.x + diff, cam3d.transform.position.y, cam3d.transform.position.z);
        }
        if (cam3d.transform.position.x + diff > cam3d_sldpos.x)
        {
            cam3d.transform.position = new Vector3(cam3d.transform.position.x - diff, cam3d.transform.position.y, cam3d.transform.position.z);
        }
        if (cam3d.transform.position.y < cam3d_sldpos.y)
        {
            cam3d.transform.position = new Vector3(cam3d.transform.position.x, cam3d.transform.position.y + diff, cam3d.transform.position.z);
        }
        if (cam3d.transform.position.y + diff > cam3d_sldpos.y)
        {
            cam3d.transform.position = new Vector3(cam3d.transform.position.x, cam3d.transform.position.y - diff, cam3d.transform.position.z);
        }
        if (cam3d.transform.position.z < cam3d_sldpos.z)
        {
            cam3d.transform.position = new Vector3(cam3d.transform.position.x, cam3d.transform.position.y, cam3d.transform.position.z + diff);
        }
        if (cam3d.transform.position.z + diff > cam3d_sldpos.z)
        {
            cam3d.transform.position = new Vector3(cam3d.transform.position.x, cam3d.transform.position.y, cam3d.transform.position.z - diff);
        }
        // Rotation eases toward the target with a Slerp factor of 2*deltaTime, about 0.033 at 60
        // frames per second, so each frame covers a fixed share of the remaining angle.
        cam3d.transform.rotation = Quaternion.Slerp(cam3d.transform.rotation, cam3d_sldrot, 2 * Time.deltaTime);
    }
    //徽章3d按钮移动函数，需要处理哪个徽章，目标位置position，rotation，scale，是否为当前选中徽章，徽章选择中的数量
    public void transbadgepos(GameObject go,Vector3 pos,Quaternion rot,Vector3 scl,bool spec=false,int no=0)
    {
        // Unselected badges step toward the slot pose by 0.003 per call on each position and scale
        // axis, with the same paired-step hold as the camera. Rotation eases with a Slerp factor
        // of 10*deltaTime.
        float speed = 0.003f;
        if(spec==false)
        {
            if (go.transform.position.x < pos.x)
            {
                go.transform.position = new Vector3(go.transform.position.x + speed, go.transform.position.y, go.transform.position.z);
            }
            if (go.transform.position.x + speed > pos.x)
            {
                go.transform.position = new Vector3(go.transform.position.x - speed, go.transform.position.y, go.transform.position.z);
            }
            if (go.transform.position.y < pos.y)
            {
                go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y + speed, go.transform.position.z);
            }
            if (go.transform.position.y + speed > pos.y)
            {
                go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - speed, go.transform.position.z);
            }
            if (go.transform.position.z < pos.z)
            {
                go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y, go.transform.position.z + speed);
            }
            if (go.transform.position.z + speed > pos.z)
            {
                go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y, go.transform.position.z - speed);
            }


            if (go.transform.localScale.x < scl.x)
            {
                go.transform.localScale = new Vector3(go.transform.localScale.x + speed, go.transform.localScale.y, go.transform.localScale.z);
            }
            if (go.transform.localScale.x + speed > scl.x)
            {
                go.transform.localScale = new Vector3(go.transform.localScale.x - speed, go.transform.localScale.y, go.transform.localScale.z);
            }
            if (go.transform.localScale.y < scl.y)
            {
                go.transform.localScale = new Vector3(go.transform.localScale.x, go.transform.localScale.y + speed, go.transform.localScale.z);
            }
            if (go.transform.localScale.y + speed > scl.y)
            {
                go.transform.localScale = new Vector3(go.transform.localScale.x, go.transform.localScale.y - speed, go.transform.localScale.z);
            }
            if (go.transform.localScale.z < scl.z)
            {
                go.transform.localScale = new Vector3(go.transform.localScale.x, go.transform.localScale.y, go.transform.localScale.z + speed);
            }
            if (go.transform.localScale.z + speed > scl.z)
            {
                go.transform.localScale = new Vector3(go.transform.localScale.x, go.transform.localScale.y, go.transform.localScale.z - speed);
            }


            go.transform.rotation = Quaternion.Slerp(go.transform.rotation, rot, 10 * Time.deltaTime);
        }
        if (spec==true)
        {
            // The slot-0 badge sinks 0.003+0.001*2^k per call during the first 6 ticks after the
            // press, where k is the number of ticks since the press. That grows from 0.004 at k =
            // 0 to 0.067 at k = 6.
            if (currentcount - playerlevelchangeframe <= 6)
            {
                go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - 0.003f - 0.001f * Mathf.Pow(2, (currentcount - playerlevelchangeframe)), go.transform.position.z);
            }
            // At k = 4 the badge snaps to the slot rotation and its icon becomes
            // badgesprite[(no+2) mod badgenomax], using the already advanced badgeno; for example,
            // no = 3 gives index 1. badgesprite needs badgenomax entries, and the badge needs a
            // child named badgeico.
            if (currentcount - playerlevelchangeframe == 4)
            {
                go.transform.rotation = rot;
                int j = no + 2;
                if (j > badgenomax-1)
                {
                    j -= badgenomax;
                }
                go.transform.Find("badgeico").GetComponent<SpriteRenderer>().sprite = badgesprite[j];
            }
            if (currentcount - playerlevelchangeframe >= 6)
            {

                // From k = 6 the position is set outright to 0.02*(15-k) above the slot: 0.18 at k
                // = 6 down to 0 at k = 15. At k = 6 this overrides the sink above.
                float dy = 0.02f * (15 - (currentcount - playerlevelchangeframe));
                go.transform.position = new Vector3(pos.x, pos.y + dy, pos.z);
            }
        }

    }
}
