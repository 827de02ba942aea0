using UnityEngine;
using System.Collections.Generic;

public class fightmonsterclass {

public bool still_active;
public bool used_to_be_ally;
public bool is_a_real_boss;
public bool is_immune_to_bossdeath_as_if_a_boss;
public bool minion_for_XP;

//no personal_obj references, will have to find and then redisable converted allies post fight!
public int posx;
public int posy;
public int picid;
public int monstertype;
/// <summary>
/// Starts at -1, meaning no target has been chosen.
/// </summary>
public int preferredtarget = -1;

public int hp;
public int hpmax;
public int hpregen;
public int hpsmallcount;

public int sp;
public int spmax;
public int spregen;
public int spsmallcount;

public int last_player_to_hurt_him;

public monsterclass mc;

public int monstertimer;
public int effectsscheduler;
public int stunticker;
public string stuntype; //stun or paralyse
public int poisonticker;
public int bleedeffect; //0 not bled by arrow, 1 bled by fire arrow.
public int coldeffect; //0 not, 1 normal, cant bleed,2 ignites, cant bleed. item or firebreath 3 FREEZENProtection, 4 Equipped move speed malus for 1 turn.
public List<int> action_rechargetimers = new List<int>();

public List<int> layers_in_which_I_have_condition_tiles = new List<int>();

/// <summary>
/// Booleans already default to false; this makes the ally flag explicit.
/// </summary>
public fightmonsterclass(){
	used_to_be_ally = false;
}
}
