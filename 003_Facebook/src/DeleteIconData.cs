/*
 * Holds the index of an icon hidden by a use-select action.
 */
using UnityEngine;

public class DeleteIconData {
	
	public int index;
	public int sufaceId;

}
