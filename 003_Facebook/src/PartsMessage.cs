/// <summary>
/// Sends part, color, upgrade, evolve and dismiss requests through BeelzebubRpcClient.INSTANCE.
/// Every method except SendCastOff and SendDisMiss reads the robot id from
/// Player.Instance.robotPlayer.selectNum at call time, so the selection must be set before calling.
/// SendCastOff identifies its target by gameId instead, and SendDisMiss takes its robot id as an
/// argument.
/// </summary>
public class PartsMessage{
	public static readonly PartsMessage INSTANCE = new PartsMessage ();

	public PartsMessage (){}

	public void SendChange(PartsChangeData partsData){
		ChangeRequest change = new ChangeRequest ();
		change.partsData = partsData;
		change.robotId = Player.Instance.robotPlayer.selectNum;
		BeelzebubRpcClient.INSTANCE.SendAsync (change);
	}

	public void SendColor(int colorType, int color){
		ColorRequest color1 = new ColorRequest ();
		color1.robotId = Player.Instance.robotPlayer.selectNum;
		// colorType is narrowed to short, so only values within the short range arrive unchanged.
		color1.colorType = (short)colorType;
		color1.color = color;
		BeelzebubRpcClient.INSTANCE.SendAsync (color1);
		// Job progress for coloring is added after the send, in both the free path and the bought
		// path.
		Player.Instance.jobManage.addColor ();
	}

	public void SendColorBuy(int colorType, int color, int rmb){
		ColorBuyRequest colorBuyRequest = new ColorBuyRequest ();
		colorBuyRequest.robotId = Player.Instance.robotPlayer.selectNum;
		colorBuyRequest.colorType = (short)colorType;
		colorBuyRequest.color = color;
		colorBuyRequest.rmb = rmb;
		BeelzebubRpcClient.INSTANCE.SendAsync (colorBuyRequest);
		Player.Instance.jobManage.addColor ();
	}

	public void SendUpdate(UpdateData data){
		UpdateRequest update = new UpdateRequest ();
		update.robotId = Player.Instance.robotPlayer.selectNum;
		update.data = data;
		BeelzebubRpcClient.INSTANCE.SendAsync (update);
	}

	public void SendCastOff(long gameId){
		CastOffRequest castOffRequest = new CastOffRequest ();
		castOffRequest.gameId = gameId;
		// The player's current money is sent along, and task progress is added after the send.
		castOffRequest.money = Player.Instance.money;
		BeelzebubRpcClient.INSTANCE.SendAsync (castOffRequest);
		Player.Instance.taskManage.currentAddLogic (8, 0, null);
	}

	public void SendUpdateRMb(UpdateData data){
		RmbUpdateRequest update = new RmbUpdateRequest ();
		update.robotId = Player.Instance.robotPlayer.selectNum;
		update.data = data;
		BeelzebubRpcClient.INSTANCE.SendAsync (update);
	}

	public void SendDragEolve(Parts part , long gameId , Parts usePart , int useNum){
		DragEolveRequest drag = new DragEolveRequest ();
		drag.robotId = Player.Instance.robotPlayer.selectNum;
		drag.part = part;
		drag.gameId = gameId;
		drag.usePart = usePart;
		// Both the target part and the used part with its count are passed through unchanged.
		drag.useNum = useNum;
		BeelzebubRpcClient.INSTANCE.SendAsync (drag);
	}

	public void SendEolve(int type){
		EolveRequest eolveRequest = new EolveRequest ();
		eolveRequest.robotId = Player.Instance.robotPlayer.selectNum;
		// The part type is narrowed to short, as in SendBreak.
		eolveRequest.partType = (short)type;
		BeelzebubRpcClient.INSTANCE.SendAsync (eolveRequest);
	}

	public void SendBreak(int type){
		BreakRequest breakRequest = new BreakRequest ();
		breakRequest.robotId = Player.Instance.robotPlayer.selectNum;
		breakRequest.partType = (short)type;

		BeelzebubRpcClient.INSTANCE.SendAsync (breakRequest);
	}

	public void SendDisMiss(int rid){
		DisMissReques d = new DisMissReques ();
		d.robotId = rid;
		BeelzebubRpcClient.INSTANCE.SendAsync (d);
	}
}
