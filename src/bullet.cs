/*
 * Moves one enemy bullet each fixed step from a speed rate and a heading ang in radians clockwise
 * from +y, so velocity is (rate·sin ang, rate·cos ang), with acc and angacc changing both every
 * step. The send* methods load these values. bulletInit hides the bullet, and FixedUpdate grows it
 * in by inittype, advances any removal and calls dealingmethod, whose per-specmethod changes are
 * keyed to exact lifetime values. self_destory shrinks or removes the bullet, hands it to
 * bulletpoolControl and marks it 777 so dealingmethod deactivates it; bulletreborn resets it for
 * another run.
 */
using UnityEngine;

public class bullet : MonoBehaviour
{
    private Rigidbody2D rb2D;
    private SpriteRenderer spr;
    private Animator animator;
    public Sprite originalbullet;
    private Vector2 spd;
    private float rate;//子弹速率
    private float ang;//子弹初始的速度角，采用极坐标
    float vx;
    float vy;
    private float acc;//速度加速度
    private float angacc;//角速度的加速度
    private float selfangfrate;//自旋转频率
    public int specmethod = 0;//使用特殊的计算子弹速度和加速度方法
    /// <summary>
    /// Read differently per specmethod: the stop-turning offset for 2, 4, 12 and 14, a phase for 7
    /// and 17, an alpha for 21, and a once-only state flag for 20, 22 and 23.
    /// </summary>
    private float specmethodtag = 0;//计算子弹速度和加速度方法方程中的标志项
    public int lifetime = 0;//子弹存活时间，0时开始出现
    private int destoryframe = 0;//子弹进入销毁状态并销毁的时间,0时进入销毁状态并开始播放销毁效果
    private int destorytype = 0;//子弹的销毁类型，0为通常销毁，1为逐渐缩小的销毁，2为透明化销毁
    /// <summary>
    /// Stays 0 until bulletInit; a removal requested before then is deferred through
    /// specialdestory.
    /// </summary>
    private int isinit = 0;//是否已经初始化
    private int specialdestory = 0;//是否要求立刻调用成销毁状态
    private int inittype = 0;//子弹出现的类型，0为通常型出现,1为从小逐渐变大出现，2为透明化出现
    Vector2 originalscale;//子弹的原始大小
    float originalalpha;//子弹的原透明度
    GameLoadingControl gameLoadingControl;//检索游戏运行状态的类
    bulletspawn bulletspawna;//子弹生成类
    private SpriteRenderer spriteRenderer;//子弹渲染类
    private int a = 1;
    private bulletpoolControl bulletpoolControl;//子弹池类
    GameObject leftbndpnt, rightbndpnt;//左右两个边界点
    public bool screensurvive = false;//子弹能否在屏幕外存在，为true表示能存在;
    private bool faceang = true;//为true表示子弹朝向速度方向，反之按自转频率自转
    /// <summary>
    /// Slot 0 records the lifetime at which types 22 and 23 froze, so later steps can count from
    /// it.
    /// </summary>
    private int[] specmethodtagarray = new int[10];//特殊子弹生成函数中的一些控制标志
    public bool isrebornbullet = false;//子弹是否为重生产生的子弹
    /// <summary>
    /// Checked in self_destory; when false, a finished bullet is destroyed instead of pooled.
    /// </summary>
    public bool canbeputintopool = true;//子弹可否放进子弹池，为true表示可以放入，反之则为不能放入
    /// <summary>
    /// Every named object must exist in the scene, or the lookups below come back null and later
    /// calls fail.
    /// </summary>
    void Start()
    {
        //获取各种组件
        gameLoadingControl = GameObject.Find("EventSystem").GetComponent<GameLoadingControl>();
        bulletpoolControl = GameObject.Find("Bulletpool").GetComponent<bulletpoolControl>();
        bulletspawna = GameObject.Find("EVEBulletSpawn").GetComponent<bulletspawn>();
        spr = GetComponent<SpriteRenderer>();
        rb2D = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        leftbndpnt = GameObject.Find("Point_Leftbound");
        rightbndpnt = GameObject.Find("Point_Rightbound");
        bulletInit();//初始化
    }

