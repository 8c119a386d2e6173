/*
 * Shows an opponent's robots, occupied stars and cup count for a union-war fight, and starts that
 * fight. Init clears avatars left from an earlier call, spawns one avatar per robot and fills the
 * labels, and it stores the star count on GameUnionWarManager. FightClick checks the five-minute
 * window that starts at dialogOpenedTime, uses up one fight attempt, prepares both robots and
 * enters the fight. Close hides the panel and destroys the avatars.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerPanel : MonoBehaviour
{
    private List<GameAvatarActor> robotAvatars = new List<GameAvatarActor>();

    public GameAvatarActor robotAvatarPrefab;

    public UILabel bossName;

    public List<UISprite> stars;

    public List<UILabel> rankLabel;

    public GameObject fightButton;

    public GameObject starsObj;

    // 对手的杯数
    public UILabel oppCupLabel;

    // 占领的次数
    public UILabel oppStarTipLabel;

    // 打开界面时的初始时间
    public float dialogOpenedTime;

    public void Init(string name, Robot[] players, int starNum)
    {
        bossName.text = name;

        // Destroys avatars from an earlier Init so that reopening the panel does not stack
        // duplicates.
        if (robotAvatars.Count > 0)
        {
            foreach (GameAvatarActor aa in robotAvatars)
            {
                DestroyImmediate(aa.gameObject);
            }
            robotAvatars.Clear();
        }

        GameAvatarActor ga = null;
        // Each avatar is moved 3.5 units right of the previous one, starting 3.5 left of the
        // prefab: three robots land at offsets -3.5, 0 and 3.5.
        float initLength = -3.5f;
        int playerIndex = 0;

        foreach (Robot robot in players)
        {
            ga = Instantiate(robotAvatarPrefab) as GameAvatarActor;
            ga.gameObject.transform.parent = robotAvatarPrefab.transform.parent;
            ga.gameObject.SetActive(true);
            ga.gameObject.transform.position += Vector3.right * initLength;
            initLength += 3.5f;
            // The parts map must hold at most five values, or CopyTo throws.
            Parts[] parttts = new Parts[5];
            robot.getPartsMap().Values.CopyTo(parttts, 0);
            ga.CreateActorParts(parttts);
            robotAvatars.Add(ga);

            // rankLabel is indexed per robot, so it needs at least as many entries as players.
            rankLabel[playerIndex].text = Localization.instance.Get("UnionWar29") + " " + UITool.getLongToString(robot.Fraction);
            playerIndex++;
        }

        // 已经占领了几个格的图片
        for (int i = 0; i < stars.Count; i++)
        {
            // The first starNum stars are fully opaque and the rest are dimmed to 0.35: starNum 1
            // with three stars gives 1, 0.35, 0.35.
            if (i < starNum)
            {
                stars[i].alpha = 1;
            }
            else
            {
                stars[i].alpha = 0.35f;
            }
        }

        // 对手的杯数
        oppCupLabel.text = UITool.getLongToString(GameUnionWarManager.instance.currentPlayerRank);

        // 已经占领了几格
        GameUnionWarManager.instance.currentPvpStars = starNum;

        // No tip is shown when nothing or everything is occupied. Otherwise the template gets
        // occupied and remaining counts: starNum 1 with three stars gives 1 and 2.
        if (starNum == 0 || starNum == 3)
        {
            oppStarTipLabel.text = string.Empty;
        }
        else
        {
            // 被占领几格，未占领几格
            string message = string.Format(Localization.instance.Get("unionwarstartip"), starNum.ToString(), (stars.Count - starNum).ToString());
            oppStarTipLabel.text = message;
        }
    }

    // 关闭
    public void Close()
    {
        gameObject.SetActive(false);
        if (robotAvatars.Count > 0)
        {
            foreach (GameAvatarActor aa in robotAvatars)
            {
                DestroyImmediate(aa.gameObject);
            }
            robotAvatars.Clear();
        }
    }

    // 开始战斗
    public void FightClick()
    {
        // dialogOpenedTime must be set in realtimeSinceStartup seconds when the panel opens. After
        // 300 seconds the fight is refused and the panel closes.
        if (Time.realtimeSinceStartup - dialogOpenedTime > 300)
        {
            TipsLogic.getTipsLogic().addTips(Localization.Localize("UnionWar18"));
            // 打开界面时，超过5分钟
            Close();
            return;
        }

        if (GameUnionWarManager.instance.currentFightTimes > 0)
        {
            // 先把数据发下去
            UnionWarMessage.INSTANCE.unionWarLineId = (byte)UnionWarMap.lineId;
            UnionWarMessage.INSTANCE.unionWarPointId = (byte)UnionWarMap.map.pointId;

            // The attempt is spent before the fight starts.
            GameUnionWarManager.instance.currentFightTimes--;

            // 敌方
            Player.Instance.robotOtherPlayer.InitAtkListAll();
            Player.Instance.robotOtherPlayer.setWarBufferList();

            if (UnionWarMap.map.GetWarLine(UnionWarMap.lineId).bossBuffer != null)
            {
                Debug.Log("boss buffer:" + UnionWarMap.map.GetWarLine(UnionWarMap.lineId).bossBuffer.id);
            }           
            
            // The enemy robot gets the current line's boss buffer.
            Player.Instance.robotOtherPlayer.addUnionBuffer(UnionWarMap.map.GetWarLine(UnionWarMap.lineId).bossBuffer);
           
            // 自己
            Player.Instance.robotPlayer.InitAtkListAll();
            Player.Instance.robotPlayer.setWarBufferList();

            // The field effect comes from the current line's filedEffectPlayer key, which must
            // exist in fieldEffectTypesDic, or the indexer throws.
            string fieldEffectType = Player.Instance.pointManage.fieldEffectTypesDic[UnionWarMap.map.GetWarLine(UnionWarMap.lineId).filedEffectPlayer].fieldEffect;
            UITool.inFight(true, fieldEffectType, GameState.FightMode.UNION_WAR_PVP);

        }
        else
        {
            TipsLogic.getTipsLogic().addTips(Localization.Localize("UnionWarTips10"));
        }
    }
}
