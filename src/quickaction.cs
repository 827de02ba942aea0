/*
 * Plain record naming an action, its type, and a skill or spell number and level.
 */
using UnityEngine;
using SpriteTile;

public class quickaction {
	public string actionname;
	public string actiontype;
	public int skillspellnumber;
	public int skillspelllevel;
}
