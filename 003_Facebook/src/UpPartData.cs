/*
 * Holds a level together with its exp and money values.
 */
using UnityEngine;

public class UpPartData
{
    public int level;
    public int exp;
    public int money;
}