    /// <summary>
    /// Also called by bulletreborn, so it must leave a reused bullet in the same hidden state as a
    /// new one.
    /// </summary>
    void bulletInit()//子弹初始化函数
    {
        if (isrebornbullet)//若为重生(reborn)的子弹，则重置各种状态
        {
            selfangfrate = 0;//自转角度置零
            faceang = true;//强制自转
            specmethodtagarray = new int[10];//各种标志数组置0
            lifetime = 0;//子弹存在时间置0
            destorytype = 0;//子弹销毁类型强制置为通常销毁，完全消弹时需要调用何种销毁方式
        }
        destoryframe = 0;//初始化子弹进入销毁状态的时间
        isinit = 1;//初始化完成
        // The screen test treats Point_Leftbound as the top-left corner and Point_Rightbound as
        // the bottom-right; a point on any edge counts as outside.
        if (!((transform.position.x > leftbndpnt.transform.position.x) && (transform.position.x < rightbndpnt.transform.position.x) &&
            (transform.position.y < leftbndpnt.transform.position.y) && (transform.position.y > rightbndpnt.transform.position.y)))//在初始化的时候若子弹不在屏幕内表示立刻销毁
        {
            if (screensurvive == false)
            {
                // Destroy takes effect after the current update, so the remaining lines still run
                // for this object.
                Destroy(this.gameObject);
            }
        }
        // Captured before the zeroing below, since capturing afterwards would record a scale and
        // alpha of zero for the fade-in to grow to.
        originalbullet = spr.sprite;//原始状态的子弹图像为生成的子弹图像
        originalscale = transform.localScale;//原始子弹的大小是生成的子弹大小
        originalalpha = spr.color.a;//原始子弹的透明度是生成的子弹的透明度
        transform.localScale = new Vector2(0, 0);//子弹初始化时设为不渲染
        spr.color = new Color(1, 1, 1, 0);//子弹初始化时设为不渲染
    }

    /// <summary>
    /// Order matters: motion first, then removal, then the fade-in, then dealingmethod, so values
    /// dealingmethod sets or caps act in the next step's integration.
    /// </summary>
    void FixedUpdate()
    {
        rate += acc;//速度变化

        if (rate <= 0)//不允许为0以下的速度
        {
            rate = 0;
        }
        ang += angacc;//速度角变化
        // Example: ang = π/2 gives vx = rate, vy = 0, a move along +x; ang = π gives straight
        // down.
        vx = rate * Mathf.Sin(ang);//用极坐标求控制坐标轴的速度
        vy = rate * Mathf.Cos(ang);
        spd.x = vx;
        spd.y = vy;

        lifetime++;//每帧存在时间自加1
        rb2D.velocity = spd;//设置

        if (faceang)
        {
            // Rotating by minus ang in degrees turns the sprite's local up axis to (sin ang, cos
            // ang), the direction of motion.
            transform.eulerAngles = new Vector3(0, 0, -ang*360f/(2*Mathf.PI));
        }
        else //旋转
        {
            // selfangfrate is added in degrees each step, so 3 means one turn every 120 steps.
            transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z + selfangfrate);
        }
        
