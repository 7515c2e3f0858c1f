/*
 * Gives stage data through two lookups: how many slices a stage has, and the text label for one
 * slice of a stage. Both branch on the stage and slice numbers alone, and rank changes neither
 * result.
 */
using UnityEngine;

public class practicemode : MonoBehaviour
{
    /// <summary>
    /// Stage numbers one through seven. Each method's own stage parameter hides this field inside
    /// that method.
    /// </summary>
    public int[] stage = new int[7] { 1, 2, 3, 4, 5, 6, 7 };

    private void Start()
    {
    }

    /// <summary>
    /// Stage 1 reports eight slices, which matches the eight labels in getStageSliceName. Stage 2
    /// reports four, and every other stage gets 99.
    /// </summary>
    public int checkStageMaxSlice(int stage, int rank)
    {
        if (stage == 1)
        {
            return 8;
        }
        if (stage == 2)
        {
            return 4;
        }
        return 99;
    }

    /// <summary>
    /// Labels are multi-line strings padded with trailing spaces. Stage 1 maps slices 1 to 8 to
    /// labels and any other slice to "EOF". Stage 2 returns "wait" for every slice, and any other
    /// stage reaches the final return.
    /// </summary>
    public string getStageSliceName(int stage, int slice, int rank)
    {
        if (stage == 1)
        {
            if (slice == 1)
            {
                return "道中\n前半阶段\n                         ";
            }
            if (slice == 2)
            {
                return "琪露诺\n道中通常攻击1\n                         ";
            }
            if (slice == 3)
            {
                return "琪露诺 冻符「Dry Ice」\n冻符「Frozen Comet」\n                       ";
            }
            if (slice == 4)
            {
                return "道中\n后半阶段\n                      ";
            }
            if (slice == 5)
            {
                return "琪露诺\n通常攻击1\n                       ";
            }
            if (slice == 6)
            {
                return "琪露诺\n「Cirno的完美算数教室」\n                       ";
            }
            if (slice == 7)
            {
                return "琪露诺\n道中通常攻击2\n                        ";
            }
            if (slice == 8)
            {
                return "雪符\n「Speed Up Cirno Rush!」\n                        ";
            }
            return "EOF";
        }
        if (stage == 2)
        {
            return "wait";
        }
        return "怎么可能返回这个值？";
    }

    private void FixedUpdate()
    {
    }
}
