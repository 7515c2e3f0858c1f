/*
 * Holds menu selections (rank, mode, stage, slice, player, badge and practice choices) in an
 * object that survives scene loads.
 */
using UnityEngine;

public class SendDataObject : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(this.transform.gameObject);
    }

    void Start()
    {
        // Defaults are set only once, because Start does not run again after a scene change, so
        // values written later carry into later scenes.
        this.rank = 1;
        this.mode = 0;
        this.stage = 1;
        this.slice = 0;
        this.playerno = 0;
        this.badgeno = 0;
        this.practice = false;
        this.practicestage = 0;
        this.practiceslice = 0;
    }
    void Update()
    {
    }
    public int rank;
    public int mode;
    public int stage;
    public int slice;
    public int playerno;
    public int badgeno;
    public bool practice;
    public int practicestage;
    public int practiceslice;
}
