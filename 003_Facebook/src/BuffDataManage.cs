/*
 * Turns buffer definitions loaded from XML into runtime Buffer objects and their display text.
 * Constructing BufferDataManage reads xml/buffer.xml into dataList and xml/sameNamebuffer.xml into
 * maps keyed by name, so every later lookup reads those tables. addBuffer and addBuffer1 copy one
 * dataList row into a new Buffer, and the same-name lookups route a name through the maps into
 * addBuffer1. The text methods fill the "<a>" placeholder of a localized string with a value
 * divided by the row's valuesXi. Buffer.GetValueResult turns a buffer's integer values plus caller
 * parameters into an effective number.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Runtime buffer, filled from a BufferData row by BufferDataManage.addBuffer or addBuffer1.
/// </summary>
public class Buffer
{

    public short id;
    public BufferType type;
    public byte useType;
    /// <summary>
    /// Raw integer from the row or the caller; GetValueResult reads it per type as a percent
    /// (/100), per mille (/1000) or plain number.
    /// </summary>
    public int values;
    public byte ifType;
    public string cont;
    public byte contType;
    /// <summary>
    /// Set from the caller's source int by a byte cast, so a value above 255 wraps; the same-name
    /// lookups use 5 and 6.
    /// </summary>
    public byte bufferSourse;
    public short icon;
    public int ifnum = -1;

    public enum BufferType
    {
        NULL = -1000,//空buffer，想要没有buffer的时候，用这个
        ATK_UP = 1,
        DEF_UP = 2,
        LIFE_UP = 3,
        CIRT_UP = 4,
        COMBO_CIRT_UP = 5,
        DODGE_LONG = 6,
        DEBUFF_TIME_LESS = 7,
        LIFE_SUCK = 8,
        SUPER_ATK_UP = 9,
        CRAZY_UP = 10,
        XULI_DMG_UP = 11,
        CIRT_DMG_UP = 12,
        MP_RISE_UP = 13,
        LIFE_RECOVERY = 14,
        DEBUFF_TIME_LONG = 15,
        MONEY_UP = 16,
        COMBO_DMG_UP = 17,
        WEAPON_DMG_UP = 18, //action
        DODGE_QUICK = 19, //action
        DEBUFF_RESIST_UP = 20,
        EXPLODE_SELF = 21,
        CRAZY_HP = 22,
        SUPER_DMG_UP = 23, //action
        EXTRA_ATK = 24,
        XULI_FOREVER = 25,
        RESIST_ATK = 26, //action
        DEBUFFER_DMG_UP = 27,
        EXP_UP = 28,
        XULI_QUICK = 29,
        LAST_ATK_DMG_UP = 30, //action
        DODGE_ATK_UP = 31, //action
        DODGE_MP_UP = 32,
        DODGE_HP_UP = 33,
        CIRT_MP_UP = 34,
        NO_HIT_HP_UP = 35,
        NO_HIT_DMG_UP = 36, //action
        DODGE_DEF_UP = 37, //action
        HIT_BACK = 38,
        FIRST_BLOOD = 39,
        LOW_DEF_HIGH_ATK = 40,
        HI_PARTS_HI_ATK = 41,
        SHIELD_DMG_UP = 42, //action
        HEAVY_DMG_UP = 43, //action
        DOUBLE_DMG_UP = 44, //action
        SPEAR_DMG_UP = 45, //action
        GUN_DMG_UP = 46, //action
        DEBUFF_OPP_DMG_UP = 47,
        FAINT = 48,
        POSION = 49,
        WEAK = 50,
        SLOW = 51,
        SPEED_UP = 52,
        START_DEF_UP = 53, //action
        FULL_ENERGY = 54,
        START_ATK_UP = 55, //action
        CRAZY_DOUBLE = 56, //action
        HEAVY_DOWN = 57, //action
        DOUBLE_DOWN = 58, //action
        SPEAR_DOWN = 59, //action
        GUN_DOWN = 60, //action
        SHIELD_DOWN = 61,//action
        HEAVY_UP = 62,//action
        DOUBLE_UP = 63,//action
        SPEAR_UP = 64,//action
        GUN_UP = 65,//action
        SHIELD_UP = 66,//action
        SCALE_CHANGE = 67,//action
        LIFE_RECOVERY_N = 68,//action
        LIFE_LESS_CIRIT = 69,//action
        DEAD_NEXT_UP = 70,//action
        NO_DEBUFF = 71,//action
        STEAL_ENERGY = 72,//ation
        DAMAGE_DOWN = 73,//action
        RANDOM_BUFFER = 74,//特殊
        OPP_NO_CRIT = 75,//自受到的暴击是0次
        ENERGY_RECOVERY = 76,//能量槽回复
        SCALE_SMALL_TIME = 77,//体型*（1+values）
        FULL_LIFE_CRIT = 78,//满血
        FULL_XL_RECOVERY=79,
        SHIELD_BUFF = 80,//受到伤害*（100-值）/100
        SHIELD_BUFF_SUPER = 81,//受到伤害超出x，将超出的部分*（100-值）/100
        BERG_BUFF_UP = 82,//特攻属性加成
        // 特殊的类型写到这里：
        ONLY_FAINT_CRIT = 1000,//行动力*整数
        LIFE_FAINT = 1001,//生命值小于某值后眩晕
    }

    /// <summary>
    /// Field-by-field copy into a new Buffer, so changing values on the copy leaves the original
    /// unchanged.
    /// </summary>
    public Buffer Clone()
    {
        return new Buffer()
        {
            id = id,
            type = type,
            icon = icon,
            useType = useType,
            values = values,
            ifType = ifType,
            cont = cont,
            contType = contType,
            ifnum = ifnum,
            bufferSourse = bufferSourse
        };
    }

    /// <summary>
    /// 是否判定机体为此Buffer
    /// </summary>
    /// <param name="robot"></param>
    /// <returns></returns>
    public bool isBuffer(Robot robot)
    {
        // ifType 0 matches any robot; any other value must equal the robot's WeaponType as an int.
        if (ifType == 0)
        {
            return true;
        }
        else if (ifType == (int)robot.WeaponType)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Replaces the caller's array with a new three-slot array and fills only value[0]; a type with
    /// no case, such as NULL, leaves it 0. p must hold every index the chosen case reads (up to
    /// p[1]), or indexing throws.
    /// </summary>
    public void GetValueResult(ref float[] value, params float[] p)
    {
        value = new float[3];
        switch (type)
        {
            case BufferType.CRAZY_DOUBLE://白帅帅技能附加buff
                value[0] = values;
                break;
            case BufferType.DEBUFF_RESIST_UP://女泉技能debuff抗性
                value[0] = 1.0f + values / 100.0f;
                break;
            case BufferType.XULI_QUICK://女泉技能
                // Example: values 50 and p[0] 2 give 0.5 * 2 = 1.0.
                value[0] = values / 100.0f * p[0];
                break;
            case BufferType.RESIST_ATK://女泉技能
                value[0] = values / 100.0f * p[0];
                // Floor at 1: values 20 and p[0] 3 give 0.6, which is raised to 1.
                if (value[0] < 1)
                {
                    value[0] = 1;
                }
                break;
            case BufferType.WEAPON_DMG_UP:
            case BufferType.SUPER_DMG_UP:
            case BufferType.LAST_ATK_DMG_UP:
            case BufferType.DODGE_ATK_UP:
            case BufferType.NO_HIT_DMG_UP:
            case BufferType.DODGE_DEF_UP:
            case BufferType.SHIELD_DMG_UP:
            case BufferType.HEAVY_DMG_UP:
            case BufferType.DOUBLE_DMG_UP:
            case BufferType.SPEAR_DMG_UP:
            case BufferType.GUN_DMG_UP:
            case BufferType.DEBUFF_OPP_DMG_UP:
            case BufferType.START_DEF_UP:
            case BufferType.START_ATK_UP:
            case BufferType.HEAVY_UP:
            case BufferType.DOUBLE_UP:
            case BufferType.SPEAR_UP:
            case BufferType.GUN_UP:
                // Percent of p[0] plus p[1]: values 20, p[0] 100 and p[1] 5 give 25.
                value[0] = values / 100.0f * p[0] + p[1];
                break;
            case BufferType.SUPER_ATK_UP:
            case BufferType.CRAZY_UP:
            case BufferType.XULI_DMG_UP:
            case BufferType.CIRT_DMG_UP:
                // Same shape as above but in per mille: values 150, p[0] 200 and p[1] 0 give 30.
                value[0] = values / 1000.0f * p[0] + p[1];
                break;
            case BufferType.DODGE_QUICK:
                value[0] = p[0] * (1 + values / 100.0f);
                break;
            case BufferType.DODGE_HP_UP:
                value[0] = p[1] * values / 1000.0f;
                break;
            case BufferType.LIFE_SUCK:
                value[0] = p[0] * values / 1000.0f;
                // The int overload of Random.Range excludes its maximum, so any result under 5
                // becomes 3 or 4.
                if (value[0] < 5)
                {
                    value[0] = UnityEngine.Random.Range(3, 5);
                }
                break;
            case BufferType.CIRT_UP:
            case BufferType.NO_HIT_HP_UP:
            case BufferType.OPP_NO_CRIT:
                value[0] = values;
                break;
            case BufferType.FAINT:
            case BufferType.POSION:
            case BufferType.WEAK:
            case BufferType.SLOW:
                // Example: values 2 and p[0] 0.5 give 3.
                value[0] = values * (1 + p[0]);
                break;
            case BufferType.EXPLODE_SELF:
                value[0] = 1 + values / 100.0f;
                break;
            case BufferType.SPEED_UP:
                value[0] = (1 + values / 1000.0f) * p[0];
                break;
            case BufferType.LIFE_RECOVERY:
            case BufferType.ENERGY_RECOVERY:
                value[0] = p[0] * values / 1000.0f;
                break;
            case BufferType.LIFE_RECOVERY_N:
                value[0] = values;
                break;
            case BufferType.DEBUFF_TIME_LONG:
                value[0] = values / 100.0f + 1;
                break;
            case BufferType.FIRST_BLOOD:
                value[0] = values;
                break;
            case BufferType.MP_RISE_UP:
                // Integer division runs before the float conversion, so values 25 gives 2, not
                // 2.5.
                value[0] = values / 10;
                break;
            case BufferType.DODGE_MP_UP:
            case BufferType.CIRT_MP_UP:
                value[0] = p[0] + values;
                // Capped at p[1]: p[0] 80 plus values 30 is 110, which p[1] 100 cuts to 100.
                if (value[0] > p[1])
                {
                    value[0] = p[1];
                }
                break;
            case BufferType.DEBUFF_TIME_LESS:
                // Example: p[0] 5 and values 500 give 4.5.
                value[0] = p[0] - values / 1000.0f;
                break;
            case BufferType.CRAZY_HP:
            case BufferType.DEBUFFER_DMG_UP:
            case BufferType.HI_PARTS_HI_ATK:
            case BufferType.SHIELD_UP:
            case BufferType.SCALE_CHANGE:
            case BufferType.LIFE_LESS_CIRIT:
            case BufferType.DEAD_NEXT_UP:
            case BufferType.SCALE_SMALL_TIME:
            case BufferType.BERG_BUFF_UP:
                value[0] = values / 100.0f;
                break;
            case BufferType.LOW_DEF_HIGH_ATK:
                value[0] = p[0] * values / 100.0f;
                break;
            case BufferType.HEAVY_DOWN:
            case BufferType.DOUBLE_DOWN:
            case BufferType.SPEAR_DOWN:
            case BufferType.GUN_DOWN:
            case BufferType.SHIELD_DOWN:
            case BufferType.DAMAGE_DOWN:
            case BufferType.SHIELD_BUFF:
            case BufferType.SHIELD_BUFF_SUPER:
                // Reduction factor: values 30 gives 0.7, and values above 100 give a negative
                // factor.
                value[0] = 1 - values / 100.0f;
                break;
            case BufferType.FULL_ENERGY:
                value[0] = p[0] * values / 100.0f;
                break;
            case BufferType.LIFE_FAINT:
                value[0] = values / 100.0f;
                break;
            case BufferType.FULL_XL_RECOVERY:
                value[0] = p[0] * values / 1000.0f;
                break;
                
        }
    }
}

/// <summary>
/// One row of xml/buffer.xml; addBuffer and addBuffer1 copy it into a Buffer.
/// </summary>
public class BufferData
{
    public short id;
    public short type;
    /// <summary>      
    /// 0为射击，1为格斗
    /// </summary>
    public byte useType;
    public int values;
    public int values2;
    /// <summary>
    /// 0为全领域通用，1为射击有效，格斗无效,2为格斗有效，射击无效 
    /// </summary>
    public byte ifType;
    public string cont;
    public byte conType;
    public int minvalues;
    public short icon;
    public int ifnum = -1;

    /// <summary>
    /// Every text method divides the shown number by this, so 1 shows values unchanged and 10 turns
    /// 150 into 15.
    /// </summary>
    public int valuesXi = 1;
}

public class BufferDataManage
{
    /// <summary>
    /// One shared generator serves both random id pickers.
    /// </summary>
    private System.Random r = new System.Random();

    /// <summary>
    /// Every lookup indexes this list by an id, so ids passed in and Buffer.id must equal the row's
    /// position, or the wrong row is read or the index throws.
    /// </summary>
    private List<BufferData> dataList;

    public List<string> nameList = new List<string>();
    /// <summary>
    /// These four maps are filled together from the same name key in init.
    /// </summary>
    private Dictionary<string, int> sameBufferMap = new Dictionary<string, int>();
    private Dictionary<string, int> sameBuffer2Map = new Dictionary<string, int>();
    private Dictionary<string, int> nameIdMap = new Dictionary<string, int>();
    private Dictionary<string, int> partsIdMap = new Dictionary<string, int>();

    /// <summary>
    /// Three id groups per picker, drawn with falling weights; the twoId groups match the teamId
    /// groups in size.
    /// </summary>
    private int[] teamId1 = { 36, 42, 35, 33, 38, 41, 45, 49, 57, 29, 32, 54, 31 };
    private int[] teamId2 = { 34, 44, 47, 50, 53, 55, 40 };
    private int[] teamId3 = { 30, 43, 46, 51, 52, 37, 39, 80 };
    private int[] twoId1 = { 125, 131, 124, 122, 127, 130, 134, 138, 146, 118, 121, 143, 120 };
    private int[] twoId2 = { 123, 133, 136, 139, 142, 144, 129 };
    private int[] twoId3 = { 119, 132, 135, 140, 141, 126, 128, 147 };
    public BufferDataManage()
    {
        init();
    }

    private void init()
    {
        // dataList is loaded before the name maps; the constructor calls init, so all maps are
        // filled before any lookup.
        dataList = GallavexXmlTools.Deserialize<List<BufferData>>("xml/buffer.xml");

        List<SameNameBuffer> tmpList = GallavexXmlTools.Deserialize<List<SameNameBuffer>>("xml/sameNamebuffer.xml");

        for (int i = 0; i < tmpList.Count; i++)
        {
            // Dictionary.Add throws on a name seen before, so each name may appear only once in
            // sameNamebuffer.xml.
            sameBufferMap.Add(tmpList[i].name, tmpList[i].bufferId);
            sameBuffer2Map.Add(tmpList[i].name, tmpList[i].buffer2Id);
            nameIdMap.Add(tmpList[i].name, tmpList[i].pointID);
            nameList.Add(tmpList[i].name);
            partsIdMap.Add(tmpList[i].name, tmpList[i].partsId);

        }

    }

    public int getNameId(string name)
    {
        // An unknown name yields 0 instead of a KeyNotFoundException.
        if (!nameIdMap.ContainsKey(name))
        {
            return 0;
        }
        return nameIdMap[name];
    }

    public int getPartsIdName(string name)
    {
        if (!partsIdMap.ContainsKey(name))
        {
            return 0;
        }
        return partsIdMap[name];
    }

    public int getTeamList(List<int> list)
    {
        List<int> teamList = new List<int>();
        int id = 7;//在全体命名中随机选
        // r.Next() is never negative, so rand is 0..1399: about 71% choose group 1, 21% group 2
        // (1000..1299) and 7% group 3.
        int rand = r.Next() % 1400;
        int[] array;
        if (rand < 1000)
        {
            array = teamId1;
        }
        else if (rand < 1300)
        {
            array = teamId2;
        }
        else
        {
            array = teamId3;
        }

        // Ids already in list are skipped, so the result differs from every id the caller already
        // holds.
        for (int i = 0; i < array.Length; i++)
        {
            if (!isSameId(array[i], list))
            {
                teamList.Add(array[i]);
            }
        }
        // The caller's list must leave at least one id of the chosen group; an empty teamList
        // makes the modulo divide by zero and throw.
        id = teamList[r.Next() % teamList.Count];
        return id;
    }

    public int getTwoRandomId(List<int> list)
    {
        List<int> teamList = new List<int>();
        int id = 96;//在全体命名中随机选
        // Same 1000/300/100 split as getTeamList, over the twoId groups.
        int rand = r.Next() % 1400;
        int[] array;
        if (rand < 1000)
        {
            array = twoId1;
        }
        else if (rand < 1300)
        {
            array = twoId2;
        }
        else
        {
            array = twoId3;
        }

        for (int i = 0; i < array.Length; i++)
        {
            if (!isSameId(array[i], list))
            {
                teamList.Add(array[i]);
            }
        }
        id = teamList[r.Next() % teamList.Count];
        return id;
    }

    /// <summary>
    /// Linear scan that returns true on the first equal entry.
    /// </summary>
    private bool isSameId(int myId, List<int> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (myId == list[i])
            {
                return true;
            }
        }
        return false;
    }

    public List<string> getRobotWarBuffer(Robot r)
    {
        // A null buffer list from the robot yields an empty result rather than null.
        List<Buffer> tmp = r.getWarBuffer();
        List<string> list = new List<string>();
        if (tmp != null)
        {
            for (int i = 0; i < tmp.Count; i++)
            {
                string oldStr = Localization.instance.Get(tmp[i].cont);
                // Example: values 150 and valuesXi 10 turn "<a>" into "15".
                string newStr = oldStr.Replace("<a>", ((float)tmp[i].values / dataList[tmp[i].id].valuesXi).ToString());
                list.Add(newStr);
            }
        }
        return list;
    }


    public Buffer getSameNameBuffer(string name)
    {
        if (!sameBufferMap.ContainsKey(name))
        {
            return null;
        }
        // Source 5, using the row's values field because isAllsameName is false.
        return addBuffer1(sameBufferMap[name], false, 0, 5);
    }
    public Buffer getSameTwoNameBuffer(string name)
    {
        if (!sameBufferMap.ContainsKey(name))
        {
            return null;
        }
        // Source 6, reading the buffer id from the second map.
        return addBuffer1(sameBuffer2Map[name], false, 0, 6);
    }

    public Buffer addBuffer(int id, bool isDefault, int values, int source)
    {
        Buffer b = new Buffer();
        b.id = dataList[id].id;
        b.type = (Buffer.BufferType)dataList[id].type;
        b.ifType = dataList[id].ifType;
        b.useType = dataList[id].useType;
        b.cont = dataList[id].cont;
        b.contType = dataList[id].conType;
        b.ifnum = dataList[id].ifnum;
        b.icon = dataList[id].icon;
        // isDefault true makes the caller's values override the row's.
        if (!isDefault)
        {
            b.values = dataList[id].values;
        }
        else
        {
            b.values = values;
        }
        b.bufferSourse = (byte)source;
        return b;
    }

    public Buffer addBuffer1(int id, bool isAllsameName, int values, int source)
    {
        Buffer b = new Buffer();
        b.id = dataList[id].id;
        b.type = (Buffer.BufferType)dataList[id].type;
        b.ifType = dataList[id].ifType;
        b.useType = dataList[id].useType;
        b.cont = dataList[id].cont;
        b.contType = dataList[id].conType;
        b.ifnum = dataList[id].ifnum;
        b.icon = dataList[id].icon;
        // isAllsameName true picks the row's values2 instead of values.
        if (!isAllsameName)
        {
            b.values = dataList[id].values;
        }
        else
        {
            b.values = dataList[id].values2;
        }
        b.bufferSourse = (byte)source;
        return b;
    }

    public string getBufferCont(Parts parts)
    {
        // Returns null when the part's first buffer id is negative or the part is a weapon, so
        // callers must check for null.
        if (parts.bufferId[0] < 0 || parts.type == Constant.PartsTYPE.WEAPON)
        {
            return null;
        }
        var data = dataList[(int)parts.bufferId[0]];
        float tmp = 0;
        // Example: bufferNum 150 and valuesXi 10 show 15.
        tmp = (float)parts.bufferNum / (float)data.valuesXi;
        string s = Localization.instance.Get(data.cont);
        return s.Replace("<a>", tmp.ToString());
    }

    public string getBufferCont1(Parts parts, int i, int id)
    {
        var data = dataList[id];
        string s = Localization.instance.Get(data.cont);
        if (parts.weaponBufferNum == null)
        {
            return s;
        }
        // The number from weaponBufferNum[i] goes in as it is, without division by valuesXi; a
        // null array returns the text with "<a>" still in it.
        return s.Replace("<a>", parts.weaponBufferNum[i].ToString());
    }

    public string getSameNameBufferCont(int id)
    {
        var data = dataList[id];
        float tmp = 0;
        // Uses the row's own values, not a part's number.
        tmp = (float)data.values / (float)data.valuesXi;
        string s = Localization.instance.Get(data.cont);
        return s.Replace("<a>", tmp.ToString());
    }
    /// <summary>
    /// 获取Buffer文本（当数值变大时，文本变色为绿色，用于笔记本右侧计算面板）
    /// </summary>
    /// <param name="parts">机体</param>
    /// <param name="bufferNum">当前buffer数值</param>
    /// <param name="oldNum">原数值</param>
    /// <returns></returns>
    public string getBufferContAndColorGreen(Parts parts,int bufferNum, int oldNum)
    {
        if (parts.bufferId[0] < 0 || parts.type == Constant.PartsTYPE.WEAPON)
        {
            return null;
        }
        var data = dataList[(int)parts.bufferId[0]];
        string s;
        float tmp = 0,tmp2=0;
        tmp = (float)parts.bufferNum / (float)data.valuesXi;
        // Example: parts.bufferNum 120, oldNum 100 and valuesXi 10 give tmp 12 and tmp2 2, shown
        // as "12(+2)" inside the [12f442] color tag.
        tmp2 = ((float)parts.bufferNum - (float)oldNum )/ (float)data.valuesXi;
        string tmp3 = "(+"+tmp2+")";
        // conType 0 returns the localized text without filling the placeholder.
        if (data.conType == 0)
        {
            s = Localization.instance.Get(data.cont);
        }
        else
        {
            s = Localization.instance.Get(data.cont);
            s = s.Replace("<a>", "[-][12f442]" + tmp + tmp3.ToString() + "[-]");
        }
        return s;
    }

    [Obsolete("如果只是用来取图标进行显示，改用getBufferIcon")]
    public int getBufferType(int id)
    {
        // Raw type code of the row at position id.
        return dataList[id].type;
    }

    public int getBufferIcon(int id)
    {
        return dataList[id].icon;
    }

    public string getSameNameBufferRobot(int id)
    {
        // Reverse lookup by linear scan; returns the first matching name in dictionary enumeration
        // order, or an empty string when no name maps to id.
        foreach (string s in sameBufferMap.Keys)
        {
            if (sameBufferMap[s] == id)
            {
                return s;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Logs one line per row with its id, type, ifType, useType, cont and values.
    /// </summary>
    public void debug()
    {
        for (int i = 0; i < dataList.Count; i++)
        {
            string s = string.Empty;
            s += "id:" + dataList[i].id;
            s += ":type:" + dataList[i].type;
            s += ":iftype:" + dataList[i].ifType;
            s += ":useType:" + dataList[i].useType;
            s += ":cont:" + dataList[i].cont;
            s += ":values:" + dataList[i].values;
            Debug.Log(s);
        }
    }
}
