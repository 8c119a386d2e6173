/*
 * Sends CMD_INPOINT with pointId then homeLevel as two ints, and isReSend returns 1. DebugString
 * logs them pipe-joined, so pointId 4 and homeLevel 2 prints "4|2".
 */
using UnityEngine;
using Net.Game;


    public class InPointRequest : GameRequest
    {
        public int pointId;
        public int homeLevel;

        public InPointRequest()
            : base()
        {

        }
        public override short CommandID()
        {
            return CmdID.CMD_INPOINT;
        }

        public override byte isReSend()
        {
            return 1;
        }
        protected override void EncodeBody(IGameOutput output)
        {
            output.PutInt(pointId);
            output.PutInt(homeLevel);
        }

        private void DebugString() {
            string str = pointId + "|" + homeLevel;
            Debug.Log(str);
        }
    }
