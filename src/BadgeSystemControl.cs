/*
 * Drives the companion-badge effects on each physics step. It turns the blue outburst points into
 * a bonus level for the on-screen texts, refreshes the badge sprites, and then spawns servitors or
 * arms the player's special attacks. accompanybadgeno 0 selects the Reimu thresholds and
 * behaviour, and 1 selects the Marisa ones. getbadgeoutburstend works as a one-step flag: other
 * code raises it together with getbadgeoutburstendpoint, bybadgecontrol reads it, and FixedUpdate
 * clears it at the end of the same step, so each outburst end is acted on once.
 */
using UnityEngine;
using UnityEngine.UI;

public class BadgeSystemControl : MonoBehaviour
{
    public whitebadgecontrol whitebadgecontrol;
    public GameLoadingControl gameLoadingControl;
    public PlayerControl playerControl;
    public Sprite[] badgeimg;
    public GameObject Reimuservitor;
    public bool getbadgeoutburstend;
    public int getbadgeoutburstendpoint;
    /// <summary>
    /// Ascending point thresholds for bonus levels 1 to 3. Both FixedUpdate and bybadgecontrol
    /// index them 0..2.
    /// </summary>
    public int[] reimubonus;
    public int[] marisabonus;

    // Start is called before the first frame update
    private void Start()
    {
        whitebadgecontrol = GetComponent<whitebadgecontrol>();
        gameLoadingControl = GetComponent<GameLoadingControl>();
        playerControl = GameObject.Find("player").GetComponent<PlayerControl>();
        reimubonus = new[] {10, 30, 60};
        marisabonus = new[] {0, 15, 30};
    }

    private void FixedUpdate()
    {
        if (whitebadgecontrol.badgehyper)
        {
            // Written first as the fallback, then overwritten below as soon as any threshold is
            // met.
            gameLoadingControl.bonusleveltext.GetComponent<Text>().text = "REQUIRE\nMORE\nBADGE";
            // A companion index other than 0 or 1 keeps these all-zero thresholds, so any
            // non-negative point count reaches level 3.
            var bonuspnt = new int[3];
            if (gameLoadingControl.accompanybadgeno == 0) {
                bonuspnt = reimubonus;
            }
            if (gameLoadingControl.accompanybadgeno == 1) {
                bonuspnt = marisabonus;
            }
            // Scans from the highest level down and stops at the first threshold met. For example,
            // Reimu with 35 points fails 60, passes 30, and shows BONUS LV 2. Setting i to -1 ends
            // the loop after the match.
            for (var i = 2; i>=0; i--){
                if (whitebadgecontrol.outburstbluepoint>=bonuspnt[i]){
                    gameLoadingControl.bonusleveltext.GetComponent<Text>().text = "BONUS LV "+(i+1);
                    gameLoadingControl.playerinfotext.GetComponent<TextMesh>().text += " LV "+(i+1);
                    i = -1;
                }
                else if (i==0 && whitebadgecontrol.outburstbluepoint<bonuspnt[i]) {
                    gameLoadingControl.playerinfotext.GetComponent<TextMesh>().text += " LV 0";
                }
            }
        }
        else
        {
            gameLoadingControl.bonusleveltext.GetComponent<Text>().text = "";
        }
        // bybadgecontrol has to run before the flag is cleared below, or the outburst end would be
        // lost.
        listbadgeUIcontrol();
        bybadgeUIcontrol();
        bybadgecontrol();
        getbadgeoutburstend = false;
    }

    private void listbadgeUIcontrol()
    {
        gameLoadingControl.listbadge1.GetComponent<SpriteRenderer>().sprite = null;
        gameLoadingControl.listbadge2.GetComponent<SpriteRenderer>().sprite = null;
        gameLoadingControl.listbadge3.GetComponent<SpriteRenderer>().sprite = null;
    }

    private void bybadgeUIcontrol()
    {
        // The companion index is used directly as the sprite index, so badgeimg needs an entry for
        // every index in use.
        gameLoadingControl.bybadge.GetComponent<SpriteRenderer>().sprite = badgeimg[gameLoadingControl.accompanybadgeno];
    }

    private void bybadgecontrol()
    {
        if (gameLoadingControl.accompanybadgeno == 0)
        {
            // Spawns a type 1 servitor whenever the frame counter is a multiple of 1200 (0, 1200,
            // 2400 and so on).
            if (gameLoadingControl.fcount % 1200 == 0)
            {
                reimuserivtorGenerate().GetComponent<ReimuservitorControl>().type = 1;
            }
            if (getbadgeoutburstend)
            {
                // Every Reimu outburst end gives three type 5 servitors, plus at most one extra
                // tier chosen from the points below.
                for (var i = 0;i<=2;i++)
                {
                    var servitor = reimuserivtorGenerate().GetComponent<ReimuservitorControl>();
                    servitor.type = 5;
                    // For a non-negative random value the remainder is 0..99, so the heading falls
                    // between PI/2 - 0.49PI and PI/2 + 0.5PI. A value ending in 50 gives exactly
                    // PI/2.
                    servitor.ang = Mathf.PI*(50-gameLoadingControl.rdframeintget()%100)/100+Mathf.PI/2;
                    servitor.spd = 0.25f;
                }
                // Only the highest tier met applies. With 65 points that is four type 4 servitors,
                // 40 gives two type 3, 12 gives one type 2, and below 10 adds nothing.
                if (getbadgeoutburstendpoint >= reimubonus[2])
                {
                    for (var i = 0;i<=3;i++)
                    {
                        var servitor = reimuserivtorGenerate().GetComponent<ReimuservitorControl>();
                        servitor.type = 4;
                        servitor.ang = Mathf.PI*(50-gameLoadingControl.rdframeintget()%100)/100+Mathf.PI/2;
                        servitor.spd = 0.2f;
                    }
                }
                else if (getbadgeoutburstendpoint >= reimubonus[1])
                {
                    for (var i = 0;i<=1;i++)
                    {
                        var servitor = reimuserivtorGenerate().GetComponent<ReimuservitorControl>();
                        servitor.type = 3;
                        servitor.ang = Mathf.PI*(50-gameLoadingControl.rdframeintget()%100)/100+Mathf.PI/2;
                        servitor.spd = 0.15f;
                    }
                }
                else if (getbadgeoutburstendpoint >= reimubonus[0])
                {
                    reimuserivtorGenerate().GetComponent<ReimuservitorControl>().type = 2;
                }
            }
        }

        if (gameLoadingControl.accompanybadgeno == 1)
        {
            if (getbadgeoutburstend)
            {
                // Marisa tiers: 30 or more sets the level-3 counter to 900, and 15 or more sets
                // the other counter to 600. Anything else sets it to 300, because the lowest
                // threshold is 0.
                if (getbadgeoutburstendpoint >= marisabonus[2])
                {
                    playerControl.marisabadgespeicalattack3count = 900;
                }
                else if (getbadgeoutburstendpoint >= marisabonus[1])
                {
                    playerControl.marisabadgespeicalattack12count = 600;
                }
                else if (getbadgeoutburstendpoint >= marisabonus[0])
                {
                    playerControl.marisabadgespeicalattack12count = 300;
                }
            }
        }
    }

    /// <summary>
    /// The servitor is placed at the object named player, which is looked up by name on each call,
    /// with no rotation. Callers set its type and motion afterwards.
    /// </summary>
    public GameObject reimuserivtorGenerate()
    {
        return Instantiate(Reimuservitor, GameObject.Find("player").transform.position, Quaternion.identity);
    }
}
