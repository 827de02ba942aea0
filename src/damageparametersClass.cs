/*
 * Collects the settings for one damage event: actor and target IDs, status-effect chances and
 * strengths, a min/max range for each damage type, critical and undead values, and flags for
 * messages, particles and sounds.
 */
using UnityEngine;

public class damageparametersClass {

public int target_id;
public int actor_id;

//status effects
public int stun_chance;
public int stun_strength;
public int paralyse_chance;
public int paralyse_strength;
public int cut_chance;
public int stone_chance;
public int lifesteal_percentage;

//actual damages
public int dam_slice_min;
public int dam_slice_max;
public int dam_pierce_min;
public int dam_pierce_max;
public int dam_bludg_min;
public int dam_bludg_max;
public int dam_fire_min;
public int dam_fire_max;
public int dam_cold_min;
public int dam_cold_max;
public int cold_freeze;
public int dam_elec_min;
public int dam_elec_max;
public int dam_magic_min;
public int dam_magic_max;
public int dam_poison_min;
public int dam_poison_max;
public int dam_drain_min;
public int dam_drain_max;

//crit+undead
public int undead_boost;
public bool particles_wanted_for_elemental_hit;
public bool sound_wanted_for_elemental_hit;
public bool sound_wanted_for_physical_hit;

public int crit_chance;

//msg strings
public string verb_for_fightmessage;

//vars for special attacks
public bool just_short_dam_message;
public bool stacking_multimessage;
public bool suppress_all_messages;
public bool no_gradual_linefosight;
public bool exempt_from_fightspell_boosts;
public bool exempt_from_undead_boosts;

/// <summary>
/// Sets every number to zero. The particle flag and both sound flags start true, the message flags
/// and both exemptions start false, and the verb reads "NOT DEFINED" until it is set.
/// </summary>
public damageparametersClass () {
	target_id = 0; actor_id = 0;
	stun_chance = 0; stun_strength = 0; paralyse_chance = 0; paralyse_strength = 0; cut_chance = 0; stone_chance = 0;
	lifesteal_percentage = 0;
	dam_slice_min = 0; dam_slice_max = 0; dam_pierce_min = 0; dam_pierce_max = 0; dam_bludg_min = 0; dam_bludg_max = 0;
	dam_fire_min = 0; dam_fire_max = 0; dam_cold_min = 0; dam_cold_max = 0; cold_freeze = 0; dam_elec_min = 0; dam_elec_max = 0;
	dam_magic_min = 0; dam_magic_max = 0; dam_poison_min = 0; dam_poison_max = 0; dam_drain_min = 0; dam_drain_max = 0;
	undead_boost = 0;
	particles_wanted_for_elemental_hit = true; sound_wanted_for_elemental_hit = true; sound_wanted_for_physical_hit = true;
	crit_chance = 0;
	verb_for_fightmessage = "NOT DEFINED";
	just_short_dam_message = false; suppress_all_messages = false; stacking_multimessage = false; no_gradual_linefosight = false;
	exempt_from_fightspell_boosts = false; exempt_from_undead_boosts = false;
}

}
