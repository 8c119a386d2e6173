/*
 * Decodes the CMD_CRYSTAL_NEXT_LEVEL reply into CrystalManager reward arrays and a boss Robot with
 * five named parts; that robot replaces pointManage's boss list before the fight starts or moves
 * on a round.
 */
using UnityEngine;

public class CrystalNextLevelResponse : GameResponse
{
	public override short CommandID()
	{
		return CmdID.CMD_CRYSTAL_NEXT_LEVEL;
	}
	
	protected override void DecodeBody(IGameInput input)
	{
		int getLength = input.GetInt();
		// Both arrays are replaced and sized by the leading count; a count of 0 leaves them empty.
		CrystalManager.getCrystalIds = new int[getLength];
		CrystalManager.getCrystalNums = new int[getLength];

		for(int i=0; i<getLength; ++i)
		{
			CrystalManager.getCrystalIds[i] = input.GetInt();
			CrystalManager.getCrystalNums[i] = input.GetInt();
		}

		//敌方
		int weaponId = input.GetInt();
		string faceName = input.GetString();
		int quality = input.GetInt();
		int cType = input.GetInt();
		string name = input.GetInt().ToString();

		int attack = input.GetInt();
		int defence = input.GetInt();
		int hp = input.GetInt();
		int crit = input.GetInt();
		int robotId = input.GetInt();

		//bossrobot
		Robot robot = new Robot();
		robot.playerId = -1;
		robot.id = robotId;
		robot.bossName = name;
		robot.initBaseData(attack, defence, hp, crit, 100);
		
		// Each i from 0 to 4 is cast to Constant.PartsTYPE; a value that matches no case leaves
		// parts.name unset.
		for (int i = 0 ; i < 5 ; i++)
		{
			Parts parts = new Parts();
			parts.colorType = cType ;
			switch ((Constant.PartsTYPE)i)
			{
			case Constant.PartsTYPE.HEAD : parts.name = faceName+"_head_"+GameTool.qualitys[quality];break;
			case Constant.PartsTYPE.ARM : parts.name = faceName+"_arm_"+GameTool.qualitys[quality];break;
			case Constant.PartsTYPE.LEG : parts.name = faceName+"_leg_"+GameTool.qualitys[quality] ;break;
			case Constant.PartsTYPE.BODY : parts.name = faceName+"_body_"+GameTool.qualitys[quality] ;break;
			// weaponId is used 1-based: weaponId 2 picks GameTool.weapons[1], and 0 would index -1
			// and throw.
			case Constant.PartsTYPE.WEAPON : parts.name = GameTool.weapons[weaponId-1]+"_weapon"+"@"+faceName+"_"+GameTool.qualitys[quality];break;
			}
			parts.initNameList();
			robot.addParts((Constant.PartsTYPE)i, parts);	
		}
		robot.initWeaponType();
		
		CrystalManager.bossRobot = robot;
		Player.Instance.pointManage.ClearBossRobotList();
		Player.Instance.pointManage.AddBossRobot(robot);
		// firstLoad is cleared after either branch, so only the first reply calls GoFight; later
		// replies need fightCourse to be a CourseCrystal, because otherwise the as-cast yields
		// null.
		if(CrystalManager.firstLoad){
			CrystalManager.GoFight();
		}else{
			(FightSceneManager.instance.fightCourse as CourseCrystal).NextRound();
		}
		CrystalManager.firstLoad = false;
	}
	
	protected override void Logic()
	{		

	}

	
	private void DebugString()
	{
	
	}
}
