using UnityEngine;

/// <summary>
/// Holds the sprites that spawned objects look up: player bullet images by type and the item
/// images (0 blue point, 1 white badge).
/// </summary>
public class ImageControl : MonoBehaviour
{
    public Sprite[] playerbullet;
    public Sprite[] pointimg;
}
