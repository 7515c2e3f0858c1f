using UnityEngine;

/// <summary>
/// Holds no behaviour; Start is empty.
/// </summary>
public class marisa_b_collide : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
