/*
 * Fills a boss info panel from a Robot and the current war line in UnionWarMap, shows a new avatar
 * copy of the boss, and starts a union-war PVE fight on click. Init must run before FightClick;
 * each Init destroys the previous avatar, and Close destroys the current one. FightClick compares
 * the current time with dialogOpenedTime, which is set outside this class, and spends one of the
 * fight counts held in GameUnionWarManager for each fight started.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossPanel : MonoBehaviour {
    public GameAvatarActor robotAvatarPrefab;
    public UILabel bossName;
   public List<UISprite> stars;
    public UILabel rankLabel;
    public UILabel lifeLabel;
    public UILabel buffLabel;
    public UILabel atkLabel;

    private GameAvatarActor robotAvatar;
    public GameObject fightButton;
    public GameObject starsObj;
    public UISprite buffIcon;
    public float dialogOpenedTime;
	
    public void Init(string name, Robot boss, int currentHp, int starNum)
    {
        bossName.text = string.Format(Localization.instance.Get("unionrobotposition"), name);
        rankLabel.text = Localization.Localize("UnionWar29") + " " + boss.Fraction.ToString();
        atkLabel.text = Localization.Localize("UnionWar32") + " " + boss.Atk.ToString();
        lifeLabel.text = Localization.Localize("UnionWar30") + " " + currentHp.ToString() + "/" + boss.Hp.ToString();
        // The buff text and icon come from the line's bossBuffer; when there is none, the icon
        // sprite is cleared and the no-buff text is shown instead.
        if (UnionWarMap.map.GetWarLine(UnionWarMap.lineId).bossBuffer != null)
        {
            int id = UnionWarMap.map.GetWarLine(UnionWarMap.lineId).bossBuffer.id;
            buffLabel.text = Localization.Localize("UnionWar31") + Player.Instance.bufferDataManage.getSameNameBufferCont(id) + Localization.instance.Get("UnionWar11");
            buffIcon.spriteName = Player.Instance.bufferDataManage.getBufferIcon(id).ToString();
        }
        else
        {
            buffLabel.text = Localization.Localize("unionwarnohavesamname") + Localization.instance.Get("UnionWar11");
            buffIcon.spriteName = string.Empty;
        }

        // Destroying the old avatar first stops repeated Init calls from stacking several boss
        // models in the panel.
        if (robotAvatar != null)
        {
            Object.DestroyImmediate(robotAvatar.gameObject);
        }
        robotAvatar = null;
        robotAvatar = Object.Instantiate(robotAvatarPrefab) as GameAvatarActor;
        robotAvatar.gameObject.transform.parent = robotAvatarPrefab.transform.parent;//设置父节点 避免在控制面板上层级不同不受depth影响

        robotAvatar.gameObject.SetActive(true);
        robotAvatar.gameObject.transform.position = new Vector3(-2.5f, -2.4f, 6);
        robotAvatar.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        // The parts array has five slots. CopyTo throws if the boss's parts map holds more than
        // five values, and with fewer the trailing slots stay null.
        Parts[] partsArray = new Parts[5];
        boss.getPartsMap().Values.CopyTo(partsArray, 0);
        robotAvatar.CreateActorParts(partsArray);

        // The first starNum stars are fully opaque and the rest are dimmed to 0.35. For example,
        // starNum 2 with three stars gives alphas 1, 1, 0.35, and any starNum at or above the
        // count lights every star.
        for (int i = 0; i < stars.Count; i++)
        {
            if (i < starNum)
            {
                stars[i].alpha = 1.0f;
            }
            else
            {
                stars[i].alpha = 0.35f;
            }
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
        if (robotAvatar != null)
        {
            Object.DestroyImmediate(robotAvatar.gameObject);
        }
    }

    public void FightClick()
    {
        // Once more than 300 real-time seconds have passed since the dialog opened, the fight is
        // refused: a tip is shown and the panel closes.
        if (Time.realtimeSinceStartup - dialogOpenedTime > 300)
        {
            TipsLogic.getTipsLogic().addTips(Localization.Localize("UnionWar18"));//Boss战场已结束
            Close();
            return;
        }

        // The count is checked, then the line and point ids are stored as bytes, so ids above 255
        // wrap. The count is decremented before the fight scene is entered.
        if (GameUnionWarManager.instance.currentFightTimes > 0)
        {
            UnionWarMessage.INSTANCE.unionWarLineId = (byte)(UnionWarMap.lineId);
            UnionWarMessage.INSTANCE.unionWarPointId = (byte)(UnionWarMap.map.pointId);

            GameUnionWarManager.instance.currentFightTimes--;
            Player.Instance.robotPlayer.InitAtkListAll();
            Player.Instance.robotPlayer.setWarBufferList();
            // The boss fight's field effect is found by using the line's filedEffectBoss as a key
            // into fieldEffectTypesDic; an unknown key throws KeyNotFoundException.
            string m_type = Player.Instance.pointManage.fieldEffectTypesDic[UnionWarMap.map.GetWarLine(UnionWarMap.lineId).filedEffectBoss].fieldEffect;
            UITool.inFight(true, m_type, GameState.FightMode.UNION_WAR_PVE);   
        }
        else
        {
            TipsLogic.getTipsLogic().addTips(Localization.Localize("UnionWarTips10"));
        }
        
    }
}
