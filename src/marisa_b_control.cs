/*
 * When playerno is 1, animates the bgl objects each physics step. It cycles their tint over a
 * 120-step period, pulses and spins their children, and starts or stops their particle systems to
 * match the player's marsialaser1on flag. It also orbits them around circlecenter at a speed set
 * by slowbgl, and for any other player it deactivates them. Timing comes from GameLoadingControl's
 * shared fcount.
 */
using UnityEngine;

public class marisa_b_control : MonoBehaviour
{
    public GameObject[] bgl;
    GameLoadingControl gameLoadingControl;
    GameObject circlecenter;
    /// <summary>
    /// Tracks whether the particle systems are playing, so Play or Stop runs only on a change.
    /// Because it starts true, a first step with the laser off stops and clears them.
    /// </summary>
    bool parsysisplay = true;
    int fcount;
    // Start is called before the first frame update
    void Start()
    {
        gameLoadingControl = GameObject.Find("EventSystem").GetComponent<GameLoadingControl>();
        circlecenter = GameObject.Find("circlecenter");
    }

    void FixedUpdate()
    {
        fcount = gameLoadingControl.fcount;
        if (gameLoadingControl.playerno == 1)
        {
            foreach(GameObject g in bgl)
            {
                float np = 6f;
                int m = fcount % 120;
                Color col = g.GetComponent<SpriteRenderer>().color;
                if (m == 0)
                {
                    // At the start of each cycle the tint resets to (1, 155/255, 155/255), and
                    // that step also falls into the first band below.
                    col = new Color(1, ((float)155 / 255), ((float)155 / 255));
                }
                // Each band moves one channel by 6/255 per step. The first band spans steps 0–20
                // (21 steps, 126/255 in all), the middle four bands run 20 steps each, and the
                // last covers only steps 101–119.
                if (m <= 20)
                {
                    col = new Color(col.r, col.g, col.b + np / 255);
                }else if( m <= 40)
                {
                    col = new Color(col.r - np / 255, col.g, col.b);
                }else if(m <= 60)
                {
                    col = new Color(col.r, col.g + np / 255, col.b);
                }else if(m <= 80)
                {
                    col = new Color(col.r, col.g, col.b - np / 255);
                }else if(m <= 100)
                {
                    col = new Color(col.r + np / 255, col.g, col.b);
                }else if(m <= 120)
                {
                    col = new Color(col.r, col.g - np / 255, col.b);
                }

                // Alpha is forced to 0.5 after the tint step.
                col.a = 0.5f;
                    g.GetComponent<SpriteRenderer>().color = col;
            }
            foreach(GameObject g in bgl)
            {
                Color col = g.transform.Find("child (1)").GetComponent<SpriteRenderer>().color;
                // Child alpha follows 0.8·|sin(fcount/30)|, peaking at 0.8 roughly every 94 steps.
                col.a = 0.8f * Mathf.Abs(Mathf.Sin((float)fcount / 30));
                g.transform.Find("child (1)").GetComponent<SpriteRenderer>().color = col;
            }
                if (gameLoadingControl.player.GetComponent<PlayerControl>().marsialaser1on && parsysisplay == false)
            {
                foreach(GameObject g in bgl)
                {
                    g.transform.Find("parsys").GetComponent<ParticleSystem>().Play();
                }
                parsysisplay = true;
            }else if(gameLoadingControl.player.GetComponent<PlayerControl>().marsialaser1on == false && parsysisplay == true)
            {
                foreach(GameObject g in bgl)
                {
                    g.transform.Find("parsys").GetComponent<ParticleSystem>().Stop();
                    g.transform.Find("parsys").GetComponent<ParticleSystem>().Clear();
                }
                parsysisplay = false;
            }
            foreach(GameObject g in bgl)
            {
                g.transform.Find("child (1)").transform.Rotate(0f, 0f, 5f, Space.Self);
                g.transform.Find("child").transform.Rotate(0f, 0f, 5f, Space.Self);
            }
            foreach(GameObject g in bgl)
            {
                if(gameLoadingControl.player.GetComponent<PlayerControl>().slowbgl == true)
                {
                    // The orbit moves 0.5 degrees per step with slowbgl, and 2 degrees otherwise.
                    g.transform.RotateAround(circlecenter.transform.position, new Vector3(0f, 0f, 1f), 0.5f);
                }
                else
                {
                    g.transform.RotateAround(circlecenter.transform.position, new Vector3(0f, 0f, 1f), 2f);
                }
            }
        }
        else
        {
            foreach(GameObject g in bgl)
            {
                g.SetActive(false);
            }
        }
    }
}
