/*
 * Keeps up to 100 removed bullets in waitbullet for reuse: bullet.self_destory stores one in the
 * first empty slot, and getPoolBullet reactivates and hands out the occupied slot with the highest
 * index. Every query rescans the array, because a slot empties whenever its stored object is
 * destroyed.
 */
using UnityEngine.UI;
using UnityEngine;

public class bulletpoolControl : MonoBehaviour
{
    public int poolleft = 0;//现在可用子弹池剩余空间
    private int poolmax = 100;//池子最大空间
    public GameObject[] waitbullet;
    public bool[] isnull;
    public string testtext;
    public GameObject[] testbulletpool;
    public bool morehalf = false;//已用空间大于总空间一半

    void Start()
    {
        waitbullet = new GameObject[poolmax];//初始化子弹池
        testbulletpool = new GameObject[poolmax];
        isnull = new bool[poolmax];
        testtext = "BULLET POOL CONTROL ALREADY";
    }

    void FixedUpdate()
    {
        poolUpdate();
        morehalf = getPoolmoreHalf();
        // Shows the free-slot count each step in the UI Text named Poolleft.
        GameObject.Find("Poolleft").GetComponent<Text>().text = poolleft.ToString();
    }
    public void poolUpdate()//更新子弹池信息
    {
        int j = 0;
        poolleft = poolmax;
        foreach (GameObject obj in waitbullet)//第一波函数确定poolleft，不能放在一个循环里
        {
            // Unity's == treats a destroyed object as null, so a pooled bullet destroyed elsewhere
            // frees its slot.
            if (obj != null)//子弹池中的子弹，OBJ在还没子弹进子弹池是空的，GetComponent<bullet>().Specmethod == 777是汇入子弹池状态
            {
                poolleft--;
            }
            j++;
        }
        j = 0;
        foreach (GameObject obj in waitbullet)//更新子弹池信息
        {
            if (obj == null)//是否子弹为空，为空则为可用项
            {
                isnull[j] = true;
            }
            else
            {
                isnull[j] = false;
            }
            j++;
        }
    }
    public int getPoolValue()//返回poolleft:现在池子中剩余可用空间
    {
        poolUpdate();
        return poolleft;
    }
    public bool getPoolisEmpty()//返回池子是否为空
    {
        poolUpdate();
        if (poolleft == poolmax)
        {
            return true;
        }
        return false;
    }
    public bool getPoolmoreHalf()//返回池子是否已有超过一半的空间被占用
    {
        poolUpdate();
        // True when more than 50 of the 100 slots are filled.
        if (poolmax - poolleft > poolmax / 2f)
        {
            return true;
        }
        return false;
    }
    public void getPoolEmptyplace(GameObject bullet)//属于被放进子弹池
    {
        if(bullet.GetComponent<bullet>().specmethod != 777)//777表示已经被汇入子弹池
        {
            poolUpdate();
            int i = 0;
            foreach (GameObject obj in waitbullet)//放进第一个空位
            {
                if (i <= poolmax)
                {
                    if(obj == null)
                    {
                        waitbullet[i] = bullet;
                        // Moving i past poolmax makes the check above fail for the remaining
                        // slots, so the bullet is stored only once.
                        i = 114514;
                    }
                    i++;
                }
            }
        }
    }
    public GameObject getPoolBullet()//子弹池中取子弹
    {
        poolUpdate();
        for (int i = poolmax - 1; i >= 0; i--)
        {
            if (isnull[i] != true)
            {
                // The bullet still carries specmethod 777, so unless sendvelocity replaces it,
                // dealingmethod deactivates it again at its next step.
                waitbullet[i].SetActive(true);//激活
                GameObject obj = waitbullet[i];
                waitbullet[i] = null;//将该子弹脱离子弹池
                return obj;
            }
        }
        Debug.Log("fail to get");//如果没有子弹可用则显示错误信息，返回的是空值
        // An empty pool logs a message and returns null.
        return null;
    }
       
}//本类为子弹存放设置为子弹池的类，具体就是有个数组存放子弹
