/// <summary>
/// 减益状态
/// </summary>
public abstract  class DebuffBase   {
    /// <summary>
    /// Owner this debuff acts on; only the constructor that takes it sets it, so the parameterless
    /// constructor leaves it null.
    /// </summary>
    public ActorController actorController;
    public bool open;
    public DebuffBase() { }
    public DebuffBase(ActorController actorController) {
        this.actorController = actorController;
    }
	/// <summary>
	/// Subclasses set open here and clear it in CloseDebuff.
	/// </summary>
	public abstract void OpenDebuff ();
	public abstract void CloseDebuff ();
	public abstract void Update ();
	public abstract void AddArgs (params object[] args);
}
