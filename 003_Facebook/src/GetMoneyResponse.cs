/*
 * Reads a mission id from the CMD_GETMONEY reply, looks that mission up in the point manager's
 * mission map and calls initPassStartMoneyTime on it. The manager, id and mission are kept in
 * fields.
 */
using Net.Game;
using UnityEngine;

//领取挂机数据请求回应
public class GetMoneyResponse : GameResponse
{
    private PointManage manage;
    private int missionId;
    private Mission mission;

    public GetMoneyResponse()
        : base()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_GETMONEY;
    }

    protected override void DecodeBody(IGameInput input)
    {
        manage = Player.Instance.pointManage;            
        missionId = input.GetInt();
        // The lookup uses the indexer, so the id must already be present in the mission map.
        mission = manage.getMissionMap()[missionId];
        mission.initPassStartMoneyTime();

    }

    protected override void Logic()
    {
    }

    private void DebugString(Mission mission)
    {
        string str = missionId + "|" ;
        Debug.Log(str);
    }
}
