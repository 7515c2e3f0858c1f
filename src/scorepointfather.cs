/*
 * Moves and draws a score pickup using the state held by its child scorepoint. Each fixed step it
 * either drifts vertically by the child's downspeed or, once marked collected, spins and homes
 * toward the player position kept by GameLoadingControl. It fades and scales in over its first
 * five steps. It forces collection of pickups that are not type 1 while the player is on the
 * borderline or bombing, and it destroys itself outside the bound objects' heights.
 */
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
public class scorepointfather : MonoBehaviour
{
    public scorepoint scorepoint;
    GameObject pointcol;
    GameLoadingControl gameLoadingcontrol;
    SpriteRenderer sprrnd;
    public GameObject leftbnd;
    public GameObject rightbnd;
    float ang;
    float spd = 0.15f;
    bool starttosniper;
    int lifetime;
    float colora;
    Vector2 scale;
    // Start is called before the first frame update
    void Start()
    {
        
        pointcol = GameObject.Find("point_col");
        gameLoadingcontrol = GameObject.Find("EventSystem").GetComponent<GameLoadingControl>();
        sprrnd = GetComponent<SpriteRenderer>();
        colora = sprrnd.color.a;
        scale = transform.localScale;

        leftbnd = GameObject.Find("Point_Leftbound");
        rightbnd = GameObject.Find("Point_Rightbound");
        if (scorepoint.pointtype == 0)
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("EventSystem").GetComponent<ImageControl>().pointimg[0];
        }
        if (scorepoint.pointtype == 1)
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("EventSystem").GetComponent<ImageControl>().pointimg[1];
        }
    }

    private void FixedUpdate()
    {
        if (!scorepoint.needtodestory)
        {
            // Subtracting means a negative downspeed lifts the pickup, so the default of -0.01
            // rises 0.01 per step before the ramp turns it downward.
            transform.position = new Vector2(transform.position.x, transform.position.y - scorepoint.downspeed);
        }
        if (scorepoint.needtodestory)
        {
            
            // starttosniper forces an aim on the first homing step whatever fcount is.
            if (gameLoadingcontrol.fcount % 5 == 0 || starttosniper == false)
            {
                ang = ChangeSniper(transform.position);
            }
            starttosniper = true;
            // The heading is measured from +y, so sin gives the x step and cos the y step. spd is
            // 0.15, or 0.3 after forced collection.
            transform.position = new Vector2(transform.position.x + spd * Mathf.Sin(ang), transform.position.y + spd * Mathf.Cos(ang));
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z + 10f);
        }
        if (scorepoint.needtodestory2)
        {
            Destroy(gameObject);
        }
        if(lifetime <= 5)
        {
            // At lifetime 0 the alpha and scale are zero, and they reach their stored values at 5.
            sprrnd.color = new Color(sprrnd.color.r, sprrnd.color.g, sprrnd.color.b, colora * (lifetime / 5f));
            transform.localScale = new Vector2(scale.x * (lifetime / 5f), scale.y * (lifetime / 5f));
        }
        if (scorepoint.playercontrol.isonborderline || scorepoint.playercontrol.isbomb)
        {
            if (scorepoint.pointtype != 1)
            {
                scorepoint.needtodestory = true;
                spd = 0.3f;
            }
            
        }
        // The y of leftbnd acts as the upper limit and the y of rightbnd as the lower one.
        if(transform.position.y > leftbnd.transform.position.y || transform.position.y < rightbnd.transform.position.y)
        {
            Destroy(gameObject);
        }
        lifetime++;
    }

    /// <summary>
    /// Returns a heading from pointpos toward the player. It takes |atan(x/y)| and remaps it per
    /// quadrant. For example, x=1 and y=-1 give π/4, which becomes 7π/4, for a step of (-0.71,
    /// 0.71): left and up toward the player.
    /// </summary>
    public float ChangeSniper(Vector2 pointpos)
    {

        Vector2 plrpos = gameLoadingcontrol.playerpos;
        float x = pointpos.x - plrpos.x;//计算玩家与弹幕的坐标差
        float y = pointpos.y - plrpos.y;
        float ANG = 0;
        if (x != 0)
        {
            // When y is zero the division gives infinity and atan gives π/2, so purely horizontal
            // offsets still point sideways.
            ANG = Mathf.Abs(Mathf.Atan(x / y));//计算弹幕& 玩家与y轴正方向的角度
        }
        if(x > 0 && y <= 0)//shot the bullet if the bullet go to bottom
        {
            ANG += 2 * (Mathf.PI / 2f - ANG) + Mathf.PI;
        }
        if(x > 0 && y > 0)//angle correction
        {
            ANG -= Mathf.PI;
        }
        if ( x < 0 && y > 0)//shot the bullet if the bullet go from left to right
        {
            ANG += 2 * (Mathf.PI / 2f - ANG);
        }
        // Directly above or on the player the pickup heads down (π), and directly below it heads
        // up (0).
        if (x == 0 && y >= 0)
        {
            ANG = Mathf.PI;
        }
        if (x == 0 && y < 0)
        {
            ANG = 0;
        }
        return ANG;
    }

    /// <summary>
    /// Jitters the position and/or the heading by a sine of the integer from rdframeintget, scaled
    /// by power times 0.1 units or π/100 radians.
    /// </summary>
    public void positionnoise(bool x,bool y,bool ang1,int power = 1)
    {
        Vector2 pos = transform.position;
        int a = GameObject.Find("EventSystem").GetComponent<GameLoadingControl>().rdframeintget();
        if (x)
        {
            pos.x += power * 0.1f * Mathf.Sin(a);
        }
        if (y)
        {
            pos.y += power * 0.1f * Mathf.Cos(a + 1);
        }
        if (ang1)
        {
            ang += Mathf.Sin(a) * power * Mathf.PI / 100;
        }
        transform.position = pos;
    }
}
