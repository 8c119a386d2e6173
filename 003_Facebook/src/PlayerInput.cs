using UnityEngine;

/// <summary>
/// The player's control of the fighting robot in the fight scene. The change buttons queue their
/// input through it, and with auto fight on it keeps the robot attacking the enemy in the fight.
/// </summary>
public class PlayerInput : MonoBehaviour {

	public static PlayerInput instance;

	[HideInInspector]
	public ActorController robot;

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
		if (manager == null || manager.fightCourse == null || manager.gamePause || !manager.autoFight) {
			return;
		}
		if (!manager.IsFighting || !CanInput()) {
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
}
