/// <summary>
/// 狂暴
/// </summary>
public class DebuffBaseCrazy : DebuffBase {
   
    public DebuffBaseCrazy(ActorController actorController):base(actorController) {}

    /// <summary>
    /// Marks the debuff active, then tells each other actor that holds a CRAZY_DOUBLE buffer; the
    /// rage visuals are not started here.
    /// </summary>
    public override void  OpenDebuff ()
	{
		open = true;
        DoubleCrazyCheckOpen();
    }

    public override void  CloseDebuff ()
	{
		open = false;
        DoubleCrazyCheckClose();
    }

    public override void  Update ()
	{
	}

    public override void  AddArgs (params object[] args)
	{
	}

    /// <summary>
    /// Shows both rage effects and sets the current animation speed to the boss data's rage speed;
    /// CloseRageEffect undoes both.
    /// </summary>
    protected void ShowRageEffect() {
        actorController.ShowBufferEffect("Rage_L");
        actorController.ShowBufferEffect("Rage_R");
        actorController.currentAnimation.speed = actorController.actor.robot.bossData.hpCrazySpeed;
    }

    protected void CloseRageEffect() {
        actorController.CloseBufferEffect("Rage_L");
        actorController.CloseBufferEffect("Rage_R");
        // Restores the actor's normal animation speed instead of a saved earlier value.
        actorController.currentAnimation.speed = actorController.actor.AnimSpeed;
    }

    protected void DoubleCrazyCheckOpen() {
        foreach (ActorController temp in FightSceneManager.instance.actors) {
            if (temp == actorController) {
                continue;
            }
            if (temp.actor.IsHasBuffer(Buffer.BufferType.CRAZY_DOUBLE)) {
                // Passes the other actor's first buffer value as the last argument to that actor's
                // debuff manager.
                temp.debuffManager.AddArgs("crazyplayer", "open", "double", temp.actor.refBufferValues[0]);
            }
        }
    }

    protected void DoubleCrazyCheckClose() {
        foreach (ActorController temp in FightSceneManager.instance.actors) {
            if (temp == actorController) {
                continue;
            }
            
        }
    }
}
