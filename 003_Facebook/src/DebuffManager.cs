using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The debuffs and crazy states of one fighter, by name:
/// faint, poison, weak, slow - built up by the hits of an attacker with that buff ("add"); each
/// hit adds to the state's count, which falls by debuffDown a second, and a full count
/// (debuffCountTotal, or debuffCountPvp in PvP) opens the state for its time;
/// firstfaint - a faint at once, from the FIRST_BLOOD buff;
/// freeze, humb - opened by the wind and the water fields, freeze is broken by a hit;
/// sandslow - 1 while the fighter stands in a sand pool, 2 once out of it;
/// crazyplayer - open while any of its causes lasts (the crazy fight effect, low life, another
/// fighter going crazy);
/// crazyhp, crazytime - a boss going crazy (from the start, on low life, after a time).
/// Times run on the fight clock (FightTimeManager).
/// </summary>
public class DebuffManager
{
	private ActorController actorController;
	private Dictionary<string, DebuffBase> debuffs = new Dictionary<string, DebuffBase> ();

	public DebuffManager (ActorController actorController)
	{
		this.actorController = actorController;
		debuffs.Add ("faint", new DebuffFaint (actorController, false));
		debuffs.Add ("firstfaint", new DebuffFaint (actorController, true));
		debuffs.Add ("poison", new DebuffPoison (actorController));
		debuffs.Add ("weak", new DebuffCount (actorController, "Weak", GameResources.fightDataBase.debuffWeakTime));
		debuffs.Add ("slow", new DebuffSlow (actorController));
		debuffs.Add ("freeze", new DebuffFreeze (actorController));
		debuffs.Add ("humb", new DebuffHumb (actorController));
		debuffs.Add ("sandslow", new DebuffSandSlow (actorController));
		debuffs.Add ("crazyplayer", new DebuffCrazyPlayer (actorController));
		debuffs.Add ("crazyhp", new DebuffCrazyHp (actorController));
		debuffs.Add ("crazytime", new DebuffCrazyTime (actorController));
	}

	/// <summary>
	/// On a revive: every debuff is shut and its count cleared; crazy states stay.
	/// </summary>
	public void Init (ActorController actorController)
	{
		this.actorController = actorController;
		foreach (DebuffBase d in debuffs.Values) {
			if (d is DebuffBaseCrazy) {
				continue;
			}
			if (d.open) {
				d.CloseDebuff ();
			}
			DebuffCount c = d as DebuffCount;
			if (c != null) {
				c.count = 0f;
			}
		}
	}

	public void Update ()
	{
		foreach (DebuffBase d in debuffs.Values) {
			d.Update ();
		}
	}

	public void AddArgs (string name, params object[] args)
	{
		if (debuffs.ContainsKey (name)) {
			debuffs [name].AddArgs (args);
		}
	}

	public bool IsOpen (string name)
	{
		return debuffs.ContainsKey (name) && debuffs [name].open;
	}

	public void CloseDebuff (string name)
	{
		if (IsOpen (name)) {
			debuffs [name].CloseDebuff ();
		}
	}

	public bool IsFaint {
		get { return IsOpen ("faint") || IsOpen ("firstfaint"); }
	}

	public bool IsFreeze {
		get { return IsOpen ("freeze"); }
	}

	public bool IsSlow {
		get { return IsOpen ("slow"); }
	}

	public bool IsSandSlow {
		get { return IsOpen ("sandslow"); }
	}

	public bool IsWeak {
		get { return IsOpen ("weak"); }
	}

	public bool IsCrazy {
		get { return IsOpen ("crazyplayer") || IsOpen ("crazyhp") || IsOpen ("crazytime"); }
	}

	/// <summary>
	/// Any state that hampers the fighter (not the crazy ones, nor the sand).
	/// </summary>
	public bool IsDebuffing {
		get { return IsFaint || IsOpen ("poison") || IsWeak || IsSlow || IsFreeze || IsOpen ("humb"); }
	}

	/// <summary>
	/// A state that closes itself once its time on the fight clock has passed.
	/// </summary>
	private class DebuffTimed : DebuffBaseEffect
	{
		public DebuffTimed (ActorController actorController) : base(actorController)
		{
		}

		protected void Open (float time)
		{
			debuffDurationTime = time;
			OpenDebuff ();
		}

		public override void Update ()
		{
			if (open && FightTimeManager.instance.GetTimePass ("debuffStartTime", this) > DebuffDurationTime) {
				CloseDebuff ();
			}
		}
	}

