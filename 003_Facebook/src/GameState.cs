/*
 * Holds static fight settings shared across scenes: the current FightMode and a few values set
 * elsewhere. Derived checks group the modes: isPve covers PVE, PV2 and PVM, inPvpField covers PVP,
 * the crystal activity and union war PVP, and BATTLEFIELD_RANGE is 20 inside the PVP field and 50
 * elsewhere. Its time helpers use Time.time directly, unlike the fight clock in FightTimeManager.
 */
using UnityEngine;

public class GameState  {
    public enum FightMode{
        PVP,
        PVE,
        PVM,
        PV2,
        ACTIVITY_CHIP,
        ACTIVITY_CRYSTAL,
        ACTIVITY_MONEY,
        ACTIVITY_EXP,
        FIRST_TEACH,
        UNION_WAR_PVP,
        UNION_WAR_PVE
    }

    public enum InputState
    {
        NONE,
        NORMAL,
        SPEAR,
        DOUBLE,
        GUN,
        HEAVY,
        SHIELD,
    }

    /// <summary>
    /// A '|'-separated list of comma-separated entries, parsed by FightSceneManager.
    /// </summary>
    public static string fightEffects;
    public static int ChipMissionId;
    public static FightMode fightMode;
    /// <summary>
    /// While this is true, FightTimeManager stops advancing its fight clock.
    /// </summary>
    public static bool isSupering=false;
    public static int crystalReviveRmb;
    public static bool isPvp
    {
        get
        {
            return fightMode == FightMode.PVP;
        }
    }

    public static bool isPve
    {
        get
        {
            return fightMode == FightMode.PVE || 
                fightMode == FightMode.PV2 || 
                fightMode == FightMode.PVM;
        }
    }

    public static bool isTreasureIsland
    {
        get
        {
            return fightMode == FightMode.ACTIVITY_MONEY || fightMode == FightMode.ACTIVITY_EXP;
        }
    }

    /// <summary>
    /// Also true for union war PVE and the chip activity, in addition to the isPve modes.
    /// </summary>
    public static bool isPlayerChangeAble {
        get {
            return isPve || fightMode == FightMode.UNION_WAR_PVE || fightMode == FightMode.ACTIVITY_CHIP;
        }
    }

    public static bool isCHIP {
        get {
            return fightMode == FightMode.ACTIVITY_CHIP;
        }
    }

    public static bool isCRYSTAL {
        get {
            return fightMode == FightMode.ACTIVITY_CRYSTAL;
        }
    }

    public static bool inPvpField {
        get {
            return isPvp || fightMode == FightMode.ACTIVITY_CRYSTAL || fightMode == FightMode.UNION_WAR_PVP;
        }
    }

    public static bool playerView
    {
        get
        {
            return fightMode == FightMode.PVM || fightMode == FightMode.PV2;
        }
    }

    public static float BATTLEFIELD_RANGE {
        get {
            if (inPvpField) {
                return 20.0f;
            }

            return 50.0f;
        }
    }

    /// <summary>
    /// Measures real scaled game time, which keeps running during fight-clock pauses unless
    /// Time.timeScale is 0.
    /// </summary>
    public static float GetTimePass(float timeStart)
    {
        return Time.time - timeStart;
    }

    public static float CurrentTime
    {
        get
        {
            return Time.time;
        }
    }
}
