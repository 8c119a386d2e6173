/*
 * Models a robot built from one part per slot plus socketed bergs, and works out its stats.
 * initData clears the buffer lists and sums the parts' stats, collecting buffers from each part's
 * buffer ids. It then applies the same-person-name and same-actor-name bonuses, adds berg values,
 * folds base buffers into atk/def/hp/crit and sets warHp. For the -1000 player id,
 * initUnionRobotData then replaces fraction, atk and hp with values from
 * Player.Instance.chargeData. Empty slots hold placeholder parts whose id is -1, and most checks
 * treat id -1 as empty. Bergs and parts taken off the robot are handed back to
 * Player.Instance.bergGame and partsPlayer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/**
 * 机器人类，也是机体类
 */
public class Robot
{
        /// <summary>
        /// Compared with -1000 in initUnionRobotData and setTwoSameNameBuffer; that value switches
        /// stats to charge data and skips the two-name buffers.
        /// </summary>
        public long playerId;
	// 编号
	public int id;
        public string bossName = "dedault";
        public int scale = 100;

	// 部件Map
	private Dictionary<Constant.PartsTYPE, Parts> partsMap = new Dictionary<Constant.PartsTYPE, Parts> ();

	/// <summary>
	/// Set only by parsing the weapon part's actor name, in initWeaponType or initData; until then
	/// it holds the enum's default value.
	/// </summary>
	private Constant.WeaponTYPE weaponType;

	// 战斗力
	private int fraction;

	// 攻击
	private int atk;

	// 防御
	private int def;

	// 血量
	private int hp;

	private int crit;
        /// <summary>
        /// Bonus added on top of the base value by Atk; nothing in this class writes it, so it
        /// stays 0 unless set from outside.
        /// </summary>
        public int atkAdd;

        public int defAdd;

        public int hpAdd;

        public int critAdd;

        public BossData bossData;

	// 基础Buffer
	private List<Buffer> baseBufferList = new List<Buffer> ();

	// 常规Buffer
	private List<Buffer> bufferList = new List<Buffer> ();

	// 组队Buffer战斗
	private List<Buffer> teamBufferList = new List<Buffer> ();

        /// <summary>
        /// Reset to base hp (without hpAdd) by initWarHp, initBaseData and initData.
        /// </summary>
        public int warHp;

        /// <summary>
        /// Rebuilt from scratch on every setTwoSameNameBuffer call.
        /// </summary>
        private List<Buffer> twoBufferList = new List<Buffer>();

        /// <summary>
        /// Stays white unless the weapon part carries a txColor string.
        /// </summary>
        public Color wqTxColor = Color.white;

        public Robot()
        {
        }

        public Constant.WeaponTYPE WeaponType
        {
            get
            {
                return weaponType;
            }
        }

        /// <summary>
        /// SPEAR maps to 1, SHIELD to 3, HEAVY to 0 and GUN to 4; any other weapon type, including
        /// the default before parsing, gives 2.
        /// </summary>
        public int getSkill()
        {
            if (weaponType==Constant.WeaponTYPE.SPEAR)
            {
                return 1;
            }else if(weaponType==Constant.WeaponTYPE.SHIELD){
                return 3;
            }
            else if (weaponType == Constant.WeaponTYPE.HEAVY)
            {
                return 0;
            }
            else if (weaponType == Constant.WeaponTYPE.GUN)
            {
                return 4;
            }
            return 2;
        }

        /// <summary>
        /// txColor is read as "r|g|b" with 0–255 channels, so "255|128|0" becomes (1, 0.502, 0); it
        /// needs at least three entries, and with no weapon or no txColor the previous colour is
        /// kept.
        /// </summary>
        private void initWqtxColor()
        {
            if(partsMap.ContainsKey(Constant.PartsTYPE.WEAPON)){
                string txColor = partsMap[Constant.PartsTYPE.WEAPON].txColor;
                if(txColor!=null){
                    int[] txColors = GameTool.SplitString(txColor,'|');
                    wqTxColor = new Color(txColors[0]/255f,txColors[1]/255f,txColors[2]/255f);
                }
            }
        }

