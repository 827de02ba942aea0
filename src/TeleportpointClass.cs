/*
 * Describes a map transfer point: a tile position, button text, an outgoing flag, and a target map
 * and tile, plus a cinematic name that only the second constructor sets.
 */
using UnityEngine;

public class TeleportpointClass {

//TRANSFERS

public bool outgoing;
public string buttontext;
public int posx;
public int posy;
public int targetx;
public int targety;
public int targetmap;
public string commence_cinematic;

public TeleportpointClass(int pos_x, int pos_y, bool fix, string text, int destinx, int destiny, int destin) {
	posx = pos_x;
	posy = pos_y;
	outgoing = fix;
	buttontext = text;
	targetx = destinx;
	targety = destiny;
	targetmap = destin;
	commence_cinematic = string.Empty;
}
/// <summary>
/// Concatenating with string.Empty turns a null cinematic name into an empty string, matching the
/// first constructor's default.
/// </summary>
public TeleportpointClass(int pos_x, int pos_y, bool teleport_out, string button_text, int target_x, int target_y, int target_map, string dont_teleport_open_this_cinematic_instead) {
	posx = pos_x;
	posy = pos_y;
	outgoing = teleport_out;
	buttontext = button_text;
	targetx = target_x;
	targety = target_y;
	targetmap = target_map;
	commence_cinematic = string.Empty+dont_teleport_open_this_cinematic_instead;
}
}
