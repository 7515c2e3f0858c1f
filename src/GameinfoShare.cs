/*
 * Declares an empty ScriptableObject type that can be created from Unity's asset menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Gameinfoshare")]
public class GameinfoShare : ScriptableObject
{
}
