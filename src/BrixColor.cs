/*
 * Pairs a color name with a one-character short name, both private.
 */
using UnityEngine;

public class BrixColor 
{
    string name;
    char shortName;
}
