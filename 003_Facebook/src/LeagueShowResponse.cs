using System;


	/// <summary>
	/// Reads the league state, plus level and position only when the state is 1, then clears
	/// LogoLogic.startLoadScenes while on the logo screen.
	/// </summary>
	public class LeagueShowResponse : GameResponse
	{
		public LeagueShowResponse ()
		{
		}
		
		public override short CommandID ()
		{
			return CmdID.CMD_GETLEAVESHOW;

		}
		
		protected override void DecodeBody(IGameInput input)
		{
			
			Player.Instance.gameLeague.state = input.GetInt();
			
			if (Player.Instance.gameLeague.state == 1)
			{
				Player.Instance.gameLeague.leagueLevel = input.GetInt();
				Player.Instance.gameLeague.myNum = input.GetInt();
			}
			
			Logic();
		}
		
		protected override void Logic()
		{
			// The flag changes only when TeacherData.screen is "logo"; on any other screen it
			// stays as it is.
			if(TeacherData.screen.Equals("logo"))
			{
                LogoLogic.startLoadScenes = false;
			}
		}
	}
