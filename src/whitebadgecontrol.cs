using UnityEngine;
using UnityEngine.UI;


public class whitebadgecontrol : MonoBehaviour
{
    public float badgeamount;
    
    public int outburstbluepoint;
    public bool badgehyper;

    public Text whitebadgetext;
    public int[] badgerequire;

    GameLoadingControl gameLoadingControl;
    BadgeSystemControl badgeSystemControl;
    GameObject rightbnd;
    GameObject player;

    void Start()
    {

        // badge required for each stage
        badgerequire = new int[]{ 15,30,40,40,30,30,10 };

        // components get
        gameLoadingControl = GetComponent<GameLoadingControl>();
        badgeSystemControl = GetComponent<BadgeSystemControl>();
        rightbnd = GameObject.Find("Point_Rightbound");
        player = GameObject.Find("player");
    }

    void FixedUpdate()
    {
        // badge amount interface
        whitebadgetext.text = badgeamount.ToString() + " / " + badgerequire[gameLoadingControl.stage-1];

        // when badge amount >= badgerequire [stage id], badge hyper-burst start
        if (badgeamount >= badgerequire[gameLoadingControl.stage - 1])
        {
            badgehyper = true;
            // Clamped so the drain always starts from exactly the stage requirement.
            badgeamount = badgerequire[gameLoadingControl.stage - 1];
        }

        // badge hyper-burst continue
        if (badgehyper)
        {
            badgeoutburst();
        }
    }
    private void badgeoutburst()
    {

        // consume badge in 5 seconds
        int durationinsencond = 5;
        // With a requirement of 30 this removes 0.1 per tick, so a full meter empties in 300
        // ticks, or five seconds.
        badgeamount -= badgerequire[gameLoadingControl.stage - 1] / (durationinsencond * 60f);
        
        // the badge is not enough, or player has came on another phase
        if (badgeamount <= 0 || player.transform.position.y < rightbnd.transform.position.y)
        {
            badgehyper = false;
            badgeamount = 0;
            // The bonus is reported only when the meter ran dry above the bound; crossing below it
            // ends the burst without handing over points.
            if(player.transform.position.y >= rightbnd.transform.position.y)
            {
                
                badgeSystemControl.getbadgeoutburstend = true;
                
                // add blue point from badge
                badgeSystemControl.getbadgeoutburstendpoint = outburstbluepoint;
            }
            // Reset on both exits so the next burst starts collecting from zero.
            outburstbluepoint = 0;
        }
    }
}
