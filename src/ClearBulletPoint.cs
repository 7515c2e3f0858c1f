/*
 * Plays a bullet-clearing circle in one of five modes. createClearBulletCircle places the object
 * and stamps the start from the shared frame counter. FixedUpdate then animates scale, tint and
 * drift until the mode's last step, when it resets the scale and parks the object far away at
 * (1000,1000). While it sweeps, its trigger clears enemy bullets and removes enemies or starts
 * their fade. A loadframe of zero means idle, so one object is reused for every clear.
 */
using UnityEngine;

public class ClearBulletPoint : MonoBehaviour
{
    Rigidbody2D rb2D;

    /// <summary>
    /// Parking spot used while idle, well outside the play area.
    /// </summary>
    private Vector2 endpos;
    private int startframe;
    private int loadframe;
    GameLoadingControl scr;

    private int clearmode;
    public GameObject leftbnd;
    public GameObject rightbnd;

    // Start is called before the first frame update
    void Start()
    {
        rb2D = GetComponent<Rigidbody2D>();
        endpos = new Vector2(1000, 1000);
        transform.position = endpos;
        scr = FindObjectOfType<GameLoadingControl>();
    }

    void FixedUpdate()
    {
        // On the first step after creation loadframe becomes start+1. The elapsed value
        // loadframe-1-startframe therefore counts 0, 1, 2 and so on.
        if (loadframe != 0) {
            loadframe++;
            if (clearmode==0){
                // GetComponentInParent checks this object first and then its parents, so the tint
                // lands on the nearest SpriteRenderer up the hierarchy. Mode 0 is invisible and
                // its scale grows linearly, reaching 29.5 at elapsed 59.
                GetComponentInParent<SpriteRenderer>().color = new Color(0,0,0,0);
                if (loadframe-1-startframe<60) {
                    transform.localScale = new Vector3((loadframe-1-startframe)/2f,(loadframe-1-startframe)/2f,1);
                }
                if (loadframe-1-startframe==60) {
                    transform.localScale = new Vector3(1,1,1);
                    transform.position = endpos;
                    loadframe = 0;
                    startframe = 0;
                }
            }
            if (clearmode==1){
                
                rb2D.velocity = new Vector2(0,1);
                GetComponentInParent<SpriteRenderer>().color = new Color(1,1,1,1-(loadframe-1-startframe)/60f);
                if (loadframe-1-startframe<60) {
                    // Scale grows as elapsed^1.5/50 while the circle rises and fades over 60
                    // steps. At elapsed 59 the scale is about 9.06 and alpha about 0.02.
                    transform.localScale = new Vector3(Mathf.Pow(loadframe-1-startframe,1.5f)/50,Mathf.Pow(loadframe-1-startframe,1.5f)/50,1);
                }
                if (loadframe-1-startframe==60) {
                    transform.localScale = new Vector3(1,1,1);
                    transform.position = endpos;
                    rb2D.velocity = new Vector2(0,0);
                    loadframe = 0;
                    startframe = 0;
                }
            }
            if (clearmode==2){
                
                rb2D.velocity = new Vector2(0,0.8f);
                GetComponentInParent<SpriteRenderer>().color = new Color(1,1,1,1-(loadframe-1-startframe)/120f);
                if (loadframe-1-startframe<120) {
                    // A slower, longer variant: at elapsed 100 the scale is 1000/80 = 12.5 and
                    // alpha is about 0.17.
                    transform.localScale = new Vector3(Mathf.Pow(loadframe-1-startframe,1.5f)/80,Mathf.Pow(loadframe-1-startframe,1.5f)/80,1);
                }
                if (loadframe-1-startframe==120) {
                    transform.localScale = new Vector3(1,1,1);
                    transform.position = endpos;
                    rb2D.velocity = new Vector2(0,0);
                    loadframe = 0;
                    startframe = 0;
                }
            }
            if (clearmode==3){
                rb2D.velocity = new Vector2(0,0);
                GetComponentInParent<SpriteRenderer>().color = new Color(1,1,1,1);
                
                if (loadframe-1-startframe<30) {
                    // Very steep growth: elapsed 2 gives about 3.77, and elapsed 10 gives over
                    // 1000, so the area is covered almost at once.
                    transform.localScale = new Vector3(Mathf.Pow(loadframe-1-startframe,3.5f)/3,Mathf.Pow(loadframe-1-startframe,3.5f)/3,1);
                }
                if (loadframe-1-startframe==30) {
                    transform.localScale = new Vector3(1,1,0);
                    transform.position = endpos;
                    loadframe = 0;
                    startframe = 0;
                }
            }
            if (clearmode==4){
                rb2D.velocity = new Vector2(0,0);
                GetComponentInParent<SpriteRenderer>().color = new Color(1,1,1,1);
                // Keeps its current scale for three steps, then jumps to 50 for a single step
                // before parking.
                if (loadframe-1-startframe ==3) {
                    transform.localScale = new Vector3(50,50,50);
                }
                if (loadframe-1-startframe==4) {
                    transform.localScale = new Vector3(1,1,0);
                    transform.position = endpos;
                    loadframe = 0;
                    startframe = 0;
                }
            }
        }
    }

    public void createClearBulletCircle(Vector2 pos, int clrmode)
    {
        clearmode = clrmode;
        // Calling this again mid-animation restarts it from the new position with the new mode.
        transform.position = pos;
        startframe = scr.fcount;
        loadframe = startframe;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Objects tagged bullet are cleared in every mode.
        if (collision.gameObject.CompareTag("bullet"))
        {
            collision.gameObject.GetComponent<bullet>().self_destory(1);
        }

        if (collision.gameObject.CompareTag("enemyobj"))
        {
            // Enemies with movingmethod 100 are never affected by any clear.
            if (collision.gameObject.GetComponent<EnemyObjectinfo>().movingmethod !=100) {
                // Modes 3 and 4 destroy enemies immediately, with no fade and no score. The other
                // modes only start the fade for enemies inside the play rectangle, whose top-left
                // corner is leftbnd and bottom-right corner is rightbnd.
                if (clearmode != 3 && clearmode != 4) {
                    var enytrans = collision.gameObject.transform;
                    if (enytrans.position.x >= leftbnd.transform.position.x && enytrans.position.x <= rightbnd.transform.position.x && enytrans.position.y <= leftbnd.transform.position.y && enytrans.position.y >= rightbnd.transform.position.y) {
                        collision.gameObject.GetComponent<EnemyObjectinfo>().self_destroy();
                    }
                }
                else
                {
                    Destroy(collision.gameObject);
                }
            }
        }
    }
}