        /// <summary>
        /// Enum.Parse ignores case but throws when the name matches no WeaponTYPE; there is no
        /// catch here, so callers either catch it (initUnionRobotData) or let it propagate.
        /// </summary>
        public void initWeaponType()
        {
            if (partsMap.ContainsKey(Constant.PartsTYPE.WEAPON))
            {
                string mn=partsMap[Constant.PartsTYPE.WEAPON].getActorName();
                weaponType = (Constant.WeaponTYPE)System.Enum.Parse(typeof(Constant.WeaponTYPE), mn,true);
            }
        }

        public string weaponTypeString
        {
            get
            {
                // Indexes weaponTypeNames by the enum's integer value, so the array order must
                // follow WeaponTYPE.
                return Constant.weaponTypeNames[(int)this.weaponType];
            }
        }

        public int Fraction
        {
            get
            {
                return this.fraction;
            }
            set
            {
                fraction = value;
            }
        }

        /// <summary>
        /// Effective stat is base plus bonus; the Base* properties below expose the base part
        /// alone.
        /// </summary>
        public int Atk
	    {
		    get
		    {
			    return this.atk+this.atkAdd;
		    }
	    }
	 
	    public int Def
	    {
		    get
		    {
			    return this.def+this.defAdd;
		    }
	    }
	 
	    public int Hp
        {
		    get
		    {
			    return this.hp+this.hpAdd;
		    }
	    }
	 
	    public int Crit
	    {
		    get
		    {
			    return this.crit+this.critAdd;
		    }
	    }

        public int BaseAtk
        {
            get
            {
                return this.atk;
            }
        }

        public int BaseDef
        {
            get
            {
                return this.def;
            }
        }

        public int BaseHp
        {
            get
            {
                return this.hp;
            }
        }

        public int BaseCrit
        {
            get
            {
                return this.crit;
            }
        }

        public List<string> nameL = new List<string>();

        public List<Buffer> warBufferList;
        /// <summary>
        /// Keeps the caller's list reference, so later changes to that list show through
        /// getWarBuffer.
        /// </summary>
        public void addWarBuffer(List<Buffer> buffList)
        {
            warBufferList = null;
            warBufferList = buffList;
        }

        public List<Buffer> getWarBuffer()
        {
            return warBufferList;
        }

        public void initWarHp()
        {
            warHp = hp;
        }

        /// <summary>
        /// Sets base stats directly instead of from parts and resets warHp to the new hp; a later
        /// initData overwrites them with part sums.
        /// </summary>
        public void initBaseData(int myAtk, int myDef, int myHp, int myCrit, int myScale)
        {
            this.atk = myAtk;
            this.def = myDef;
            this.hp = myHp;
            this.crit = myCrit;
            this.scale = myScale;
            warHp = hp;
        }

        public List<Buffer> getTeamBufferList()
        {
            return teamBufferList;
        }

        public List<Buffer> getTwoBuffer()
        {
            return twoBufferList;
        }

        public List<Buffer> getBufferList()
        {
            return bufferList;
        }

        /// <summary>
        /// Replaces any part already in the slot, so a slot never holds two parts.
        /// </summary>
        public void addParts(Constant.PartsTYPE type, Parts parts)
        {
            if (!partsMap.ContainsKey(type))
            {
                partsMap.Add(type, parts);
            }
            else
            {
                partsMap.Remove(type);
                partsMap.Add(type, parts);
            }
        }

        /// <summary>
        /// Returns null only when the slot is absent; placeholder parts with id -1 are still
        /// returned.
        /// </summary>
        public Parts getParts(Constant.PartsTYPE type)
        {
            if (partsMap.ContainsKey(type))
            {
                return partsMap[type];
            }
            return null;
        }

        public Dictionary<Constant.PartsTYPE, Parts> getPartsMap()
        {
            return partsMap;
        }

