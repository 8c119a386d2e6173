/*
 * Guild chat message; language defaults to "auto" and giveStr to "+".
 */
using System;

public class UnionTalk
{
    public long uid;
    public long playerId;
    public String talkcont;
    public String name;
    public byte job;
    public String language = "auto";
    public byte talkType;
    public int partType;
    public int partId;
    public byte isSendOk;
    public string giveStr = "+";
}
