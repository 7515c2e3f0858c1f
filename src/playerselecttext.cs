/*
 * Holds the character-select texts: Start fills parallel arrays of character names and
 * descriptions, indexed by character, plus an array of badge descriptions.
 */
using UnityEngine;

public class Playerselecttext : MonoBehaviour
{
    public string[] fumoname;
    public string[] fumoinfo;
    public string[] badgeinfo;

    // Start is called before the first frame update
    void Start()
    {
        // Each array gets ten fresh slots, replacing any Inspector values. Only names and infos 0
        // and 1 and badges 0 to 3 are filled; the other slots stay null.
        fumoname = new string[10];
        fumoinfo = new string[10];
        badgeinfo = new string[10];
        fumoname[0] = "Hakurei Reimu\n博丽 灵梦";
        fumoinfo[0] = "异变前似乎被称作是【博丽灵梦】的巫女\n真的是为解决异变而来的吗？\n————————————————\n移动速度：中等\n判定范围：中\n普通攻击：跟踪型符札和威力不俗的封魔针\n————————————————\n同时携带符札和封魔针的完全形态。\n不必记住敌人的阵型就能轻易破除万难。\n在收集空白【BADGE】时，\n略微增大能够自动吸取的范围。\n当收集较为频繁时，提升跟踪型符札的灵力。\nPS:上边说的都没做";
        fumoname[1] = "Kirisame Marisa\n雾雨 魔理沙";
        fumoinfo[1] = "自称【雾雨 魔理沙】的魔法使\n为泛滥的白色【BADGE】吸引\n————————————————\n移动速度：慢\n判定范围：大\nSpellCard  恋符「Master Spark」\n————————————————\n拥有相对较窄的攻击范围。\n然而，贯通型火力能在成群敌人袭来时\n取得意想不到的效果。\n当敌人被溅射型星弹击中时，\n有概率掉落更多白色【BADGE】。\n当收集较为频繁时，\n溅射星弹能变得更加活跃。\nPS:上边说的都没做";
        badgeinfo[0] = "【乐园的巫女】\n\n与巫女共通力量的徽章。当其作为伴随力量时，\n多余的灵力在危急关头能够自动释放灵击攻击。\n能够从空白【BADGE】处获得更多的力量。\n不过，产生的波动会干扰自己的弹幕。";
        badgeinfo[1] = "（未完全启用）【普通的魔法使】\n让收集癖分出自己的一部分财宝，这是有可能\n的吗？当其作为伴随力量时，多余的灵力在\n危急关头能够自动释放灵击攻击。\n能够从空白【BADGE】处获得更多的力量。\n不过，有时会让自己变得更大...";
        badgeinfo[2] = "【未启用】没用\n";
        badgeinfo[3] = "【未启用】测试。禁用所有伴随BADGE和队列BADGE\n关于BADGE系统的完整版本，请参见同目录文档";
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