	/// <summary>
	/// A state built up by hits: AddArgs(_, attacker, value).
	/// </summary>
	private class DebuffCount : DebuffTimed
	{
		public float count;
		protected string name;
		protected float baseTime;
		protected ActorController attacker;

		public DebuffCount (ActorController actorController, string name, float baseTime) : base(actorController)
		{
			this.name = name;
			this.baseTime = baseTime;
		}

		public override void AddArgs (params object[] args)
		{
			// Nothing builds up while the state is on, nor on a fighter that takes no debuff.
			if (!BufferCanOpen || actorController.actor.IsHasBuffer (Buffer.BufferType.NO_DEBUFF)) {
				return;
			}
			attacker = args [1] as ActorController;
			FightDataBase data = GameResources.fightDataBase;
			float value = Convert.ToSingle (args [2]) * data.debuffAddScale;
			// A fainted fighter builds up the others faster.
			if (actorController.debuffManager.IsFaint) {
				value *= data.debuffFaintCountScale;
			}
			if (actorController.actor.IsHasBuffer (Buffer.BufferType.DEBUFF_RESIST_UP)) {
				value /= actorController.actor.refBufferValues [0];
			}
			count += value;
			int max = GameState.isPvp ? data.debuffCountPvp : data.debuffCountTotal;
			if (count >= max) {
				count = 0f;
				Open (DebuffTime ());
			}
		}

		/// <summary>
		/// The state's time, longer for an attacker with DEBUFF_TIME_LONG, then through the
		/// fighter's own GetDebuffTime (DEBUFF_TIME_LESS).
		/// </summary>
		protected virtual float DebuffTime ()
		{
			float time = baseTime;
			if (attacker != null && attacker.actor.IsHasBuffer (Buffer.BufferType.DEBUFF_TIME_LONG)) {
				time *= attacker.actor.refBufferValues [0];
			}
			return actorController.actor.GetDebuffTime (time);
		}

		public override void Update ()
		{
			base.Update ();
			if (!open && count > 0f) {
				count -= GameResources.fightDataBase.debuffDown * FightTimeManager.instance.DetalTime;
				if (count < 0f) {
					count = 0f;
				}
			}
		}

		public override void OpenDebuff ()
		{
			base.OpenDebuff ();
			actorController.ShowBufferEffect ("Debuff_" + name);
			EffectManager.ShowDebuffWord (name.ToLower (), actorController.playerCenter);
		}

		public override void CloseDebuff ()
		{
			base.CloseDebuff ();
			actorController.CloseBufferEffect ("Debuff_" + name);
		}
	}

	/// <summary>
	/// faint, and firstfaint (AddArgs("open", attacker): a longer faint at once). A fighter with
	/// LIFE_FAINT faints once when its life drops below that share.
	/// </summary>
	private class DebuffFaint : DebuffCount
	{
		private bool first;
		private bool lifeFainted;

		public DebuffFaint (ActorController actorController, bool first) : base(actorController, "Faint", first ? GameResources.fightDataBase.debuffFirstFaintTime : GameResources.fightDataBase.debuffFaintTime)
		{
			this.first = first;
		}

		public override void AddArgs (params object[] args)
		{
			if (!first) {
				base.AddArgs (args);
				return;
			}
			if (BufferCanOpen) {
				attacker = args.Length > 1 ? args [1] as ActorController : null;
				Open (DebuffTime ());
			}
		}

		protected override float DebuffTime ()
		{
			float time = base.DebuffTime ();
			DebuffManager m = actorController.debuffManager;
			if (m.IsSlow || m.IsFreeze) {
				time *= GameResources.fightDataBase.debuffSlowFreezeTimeScale;
			}
			return time;
		}

		public override void Update ()
		{
			base.Update ();
			Actor actor = actorController.actor;
			if (!first && !lifeFainted && BufferCanOpen && actor.IsHasBuffer (Buffer.BufferType.LIFE_FAINT)
				&& actor.currentHp < actor.totalHp * actor.refBufferValues [0]) {
				lifeFainted = true;
				attacker = null;
				Open (DebuffTime ());
			}
		}

		public override void OpenDebuff ()
		{
			open = true;
			FightTimeManager.instance.SetStartTime ("debuffStartTime", true, this);
			actorController.DoFaint ();
		}

		public override void CloseDebuff ()
		{
			open = false;
			actorController.FaintOver ();
		}
	}

	/// <summary>
	/// Poison takes a share of the attacker's attack every poisonCountTime seconds.
	/// </summary>
	private class DebuffPoison : DebuffCount
	{
		public DebuffPoison (ActorController actorController) : base(actorController, "Poison", GameResources.fightDataBase.debuffPosionTime)
		{
		}

