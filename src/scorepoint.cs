/*
 * Holds the state of a score pickup: its type, a downspeed that grows each fixed step, and
 * collection flags that the parent reads. Its scale is three times the base while the player's
 * shift flag is set and 0.4 times once collected. It destroys the parent after 600 uncollected
 * steps.
 */
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
public class scorepoint : MonoBehaviour
{
    public int pointtype;
    public float downspeed = -0.01f;
    private float downspeedacc = 0.001f;
    public PlayerControl playercontrol;
    Vector2 selfcolscale;
    Vector2 selfcolscale2;
    Vector2 selfcolscale3;
    Rigidbody2D rb2d;
    GameObject father;
    GameObject pointcol;
    int lifetime;
    public bool needtodestory;
    public bool needtodestory2;
    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        playercontrol = GameObject.Find("player").GetComponent<PlayerControl>();
        selfcolscale = rb2d.transform.localScale;
        selfcolscale2 = new Vector2(3 * selfcolscale.x, 3 * selfcolscale.y);
        selfcolscale3 = new Vector2(0.4f * selfcolscale.x, 0.4f * selfcolscale.y);
        pointcol = GameObject.Find("point_col");
        father = transform.parent.gameObject;
        lifetime = 0;
    }

    private void FixedUpdate()
    {
        if (!needtodestory)
        {
            if (playercontrol.shift == false)
            {
                rb2d.transform.localScale = selfcolscale;
            }
            else
            {
                rb2d.transform.localScale = selfcolscale2;
            }
        }
        // Adds 0.001 per step until the value reaches 0.05, so the default of -0.01 crosses zero
        // after about ten steps.
        if (downspeed < 0.05f)
        {
            downspeed += downspeedacc;
        }
        lifetime++;

        // Only pickups that are not collected expire here, and lifetime counts from Start.
        if (lifetime >= 10 * 60 && !needtodestory)
        {
            Destroy(father);
        }
        if (needtodestory)
        {
            rb2d.transform.localScale = selfcolscale3;
        }
    }

    public void createscorepoint(int pointtypea = 0, float downspeeda = -0.01f)
    {
        pointtype = pointtypea;
        downspeed = downspeeda;
        
    }
    
    public void destory_contact()
    {
        needtodestory = true;
    }
}
