using UnityEngine;
using System.Collections.Generic;

public class fightplayerclass {

public string status;

public int picid;
public int posx;
public int posy;

public int playertimer;
public int effectsscheduler;
public int stunticker;
public string stuntype; //stun or paralyse
public int poisonticker;
public int bleedeffect; //0 not, 1 normal, cant poison, 2 trapped and bled. item or firebreath 3 FREEZENProtection, 4 Equipped move speed malus for 1 turn.
public int coldeffect; //0 not, 1 normal, cant bleed,2 ignites, cant bleed. item or firebreath 3 FREEZENProtection, 4 Equipped move speed malus for 1 turn.

/// <summary>
/// Starts at 0, not -1 as in fightallyclass.
/// </summary>
public int last_monster_target;
public List<int> layers_in_which_I_have_condition_tiles = new List<int>();
}
