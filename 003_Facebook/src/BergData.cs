/*
 * Static berg definition read from xml/berg.xml and copied into Berg instances by BergGame.
 */
using UnityEngine;


public class BergData
{
    public int id;
    public int level;
    public int type;
    public int value;
    public int fuseNum;
    public int fuseMoney;
    public int fraction;
    public string picture;

    public BergData() { }

}
