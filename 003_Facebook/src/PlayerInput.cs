using UnityEngine;

/// <summary>
/// The player's control of the fighting robot in the fight scene. A touch skips the start scenes; in the
/// fight a touch held charges (StartXL, CloseXL on release; a charged release only strikes), a tap on an
/// enemy attacks it, a tap on the ground moves there (on the robot itself: stand), a slide dodges that way or,
/// with full energy, starts the super (also in the tutorial's super step), and each touch during the super's
/// tapping phase flips. The change buttons queue their input through it, and with auto fight on it keeps the
/// robot attacking the enemy in the fight.
/// </summary>
public class PlayerInput : MonoBehaviour {

	public static PlayerInput instance;

	[System.NonSerialized]
	public ActorController robot;

	Vector3 touchedAt;

	void Awake() {
		instance = this;
	}

	void OnDestroy() {
		if (instance == this) {
			instance = null;
		}
	}

	public void SetActor(ActorController actor) {
		robot = actor;
	}

	/// <summary>
	/// Input is taken while the robot is fighting, can act, and no super skill is running.
	/// </summary>
	public bool CanInput() {
		return robot != null && robot.actor.IsFight
			&& robot.actor.currentInputState != GameState.InputState.NONE && !GameState.isSupering;
	}

	void Update() {
		FightSceneManager manager = FightSceneManager.instance;
		if (manager == null || manager.fightCourse == null || manager.gamePause) {
			return;
		}
		bool down = Input.GetMouseButtonDown(0), up = Input.GetMouseButtonUp(0);
		if (down) {
			manager.clicked = true;
			touchedAt = Input.mousePosition;
		}
		if (!manager.IsFighting || robot == null) {
			return;
		}
		if (robot.skillManager.sliping) {
			if (up) robot.InputCache(ActorController.INPUT_TYPE.Flip);
			return;
		}
		if (!CanInput()) {
			return;
		}
		if (down || up) {
			Touched(manager, down);
			return;
		}
		if (!manager.autoFight) {
			return;
		}
		ActorController enemy = manager.fightCourse.player.focusEnemy;
		if (enemy == null || !enemy.actor.IsFight) {
			enemy = manager.fightCourse.enemy.currentFightRobot;
		}
		if (enemy != null && !robot.IsInputCache(ActorController.INPUT_TYPE.NormalAttack)) {
			robot.InputCache(ActorController.INPUT_TYPE.NormalAttack, enemy);
		}
	}

	// the tutorial takes only the touch its step asks for while it holds the player's input
	void Touched(FightSceneManager manager, bool down) {
		FightTeach teach = FightTeach.instance;
		FightOperatorPlayer player = manager.fightCourse.player;
		if (down) {
			if (!teach.noInput) robot.XlCache(ActorController.INPUT_TYPE.StartXL);
			return;
		}
		if (!teach.noInput) robot.XlCache(ActorController.INPUT_TYPE.CloseXL);
		if (robot.actor.xlState == Actor.XLState.FULL) return;
		Vector3 from = Ground(touchedAt), to = Ground(Input.mousePosition);
		if (Input.mousePosition != touchedAt) {
			if (robot.actor.currentMp >= robot.actor.totalMp && (!teach.noInput || teach.IsState("dosuper"))) {
				robot.InputCache(ActorController.INPUT_TYPE.Super, "Super1");
				return;
			}
			if (teach.noInput && !teach.IsFangun) return;
			robot.InputCache(ActorController.INPUT_TYPE.Dodge, new Vector2(to.x - from.x, to.z - from.z));
			if (teach.IsFangun) teach.NextStep();
			return;
		}
		ActorController enemy = EnemyAt(manager, Input.mousePosition);
		if (enemy != null) {
			if (teach.noInput && !teach.IsState("click") && !teach.IsState("clickAgain")) return;
			player.OpenClick(enemy);
			robot.InputCache(ActorController.INPUT_TYPE.NormalAttack, enemy);
			if (teach.noInput) teach.NextStep();
			return;
		}
		if (teach.noInput && !teach.IsClickAble) return;
		player.CloseClick();
		if (Vector3.Distance(to, GameTool.PositionY0(robot.transform.position)) < robot.actor.ActorRange) {
			robot.InputCache(ActorController.INPUT_TYPE.Stand);
		} else {
			robot.InputCache(ActorController.INPUT_TYPE.Move, to, true, true);
		}
		if (teach.IsClickAble) teach.NextStep();
	}

	// where the touch's ray from the main camera meets the ground
	static Vector3 Ground(Vector3 screen) {
		Ray ray = Camera.main.ScreenPointToRay(screen);
		return ray.GetPoint(-ray.origin.y / ray.direction.y);
	}

	// the fighting enemy whose hit sphere the touch's ray passes through
	static ActorController EnemyAt(FightSceneManager manager, Vector3 screen) {
		Ray ray = Camera.main.ScreenPointToRay(screen);
		foreach (ActorController a in manager.fightCourse.enemy.fightRobots) {
			HitCollider hit = a.GetComponentInChildren<HitCollider>();
			if (!a.actor.IsFight || hit == null) continue;
			Vector3 centre = hit.transform.position - ray.origin;
			float radius = hit.GetComponent<SphereCollider>().radius * hit.transform.lossyScale.x;
			if ((centre - ray.direction * Vector3.Dot(centre, ray.direction)).magnitude <= radius) return a;
		}
		return null;
	}
}
