/**
 * 协议消息的标记接口: GameRequest and GameResponse both carry it.
 */
public interface IGameMessage
{
}