		public override void OpenDebuff ()
		{
			base.OpenDebuff ();
			FightTimeManager.instance.SetStartTime ("poisonCount", true, this);
		}

		public override void Update ()
		{
			base.Update ();
			FightDataBase data = GameResources.fightDataBase;
			if (open && attacker != null && FightTimeManager.instance.GetTimePass ("poisonCount", this) >= data.poisonCountTime) {
				FightTimeManager.instance.SetStartTime ("poisonCount", true, this);
				float scale = GameState.isTreasureIsland ? data.poisonLifeScaleTreasureIsland : data.poisonLifeScale;
				int dam = Mathf.Max (1, (int)(attacker.actor.Atk * scale));
				actorController.actor.HpChange (-dam, actorController.playerCenter, 2);
			}
		}
	}

	/// <summary>
	/// Slow; a treasure island boss also walks its path slower (debuffSlowTreasureLandSpeedScale).
	/// </summary>
	private class DebuffSlow : DebuffCount
	{
		public DebuffSlow (ActorController actorController) : base(actorController, "Slow", GameResources.fightDataBase.debuffSlowTime)
		{
		}

		public override void OpenDebuff ()
		{
			base.OpenDebuff ();
			AiTreasureLand ai = actorController.ai as AiTreasureLand;
			if (ai != null) {
				ai.ChangeItweenBossSpeed (GameResources.fightDataBase.debuffSlowTreasureLandSpeedScale);
			}
		}

		public override void CloseDebuff ()
		{
			base.CloseDebuff ();
			AiTreasureLand ai = actorController.ai as AiTreasureLand;
			if (ai != null) {
				ai.ChangeItweenBossSpeed (1f);
			}
		}
	}

	/// <summary>
	/// AddArgs("open") freezes the fighter for debuffFreezeTime; AddArgs("close") ends it (a hit).
	/// </summary>
	private class DebuffFreeze : DebuffTimed
	{
		public DebuffFreeze (ActorController actorController) : base(actorController)
		{
		}

		public override void AddArgs (params object[] args)
		{
			if ("open".Equals (args [0])) {
				if (BufferCanOpen) {
					Open (actorController.actor.GetDebuffTime (GameResources.fightDataBase.debuffFreezeTime));
				}
			} else if ("close".Equals (args [0]) && open) {
				CloseDebuff ();
			}
		}

		public override void OpenDebuff ()
		{
			base.OpenDebuff ();
			actorController.DoFreeze ();
		}

		public override void CloseDebuff ()
		{
			base.CloseDebuff ();
			actorController.FreezeOver ();
		}
	}

	/// <summary>
	/// AddArgs("open") for debuffHumbTime: the fighter cannot dodge; AddArgs("show") shows the word
	/// when it tries.
	/// </summary>
	private class DebuffHumb : DebuffTimed
	{
		public DebuffHumb (ActorController actorController) : base(actorController)
		{
		}

		public override void AddArgs (params object[] args)
		{
			if ("open".Equals (args [0])) {
				if (BufferCanOpen) {
					Open (actorController.actor.GetDebuffTime (GameResources.fightDataBase.debuffHumbTime));
				}
			} else if ("show".Equals (args [0])) {
				EffectManager.ShowDebuffWord ("humb", actorController.playerCenter);
			}
		}

		public override void OpenDebuff ()
		{
			base.OpenDebuff ();
			actorController.ShowBufferEffect ("Debuff_Humb");
		}

		public override void CloseDebuff ()
		{
			base.CloseDebuff ();
			actorController.CloseBufferEffect ("Debuff_Humb");
		}
	}

	/// <summary>
	/// AddArgs(1) in a sand pool, AddArgs(2) out of it.
	/// </summary>
	private class DebuffSandSlow : DebuffBase
	{
		public DebuffSandSlow (ActorController actorController) : base(actorController)
		{
		}

		public override void OpenDebuff ()
		{
			open = true;
		}

		public override void CloseDebuff ()
		{
			open = false;
		}

		public override void Update ()
		{
		}

		public override void AddArgs (params object[] args)
		{
			if (Convert.ToInt32 (args [0]) == 1) {
				OpenDebuff ();
			} else {
				CloseDebuff ();
			}
		}
	}

	/// <summary>
	/// AddArgs("open", cause[, seconds]) / AddArgs("close", cause): open while any cause lasts;
	/// "double" (another fighter went crazy) lasts the given seconds, the others until closed.
	/// </summary>
	private class DebuffCrazyPlayer : DebuffBaseCrazy
	{
		private Dictionary<string, float> causes = new Dictionary<string, float> ();

