/*
 * Runs one player shot from spawn to removal. A caller picks a numbered behaviour with sendtype,
 * which sets power and starting speed and points the shot straight up, and may then override
 * heading or speed with sendang or sendveo. Start caches renderers, particles and the player and
 * EventSystem components. Each FixedUpdate turns speed and heading into a Rigidbody2D velocity,
 * runs the block for the shot's type while it is live, and advances lifetime. self_destory
 * switches the shot into a break animation that lasts ten calls and ends in Destroy, and the type
 * blocks can call it themselves.
 */
using System;
using UnityEngine;

public class player_bul : MonoBehaviour
{
    private Rigidbody2D rb2D;

    private SpriteRenderer spr;

    /// <summary>
    /// Renderer on the child named spr2. Only type 7 gives it a sprite and an animated tint.
    /// </summary>
    private SpriteRenderer spr2;

    private Vector2 velocity;

    /// <summary>
    /// Particle system on the child GeneralPart. Start pauses it, and FixedUpdate plays it each
    /// tick once a break of any type but 2 has begun.
    /// </summary>
    private ParticleSystem parsys;

    /// <summary>
    /// sendtype sets this per type, and self_destory forces it to 0 as soon as a break starts.
    /// </summary>
    public int power;

    /// <summary>
    /// Scratch vector reused each tick to pass vx and vy to the Rigidbody2D.
    /// </summary>
    private Vector2 spd;

    /// <summary>
    /// Speed along the heading. FixedUpdate adds acc and clamps the result at 0, and several types
    /// lower it each tick as a countdown to their break.
    /// </summary>
    private float rate;

    /// <summary>
    /// Heading in radians, measured clockwise from straight up. The sin/cos split in FixedUpdate
    /// makes 0 move along +y and π/2 along +x.
    /// </summary>
    private float ang;

    private float vx;

    private float vy;

    private float acc;

    private float angacc;

    /// <summary>
    /// Counts accepted self_destory calls after a break begins. The object is destroyed when the
    /// count reaches 10.
    /// </summary>
    private int destoryframe;

    /// <summary>
    /// 0 while the shot is live, and 1 or 2 picks the break animation. Every per-type block in
    /// FixedUpdate requires 0, so a break ends all type behaviour.
    /// </summary>
    private int destorytype;

    /// <summary>
    /// Ticks since spawn. It is incremented at the end of FixedUpdate, so the first tick sees 0.
    /// </summary>
    private int lifetime;

    /// <summary>
    /// Becomes 1 in Start. Until then, self_destory queues requests through specialselfdestory.
    /// </summary>
    private int isinit;

    private int type;

    /// <summary>
    /// Random phase offset for type 10's colour cycle. It is drawn on tick 1, so separate shots
    /// cycle out of step.
    /// </summary>
    private int colordelta;

    /// <summary>
    /// Index into marisa_b_control.bgl; a type 7 shot with heading 0 follows that entry.
    /// </summary>
    public int laserlocateid;

    /// <summary>
    /// Set when a break is requested before Start has run. The next FixedUpdate restarts the break
    /// as type 1.
    /// </summary>
    private bool specialselfdestory;

    private GameObject eventsys;

    private ImageControl imagecontrol;

    private PlayerControl playerControl;

    public GameObject endgas;

    private marisa_b_control marisa_B_Control;

    /// <summary>
    /// While true, the transform's rotation follows ang. Types 8, 10 and 11 clear it and spin by 7
    /// degrees a tick instead.
    /// </summary>
    private bool faceang = true;

    /// <summary>
    /// While false, self_destory ignores every request. Type 7 clears it on each live tick.
    /// </summary>
    public bool canbedestorybyenemyandboss = true;

    public bool onetrigger = true;