        /// <summary>
        /// Only acts for playerId -1000, and overwrites fraction, atk and hp with chargeData totals
        /// at unionEnergy; def and crit keep the values initData computed. MyUnion.error records
        /// how far it got: "(start)", a null marker, "(ok1)", then "(ok2N)" with the weapon index.
        /// </summary>
        public void initUnionRobotData()
        {
            if (playerId == -1000L)
            {
                MyUnion.error = "(start)";
                if (partsMap == null)
                {
                    MyUnion.error = "(nullMap)";
                }
                else if (Player.Instance.chargeData == null)
                {
                    MyUnion.error = "(chargeNull)";
                }
                else if (Player.Instance.chargeData.weaponXi == null)
                {
                    MyUnion.error = "(wqNull)";
                }

                // The null checks above only record a marker; this loop still runs afterwards.
                fraction = 0;
                atk = 0;
                hp = 0;
                foreach (Parts parts in partsMap.Values)
                {
                    fraction += Player.Instance.chargeData.getFra(parts, unionEnergy);
                    atk += Player.Instance.chargeData.getAtk(parts, unionEnergy);
                    hp += Player.Instance.chargeData.getHp(parts, unionEnergy);
                }

                MyUnion.error = "(ok1)";
                float temp = 0;
                try
                {
                    initWeaponType();
                    int wq = (int)weaponType;
                    MyUnion.error = "(ok2" + wq + ")";
                    // weaponXi is indexed by the enum value minus one, so value 1 uses the first
                    // multiplier; hp 1000 with multiplier 1.2 becomes 1200.
                    temp = hp * Player.Instance.chargeData.weaponXi[wq - 1];
                    hp = Mathf.RoundToInt(temp);
                }
                catch (System.Exception)
                {
                    // On a parse failure or an out-of-range index, hp keeps the unscaled
                    // charge-data sum.
                    Debug.LogError("weaponerroreeroe");
                }
            }
        }