		public DebuffCrazyPlayer (ActorController actorController) : base(actorController)
		{
		}

		public override void AddArgs (params object[] args)
		{
			string cause = (string)args [1];
			if ("open".Equals (args [0])) {
				float end = float.MaxValue;
				if (args.Length > 2) {
					end = FightTimeManager.instance.CurrentTime + Convert.ToSingle (args [2]);
				}
				causes [cause] = end;
				if (!open) {
					OpenDebuff ();
				}
			} else if ("close".Equals (args [0])) {
				causes.Remove (cause);
				if (open && causes.Count == 0) {
					CloseDebuff ();
				}
			}
		}

		public override void Update ()
		{
			if (!open) {
				return;
			}
			List<string> over = new List<string> ();
			foreach (KeyValuePair<string, float> c in causes) {
				if (FightTimeManager.instance.CurrentTime >= c.Value) {
					over.Add (c.Key);
				}
			}
			foreach (string c in over) {
				causes.Remove (c);
			}
			if (causes.Count == 0) {
				CloseDebuff ();
			}
		}

		public override void OpenDebuff ()
		{
			base.OpenDebuff ();
			actorController.ShowBufferEffect ("Rage_L");
			actorController.ShowBufferEffect ("Rage_R");
			SetSpeed ();
		}

		public override void CloseDebuff ()
		{
			base.CloseDebuff ();
			actorController.CloseBufferEffect ("Rage_L");
			actorController.CloseBufferEffect ("Rage_R");
			SetSpeed ();
		}

		private void SetSpeed ()
		{
			if (actorController.currentAnimation != null) {
				actorController.currentAnimation.speed = actorController.actor.AnimSpeed;
			}
		}
	}

	/// <summary>
	/// A boss's crazy state on low life: AddArgs("open", _) for the rest of the fight (from the
	/// start, or the crazy fight effect), or by itself for hpCrazyTime seconds once its life is below
	/// hpCrazyHp. Its AI then favours its crazy action.
	/// </summary>
	private class DebuffCrazyHp : DebuffBaseCrazy
	{
		private float endTime;
		private bool lifeCrazy;

		public DebuffCrazyHp (ActorController actorController) : base(actorController)
		{
		}

		public override void AddArgs (params object[] args)
		{
			if ("open".Equals (args [0])) {
				endTime = float.MaxValue;
				if (!open) {
					OpenDebuff ();
				}
			}
		}

		public override void Update ()
		{
			Actor actor = actorController.actor;
			BossData data = actor.robot.bossData;
			if (open) {
				if (FightTimeManager.instance.CurrentTime >= endTime) {
					CloseDebuff ();
				}
			} else if (!lifeCrazy && actor.isBoss && data != null && data.hpCrazyTime > 0
				&& actor.currentHp < actor.totalHp * data.hpCrazyHp) {
				lifeCrazy = true;
				endTime = FightTimeManager.instance.CurrentTime + data.hpCrazyTime;
				OpenDebuff ();
			}
		}

		public override void OpenDebuff ()
		{
			base.OpenDebuff ();
			ShowRageEffect ();
			actorController.SendMessage ("BossHpCrazyStart", SendMessageOptions.DontRequireReceiver);
		}

		public override void CloseDebuff ()
		{
			base.CloseDebuff ();
			CloseRageEffect ();
			actorController.SendMessage ("BossHpCrazyOver", SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// A boss's crazy state once timeCrazyTime seconds of the fight have passed, for the rest of
	/// it (attack and defence by timeCrazyScale).
	/// </summary>
	private class DebuffCrazyTime : DebuffBaseCrazy
	{
		public DebuffCrazyTime (ActorController actorController) : base(actorController)
		{
		}

		public override void Update ()
		{
			Actor actor = actorController.actor;
			BossData data = actor.robot.bossData;
			if (!open && actor.isBoss && data != null && data.timeCrazyTime > 0
				&& FightTimeManager.instance.GetTimePass ("fightStart", actor) >= data.timeCrazyTime) {
				OpenDebuff ();
			}
		}

		public override void OpenDebuff ()
		{
			base.OpenDebuff ();
			actorController.ShowBufferEffect ("Rage_L");
			actorController.ShowBufferEffect ("Rage_R");
		}

		public override void CloseDebuff ()
		{
			base.CloseDebuff ();
			actorController.CloseBufferEffect ("Rage_L");
			actorController.CloseBufferEffect ("Rage_R");
		}
	}
}
