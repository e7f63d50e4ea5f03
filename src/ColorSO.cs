/*
 * Asset for one brick color: name, layout letter and brick material.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "SO/ColorSO")]
public class ColorSO : ScriptableObject
{
    public string name;
    public char shortName;
    public Material brickMaterial;

    public string getName()
    {
        return name;
    }
}
