using UnityEngine;

/// <summary>
/// The stage's shared state: the tick clocks, the choices taken over from the title, the player's
/// life and sp, random numbers for the bullet patterns, and the pause and debug keys.
/// </summary>
public class GameLoadingControl : MonoBehaviour
{
    public int fcount;
    public int stfcount;
    public int slice;
    public int stage = 1;
    public int rank = 3;
    public bool practice;
    public int playerno;
    public int accompanybadgeno;
    public int seed = 1;
    public int rdframeint;
    public Vector2 playerpos;
    public Vector2 nearestenypos;
    public GameObject player;
    public int life = 2;
    public int sp = 24;
    public bool canshoot = true;
    public bool cheatshoot;
    public bool isstop;
    public bool ismissPLYCTR;
    public bool isbombPLYCTR;
    public float gamespeed = 1;

    public GameObject bonusleveltext;
    public GameObject playerinfotext;
    public GameObject listbadge1;
    public GameObject listbadge2;
    public GameObject listbadge3;
    public GameObject bybadge;

    private int[] practiceslices = { 0, 0, 6, 6, 7, 11, 11, 11, 11 };
    private int[] practicespellcards = { -1, -1, -1, 2, -666, -666, 2, 4, 6 };
    private System.Random random = new System.Random();
    private PlayerControl playerControl;
    private TailRadar tailRadar;
    private Score_Control scoreControl;

    void Start()
    {
        // SendDataObject has run its Start on the title, so it holds the choices made there.
        SendDataObject senddata = GameObject.Find("SendDataObject").GetComponent<SendDataObject>();
        rank = senddata.rank;
        playerno = senddata.playerno;
        accompanybadgeno = senddata.badgeno;
        practice = senddata.practice;
        stage = senddata.stage;
        if (practice)
        {
            // practiceslice is the menu's section (1..8): the slice it starts at and the boss's
            // start phase (-666 starts the fight at once, N opens phase N+1).
            stage = senddata.practicestage;
            slice = practiceslices[senddata.practiceslice];
            GameObject.Find("BossObject").GetComponent<bossObjectinfo>().startupspellcard = practicespellcards[senddata.practiceslice];
        }
        player = GameObject.Find("player");
        playerControl = player.GetComponent<PlayerControl>();
        tailRadar = FindObjectOfType<TailRadar>();
        scoreControl = GetComponent<Score_Control>();
    }

    void FixedUpdate()
    {
        fcount++;
        stfcount++;
        rdframeint = random.Next(360);
        playerpos = playerControl.getpos();
        nearestenypos = tailRadar.enypos;
        playerinfotext.GetComponent<TextMesh>().text = "LIFE " + life + "  SP " + sp;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.O))
        {
            cheatshoot = !cheatshoot;
        }
        if (Input.GetKeyDown(KeyCode.J))
        {
            gamespeed = 10;
        }
        if (Input.GetKeyDown(KeyCode.K))
        {
            gamespeed = 1;
        }
        if (Input.GetKeyDown(KeyCode.L))
        {
            gamespeed = 0.3f;
        }
        if (Input.GetKeyDown(KeyCode.B) && slice != 11)
        {
            slice = 11;
            stfcount = 0;
            if (practice)
            {
                // Practice skips the boss's opening dialogue, so the fight opens as from section 5.
                GameObject.Find("BossObject").GetComponent<bossObjectinfo>().startupspellcard = -666;
            }
        }
        Time.timeScale = isstop ? 0 : gamespeed;
    }

    public int rdframeintget()
    {
        return random.Next(10000);
    }

    public void sendscore(int score)
    {
        scoreControl.sendscoremain(score);
    }

    public void nextstage(bool next)
    {
        if (next)
        {
            stage++;
            slice = 0;
            stfcount = 0;
        }
    }
}
