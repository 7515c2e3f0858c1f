/*
 * Spins and slides four child objects for player 0, and hides them once and for all for any other
 * player number. Each tick, oytm1 and oytm2 turn 5 degrees and oytm3 and oytm4 turn 10. Holding
 * shift slides the first pair down and the second pair up over ten ticks, and releasing it slides
 * them back by the same steps.
 */
using UnityEngine;

public class reimu_oytm_control : MonoBehaviour
{
    public GameObject oytm1;

    public GameObject oytm2;

    public GameObject oytm3;

    public GameObject oytm4;

    public GameObject ply;

    private Vector2 pos1;

    private Vector2 pos2;

    private Vector2 pos3;

    private Vector2 pos4;

    private PlayerControl script;

    private GameLoadingControl gameLoadingControl;

    /// <summary>
    /// Cleared after the objects are hidden, so the hide runs only once and no animation follows.
    /// </summary>
    private bool en = true;

    /// <summary>
    /// Counts shift ticks between 0 and maxshiftrate, so the offsets stop after ten steps: oytm1
    /// and oytm2 end 0.3 units lower, and oytm3 and oytm4 end 0.15 units higher.
    /// </summary>
    private int shiftrate;

    private int maxshiftrate = 10;

    private void Start()
    {
        this.ply = GameObject.Find("player");
        this.script = this.ply.GetComponent<PlayerControl>();
        this.gameLoadingControl = GameObject.Find("EventSystem").GetComponent<GameLoadingControl>();
    }

    private void FixedUpdate()
    {
        if (this.gameLoadingControl.playerno != 0 && this.en)
        {
            this.oytm1.SetActive(value: false);
            this.oytm2.SetActive(value: false);
            this.oytm3.SetActive(value: false);
            this.oytm4.SetActive(value: false);
            this.en = false;
        }
        if (this.en)
        {
            this.oytm1.transform.Rotate(0f, 0f, 5f, Space.Self);
            this.oytm2.transform.Rotate(0f, 0f, 5f, Space.Self);
            this.oytm3.transform.Rotate(0f, 0f, 10f, Space.Self);
            this.oytm4.transform.Rotate(0f, 0f, 10f, Space.Self);
            // World positions are read back each tick and then nudged, so each offset applies to
            // wherever the objects currently sit.
            this.pos1 = this.oytm1.transform.position;
            this.pos2 = this.oytm2.transform.position;
            this.pos3 = this.oytm3.transform.position;
            this.pos4 = this.oytm4.transform.position;
            if (this.script.shift && this.shiftrate < this.maxshiftrate)
            {
                this.shiftrate++;
                this.pos1.y -= 0.03f;
                this.pos2.y -= 0.03f;
                this.pos3.y += 0.015f;
                this.pos4.y += 0.015f;
            }
            if (!this.script.shift && this.shiftrate > 0)
            {
                this.shiftrate--;
                this.pos1.y += 0.03f;
                this.pos2.y += 0.03f;
                this.pos3.y -= 0.015f;
                this.pos4.y -= 0.015f;
            }
            this.oytm1.transform.position = this.pos1;
            this.oytm2.transform.position = this.pos2;
            this.oytm3.transform.position = this.pos3;
            this.oytm4.transform.position = this.pos4;
        }
    }
}