        if (isrebornbullet)//重生产生的子弹与颜色变化相关
        {
            // The red channel cycles between 0 and 1 with a period of 2π·5 ≈ 31 steps; during the
            // fade-in frames the lines below override it.
            spr.color = new Color(0.5f + 0.5f * Mathf.Sin(lifetime / 5f), 1f, 1f, 1f);
        }
        // With 0 this only advances a removal that has already begun; it never starts one.
        self_destory(0);//调用子弹销毁
        if (specialdestory == 1)//面对是否含有需要立刻销毁的情况进行处理
        {
            self_destory(1);
        }
        // The fade-in runs only while no removal type is set, so a bullet that is already being
        // removed is not regrown.
        if (destorytype == 0)//通常类型
        {
            if (inittype == 0)//通常初始化类型
            {
                // Example: lifetime 5 gives one third of the original scale and alpha; full size
                // is reached at 15.
                if (lifetime <= 15)
                {
                    transform.localScale = new Vector2(originalscale.x * lifetime/15f, originalscale.y * lifetime/15f);
                    spr.color = new Color(1, 1, 1, (float)lifetime / (float)15 * originalalpha);
                }
                else if (lifetime == 16)
                {
                    spr.sprite = originalbullet;
                }
            }
            if (inittype == 1)//变大型初始化类型
            {
                if (lifetime <= 10)
                {
                    // Shrinks in from above: lifetime 1 gives 1 + 1.5×originalscale, lifetime 10
                    // gives exactly 1, and lifetime 11 snaps to originalscale.
                    float param = (float)(10 - lifetime) / (float)6;
                    transform.localScale = new Vector2((float)1 + originalscale.x * param, (float)1 + originalscale.y * param);
                    spr.color = new Color(1, 1, 1, (float)lifetime / 10 * originalalpha);
                }
                else if (lifetime == 11)
                {
                    transform.localScale = originalscale;
                    spr.color = new Color(1, 1, 1, originalalpha);
                    spr.sprite = originalbullet;
                }
            }
            if (inittype == 2)//透明度初始化类型
            {
                if (lifetime <= 7)
                {
                    transform.localScale = new Vector2(originalscale.x*lifetime/7, originalscale.y*lifetime/7);
                    spr.color = new Color(1, 1, 1, (float)lifetime/7 * originalalpha);
                }
                else if (lifetime == 8)
                {
                    spr.sprite = originalbullet;
                }
            }
        }