	    public void initData(int type = 0)
	    {
            // Order matters below: the same-quality percentage scales only the part sums, bergs
            // are added after it, and base buffers apply after both.
            BufferDataManage bufferDataManage = Player.Instance.bufferDataManage;

		    // Clearing first keeps repeated initData calls from stacking the same buffers twice.
		    baseBufferList.Clear ();
		    bufferList.Clear ();
		    teamBufferList.Clear ();

		    fraction = 0;
		    atk = 0;
		    def = 0;
		    hp = 0;
		    crit = 0;
            initWqtxColor();
		    foreach (Parts parts in partsMap.Values)
		    {
                fraction += parts.fraction;
                atk += parts.atk;
                def += parts.def;
                hp += parts.hp;
                crit += parts.crit;

			    // An id of -1 means no buffer; placeholder parts carry { -1 }, so they add none.
			    for (int i = 0; i < parts.bufferId.Length; i++)
                {
                    if(parts.bufferId[i]>-1){
   
                        Buffer buffer = null;
                        // Non-weapon parts use one bufferNum for every id; the weapon uses
                        // weaponBufferNum per index, falling back to 0 when that array is null or
                        // shorter.
                        if(parts.type!=Constant.PartsTYPE.WEAPON){
                           buffer = bufferDataManage.addBuffer (parts.bufferId[i], true,parts.bufferNum, parts.getTypeToInt());
                        }else{


                            if(parts.weaponBufferNum!=null){
                                if(i<parts.weaponBufferNum.Length){
                                    buffer = bufferDataManage.addBuffer(parts.bufferId[i],true,parts.weaponBufferNum[i], parts.getTypeToInt());
                                }else{
                                    buffer = bufferDataManage.addBuffer(parts.bufferId[i], true, 0, parts.getTypeToInt());
                                }
                            }else{
                                buffer = bufferDataManage.addBuffer(parts.bufferId[i], true, 0, parts.getTypeToInt());
                            }

                        }
          
                        // useType 0 buffers go to the base list and are folded into stats below;
                        // other buffers stay in bufferList. Each is kept only if isBuffer(this)
                        // accepts it.
                        if (buffer.useType == 0)
                        {
                            if(buffer.isBuffer(this)){
                            baseBufferList.Add(buffer);
                            }
                        }
                        else
                        {
                            if (buffer.isBuffer(this))
                            {
                                bufferList.Add(buffer);
                            }
                        }
                    }
			    }
          
		    }


            // Integer division truncates before the +1. With sameQualityNum 10, atk 200 gives
            // 200*110/100+1 = 221, and fraction 500 gets twice the percent: 500*120/100+1 = 601.
            if (isSameQuality())
            {
                QualityData qualityData = Player.Instance.partsDadaManage.getQualityData(partsMap[Constant.PartsTYPE.WEAPON].getQualityType());
                atk = atk * (100 + qualityData.sameQualityNum) / 100+1;
                def = def * (100 + qualityData.sameQualityNum) / 100+1;
                hp = hp * (100 + qualityData.sameQualityNum) / 100+1;
                crit = crit * (100 + qualityData.sameQualityNum) / 100+1;

                fraction = fraction * (100 + (qualityData.sameQualityNum * 2)) / 100+1;
            }

            // Berg values go in after the quality scaling, so they are not multiplied by it.
            initBergNum();

            // If parsing fails the error is logged and the previous weaponType is kept.
            if (partsMap.ContainsKey(Constant.PartsTYPE.WEAPON))
            {
                string mn = partsMap[Constant.PartsTYPE.WEAPON].getActorName();
                try
                {
                    weaponType = (Constant.WeaponTYPE)System.Enum.Parse(typeof(Constant.WeaponTYPE), mn, true);
                }
                catch (System.Exception)
                {
                    Debug.Log("error:weaponType");
                }
            }

            // Fraction 601 becomes 601*110/100+5 = 666.
            if (isSameName())
            {
                string actorName=partsMap[Constant.PartsTYPE.HEAD].getActorName();
                Buffer buffer = bufferDataManage.getSameNameBuffer(actorName);
                if(buffer!=null){
                    teamBufferList.Add(buffer);
                }
                fraction = fraction * (100 + 10) / 100 + 5;//战斗力增加10%
		    }

            setTwoSameNameBuffer();

            //buffer 结算数值

            for (int i = 0; i < baseBufferList.Count; i++)
            {
                // Types 1–3 add flat values; type 4 is per-mille, so crit 50 with values 200
                // becomes 50*1200/1000+1 = 61.
                if((int)baseBufferList[i].type == 1)
                {
                    atk += baseBufferList[i].values; 
                }else if ((int)baseBufferList[i].type == 2)
                {
                    def +=baseBufferList[i].values;
                }
                else if ((int)baseBufferList[i].type == 3)
                {
                   hp +=baseBufferList[i].values;
                }
                else if ((int)baseBufferList[i].type == 4)
                {
                    crit = crit * (1000 + baseBufferList[i].values) / 1000 + 1;
                }
            }

            // warHp takes hp before initUnionRobotData, so for the -1000 robot it keeps the
            // part-based hp rather than the charge-data hp.
            warHp = hp;
            initUnionRobotData();
        }

        public Constant.QualityTYPE getSameQuality()
        {
            
            // Needs a HEAD entry; getParts returns null without one and the call would throw.
            return getParts(Constant.PartsTYPE.HEAD).getQualityType();
        }

        /**
        * 判断是否同品质
        */
        public bool isSameQuality()
        {

            // Any missing slot or id -1 part rules the bonus out; after that, every part's person
            // name, weapon included, must equal the head's.
            if (isEmptyInRobot())
            {
                return false;
            }

            string actorName = null;


            actorName = getParts(Constant.PartsTYPE.HEAD).getPersonName();
            
            
            foreach (Parts parts in partsMap.Values)
            {
                if (!parts.getPersonName().Equals(actorName))
                {
                    return false;
                }
            }
            return true;
        }

