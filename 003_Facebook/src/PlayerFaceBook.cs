/*
 * Keeps a player's social-login data, with the token restored from PlayerPrefs, default "-1".
 */
using UnityEngine;

public class PlayerFaceBook
{

    public bool isLoadFriend = false;
    public string id;
    public string token = "-1";

    public byte[] photo;
    public string url;
    public PlayerFaceBook()
    {
        token = PlayerPrefs.GetString("facebook", "-1");
    }
}
