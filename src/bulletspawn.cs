/*
 * Runs the bullet patterns of one spawner object. The integer in number picks a pattern, and
 * FixedUpdate checks it on every physics step against script.fcount, the counter read from the
 * GameLoadingControl on the EventSystem object. Most patterns time themselves by fcount -
 * srfcount, the frames since sendmethod last changed the pattern, so a pattern's schedule starts
 * again at offset 0 whenever a new id is sent. Every bullet comes from SpawnObject, which
 * instantiates an entry of bulary at the spawner's position; the pattern then sets it up through
 * the bullet component's send* calls, using BulletSniper for aimed angles. tagint and tagfloat
 * carry values from one step to the next, and spawnnumberdanmuku builds digit glyphs out of
 * stationary bullets for the arithmetic patterns.
 */
using UnityEngine;

public class bulletspawn : MonoBehaviour
{
    public GameObject bullet;
    /// <summary>
    /// Prefab table, indexed by the ids passed to SpawnObject and returnsprite. Every id used in
    /// this file, from 0 up to 80, must be a valid index holding an assigned prefab, because
    /// Instantiate is given the entry directly.
    /// </summary>
    public GameObject[] bulary;
    public float repeatfr;
    /// <summary>
    /// Holds the most recently spawned object. Each SpawnObject call in FixedUpdate or
    /// spawnnumberdanmuku overwrites it, so a pattern that needs an earlier bullet's position (the
    /// ring centres of patterns 6/7 and the carriers of 1002) copies that position into a local
    /// before the next spawn.
    /// </summary>
    public GameObject ctbullet;
    /// <summary>
    /// The bullet component of ctbullet, fetched right after each spawn. Most uses check it for
    /// null, since a prefab without that component gives null and its send* calls are then skipped.
    /// </summary>
    private bullet sr;
    /// <summary>
    /// Source of fcount, rdframeint, rdframeintget() and playerpos. All timing, every random roll
    /// and all aiming in this class go through this one object.
    /// </summary>
    private GameLoadingControl script;
    public GameObject entsys;
    private bulletpoolControl bulletpoolControl;
    /// <summary>
    /// Scratch integers that survive across steps and across pattern switches, because sendmethod
    /// never clears them. Index 0 holds the last boss spawn-point index for 1002/1005/1012/1015,
    /// and indices 1..5 hold the puzzle of 1003/1013. No other index is read or written here.
    /// </summary>
    private int[] tagint=new int[100];
    /// <summary>
    /// Only index 1 is used. It holds the aimed angle stored on the first step of a 1007/1017
    /// volley and reused on the later steps of that volley.
    /// </summary>
    private float[] tagfloat=new float[100];
    /// <summary>
    /// Current pattern id, set through sendmethod. Ids with no branch in FixedUpdate, such as 0,
    /// 10, 11 or 114514, spawn nothing.
    /// </summary>
    public int number;
    /// <summary>
    /// Holds script.fcount as it was at the last pattern switch. fcount - srfcount is the offset
    /// that most pattern conditions compare against.
    /// </summary>
    public int srfcount;
    private bossObjectinfo bossobjectinfo;
    // Start is called before the first frame update
    void Start()
    {
        foreach(int a in tagint){
            tagint[a]=0;
        }
        // These lookups go by object name and need EventSystem, BossObject and Bulletpool to exist
        // and be active. If one is missing, GameObject.Find returns null and the GetComponent call
        // that follows throws. bossobjectinfo is resolved here even though only the boss-moving
        // patterns use it.
        entsys=GameObject.Find("EventSystem");
        bossobjectinfo=GameObject.Find("BossObject").GetComponent<bossObjectinfo>();
        script=entsys.GetComponent<GameLoadingControl >();
        // SpawnObject reads bulletpoolControl on every spawn, so any pattern that spawns needs
        // Start to have run first.
        bulletpoolControl=GameObject.Find("Bulletpool").GetComponent<bulletpoolControl>();
    }