    /// <summary>
    /// Caches the lookups that FixedUpdate relies on. The prefab needs children named GeneralPart
    /// and spr2, and the scene needs objects named EventSystem and player, or the chained
    /// GetComponent calls throw.
    /// </summary>
    private void Start()
    {
        this.isinit = 1;
        this.rb2D = base.GetComponent<Rigidbody2D>();
        this.parsys = base.transform.Find("GeneralPart").GetComponent<ParticleSystem>();
        this.spr = base.GetComponent<SpriteRenderer>();
        this.spr2 = base.transform.Find("spr2").GetComponent<SpriteRenderer>();
        this.parsys.Pause();
        this.eventsys = GameObject.Find("EventSystem");
        this.playerControl = GameObject.Find("player").GetComponent<PlayerControl>();
        this.marisa_B_Control = GameObject.Find("player").GetComponent<marisa_b_control>();
        this.imagecontrol = this.eventsys.GetComponent<ImageControl>();
    }

    private void FixedUpdate()
    {
        // Speed and heading are integrated first, so the velocity set below always uses this
        // tick's values.
        this.rate += this.acc;
        if (this.rate <= 0f)
        {
            this.rate = 0f;
        }
        this.ang += this.angacc;
        // Example: rate 25 with ang 0 gives velocity (0, 25), and with ang π/2 it gives about (25,
        // 0).
        this.vx = this.rate * Mathf.Sin(this.ang);
        this.vy = this.rate * Mathf.Cos(this.ang);
        this.spd.x = this.vx;
        this.spd.y = this.vy;
        this.rb2D.velocity = this.spd;
        if (this.faceang)
        {
            // Converts radians to degrees. The sign is flipped because a positive z rotation turns
            // counter-clockwise, while ang grows clockwise.
            base.transform.eulerAngles = new Vector3(0f, 0f, -(this.ang * 360f) / 6.28318548f);
        }
        // Both FireMarisa particle children are stopped on the first tick; types 6 and 12 each
        // start one on tick 1. Both children must exist on the prefab.
        if (this.lifetime == 0)
        {
            base.transform.Find("FireMarisa").GetComponent<ParticleSystem>().Stop();
            base.transform.Find("FireMarisa2").GetComponent<ParticleSystem>().Stop();
        }
        // Break particles play during any break except type 2. Types 6, 10 and 11 never play them.
        if (this.destorytype != 0 && this.destorytype != 2 && this.type != 6 && this.type != 10 && this.type != 11)
        {
            this.parsys.Play();
        }
        // A request queued before Start is replayed here as a fresh type-1 break. Otherwise
        // self_destory(0) runs every tick: it returns at once while the shot is live, and it
        // advances the animation once a break has begun.
        if (this.specialselfdestory)
        {
            this.destoryframe = 0;
            this.self_destory(1);
            this.specialselfdestory = false;
        }
        else
        {
            this.self_destory(0);
        }
        // Type 0: the end gas sprite stays invisible for the first five ticks and then shows at
        // half alpha.
        if (this.type == 0 && this.destorytype == 0)
        {
            this.spr.sprite = this.eventsys.GetComponent<ImageControl>().playerbullet[0];
            this.spr.color = new Color(1f, 1f, 1f, 0.6f);
            if (this.lifetime >= 5)
            {
                this.endgas.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
            }
            else
            {
                this.endgas.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            }
        }
        // Type 1 re-aims at the nearest enemy on ticks 0 to 20, then keeps its last heading. Type
        // 4 below does the same with its own sprite and scale.
        if (this.type == 1 && this.destorytype == 0)
        {
            this.endgas.SetActive(value: false);
            this.spr.sprite = this.eventsys.GetComponent<ImageControl>().playerbullet[2];
            if (this.lifetime <= 20)
            {
                this.ang = this.ChangeSniper(base.transform.position) % 6.28318548f;
            }
            this.spr.color = new Color(1f, 1f, 1f, 0.6f);
            base.transform.localScale = new Vector2(1.5f, 1f);
        }
        // Type 2 steers only on ticks 5 to 10. If the target lies within 15 degrees of the
        // heading, the shot turns toward it by about 1.125 degrees a tick. A target outside that
        // window, or a target angle of exactly 0, sets the heading straight up.
        if (this.type == 2 && this.destorytype == 0)
        {
            this.endgas.SetActive(value: false);
            this.spr.sprite = this.eventsys.GetComponent<ImageControl>().playerbullet[3];
            if (this.lifetime >= 5 && this.lifetime <= 10)
            {
                float targetang = this.ChangeSniper(base.transform.position) % 6.28318548f;
                this.ang %= 6.28318548f;
                // The second test catches pairs that straddle 0 and 2π, since 6.0214 is 2π minus
                // the 15-degree window. Example: ang 0.1 with target 0.2 is a gap of 0.1, inside
                // the window, so ang becomes about 0.1196.
                if (targetang != 0f && (Mathf.Abs(this.ang - targetang) <= 0.2617994f || Mathf.Abs(this.ang - targetang) >= 6.02138567f))
                {
                    // The sign of sin(target - heading) gives the short way round, across the
                    // 0/2π seam too.
                    if (Mathf.Sin(targetang - this.ang) < 0f)
                    {
                        this.ang -= 0.019634955f;
                    }
                    else
                    {
                        this.ang += 0.019634955f;
                    }
                }
                else
                {
                    this.ang = 0f;
                }
            }
            this.spr.color = new Color(1f, 1f, 1f, 0.6f);
            base.transform.localScale = new Vector2(1.2f, 5f);
        }
        // Type 3 never aims: its heading is pinned straight up every tick.
        if (this.type == 3 && this.destorytype == 0)
        {
            this.endgas.SetActive(value: false);
            this.spr.sprite = this.eventsys.GetComponent<ImageControl>().playerbullet[3];
            this.ang = 0f;
            this.spr.color = new Color(1f, 1f, 1f, 0.3f);
            base.transform.localScale = new Vector2(1.2f, 1.9f);
        }
        if (this.type == 4 && this.destorytype == 0)
        {
            this.endgas.SetActive(value: false);
            this.spr.sprite = this.eventsys.GetComponent<ImageControl>().playerbullet[6];
            if (this.lifetime <= 20)
            {
                this.ang = this.ChangeSniper(base.transform.position) % 6.28318548f;
            }
            this.spr.color = new Color(1f, 1f, 1f, 0.7f);
            base.transform.localScale = new Vector2(1f, 1f);
        }
        // Type 5 picks its heading once, on tick 0, from the frame random value. Example: a draw
        // of 130 gives 130 % 100 = 30, so the heading is (50 - 30) / 50 = 0.4 radians. For
        // non-negative draws the heading stays between -0.98 and 1.
        if (this.type == 5 && this.destorytype == 0)
        {
            this.endgas.SetActive(value: false);
            this.spr.sprite = this.eventsys.GetComponent<ImageControl>().playerbullet[3];
            if (this.lifetime == 0)
            {
                this.ang = (float)(50 - this.eventsys.GetComponent<GameLoadingControl>().rdframeintget() % 100) / 50f;
            }
            this.spr.color = new Color(1f, 1f, 1f, 0.3f);
            base.transform.localScale = new Vector2(2f, 3f);
        }
        // Type 6 slows by 0.3 a tick from its starting speed of 14. It starts a type-1 break once
        // speed reaches 0.5, about 45 ticks in.
        if (this.type == 6 && this.destorytype == 0)
        {
            this.endgas.SetActive(value: false);
            this.spr.sprite = this.eventsys.GetComponent<ImageControl>().playerbullet[8];
            this.rate -= 0.3f;
            if (this.rate <= 0.5f)
            {
                this.self_destory(1);
            }
            if (this.lifetime == 1)
            {
                base.transform.Find("FireMarisa").GetComponent<ParticleSystem>().Play();
            }
            // Scale is reset to 3 by 5 each tick, so the shot stays at 3.01 by 5.01 and only the
            // FireMarisa child's scale keeps growing.
            base.transform.localScale = new Vector2(3f, 5f);
            base.transform.localScale = new Vector2(base.transform.localScale.x + 0.01f, base.transform.localScale.y + 0.01f);
            base.transform.Find("FireMarisa").transform.localScale = new Vector2(base.transform.Find("FireMarisa").transform.localScale.x + 0.01f, base.transform.Find("FireMarisa").transform.localScale.y + 0.01f);
        }
        // Type 7 is a laser that hits cannot break. On tick 1 it doubles in width and stretches 30
        // times in height. It is held in place by setting its position, not by velocity.
        if (this.type == 7 && this.destorytype == 0)
        {
            this.canbedestorybyenemyandboss = false;
            this.endgas.SetActive(value: false);
            this.spr.sprite = this.eventsys.GetComponent<ImageControl>().playerbullet[11];
            this.spr2.sprite = this.eventsys.GetComponent<ImageControl>().playerbullet[10];
            if (this.lifetime == 1)
            {
                base.transform.localScale = new Vector2(2f * base.transform.localScale.x, 30f * base.transform.localScale.y);
            }
            // Alpha climbs from 0.8 to 0.98 over every ten ticks and then drops back, giving a
            // flicker.
            base.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.8f + 0.2f * (float)(this.lifetime % 10) / 10f);
            this.spr2.color = new Color(0.8f + 0.2f * Mathf.Cos((float)this.lifetime / 10f), 0.8f + 0.2f * Mathf.Sin((float)this.lifetime / 10f), 0.8f + 0.2f * Mathf.Sin((float)this.lifetime / 5f), 0.8f + 0.2f * Mathf.Sin((float)this.lifetime / 10f));
            // Heading 0 pins the laser 9.5 units above the bgl entry picked by laserlocateid. Any
            // other heading places it lifetime × rate / 50 units from the player along that
            // heading.
            if (this.ang == 0f)
            {
                base.transform.position = new Vector2(this.marisa_B_Control.bgl[this.laserlocateid].transform.position.x, this.marisa_B_Control.bgl[this.laserlocateid].transform.position.y + 9.5f);
            }
            else
            {
                base.transform.position = new Vector2(this.playerControl.transform.position.x + (float)this.lifetime * this.rate * Mathf.Sin(this.ang) / 50f, this.playerControl.transform.position.y + (float)this.lifetime * this.rate * Mathf.Cos(this.ang) / 50f);
            }
            // When the player turns the laser off, or drops below the Point_Rightbound marker, the
            // player's exist flag is cleared before the laser is removed.
            if (!this.playerControl.marsialaser1on)
            {
                this.playerControl.marisalaser1exist = false;
                UnityEngine.Object.Destroy(base.gameObject);
            }
            if (this.playerControl.transform.position.y < GameObject.Find("Point_Rightbound").transform.position.y)
            {
                base.transform.localScale = new Vector2(0f, 0f);
                this.playerControl.marisalaser1exist = false;
                UnityEngine.Object.Destroy(base.gameObject);
            }
        }
        // Type 8 spins and slows by 0.24 a tick from 10. It starts a shrink break (type 2) once
        // speed reaches 1, about 38 ticks in. Its alpha fades from 0.8 toward 0.6 over 120 ticks.
        if (this.type == 8 && this.destorytype == 0)
        {
            this.faceang = false;
            base.transform.eulerAngles = new Vector3(0f, 0f, base.transform.eulerAngles.z + 7f);
            this.endgas.SetActive(value: false);
            this.spr.sprite = this.eventsys.GetComponent<ImageControl>().playerbullet[12];
            this.rate -= 30f / 125f;
            if (this.rate <= 1f)
            {
                this.self_destory(2);
            }
            this.spr.color = new Color(0.9f + 0.1f * Mathf.Sin((float)this.lifetime / 10f), 0.9f + 0.1f * Mathf.Cos((float)this.lifetime / 10f), 0.9f + 0.1f * Mathf.Sin((float)(this.lifetime - 5) / 10f), 0.6f + 0.2f * ((float)(120 - this.lifetime) / 120f));
            base.transform.localScale = new Vector2(2f, 2f);
        }
        // Type 9 uses the same colour cycle and fade as type 8, but it neither spins nor slows.
        if (this.type == 9 && this.destorytype == 0)
        {
            this.endgas.SetActive(value: false);
            this.spr.sprite = this.eventsys.GetComponent<ImageControl>().playerbullet[13];
            this.spr.color = new Color(0.9f + 0.1f * Mathf.Sin((float)this.lifetime / 10f), 0.9f + 0.1f * Mathf.Cos((float)this.lifetime / 10f), 0.9f + 0.1f * Mathf.Sin((float)(this.lifetime - 5) / 10f), 0.6f + 0.2f * ((float)(120 - this.lifetime) / 120f));
            base.transform.localScale = new Vector2(1f, 1f);
        }
        // Type 10 spins, and its colour cycles three times faster than type 8's, shifted by
        // colordelta. Its type-1 break spawns type 11 pieces.
        if (this.type == 10 && this.destorytype == 0)
        {
            if (this.lifetime == 1)
            {
                this.colordelta = this.playerControl.script.rdframeintget() % 70;
            }
            this.faceang = false;
            base.transform.eulerAngles = new Vector3(0f, 0f, base.transform.eulerAngles.z + 7f);
            this.endgas.SetActive(value: false);
            this.spr.sprite = this.eventsys.GetComponent<ImageControl>().playerbullet[12];
            this.spr.color = new Color(0.9f + 0.1f * Mathf.Sin(((float)this.lifetime + (float)this.colordelta) / 3f), 0.9f + 0.1f * Mathf.Cos(((float)this.lifetime + (float)this.colordelta) / 3f), 0.9f + 0.1f * Mathf.Sin(((float)(this.lifetime - 5) + (float)this.colordelta) / 3f), 0.6f + 0.2f * ((float)(120 - this.lifetime) / 120f));
            base.transform.localScale = new Vector2(3f, 3f);
        }
        // Type 11 takes a random heading on tick 1 and starts at scale 3. From tick 5 it shrinks
        // by 20% a tick, and on tick 10 it starts a shrink break.
        if (this.type == 11 && this.destorytype == 0)
        {
            this.faceang = false;
            base.transform.eulerAngles = new Vector3(0f, 0f, base.transform.eulerAngles.z + 7f);
            if (this.lifetime == 1)
            {
                this.ang = this.playerControl.script.rdframeintget() % 360;
            }
            if (this.lifetime == 10)
            {
                this.self_destory(2);
            }
            this.endgas.SetActive(value: false);
            this.spr.sprite = this.eventsys.GetComponent<ImageControl>().playerbullet[12];
            this.spr.color = new Color(1f, 1f, 1f, 0.8f);
            if (this.lifetime == 1)
            {
                base.transform.localScale = new Vector2(3f, 3f);
            }
            if (this.lifetime >= 5)
            {
                base.transform.localScale = new Vector2(base.transform.localScale.x * 0.8f, base.transform.localScale.y * 0.8f);
            }
        }
        // Type 12 works like type 6 but slows by 0.25 a tick, so it breaks about 54 ticks in. It
        // uses the FireMarisa2 child.
        if (this.type == 12 && this.destorytype == 0)
        {
            this.endgas.SetActive(value: false);
            this.spr.sprite = this.eventsys.GetComponent<ImageControl>().playerbullet[8];
            this.rate -= 0.25f;
            if (this.rate <= 0.5f)
            {
                this.self_destory(1);
            }
            if (this.lifetime == 1)
            {
                base.transform.Find("FireMarisa2").GetComponent<ParticleSystem>().Play();
            }
            base.transform.localScale = new Vector2(3f, 5f);
            base.transform.localScale = new Vector2(base.transform.localScale.x + 0.01f, base.transform.localScale.y + 0.01f);
            base.transform.Find("FireMarisa2").transform.localScale = new Vector2(base.transform.Find("FireMarisa2").transform.localScale.x + 0.01f, base.transform.Find("FireMarisa2").transform.localScale.y + 0.01f);
        }
        // Type 999 carries the highest power and re-aims at the nearest enemy every tick.
        if (this.type == 999 && this.destorytype == 0)
        {
            this.endgas.SetActive(value: false);
            this.spr.sprite = this.eventsys.GetComponent<ImageControl>().playerbullet[3];
            this.ang = this.ChangeSniper(base.transform.position) % 6.28318548f;
            this.spr.color = new Color(1f, 1f, 1f, 0.6f);
            base.transform.localScale = new Vector2(1.2f, 1f);
        }
        // The fade-in comes after the type blocks so it overrides their colours: alpha is 0, 1/6,
        // 1/3 and 1/2 on ticks 0 to 3.
        if (this.destorytype == 0 && this.lifetime <= 3)
        {
            this.spr.color = new Color(1f, 1f, 1f, (float)this.lifetime / 6f);
        }
        this.lifetime++;
    }

    /// <summary>
    /// Sets speed and heading directly; acc and angacc still apply on later ticks.
    /// </summary>
    public void sendveo(float rate1, float ang1)
    {
        this.rate = rate1;
        this.ang = ang1;
    }

    public void sendang(float ang1)
    {
        this.ang = ang1;
    }

    /// <summary>
    /// Sets power and starting speed for the type and resets the heading to 0. Callers must
    /// therefore call sendang or sendveo after this, as breakintopiece does. A type not listed here
    /// keeps its current power and speed.
    /// </summary>
    public void sendtype(int type1)
    {
        this.type = type1;
        if (this.type == 0)
        {
            this.power = 80;
            this.sendveo(25f, 0f);
        }
        if (this.type == 1)
        {
            this.power = 25;
            this.sendveo(12f, 0f);
        }
        if (this.type == 2)
        {
            this.power = 25;
            this.sendveo(36f, 0f);
        }
        if (this.type == 3)
        {
            this.power = 16;
            this.sendveo(20f, 0f);
        }
        if (this.type == 4)
        {
            this.power = 10;
            this.sendveo(12f, 0f);
        }
        if (this.type == 5)
        {
            this.power = 80;
            this.sendveo(18f, 0f);
        }
        if (this.type == 6)
        {
            this.power = 240;
            this.sendveo(14f, 0f);
        }
        if (this.type == 7)
        {
            this.power = 10;
            this.sendveo(0f, 0f);
        }
        if (this.type == 8)
        {
            this.power = 40;
            this.sendveo(10f, 0f);
        }
        if (this.type == 9)
        {
            this.power = 120;
            this.sendveo(15f, 0f);
        }
        if (this.type == 10)
        {
            this.power = 80;
            this.sendveo(15f, 0f);
        }
        if (this.type == 11)
        {
            this.power = 5;
            this.sendveo(5f, 0f);
        }
        if (this.type == 12)
        {
            this.power = 70;
            this.sendveo(14f, 0f);
        }
        if (this.type == 999)
        {
            this.power = 1500;
            this.sendveo(22f, 0f);
        }
    }

    /// <summary>
    /// Spawns one type-11 piece at this shot's position through the player's spawner. A breaking
    /// type-10 shot calls this on each of its first four break frames, leaving four pieces.
    /// </summary>
    public void breakintopiece(int type = 1)
    {
        for (int i = 0; i < 1; i++)
        {
            player_bul piece = this.playerControl.SpawnPlayerBullet(this.playerControl.playerbullet1).GetComponent<player_bul>();
            piece.transform.position = base.transform.position;
            piece.sendtype(11);
            piece.sendang(0f);
        }
    }

    /// <summary>
    /// Runs one frame of the break animation. A call with 0 before any break is ignored, which lets
    /// FixedUpdate call this every tick. A nonzero argument sets the break type, and later calls
    /// with 0 keep it. Each accepted call zeroes power and counts destoryframe, and the tenth call
    /// removes the object.
    /// </summary>
    public void self_destory(int destorytype1)
    {
        if (destorytype1 == 0 && this.destoryframe == 0)
        {
            return;
        }
        if (this.isinit == 1 && this.canbedestorybyenemyandboss)
        {
            this.power = 0;
            this.destoryframe++;
            if (destorytype1 != 0)
            {
                this.destorytype = destorytype1;
            }
            if (this.destorytype == 1)
            {
                // Speed comes from the argument, not the stored break type: 4.5 on the call that
                // starts a type-1 break, then 5 on each later call with 0, unless a type below
                // overrides it.
                this.rate = (float)(10 - destorytype1) / 2f;
                if (this.destorytype >= 1 && this.destorytype <= 3)
                {
                    if (this.type == 0 && base.GetComponent<SpriteRenderer>() != null)
                    {
                        base.GetComponent<SpriteRenderer>().sprite = this.imagecontrol.playerbullet[1];
                    }
                    if (this.type == 1 && base.GetComponent<SpriteRenderer>() != null)
                    {
                        base.GetComponent<SpriteRenderer>().sprite = this.imagecontrol.playerbullet[4];
                    }
                    if (this.type == 2 && base.GetComponent<SpriteRenderer>() != null)
                    {
                        base.GetComponent<SpriteRenderer>().sprite = this.imagecontrol.playerbullet[5];
                    }
                    if (this.type == 3 && base.GetComponent<SpriteRenderer>() != null)
                    {
                        base.GetComponent<SpriteRenderer>().sprite = this.imagecontrol.playerbullet[5];
                    }
                    if (this.type == 4 && base.GetComponent<SpriteRenderer>() != null)
                    {
                        base.GetComponent<SpriteRenderer>().sprite = this.imagecontrol.playerbullet[7];
                    }
                    if (this.type == 5 && base.GetComponent<SpriteRenderer>() != null)
                    {
                        base.GetComponent<SpriteRenderer>().sprite = this.imagecontrol.playerbullet[5];
                    }
                    // Types 6 and 12 drop their collider at once and glide at speed 10. From frame
                    // 5, the FireMarisa child shrinks by 10% each frame, ending near 0.53 of its
                    // size.
                    if (this.type == 6 && base.GetComponent<SpriteRenderer>() != null)
                    {
                        if (base.GetComponent<BoxCollider2D>() != null)
                        {
                            UnityEngine.Object.Destroy(base.GetComponent<BoxCollider2D>());
                        }
                        this.rate = 10f;
                        if (this.destoryframe >= 5)
                        {
                            base.transform.Find("FireMarisa").transform.localScale = new Vector2(base.transform.Find("FireMarisa").transform.localScale.x * 0.9f, base.transform.Find("FireMarisa").transform.localScale.y * 0.9f);
                        }
                        base.GetComponent<SpriteRenderer>().sprite = this.imagecontrol.playerbullet[8];
                    }
                    if (this.type == 7 && base.GetComponent<SpriteRenderer>() != null)
                    {
                        base.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, base.GetComponent<SpriteRenderer>().color.a * 0.8f);
                    }
                    if (this.type == 8 && base.GetComponent<SpriteRenderer>() != null)
                    {
                        base.GetComponent<SpriteRenderer>().sprite = this.imagecontrol.playerbullet[12];
                        base.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                        this.rate = 0f;
                    }
                    if (this.type == 9 && base.GetComponent<SpriteRenderer>() != null)
                    {
                        base.GetComponent<SpriteRenderer>().sprite = this.imagecontrol.playerbullet[13];
                    }
                    if (this.type == 10 && base.GetComponent<SpriteRenderer>() != null)
                    {
                        if (this.destoryframe >= 1 && this.destoryframe <= 4)
                        {
                            this.breakintopiece();
                        }
                        base.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                        this.rate = 0f;
                        base.GetComponent<SpriteRenderer>().sprite = this.imagecontrol.playerbullet[12];
                    }
                    if (this.type == 11 && base.GetComponent<SpriteRenderer>() != null)
                    {
                        base.GetComponent<SpriteRenderer>().sprite = this.imagecontrol.playerbullet[12];
                    }
                    // Same as type 6, but FireMarisa2 shrinks by 40% a frame, leaving about 0.047
                    // of its size by frame 10.
                    if (this.type == 12 && base.GetComponent<SpriteRenderer>() != null)
                    {
                        if (base.GetComponent<BoxCollider2D>() != null)
                        {
                            UnityEngine.Object.Destroy(base.GetComponent<BoxCollider2D>());
                        }
                        this.rate = 10f;
                        if (this.destoryframe >= 5)
                        {
                            base.transform.Find("FireMarisa2").transform.localScale = new Vector2(base.transform.Find("FireMarisa2").transform.localScale.x * 0.6f, base.transform.Find("FireMarisa2").transform.localScale.y * 0.6f);
                        }
                        base.GetComponent<SpriteRenderer>().sprite = this.imagecontrol.playerbullet[8];
                    }
                    if (this.type == 999 && base.GetComponent<SpriteRenderer>() != null)
                    {
                        base.GetComponent<SpriteRenderer>().sprite = this.imagecontrol.playerbullet[5];
                    }
                }
                if (this.destoryframe == 10)
                {
                    UnityEngine.Object.Destroy(base.gameObject);
                }
            }
            // In a type-2 break the shot shrinks to 95% each frame and moves to sorting layer 0.
            // By the tenth frame its scale is 0.95^10, about 0.6, when it is removed. Speed is 4
            // on the first call and 5 afterwards.
            if (this.destorytype == 2)
            {
                this.rate = (float)(10 - destorytype1) / 2f;
                if (this.destorytype >= 1 && this.destorytype <= 3)
                {
                    base.transform.localScale = new Vector3(0.95f * base.transform.localScale.x, 0.95f * base.transform.localScale.y, base.transform.localScale.z);
                    base.GetComponent<SpriteRenderer>().sortingLayerID = 0;
                }
                if (this.destoryframe == 10)
                {
                    UnityEngine.Object.Destroy(base.gameObject);
                }
            }
        }
        else if (this.canbedestorybyenemyandboss)
        {
            // Before Start has run, the request is stored and FixedUpdate replays it.
            this.specialselfdestory = true;
        }
    }
    /// <summary>
    /// Jitters position and, optionally, heading using one frame random draw. x and y move by up to
    /// 0.1 × power, and the heading by up to power × π/100 radians. x and heading both use sin of
    /// the same draw, so their offsets share a sign.
    /// </summary>
    public void positionnoise(bool x, bool y, bool ang1, int power = 1)
    {
        Vector2 vector = base.transform.position;
        int rnd = GameObject.Find("EventSystem").GetComponent<GameLoadingControl>().rdframeintget();
        if (x)
        {
            vector.x += (float)power * 0.1f * Mathf.Sin(rnd);
        }
        if (y)
        {
            vector.y += (float)power * 0.1f * Mathf.Cos(rnd + 1);
        }
        if (ang1)
        {
            this.ang += Mathf.Sin(rnd) * (float)power * Mathf.PI / 100f;
        }
        base.transform.position = vector;
    }

    /// <summary>
    /// Returns the heading, in this class's clockwise-from-up radians, that points from mepos
    /// toward the nearest enemy position held by GameLoadingControl.
    /// </summary>
    public float ChangeSniper(Vector2 mepos)
    {
        Vector2 nearestenypos = this.eventsys.GetComponent<GameLoadingControl>().nearestenypos;
        // When that position's y equals 114514, the method returns 0 without computing an angle.
        if (nearestenypos.y == 114514f)
        {
            return 0f;
        }
        // dx and dy point from the enemy to the shot, so the quadrant cases below turn the base
        // angle around to face the enemy.
        float dx = mepos.x - nearestenypos.x;
        float dy = mepos.y - nearestenypos.y;
        // The base angle atan(|dx/dy|) lies between 0 and π/2. Example: an enemy up and to the
        // right gives dx = -1 and dy = -1; no case applies, so the result is π/4, heading
        // up-right.
        float angle = ((!(dx == 0f)) ? Mathf.Abs(Mathf.Atan(dx / dy)) : 0f);
        // Enemy up-left: the result is 2π minus the base angle.
        if (dx > 0f && dy <= 0f)
        {
            angle += 2f * (1.5707963705062866f - angle) + Mathf.PI;
        }
        // Enemy down-left: the result is the base angle minus π, which is negative. The callers' %
        // 2π keeps that sign.
        if (dx > 0f && dy > 0f)
        {
            angle -= Mathf.PI;
        }
        // Enemy down-right: the result is π minus the base angle.
        if (dx < 0f && dy > 0f)
        {
            angle += 2f * (1.5707963705062866f - angle);
        }
        // Enemy straight above or below: π heads down and 0 heads up. When dy is 0 and dx is not,
        // no case is needed, because atan of an infinite ratio is π/2.
        if (dx == 0f && dy >= 0f)
        {
            angle = Mathf.PI;
        }
        if (dx == 0f && dy < 0f)
        {
            angle = 0f;
        }
        return angle;
    }
}
