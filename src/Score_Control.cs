/*
 * Shows the running score as ten sprite digits with leading zeros, and the blue point count as
 * text, refreshed every physics tick. Points come in through sendscoremain. FixedUpdate splits
 * totalscore into digits and picks the counter value and colour from whitebadgecontrol's hyper
 * state.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score_Control : MonoBehaviour
{
    private GameLoadingControl gameloadingcontrol;
    // Start is called before the first frame update
    void Start()
    {
        this.totalscore = 0;
        this.gameloadingcontrol = this.GetComponentInParent<GameLoadingControl>();
        this.whitebadgecontrol = this.GetComponent<whitebadgecontrol>();
        this.totalscorecr = new char[10];
        this.totalscoreint = new int[10];
    }

    void FixedUpdate()
    {
        this.totalscorest = this.totalscore.ToString();
        this.len = this.totalscorest.Length;
        int i;
        for(i = 0; i <= 9; i++)
        {
            this.totalscorecr[i] = '0';
            // Every slot starts at digit 0, so unused leading places show zero.
            this.totalscoreint[i] = this.totalscorecr[i] - 48;
        }
        // This loop right-aligns the digits: for 1234, len is 4, so i runs 6 to 9 and reads string
        // indices 0 to 3, leaving slots 0 to 5 at zero.
        for (i = 9 - this.len + 1; i <= 9; i++)
        {
            this.totalscorecr[i] = this.totalscorest[i - 9 + this.len - 1];
            // Subtracting 48, the character code of '0', turns a digit character into its value,
            // which indexes imagelist.
            this.totalscoreint[i] = this.totalscorecr[i] - 48;
        }
        //加到当前分数
        for (i = 0; i <= 9; i++)
        {
            // imagelist must hold the sprites for digits 0 to 9 in order, and scoreimg must hold
            // ten images from left to right.
            this.scoreimg[i].GetComponent<Image>().sprite = this.imagelist[this.totalscoreint[i]];
        }

        //加到蓝点计数器

        if (this.whitebadgecontrol.badgehyper==false)
        {
            // Outside hyper mode the stored count shows in white; in hyper mode,
            // whitebadgecontrol's outburst value shows in blue.
            this.bluepointcounttext.text = this.bluepointcount.ToString();
            this.bluepointcounttext.GetComponent<Text>().color = new Color(1, 1, 1, 1);
        }
        else
        {
            this.bluepointcounttext.text = this.whitebadgecontrol.outburstbluepoint.ToString();
            this.bluepointcounttext.GetComponent<Text>().color = new Color(0, 0, 1, 1);
        }
    }

    //加数函数
    public void sendscoremain(int addscore)
    {
        // totalscore is a long, and no cap is applied here.
        this.totalscore += addscore;
    }
    private whitebadgecontrol whitebadgecontrol;
    public long totalscore;
    string totalscorest;
    char[] totalscorecr;
    int[] totalscoreint;
    int len;

    //蓝点信息
    public int bluepointcount;
    public Sprite[] imagelist;
    public Image[] scoreimg;
    public Text bluepointcounttext;
}
