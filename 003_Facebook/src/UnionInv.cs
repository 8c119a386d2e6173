/// <summary>
/// Guild invitation with names, a read flag and note text.
/// </summary>
public class UnionInv
{
    public long unionId;
    public string unionName;
    public string personName;
    public byte isRead;
    public string cont; // 邀请公会的备注
}
