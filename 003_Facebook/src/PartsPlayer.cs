/*
 * Keeps the player's parts inventory as one list per part type: five numbered equipment types plus
 * EXP and SAMEPART lists that hold stacked parts, where partsNum counts the copies. Every part is
 * built through the shared PartsDadaManage and then filed into partsMap. Parts whose quality is
 * below 5 go one object per part into their type's list and raise count, the capacity figure
 * compared with Constant.maxPartsCount. Parts of other qualities merge by id into one existing
 * stack. initPartNum takes a snapshot of the five equipment list sizes, and parttips compares the
 * current sizes against that snapshot to raise "new part" tips.
 */
using UnityEngine;
using System.Collections.Generic;

public class PartsPlayer
{
    private PartsDadaManage partsDadaManage;

    /// <summary>
    /// Only the seven keys added in the constructor exist, so an indexer lookup with any other
    /// PartsTYPE throws KeyNotFoundException.
    /// </summary>
    private Dictionary<Constant.PartsTYPE, List<Parts>> partsMap = new Dictionary<Constant.PartsTYPE, List<Parts>>();

    /// <summary>
    /// Counts parts in the lists whose numeric type is below 5, for capacity; stacked lists do not
    /// change it, and every removal clamps it at 0.
    /// </summary>
    private int count = 0;

    /// <summary>
    /// Sizes of the five equipment lists at the last initPartNum call, used by parttips to spot
    /// growth.
    /// </summary>
    private int headNum, bodyNum, armNum, legNum, weaponNum;

    public PartsPlayer(PartsDadaManage my)
    {
        // All seven lists are registered up front, so every later partsMap[type] read for these
        // types finds a list instead of throwing.
        partsMap.Add(Constant.PartsTYPE.HEAD, new List<Parts>());
        partsMap.Add(Constant.PartsTYPE.BODY, new List<Parts>());
        partsMap.Add(Constant.PartsTYPE.ARM, new List<Parts>());
        partsMap.Add(Constant.PartsTYPE.LEG, new List<Parts>());
        partsMap.Add(Constant.PartsTYPE.WEAPON, new List<Parts>());

        partsMap.Add(Constant.PartsTYPE.EXP, new List<Parts>());
        partsMap.Add(Constant.PartsTYPE.SAMEPART, new List<Parts>());

        this.partsDadaManage = my;
    }

    public List<Parts> getPartsList(Constant.PartsTYPE type)
    {
        // Returns the live stored list, so callers that change it change the inventory itself.
        return partsMap[type];
    }

    /// <summary>
    /// Builds a new list with the EXP entries first, then the given type's entries; for example, 2
    /// EXP parts and 3 HEAD parts give 5 entries with EXP at indexes 0 and 1. The list is new, but
    /// the Parts objects in it are the shared ones.
    /// </summary>
    public List<Parts> getUseExpList(Constant.PartsTYPE type)
    {
        List<Parts> list1 = partsMap[Constant.PartsTYPE.EXP];
        List<Parts> list2 = partsMap[type];
        List<Parts> list3 = new List<Parts>();
        for (int j = 0; j < list1.Count; j++)
        {
            list3.Add(list1[j]);
        }
        for (int j = 0; j < list2.Count; j++)
        {
            list3.Add(list2[j]);
        }
        return list3;
    }

    /// <summary>
    /// Concatenates SAMEPART, then EXP, then the given type into a fresh list, keeping each list's
    /// own order.
    /// </summary>
    public List<Parts> getAllList(Constant.PartsTYPE type)
    {
        List<Parts> list0 = partsMap[Constant.PartsTYPE.SAMEPART];
        List<Parts> list1 = partsMap[Constant.PartsTYPE.EXP];
        List<Parts> list2 = partsMap[type];
        List<Parts> list3 = new List<Parts>();

        for (int i = 0; i < list0.Count; i++)
        {
            list3.Add(list0[i]);
        }
        for (int i = 0; i < list1.Count; i++)
        {
            list3.Add(list1[i]);
        }
        for (int i = 0; i < list2.Count; i++)
        {
            list3.Add(list2[i]);
        }

        return list3;
    }
    /// <summary>
    /// Adds every SAMEPART entry unfiltered, but only those entries of the given type whose
    /// getPersonName() equals name under case-sensitive string equality.
    /// </summary>
    public List<Parts> getRevolvePartsList(Constant.PartsTYPE type, string name)
    {
        List<Parts> list0 = partsMap[Constant.PartsTYPE.SAMEPART];
        List<Parts> list2 = partsMap[type];
        List<Parts> list3 = new List<Parts>();


        for (int i = 0; i < list0.Count; i++)
        {
            list3.Add(list0[i]);
        }
        for (int i = 0; i < list2.Count; i++)
        {
            if (list2[i].getPersonName().Equals(name))
            {
                list3.Add(list2[i]);
            }
        }
        return list3;
    }

