/*
 * Player-side operator. It tags robots "Player" and, when a robot joins, hands it to PlayerInput
 * and re-targets the AI of every fighting enemy at it. It also handles manual robot swaps and
 * tracks the enemy chosen with the click cross.
 */
using UnityEngine;

public class FightOperatorPlayer : FightOperator
{
    public ActorController focusEnemy;
    public bool clickOpened;
    public FightOperatorPlayer()
    {
        tag = "Player";
    }
    protected override ActorController CreateFightRobot(Robot robot, int id, bool isBoss)
    {
        ActorController actor = base.CreateFightRobot(robot, id, isBoss);
        actor.actor.isPlayer = true;
        return actor;
    }

    public override void JoinFight()
    {
        PlayerInput.instance.SetActor(currentFightRobot);
        FightSceneManager.instance.ui.warUI.playerUI.SetRobotImage();
        foreach (ActorController a in oppFightOperator.fightRobots)
        {
            if (a.actor.IsFight)
                a.InitAi(currentFightRobot);
        }
        currentFightRobot.ShowBufferEffect("PlayerHalo");
    }

    /// <summary>
    /// The input cache and move target are cleared even when the swap is refused. A swap needs
    /// swapping to be allowed, a different index and a READY robot. The outgoing robot changes out
    /// before the new one joins and changes in, then the swap buttons start their cooldowns and the
    /// change is reported to the task manager.
    /// </summary>
    public void ChangePlayer(int index)
    {
        currentFightRobot.InputCache(ActorController.INPUT_TYPE.Null);
        currentFightRobot.ClearMoveTarget();
        if (!GameState.isPlayerChangeAble)
        {
            return;
        }
        if (index == currentIndex)
            return;
        if (fightRobots[index].actor.actorState != ActorState.READY)
            return;
        fightRobots[currentIndex].ChangeOut();
        JoinFight(index);
        currentFightRobot.ChangeIn();
        FightSceneManager.instance.ui.warUI.changeButtons.CDTimeAll();
        FightSceneManager.instance.ui.warUI.changeButtons.SetSelect(index);
        Player.Instance.taskManage.currentAddLogic(GameData.Task.TaskManager.BattleType.Change, 0);
    }

    public void OpenClick(ActorController n)
    {
        this.focusEnemy = n;
        FightSceneManager.instance.ui.clickCross.OpenClick(n);
        clickOpened = true;
    }

    /// <summary>
    /// The cross closes only while the focused enemy exists and is active; otherwise clickOpened
    /// stays true.
    /// </summary>
    public void CloseClick()
    {
        if (focusEnemy != null && focusEnemy.isActiveAndEnabled)
        {
            FightSceneManager.instance.ui.clickCross.CloseClick();
            clickOpened = false;
        }
    }
}
