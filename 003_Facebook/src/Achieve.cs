/*
 * Tracks one achievement through its tiers. completeAchieve marks the reward as claimable once the
 * progress count reaches ifNum. getAchieveRmb pays the reward, advances level, and reloads the
 * next tier's threshold and reward before checking again.
 */
using UnityEngine;

public class Achieve {
    public int id;            //成就ID
    public int type;          //成就类型
    public long ifNum;         //达成条件
    public int rewardNum;     //奖励数量

    public int level = 1;
    public byte isGetMoney = 0;       //是否可以领取 0还没达成 1可以领取 2邮件领取
    public int maxNum = 3;        //总等级数

    // 奖章等级, compared with level - 1: level 2 is Great, level 3 Legend (AchieveGame.GetAchieveContCup).
    public enum Level { Normal = 0, Great = 1, Legend = 2 }

    public Achieve() { 
    }

    public string nameStr {
        get {
            return Localization.Localize("achieveTitle" + id);
        }
    }
    public string contStr {
        get {
            // The <a> placeholder in the localized text is replaced with the current tier's
            // threshold.
            return Localization.instance.Get("achieveFCont" + id).Replace("<a>", ifNum.ToString());
        }
    }

    public void completeAchieve(AchieveGame achieveGame) {
        if (isGetMoney == 0 && level <= maxNum) {
            if (achieveGame.achieveNum.getNum(id) >= ifNum) {
                isGetMoney = 1;
                Player.Instance.addCjTIshi(0, nameStr);
            }
        }
    }

    public void getAchieveRmb() {
        if (isGetMoney == 1 && level <= maxNum) {
            level++;
            isGetMoney = 0;
            Player.Instance.addRmb(rewardNum, "TASK_GET");
            // Once level passes maxNum the achievement is finished: isGetMoney stays 0 and
            // completeAchieve no longer flags it.
            if (level <= maxNum) {
                Player.Instance.achieveGame.achieveManage.UpdateAchieve(this);
                completeAchieve(Player.Instance.achieveGame);
            }
        }
    } 
}
