/*
 * Defines only the request side of CMD_UNION_WAR_FIELD, with an empty body and a resend value of
 * 1.
 */
using UnityEngine;


public class UnionWarFieldRequest : GameRequest
{
    public UnionWarFieldRequest()
        : base()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_WAR_FIELD;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
    }
}
