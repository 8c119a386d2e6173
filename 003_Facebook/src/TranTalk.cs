/*
 * Holds a chat message's translated text with its id and language.
 */
using UnityEngine;

public class TranTalk
{
    public string id;
    public string language;
    public string tranTalk;
}//end class