    /// <summary>
    /// evolveExpList and rarityAddlist are read at the same index i as list, so when evolveExpList
    /// is non-null both lists must be at least as long as list. When it is null, every part loads
    /// with evolveExp 0 and rarity bonus 0.
    /// </summary>
    public void loadData(List<PartsLoadData> list, List<int> evolveExpList, List<byte> rarityAddlist)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (null == evolveExpList)
            {
                loadParts(list[i].gameId, list[i].type, list[i].id, list[i].level, list[i].exp, 0, 0, list[i].color, list[i].weaponBufferValues, list[i].partNum, list[i].addQuality);
            }
            else
            {
                loadParts(list[i].gameId, list[i].type, list[i].id, list[i].level, list[i].exp, evolveExpList[i], rarityAddlist[i], list[i].color, list[i].weaponBufferValues, list[i].partNum, list[i].addQuality);
            }
        }
    }

    /// <summary>
    /// Loading appends with Add, so the source order is kept; the add* methods insert at index 0
    /// instead.
    /// </summary>
    private void loadParts(long gameId, int type, int id, short level, int exp, int evolveExp, byte addRa, int color, int[] bufferValues, int partsNum, int addQuality)
    {
        Parts parts = this.partsDadaManage.addPartsGame1(type, id, level, addQuality, bufferValues);
        parts.gameId = gameId;
        parts.exp = exp;
        parts.evolveExp = evolveExp;
        parts.rarityAddNum = addRa;
        parts.colorType = color;
        parts.partsNum = partsNum;
        // tempPartsNum starts equal to partsNum; the remove methods keep the two in step after
        // decrementing.
        parts.tempPartsNum = partsNum;
        // Runs only after all the fields above are assigned on the new object.
        parts.initMaxLevel();
        // The int type is cast straight to PartsTYPE, so a value with no registered list throws
        // here.
        partsMap[(Constant.PartsTYPE)type].Add(parts);
        if (type < 5)
            count++;
    }

    /// <summary>
    /// Linear search of the EXP stacks by id; returns the first match, or null when there is none.
    /// </summary>
    public Parts getExpPart(int id)
    {
        List<Parts> list = partsMap[Constant.PartsTYPE.EXP];
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id)
                return list[i];
        }
        return null;
    }

    /// <summary>
    /// Same search over the SAMEPART stacks; ids are expected to be unique there, since the add
    /// methods merge duplicates into one stack.
    /// </summary>
    public Parts getSamePart(int id)
    {
        List<Parts> list = partsMap[Constant.PartsTYPE.SAMEPART];
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id)
                return list[i];
        }
        return null;
    }
    public void initPartNum()
    {
        headNum = partsMap[Constant.PartsTYPE.HEAD].Count;
        bodyNum = partsMap[Constant.PartsTYPE.BODY].Count;
        armNum = partsMap[Constant.PartsTYPE.ARM].Count;
        legNum = partsMap[Constant.PartsTYPE.LEG].Count;
        weaponNum = partsMap[Constant.PartsTYPE.WEAPON].Count;
    }

    /// <summary>
    /// Tips are only raised, never cleared here, and only when a list grew; for example, a snapshot
    /// headNum of 3 and 4 HEAD parts now calls setPart(0, true). Shrinking lists raise nothing.
    /// </summary>
    public void parttips()
    {
        if (headNum < partsMap[Constant.PartsTYPE.HEAD].Count)
        {
            Player.Instance.tipsState.setPart(0, true);
        }
        if (bodyNum < partsMap[Constant.PartsTYPE.BODY].Count)
        {
            Player.Instance.tipsState.setPart(1, true);
        }
        if (armNum < partsMap[Constant.PartsTYPE.ARM].Count)
        {
            Player.Instance.tipsState.setPart(2, true);
        }
        if (legNum < partsMap[Constant.PartsTYPE.LEG].Count)
        {
            Player.Instance.tipsState.setPart(3, true);
        }
        if (weaponNum < partsMap[Constant.PartsTYPE.WEAPON].Count)
        {
            Player.Instance.tipsState.setPart(4, true);
        }
    }
    /// <summary>
    /// Compares first and then takes a new snapshot, so each growth raises its tip once and the
    /// next call starts from the new sizes.
    /// </summary>
    public void initPartTips()
    {
        parttips();
        initPartNum();
    }
    /// <summary>
    /// Quality below 5: the part goes to the front of its type's list (newest first), adds to
    /// count, and is recorded for achievements and illustrations. Any other quality merges into an
    /// existing stack found by id, EXP type in the EXP list and every other type in SAMEPART; the
    /// freshly built object is then discarded.
    /// </summary>
    public void addParts(long gameId, int type, int id, short level,int[] bufferValues)
    {
        Parts parts = this.partsDadaManage.addPartsGame1(type, id, level, 0,bufferValues);
        parts.gameId = gameId;
        if (parts.getActorQualityToInt() < 5)
        {
            partsMap[(Constant.PartsTYPE)type].Insert(0, parts);
            count++;
            Player.Instance.achieveGame.achieveNum.addPartsNum(parts.getActorQualityToInt());
            IllustrationsManager.instance.AddPart(id,type);
        }
        else
        {
            Parts mparts;
            if (type == (int)Constant.PartsTYPE.EXP)
            {
                mparts = getExpPart(id);
            }
            else
            {
                mparts = getSamePart(id);
            }
            if (mparts != null)
            {
                mparts.partsNum++;
            }
            else
            {
                // With no stack yet, the new object itself becomes the stack in partsMap for the
                // passed type; its partsNum stays as addPartsGame1 left it.
                partsMap[(Constant.PartsTYPE)type].Insert(0, parts);
            }
        }
    }

    /// <summary>
    /// Takes an already built Parts object. Below quality 5 it behaves like addParts. Otherwise the
    /// stack lookup and the target list are chosen by comparing getActorQualityToInt() with the
    /// integer value of PartsTYPE.EXP.
    /// </summary>
    public void addMyParts(Parts parts)
    {
        if (parts.getActorQualityToInt() < 5)
        {
            partsMap[parts.type].Insert(0, parts);
            count++;
            Player.Instance.achieveGame.achieveNum.addPartsNum(parts.getActorQualityToInt());
            IllustrationsManager.instance.AddPart(parts.id,(int)parts.type);
        }
        else
        {
            Parts mparts;
            if (parts.getActorQualityToInt() == (int)Constant.PartsTYPE.EXP)
            {
                mparts = getExpPart(parts.id);
            }
            else
            {
                mparts = getSamePart(parts.id);
            }
            if (mparts != null)
            {
                mparts.partsNum++;
            }
            else
            {
                if (parts.getActorQualityToInt() == (int)Constant.PartsTYPE.EXP)
                {
                    partsMap[Constant.PartsTYPE.EXP].Insert(0, parts);
                }
                else
                {
                    partsMap[Constant.PartsTYPE.SAMEPART].Insert(0, parts);
                }
            }
        }
    }
    /// <summary>
    /// Same filing as addMyParts, but without adding to the achievement parts count; illustrations
    /// are still recorded.
    /// </summary>
    public void addMyPartsNoAchieve(Parts parts)
    {
        if (parts.getActorQualityToInt() < 5)
        {
            partsMap[parts.type].Insert(0, parts);
            count++;
            IllustrationsManager.instance.AddPart(parts.id,(int)parts.type);
        }
        else
        {
            Parts mparts;
            if (parts.getActorQualityToInt() == (int)Constant.PartsTYPE.EXP)
            {
                mparts = getExpPart(parts.id);
            }
            else
            {
                mparts = getSamePart(parts.id);
            }
            if (mparts != null)
            {
                mparts.partsNum++;
            }
            else
            {
                if (parts.getActorQualityToInt() == (int)Constant.PartsTYPE.EXP)
                {
                    partsMap[Constant.PartsTYPE.EXP].Insert(0, parts);
                }
                else
                {
                    partsMap[Constant.PartsTYPE.SAMEPART].Insert(0, parts);
                }
            }
        }
    }


    

    /// <summary>
    /// Skips the quality check and always treats the part as stackable. An existing stack grows by
    /// num; otherwise the passed object is inserted and its partsNum set to num, for example num 3
    /// gives a new stack of 3.
    /// </summary>
    public void addMyPartsNum(Parts parts,int num){
        Parts mparts;
        if (parts.getActorQualityToInt() == (int)Constant.PartsTYPE.EXP)
        {
            mparts = getExpPart(parts.id);
        }
        else
        {
            mparts = getSamePart(parts.id);
        }
        if (mparts != null)
        {
            mparts.partsNum+=num;
        }
        else
        {
            if (parts.getActorQualityToInt() == (int)Constant.PartsTYPE.EXP)
            {
                partsMap[Constant.PartsTYPE.EXP].Insert(0, parts);
            }
            else
            {
                partsMap[Constant.PartsTYPE.SAMEPART].Insert(0, parts);
            }
            parts.partsNum = num;
        }
    }

    /// <summary>
    /// Types below 5 remove the given object by reference. Stacked types look up the stored stack
    /// by id, so the passed object only needs a matching id. Each call takes one copy, and a stack
    /// with partsNum 1 or less is removed outright.
    /// </summary>
    public void removeParts(Constant.PartsTYPE type, Parts parts)
    {
       
        List<Parts> list = partsMap[type];
        if ((int)type < 5)
        {
            list.Remove(parts);
            count--;
            if (count < 0)
                count = 0;
        }
        else
        {
            Parts mparts;
            if (type == Constant.PartsTYPE.EXP)
            {
                mparts = getExpPart(parts.id);
            }
            else
            {
                mparts = getSamePart(parts.id);
            }
            if (mparts != null)
            {
                if (mparts.partsNum <= 1)
                {
                    // List.Remove uses reference equality, so the stored stack object found by id
                    // is the one dropped.
                    list.Remove(mparts);
                }
                else
                {
                    mparts.partsNum--;
                    mparts.tempPartsNum = mparts.partsNum;
                }
            }
        }
    }
    /// <summary>
    /// Removes the first entry in the type's list whose gameId matches; count only changes when a
    /// match is found.
    /// </summary>
    public void removePartsID(Constant.PartsTYPE type, long gameID)
    {
        List<Parts> list = partsMap[type];
        Parts mparts = null;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].gameId == gameID)
            {
                mparts = list[i];
                break;
            }
        }
        if (mparts !=null)
        {
            list.Remove(mparts);
            count--;
            if (count < 0)
                count = 0;
        }
    }
    /// <summary>
    /// Stacked types subtract num, or drop the stack when num covers all of it; for example,
    /// partsNum 5 with num 3 leaves 2, and num 5 or more removes it. Types below 5 drop one object
    /// whatever num is.
    /// </summary>
    public void removePartsNum(Constant.PartsTYPE type, Parts parts, int num)
    {
        List<Parts> list = partsMap[type];
        if ((int)type < 5)
        {
            list.Remove(parts);
            count--;
            if (count < 0)
                count = 0;
        }
        else
        {
            Parts mparts;
            if (type == Constant.PartsTYPE.EXP)
            {
                mparts = getExpPart(parts.id);
            }
            else
            {
                mparts = getSamePart(parts.id);
            }
            if (mparts != null)
            {
                if (mparts.partsNum <= num)
                {
                    list.Remove(mparts);
                }
                else
                {
                    mparts.partsNum -= num;
                    mparts.tempPartsNum = mparts.partsNum;
                }
            }
        }
    }

    /// <summary>
    /// Capacity check against the static Constant.maxPartsCount, which Player lowers to 40 when
    /// GameSetting.LD is set.
    /// </summary>
    public bool isMax()
    {
        if (count >= Constant.maxPartsCount)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Text such as "12/40" for showing how full the inventory is.
    /// </summary>
    public string countToString()
    {
        return count + "/" + Constant.maxPartsCount;
    }

    public int getCount()
    {
        return count;
    }
    /// <summary>
    /// Same removal by gameId as removePartsID.
    /// </summary>
    public void removeParts2(Constant.PartsTYPE type, long gameId)
    {
        List<Parts> list = partsMap[type];
        Parts partTemp = null;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].gameId == gameId)
            {
                partTemp = list[i];
                break;
            }
        }
        if (partTemp != null)
        {
            list.Remove(partTemp);
            count--;
            if (count < 0)
                count = 0;
        }
    }
}
