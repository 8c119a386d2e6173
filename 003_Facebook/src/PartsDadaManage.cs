/*
 * Loads the per-type part tables and the quality table from XML once, at construction, and turns
 * table rows into Parts instances. Type numbers select the table: 0 head, 1 body, 2 arm, 3 leg, 4
 * weapon, 7 evolve material; addPartsGame1 sends any other number to the experience-item table.
 * Rows are looked up by list position, while addLogic copies the row's own id into the part and
 * updateLevelLogic later indexes by that id, so each row's id must equal its position. Level-based
 * arrays are indexed by level-1.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PartsDadaManage
{
    private List<PartsData> headList;//头
    private List<PartsData> bodyList;//身
    private List<PartsData> armList;//手
    private List<PartsData> legList;//脚
    private List<PartsData> weaponList;//武器
    private List<PartsData> expList;//经验道具
    private List<PartsData> samePartList;//进化素材
    private List<QualityData> qualityDataList;//配件属性表

    public PartsDadaManage()
    {
        init();
    }

    /// <summary>
    /// initData parses each table's rows right after loading, before any part is built from them.
    /// </summary>
    private void init()
    {
        headList = GallavexXmlTools.Deserialize<List<PartsData>>("xml/head.xml");
        initData(headList);
        bodyList = GallavexXmlTools.Deserialize<List<PartsData>>("xml/body.xml");
        initData(bodyList);
        armList = GallavexXmlTools.Deserialize<List<PartsData>>("xml/arm.xml");
        initData(armList);
        legList = GallavexXmlTools.Deserialize<List<PartsData>>("xml/leg.xml");
        initData(legList);
        weaponList = GallavexXmlTools.Deserialize<List<PartsData>>("xml/weapon.xml");
        initData(weaponList);
        expList = GallavexXmlTools.Deserialize<List<PartsData>>("xml/exp.xml");
        initData(expList);
        samePartList = GallavexXmlTools.Deserialize<List<PartsData>>("xml/samePart.xml");
        initData(samePartList);
        qualityDataList = GallavexXmlTools.Deserialize<List<QualityData>>("xml/QualityData.xml");
        for (int a = 0; a < qualityDataList.Count; a++)
        {
            qualityDataList[a].init();
        }
    }

    private void initData(List<PartsData> list)
    {
        for (int a = 0; a < list.Count; a++)
        {
            list[a].initData();
        }
    }

    /// <summary>
    /// Indexes by enum value, so the rows in QualityData.xml must follow QualityTYPE order.
    /// </summary>
    public QualityData getQualityData(Constant.QualityTYPE type)
    {
        return qualityDataList[(int)type];
    }

    public Parts addPartsGame1(int type, int id, short level,int addQuality,int[] bufferValues)
    {

        Parts pr = new Parts();
        // Set before addLogic because initMaxLevel, called from it, reads addQuality through
        // getQualityMaxLvel.
        pr.addQuality = addQuality;
        switch (type)
        {
            case 0:
                addLogic(headList,pr, id, type, level,bufferValues);
                break;
            case 1:
                addLogic(bodyList, pr, id, type, level, bufferValues);
                break;
            case 2:
                addLogic(armList, pr, id, type, level, bufferValues);
                break;
            case 3:
                addLogic(legList, pr, id, type, level, bufferValues);
                break;
            case 4:
                addLogic(weaponList, pr, id, type, level, bufferValues);
				break;
            case 7:
                addLogic(samePartList, pr, id, type, level, bufferValues);
                break;
            default:
                addLogic(expList, pr, id, type, level, bufferValues);
                break;
        }
        // initAddQuality runs last, after addLogic has filled the base stats it blends from.
        pr.initNameList();
        pr.initAddQuality();
        return pr;
    }


    /**
     * 更新配件的属性
     * */
    public void updateLevel(Parts parts)
    {
		// Refreshes level-dependent stats after a level change. Only types 0 to 4 are refreshed,
		// so experience items and evolve materials are left as they are.
		int type = (int)parts.type;
		switch(type)
		{
		case 0:
			updateLevelLogic(headList,parts);
			break;
		case 1:
			updateLevelLogic(bodyList,parts);
			break;
		case 2:
			updateLevelLogic(armList,parts);
			break;
		case 3:
			updateLevelLogic(legList,parts);
			break;
		case 4:
			updateLevelLogic(weaponList,parts);
			break;
		}
       
    }

    /**
     * 根据类型获下一基础值
     * */
    public int getNextUpdate(int id, int type, int level)
    {
        // Handles only types 0 to 4; other types reach the return with pd null. Returns the exp
        // threshold at the given level, e.g. level 6 reads updateExp[5].
        PartsData pd = null;
        switch (type)
        {
            case 0:
                pd = headList[id];
                break;
            case 1:
                pd = bodyList[id];
                break;
            case 2:
                pd = armList[id];
                break;
            case 3:
                pd = legList[id];
                break;
            case 4:
                pd = weaponList[id];
                break;
        }
        return pd.updateExp[level - 1];

    }

	/// <summary>
	/// Rewrites stats from the row at parts.level-1, then re-applies the addQuality blend. Because
	/// the stats were just reset, the blend applies once per refresh. Evolve materials take
	/// fraction from slot 0.
	/// </summary>
	private void updateLevelLogic(List<PartsData> list,Parts parts)
	{
		 
        PartsData pd = list[parts.id];
        if (pd.fraction != null)
        {
            if (parts.type == Constant.PartsTYPE.SAMEPART)
            {
                if (pd.fraction != null)
                {
                    parts.fraction = pd.fraction[0];
                }
            }
            else
            {
                parts.fraction = pd.fraction[parts.level - 1];
            }
        }
        if (pd.atk != null)
        {
            parts.atk = pd.atk[parts.level - 1];
        }
        if (pd.def != null)
        {
            parts.def = pd.def[parts.level - 1];
        }
        if (pd.hp != null)
        {
            parts.hp = pd.hp[parts.level - 1];
        }
        if (pd.crl != null)
        {
            parts.crit = pd.crl[parts.level - 1];
        }
        // Past the end of the exp table, the previous updateExp is kept.
        if (pd.updateExp != null && (parts.level - 1) < pd.updateExp.Length)
        {
            parts.updateExp = pd.updateExp[parts.level - 1];
        }
        if (pd.wqAddnum != null)
        {
            parts.weaponAddNum = pd.wqAddnum[parts.level - 1];
        }
        if (pd.skill != null)
        {
            parts.weaponSkill = pd.skill;
        }

        if (pd.bufferNum != null)
        {
            parts.bufferNum = pd.bufferNum[parts.level - 1];
        }
        if (pd.useExp != null)
        {
            parts.useExp = pd.useExp[parts.level - 1];
        }
        parts.initAddQuality();

	}

    /**
     * 添加配件的转化
     * id 为了配件在xml里的编号
     * */
    private void addLogic(List<PartsData> list, Parts parts, int id, int type, short level, int[] bufferValues)
    {
        // Copies a table row into a new part. Experience items and evolve materials take level
        // id+1 regardless of the level argument, yet the stat arrays below are indexed by the
        // level argument.
        PartsData pd = list[id];
        parts.type = (Constant.PartsTYPE)type;
        parts.id = pd.id;
        parts.evolveId = pd.evolveId;
        if (parts.type != Constant.PartsTYPE.EXP && parts.type!=Constant.PartsTYPE.SAMEPART)
        {
            parts.level = level;
        }
        else
        {
            parts.level = (short)(parts.id + 1);
        }

        parts.name = pd.name;
        parts.version = pd.version;
        parts.bufferId = pd.bufferIdData;
        if (parts.type == Constant.PartsTYPE.WEAPON)
        {
            // Buffer values passed in are kept only for weapons.
            parts.weaponBufferNum = bufferValues;
        }
        parts.rarity = pd.rarity;
        if (pd.fraction != null)
        {
            if (parts.type == Constant.PartsTYPE.SAMEPART)
            {
                if (pd.fraction != null)
                {
                    parts.fraction = pd.fraction[0];
                }
            }
            else
            {
                parts.fraction = pd.fraction[level - 1];
               
            }
        }
        if (pd.atk != null)
        {
            parts.atk = pd.atk[level - 1];
        }
        if (pd.def != null)
        {
            parts.def = pd.def[level - 1];
        }
        if (pd.hp != null)
        {
            parts.hp = pd.hp[level - 1];
        }
        if (pd.crl != null)
        {
            parts.crit = pd.crl[level - 1];
        }
        if (pd.updateExp != null)
        {
            // initMaxLevel runs only when the row has an exp table, and before updateExp is
            // copied; updateExp stays 0 when the level is past the table.
            parts.initMaxLevel();
			if(parts.level<=pd.updateExp.Length)
			{
				parts.updateExp = pd.updateExp[level - 1];
			}
        }
        if (pd.wqAddnum != null)
        {
            parts.weaponAddNum = pd.wqAddnum[level - 1];
        }
        if (pd.skill != null)
        {
            parts.weaponSkill = pd.skill;
        }

        if (pd.bufferNum != null)
        {
            parts.bufferNum = pd.bufferNum[level - 1];
        }
        if (pd.useExp != null)
        {
            if (parts.type != Constant.PartsTYPE.EXP && parts.type != Constant.PartsTYPE.SAMEPART)
            {
                parts.useExp = pd.useExp[level - 1];
            }
            else
            {
                // Experience items and evolve materials have one useExp value, taken from slot 0.
                parts.useExp = pd.useExp[0];
            }
        } 
        if(pd.txColor!=null)
        {
            parts.txColor = pd.txColor;
        }
    }

    public void debug()
    {
        debugPartsDataList(headList);
        debugPartsDataList(bodyList);
        debugPartsDataList(armList);
        debugPartsDataList(legList);
        debugPartsDataList(weaponList);
        debugPartsDataList(expList);
    }

    private void debugPartsDataList(List<PartsData> list)
    {
        for (int a = 0; a < list.Count; a++)
        {
            String s = ":id:" + list[a].id + ":name:" + list[a].name + ":bufferId:" + list[a].bufferIdData + ":fraction:" + list[a].debug(list[a].fraction) + ":atk:" + list[a].debug(list[a].atk) + ":def:" + list[a].debug(list[a].def) + ":hp:" + list[a].debug(list[a].hp) + ":crl:" + list[a].debug(list[a].crl) + ":bufferNum:" + list[a].debug(list[a].bufferNum) + ":wqAddnum:" + list[a].debug(list[a].wqAddnum) + ":updateExp:" + list[a].debug(list[a].updateExp) + ":skill:" + list[a].debug(list[a].skill);
            Debug.Log(s);
        }
    }

    public void debugQualityDataList()
    {
        for (int a = 0; a < qualityDataList.Count; a++)
        {
            String s = ":Ratio:" + qualityDataList[a].ratio;
            Debug.Log(s);
        }
    }

    /// <summary>
    /// Builds name|version strings for head, arm, body, leg and weapon rows in that order;
    /// experience and evolve-material rows are not included.
    /// </summary>
    public List<String> GetAllPartList()
    {
        List<String> list = new List<string>();
        foreach(PartsData p in headList)
        {
            list.Add(p.name + "|" + p.version);
        }
        foreach (PartsData p in armList)
        {
            list.Add(p.name + "|" + p.version);
        }
        foreach (PartsData p in bodyList)
        {
            list.Add(p.name + "|" + p.version);
        }
        foreach (PartsData p in legList)
        {
            list.Add(p.name + "|" + p.version);
        }
        foreach (PartsData p in weaponList)
        {
            list.Add(p.name + "|" + p.version);
        }
        return list;
    }

    /// <summary>
    /// Returns null for types outside 0 to 4.
    /// </summary>
    public List<PartsData> GetPartDataList(Parts parts)
    {
        int type = (int)parts.type;
        switch (type)
        {
            case 0:
                return headList;
            case 1:
                return bodyList;
            case 2:
                return armList;
            case 3:
                return legList;
            case 4:
                return weaponList;
            default:
                return null;
        }
    }

    /// <summary>
    /// Returns null for types outside 0 to 4; ids index the list by position.
    /// </summary>
    public PartsData GetPartData(int type, int id)
    {
        switch (type)
        {
            case 0:
                return headList[id];
            case 1:
                return bodyList[id];
            case 2:
                return armList[id];
            case 3:
                return legList[id];
            case 4:
                return weaponList[id];
            default:
                return null;
        }
    }

}