        /**
         * 判断是否同名
         */
	    public bool isSameName(){

            // Only the four non-weapon slots are checked here; the weapon slot may be missing or
            // empty.
            if (isSameEmpty())
            {
                return false;
            }

		    string actorName = null;


            // The weapon is skipped in the comparison, so only the other four actor names must
            // match the head's.
            actorName = getParts(Constant.PartsTYPE.HEAD).getActorName();
		    
		    foreach (Parts parts in partsMap.Values){
			    if(parts.type!=Constant.PartsTYPE.WEAPON) {
				    if(!parts.getActorName().Equals(actorName))
				    {
					    return false;
				    }
			    }
		    }
		    return true;
	    }

        /**
         * 获取两个组队buffer
         */
        public void setTwoSameNameBuffer()
        {
            // Both lists are left empty when home level is below twoBufferNeedLevel, for the -1000
            // robot, or when all names match (that case gets the full team buffer instead).
            twoBufferList.Clear();
            nameL.Clear();

            if (Player.Instance.levelHome < Player.Instance.twoBufferNeedLevel)
            {
                return;
            }

            if (playerId == -1000L)
            {
                //充能机体数值没有组队加成
                return;
            }

            if (isSameName())
            {
                return;
            }

            nameL = new List<string>();

           


            Dictionary<string, int> twoNameMap = new Dictionary<string, int>();
            Dictionary<string, int> threeNameMap = new Dictionary<string, int>();

            // Casts 0..3 to PartsTYPE; any weapon part that falls in that range and any
            // placeholder (id -1) are skipped.
            for (int i = 0; i < 4;i++ )
            {
                Constant.PartsTYPE type = (Constant.PartsTYPE)i;
                Parts parts;
                
                if (partsMap.ContainsKey(type))
                {
                    parts = partsMap[type];
                }
                else
                {
                    parts = null;
                }

                if (parts != null)
                {
                    if (parts.type != Constant.PartsTYPE.WEAPON)
                    {
                        if (parts.id != -1)
                        {
                            // A name seen a second time is added to nameL once. Arm and leg "X",
                            // body "Y" and head "Z" give nameL {X}; three parts named "X" still
                            // give one entry.
                            if (twoNameMap.ContainsKey(parts.getActorName()))
                            {
                                if (isAdd(parts.getActorName(), nameL))
                                {
                                    nameL.Add(parts.getActorName());
                                }
                            }
                            else
                            {
                                twoNameMap.Add(parts.getActorName(), 1);
                            }
                        }
                    }
                }
            }

            for (int i = 0; i < nameL.Count; i++)
            {
                // One buffer per paired name; names with no such buffer are skipped.
                Buffer buffer = Player.Instance.bufferDataManage.getSameTwoNameBuffer(nameL[i]);
                if (buffer != null)
                {
                    twoBufferList.Add(buffer);
                }
            }
        }

        /// <summary>
        /// Linear scan: true when the name is not yet in the list.
        /// </summary>
        private bool isAdd(string name,List<string> nameList)
        {
            for (int i = 0; i < nameList.Count; i++)
            {
                if (nameList[i].Equals(name))
                {
                    return false;
                }
            }
            return true;
        }

