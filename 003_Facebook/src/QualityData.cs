/*
 * Holds per-quality settings, with three numbered evolve values per kind. init packs those values
 * into arrays indexed 0 to 2 and splits lossPartStr into lossPart.
 */
using UnityEngine;

public class QualityData
{
    public int ratio;
    public int sameQualityNum;
    public int price;
    public int evolveExp;
    public int evolveExp1;
    public int evolveExp2;
    public int useEvolveExp;
    public int useEvolveExp1;
    public int useEvolveExp2;
    public int evolveMoney;
    public int evolveMoney1;
    public int evolveMoney2;
    public string lossPartStr;
    public string[] lossPart;
    public int degreeNum = 1;
    public int maxLevel = 10;
    public int[] evolveExpList = new int[3];
    public int[] useEvolveExpList = new int[3];
    public int[] evolveMoneyList = new int[3];

    /// <summary>
    /// The arrays get copies of the values, so init must run after the scalar fields are set and
    /// again if they change; lossPartStr must be non-null.
    /// </summary>
    public void init()
    {
        evolveExpList[0] = evolveExp;
        evolveExpList[1] = evolveExp1;
        evolveExpList[2] = evolveExp2;
        useEvolveExpList[0] = useEvolveExp;
        useEvolveExpList[1] = useEvolveExp1;
        useEvolveExpList[2] = useEvolveExp2;
        evolveMoneyList[0] = evolveMoney;
        evolveMoneyList[1] = evolveMoney1;
        evolveMoneyList[2] = evolveMoney2;
        lossPart = lossPartStr.Split('|');
    }
}
