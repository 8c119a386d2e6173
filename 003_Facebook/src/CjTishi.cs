/*
 * Pairs an int type with a content string, both set by the constructor.
 */
using UnityEngine;

public class CjTishi {

	public int type;
	public string cont;

	public CjTishi(int myType, string myCont) {
		type = myType;
		cont = myCont;
	}
}