        /**
         * @param myparts是否是将这个部件拿来替换部件后在判断机体品质
         */
        public bool isSameQualityTest(Parts myparts)
        {

            // Still false whenever the current robot has an empty slot, even if myparts would fill
            // it.
            if (isEmptyInRobot())
            {
                return false;
            }

            string actorName = null;

            actorName = myparts.getPersonName();
           
            
            foreach (Parts parts in partsMap.Values)
            {
                // The slot myparts would take is skipped, so its current part doesn't count; every
                // other part's person name must equal myparts'.
                if (parts.type!=myparts.type)
                {
                    if (!parts.getPersonName().Equals(actorName))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /**
        * @param myparts是否是将这个部件拿来替换部件后在判断机体
        */
        public bool isSameNameTest(Parts myparts)
        {

            if (isSameEmpty())
            {
                return false;
            }

            string actorName = null;
            // A weapon cannot change the actor-name match, so the current result is returned.
            if (myparts.type != Constant.PartsTYPE.WEAPON)
            {
                actorName = myparts.getActorName();
            }
            else
            {
                return isSameName();
            }


             foreach (Parts parts in partsMap.Values)
            {
                if (parts.type != Constant.PartsTYPE.WEAPON)
                {
                    if (parts.type != myparts.type)
                    {
                        if (!parts.getActorName().Equals(actorName))
                        {
                            return false;
                        }
                    }
                }
            }

          
            return true;
        }

        /// <summary>
        /// Logs the base stats, then the ids and values of the regular buffer list.
        /// </summary>
        public void debug()
        {
            string debugStr = "fraction:" + fraction + ":atk:" + atk + ":def:" + def + ":hp:" + hp + ":crit:" + crit;
            UnityEngine.Debug.Log(debugStr);
            string debugStr2 = "baseBuffer";
            for (int i = 0; i < baseBufferList.Count;i++ )
            {
                debugStr2 += ":id:" + baseBufferList[i].id + ":value:" + baseBufferList[i].values;
            }

            string debugStr3 = "buffer";
            for (int i = 0; i < bufferList.Count; i++)
            {
                debugStr3 += ":id:" + bufferList[i].id + ":value:" + bufferList[i].values;
            }

            UnityEngine.Debug.Log(debugStr3);
        }
        

        public void initSelectRobot()
        {
            initData(0);
        }

        /// <summary>
        /// True if any of the four non-weapon slots is missing or holds a placeholder.
        /// </summary>
        public bool isSameEmpty()
        {
            if(!partsMap.ContainsKey(Constant.PartsTYPE.ARM)||partsMap[Constant.PartsTYPE.ARM].id==-1)
            {
                return true;
            }
            if (!partsMap.ContainsKey(Constant.PartsTYPE.LEG) || partsMap[Constant.PartsTYPE.LEG].id == -1)
            {
                return true;
            }
            if (!partsMap.ContainsKey(Constant.PartsTYPE.BODY) || partsMap[Constant.PartsTYPE.BODY].id == -1)
            {
                return true;
            }
            if (!partsMap.ContainsKey(Constant.PartsTYPE.HEAD) || partsMap[Constant.PartsTYPE.HEAD].id == -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a placeholder with id -1 and bufferId { -1 }, so it adds no buffer in initData.
        /// Dictionary.Add throws if the slot already exists; addEmptyParts checks for that first.
        /// </summary>
        private void addEmpty(Constant.PartsTYPE tType)
        {
            Parts parts = new Parts();
            parts.type = tType;
            parts.id = -1;
            parts.bufferId = new short[] { -1 };

            if (tType == Constant.PartsTYPE.ARM)
            {
                parts.name = "null_arm_iron";
            }
            else if (tType == Constant.PartsTYPE.LEG)
            {
                parts.name = "null_leg_iron";
            }
            else if (tType == Constant.PartsTYPE.HEAD)
            {
                parts.name = "null_head_iron";
            }
            else if (tType == Constant.PartsTYPE.BODY)
            {
                parts.name = "null_body_iron";
            }
            else
            {
                parts.name = "double_weapon@null_iron";
            }

            parts.initNameList();

            partsMap.Add(tType, parts);
        }

        /// <summary>
        /// Fills only the absent slots, leaving existing parts, placeholders included, untouched.
        /// </summary>
        public void addEmptyParts()
        {
            if (!partsMap.ContainsKey(Constant.PartsTYPE.ARM))
            {
                addEmpty(Constant.PartsTYPE.ARM);
            }
            if (!partsMap.ContainsKey(Constant.PartsTYPE.LEG))
            {
                addEmpty(Constant.PartsTYPE.LEG);
            }
            if (!partsMap.ContainsKey(Constant.PartsTYPE.BODY))
            {
                addEmpty(Constant.PartsTYPE.BODY);
            }
            if (!partsMap.ContainsKey(Constant.PartsTYPE.HEAD))
            {
                addEmpty(Constant.PartsTYPE.HEAD);
            }
            if(!partsMap.ContainsKey(Constant.PartsTYPE.WEAPON))
            {
                addEmpty(Constant.PartsTYPE.WEAPON);
            }
        }

        /** 部件中是否有空的*/
        public bool isEmptyInRobot()
        {
            // Fewer than five entries counts as empty before any id is checked.
            if(partsMap.Count<5)
            {
                return true;
            }
           
            foreach(Parts parts in partsMap.Values)
            {
                if(parts.id==-1)
                {
                    return true;
                }

            }
            return false;
        }

        /**
         * 判断部件是否为空
         */
        public bool isEmptyParts(Constant.PartsTYPE tType)
        {
            // ALL is treated as the weapon slot.
            if(tType==Constant.PartsTYPE.ALL)
            {
                tType = Constant.PartsTYPE.WEAPON;
            }

            if (!partsMap.ContainsKey(tType))
            {
                return true;
            }
            if(partsMap[tType].id==-1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false without changes when the part inventory is full. Otherwise real parts go
        /// back to the inventory, slots become placeholders, bergs go back to stock, a dismiss
        /// message is sent and base stats are zeroed. warHp, weaponType, the buffer lists and the
        /// *Add fields are left as they were.
        /// </summary>
        public bool disMissRobot()
        {
            if (Player.Instance.partsPlayer.isMax())
            {
                return false;
            }

            foreach (Parts parts in partsMap.Values)
            {
                if (parts.id != -1)
                {
                    Player.Instance.partsPlayer.addMyPartsNoAchieve(parts);
                }
            }
            partsMap.Clear();
            addEmptyParts();
            disMissBerg();
            PartsMessage.INSTANCE.SendDisMiss(id);
            fraction = 0;
            atk = 0;
            def = 0;
            hp = 0;
            crit = 0;
            return true;
        }

        /// <summary>
        /// A slot index is usable only below the count of opened slots, so with 2 open, indexes 0
        /// and 1 pass.
        /// </summary>
        public bool isBergToRobot(int index)
        {
            int openBergIndex = getOpenBergIndex();
            if(index>=openBergIndex){
                return false;
            }
            return true;
        }

        /**获取开启插槽的数量*/
        public int getOpenBergIndex()
        {
            // num becomes i+1 for the last threshold met: levels {1,10,20} with levelHome 15 gives
            // 2.
            int[] levels = Player.Instance.getBergLevel();
            int num = 0;
            for(int i = 0;i<levels.Length;i++){
                if(Player.Instance.levelHome>=levels[i]){
                    num = i + 1;
                }
            }
            return num;
        }

        public Dictionary<int, Berg> bergMap = new Dictionary<int, Berg>();

        /// <summary>
        /// Dictionary.Add throws on an index already present, so this expects an empty bergMap.
        /// </summary>
        public void initBergMap(Dictionary<int, int> idMap)
        {
            foreach(int index in idMap.Keys)
            {
                Berg berg = Player.Instance.bergGame.getBerg(idMap[index]);
                bergMap.Add(index, berg);
            }
        }

        /// <summary>
        /// Throws if the slot is empty; the removed berg is returned to bergGame as one item.
        /// </summary>
        public void BergRemove(int myDex)
        {
            Berg removeB = bergMap[myDex];

   
            bergMap.Remove(myDex);
            Player.Instance.bergGame.addBerg(removeB.id,1);
        }

        /// <summary>
        /// Every socketed berg goes back to stock, one each, before the map is cleared.
        /// </summary>
        public void disMissBerg()
        {
            foreach (Berg myBerg in bergMap.Values)
            {
                Player.Instance.bergGame.addBerg(myBerg.id, 1);
            }
            bergMap.Clear();
        }

        public Berg getBerg(int index)
        {
            if(bergMap.ContainsKey(index))
            {
                return bergMap[index];
            }
            return null;
        }

        /// <summary>
        /// Returns 0 when the type limit blocks placement and 1 on success; a berg already in the
        /// slot is swapped out and returned to stock after the new one is registered with SetRobot.
        /// </summary>
        public byte bergToRobot(int index, Berg berg)
        {
            Berg myBerg = null;

            if (isBergTypeMax(index, berg.type))
            {
                return 0;
            }

            if (bergMap.ContainsKey(index))
            {
                myBerg = bergMap[index];
                bergMap.Remove(index);
            }

            bergMap.Add(index, berg);
            Player.Instance.bergGame.SetRobot(berg.id);

            if (myBerg != null)
            {
                Player.Instance.bergGame.addBerg(myBerg.id, 1);
            }
            return 1;
        }

        /// <summary>
        /// At most two bergs of a type, except that swapping the same type into the same slot is
        /// always allowed. With type 0 in slots 0 and 1, placing type 0 at slot 2 is blocked, while
        /// placing it at slot 0 is allowed.
        /// </summary>
        private bool isBergTypeMax(int index,int myType)
        {
            int num = 0;

            if(bergMap.ContainsKey(index)){
                if(bergMap[index].type==myType){
                    return false;
                }
            }

            foreach (Berg berg in bergMap.Values)
            {
                if (berg.type == myType)
                {
                    num++;
                }
            }
            if (num >= 2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Type 0 adds to atk, 1 to def, 2 to crit and 3 to hp; every berg's fraction is added
        /// whatever its type.
        /// </summary>
        private void initBergNum()
        {
            foreach (Berg berg in bergMap.Values)
            {
                if (berg.type == 0)
                {
                    atk += berg.value;
                }
                else if (berg.type == 1)
                {
                    def += berg.value;
                }
                else if (berg.type == 2)
                {
                    crit += berg.value;
                }
                else if (berg.type == 3)
                {
                    hp += berg.value;
                }
                fraction += berg.fraction;
            }
        }

        /// <summary>
        /// True when any opened slot index has no berg.
        /// </summary>
        public bool isBergNoIdol()
        {
            int index = getOpenBergIndex();

            for (int i = 0; i < index; i++)
            {
                if (!bergMap.ContainsKey(i))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Energy level passed to every chargeData lookup; getNextEnergyData previews it plus 5.
        /// </summary>
        public int unionEnergy;
        public int getEnergyExp()
        {
            int exp = 0;

            // Sums each part's experience at the current unionEnergy.
            foreach (Parts parts in partsMap.Values)
            {
                exp += Player.Instance.chargeData.getExp(parts, unionEnergy);
            }
            return exp;
        }

        public int getEnergyMoney()
        {
            int money = 0;

            // Sums each part's money at the current unionEnergy.
            foreach (Parts parts in partsMap.Values)
            {
                money += Player.Instance.chargeData.getMoney(parts, unionEnergy);
            }
            return money;
        }

        public bool isDragAnimy;
        public bool isSelect;
        public bool isHire;
        public int hireNum;
        public float hireTime;
        public float hireMoneyWaitTime;
        public bool isSendHireMessage;
        public int hireGetMoney;
        public string hirePlayerName;
        public int hirePlayerLevel;
        public long hirePlayerOtherUid;
        public int hirePlayerCup;
        public string hireUnionName;
        /// <summary>
        /// Previews stats at unionEnergy+5: type 0 gives fraction, 1 gives atk and any other gives
        /// hp. The weapon multiplier is applied only for type 2, so other hp types stay unscaled.
        /// </summary>
        public string getNextEnergyData(int type)
        {
            int returnData=0;
            foreach (Parts parts in partsMap.Values)
            {
                if (type == 0)
                {
                    returnData += Player.Instance.chargeData.getFra(parts, unionEnergy+5);
                }
                else if (type == 1)
                {
                    returnData += Player.Instance.chargeData.getAtk(parts, unionEnergy+5); 
                }
                else
                {
                    returnData += Player.Instance.chargeData.getHp(parts, unionEnergy+5);
                }
            }
            if (type == 2)
            {
                initWeaponType();
                // As in initUnionRobotData, the multiplier index is the enum value minus one, and
                // the result is truncated to int.
                returnData = (int)(returnData * Player.Instance.chargeData.weaponXi[(int)weaponType-1]);
            }
            

            // The value is wrapped in [00ff00]…[-] colour markup, so it shows in green.
            return "[-][00ff00](-->" + returnData + ")[-]";
        }

        
    
}
