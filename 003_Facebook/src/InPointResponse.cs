/*
 * Matches CMD_INPOINT replies. DecodeBody and Logic are both empty, so no part of the reply body
 * is read here.
 */
using Net.Game;

    public class InPointResponse : GameResponse
    {
        public InPointResponse()
            : base()
        {

        }
        public override short CommandID()
        {
            return CmdID.CMD_INPOINT;
        }

        protected override void DecodeBody(IGameInput input)
        {

        }
        protected override void Logic()
        {
        }
    }