        dealingmethod();//特殊子弹的处理
    }
    /// <summary>
    /// Each branch is a separate if on specmethod, and most act on one exact lifetime value, so
    /// each such change fires once; speed caps and spin apply every step.
    /// </summary>
    public void dealingmethod()//特殊子弹执行特殊方式的处理
    {
        if (specmethod == 1)//制导弹 
        {
            // From step 14 the speed drops 0.1 per step for 7 steps; FixedUpdate floors rate at 0.
            if (lifetime == 13)//减速
            {
                acc = -0.1f;
            }
            if (lifetime == 20)//制导
            {
                acc = 0f;
                // Aims once at the player's position at this step; the bullet does not keep
                // tracking afterwards.
                ang = ChangeSniper(transform.position);
                rate = 5f;
            }
        }
        if (specmethod == 2)//黑洞弹
        {
            // From step 61 the bullet speeds up 0.03 per step and turns 1.2° per step toward
            // smaller ang, which is counterclockwise on screen.
            if (lifetime == 60)//黑洞化
            {
                acc = 0.03f;
                angacc = -(1.2f / 180f) * Mathf.PI;
            }
            // Example: specmethodtag 40 gives 200 − 60 = 140, so steps 61 to 140 turn 80 × 1.2° =
            // 96°. A result below 60 never clears the turn.
            if (lifetime == (200 - (int)(1.5 * specmethodtag)))//不允许旋转（角速度为0）时的时间是子弹方向角（角速度的一种）的倍数
            {
                angacc = 0;
            }
            // The cap is applied after this step's velocity was set, so the speed actually used
            // settles at 2.5 plus acc.
            if (rate >= 2.5)//速度限制
            {
                rate = 2.5f;
            }
        }
        if (specmethod == 3)
        {
            // Same turn as type 2 at a third of its acceleration, with no stop, so the heading
            // keeps changing.
            if (lifetime == 60)
            {
                acc = 0.01f;
                angacc = -(1.2f / 180f) * Mathf.PI;
            }
            if (rate >= 2.5)
            {
                rate = 2.5f;
            }
        }
        if (specmethod == 4)//同上
        {
            if (lifetime == 60)
            {
                acc = 0.03f;
                angacc = (1.2f / 180f) * Mathf.PI;
            }
            if (lifetime == (200 - (int)(1.5 * specmethodtag)))
            {
                angacc = 0;
            }
            if (rate >= 2.5)
            {
                rate = 2.5f;
            }
        }
        if (specmethod == 5)
        {
            if (lifetime == 60)
            {
                acc = 0.01f;
                angacc = (1.2f / 180f) * Mathf.PI;
            }
            if (rate >= 2.5)
            {
                rate = 2.5f;
            }
        }
        // Swaps the sprite at 60 and again at 63; every fade-in has ended by then, so the swap is
        // not overwritten.
        if (2 <= specmethod && 5 >= specmethod)//2、3、4、5共用的方法
        {
            if (lifetime == 60)
            {
                spr.sprite = bulletspawna.returnsprite(62);//27的黑洞弹贴图
            }
            if (lifetime == 63)
            {
                spr.sprite = bulletspawna.returnsprite(20);//38的黑洞弹白色底贴图
            }
        }
        // Example with starting rate 4 and acc 0: steps 21 to 30 bring rate to 0, steps 31 to 60
        // raise it to 6, then it slows 0.07 per step to the floor of 2.
        if (specmethod == 6)//反重力弹
        {
            if (lifetime == 20)//反重力
            {
                acc = -0.4f;
            }
            if (lifetime == 30)
            {
                acc = 0.2f;
            }
            if (lifetime == 60)//回归重力场
            {
                acc = -0.07f;
            }
            if (lifetime >= 60 && rate <= 2f)//速度限制
            {
                rate = 2f;
            }
        }
        if (specmethod == 7)//反重力弹
        {
            // a advances π/60 per step, one full turn every 120 steps, and each unit of
            // specmethodtag shifts its phase by 120°.
            float a = (lifetime - 1) * Mathf.PI / 60f + specmethodtag * Mathf.PI / 1.5f;//60帧减速,设计方程、控制双弹在一起
            Vector2 s = transform.position;
            // Subtracting the point at angle a on a circle of radius 0.2 and adding the point 1.2°
            // further on moves the bullet along that chord, about 0.004 units per step, a drift
            // whose direction turns with a on top of the velocity.
            s.x -= (0.2f * Mathf.Sin(a));//设计方程，使子弹互交错
            s.y -= (0.2f * Mathf.Cos(a));
            s.x += (0.2f * Mathf.Sin(a + (1.2f / 180) * Mathf.PI));
            s.y += (0.2f * Mathf.Cos(a + (1.2f / 180) * Mathf.PI));
            transform.position = s;
            if (lifetime == 20)//设计速度方程的时域分布
            {
                acc = -0.4f;
            }
            if (lifetime == 30)
            {
                acc = 0.2f;
            }
            if (lifetime == 60)
            {
                acc = -0.07f;
            }
            if (lifetime >= 60 && rate <= 2f)
            {
                rate = 2f;
            }
        }
        if (specmethod == 8)//延时弹药弹，180帧销毁
        {
            if (lifetime == 180)
            {
                self_destory(1);
            }
        }
        if (specmethod == 9)//警告子弹144型号，特殊子弹处理的大块完全不同
        {
            // With faceang false, FixedUpdate spins by selfangfrate and this Rotate adds 5° more
            // per step.
            faceang = false;
            this.transform.Rotate(0, 0, 5, Space.Self);//仅自转的子弹
            // Speed rises 0.4 per step over steps 3 to 10 and falls 0.2 per step over 11 to 30. It
            // then rises 0.1 per step to the cap of 3, with the heading turned 60° clockwise at 30
            // and again at 50.
            if (lifetime == 2)
            {
                angacc = 0;
                acc = 0.4f;
            }
            if (lifetime == 10) 
            {
                acc = -0.2f;
            }
            if (lifetime == 30)
            {
                acc = 0.1f;
                ang += Mathf.PI / 3f;
            }
            if (lifetime == 50)
            {
                ang += Mathf.PI / 3f;
            }
            // Once rate reaches 3 after step 30, acc is cleared so the speed stays there.
            if (lifetime >= 30 && rate >= 3f)
            {
                acc = 0f;
                rate = 3f;
            }
        }
        if (specmethod == 11)//制导子弹112型号（与1型号不同）
        {
            if (lifetime == 7)
            {
                acc = -0.1f;
            }
            if (lifetime == 20)
            {
                acc = 0f;
                ang = ChangeSniper(transform.position);
                rate = 5f;
            }
        }
        // Types 12 to 15 repeat 2 to 5 with a speed cap of 2 and, for 12 and 14, acceleration
        // 0.02.
        if (specmethod == 12)//这是2的近距离142型号（9、12型动弹时间都减少1.5倍的动弹时间）
        {
            if (lifetime == 60)
            {
                acc = 0.02f;
                angacc = -(1.2f / 180f) * Mathf.PI; ;
            }
            if (lifetime == (200 - (int)(1.5 * specmethodtag)))
            {
                angacc = 0;
            }
            if (rate >= 2f)
            {
                rate = 2f;
            }
        }
        if (specmethod == 13)//这是3的近距离133型号
        {
            if (lifetime == 60)
            {
                acc = 0.01f;
                angacc = -(1.2f / 180f) * Mathf.PI; ;
            }
            if (rate >= 2f)
            {
                rate = 2f;
            }
        }
        if (specmethod == 14)//这是4的近距离124型号
        {
            if (lifetime == 60)
            {
                acc = 0.02f;
                angacc = (1.2f / 180f) * Mathf.PI; ;
            }
            if (lifetime == (200 - (int)(1.5 * specmethodtag)))
            {
                angacc = 0;
            }
            if (rate >= 2)
            {
                rate = 2f;
            }
        }
        if (specmethod == 15)//同理
        {
            if (lifetime == 60)
            {
                acc = 0.01f;
                angacc = (1.2f / 180f) * Mathf.PI;
            }
            if (rate >= 2)
            {
                rate = 2f;
            }
        }
        if (12 <= specmethod && specmethod <= 15)//公用
        {
            if (lifetime == 60)
            {
                spr.sprite = bulletspawna.returnsprite(62);
            }
            if (lifetime == 63)
            {
                spr.sprite = bulletspawna.returnsprite(20);
            }
        }
        // Types 16 and 17 follow the 6 and 7 timeline with smaller steps: −0.3, +0.1, then −0.05
        // down to 2.
        if (specmethod == 16)//近距离的反重力弹166型号(与6相同)
        {
            if (lifetime == 20)
            {
                acc = -0.3f;
            }
            if (lifetime == 30)
            {
                acc = 0.1f;
            }
            if (lifetime == 60)
            {
                acc = -0.05f;
            }
            if (lifetime >= 60 && rate <= 2f)
            {
                rate = 2f;
            }
        }
        if (specmethod == 17)//近距离的反重力弹177型号(与7相同)
        {
            float a = (lifetime - 1) * Mathf.PI / 60f + specmethodtag * Mathf.PI / 1.5f;
            Vector2 s = transform.position;
            s.x -= (0.2f * Mathf.Sin(a));
            s.y -= (0.2f * Mathf.Cos(a));
            s.x += (0.2f * Mathf.Sin(a + (1.2f / 180) * Mathf.PI));
            s.y += (0.2f * Mathf.Cos(a + (1.2f / 180) * Mathf.PI));
            transform.position = s;
            if (lifetime == 20)
            {
                acc = -0.3f;
            }
            if (lifetime == 30)
            {
                acc = 0.1f;
            }
            if (lifetime == 60)
            {
                acc = -0.05f;
            }
            if (lifetime >= 60 && rate <= 2f)
            {
                rate = 2f;
            }
        }
        if (specmethod == 19)//144型号的近距离型号195，与9型号相同
        {
            // Half-strength type 9: half the accelerations and 30° heading turns, same cap of 3.
            faceang = false;
            this.transform.Rotate(0, 0, 5, Space.Self);
            if (lifetime == 2)
            {
                angacc = 0;
                acc = 0.2f;
            }
            if (lifetime == 10)
            {
                acc = -0.1f;
            }
            if (lifetime == 30)
            {
                acc = 0.05f;
                ang += Mathf.PI / 6f;
            }
            if (lifetime == 50)
            {
                ang += Mathf.PI / 6f;
            }
            if (lifetime >= 30 && rate >= 3f)
            {
                acc = 0f;
                rate = 3f;
            }
        }
        if (specmethod == 20)//特殊机制子弹，包含了大量特殊机制
        {
            // Phase is the frame difference between gameLoadingControl.fcount and the boss
            // BulletSpawn's srfcount, in cycles of 240; at phase 180 rate is zeroed, only while
            // specmethodtag is 0.
            if (((gameLoadingControl.fcount - GameObject.Find("BossObject").transform.Find("BulletSpawn").GetComponent<bulletspawn>().srfcount) % 240 == 180)
                && specmethodtag == 0)
            {
                rate = 0;
            }
            if (((gameLoadingControl.fcount - GameObject.Find("BossObject").transform.Find("BulletSpawn").GetComponent<bulletspawn>().srfcount) % 240 == 210) 
                && specmethodtag == 0)
            {
                specmethodtag = 1;
                acc = 0.01f;
                // For a non-negative value, x % π lies in [0, π), so the heading falls in [−π/2,
                // π/2), whose cosine is not negative: the bullet leaves moving up or sideways.
                ang = gameLoadingControl.rdframeintget() % Mathf.PI - Mathf.PI / 2f;
            }
            if (specmethodtag == 1 && rate >= 2f)
            {
                // acc is cleared on the first step rate is at least 2, so the speed stops at that
                // value.
                acc  = 0f;
            }
        }
        if (specmethod == 21)//仅仅渐渐消失的特效子弹，特殊处理（21），需要碰撞盒，specmethodtag为特效维持时间
        {
            // Runs after the fade-in each step, so specmethodtag alone sets the alpha from the
            // first step.
            spr.color = new Color(1, 1, 1, specmethodtag);
        }
        if (specmethod == 22)//振动子弹（22）改
        {
            if (specmethodtag == 0)//特殊处理消失
            {
                // Fades by 0.5% per step while waiting; from alpha 1 it drops below 0.1 after
                // about 460 steps.
                spr.color = new Color(1, 1, 1, spr.color.a * 0.995f);
                if (spr.color.a < 0.1f)
                {
                    self_destory(0);
                }
            }
            // The freeze fires on a step where rdframeintget() is a multiple of 60; the lifetime
            // is recorded so later steps count from it.
            if (gameLoadingControl.rdframeintget() % 60 == 0 && specmethodtag == 0)//给正常子弹发出奇怪信号
            {
                specmethodtag = 1;
                specmethodtagarray[0] = lifetime;
                rate = 0;
                acc = 0;
            }
            if (specmethodtag == 1 && lifetime - specmethodtagarray[0] == 3)//给正常子弹发出奇怪信号后的一个变化
            {
                spr.sprite = bulletspawna.returnsprite(20);
            }
            // For 30 steps after freezing, the spin rate eases down 0.3 per step to 3; from 9, for
            // example, it reaches 3 after 20 steps. This shows only when faceang is false.
            if (specmethodtag == 1 && lifetime - specmethodtagarray[0] <= 30)//给正常子弹发出奇怪信号后的一个变化
            {
                if (selfangfrate > 3)
                {
                    selfangfrate -= 0.3f;
                }
                else
                {
                    selfangfrate = 3;
                }
            }
            if (specmethodtag == 1 && lifetime - specmethodtagarray[0] == 30)//给正常子弹发出奇怪信号后进行功能后的加速
            {
                acc = 0.01f;
                // rightbndpnt's y is the bottom edge. At or above it, the new heading lies within
                // ±1.3·π/2 of straight up; below it, the heading lies in [π/2, 3π/2), moving down
                // or sideways.
                if (transform.position.y >= rightbndpnt.transform.position.y)
                {
                    ang = 1.3f * (gameLoadingControl.rdframeintget() % Mathf.PI - Mathf.PI / 2f);
                }
                else
                {
                    ang = gameLoadingControl.rdframeintget() % Mathf.PI + Mathf.PI / 2f;
                }
                
            }
        }
        // Type 22 with a narrower upward spread of ±0.8·π/2.
        if (specmethod == 23)//振动子弹（22）改
        {
            if (specmethodtag == 0)
            {
                spr.color = new Color(1, 1, 1, spr.color.a * 0.995f);
                if (spr.color.a < 0.1f)
                {
                    self_destory(0);
                }
            }
            if (gameLoadingControl.rdframeintget() % 60 == 0 && specmethodtag == 0)
            {
                specmethodtag = 1;
                specmethodtagarray[0] = lifetime;
                rate = 0;
                acc = 0;
            }
            if (specmethodtag == 1 && lifetime - specmethodtagarray[0] == 3)
            {
                spr.sprite = bulletspawna.returnsprite(20);
            }
            if (specmethodtag == 1 && lifetime - specmethodtagarray[0] <= 30)
            {
                if (selfangfrate > 3)
                {
                    selfangfrate -= 0.3f;
                }
                else
                {
                    selfangfrate = 3;
                }
            }
            if (specmethodtag == 1 && lifetime - specmethodtagarray[0] == 30)
            {
                acc = 0.01f;
                if (transform.position.y >= rightbndpnt.transform.position.y)
                {
                    ang = 0.8f * (gameLoadingControl.rdframeintget() % Mathf.PI - Mathf.PI / 2f);
                }
                else
                {
                    ang = gameLoadingControl.rdframeintget() % Mathf.PI + Mathf.PI / 2f;
                }

            }
        }
        if (specmethod == 777)//被子弹池Control移走不再在屏幕上可见
        {
            // Inactive objects get no FixedUpdate, so the bullet stays parked until the pool
            // reactivates it.
            this.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// ang1 is in radians clockwise from +y; this also replaces specmethod, which clears the 777
    /// mark on a bullet taken back from the pool.
    /// </summary>
    public void sendvelocity(float rate1, double ang1, float acc1, float angacc1, int specialmethod = 0, float specialmethodtag1 = 0)//对该类子弹发送init信号
    {
        rate = rate1;
        ang = (float)ang1;
        acc = acc1;
        angacc = angacc1;
        specmethod = specialmethod;
        specmethodtag = specialmethodtag1;
    }
    /// <summary>
    /// true faces the velocity; false spins selfangfrate1 degrees per step.
    /// </summary>
    public void sendisrotatetarget(bool select, float selfangfrate1 = 0)//发送自转和自转角度率
    {
        faceang = select;
        selfangfrate = selfangfrate1;
    }
    public void sendposition(Vector2 pos, float x, float y)//位置变化
    {
        this.transform.position = pos;
        this.transform.position += new Vector3(x, y, 0);
    }
    public void sendscale(float scale)//大小变化
    {
        // Multiplies the current scale; bulletInit captures the scale the fade-in grows to, so
        // only calls made before it change the final size.
        this.transform.localScale = scale*transform.localScale;
    }
    public void sendscreensurvive(bool surv)//发送屏幕存在与否
    {
        screensurvive = surv;
    }
    public void sendinittype(int type1)//发送初始化类型，消失1变大2渐显
    {
        // Values other than 0, 1 and 2 skip the fade-in and leave the zero scale and alpha set in
        // bulletInit.
        inittype = type1;
    }
    public void positionnoise(bool x, bool y, bool ang1, int power = 1)//反方向的噪声子弹，能实现偏移和方向角的噪声
    {
        Vector2 pos = transform.position;
        // Each term is a sine or cosine of one integer from rdframeintget, scaled by power:
        // position moves up to 0.1·power and the heading up to power·π/100, 1.8° per unit.
        int rdint = GameObject.Find("EventSystem").GetComponent<GameLoadingControl>().rdframeintget();
        if (x)
        {
            pos.x += (power*0.1f * Mathf.Sin(rdint));
        }
        if (y)
        {
            pos.y += (power * 0.1f * Mathf.Cos(rdint + 1));
        }
        if (ang1)
        {
            ang += Mathf.Sin(rdint) * power * Mathf.PI/100f;
        }
        transform.position = pos;
    }

    /// <summary>
    /// destorytype1 picks the removal: 1 shrinks over 10 calls, 2 removes at once, 0 only continues
    /// one already begun. FixedUpdate calls this with 0 every step, so one nonzero call is enough.
    /// </summary>
    public void self_destory(int destorytype1)//子弹自销毁，具体类型在函数开始定义，销毁类型1重要，若为0，则不会改变原来的销毁类型
    {
        
        if(destorytype1 != 0 || destoryframe != 0)//若类型1不为0，或现在destoryframe已经不为0，则进入销毁状态
        {
            if (isinit == 1)
            {
                // The first call moves destoryframe from 0 to 1, which makes later calls with 0
                // continue the removal.
                destoryframe++;//0帧之前进不了销毁状态，下一帧的时候才开始进入销毁状态
                if (destorytype1 != 0)//对销毁类型做标志
                {
                    destorytype = destorytype1;
                }
                if (destorytype == 1)//类型1（缩小级别类型）
                {
                    // Absolute scale 0.9, 0.8 and so on down to 0 at the tenth call, not relative
                    // to originalscale.
                    transform.localScale = new Vector3((10 - destoryframe) * 0.1f, (10 - destoryframe) * 0.1f, (10 - destoryframe) * 0.1f);
                    
                    if (destoryframe == 10)//动画进行完毕，真正销毁
                    {
                        // getPoolValue returns the free slots, so nonzero means room; a bullet
                        // already marked 777 is destroyed rather than pooled again.
                        if (bulletpoolControl.getPoolValue() != 0 && canbeputintopool && specmethod != 777)//将move放进子弹池
                        {
                            bulletpoolControl.getPoolEmptyplace(this.gameObject);//将此项放入子弹池
                            specmethod = 777;//销毁标志
                        }
                        else
                        {
                            Destroy(this.gameObject);//子弹池已经没位置了
                        }
                    }
                }
                if (destorytype == 2)//类型2为，瞬间消失啦
                {
                    if (bulletpoolControl.getPoolValue() != 0 && canbeputintopool && specmethod != 777)//将move放进子弹池，子弹池是否是满的
                    {
                        bulletpoolControl.getPoolEmptyplace(this.gameObject);//将此项放入子弹池
                        specmethod = 777;//更改为销毁标志
                    }
                    else//池子满了
                    {
                        Destroy(this.gameObject);//销毁
                    }
                }
            }
            else//在子弹没有初始化（呈渐变状态）时子弹自毁强制状态改为瞬间销毁
            {
                // Before bulletInit nothing is removed yet; FixedUpdate then requests a type 1
                // removal each step through specialdestory.
                specialdestory = 1;
            }
        }
    }
    public void bulletreborn()//对子弹发送重生信号的函数
    {
        isrebornbullet = true;
        lifetime = 0;
        bulletInit();
    }

    /// <summary>
    /// Returns the clockwise-from-+y heading from bulletpos toward gameLoadingControl.playerpos.
    /// Example: bullet (1, 1), player (0, 0): shift (1, 1), base π/4, the second case gives π/4 − π
    /// = −3π/4, whose sin and cos are both about −0.71, down and left.
    /// </summary>
    public float ChangeSniper(Vector2 bulletpos)//用于制导的子弹函数，可实现自动制导
    {
        Vector2 PLpos = gameLoadingControl.playerpos;
        float shiftX = bulletpos.x - PLpos.x;
        float shiftY = bulletpos.y - PLpos.y;
        float lastang = 0;
        if(shiftX != 0)//不为0才可进行反正切tan
        {
            // With shiftY 0 the division gives ±infinity, whose arctangent has magnitude π/2, so a
            // target level with the bullet still gets a sideways heading.
            lastang = Mathf.Abs(Mathf.Atan(shiftX / shiftY));
        }
        // The cases below move the base angle, which lies in [0, π/2], into the quadrant opposite
        // the shift, since the bullet travels from its position toward the player.
        if (shiftX > 0 && shiftY <= 0)
        {
            lastang += 2 * (float)(System.Math.PI / 2 - lastang) + Mathf.PI;
        }
        if (shiftX > 0 && shiftY > 0)
        {
            lastang -= Mathf.PI;
        }
        if (shiftX < 0 && shiftY > 0)
        {
            lastang += 2 * (float)(System.Math.PI / 2 - lastang);
        }
        // A bullet directly above the player, or on it, heads straight down (π); directly below,
        // it heads straight up (0).
        if (shiftX == 0 && shiftY >= 0)
        {
            lastang = Mathf.PI;
        }
        if (shiftX == 0 && shiftY < 0) 
        {
            lastang = 0;
        }
        return lastang;
    }

}
