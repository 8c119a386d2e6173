/*
 * Syncs Player.Instance.friendMap with the CMD_FRIEND_DOWN reply: known ids get UId, name, cup,
 * level and isGive, map entries missing from the reply are removed, and friendlist is rebuilt in
 * ascending cup order before facebook.isLoadFriend is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoadFriendResponse : GameResponse
{
	private List<Friend> list;
	private Dictionary<string,Friend> friendMap;
	private Friend friend;
	private bool isAdd;
	private Dictionary<string,int> idList = new Dictionary<string, int>();
	private List<string> delList = new List<string>();
	public LoadFriendResponse()
	{
		
	}
	
	public override short CommandID()
	{
		return CmdID.CMD_FRIEND_DOWN;
	}
	
	protected override void DecodeBody(IGameInput input)
	{
		list = Player.Instance.friendlist;
		friendMap = Player.Instance.friendMap;
		int getLength = input.GetInt();
		for(int i=0; i<getLength; ++i)
		{
			string id = input.GetString();
			if(friendMap.ContainsKey(id))
			{
				// Each id may appear only once per reply, since Dictionary.Add throws on a
				// repeated key.
				idList.Add(id, 0);
				friend = friendMap[id];
				friend.UId = input.GetLong();
				friend.name = input.GetString();
				friend.cup = input.GetInt();
				friend.level = input.GetInt();
				if(input.GetByte() == 0){
					friend.isGive = false;
				}else{
					friend.isGive = true;
				}
			}
			else
			{
				// An unknown id still consumes the same long, string, two ints and byte, which
				// keeps the stream aligned.
				input.GetLong();
				input.GetString();
				input.GetInt();
				input.GetInt();
				input.GetByte();
			}
		}
		Logic();
	}

	private void addList(Friend friend){
		isAdd = false;
		for(int i = 0; i < list.Count; i++){
			if(friend.cup < list[i].cup){
				isAdd = true;
				list.Insert(i, friend);
				break;
			}
		}
		if(!isAdd){
			list.Add(friend);
		}
	}
	
	protected override void Logic()
	{
		// Keys are collected in delList first because friendMap cannot be modified while its Keys
		// are being enumerated.
		foreach (string key in friendMap.Keys)
		{
			if(!idList.ContainsKey(key)){
				delList.Add(key);
			}
		}
		for(int i = 0; i < delList.Count; i++){
			friendMap.Remove(delList[i]);
		}
		list.Clear();
		foreach(Friend friend in friendMap.Values){
			addList(friend);
		}
		Player.Instance.facebook.isLoadFriend = true;
	}
}