    /// <summary>
    /// Runs once per physics step. Each if-block below is a separate pattern, and none of them
    /// returns early, so a step runs every block whose test matches number: ids 6, 7, 16 and 17
    /// each match their own block and a shared volley block. Random values come from
    /// script.rdframeint or from separate calls to script.rdframeintget(), one call per roll.
    /// </summary>
    void FixedUpdate()
    {if(number==-3){
        ctbullet=SpawnObject(79);
        scorepointfather  sf=ctbullet.GetComponent<scorepointfather>();
            sf.scorepoint.createscorepoint(0,-0.01f);
            sf.positionnoise(true,true,true,7);
        }
      // Gives four type-0 objects per step. On odd fcount values it adds a fifth with
      // createscorepoint(1, ...) and wider noise of 10, so type 1 comes at half the step rate.
      // Over 10 steps that is 40 type-0 objects and 5 type-1 objects.
      if(number==-2){
            for(int i=0;i<4;i++){
                ctbullet=SpawnObject(79);
                scorepointfather  sf=ctbullet.GetComponent<scorepointfather>();
                sf.scorepoint.createscorepoint(0,-0.01f);
                sf.positionnoise(true,true,true,7);
            }if(script.fcount%2==1){
                ctbullet=SpawnObject(79);
                scorepointfather  sf=ctbullet.GetComponent<scorepointfather>();
                sf.scorepoint.createscorepoint(1,-0.01f);
                sf.positionnoise(true,true,true,10);
            }
        }
      // One type-0 object per step with noise 2 and, on odd fcount, one type-1 object with noise
      // 4. The second object gets its own local sf2 because sf is still in scope in this block.
      if(number==-1){
        ctbullet=SpawnObject(79);
        scorepointfather  sf=ctbullet.GetComponent<scorepointfather>();
            sf.scorepoint.createscorepoint(0,-0.01f);
            sf.positionnoise(true,true,true,2);
            if(script.fcount%2==1){
                ctbullet=SpawnObject(79);
                scorepointfather  sf2=ctbullet.GetComponent<scorepointfather>();
                sf2.scorepoint.createscorepoint(1,-0.01f);
                sf2.positionnoise(true,true,true,4);
            }
        }
        

        // Fires once, on the step where the offset is exactly 120: a ring of 30 prefab-8 bullets
        // 2π/30 (12°) apart, starting at angle 0, with first value 2. Because the test is ==, no
        // other step of the pattern spawns anything.
        if(number==1 && (script.fcount-srfcount == 120 )){
            for(int i=0;i<30;i++){
                ctbullet=SpawnObject(8);
                sr=ctbullet.GetComponent<bullet>();
                if(sr!=null){
                    sr.sendvelocity(2,i*2*Mathf.PI/30d,0,0,0,0);
                }
            }
        }
        // Fires every 10 offset frames, starting at offset 0: one prefab-12 bullet aimed at the
        // player with third value 0.1f, and three prefab-26 bullets at the aimed angle plus (i -
        // 1)·π/8, that is -π/8, 0 and +π/8.
        if(number==2 && (script.fcount-srfcount)%10==0){
            ctbullet=SpawnObject(12);
            sr=ctbullet.GetComponent<bullet>();
            if(sr!=null){
                // The aim is taken from the new bullet's transform, which SpawnObject placed at
                // the spawner. So the single bullet and the three fan bullets all start from the
                // same aimed direction.
                float ang=BulletSniper(sr.transform.position);
                sr.sendvelocity(4,ang,0.1f,0,0,0);
            }
            for(int i=0;i<3;i++){
            ctbullet=SpawnObject(26);
            sr=ctbullet.GetComponent<bullet>();
                if(sr!=null){
                    float ang=BulletSniper(sr.transform.position);
                    sr.sendvelocity(4,ang+(i-1)*Mathf.PI/8,0,0,0,0);
                }
            }
        }
        // Active while the offset is 62..120 inclusive. Inside that window the two rings alternate
        // on the global fcount, not on the offset: fcount%16 == 8 fires prefab 8 and fcount%16 ==
        // 0 fires prefab 42. That gives one 25-bullet ring every 8 frames, 7 or 8 rings in all
        // depending on how fcount lines up with the 59-frame window.
        if(number==3 && (script.fcount-srfcount >= 62 && script.fcount-srfcount <= 120 )){
            if(script.fcount%16==8){
                for(int i=0;i<25;i++){
                    ctbullet=SpawnObject(8);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null){
                        // Each ring is turned by script.rdframeint and spaced 2π/25. The literal
                        // 25d makes the angle sum a double.
                        sr.sendvelocity(2,script.rdframeint+i*2*Mathf.PI/25d,0,0,0,0);
                    }
                }
            }
            if(script.fcount%16==0){
                for(int i=0;i<25;i++){
                    ctbullet=SpawnObject(42);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null){
                        sr.sendvelocity(2,script.rdframeint+i*2*Mathf.PI/25d,0,0,0,0);
                    }
                }
            }
        }
        // fre is the firing period in fcount frames, and it shortens as the pattern runs: 60 up to
        // offset 120, 40 up to 180, 30 up to 240, then 25. For example, at offset 200 volleys come
        // on fcount values divisible by 30. The test uses the global fcount, so when the first
        // volley comes depends on fcount's value at the switch.
        if(number==4 ){
            int fre=60;
            if(script.fcount-srfcount <= 120 ){
                fre=60;
            }else if(script.fcount-srfcount <= 180 ){
                fre=40;
            }else if(script.fcount-srfcount <= 240 ){
                fre=30;
            }else{
                 fre=25;
            }
            if(script.fcount%fre==0 ){
                // First group: 20 prefab-33 bullets at the spawner with first value 0. Half are at
                // angle -π/2 (i < 10) and half at +π/2. Their third values come from i%10*0.02f +
                // 0.02f, giving 0.02, 0.04, ..., 0.20, so the ten bullets on each side differ only
                // in that value.
                for(int i=0;i<20;i++ ){
                    ctbullet=SpawnObject(33);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,(i>=10?1:-1)*Mathf.PI/2,(i%10*0.02f+0.02f),0,0,0);
                        sr.sendinittype(1);
                    }
                }
            } 
            // The second and third groups share the first group's condition, so all three fire on
            // the same step. These two use angles 0 (i < 10) or π, and sendposition moves them 0.5
            // and -0.5 from the spawner in its second value, giving two parallel columns next to
            // the first group.
            if(script.fcount%fre==0 ){
                for(int i=0;i<20;i++ ){
                    ctbullet=SpawnObject(33);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,(i>=10?1:0)*Mathf.PI,(i%10)*0.02f+0.02f,0,0,0);
                        sr.sendposition(transform.position,0.5f,0);
                        sr.sendinittype(1);
                    }
                }
            } 
            if(script.fcount%fre==0 ){
                for(int i=0;i<20;i++ ){
                    ctbullet=SpawnObject(33);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,(i>=10?1:0)*Mathf.PI,(i%10)*0.02f+0.02f,0,0,0);
                        sr.sendposition(transform.position,-0.5f,0);
                        sr.sendinittype(1);
                    }
                }
            } 
        }
        // The volley of pattern 2, but with prefab 8 for the aimed bullet and timed on the global
        // fcount (every 10 frames) rather than on the offset.
        if(number==5 && (script.fcount%10==0)){
            ctbullet=SpawnObject(8);
            sr=ctbullet.GetComponent<bullet>();
            if(sr!=null){
                float ang=BulletSniper(sr.transform.position);
                sr.sendvelocity(4,ang,0.1f,0,0,0);
            }
            for(int i=0;i<3;i++){
            ctbullet=SpawnObject(26);
            sr=ctbullet.GetComponent<bullet>();
                if(sr!=null){
                    float ang=BulletSniper(sr.transform.position);
                    sr.sendvelocity(4,ang+(i-1)*Mathf.PI/8,0,0,0,0);
                }
            }
        }
        // Runs on the even offsets from 60 to 160, 51 steps in all. Each step fires two arms, at 0
        // and π/2 (i·2π/4), of three bullets each. j adds 0, π/60 or π/30, and the middle bullet
        // (j == 1) uses prefab 0 while the outer two use prefab 7.
        if(number==6 && (script.fcount-srfcount >= 60 && script.fcount-srfcount <= 160) && (script.fcount-srfcount)%2==0){
            for(int i=0;i<2;i++) {
                for(int j=0;j<3;j++) {
                    int spritenumber=0;
                    if(j!=1){
                        spritenumber=7;
                    }
                    ctbullet=SpawnObject(spritenumber);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null){
                        // The turning term parses as ((2π/40)·offset) % 20, since * binds before %
                        // and the % works on a float. At offset 60 it is 3π ≈ 9.42; at offset 160
                        // it is 8π ≈ 25.13, which wraps to about 5.13.
                        sr.sendvelocity(4,j*Mathf.PI/60+i*2*Mathf.PI/4+Mathf.PI*2/40*(script.fcount-srfcount)%20,0,0,0,0);
                    }
                }
            }
        }
        // Same schedule and prefabs as pattern 6, but the turning term is subtracted, so the arms
        // turn the other way.
        if(number==7 && (script.fcount-srfcount >= 60 && script.fcount-srfcount <= 160) && (script.fcount-srfcount)%2==0){
            for(int i=0;i<2;i++) {
                for(int j=0;j<3;j++) {
                    int spritenumber=0;
                    if(j!=1){
                        spritenumber=7;
                    }
                    ctbullet=SpawnObject(spritenumber);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null){
                        sr.sendvelocity(4,j*Mathf.PI/60+i*2*Mathf.PI/4-Mathf.PI*2/40*(script.fcount-srfcount)%20,0,0,0,0);
                    }
                }
            }
        }
         // Runs in addition to the 6 or 7 block above. On offsets 80, 95, 110, 125 and 140, sp
         // drops by a quarter per volley from 4: 4, 3.75, 3.5, 3.25 and 3.
         if((number==6 || number== 7)){
                if(script.fcount-srfcount >= 80 && script.fcount-srfcount <= 140 && (script.fcount-srfcount)%15==0){
                    float sp=4;
                    sp=4-(script.fcount-srfcount-80)/60f;
                    // The central prefab-51 bullet is aimed from the spawner. Its position is
                    // copied into pos before ctbullet is overwritten by the ring bullets.
                    ctbullet=SpawnObject(51);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null){
                        float ang=BulletSniper(sr.transform.position);
                        sr.sendvelocity(sp,ang,0,0,0,0);
                    }
                    Vector2 pos=ctbullet.transform.position;
                    // Ten prefab-43 bullets ring the central bullet at radius 0.4, one every
                    // 2π/10. Each is aimed before sendposition moves it, so each gets the same
                    // aimed angle and the same sp as the central bullet.
                    for(int i=0;i<10;i++){
                        ctbullet=SpawnObject(43);
                        sr=ctbullet.GetComponent<bullet>();
                        if(sr!=null){
                            float ang=BulletSniper(sr.transform.position);
                            sr.sendvelocity(sp,ang,0,0,0,0);
                            sr.sendposition(pos,0.4f*Mathf.Cos((float)(i*2*Mathf.PI/10d)),0.4f*Mathf.Sin((float)(i*2*Mathf.PI/10d)));
                        }
                    }
                }
        }
        // One burst at offset 50 at four angles π + (i - 1.5)·π/6, that is π - π/4, π - π/12, π +
        // π/12 and π + π/4. Each angle is sent four times with third value 0, 0.01, 0.02 and 0.03,
        // giving 16 prefab-8 bullets.
        if(number==8 && (script.fcount-srfcount == 50 )){
            for(int i=0;i<4;i++){
                for(int j=0;j<4;j++){
                    float ang=Mathf.PI+(i-1.5f)*Mathf.PI/6;
                    float acc=j*0.01f;
                    ctbullet=SpawnObject(8);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null){
                        sr.sendvelocity(2,ang,acc,0,0,0);
                    }
                }
            }
        }
        // One ring at offset 20: 10 prefab-9 bullets at angles i/5·π (0, π/5, ..., 9π/5) with
        // first value 2.
        if(number==9 && (script.fcount-srfcount == 20 )){
            for(int i=0;i<10;i++){
                ctbullet=SpawnObject(9);
                sr=ctbullet.GetComponent<bullet>();
                if(sr!=null){
                    sr.sendvelocity(2f,i/5f*Mathf.PI,0,0,0,0);
                }
            }
        }
        // A slower, wider form of pattern 2. The aimed prefab-12 bullet gets 3 with no third
        // value, and the three prefab-26 bullets get 2.5 at spreads of π/5.
        if(number==12 && (script.fcount-srfcount)%10==0){
            ctbullet=SpawnObject(12);
            sr=ctbullet.GetComponent<bullet>();
            if(sr!=null){
                float ang=BulletSniper(sr.transform.position);
                sr.sendvelocity(3,ang,0,0,0,0);
            }
            for(int i=0;i<3;i++){
            ctbullet=SpawnObject(26);
            sr=ctbullet.GetComponent<bullet>();
                if(sr!=null){
                    float ang=BulletSniper(sr.transform.position);
                    sr.sendvelocity(2.5f,ang+(i-1)*Mathf.PI/5,0,0,0,0);
                }
            }
        }
        // Pattern 3 at half the rate. Within offsets 62..120 the prefab-8 ring fires at fcount%32
        // == 0 and the prefab-42 ring at fcount%32 == 16, so there is one ring every 16 frames.
        if(number==13 && (script.fcount-srfcount >= 62 && script.fcount-srfcount <= 120 )){
            if(script.fcount%32==0){
                for(int i=0;i<25;i++){
                    ctbullet=SpawnObject(8);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null){
                        sr.sendvelocity(2,script.rdframeint+i*2*Mathf.PI/25d,0,0,0,0);
                    }
                }
            }
            if(script.fcount%32==16){
                for(int i=0;i<25;i++){
                    ctbullet=SpawnObject(42);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null){
                        sr.sendvelocity(2,script.rdframeint+i*2*Mathf.PI/25d,0,0,0,0);
                    }
                }
            }
        }
        // Pattern 4 with longer periods (120, 100, 80, then 60) and half the step in the third
        // value: i%10*0.01f + 0.01f gives 0.01 to 0.10.
        if(number==14 ){
            int fre=120;
            if(script.fcount-srfcount <= 120 ){
                fre=120;
            }else if(script.fcount-srfcount <= 180 ){
                fre=100;
            }else if(script.fcount-srfcount <= 240 ){
                fre=80;
            }else{
                 fre=60;
            }
            if(script.fcount%fre==0 ){
                for(int i=0;i<20;i++ ){
                    ctbullet=SpawnObject(33);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,(i>=10?1:-1)*Mathf.PI/2,(i%10*0.01f+0.01f),0,0,0);
                        sr.sendinittype(1);
                    }
                }
            } 
            if(script.fcount%fre==0 ){
                for(int i=0;i<20;i++ ){
                    ctbullet=SpawnObject(33);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,(i>=10?1:0)*Mathf.PI,(i%10)*0.01f+0.01f,0,0,0);
                        sr.sendposition(transform.position,0.5f,0);
                        sr.sendinittype(1);
                    }
                }
            } 
            if(script.fcount%fre==0 ){
                for(int i=0;i<20;i++ ){
                    ctbullet=SpawnObject(33);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,(i>=10?1:0)*Mathf.PI,(i%10)*0.01f+0.01f,0,0,0);
                        sr.sendposition(transform.position,-0.5f,0);
                        sr.sendinittype(1);
                    }
                }
            } 
        }
        // An aimed volley every 15 global frames: prefab 8 with first value 4, and three prefab-26
        // bullets with first value 3 at -π/4, 0 and +π/4 from the aim.
        if(number==15 && (script.fcount%15==0)){
            ctbullet=SpawnObject(8);
            sr=ctbullet.GetComponent<bullet>();
            if(sr!=null){
                float ang=BulletSniper(sr.transform.position);
                sr.sendvelocity(4,ang,0,0,0,0);
            }
            for(int i=0;i<3;i++){
            ctbullet=SpawnObject(26);
            sr=ctbullet.GetComponent<bullet>();
                if(sr!=null){
                    float ang=BulletSniper(sr.transform.position);
                    sr.sendvelocity(3,ang+(i-1)*Mathf.PI/4,0,0,0,0);
                }
            }
        }
        // Pattern 6 at half density. It fires on every 4th offset from 60 to 160 (26 steps), with
        // first value 3 and turning term (2π/80)·offset, again reduced by %20.
        if(number==16 && (script.fcount-srfcount >= 60 && script.fcount-srfcount <= 160) && (script.fcount-srfcount)%4==0){
            for(int i=0;i<2;i++) {
                for(int j=0;j<3;j++) {
                    int spritenumber=0;
                    if(j!=1){
                        spritenumber=7;
                    }
                    ctbullet=SpawnObject(spritenumber);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null){
                        sr.sendvelocity(3,j*Mathf.PI/60+i*2*Mathf.PI/4+Mathf.PI*2/80*(script.fcount-srfcount)%20,0,0,0,0);
                    }
                }
            }
        }
        // The mirror of pattern 16: the turning term is subtracted.
        if(number==17 && (script.fcount-srfcount >= 60 && script.fcount-srfcount <= 160) && (script.fcount-srfcount)%4==0){
            for(int i=0;i<2;i++) {
                for(int j=0;j<3;j++) {
                    int spritenumber=0;
                    if(j!=1){
                        spritenumber=7;
                    }
                    ctbullet=SpawnObject(spritenumber);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null){
                        sr.sendvelocity(3,j*Mathf.PI/60+i*2*Mathf.PI/4-Mathf.PI*2/80*(script.fcount-srfcount)%20,0,0,0,0);
                    }
                }
            }
        }
         // The same central-bullet-and-ring volley as the shared 6/7 block, here tied to 16 and
         // 17, with the same offsets and sp values.
         if((number==16 || number== 17)){
                if(script.fcount-srfcount >= 80 && script.fcount-srfcount <= 140 && (script.fcount-srfcount)%15==0){
                    float sp=4;
                    sp=4-(script.fcount-srfcount-80)/60f;
                    ctbullet=SpawnObject(51);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null){
                        float ang=BulletSniper(sr.transform.position);
                        sr.sendvelocity(sp,ang,0,0,0,0);
                    }
                    Vector2 pos=ctbullet.transform.position;
                    for(int i=0;i<10;i++){
                        ctbullet=SpawnObject(43);
                        sr=ctbullet.GetComponent<bullet>();
                        if(sr!=null){
                            float ang=BulletSniper(sr.transform.position);
                            sr.sendvelocity(sp,ang,0,0,0,0);
                            sr.sendposition(pos,0.4f*Mathf.Cos((float)(i*2*Mathf.PI/10d)),0.4f*Mathf.Sin((float)(i*2*Mathf.PI/10d)));
                        }
                    }
                }
        }
        // Pattern 8 at offset 80, with a smaller step in the third value: 0, 0.008, 0.016 and
        // 0.024.
        if(number==18 && (script.fcount-srfcount == 80 )){
            for(int i=0;i<4;i++){
                for(int j=0;j<4;j++){
                    float ang=Mathf.PI+(i-1.5f)*Mathf.PI/6;
                    float acc=j*0.008f;
                    ctbullet=SpawnObject(8);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null){
                        sr.sendvelocity(2,ang,acc,0,0,0);
                    }
                }
            }
        }
        // Pattern 9 at offset 60, with first value 1.5f.
        if(number==19 && (script.fcount-srfcount == 60 )){
            for(int i=0;i<10;i++){
                ctbullet=SpawnObject(9);
                sr=ctbullet.GetComponent<bullet>();
                if(sr!=null){
                    sr.sendvelocity(1.5f,i/5f*Mathf.PI,0,0,0,0);
                }
            }
        }
        // Runs on a 200-frame cycle of the offset. Three pairs of 45-bullet prefab-9 rings fire on
        // back-to-back frames: 20/21, 50/51 and 80/81. In each pair the first ring gets third
        // value 0.03f and the second 0.07f. Rings are spaced 2π/45 (8°) and turned by rdframeint.
        if(number==1000){
            if((script.fcount-srfcount)%200==20 ){
                for(int i=0;i<45;i++ ){
                    ctbullet=SpawnObject(9);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(1,script.rdframeint+i*2*Mathf.PI/45d,0.03f,0,0,0);
                    }
                }
            }
             if((script.fcount-srfcount)%200==21 ){
                for(int i=0;i<45;i++ ){
                    ctbullet=SpawnObject(9);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(1,script.rdframeint+i*2*Mathf.PI/45d,0.07f,0,0,0);
                    }
                }
            }
            if((script.fcount-srfcount)%200==50 ){
                for(int i=0;i<45;i++ ){
                    ctbullet=SpawnObject(9);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(1,script.rdframeint+i*2*Mathf.PI/45d,0.03f,0,0,0);
                    }
                }
            }
             if((script.fcount-srfcount)%200==51 ){
                for(int i=0;i<45;i++ ){
                    ctbullet=SpawnObject(9);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(1,script.rdframeint+i*2*Mathf.PI/45d,0.07f,0,0,0);
                    }
                }
            }
            if((script.fcount-srfcount)%200==80 ){
                for(int i=0;i<45;i++ ){
                    ctbullet=SpawnObject(9);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(1,script.rdframeint+i*2*Mathf.PI/45d,0.03f,0,0,0);
                    }
                }
            }
             if((script.fcount-srfcount)%200==81 ){
                for(int i=0;i<45;i++ ){
                    ctbullet=SpawnObject(9);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(1,script.rdframeint+i*2*Mathf.PI/45d,0.07f,0,0,0);
                    }
                }
            }
            // For this burst the offset must be in the upper half of a 400 cycle, at 120..170 of
            // the 200 cycle, and divisible by 30. Together that means offset%400 in 320..370. That
            // gives offsets 330 and 360 in the first 400 cycle and 720 and 750 in the second, so
            // two rings per 400 frames.
            if((script.fcount-srfcount)%400>=200 && ((script.fcount-srfcount)%200 >= 120 && (script.fcount-srfcount)%200 <= 170 )  && (script.fcount-srfcount)%30 ==0){
                for(int i=0;i<45;i++ ){
                    ctbullet=SpawnObject(28);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        // 45 prefab-28 bullets with first value 10 and fifth value 1.
                        sr.sendvelocity(10,script.rdframeint+i*2*Mathf.PI/45d,0,0,1,0);
                    }
                }
            }
        }
        // Opening: two 15-bullet prefab-65 rings, at offsets 40 and 60 only, with first value 6
        // and third value -0.01f.
        if(number==1001){
            if(script.fcount-srfcount ==40 ){
                for(int i=0;i<15;i++ ){
                    ctbullet=SpawnObject(65);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(6,i*2*Mathf.PI/15d,-0.01f,0,0,0);
                    }
                }
            }
            if(script.fcount-srfcount ==60 ){
                for(int i=0;i<15;i++ ){
                    ctbullet=SpawnObject(65);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(6,i*2*Mathf.PI/15d,-0.01f,0,0,0);
                    }
                }
            }
            // Star phase: cycle frames c = offset%300 from 80 to 140, on every 4th frame, 16 steps
            // per cycle. Since 300 is a multiple of 4, offset%4 == 0 lines up with c%4 == 0.
            if((script.fcount-srfcount)%300>=80 &&(script.fcount-srfcount)%300 <= 140  && (script.fcount-srfcount)%4 ==0){
                // startype only alternates between 16 and 17 every 300 frames. 17 selects the
                // unrotated star with mode 2, 16 rotates it by -π/4 and uses mode 4.
                int startype=(script.fcount-srfcount)%600>=300?16:17;
                    int mode=0;
                for(int j=1;j<=5;j++){
                    if(startype==17){
                        mode=2;
                    }else{
                        mode=4;
                    }
                    // The arms j = 1..5 step by 14π/36 (70°) from the fixed base angle, so the
                    // five arms span 280° from first to last.
                    float anga=-2.3561944875f-((startype==17)?0:1)*Mathf.PI/4+j*Mathf.PI*(14f/36);
                    // Two bullets per arm while c ≤ 100 and four after that. Prefabs alternate
                    // between 17 and 18 through 17 + i%2.
                    for(int i=0;i<((script.fcount-srfcount)%300 <= 100?2:4);i++ ){
                        ctbullet=SpawnObject(17+i%2);
                        sr=ctbullet.GetComponent<bullet>();
                        if(sr!=null ){
                            // The sixth value, (offset - 80)%300, equals c - 80 inside this
                            // window: 0 at c = 80 and 60 at c = 140.
                            sr.sendvelocity(0,anga,0,0,mode,(script.fcount-srfcount-80)%300);
                            // dist grows in a straight line from 0 at c = 80 to 8 at c = 140. For
                            // example, c = 110 puts the bullets 4 units out along (sin anga, cos
                            // anga).
                            float dist=8*((script.fcount-srfcount)%300-80)/60f;
                            sr.sendposition(transform.position,dist*Mathf.Sin(anga),dist*Mathf.Cos(anga));
                            sr.positionnoise(true,true,true,8);
                            // Scale falls from 1.5 at c = 80 to 1.0 at c = 140, since the value is
                            // 1 + (140 - c)/120. For example, c = 110 gives 1.25.
                            sr.sendscale(1f+(60-(script.fcount-srfcount)%300+80)/120f);
                            sr.sendinittype(2);
                        }
                    }
                }
                // This second star reads mode as left by the loop above, so it must stay after it.
                // Removing that loop would leave mode at 0 and send mode 1.
                if((script.fcount-srfcount)%300 <= 100 ){
                    // A second five-arm star with four bullets per arm, drawn only while c ≤ 100
                    // (six steps, 80 to 100) and starting from -π instead of the base angle. Its
                    // sixth value uses %200, which equals c - 80 in the first cycle; in the cycle
                    // starting at offset 300 it is c + 20.
                    for(int j=1;j<=5;j++){
                        float anga=-Mathf.PI+j*Mathf.PI*(14f/36);
                        for(int i=0;i<4;i++ ){
                            ctbullet=SpawnObject(17+i%2);
                            sr=ctbullet.GetComponent<bullet>();
                            if(sr!=null ){
                                sr.sendvelocity(0,anga,0,0,mode+1,(script.fcount-srfcount-80)%200);
                                float dist=8*((script.fcount-srfcount)%300-80)/60f;
                                sr.sendposition(transform.position,dist*Mathf.Sin(anga),dist*Mathf.Cos(anga));
                                sr.positionnoise(true,true,true,8);
                                sr.sendscale(1f);
                                sr.sendinittype(2);
                            }
                        }
                    }
                }
            }
            // Two 20-bullet prefab-51 rings per cycle, at c = 150 and c = 165. These are the only
            // multiples of 15 in 140..170, and since 300 is a multiple of 15, offset%15 matches
            // c%15.
            if((script.fcount-srfcount)%300 >= 140 && (script.fcount-srfcount)%300 <= 170  && (script.fcount-srfcount)%15 ==0){
                for(int i=0;i<20;i++ ){
                    ctbullet=SpawnObject(51);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(2,script.rdframeint+i*2*Mathf.PI/20d,0f,0,0,0);
                    }
                }
            }
        }
        // Active from offset 30 on. Within each 300 cycle, every 5th frame from 30 to 240 fires
        // ten groups. angg swings as π·sin((offset%180)/50), with the integer offset%180 divided
        // as a float. For example, offset 105 gives an argument of 2.1 and angg ≈ 2.71.
        if(number==1002 ){
            int now=script.fcount-srfcount;
            if(now>=30){
                if(now%300>=30 && now%300 <= 240 && now%5 ==0){
                float angg=Mathf.PI*Mathf.Sin(now%180/50f);
                    for(int j=0;j<10;j++){
                        ctbullet=SpawnObject(9);
                        sr=ctbullet.GetComponent<bullet>();
                        if(sr!=null){
                            // Ten prefab-9 carriers are spaced π/5 apart with fifth value 6. After
                            // each carrier, three prefab-43 bullets sit 0.2 from the carrier's
                            // position at 120° steps (i·π/1.5) and share its angle, with fifth
                            // value 7 and their index as the sixth value.
                            sr.sendvelocity(4,angg+j*Mathf.PI/5,0,0,6,0);
                            Vector2 pos=ctbullet.transform.position;
                            for(int i=0;i<3;i++ ){
                                ctbullet=SpawnObject(43);
                                sr=ctbullet.GetComponent<bullet>();
                                sr.sendvelocity(4,angg+j*Mathf.PI/5,0,0,7,i);
                                sr.sendposition(pos,0.2f*Mathf.Sin(i*Mathf.PI/1.5f),0.2f*Mathf.Cos(i*Mathf.PI/1.5f));
                                sr.sendinittype(1);
                            }
                        }
                    }
                }
                // Boss relocation on each 300-frame cycle. no is a spawn-point index in 8..10,
                // rerolled until it differs from the last one kept in tagint[0]. The while loop ends
                // because three indices are possible. tagint[0] == 0 means no move has happened yet.
                if(now%300 ==250){
                    // bossanistate is 1 from the move frame (250) until frame 280 clears it, so
                    // the movingboss call is bracketed by the animation state.
                    bossobjectinfo.bossanistate=1;
                    int no=script.rdframeintget()%3+8;
                    if(tagint[0]!=0){
                        while(no==tagint[0]){
                            no=script.rdframeintget()%3+8;
                        }
                        
                    }
                    tagint[0]=no;
                    // The chosen index is stored in tagint[0] before the move, so the next
                    // relocation can reject it.
                    bossobjectinfo.movingboss(bossobjectinfo.enemyspawnpoint[no].transform.position,true,0.1f);
                }
                if(now%300 == 280){
                    bossobjectinfo.bossanistate=0;
                }
            }
        }
        // Arithmetic puzzle, on a 360-frame cycle. tagint[1] and tagint[3] are operand digits, tagint[2] is
        // the operator glyph (10 plus, 11 minus), tagint[4] is the answer and tagint[5] a distractor.
        // All are handed to EnemySpawn at offset 10 and drawn during offsets 10..40.
        if(number==1003){
            int now=script.fcount-srfcount;
            int cyc=360;
            // A new puzzle is built at frame 10 of each 360 cycle. In cycles where offset%720 ≥
            // 360, that is every second cycle starting with the one at offset 360, fixed values
            // replace the random roll.
            if(now%cyc ==10){
                if(now%(cyc*2)>=(cyc)){
                    tagint[1]=1;
                    tagint[2]=10;
                    tagint[3]=1;
                    tagint[4]=9;
                }else{
                    // Operands are rolled as rdframeintget()%9 + 1. The operator is 10 when a
                    // roll's %2 is 1 and 11 otherwise.
                    tagint[1]=script.rdframeintget()%9+1;
                    tagint[2]=script.rdframeintget()%2==1?10:11;
                    tagint[3]=script.rdframeintget()%9+1;
                    if(tagint[2]==10){
                        if(tagint[1]==9){
                            tagint[1]=1;
                        }
                        // For plus, the code rerolls both operands until the sum is below 10 and
                        // they differ, so answers span 3 to 9 (the smallest is 1 + 2). For
                        // example, 2 + 5 gives tagint[4] = 7.
                        while(tagint[1]+tagint[3]>=10 ||tagint[1]==tagint[3]){
                            tagint[1]=script.rdframeintget()%9+1;
                            tagint[3]=script.rdframeintget()%9+1;
                        }
                        tagint[4]=tagint[1]+tagint[3];
                    }
                    if(tagint[2]==11){
                        if(tagint[1]==1){
                            tagint[1]=9;
                        }
                        // Rerolls until the difference is non-negative and the operands differ, so
                        // answers land in 1..8, e.g. 7-3 = 4. tagint[4] is never 0 on either path.
                        while(tagint[1]-tagint[3]<0 ||tagint[1]==tagint[3]){
                            tagint[1]=script.rdframeintget()%9+1;
                            tagint[3]=script.rdframeintget()%9+1;
                        }
                        tagint[4]=tagint[1]-tagint[3];
                    }
                }
                // The distractor is 0..9. Since tagint[4] ≥ 1, the decrement on a clash gives at
                // least 0.
                tagint[5]=script.rdframeintget()%10;
                if(tagint[5]==tagint[4]){
                    tagint[5]-=1;
                }
                // Answers 9 and 1 get a fixed distractor, 2 and 4. These checks run after the
                // clash test, and each fixed value differs from its answer.
                if(tagint[4]==9){
                    tagint[5]=2;
                }
                if(tagint[4]==1){
                    tagint[5]=4;
                }
                // EnemySpawn is looked up by name each time a puzzle is built. spawn900 receives
                // the answer and the distractor from this step.
                GameObject.Find("EnemySpawn").GetComponent<EnemySpawn>().spawn900(true,tagint[4],tagint[5]);
            }
            // During frames 10..40 of the cycle, the three glyphs are drawn one step per frame, 31
            // calls each. spawnnumberdanmuku works out its own 0..30 step from the offset passed
            // in.
            if(now%cyc<=40 && now%cyc>=10){
            spawnnumberdanmuku(now,tagint[1],GameObject.Find("ES_PointCirnoPNT1").transform.position);
            spawnnumberdanmuku(now,tagint[2],GameObject.Find("ES_PointCirnoPNT2").transform.position);
            spawnnumberdanmuku(now,tagint[3],GameObject.Find("ES_PointCirnoPNT3").transform.position);}
            // Two 15-bullet prefab-46 rings at frames 50 and 70, after the glyphs are finished.
            if(now%cyc ==50 || now%cyc ==70){
                for(int i=0;i<15;i++ ){
                    ctbullet=SpawnObject(46);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(1,script.rdframeint+i*2*Mathf.PI/15d,0.01f,0,0,0);
                    }
                }
            }
        }
        // Every 10 offset frames, a 15-bullet prefab-70 ring. i/7.5f·π is the same as 2π/15
        // spacing.
        if(number==1004){
            if((script.fcount-srfcount)%10 ==0){
                for(int i=0;i<15;i++ ){
                    ctbullet=SpawnObject(70);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null){
                        float ang=script.rdframeint+i/7.5f*Mathf.PI;
                        sr.sendvelocity(3,ang,0.1f,0,0,0);
                        // Each bullet is moved 0.7 from its spawn point along (sin ang, cos ang),
                        // matching its own angle, so the ring starts already spread out before
                        // sendinittype(2).
                        sr.sendposition(sr.transform.position,0.7f*Mathf.Sin(ang),0.7f*Mathf.Cos(ang));
                        sr.sendinittype(2);
                    }
                }
            }
        }
        // Runs on a 420-frame cycle from offset 0. The prefab-52 ring fires every 20 frames from
        // cycle frame 0 to 360 (19 rings). angg = -π·sin((offset%180)/50), the sign-flipped form
        // of the 1002 sweep.
        if(number==1005){
            int now=script.fcount-srfcount;
            if(now>=0){
                if(now%420 >= 0 && now%420 <= 360 && now%20 ==0){
                float angg=-Mathf.PI*Mathf.Sin(now%180/50f);
                    for(int i=0;i<20;i++ ){
                        ctbullet=SpawnObject(52);
                        sr=ctbullet.GetComponent<bullet>();
                        if(sr!=null){
                            // Twenty bullets spaced π/10 with first value 2 and fifth value 9.
                            sr.sendvelocity(2,angg+i*Mathf.PI/10,0,0,9,0);
                        }
                    }
                }
                // disty is the y-distance between the two bound markers, so spawn offsets below
                // are spread along y.
                float disty=GameObject.Find("Point_Leftbound").transform.position.y-GameObject.Find("Point_Rightbound").transform.position.y;
                // Fires every 50 offset frames, limited to cycle frames 30..330. Because 420 is
                // not a multiple of 50, the cycle frames that fire shift between cycles: 50, 100,
                // ..., 300 in the first and 30, 80, ..., 330 in the second. Each side fires 3 + 5
                // prefab-70 bullets with sendscreensurvive(true).
                if(now%420 >= 30 && now%420 <= 330 && now%50 ==0){
                    for(int i=0;i<3;i++ ){
                        ctbullet=SpawnObject(70);
                        sr=ctbullet.GetComponent<bullet>();
                        if(sr!=null){
                            // Angle is π/2 plus π/3 times (roll%10 - 5)/10. For example, a roll of
                            // 17 gives 0.2 and an angle of π/2 + π/15. The five-bullet group below
                            // uses π/6 instead, so its spread is half as wide.
                            sr.sendvelocity(1,(script.rdframeintget()%10-5)/10f*Mathf.PI/3+Mathf.PI/2,0,0,0,0);
                            // With disty = 6, the three left bullets start 0, 2 and 4 below
                            // Point_Leftbound, and the five smaller-spread ones start at 0, 0.5,
                            // 1, 1.5 and 2 below it.
                            sr.sendposition(GameObject.Find("Point_Leftbound").transform.position,0,-i*disty/3);
                            sr.sendscreensurvive(true);
                        }
                    }
                    for(int i=0;i<5;i++ ){
                        ctbullet=SpawnObject(70);
                        sr=ctbullet.GetComponent<bullet>();
                        if(sr!=null){
                            sr.sendvelocity(1,(script.rdframeintget()%10-5)/10f*Mathf.PI/6+Mathf.PI/2,0,0,0,0);
                            sr.sendposition(GameObject.Find("Point_Leftbound").transform.position,0,-i*disty/12);
                            sr.sendscreensurvive(true);
                        }
                    }
                }
                if(now%420 >= 30 && now%420 <= 330 && now%50 ==0){
                    for(int i=0;i<3;i++ ){
                        ctbullet=SpawnObject(70);
                        sr=ctbullet.GetComponent<bullet>();
                        if(sr!=null){
                            // The right side mirrors the left, with angles -π/2 plus jitter and
                            // positive offsets. With disty = 6 the three bullets start 0, 2 and 4
                            // above Point_Rightbound.
                            sr.sendvelocity(1,(script.rdframeintget()%10-5)/10f*Mathf.PI/3-Mathf.PI/2,0,0,0,0);
                            sr.sendposition(GameObject.Find("Point_Rightbound").transform.position,0,i*disty/3);
                            sr.sendscreensurvive(true);
                        }
                    }
                    for(int i=0;i<5;i++ ){
                        ctbullet=SpawnObject(70);
                        sr=ctbullet.GetComponent<bullet>();
                        if(sr!=null){
                            sr.sendvelocity(1,(script.rdframeintget()%10-5)/10f*Mathf.PI/6-Mathf.PI/2,0,0,0,0);
                            // The right side's five bullets start half of disty in and step
                            // disty/10, covering a different band than the left side.
                            sr.sendposition(GameObject.Find("Point_Rightbound").transform.position,0,disty/2+i*disty/10);
                            sr.sendscreensurvive(true);
                        }
                    }
                }
                // The same spawn-point relocation as in 1002, at cycle frame 360, with the
                // animation state cleared at 400.
                if(now%420 ==360){
                    bossobjectinfo.bossanistate=1;
                    int no=script.rdframeintget()%3+8;
                    if(tagint[0]!=0){
                        while(no==tagint[0]){
                            no=script.rdframeintget()%3+8;
                        }
                        
                    }
                    tagint[0]=no;
                    bossobjectinfo.movingboss(bossobjectinfo.enemyspawnpoint[no].transform.position,true,0.1f);
                }
                if(now%420 == 400){
                    bossobjectinfo.bossanistate=0;
                }
            }
        }
        // A 300-frame routine that steers the boss by writing bossobjectinfo.rate, acc and ang at
        // fixed frames. Frame 10 sets animation 1 with acc 0.1 at angle 0, 30 flips acc to -0.1,
        // 50 sets 0.2 toward π, 130 teleports and sets -0.4, and 175 clears acc and the animation.
        if(number==1006){
            int now=script.fcount-srfcount;
            int cyc=300;
            if(now%cyc==10){
                bossobjectinfo.bossanistate=1;
                bossobjectinfo.rate=0;
                bossobjectinfo.acc=0.1f;
                bossobjectinfo.ang=0;
            }
            if(now%cyc==30){
                bossobjectinfo.acc=-0.1f;
                bossobjectinfo.ang=0;
            }
            if(now%cyc==50){
                bossobjectinfo.acc=0.2f;
                bossobjectinfo.ang=Mathf.PI;
            }
            if(now%cyc==130){
                int rdnow=script.rdframeintget()%3;
                // The first cycle (now ≤ 300) always uses ES_Point13, so the opening teleport is
                // fixed. Later cycles pick at random.
                if(now<=cyc)rdnow=0;
                if(rdnow==0){
                    bossobjectinfo.setbossposition(GameObject.Find("ES_Point13").transform.position);
                }
                if(rdnow==1){
                    bossobjectinfo.setbossposition(GameObject.Find("ES_Point14").transform.position);
                }
                if(rdnow==2){
                    bossobjectinfo.setbossposition(GameObject.Find("ES_Point15").transform.position);
                }
                // acc and ang are written after setbossposition, so the new motion starts from the
                // teleport point.
                bossobjectinfo.acc=-0.4f;
                bossobjectinfo.ang=Mathf.PI;
            }
            if(now%cyc==175){
                bossobjectinfo.bossanistate=0;
                bossobjectinfo.rate=0;
                bossobjectinfo.acc=0;
                bossobjectinfo.ang=Mathf.PI;
            }
            // On cycle frames 30..175, every 6th offset (which lines up, since 300 is a multiple
            // of 6), 16 bullets fire: i = 0..15, with 13 of prefab 70 and the last three (i > 12)
            // of prefab 76.
            if(now%cyc>=30 &&now%cyc <=175 && now%6==0){
                for(int i=0;i<=15;i++ ){
                    int dm=70;
                    if(i>12){
                        dm=76;
                    }
                    ctbullet=SpawnObject(dm);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        // In the first value, % binds to 0.1f·roll, so it is 0.5 + (0.1·roll)%3 +
                        // rate/25. For example, roll 42 gives 0.5 + 1.2 = 1.7 plus the rate term.
                        // The angle is a second, raw rdframeintget() value.
                        sr.sendvelocity(0.5f+0.1f*script.rdframeintget()%3+bossobjectinfo.rate/25,script.rdframeintget(),0,0,0,0);
                    }
                }
            }
            // From cycle frame 130, a second stream of 16 bullets fires every 6 frames, split
            // sideways.
            if(now%cyc>=130 &&now%cyc <=175 && now%6==0){
                for(int i=0;i<=15;i++ ){
                    int dm=70;
                    if(i>12){
                        dm=76;
                    }
                    ctbullet=SpawnObject(dm);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        // (roll%2 - 0.5)·π picks -π/2 or +π/2 for a roll%2 of 0 or 1. (roll%10 -
                        // 5)·π/50 adds jitter in π/50 steps; for example, a roll ending in 8 adds
                        // 3π/50. The speed, the side and the jitter each use their own roll.
                        sr.sendvelocity(0.5f+0.1f*script.rdframeintget()%3,(script.rdframeintget()%10-5)*Mathf.PI/50+(script.rdframeintget()%2-0.5f)*Mathf.PI,0,0,0,0);
                    }
                }
            }
        }
        // Volleys come on frames 20..27 of each 60-frame cycle, except multiples of 3: frames 20,
        // 22, 23, 25 and 26. So os = frame - 19 takes the values 1, 3, 4, 6 and 7.
        if(number==1007){
            if((script.fcount-srfcount)%60 >=20 && ((script.fcount-srfcount)%60 <= 27) && ((script.fcount-srfcount)%3 !=0)){
                float os=(script.fcount-srfcount)%60-19;
                for(int j=0;j<4;j++){
                    // armang gives four arms around the aim, at π/2, π/6, -π/6 and -π/2.
                    float armang=(1.5f-j)*Mathf.PI/3;
                    for(int i=0;i<4;i++ ){
                        ctbullet=SpawnObject(70);
                        sr=ctbullet.GetComponent<bullet>();
                        if(sr!=null){
                            // On frame 20 the aim is computed and stored in tagfloat[1]. Later
                            // frames reuse it, so all five steps of a volley share the first
                            // step's aim even if the player moves. Every bullet on frame 20
                            // overwrites the stored value, but each computes the same angle
                            // because each starts at the spawner.
                            float ang=BulletSniper(sr.transform.position);
                            if((script.fcount-srfcount)%60==20){
                                tagfloat[1]=ang;
                            }else{
                                ang=tagfloat[1];
                            }
                            ang+=armang;
                            // Prefab-70 bullets get sixth value 1/os (1, 1/3, 1/4, 1/6, 1/7) and
                            // scale (8 - os)/2, so 3.5 on the first step, shrinking to 0.5 on the
                            // last.
                            sr.sendvelocity(6,ang,0.01f,0,21,1/os);
                            sr.sendscale((8-os)/2);
                        }
                    }
                    // The inner arms (j = 1 and 2, at ±π/6) get four prefab-80 bullets each and
                    // the outer arms one, so 10 per step. Their first value, 6 - os/4, runs from
                    // 5.75 down to 4.25, and scale is 0.8 plus roll%100/100.
                    int num80=4;
                    if(j!=1 && j!=2){
                        num80=1;
                    }
                    for(int i=0;i<num80;i++){
                        ctbullet=SpawnObject(80);
                        sr=ctbullet.GetComponent<bullet>();
                        if(sr!=null){
                            float ang=BulletSniper(sr.transform.position);
                            if((script.fcount-srfcount)%60==20){
                                tagfloat[1]=ang;
                            }else{
                                ang=tagfloat[1];
                            }
                            ang+=armang;
                            sr.sendvelocity(6-os/4,ang,-0.01f,0,22,0);
                            sr.positionnoise(true,true,true,3);
                            sr.sendscale(0.8f+script.rdframeintget()%100/100f);
                            sr.sendisrotatetarget(false,10);
                        }
                    }
                }
            }
            // Every 4 offset frames, two mirrored fans of three prefab-80 bullets fire at
            // rdframeint/2 + i·π/18 and at its negation, with first value 5.
            if((script.fcount-srfcount)%4==0){
                for(int i=0;i<3;i++){
                    ctbullet=SpawnObject(80);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null){
                        sr.sendvelocity(5,script.rdframeint/2f+i*Mathf.PI/18d,0,0,0,0);
                        sr.sendisrotatetarget(false,10);
                        sr.sendscale(0.8f);
                        sr.positionnoise(true,true,false,1);
                    }
                }
                for(int i=0;i<3;i++){
                    ctbullet=SpawnObject(80);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null){
                        sr.sendvelocity(5,-script.rdframeint/2f-i*Mathf.PI/18d,0,0,0,0);
                        sr.sendisrotatetarget(false,10);
                        sr.sendscale(0.8f);
                        sr.positionnoise(true,true,false,1);
                    }
                }
            }
        }
        // Like 1000, but with 35-bullet rings spaced 2π/35 at frames 20, 30, 50, 60, 80 and 90 of
        // the 200 cycle, all with third value 0.03f. The late burst uses first value 6 and fifth
        // value 11.
        if(number==1010){
            if((script.fcount-srfcount)%200==20 ){
                for(int i=0;i<35;i++ ){
                    ctbullet=SpawnObject(9);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(1,script.rdframeint+i*2*Mathf.PI/35d,0.03f,0,0,0);
                    }
                }
            }
            if((script.fcount-srfcount)%200==30 ){
                for(int i=0;i<35;i++ ){
                    ctbullet=SpawnObject(9);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(1,script.rdframeint+i*2*Mathf.PI/35d,0.03f,0,0,0);
                    }
                }
            }
            if((script.fcount-srfcount)%200==50 ){
                for(int i=0;i<35;i++ ){
                    ctbullet=SpawnObject(9);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(1,script.rdframeint+i*2*Mathf.PI/35d,0.03f,0,0,0);
                    }
                }
            }
             if((script.fcount-srfcount)%200==60 ){
                for(int i=0;i<35;i++ ){
                    ctbullet=SpawnObject(9);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(1,script.rdframeint+i*2*Mathf.PI/35d,0.03f,0,0,0);
                    }
                }
            }
            if((script.fcount-srfcount)%200==80 ){
                for(int i=0;i<35;i++ ){
                    ctbullet=SpawnObject(9);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(1,script.rdframeint+i*2*Mathf.PI/35d,0.03f,0,0,0);
                    }
                }
            }
             if((script.fcount-srfcount)%200==90 ){
                for(int i=0;i<35;i++ ){
                    ctbullet=SpawnObject(9);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(1,script.rdframeint+i*2*Mathf.PI/35d,0.03f,0,0,0);
                    }
                }
            }
            if((script.fcount-srfcount)%400>=200 && ((script.fcount-srfcount)%200 >= 120 && (script.fcount-srfcount)%200 <= 170 )  && (script.fcount-srfcount)%30 ==0){
                for(int i=0;i<45;i++ ){
                    ctbullet=SpawnObject(28);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(6,script.rdframeint+i*2*Mathf.PI/45d,0,0,11,0);
                    }
                }
            }
        }
        // Lighter version of 1001: one opening ring, and 1 or 2 bullets per arm with modes 12/14.
        // mode again carries from the first loop into the second star.
        if(number==1011){
            if(script.fcount-srfcount ==40 ){
                for(int i=0;i<15;i++ ){
                    ctbullet=SpawnObject(65);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(6,i*2*Mathf.PI/15d,-0.01f,0,0,0);
                    }
                }
            }
            if((script.fcount-srfcount)%300>=80 &&(script.fcount-srfcount)%300 <= 140  && (script.fcount-srfcount)%4 ==0){
                int startype=(script.fcount-srfcount)%600>=300?16:17;
                    int mode=0;
                for(int j=1;j<=5;j++){
                    if(startype==17){
                        mode=12;
                    }else{
                        mode=14;
                    }
                    float anga=-2.3561944875f-((startype==17)?0:1)*Mathf.PI/4+j*Mathf.PI*(14f/36);
                    // One bullet per arm while c ≤ 100, so only prefab 17 (i%2 is 0); after that
                    // two bullets, prefabs 17 and 18.
                    for(int i=0;i<((script.fcount-srfcount)%300 <= 100?1:2);i++ ){
                        ctbullet=SpawnObject(17+i%2);
                        sr=ctbullet.GetComponent<bullet>();
                        if(sr!=null ){
                            sr.sendvelocity(0,anga,0,0,mode,(script.fcount-srfcount-80)%300);
                            float dist=8*((script.fcount-srfcount)%300-80)/60f;
                            sr.sendposition(transform.position,dist*Mathf.Sin(anga),dist*Mathf.Cos(anga));
                            sr.positionnoise(true,true,true,4);
                            sr.sendscale(1f+(60-(script.fcount-srfcount)%300+80)/120f);
                            sr.sendinittype(2);
                        }
                    }
                }
                if((script.fcount-srfcount)%300 <= 100 ){
                    for(int j=1;j<=5;j++){
                        float anga=-Mathf.PI+j*Mathf.PI*(14f/36);
                        // The second star here has three bullets per arm: prefabs 17, 18 and 17.
                        for(int i=0;i<3;i++ ){
                            ctbullet=SpawnObject(17+i%2);
                            sr=ctbullet.GetComponent<bullet>();
                            if(sr!=null ){
                                sr.sendvelocity(0,anga,0,0,mode+1,(script.fcount-srfcount-80)%200);
                                float dist=8*((script.fcount-srfcount)%300-80)/60f;
                                sr.sendposition(transform.position,dist*Mathf.Sin(anga),dist*Mathf.Cos(anga));
                                sr.positionnoise(true,true,true,8);
                                sr.sendscale(1f);
                                sr.sendinittype(2);
                            }
                        }
                    }
                }
            }
            if((script.fcount-srfcount)%300 >= 140 && (script.fcount-srfcount)%300 <= 170  && (script.fcount-srfcount)%15 ==0){
                for(int i=0;i<20;i++ ){
                    ctbullet=SpawnObject(51);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(2,script.rdframeint+i*2*Mathf.PI/20d,0f,0,0,0);
                    }
                }
            }
        }
        // A form of 1002 with volleys every 8 frames and prefab-70 carriers with first value 3.
        // Carriers use fifth value 16 and satellites 17. The boss relocation is unchanged.
        if(number==1012 ){
            int now=script.fcount-srfcount;
            if(now>=30){
                if(now%300>=30 && now%300 <= 240 && now%8 ==0){
                float angg=Mathf.PI*Mathf.Sin(now%180/50f);
                    for(int j=0;j<10;j++){
                        ctbullet=SpawnObject(70);
                        sr=ctbullet.GetComponent<bullet>();
                        if(sr!=null){
                            sr.sendvelocity(3,angg+j*Mathf.PI/5,0,0,16,0);
                            Vector2 pos=ctbullet.transform.position;
                            for(int i=0;i<3;i++ ){
                                ctbullet=SpawnObject(43);
                                sr=ctbullet.GetComponent<bullet>();
                                sr.sendvelocity(3,angg+j*Mathf.PI/5,0,0,17,i);
                                sr.sendposition(pos,0.2f*Mathf.Sin(i*Mathf.PI/1.5f),0.2f*Mathf.Cos(i*Mathf.PI/1.5f));
                                sr.sendinittype(1);
                            }
                        }
                    }
                }
                if(now%300 ==250){
                    bossobjectinfo.bossanistate=1;
                    int no=script.rdframeintget()%3+8;
                    if(tagint[0]!=0){
                        while(no==tagint[0]){
                            no=script.rdframeintget()%3+8;
                        }
                        
                    }
                    tagint[0]=no;
                    bossobjectinfo.movingboss(bossobjectinfo.enemyspawnpoint[no].transform.position,true,0.1f);
                }
                if(now%300 == 280){
                    bossobjectinfo.bossanistate=0;
                }
            }
        }
        // The same puzzle as 1003, with the same tagint layout and glyph drawing, but it hands the
        // answer and the distractor to spawn900n instead of spawn900.
        if(number==1013){
            int now=script.fcount-srfcount;
            int cyc=360;
            if(now%cyc ==10){
                if(now%(cyc*2)>=(cyc)){
                    tagint[1]=1;
                    tagint[2]=10;
                    tagint[3]=1;
                    tagint[4]=9;
                }else{
                    tagint[1]=script.rdframeintget()%9+1;
                    tagint[2]=script.rdframeintget()%2==1?10:11;
                    tagint[3]=script.rdframeintget()%9+1;
                    if(tagint[2]==10){
                        if(tagint[1]==9){
                            tagint[1]=1;
                        }
                        while(tagint[1]+tagint[3]>=10 ||tagint[1]==tagint[3]){
                            tagint[1]=script.rdframeintget()%9+1;
                            tagint[3]=script.rdframeintget()%9+1;
                        }
                        tagint[4]=tagint[1]+tagint[3];
                    }
                    if(tagint[2]==11){
                        if(tagint[1]==1){
                            tagint[1]=9;
                        }
                        while(tagint[1]-tagint[3]<0 ||tagint[1]==tagint[3]){
                            tagint[1]=script.rdframeintget()%9+1;
                            tagint[3]=script.rdframeintget()%9+1;
                        }
                        tagint[4]=tagint[1]-tagint[3];
                    }
                }
                tagint[5]=script.rdframeintget()%10;
                if(tagint[5]==tagint[4]){
                    tagint[5]-=1;
                }
                if(tagint[4]==9){
                    tagint[5]=2;
                }
                if(tagint[4]==1){
                    tagint[5]=4;
                }
                GameObject.Find("EnemySpawn").GetComponent<EnemySpawn>().spawn900n(true,tagint[4],tagint[5]);
            }
            if(now%cyc<=40 && now%cyc>=10){
            spawnnumberdanmuku(now,tagint[1],GameObject.Find("ES_PointCirnoPNT1").transform.position);
            spawnnumberdanmuku(now,tagint[2],GameObject.Find("ES_PointCirnoPNT2").transform.position);
            spawnnumberdanmuku(now,tagint[3],GameObject.Find("ES_PointCirnoPNT3").transform.position);}
            if(now%cyc ==50 || now%cyc ==70){
                for(int i=0;i<15;i++ ){
                    ctbullet=SpawnObject(46);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(1,script.rdframeint+i*2*Mathf.PI/15d,0.01f,0,0,0);
                    }
                }
            }
        }
        // A lighter form of 1004: every 20 offset frames, six bullets π/3 apart (i/3f·π), each
        // moved 0.7 along its own angle.
        if(number==1014){
            if((script.fcount-srfcount)%20 ==0){
                for(int i=0;i<6;i++ ){
                    ctbullet=SpawnObject(70);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null){
                        float ang=script.rdframeint+i/3f*Mathf.PI;
                        sr.sendvelocity(3,ang,0.1f,0,0,0);
                        sr.sendposition(sr.transform.position,0.7f*Mathf.Sin(ang),0.7f*Mathf.Cos(ang));
                        sr.sendinittype(2);
                    }
                }
            }
        }
        // A form of 1005: the ring fires every 40 frames with fifth value 19, the left walls fire
        // every 80 frames, and the right walls still fire every 50.
        if(number==1015){
            int now=script.fcount-srfcount;
            if(now>=0){
                if(now%420 >= 0 && now%420 <= 360 && now%40 ==0){
                float angg=-Mathf.PI*Mathf.Sin(now%180/50f);
                    for(int i=0;i<20;i++ ){
                        ctbullet=SpawnObject(52);
                        sr=ctbullet.GetComponent<bullet>();
                        if(sr!=null){
                            sr.sendvelocity(2,angg+i*Mathf.PI/10,0,0,19,0);
                        }
                    }
                }
                float disty=GameObject.Find("Point_Leftbound").transform.position.y-GameObject.Find("Point_Rightbound").transform.position.y;
                if(now%420 >= 30 && now%420 <= 330 && now%80 ==0){
                    for(int i=0;i<3;i++ ){
                        ctbullet=SpawnObject(70);
                        sr=ctbullet.GetComponent<bullet>();
                        if(sr!=null){
                            sr.sendvelocity(1,(script.rdframeintget()%10-5)/10f*Mathf.PI/3+Mathf.PI/2,0,0,0,0);
                            sr.sendposition(GameObject.Find("Point_Leftbound").transform.position,0,-i*disty/3);
                            sr.sendscreensurvive(true);
                        }
                    }
                    for(int i=0;i<5;i++ ){
                        ctbullet=SpawnObject(70);
                        sr=ctbullet.GetComponent<bullet>();
                        if(sr!=null){
                            sr.sendvelocity(1,(script.rdframeintget()%10-5)/10f*Mathf.PI/6+Mathf.PI/2,0,0,0,0);
                            sr.sendposition(GameObject.Find("Point_Leftbound").transform.position,0,-i*disty/12);
                            sr.sendscreensurvive(true);
                        }
                    }
                }
                if(now%420 >= 30 && now%420 <= 330 && now%50 ==0){
                    for(int i=0;i<3;i++ ){
                        ctbullet=SpawnObject(70);
                        sr=ctbullet.GetComponent<bullet>();
                        if(sr!=null){
                            sr.sendvelocity(1,(script.rdframeintget()%10-5)/10f*Mathf.PI/3-Mathf.PI/2,0,0,0,0);
                            sr.sendposition(GameObject.Find("Point_Rightbound").transform.position,0,i*disty/3);
                            sr.sendscreensurvive(true);
                        }
                    }
                    for(int i=0;i<5;i++ ){
                        ctbullet=SpawnObject(70);
                        sr=ctbullet.GetComponent<bullet>();
                        if(sr!=null){
                            sr.sendvelocity(1,(script.rdframeintget()%10-5)/10f*Mathf.PI/6-Mathf.PI/2,0,0,0,0);
                            sr.sendposition(GameObject.Find("Point_Rightbound").transform.position,0,disty/2+i*disty/10);
                            sr.sendscreensurvive(true);
                        }
                    }
                }
                if(now%420 ==360){
                    bossobjectinfo.bossanistate=1;
                    int no=script.rdframeintget()%3+8;
                    if(tagint[0]!=0){
                        while(no==tagint[0]){
                            no=script.rdframeintget()%3+8;
                        }
                        
                    }
                    tagint[0]=no;
                    bossobjectinfo.movingboss(bossobjectinfo.enemyspawnpoint[no].transform.position,true,0.1f);
                }
                if(now%420 == 400){
                    bossobjectinfo.bossanistate=0;
                }
            }
        }
        // The routine of 1006 on a 360-frame cycle. The main stream fires every 15 frames with
        // base 0.1 in its first value, and the second stream every 6 frames with base 0.4.
        if(number==1016){
            int now=script.fcount-srfcount;
            int cyc=360;
            if(now%cyc==10){
                bossobjectinfo.bossanistate=1;
                bossobjectinfo.rate=0;
                bossobjectinfo.acc=0.1f;
                bossobjectinfo.ang=0;
            }
            if(now%cyc==30){
                bossobjectinfo.acc=-0.1f;
                bossobjectinfo.ang=0;
            }
            if(now%cyc==50){
                bossobjectinfo.acc=0.2f;
                bossobjectinfo.ang=Mathf.PI;
            }
            if(now%cyc==130){
                int rdnow=script.rdframeintget()%3;
                if(now<=cyc)rdnow=0;
                if(rdnow==0){
                    bossobjectinfo.setbossposition(GameObject.Find("ES_Point13").transform.position);
                }
                if(rdnow==1){
                    bossobjectinfo.setbossposition(GameObject.Find("ES_Point14").transform.position);
                }
                if(rdnow==2){
                    bossobjectinfo.setbossposition(GameObject.Find("ES_Point15").transform.position);
                }
                bossobjectinfo.acc=-0.4f;
                bossobjectinfo.ang=Mathf.PI;
            }
            if(now%cyc==175){
                bossobjectinfo.bossanistate=0;
                bossobjectinfo.rate=0;
                bossobjectinfo.acc=0;
                bossobjectinfo.ang=Mathf.PI;
            }
            if(now%cyc>=30 &&now%cyc <=175 && now%15==0){
                for(int i=0;i<=15;i++ ){
                    int dm=70;
                    if(i>12){
                        dm=76;
                    }
                    ctbullet=SpawnObject(dm);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0.1f+0.1f*script.rdframeintget()%3+bossobjectinfo.rate/25,script.rdframeintget(),0,0,0,0);
                    }
                }
            }
            if(now%cyc>=130 &&now%cyc <=175 && now%6==0){
                for(int i=0;i<=15;i++ ){
                    int dm=70;
                    if(i>12){
                        dm=76;
                    }
                    ctbullet=SpawnObject(dm);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0.4f+0.1f*script.rdframeintget()%3,(script.rdframeintget()%10-5)*Mathf.PI/50+(script.rdframeintget()%2-0.5f)*Mathf.PI,0,0,0,0);
                    }
                }
            }
        }
         // 1007 with fifth value 23 for the prefab-80 arm bullets, and side fans every 6 frames at
         // first value 3, without positionnoise.
         if(number==1017){
            if((script.fcount-srfcount)%60 >=20 && ((script.fcount-srfcount)%60 <= 27) && ((script.fcount-srfcount)%3 !=0)){
                float os=(script.fcount-srfcount)%60-19;
                for(int j=0;j<4;j++){
                    float armang=(1.5f-j)*Mathf.PI/3;
                    for(int i=0;i<4;i++ ){
                        ctbullet=SpawnObject(70);
                        sr=ctbullet.GetComponent<bullet>();
                        if(sr!=null){
                            float ang=BulletSniper(sr.transform.position);
                            if((script.fcount-srfcount)%60==20){
                                tagfloat[1]=ang;
                            }else{
                                ang=tagfloat[1];
                            }
                            ang+=armang;
                            sr.sendvelocity(6,ang,0.01f,0,21,1/os);
                            sr.sendscale((8-os)/2);
                        }
                    }
                    int num80=4;
                    if(j!=1 && j!=2){
                        num80=1;
                    }
                    for(int i=0;i<num80;i++){
                        ctbullet=SpawnObject(80);
                        sr=ctbullet.GetComponent<bullet>();
                        if(sr!=null){
                            float ang=BulletSniper(sr.transform.position);
                            if((script.fcount-srfcount)%60==20){
                                tagfloat[1]=ang;
                            }else{
                                ang=tagfloat[1];
                            }
                            ang+=armang;
                            sr.sendvelocity(6-os/4,ang,-0.01f,0,23,0);
                            sr.positionnoise(true,true,true,3);
                            sr.sendscale(0.8f+script.rdframeintget()%100/100f);
                            sr.sendisrotatetarget(false,10);
                        }
                    }
                }
            }
            if((script.fcount-srfcount)%6==0){
                for(int i=0;i<3;i++){
                    ctbullet=SpawnObject(80);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null){
                        sr.sendvelocity(3,script.rdframeint/2f+i*Mathf.PI/18d,0,0,0,0);
                        sr.sendisrotatetarget(false,10);
                        sr.sendscale(0.8f);
                    }
                }
                for(int i=0;i<3;i++){
                    ctbullet=SpawnObject(80);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null){
                        sr.sendvelocity(3,-script.rdframeint/2f-i*Mathf.PI/18d,0,0,0,0);
                        sr.sendisrotatetarget(false,10);
                        sr.sendscale(0.8f);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Draws glyph danmunumber (digits 0..9, 10 for plus, 11 for minus) at point, one step per
    /// call, out of prefab-70 bullets with first value 0 and fifth value 8. The step, fcountnow =
    /// timecount%360 - 10, runs 0..30 when called in frames 10..40 of a 360 cycle. Rows of 21
    /// bullets, 0.85 wide, appear only at steps 0, 15 and 30, at y -0.5, -1.25 and -2 from point.
    /// Vertical strokes add one bullet per step at y = -0.5 - 0.05·step.
    /// </summary>
    public void spawnnumberdanmuku(int timecount,int danmunumber,Vector2 point){
        int fcountnow=timecount%360-10;
        // Zero: the top and bottom rows, plus full strokes on the left (x = 0) and right (x =
        // 0.85).
        if(danmunumber == 0){
            if(fcountnow==0){
                for(int i=0;i<=20;i++ ){
                    ctbullet=SpawnObject(70);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,0,0,0,8,0);
                        sr.sendposition(point,i/20f*0.85f,-0.5f);
                    }
                }
            }
            if(fcountnow==30){
                for(int i=0;i<=20;i++ ){
                    ctbullet=SpawnObject(70);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,0,0,0,8,0);
                        sr.sendposition(point,0.85f*(i/20f),-2f);
                    }
                }
            }
            ctbullet=SpawnObject(70);
            sr=ctbullet.GetComponent<bullet>();
            if(sr!=null ){
                sr.sendvelocity(0,0,0,0,8,0);
                sr.sendposition(point,0f,-0.5f+0.75f*(-fcountnow/15f));
            }
            ctbullet=SpawnObject(70);
            sr=ctbullet.GetComponent<bullet>();
            if(sr!=null ){
                sr.sendvelocity(0,0,0,0,8,0);
                sr.sendposition(point,0.85f,-0.5f+0.75f*(-fcountnow/15f));
            }
            
        }
        // One: a single full stroke at x = 0.
        if(danmunumber == 1){
            ctbullet=SpawnObject(70);
            sr=ctbullet.GetComponent<bullet>();
            if(sr!=null ){
                sr.sendvelocity(0,0,0,0,8,0);
                sr.sendposition(point,0f,-0.5f+0.75f*(-fcountnow/15f));
            }
        }
        // Two: on steps 0..14, two bullets spread out from x = 0.375 along a sine arch toward x =
        // 0 and 0.75 as y nears -1. From step 15 a diagonal runs from (0.75, -1) to (0, -2), and
        // the bottom row at step 30 closes the glyph.
        if(danmunumber == 2){
            if(fcountnow<15){
                ctbullet=SpawnObject(70);
                sr=ctbullet.GetComponent<bullet>();
                if(sr!=null ){
                    sr.sendvelocity(0,0,0,0,8,0);
                    sr.sendposition(point,0.375f-0.375f*Mathf.Sin(Mathf.PI*fcountnow/30),-0.5f-fcountnow/30f);
                }
                ctbullet=SpawnObject(70);
                sr=ctbullet.GetComponent<bullet>();
                if(sr!=null ){
                    sr.sendvelocity(0,0,0,0,8,0);
                    sr.sendposition(point,0.375f+0.375f*Mathf.Sin(Mathf.PI*fcountnow/30),-0.5f-fcountnow/30f);
                }
            }
            if(fcountnow>=15){
                ctbullet=SpawnObject(70);
                sr=ctbullet.GetComponent<bullet>();
                if(sr!=null ){
                    sr.sendvelocity(0,0,0,0,8,0);
                    sr.sendposition(point,0.75f+0.75f*(15-fcountnow)/15f,-fcountnow/15f);
                }
            }
            if(fcountnow==30){
                for(int i=0;i<=20;i++ ){
                    ctbullet=SpawnObject(70);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,0,0,0,8,0);
                        sr.sendposition(point,0.85f*(i/20f),-fcountnow/15f);
                    }
                }
            }
        }
        // Three: all three rows and a full right stroke.
        if(danmunumber == 3){
            if(fcountnow==0){
                for(int i=0;i<=20;i++ ){
                    ctbullet=SpawnObject(70);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,0,0,0,8,0);
                        sr.sendposition(point,i/20f*0.85f,-0.5f);
                    }
                }
            }
            if(fcountnow==15){
                for(int i=0;i<=20;i++ ){
                    ctbullet=SpawnObject(70);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,0,0,0,8,0);
                        sr.sendposition(point,i/20f*0.85f,-1.25f);
                    }
                }
            }
            if(fcountnow==30){
                for(int i=0;i<=20;i++ ){
                    ctbullet=SpawnObject(70);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,0,0,0,8,0);
                        sr.sendposition(point,0.85f*(i/20f),-2f);
                    }
                }
            }
            ctbullet=SpawnObject(70);
            sr=ctbullet.GetComponent<bullet>();
            if(sr!=null ){
                sr.sendvelocity(0,0,0,0,8,0);
                sr.sendposition(point,0.85f,-0.5f+0.75f*(-fcountnow/15f));
            }
        }
        // Four: the middle row at step 15, a left stroke for the upper half only (steps 0..15),
        // and a full right stroke.
        if(danmunumber == 4){
            if(fcountnow==15){
                for(int i=0;i<=20;i++ ){
                    ctbullet=SpawnObject(70);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,0,0,0,8,0);
                        sr.sendposition(point,i/20f*0.85f,-1.25f);
                    }
                }
            }
            if(fcountnow<=15){
                ctbullet=SpawnObject(70);
                sr=ctbullet.GetComponent<bullet>();
                if(sr!=null ){
                    sr.sendvelocity(0,0,0,0,8,0);
                    sr.sendposition(point,0f,-0.5f+0.75f*(-fcountnow/15f));
                }
            }
            ctbullet=SpawnObject(70);
            sr=ctbullet.GetComponent<bullet>();
            if(sr!=null ){
                sr.sendvelocity(0,0,0,0,8,0);
                sr.sendposition(point,0.85f,-0.5f+0.75f*(-fcountnow/15f));
            }
        }
        // Five: all three rows, the left stroke on steps 0..15 and the right stroke on steps
        // 15..30.
        if(danmunumber == 5){
            if(fcountnow==0){
                for(int i=0;i<=20;i++ ){
                    ctbullet=SpawnObject(70);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,0,0,0,8,0);
                        sr.sendposition(point,i/20f*0.85f,-0.5f);
                    }
                }
            }
            if(fcountnow==15){
                for(int i=0;i<=20;i++ ){
                    ctbullet=SpawnObject(70);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,0,0,0,8,0);
                        sr.sendposition(point,i/20f*0.85f,-1.25f);
                    }
                }
            }
            if(fcountnow==30){
                for(int i=0;i<=20;i++ ){
                    ctbullet=SpawnObject(70);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,0,0,0,8,0);
                        sr.sendposition(point,0.85f*(i/20f),-2f);
                    }
                }
            }
            if(fcountnow<=15){
                ctbullet=SpawnObject(70);
                sr=ctbullet.GetComponent<bullet>();
                if(sr!=null ){
                    sr.sendvelocity(0,0,0,0,8,0);
                    sr.sendposition(point,0f,-0.5f+0.75f*(-fcountnow/15f));
                }
            }
            if(fcountnow>=15){ 
                ctbullet=SpawnObject(70);
                sr=ctbullet.GetComponent<bullet>();
                if(sr!=null ){
                    sr.sendvelocity(0,0,0,0,8,0);
                    sr.sendposition(point,0.85f,-0.5f+0.75f*(-fcountnow/15f));
                }
            }
        }
        // Six: all three rows, a full left stroke, and the right stroke from step 15.
        if(danmunumber == 6){
            if(fcountnow==0){
                for(int i=0;i<=20;i++ ){
                    ctbullet=SpawnObject(70);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,0,0,0,8,0);
                        sr.sendposition(point,i/20f*0.85f,-0.5f);
                    }
                }
            }
            if(fcountnow==15){
                for(int i=0;i<=20;i++ ){
                    ctbullet=SpawnObject(70);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,0,0,0,8,0);
                        sr.sendposition(point,i/20f*0.85f,-1.25f);
                    }
                }
            }
            if(fcountnow==30){
                for(int i=0;i<=20;i++ ){
                    ctbullet=SpawnObject(70);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,0,0,0,8,0);
                        sr.sendposition(point,0.85f*(i/20f),-2f);
                    }
                }
            }
            ctbullet=SpawnObject(70);
            sr=ctbullet.GetComponent<bullet>();
            if(sr!=null ){
                sr.sendvelocity(0,0,0,0,8,0);
                sr.sendposition(point,0f,-0.5f+0.75f*(-fcountnow/15f));
            }
            if(fcountnow>=15){
                ctbullet=SpawnObject(70);
                sr=ctbullet.GetComponent<bullet>();
                if(sr!=null ){
                    sr.sendvelocity(0,0,0,0,8,0);
                    sr.sendposition(point,0.85f,-0.5f+0.75f*(-fcountnow/15f));
                }
            }
        }
        // Seven: the top row and a diagonal from (0.85, -0.5) at step 0 to (0, -2) at step 30.
        if(danmunumber == 7){
            if(fcountnow==0){
                for(int i=0;i<=20;i++ ){
                    ctbullet=SpawnObject(70);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,0,0,0,8,0);
                        sr.sendposition(point,i/20f*0.85f,-0.5f);
                    }
                }
            }
            ctbullet=SpawnObject(70);
            sr=ctbullet.GetComponent<bullet>();
            if(sr!=null ){
                sr.sendvelocity(0,0,0,0,8,0);
                sr.sendposition(point,0.85f-0.85f*(fcountnow/30f),-0.5f+0.75f*(-fcountnow/15f));
            }
        }
        // Eight: all three rows and both full strokes.
        if(danmunumber == 8){
            if(fcountnow==0){
                for(int i=0;i<=20;i++ ){
                    ctbullet=SpawnObject(70);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,0,0,0,8,0);
                        sr.sendposition(point,i/20f*0.85f,-0.5f);
                    }
                }
            }
            if(fcountnow==15){
                for(int i=0;i<=20;i++ ){
                    ctbullet=SpawnObject(70);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,0,0,0,8,0);
                        sr.sendposition(point,i/20f*0.85f,-1.25f);
                    }
                }
            }
            if(fcountnow==30){
                for(int i=0;i<=20;i++ ){
                    ctbullet=SpawnObject(70);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,0,0,0,8,0);
                        sr.sendposition(point,0.85f*(i/20f),-2f);
                    }
                }
            }
            ctbullet=SpawnObject(70);
            sr=ctbullet.GetComponent<bullet>();
            if(sr!=null ){
                sr.sendvelocity(0,0,0,0,8,0);
                sr.sendposition(point,0f,-0.5f+0.75f*(-fcountnow/15f));
            }
            ctbullet=SpawnObject(70);
            sr=ctbullet.GetComponent<bullet>();
            if(sr!=null ){
                sr.sendvelocity(0,0,0,0,8,0);
                sr.sendposition(point,0.85f,-0.5f+0.75f*(-fcountnow/15f));
            }
        }
        // Nine: steps 0..15 trace a circle of radius 0.375 (0.140625 is 0.375²) centred at (0.375,
        // -0.875), one bullet on each side per step. At step 0 both bullets sit at the top point
        // (0.375, -0.5).
        if(danmunumber == 9){
            if(fcountnow<=15){
                ctbullet=SpawnObject(70);
                sr=ctbullet.GetComponent<bullet>();
                if(sr!=null ){
                    sr.sendvelocity(0,0,0,0,8,0);
                    float a=-0.75f*fcountnow/15;
                    sr.sendposition(point,0.375f+Mathf.Pow(0.140625f-Mathf.Pow(a+0.375f,2),0.5f),-0.5f+a);
                }
                ctbullet=SpawnObject(70);
                sr=ctbullet.GetComponent<bullet>();
                if(sr!=null ){
                    sr.sendvelocity(0,0,0,0,8,0);
                    float a=-0.75f*fcountnow/15;
                    sr.sendposition(point,0.375f-Mathf.Pow(0.140625f-Mathf.Pow(a+0.375f,2),0.5f),-0.5f+a);
                }
            }
            // From step 8 a tail curves from (0.75, -0.875) down to (0.375, -2.125) at step 30,
            // since the cosine goes from 0 to 1.
            if(fcountnow>=8){
                    ctbullet=SpawnObject(70);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,0,0,0,8,0);
                        sr.sendposition(point,0.75f-0.375f*(fcountnow-8)/22,-0.875f+-1.25f*Mathf.Cos(-Mathf.PI/2+Mathf.PI/2*(fcountnow-8)/22f));
                    }   
            }
        }
        // Plus: the middle row at step 15 and a full vertical stroke at x = 0.425, the centre of
        // the box.
        if(danmunumber == 10){
            if(fcountnow==15){
                for(int i=0;i<=20;i++ ){
                    ctbullet=SpawnObject(70);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,0,0,0,8,0);
                        sr.sendposition(point,i/20f*0.85f,-1.25f);
                    }
                }
            }
            ctbullet=SpawnObject(70);
            sr=ctbullet.GetComponent<bullet>();
            if(sr!=null ){
                sr.sendvelocity(0,0,0,0,8,0);
                sr.sendposition(point,0.425f,-0.5f+0.75f*(-fcountnow/15f));
            }
        }
        // Minus: only the middle row at step 15.
        if(danmunumber == 11){
            if(fcountnow==15){
                for(int i=0;i<=20;i++ ){
                    ctbullet=SpawnObject(70);
                    sr=ctbullet.GetComponent<bullet>();
                    if(sr!=null ){
                        sr.sendvelocity(0,0,0,0,8,0);
                        sr.sendposition(point,i/20f*0.85f,-1.25f);
                    }
                }
            }
        }
        
    }

    /// <summary>
    /// Switches the pattern. srfcount is reset to the current fcount only when the id changes and
    /// neither the old nor the new id is 114514, so resending the same id, or switching to or from
    /// 114514, keeps the running offset. For example, with number 2 and fcount 500, sendmethod(12)
    /// sets srfcount to 500, and pattern 12 fires on that step because offset 0 passes its %10
    /// test.
    /// </summary>
    public void sendmethod(int number1=0){
        if(number1!=number && number1!=114514 && number1!=114514 && number!=114514 ){
            srfcount=script.fcount;
        }
        number=number1;
    }

     /// <summary>
     /// Instantiates bulary[bulno] at the spawner's position with no rotation and returns it. For
     /// ids 12, 46..53 and 79, canbeputintopool is set to false on the bullet component when there
     /// is one. Other ids do not touch that flag here.
     /// </summary>
     public GameObject SpawnObject(int bulno)
     {
        GameObject spawned;
        if(bulletpoolControl.morehalf && !((bulno>=46 && bulno<=53)||bulno==79 || bulno==12)){
            spawned=Instantiate(bulary[bulno],transform.position,Quaternion.identity);
        }else{
            spawned=Instantiate(bulary[bulno],transform.position,Quaternion.identity);
        }
        if((bulno>=46 && bulno<=53)||(bulno==79 ||bulno==12)){
             if(spawned.GetComponent<bullet>()!=null){
                spawned.GetComponent<bullet>().canbeputintopool=false;
             }
        }
        if(spawned==null)Debug.Log("fail to generate bullet!");
        return spawned;
    }
    /// <summary>
    /// Returns the angle from bulletpos toward script.playerpos, in the convention where angle θ
    /// points along (sin θ, cos θ), the same one used for the sendposition offsets in this file. a
    /// and b are the bullet's offset from the player. Atan gives a reference angle and each
    /// quadrant branch maps it. Example: a = b = 1 gives π/4, then π/4 - π = -3π/4, whose (sin,
    /// cos) of about (-0.71, -0.71) points down-left toward the player.
    /// </summary>
    public float BulletSniper(Vector2 bulletpos){
        Vector2 playerpos=script.playerpos;
        float a=bulletpos.x-playerpos.x;
        float b=bulletpos.y-playerpos.y;
        float ang=0;
        // With a == 0 the Atan step is skipped and ang stays 0, but the last two branches below
        // then set π (player below) or 0 (player above), so every input gets an angle.
        if(a!=0){
            // When b is 0, a/b is ±infinity and Atan returns ±π/2, so the reference angle is π/2.
            // Then a > 0 gives 3π/2 (left) and a < 0 keeps π/2 (right).
            ang=Mathf.Abs(Mathf.Atan(a/b));
        }
        // a > 0 and b ≤ 0 (bullet right of and below the player): the result is 2π minus the
        // reference, in [3π/2, 2π).
        if(a>0 && b<=0){
            ang+=2*(Mathf.PI/2-ang)+Mathf.PI;
        }
        // a > 0 and b > 0: the result is the reference minus π, between -π and -π/2. This is the
        // only branch that gives a negative angle.
        if(a>0 && b>0){
            ang-=Mathf.PI;
        }
        // a < 0 and b > 0: the result is π minus the reference, in (π/2, π).
        if(a<0 && b>0){
            ang+=2*(Mathf.PI/2-ang);
        }
        if(a==0 && b>=0){
            ang=Mathf.PI;
        }
        if(a==0 && b<0){
            ang=0;
        }
        // a < 0 with b ≤ 0 takes no branch and returns the reference angle itself, in (0, π/2].
        return ang;
    }
    /// <summary>
    /// Reads the sprite from the prefab's SpriteRenderer without instantiating anything. The prefab
    /// at bulno must have that component, otherwise reading .sprite throws.
    /// </summary>
    public Sprite returnsprite(int bulno){
        return bulary[bulno].GetComponent<SpriteRenderer>().sprite;
    }
 
}
