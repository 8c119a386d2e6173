/*
 * Holds an id paired with a jagged array of integer rows.
 */
using UnityEngine;

public class AiData
{
    public string id;
    public int[][] aiDatas;

    public AiData()
    {

    }
}
