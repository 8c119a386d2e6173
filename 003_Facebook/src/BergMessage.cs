/// <summary>
/// Builds two request objects and passes them to the shared RPC client's SendAsync; sendToRobot
/// takes the robot id from the player's currently selected robot.
/// </summary>
public class BergMessage
{
	public static readonly BergMessage INSTANCE = new BergMessage();

	public void sendToRobot(int index, int bergId)
	{
		ToRobotRequest request = new ToRobotRequest();
		request.rid = Player.Instance.robotPlayer.selectRobot.id;
		request.index = index;
		request.bergId = bergId;
		BeelzebubRpcClient.INSTANCE.SendAsync(request);
	}

	public void sendBergUpdate(int bergId)
	{
		BergUpdateRequest request = new BergUpdateRequest();
		request.bergId = bergId;
		BeelzebubRpcClient.INSTANCE.SendAsync(request);
	}
}
