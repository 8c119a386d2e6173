/// <summary>
/// Base for timed debuffs: opening marks the debuff active and records a start time with
/// FightTimeManager under "debuffStartTime" for this instance, and BufferCanOpen refuses another
/// open while it is active.
/// </summary>
public  class DebuffBaseEffect : DebuffBase {
    protected float debuffDurationTime;
    public DebuffBaseEffect(ActorController actorController) : base(actorController) {   
    }

	public override void  OpenDebuff ()
	{
		open = true;
		FightTimeManager.instance.SetStartTime ("debuffStartTime", true, this);
}

    public override void CloseDebuff() {
        open = false;
    }

    public override void  Update ()
	{
	}

    public override void  AddArgs (params object[] args)
	{
	}

    public virtual bool BufferCanOpen {
        get {
            if (open) {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Returns the protected field, which stays 0 unless a subclass sets it.
    /// </summary>
    public virtual float DebuffDurationTime {
        get {
            return debuffDurationTime;
        }
    }
}
