/*
 * Holds one owned part (head, body, arm, leg, weapon, experience item or evolve material) with its
 * current stats, level, experience and evolve progress. It computes upgrade, evolve and sell
 * values from shared tables reached through Player.Instance. Stats are filled by
 * PartsDadaManage.addPartsGame1 and refreshed by updateLevel. The '_'-separated name supplies
 * actor, type and quality segments, and most quality lookups parse segment 2 of nameList, so
 * nameList must be set first. Many methods branch on Logic.isUnion, reading union exp and money
 * and scaling thresholds by Constant multipliers. getMaxUpLevel plans an upgrade and partUpdate
 * applies it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public class Parts
{
    public long gameId;
    public short id;//基础值
    public int evolveId;
    public int evolveExp;//进化经验

    public String name;//名称
    public String[] nameList;
    public int fraction;//战斗力
    public int atk;//攻击
    public int def;//防御
    public int hp;//血量
    public int crit;//暴击

    public int updateExp;//升级配件所需剩余经验
    public short[] bufferId;//buffer编号
    public int[] weaponBufferNum;//武器的buffer数值
    public int bufferNum;//增加的buffer值
    public int weaponAddNum;//武器额外增加的攻击力
    public int useExp;//作为经验道具使用时候的经验
    public byte rarity;//稀有度  默认为1级

    /// <summary>
    /// Added on top of the base rarity of 1 by getTotalRarity; raising it lifts maxLevel through
    /// initMaxLevel.
    /// </summary>
    public byte rarityAddNum;//稀有度附加
    public int[] weaponSkill;//武器技能
    public String txColor;//&颜色码

    public Constant.PartsTYPE type;//类型
    public short maxLevel;//最大等级
    public int version;//版本编号
    public int exp;//当前拥有的经验
    public int colorType;
    /// <summary>
    /// Evolve step count. For quality values 2 and 3 it indexes the quality table's per-step lists
    /// and sets the blend step in AddQualityNum; for SILVER and GOLD it adds 5 levels per step to
    /// the quality level cap.
    /// </summary>
    public int addQuality;//配件升品
    public short level = 1;//等级
    public int partsNum = 1;//数量
    public int tempPartsNum = 1;//零时数量

    /// <summary>
    /// Scratch fields. currentRobotLevel is overwritten by getSameLevelNum and isSameMaxLevel, and
    /// lossMony and xi by getSellPrice; each holds only the last call's value.
    /// </summary>
    private int currentRobotLevel;
    private int lossMony;
    private int xi;

    public Parts()
    {

    }

    public Color getColor()
    {
        return Player.Instance.colorDataManage.getColorData(colorType).color;
    }

    public String getColorName()
    {
        return Player.Instance.colorDataManage.getColorData(colorType).name;
    }

    /// <summary>
    /// Rarity counts from 1, so a rarityAddNum of 2 gives 3.
    /// </summary>
    public int getTotalRarity()
    {
        return 1 + rarityAddNum;
    }

    /// <summary>
    /// Level cap from the quality table. SILVER and GOLD gain 5 per addQuality step, so a table cap
    /// of 40 with addQuality 2 gives 50.
    /// </summary>
    public int getQualityMaxLvel()
    {
        int lm = Player.Instance.partsDadaManage.getQualityData(getQualityType()).maxLevel;
        if (getQualityType() == Constant.QualityTYPE.SILVER || getQualityType() == Constant.QualityTYPE.GOLD)
        {
            lm += addQuality * 5;
        }
        return lm;
    }

    /// <summary>
    /// Derives maxLevel in two stages: first rarity (a total of 1 uses Constant.oneLevelMax,
    /// otherwise total×10), then a clamp by quality. Example: a total rarity of 4 gives 40, and a
    /// quality cap of 30 brings it to 30.
    /// </summary>
    public void initMaxLevel()
    {
        int num = getTotalRarity();

        if (num == 1)
        {
            maxLevel = (short)Constant.oneLevelMax;
        }
        else
        {
            maxLevel = (short)(num * 10);
        }
        // nameList must exist before getActorQualityToInt parses its quality segment.
        if (nameList == null)
        {
            initNameList();
        }
        int typeNum = getActorQualityToInt();
        int lvm = 10;
        // Quality values of 5 and above, including experience items (5) and evolve materials (7),
        // keep the cap of 10.
        if (typeNum < 5)
        {
            lvm = getQualityMaxLvel();
        }

        // Quality value 0 is pinned to 10 regardless of rarity.
        if (typeNum == 0)
        {
            maxLevel = 10;
        }
        else
        {
            if (maxLevel > lvm)
            {
                maxLevel = (short)lvm;
            }
        }
    }

    /// <summary>
    /// Tests against the quality cap from getQualityMaxLvel rather than the maxLevel field set by
    /// initMaxLevel.
    /// </summary>
    public bool isMax()
    {
        int typeNum = getActorQualityToInt();
        int lvm = 10;
        lvm = getQualityMaxLvel();
        if (level >= lvm)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Rarity-based cap one rarity step ahead, before any quality clamp: a total rarity of 2 gives
    /// 30.
    /// </summary>
    public int getNextMaxLevel()
    {
        int num = getTotalRarity() + 1;
        if (num == 1)
        {
            return Constant.oneLevelMax;
        }
        else
        {
            return num * 10;
        }
    }

    public void addRarityAddNum()
    {
        // Called before the increment, so updateMaxLevel sees the part's old rarity and maxLevel.
        Player.Instance.moodGame.updateMaxLevel(this);
        rarityAddNum++;
        // Recomputes maxLevel for the new rarity.
        initMaxLevel();
        Player.Instance.taskManage.currentAddLogic(6,0, null);
    }

    /// <summary>
    /// Union counterpart of addRarityAddNum with the same ordering, but it reports no task
    /// progress.
    /// </summary>
    public void addRarityUnionAddNum()
    {
        Player.Instance.myunion.myUnion.unionMood.updateMaxLevel(this);
        rarityAddNum++;
        initMaxLevel();
    }

    public String getPersonName()
    {
        // Weapons take the type segment with its first 7 characters removed; that segment must
        // have at least 7 characters or Substring throws.
        if (type == Constant.PartsTYPE.WEAPON)
        {
            return getActorType().Substring(7);
        }
        else
        {
            return getActorName();
        }
    }

    public void addEvolveExp(int num)
    {
        this.evolveExp += num;
    }

    /// <summary>
    /// Consumes the evolve cost from evolveExp. Quality values 2 and 3 use the per-step list entry
    /// at addQuality, others use a flat cost, and union mode multiplies by Constant.UTevXi. Any
    /// excess stays for the next evolve, and the floor at 0 keeps the value from going negative.
    /// </summary>
    public void evolveSuccess()
    {
        QualityData qd = Player.Instance.partsDadaManage.getQualityData(getQualityType());
        int typeNum = getActorQualityToInt();
        if (typeNum >= 2 && typeNum <= 3)
        {
            if (Logic.isUnion == 0)
            {
                this.evolveExp -= qd.evolveExpList[addQuality];
            }
            else
            {
                this.evolveExp -= qd.evolveExpList[addQuality] * Constant.UTevXi;
            }
        }
        else
        {
            if (Logic.isUnion == 0)
            {
                this.evolveExp -= qd.evolveExp;
            }
            else
            {
                this.evolveExp -= qd.evolveExp * Constant.UTevXi;
            }
        }
        if (this.evolveExp < 0)
        {
            this.evolveExp = 0;
        }
    }

    /// <summary>
    /// Experience this part gives when consumed as evolve material. Evolve materials carry their
    /// own useExp; other parts take it from the quality table, per addQuality step for quality
    /// values 2 and 3.
    /// </summary>
    public int getUseEvolveExp()
    {
        if (type == Constant.PartsTYPE.SAMEPART)
        {
            return this.useExp;
        }
        else
        {
            QualityData qd = Player.Instance.partsDadaManage.getQualityData(getQualityType());
            int typeNum = getActorQualityToInt();
            if (typeNum >= 2 && typeNum <= 3)
            {
                return qd.useEvolveExpList[addQuality];
            }
            else
            {
                return qd.useEvolveExp;
            }
        }
    }

    /// <summary>
    /// Uses the same threshold as getEvolveExp but checks isUnion against 0 and 1 explicitly, so
    /// any other value returns false.
    /// </summary>
    public bool isEvolveOk()
    {
        QualityData qd = Player.Instance.partsDadaManage.getQualityData(getQualityType());
        int typeNum = getActorQualityToInt();
        if (typeNum >= 2 && typeNum <= 3)
        {
            if ((Logic.isUnion == 0 && this.evolveExp >= qd.evolveExpList[addQuality]) || (Logic.isUnion == 1 && this.evolveExp >= qd.evolveExpList[addQuality] * Constant.UTevXi))
            {
                return true;
            }
        }
        else
        {
            if ((Logic.isUnion == 0 && this.evolveExp >= qd.evolveExp) || (Logic.isUnion == 1 && this.evolveExp >= qd.evolveExp * Constant.UTevXi))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Coin cost of the next evolve, chosen like getEvolveExp but scaled by Constant.UTevMoneyXi in
    /// union mode.
    /// </summary>
    public int getEvolveMoney()
    {
        QualityData qd = Player.Instance.partsDadaManage.getQualityData(getQualityType());
        int typeNum = getActorQualityToInt();
        if (typeNum >= 2 && typeNum <= 3)
        {
            if (Logic.isUnion == 0)
            {
                return qd.evolveMoneyList[addQuality];
            }
            else
            {
                return qd.evolveMoneyList[addQuality] * Constant.UTevMoneyXi;
            }
        }
        else
        {
            if (Logic.isUnion == 0)
            {
                return qd.evolveMoney;
            }
            else
            {
                return qd.evolveMoney * Constant.UTevMoneyXi;
            }
        }
    }

    /// <summary>
    /// Evolve experience needed for the next step: the value isEvolveOk compares against and
    /// evolveSuccess subtracts.
    /// </summary>
    public int getEvolveExp()
    {
        QualityData qd = Player.Instance.partsDadaManage.getQualityData(getQualityType());
        int typeNum = getActorQualityToInt();
        if (typeNum >= 2 && typeNum <= 3)
        {
            if (Logic.isUnion == 0)
            {
                return qd.evolveExpList[addQuality];
            }
            else
            {
                return qd.evolveExpList[addQuality] * Constant.UTevXi;
            }
        }
        else
        {
            if (Logic.isUnion == 0)
            {
                return qd.evolveExp;
            }
            else
            {
                return qd.evolveExp * Constant.UTevXi;
            }
        }
    }

    /// <summary>
    /// Lists codes for the stats this part has: 1 attack, 2 defense, 3 hp, 4 crit, and 10 for a
    /// non-weapon with a buffer. For example, a non-weapon with only attack and hp gives [1, 3].
    /// </summary>
    public List<int> getData()
    {

        List<int> list = new List<int>();

        if (atk != 0)
        {
            list.Add(1);
        }
        if (def != 0)
        {
            list.Add(2);
        }
        if (hp != 0)
        {
            list.Add(3);
        }
        if (crit != 0)
        {
            list.Add(4);
        }


        // bufferId comes from PartsData.bufferIdData, where -1 in slot 0 marks no buffer.
        if (type != Constant.PartsTYPE.WEAPON && bufferId[0] != -1)
        {
            list.Add(10);
        }
        return list;
    }

    /// <summary>
    /// Single code 100, the value getSameLevelNum treats as the fraction comparison.
    /// </summary>
    public List<int> getDataFration()
    {
        List<int> list = new List<int>();
        list.Add(100);
        return list;
    }

    public bool isDefaultColor()
    {
        return colorType == 0;
    }

	/// <summary>
	/// Experience still needed to reach the next level: updateExp 100 with exp 30 gives 70. In
	/// union mode the threshold is scaled by Constant.UExpXi.
	/// </summary>
	public int getUpExpLevelOne()
	{
        if (Logic.isUnion == 0)
        {
            return updateExp - exp;
        }
        else
        {
            return (updateExp * Constant.UExpXi) - exp;
        }
	}

	/// <summary>
	/// Plans the highest level reachable with the current player or union experience and money. It
	/// stops at maxLevel, at Player.Instance.levelHome, or when either resource runs short. It
	/// returns the target level with the total exp and money spent and leaves this part unchanged;
	/// partUpdate applies the plan.
	/// </summary>
	public UpPartData getMaxUpLevel()
	{
		UpPartData up = new UpPartData();
		up.level = this.level;
		// Already at maxLevel: the result keeps the current level, so nothing is upgraded.
		if(this.level>=this.maxLevel)
		{
			return up;
		}

        int expd = 0;
        long mmd = 0;
        int moneyd = 0;
        Parts np = null;
        if (Logic.isUnion == 0)
        {
            expd = Player.Instance.exp;
            mmd = Player.Instance.money;
        }
        else
        {
            expd = Player.Instance.myunion.myUnion.exp;
            mmd = Player.Instance.myunion.myUnion.money;
        }
        

		// The first step uses this part's own stored exp, so only the remainder to the next level
		// is charged.
		moneyd = getExpMoney(getUpExpLevelOne());
        if (expd < getUpExpLevelOne() || mmd < moneyd)
		{
			return up;
		}

		// A step happens only while the current level is below levelHome, so planned levels never
		// go past it.
		if(up.level>=Player.Instance.levelHome)
        {
            return up;
        }
		expd-=getUpExpLevelOne();
		mmd-=moneyd;
		up.level = this.level+1;
		up.exp+=getUpExpLevelOne();
		up.money+=moneyd; 
		// Later steps use a fresh copy at the next level with no stored exp, so each costs that
		// level's full threshold. The copy is built with addQuality 0 and no buffer values.
		np = Player.Instance.partsDadaManage.addPartsGame1((int)(this.type),this.id,(short)(this.level+1),0,null);

		moneyd = np.getExpMoney(np.getUpExpLevelOne());
        // Each pass charges one more level, then refreshes the copy's stats and threshold through
        // updateLevel so the next cost reads the new level.
        while (np.level < this.maxLevel && expd >= np.getUpExpLevelOne() && mmd >= moneyd)
		{
			
			if(up.level>=Player.Instance.levelHome)
            {
                return up;
            }
			expd-=np.getUpExpLevelOne();
			mmd-=moneyd;
			up.exp+=np.getUpExpLevelOne();
			up.money+=moneyd;
			np.level+=1;
			up.level = np.level;
            Player.Instance.partsDadaManage.updateLevel(np);
            moneyd = np.getExpMoney(np.getUpExpLevelOne());

		} 
		return up;
	}
	 /*
	 设置升级所需要的值
	*/
	public void partUpdate(int  addLevel,int uexp,int umoney)
	{
		// Applies a plan from getMaxUpLevel. Stored exp is reset, not carried over, and
		// updateLevel runs after the level change so stats and updateExp match the new level. The
		// spent money and exp are then deducted from the player, which also updates achievement
		// and task progress, or from the union.
		exp = 0;
		level+=(short)addLevel; 
		PartsDadaManage pd = Player.Instance.partsDadaManage;
		pd.updateLevel(this);
        if (Logic.isUnion == 0)
        {
            Player.Instance.addMoney(-umoney);
            Player.Instance.addExp(-uexp);
            Player.Instance.achieveGame.achieveNum.addPartsMaxLevel(getActorQualityToInt(), this.level);
            Player.Instance.taskManage.accumAddLogic(4, level , null);
        }
        else
        {
            Player.Instance.myunion.myUnion.addMoney(-umoney);
            Player.Instance.myunion.myUnion.addExp(-uexp);
        }
	}
	//根据经验计算升级到这个等级，这等级所需的花费
	public int getExpMoney(int num)
	{
		// Sums the per-level coin cost of turning exp plus num into levels. The first threshold is
		// this part's updateExp (scaled by Constant.UExpXi in union mode), and later ones come
		// from getNextUpdate. Each level costs upMoneyList for this quality at level-1, and union
		// results are tripled. Example: level 5, exp 30, updateExp 100 and num 70 give one level
		// at getMoney(4) and leave 0 exp.
		int money=0;
        int lexp = exp + num;
		
		int lev =level;
		int uexp = updateExp;
        if (Logic.isUnion == 1)
        {
            uexp = updateExp * Constant.UExpXi;
        }
        int mtype = getActorQualityToInt();
        //기본 소모 금액
		PartsDadaManage pd = Player.Instance.partsDadaManage;

		// This first step is not checked against maxLevel; the loop below is.
		if(lexp>=uexp)
		{
            money += Player.Instance.upMoneyList[mtype].getMoney(lev - 1);

			lev+=1;
			lexp-=uexp; 
			uexp = pd.getNextUpdate(id,(int)type,lev);
		}
        while (lexp >= uexp && lev < maxLevel)
        {
            if (lev < maxLevel)
            {
                money += Player.Instance.upMoneyList[mtype].getMoney(lev - 1);
                lev += 1;
                lexp -= uexp;
                uexp = pd.getNextUpdate(id, (int)type, lev);
            }
        }

        if (Logic.isUnion == 1)
        {
            return money * 3;
        }
		return money;
	}

    /**
     * 初始化名称列表
     * */
    public void initNameList()
    {
        // Splits name on '_'. Segment 0 is the actor name, 1 the type and 2 the quality that
        // getActorQualityToInt parses; getWeaponEffect reads further segments.
        nameList = name.Split('_');
    }

    /// <summary>
    /// This and the next two getters fill nameList on first use if initNameList has not run.
    /// </summary>
    public String getActorName()
    {
        if (nameList == null)
        {
            nameList = name.Split('_');
        }
        return nameList[0];
    }

    public String getActorType()
    {
        if (nameList == null)
        {
            nameList = name.Split('_');
        }
        return nameList[1];
    }

    public String getActorQuality()
    {
        if (nameList == null)
        {
            nameList = name.Split('_');
        }
        return nameList[2];
    }

    /// <summary>
    /// Wraps the type segment in underscores, e.g. _b_ for a name a_b_c. It relies on nameList
    /// already being filled.
    /// </summary>
    public String getActorTypeBuilder()
    {
        StringBuilder sb=new StringBuilder();
        sb.Append("_");
        sb.Append(nameList[1]);
        sb.Append("_");
        return sb.ToString();
    }

    public String getWeaponEffect(int num)
    {
        return nameList[num];
    }

    /// <summary>
    /// Builds the localized display name. Experience items use the type segment plus id as the key,
    /// and evolve materials the actor segment. Other parts join quality, actor and type with
    /// spaces, and weapons join quality and type. Both language branches build the same strings.
    /// </summary>
    public String getPartsName()
    {
        if (Localization.instance.currentLanguage.Equals("Chinese"))
        {
            if (type == Constant.PartsTYPE.EXP)
            {
                return Localization.instance.Get(nameList[1] +id);
            }
            if (type == Constant.PartsTYPE.SAMEPART)
            {
                return Localization.instance.Get(nameList[0]);
            }
            if (type != Constant.PartsTYPE.WEAPON)
            {
                return Localization.instance.Get(nameList[2]) +" "+Localization.instance.Get(nameList[0]) +" "+ Localization.instance.Get(nameList[1]);
            }
            else
            {
                return Localization.instance.Get(nameList[2]) + " " + Localization.instance.Get(nameList[1]);
            }
        }
        else
        {
            if (type == Constant.PartsTYPE.EXP)
            {
                return Localization.instance.Get(nameList[1] + id);
            }
            if (type == Constant.PartsTYPE.SAMEPART)
            {
                return Localization.instance.Get(nameList[0]);
            }
            
            if (type != Constant.PartsTYPE.WEAPON)
            {
                return Localization.instance.Get(nameList[2])+" " + Localization.instance.Get(nameList[0]) + " " + Localization.instance.Get(nameList[1]);
            }
            else
            {
                return Localization.instance.Get(nameList[2]) + " " + Localization.instance.Get(nameList[1]);
            }
        }
    }

    /// <summary>
    /// Experience items map to 5 and evolve materials to 7 without parsing. Other parts parse the
    /// quality segment case-insensitively, and Enum.Parse throws if it is not a QualityTYPE name.
    /// </summary>
    public int getActorQualityToInt()
    {
        if (type == Constant.PartsTYPE.EXP)
        {
            return 5;
        }
        if (type == Constant.PartsTYPE.SAMEPART)
        {
            return 7;
        }
        Constant.QualityTYPE t = (Constant.QualityTYPE)((int)Enum.Parse(typeof(Constant.QualityTYPE), nameList[2], true));
        return (int)t;
    }

    /// <summary>
    /// Experience items map to OTHER; evolve materials, unlike in getActorQualityToInt, parse their
    /// name. The result indexes the quality table in getQualityData.
    /// </summary>
    public Constant.QualityTYPE getQualityType()
    {
        if (type == Constant.PartsTYPE.EXP)
        {
            return Constant.QualityTYPE.OTHER;
        }
        Constant.QualityTYPE t = (Constant.QualityTYPE)((int)Enum.Parse(typeof(Constant.QualityTYPE), nameList[2], true));
        return t;
    }

    public int getTypeToInt()
    {
        return (int)type;
    }

    /// <summary>
    /// An id of -1 removes the part currently at index through partsPlayer and returns newParts
    /// without changing the list; otherwise newParts replaces that slot.
    /// </summary>
    public static Parts setParts(List<Parts> list, int index, Parts newParts)
    {
        if (newParts.id == -1)
        {
            Player.Instance.partsPlayer.removeParts(list[index].type, list[index]);
            return newParts;
        }
        list[index] = null;
        list[index] = newParts;

        return list[index];
    }

    public void debug()
    {
        // Assumes bufferId is set, as addLogic does from the table row.
        String s = "id:" + id + ":name:" + name + ":fraction:" + fraction + ":atk:" + atk + ":def:" + def + ":hp:" + hp + ":crit:" + crit + ":UpdateExp:" + updateExp +":bufferId:"+bufferId[0] + ":bufferNum:" + bufferNum + ":weaponAddNum:" + weaponAddNum + ":type:" + ((int)type) + ":level:" + level + ":exp:" + exp + ":color:" + colorType;
        Debug.Log(s);
        if (this.weaponSkill != null)
        {
            for (int a = 0; a < weaponSkill.Length; a++)
            {
                Debug.Log("weaponSkill" + a + ":" + weaponSkill[a]);
            }
        }
    }

    public String getFullName()
    {
        return name + "_" + getColorName();
    }

    public String getWeaponTypeString
    {
        get
        {
            // Parses segment 0 as a WeaponTYPE name and uses its value as an index into
            // Constant.weaponTypeNames.
            Constant.WeaponTYPE t = (Constant.WeaponTYPE)((int)Enum.Parse(typeof(Constant.WeaponTYPE), nameList[0], true));
            return Constant.weaponTypeNames[(int)t];
        }
    }

    /**
     * 获得增加的面板值和当前机器人对应的值
     * */
    public int getSameLevelNum(int propertyType)
    {
        // Stat gain of this part over the equipped part of the same type on the selected robot, as
        // if this part were at the equipped part's level. propertyType 0 to 3 selects attack,
        // defense, hp and crit, and 100 selects fraction. Experience items, evolve materials,
        // stats this part lacks and other codes give 0.
        if (type == Constant.PartsTYPE.EXP || type == Constant.PartsTYPE.SAMEPART)
        {
            return 0;
        }
        Parts part = Player.Instance.robotPlayer.selectRobot.getParts(type);
        currentRobotLevel = part.level;

   
        // The temporary copy keeps this part's addQuality so blended stats are compared. Example:
        // copy attack 65 against equipped attack 50 returns 15.
        Parts tempP = Player.Instance.partsDadaManage.addPartsGame1((int)type, id, (short)currentRobotLevel, this.addQuality,null);
      
        if (propertyType == 0)
        {
            if (atk == 0)
            {
                return 0;
            }
            return tempP.atk - part.atk;
        }
        else if (propertyType == 1)
        {
            if (def == 0)
            {
                return 0;
            }
            return tempP.def - part.def;
        }
        else if (propertyType == 2)
        {
            if (hp == 0)
            {
                return 0;
            }
            return tempP.hp - part.hp;
        }
        else if (propertyType == 3)
        {
            if (crit == 0)
            {
                return 0;
            }
            return tempP.crit - part.crit;
        }
        else if (propertyType == 100)
        {
            // Union mode compares values from chargeData.getFillFra instead of the raw fraction.
            if (Logic.isUnion == 1)
            {
                return Player.Instance.chargeData.getFillFra(tempP) - Player.Instance.chargeData.getFillFra(part);
            }
            else
            {
                return tempP.fraction - part.fraction;
            }
        }
        return 0;
    }

    public bool isSameMaxLevel()
    {

        // True when this part's maxLevel is below the level of the equipped part of the same type.
        currentRobotLevel = Player.Instance.robotPlayer.selectRobot.getParts(type).level;
        if (maxLevel < currentRobotLevel)
        {
            return true;
        }
        return false;
    }

    public int getSellPrice()
    {
        // Experience items always sell for 1; other parts use the sell table for their quality at
        // level-1.
        if (type == Constant.PartsTYPE.EXP)
        {
            lossMony = 1;
        }
        else
        {
            xi = getActorQualityToInt();
            PartsDadaManage partsDadaManage = Player.Instance.partsDadaManage;
            lossMony = Player.Instance.upMoneyList[xi].getSellMoney(level - 1);
        }
        return lossMony;

    }

    public int getUpdateRmb()
    {
        int mtype = getActorQualityToInt();

        // Value read from upMoneyList for this quality at index level-1.
        return Player.Instance.upMoneyList[mtype].getUpdateRmb(level - 1);
    }

    /// <summary>
    /// Moves each stat toward the evolved form np: a quarter of the gap for addQuality 1, half for
    /// 2, nothing otherwise. Integer division truncates, so fraction 100 against 180 becomes 120 at
    /// step 1 and 140 at step 2.
    /// </summary>
    private void AddQualityNum(Parts np )
    {
        if (addQuality == 1)
        {
            this.fraction += (np.fraction - this.fraction) / 4;
            this.atk += (np.atk - this.atk) / 4;
            this.def += (np.def - this.def) / 4;
            this.crit += (np.crit - this.crit) / 4;
            this.hp += (np.hp - this.hp) / 4;
        }
        else if(addQuality == 2)
        {
            this.fraction += (np.fraction - this.fraction) / 2;
            this.atk += (np.atk - this.atk) / 2;
            this.def += (np.def - this.def) / 2;
            this.crit += (np.crit - this.crit) / 2;
            this.hp += (np.hp - this.hp) / 2;
        }
    }

    /// <summary>
    /// Blends only for quality values 2 and 3 with addQuality above 0. Callers must set this part's
    /// base stats first, since the blend starts from them.
    /// </summary>
    public void initAddQuality()
    {
        if (this.addQuality > 0)
        {
            int typeNum = getActorQualityToInt();
            if (typeNum >= 2 && typeNum <= 3)
            {
                // The evolved form is built with addQuality 0, so its own initAddQuality does not
                // blend and the call does not recurse.
                Parts ntemp = Player.Instance.partsDadaManage.addPartsGame1((int)type, evolveId, this.level, 0, null);
                AddQualityNum(ntemp);
            }
        }
    }


    /// <summary>
    /// Source label for the part: a getNameId result of 0 gives an empty string, ids below 10 a
    /// localized sourceText key, and larger ids the point's name prefixed by the localized ev1
    /// text.
    /// </summary>
    public String GetSourceText()
    {
        // This local id hides the field id.
        int id = Player.Instance.bufferDataManage.getNameId(getPersonName());
        string s="";
        if(id==0)
        {
            return string.Empty;
        }
        if(id<10)
        {
            
            return Localization.instance.Get("sourceText" + id);
        }
        s = Player.Instance.pointManage.getPointData(id).getName();
        
        return Localization.instance.Get("ev1") + " " + s;
    }
}
