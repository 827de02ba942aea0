	/*
	 * Runs one turn for a computer-controlled fighter: ally_acts for a creature on the party's
	 * side and mon_acts for an enemy monster. Each filters the actor's action list by
	 * nearest-enemy distance, recharge, mana, summon limits and an other_condition string. It then
	 * picks one surviving action by a weighted roll, pays its cost, and dispatches on the action's
	 * type string to move, attack, cast, heal or summon through the calculator, scene, visualiser
	 * and sound objects. Nearly every branch charges time to the actor's monstertimer. Both
	 * methods finish in check_death_or_nextturn, which starts the next turn or declares the
	 * outcome. Combatant ids 0 to 5 are party members; ally n is id n+6.
	 */
	using UnityEngine;
	using System.Collections.Generic;
	using UnityEngine.UI;
	using SpriteTile;

		
/// <summary>
/// Keeps only scratch state between calls. The fields ending in _aa are reused by ally_acts and
/// those ending in _ma by mon_acts. Each is assigned in the branch that reads it before being read,
/// so values left over from an earlier actor's turn do not leak into the next one through the shown
/// paths.
/// </summary>
public class fightnonplayeractionclass {
	/// <summary>
	/// Scene object for movement, log messages, summoning, damage and healing of party members,
	/// miss markers and the fight outcome. It must be assigned before either turn method runs,
	/// because the constructor leaves it null.
	/// </summary>
	public FightSceneManagement f_scene;
	/// <summary>
	/// Holds the combatant lists (fight_playerdata, all_allies, all_monsters and their active-id
	/// lists), the spawn counters, the active fightspells, and the distance, targeting and damage
	/// queries used by every branch.
	/// </summary>
	public FightCalculationsClass calculator;
	/// <summary>
	/// Plays the hit, miss, spell and fight sounds chosen from each action's soundid.
	/// </summary>
	public MusicMgr Music_mgr;
	/// <summary>
	/// Draws projectiles, particle impacts and burnt tiles. next_particle_effect_is_delayed is set
	/// on it before each damage call to choose between instant and delayed impact effects.
	/// </summary>
	public FightVisualClass visualiser;
	/// <summary>
	/// Scales hit accuracy and crit chance in every attack branch, and the long-range accuracy
	/// penalty. In monster summons it also selects the edge placement rule; the worked values are
	/// at those steps.
	/// </summary>
	public int difficulty;
	/// <summary>
	/// Builds the fightspell entries for buff and debuff actions, which are appended to
	/// calculator.active_fightspells.
	/// </summary>
	public FightQuickActionClass QA_script;


	/// <summary>
	/// Parallel lists rebuilt on every ally turn. They hold the indexes of actions that passed
	/// every filter and, at the same position, their chance_if_possible weights.
	/// </summary>
	private List<int> possible_actions_ID_aa = new List<int>();
	/// <summary>
	/// Kept index-aligned with possible_actions_ID_aa so the weighted roll can map a position back
	/// to an action index.
	/// </summary>
	private List<int> possible_actions_chance_aa = new List<int>();
	/// <summary>
	/// The acting ally, read from calculator.all_allies at the start of ally_acts and used for hp,
	/// mana, recharge timers and message names.
	/// </summary>
	private fightallyclass mon_aa;
	private int hp_aa;
	private int hpmax_aa;
	private int monspeed_aa;
	/// <summary>
	/// Action 0 of the ally's class. Its time cost prices the advance step, so every class reaching
	/// ally_acts needs at least one action.
	/// </summary>
	private monsteraction advanceaction_aa;
	private int movetime_aa;
	private bool fleeing_aa;
	/// <summary>
	/// Sum of the weights in possible_actions_chance_aa; it is the exclusive upper bound of the
	/// weighted roll.
	/// </summary>
	private int cumulativechance_aa;
	private int closest_monster_dist_aa;
	private monsteraction action_aa;
	/// <summary>
	/// Reset to true for each candidate action. Any failed filter clears it, and the
	/// other_condition tests only run while it is still true.
	/// </summary>
	private bool actallowed_aa = true;
	private int chargereq_aa;
	private int chargednow_aa;
	private int x_aa;
	private int y_aa;
	private int target_aa;
	/// <summary>
	/// Next tile returned by the movement queries; the code treats (0,0) as "no move found".
	/// </summary>
	private Int2 nextstep_aa;
	/// <summary>
	/// other_condition of the action being filtered; the chain of string tests decides whether that
	/// condition currently holds.
	/// </summary>
	private string secondone_aa = string.Empty;
	private damageparametersClass damp_aa;
	/// <summary>
	/// Set by the placetomove checks to the first free neighbour (0 for +x, 1 for +y, 3 for -y, 2
	/// for -x). Only whether it stays -1 affects the filter.
	/// </summary>
	private int direction_aa = -1;
	/// <summary>
	/// Log text being assembled for the current action before it is sent to
	/// show_message_short_retainer.
	/// </summary>
	private string newmess_aa = string.Empty;
	/// <summary>
	/// Monsters standing at distance 1 from the ally, gathered for a melee attack.
	/// </summary>
	private List<int> monstertargets_aa = new List<int>();
	/// <summary>
	/// Relative tile offsets that the ball branch hands to the visualiser to draw the impact area.
	/// </summary>
	private List<Int2> relative_tiles_hit_aa = new List<Int2>();
	/// <summary>
	/// Monsters hit by a blast or cross; each one receives its own damage call.
	/// </summary>
	private List<int> targets_aa = new List<int>();
	/// <summary>
	/// Tiles of a cross beam, or the area tiles chosen for a blast's visuals.
	/// </summary>
	private List<Int2> targettiles_aa = new List<Int2>();
	/// <summary>
	/// Manhattan distance from the ally to a ball's centre, which stretches the projectile time.
	/// </summary>
	private int dist_aa;
	




	
	/// <summary>
	/// Sets nothing; the owner assigns every public reference after construction.
	/// </summary>
	public fightnonplayeractionclass() 
	{
	}
	
	
	/// <summary>
	/// Plays one turn for the ally at index monacter of calculator.all_allies. The calculator's
	/// speed, distance and damage queries identify it as monacter+6. There is no return value: the
	/// effects are the moves, damage, fightspells, messages and timer increase applied along the
	/// way. Every path, including waiting and failed moves, ends in check_death_or_nextturn.
	/// </summary>
	public void ally_acts (int monacter) {

		// Counted once at the start. The melee, shoot and debuff loops walk
		// active_monsters_and_their_ID downward from this count.
		int activemonsternum_aa = calculator.active_monsters_and_their_ID.Count;
		mon_aa = calculator.all_allies[monacter];
		hp_aa = mon_aa.hp;
		// Floored at 1 so the hp percentage tests below never divide by zero.
		hpmax_aa = Mathf.Max (1, mon_aa.hpmax);
		// Speed after active fightspells, asked for with the ally's shared id; it divides every
		// time cost in this method.
		monspeed_aa = calculator.fscalculator.calc_real_playerspeed_after_fightspells (monacter+6);
		advanceaction_aa = mon_aa.mc.actions [0];
		// Time for a plain step: action 0's cost times a random 95 to 105 percent, divided by
		// speed and floored at 1. Example: cost 100, roll 100, speed 50 gives 100*100/50 = 200; a
		// roll of 95 gives 190.
		movetime_aa = Mathf.Max (1, advanceaction_aa.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_aa));
		// Set to false just before it is tested, so the action-selection block always runs for
		// allies. The flee logic exists only in mon_acts.
		fleeing_aa = false;
		if (!fleeing_aa) {
			
			possible_actions_ID_aa = new List<int>();
			possible_actions_chance_aa = new List<int>();
			cumulativechance_aa = 0;
			// Distance from this ally to the nearest monster; every action's min and max enemy
			// distance is compared against it.
			closest_monster_dist_aa = f_scene.calculator.distancetonextmonster (monacter + 6);
			// Filters every action of the ally's class in list order. Survivors are appended to
			// the two parallel lists with their weights.
			for (int l_aa=0; l_aa<mon_aa.mc.actions.Count; l_aa++) {
				actallowed_aa = true;
				action_aa = mon_aa.mc.actions [l_aa];
				// Rejects the action when the nearest monster is closer than its minimum or
				// farther than its maximum. Both bounds are inclusive, so min 1 and max 1 allow
				// only an adjacent enemy.
				if (closest_monster_dist_aa < action_aa.distance_to_any_enemy_min | closest_monster_dist_aa > action_aa.distance_to_any_enemy_max) {
					actallowed_aa = false;
				}
				// An action with recharge_needed can be used only once the stored timer at its
				// index has reached that value. A missing timer counts as 0, so the action is
				// rejected and an error is logged.
				if (action_aa.recharge_needed > 0) {
					chargereq_aa = action_aa.recharge_needed;
					chargednow_aa = 0;
					if (mon_aa.action_rechargetimers.Count > l_aa) {
						chargednow_aa = mon_aa.action_rechargetimers [l_aa];
					} else {
						Debug.LogError ("no recharge timer kep for action " + l_aa + " for ally " + monacter);
					}
					// Example: recharge_needed 3 with a stored timer of 2 rejects the action; a
					// timer of 3 or more lets it through.
					if (chargereq_aa > chargednow_aa) {
						actallowed_aa = false;
					}
				}
				// Mana is tested only for actions still allowed. A cost of 0 or less never blocks.
				if (action_aa.mana_required > 0 & actallowed_aa == true & action_aa.mana_required > mon_aa.sp) {
					actallowed_aa = false;
				}
				// Ally summons are refused when output_type lists not_as_ally, or when it lists
				// not_in_arena during the special arena. Because & binds tighter than |, the arena
				// flag qualifies only not_in_arena.
				if (action_aa.type.Equals("summon")) {
					if (action_aa.output_type.Contains("not_as_ally") | action_aa.output_type.Contains("not_in_arena") & f_scene.this_is_MIN_based_specialarena == true) {
						actallowed_aa = false;
					} else if (calculator.in_fight_spawn_counts_by_mclass.ContainsKey(action_aa.output_id) && calculator.in_fight_spawn_counts_by_mclass[action_aa.output_id] >= action_aa.action_limit) {
						// Also refused once in_fight_spawn_counts_by_mclass for the summoned class
						// has reached action_limit. A class with no entry yet has spawned nothing
						// and passes.
						actallowed_aa = false;
						Debug.Log ("summon not considered suitable action because of monster type " + action_aa.output_id + " I already summoned " + calculator.in_fight_spawn_counts_by_mclass[action_aa.output_id] + " this fight and action max is " + action_aa.action_limit);
					}
				}
				// Only still-allowed actions test other_condition. none, an empty string and
				// several names handled elsewhere pass untouched. An unknown name rejects the
				// action and puts an error line in the fight log.
				if (actallowed_aa) {
					secondone_aa = action_aa.other_condition;
					if (secondone_aa.Equals("none") | secondone_aa.Equals(string.Empty)) {
					} else if (secondone_aa.Equals("lineofsight")) { //se, gets decided based on lineofsight stuff directly in command below, and is presented to mon_acts in output value
					} else if (secondone_aa .Equals("placetomove")) {
						x_aa = mon_aa.posx;
						y_aa = mon_aa.posy;
						direction_aa = -1;
						if ( calculator.fight_movement_possible(x_aa+1, y_aa)) {
							direction_aa = 0;
						} else if ( calculator.fight_movement_possible(x_aa, y_aa+1)) {
							direction_aa = 1;
						} else if ( calculator.fight_movement_possible(x_aa, y_aa-1 )) {
							direction_aa = 3;
						} else if ( calculator.fight_movement_possible(x_aa-1, y_aa)) {
							direction_aa = 2;
						}
						// No free neighbour in any direction, so an action that needs room to move
						// is dropped.
						if (direction_aa < 0) {
							actallowed_aa = false;
						}
					} else if (secondone_aa .Equals("placetomove_and_half_health")) {
						// The half-health gate uses an integer percentage. Example with hpmax 110:
						// hp 55 or 56 both give 50 and pass, while 57 gives 51 and fails.
						if (hp_aa*100/hpmax_aa > 50) {
							actallowed_aa = false;
						} else {
							x_aa = mon_aa.posx;
							y_aa = mon_aa.posy;
							direction_aa = -1;
							if ( calculator.fight_movement_possible(x_aa+1, y_aa)) {
								direction_aa = 0;
							} else if ( calculator.fight_movement_possible(x_aa, y_aa+1)) {
								direction_aa = 1;
							} else if ( calculator.fight_movement_possible(x_aa, y_aa-1 )) {
								direction_aa = 3;
							} else if ( calculator.fight_movement_possible(x_aa-1, y_aa)) {
								direction_aa = 2;
							}
							if (direction_aa < 0) {
								actallowed_aa = false;
							}
						}
					} else if (secondone_aa .Equals("fourth of health left")) {
						// Example: hp 30 of 120 gives exactly 25, so the action stays allowed; hp
						// 31 gives 25 too, and 32 gives 26 and fails.
						if (hp_aa*100/hpmax_aa > 25) {
							actallowed_aa = false;
						}
					} else if (secondone_aa .Equals("tenth of health left")) {
						// Passes only at 10 percent or less: hp 11 of 100 fails, 10 passes.
						if (hp_aa*100/hpmax_aa > 10) {
							actallowed_aa = false;
						}
					} else if (secondone_aa .Equals("fifth of health left")) {
						// Passes at 20 percent or less: hp 21 of 100 fails.
						if (hp_aa*100/hpmax_aa > 20) {
							actallowed_aa = false;
						}
					} else if (secondone_aa .Equals("half of health left")) {
						// Same integer half-health test as placetomove_and_half_health, but
						// without needing a free tile.
						if (hp_aa*100/hpmax_aa > 50) {
							actallowed_aa = false;
						}
					} else if (secondone_aa .Equals("75 of health left")) {
						// Passes at 75 percent or less, so it blocks only a nearly unhurt ally.
						if (hp_aa*100/hpmax_aa > 75) {
							actallowed_aa = false;
						}
					} else if (secondone_aa .Equals("90 of health left")) {
						// Passes at 90 percent or less; only an ally above 90 percent is refused.
						if (hp_aa*100/hpmax_aa > 90) {
							actallowed_aa = false;
						}
					} else if (secondone_aa .Equals("third of health left")) {
						// 33 is the cut-off for a third: hp 34 of 100 fails, 33 passes.
						if (hp_aa*100/hpmax_aa > 33) {
							actallowed_aa = false;
						}
					} else if (secondone_aa.Equals("two_half of health left")) {
						// Needs at least two combatants within dam_range_max whose half-health
						// trigger the calculator reports for this ally's id. any_half below needs
						// just one.
						if (calculator.playerids_in_range_have_half_health_triggered( monacter+6, action_aa.dam_range_max).Count < 2) {
							actallowed_aa = false;
						}
					} else if (secondone_aa.Equals("any_half of health left")) {
						// One reported combatant is enough here.
						if (calculator.playerids_in_range_have_half_health_triggered( monacter+6, action_aa.dam_range_max).Count < 1) {
							actallowed_aa = false;
						}
					} else if (secondone_aa .Equals("flanked target")) {
						// Needs at least one monster next to this ally that the calculator counts
						// as flanked.
						if ( calculator.flanked_monstertargets_next_to_player (monacter+6)< 1) {
							actallowed_aa = false;
						}
					} else if (secondone_aa .Equals("UNDEAD") | secondone_aa .Equals("any_undead") ) {
						// Needs an undead monster within the action's enemy distance band; UNDEAD
						// and any_undead are treated alike.
						if ( calculator.undead_monstertargets_in_range_of_player ( monacter+6, action_aa.distance_to_any_enemy_min, action_aa.distance_to_any_enemy_max) < 1) {
							actallowed_aa = false;
						}
					} else if (secondone_aa .Equals("holychant active") ) {
						// Only allowed while the calculator reports an active holy chant.
						if ( calculator.holychantactive() == false) {
							actallowed_aa = false;
						}
					} else if (secondone_aa .Equals("SPELLCASTER")  | secondone_aa .Equals("adjacent") | secondone_aa .Equals("withplayer") ) { // fleeing no longer needed as actions controller
					} else {
						// Unrecognised conditions are logged, refused and shown on screen together
						// with the condition text.
						Debug.LogError("could not understand monster action condition: " + secondone_aa );
						actallowed_aa = false;
						f_scene.show_message_short_retainer("ERROR: monster action condition not understood, please report: '" + secondone_aa + "'");
					}
				}
				// Survivors store their action index rather than a list position, so the roll
				// below maps back to mon_aa.mc.actions through possible_actions_ID_aa.
				if (actallowed_aa) {
					possible_actions_ID_aa.Add(l_aa);
					possible_actions_chance_aa.Add(action_aa.chance_if_possible);
					cumulativechance_aa = cumulativechance_aa + action_aa.chance_if_possible;
				}
			}
			// When nothing is allowed the ally waits: its timer grows by fightspeedstep, at least
			// 15, and no mana or recharge is spent.
			if (possible_actions_ID_aa.Count < 1) {
				mon_aa.monstertimer += Mathf.Max (15,f_scene.fightspeedstep); //monsters cannot outspeed players, as distance functionality lower on is not compatible
			} else {
				int chosenaction = 0;
				// Weighted pick. A roll in 0..cumulative-1 walks along the weights, subtracting
				// each weight it exceeds. Example with weights 30, 50, 20: a roll of 35 exceeds
				// 30, leaves 5 and stops at the second action; a roll of exactly 30 picks the
				// first.
				if (possible_actions_ID_aa.Count > 1) {
					//roll action
					int pa_aa = 0;
					int chosenafterdecrement_aa = UnityEngine.Random.Range (0, cumulativechance_aa);
					while (possible_actions_chance_aa [pa_aa] < chosenafterdecrement_aa) {
						chosenafterdecrement_aa = chosenafterdecrement_aa - possible_actions_chance_aa [pa_aa];
						pa_aa = pa_aa + 1;
						// Running past the last weight resets the position to 1 and logs a warning
						// instead of indexing beyond the list.
						if (pa_aa > possible_actions_ID_aa.Count -1) {
							pa_aa = 1;
							Debug.LogWarning("action roll procedure exceeded allowed chances");
						}
					}
					chosenaction = possible_actions_ID_aa [pa_aa];
				} else {
					// With a single survivor no roll is made, so even a weight of 0 is chosen.
					chosenaction = possible_actions_ID_aa [0];
				}
				//execute action
				action_aa = mon_aa.mc.actions [chosenaction];
				// mana_required is subtracted in both branches, so a negative cost raises sp: a
				// cost of -5 adds 5.
				if (action_aa.mana_required > 0) {
					mon_aa.sp = mon_aa.sp - action_aa.mana_required;
				}
				if (action_aa.mana_required < 0) {
					mon_aa.sp = mon_aa.sp - action_aa.mana_required;
				}
				// Using an action spends recharge_needed from its stored timer. The filter above
				// already required the timer to hold at least that much.
				if (action_aa.recharge_needed > 0) {
					mon_aa.action_rechargetimers[chosenaction] = mon_aa.action_rechargetimers[chosenaction] - action_aa.recharge_needed;
					if ( mon_aa.action_rechargetimers[chosenaction] < 0) {
						Debug.LogWarning("recharge timer for action " + action_aa.type + " was depleted below zero.");
					}
				}
				// Advance heads for the closest monster. how_to_approach returns the next tile
				// from the ally's position toward that monster's position.
				if (action_aa.type.Equals("advance")) {
					//get me a closeby target to work towards
					target_aa = f_scene.calculator.closestmonster_ID (monacter+6, true);
					// The final true is passed for the ally side; the monster version of this call
					// omits it.
					nextstep_aa = calculator.how_to_approach ( calculator.all_allies[monacter].posx, calculator.all_allies[monacter].posy, calculator.all_monsters[target_aa].posx, calculator.all_monsters[target_aa].posy, true);
					if (nextstep_aa.x == 0 & nextstep_aa.y == 0) {
						//nothing to do, try again
						calculator.all_allies[monacter].monstertimer +=  Mathf.Max (15,f_scene.fightspeedstep); //in case of no movement, other monsters or lowest fight speed can act, as long positions left that you can move to
					} else {
						// A real step costs movetime_aa, the action-0 time worked out at the
						// start, rather than this action's own cost.
						calculator.all_allies[monacter].monstertimer += movetime_aa;
						f_scene.move_ally_to(monacter, nextstep_aa.x, nextstep_aa.y );
					}


				} else if (action_aa.type.Equals("move randomly")) {

					// where_to_move_randomly chooses a destination between output_min and
					// output_max from the ally's tile. Unlike advance, the move is timed by this
					// action's own cost and may play a sound and show a message.
					nextstep_aa = calculator.where_to_move_randomly ( calculator.all_allies[monacter].posx, calculator.all_allies[monacter].posy, action_aa.output_min, action_aa.output_max);
					if (nextstep_aa.x == 0 & nextstep_aa.y == 0) {
						//nothing to do, try again
						calculator.all_allies[monacter].monstertimer +=  Mathf.Max (15,f_scene.fightspeedstep); //in case of no movement, other monsters or lowest fight speed can act, as long positions left that you can move to
					} else {
						// Same 95 to 105 percent spread divided by speed as movetime_aa, but using
						// the chosen action's timecost_relevant_to_basespeed.
						calculator.all_allies[monacter].monstertimer += Mathf.Max (1, action_aa.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_aa));
						f_scene.move_ally_to(monacter, nextstep_aa.x, nextstep_aa.y );
						if (! action_aa.soundid.Equals(string.Empty)) {
							Music_mgr.play_spell_sound (action_aa.soundid);
						}
						// Message rule used throughout: text containing '!' is shown as written;
						// otherwise a full stop is added. For example, "prowls around" becomes
						// "Name ally prowls around."
						if (! action_aa.actiontext.Equals(string.Empty) ) {
							newmess_aa = "...";
							if (action_aa.actiontext.Contains("!")) {
								newmess_aa = mon_aa.mc.bigsentencename + " ally " + action_aa.actiontext;
							} else {
								newmess_aa = mon_aa.mc.bigsentencename + " ally " + action_aa.actiontext + ".";
							}
							f_scene.show_message_short_retainer(newmess_aa);
						}
					}

				} else if (action_aa.type.Equals("melee")) { //monsteraction type:melee, just in case there is multiple monsters, check if only one is attackable

					// Collects every active monster at precise distance 1 from this ally.
					monstertargets_aa = new List<int>();
					int e_aa = 0;
					int p_aa;
					for (e_aa=activemonsternum_aa-1; e_aa>-1; e_aa--) {
						p_aa = calculator.active_monsters_and_their_ID[e_aa];
						if (calculator.precicedistance_monster_to_player (p_aa, monacter+6 ) == 1) {
							monstertargets_aa.Add(p_aa);
						}
					}
					bool gliched2_aa = false;
					int actmontarget_aa = -1;
					// Target priority: the scene's marked monster if it is adjacent, then the
					// ally's previous target on a mon_focusonsametarget percent roll, otherwise a
					// random adjacent monster. Example: focus 70 keeps the previous target when
					// Random.Range(0,100) gives 0 to 69.
					if (monstertargets_aa.Contains( f_scene.marked_target_monid)) {
						gliched2_aa = true;
						actmontarget_aa = f_scene.marked_target_monid;
					} else if (monstertargets_aa.Contains(calculator.all_allies[monacter].last_monster_target) && calculator.all_allies[monacter].mc.mon_focusonsametarget > UnityEngine.Random.Range(0, 100)) {
						gliched2_aa = true;
						actmontarget_aa = calculator.all_allies[monacter].last_monster_target;
					}
					if (gliched2_aa == false) {
						int testmontarget_aa = UnityEngine.Random.Range(0,monstertargets_aa.Count);
						// Random.Range(0, n) returns at most n-1 for n above 0, so this debug line
						// is reached only when no adjacent monster was found.
						if (monstertargets_aa.Count <= testmontarget_aa) {
							Debug.Log ("about to crash because I tried monstertargets #" + testmontarget_aa + " but monstertargets array.count is " + monstertargets_aa.Count);
						}
						actmontarget_aa = monstertargets_aa [UnityEngine.Random.Range(0,monstertargets_aa.Count)];
					}
					// Stored so the focus roll can choose the same monster again on the ally's
					// next melee or shoot.
					calculator.all_allies[monacter].last_monster_target = actmontarget_aa;
					// The damage parameters come from the action and the target, and are built
					// with the ally's shared id and true as the last argument.
					damp_aa = calculator
						.specify_damageparameters_based_on_mon_action (action_aa, actmontarget_aa, monacter+6, true);
					// The attack's time uses the same 95 to 105 percent spread as movement, but
					// with this action's own cost.
					calculator.all_allies[monacter].monstertimer += Mathf.Max (1, action_aa.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_aa));

					// Armour is fixed at 0 here, so the subtraction further down leaves accuracy
					// unchanged.
					int monarmour_aa = 0;
					int monaccuracy_aa = action_aa.accuracy;

					// The target's evade after the fightspells acting on it; it divides the
					// accuracy in the hit formula.
					int monevade_aa = calculator.fscalculator.calc_real_monsterevade_after_fightspells(actmontarget_aa);
					int fullfactor_aa = 0;
					// Difficulty factor in tenths, truncated to an int. Difficulty 3 gives 8 +
					// 1.95, truncated to 9 (accuracy x0.9); 5 gives 11; 6 gives 8.5 + 4.5 = 13; 8
					// gives 14.5, truncated to 14.
					if (difficulty > 5) {
						fullfactor_aa = (int)(8.5f + difficulty * 0.75f);
					} else {
						fullfactor_aa = (int)(8f + difficulty * 0.65f);
					}
					// Example: base accuracy 60 at difficulty 3 becomes 60*9/10 = 54.
					monaccuracy_aa = monaccuracy_aa * (fullfactor_aa) / 10;
					// Flank impact depends on how many party-side fighters stand next to the
					// target. Below, it is subtracted from the target's evade, never taking it
					// under 1.
					int uitdossend_aa = calculator.calc_flankimpact(calculator.playersnexttomonster(actmontarget_aa ));
					int crit_stunfactor_aa;
					// With more than two attackers next to the target, a positive crit chance is
					// scaled by (7 + difficulty x (attackers - 1)) / 10. Example: difficulty 2 and
					// three attackers give 11/10, so crit 20 becomes 22.
					if (damp_aa.crit_chance> 0 & calculator.playersnexttomonster(actmontarget_aa ) > 2) {
						crit_stunfactor_aa = 7 + difficulty * (calculator.playersnexttomonster(actmontarget_aa)-1);
						damp_aa.crit_chance = damp_aa.crit_chance * crit_stunfactor_aa / 10;
					}
					if (uitdossend_aa > 0) {
						monevade_aa = monevade_aa - uitdossend_aa;
						monevade_aa = Mathf.Max(1,monevade_aa);
					}

					// Accuracy boosts from fightspells on the ally are added after the difficulty
					// scaling, so they are not scaled.
					monaccuracy_aa = monaccuracy_aa - monarmour_aa + calculator.fscalculator.calc_accuracyboost_for_player(monacter+6);

					// A stunned target doubles the accuracy term in the hit formula.
					int dostun_aa = 1;
					if ( calculator.all_monsters[actmontarget_aa].stunticker >0 ) {
						dostun_aa = 2 ;
					}
					// Evade can still be 0 here when no flank reduction ran. Raising it to 1 keeps
					// the division below defined.
					if (monevade_aa == 0) {
						monevade_aa++;
					}
					// Hit chance in thousandths, clamped to 1..999. The first product is
					// integer-divided before the float factor. Example: accuracy 50, no stun,
					// evade 40 gives 50000/40 = 1250, times 0.52 = 650, minus 40 x 0.2 = 8, so
					// 642; a roll below 642 hits.
					int chance_to_connect_aa = Mathf.Max(1,Mathf.Min(((int)(monaccuracy_aa * dostun_aa * 1000 / monevade_aa * 0.52f - monevade_aa * 0.2f)), 999));
					// A physical action plays its hit sound before the roll, so it is heard on
					// misses too, followed by the miss sound.
					if (action_aa.soundid.Equals("physical")) {
						Music_mgr.play_physical_hit_sound();
					} else {
						Music_mgr.play_fight_sound (action_aa.soundid);
					}
					int hittest_aa = UnityEngine.Random.Range(0,1000);
					// On a hit, particle effects are set to play at once before the damage call.
					if (hittest_aa < chance_to_connect_aa) {
						visualiser.next_particle_effect_is_delayed = false;
						calculator.nonweapon_damagetomonster_kill_advised( damp_aa , true);
					} else {
						// A miss marks the target's tile; the damage parameters built above are
						// then discarded.
						f_scene.show_miss(calculator.all_monsters[actmontarget_aa].posx, calculator.all_monsters[actmontarget_aa].posy );
						if (action_aa.soundid.Equals("physical")) {
							Music_mgr.play_miss_sound();
						}
					}

				} else if (action_aa.type.Equals("shoot") | action_aa.type.Equals("targeted shoot")) {

					// Parallel lists of monsters within the action's inclusive distance band and
					// of each one's distance. The chosen index then also yields the range used for
					// the accuracy penalty.
					List<int> inrange_of_min_monsterIDs_aa = new List<int>();
					List<int> inrange_of_min_dist_to_actor = new List<int>();
					int o_aa;
					for (o_aa=activemonsternum_aa-1; o_aa>-1; o_aa--) {
						int currentmonID_aa = calculator.active_monsters_and_their_ID [o_aa];
						int distroof_aa = calculator.precicedistance_monster_to_player (currentmonID_aa, monacter+6);
						// For integer distances, "greater than min-1 and less than max+1" is the
						// inclusive band min..max.
						if (distroof_aa > action_aa.distance_to_any_enemy_min - 1 & distroof_aa < action_aa.distance_to_any_enemy_max + 1) {
							inrange_of_min_monsterIDs_aa.Add (currentmonID_aa);
							inrange_of_min_dist_to_actor.Add (distroof_aa);
						}
					}
					bool glitched_aa = false;
					int actmontarget_aa = -1;
					int chosenindex_aa = 0;
					// Same priority as melee: marked target, then previous target on the focus
					// roll, then random. IndexOf keeps chosenindex_aa aligned with the distance
					// list.
					if (inrange_of_min_monsterIDs_aa.Contains (f_scene.marked_target_monid)) {
						glitched_aa = true;
						actmontarget_aa = f_scene.marked_target_monid;
						chosenindex_aa = inrange_of_min_monsterIDs_aa.IndexOf (actmontarget_aa);
					} else if (inrange_of_min_monsterIDs_aa.Contains (calculator.all_allies [monacter].last_monster_target) && calculator.all_allies [monacter].mc.mon_focusonsametarget > UnityEngine.Random.Range (0, 100)) {
						glitched_aa = true;
						actmontarget_aa = calculator.all_allies [monacter].last_monster_target;
						chosenindex_aa = inrange_of_min_monsterIDs_aa.IndexOf (actmontarget_aa);
					}
					if (glitched_aa == false) {
						int testmontarget_aa = UnityEngine.Random.Range (0, inrange_of_min_monsterIDs_aa.Count);
						if (inrange_of_min_monsterIDs_aa.Count <= testmontarget_aa) {
							Debug.Log ("about to crash because I tried monstertargets #" + testmontarget_aa + " but monstertargets array.count is " + inrange_of_min_monsterIDs_aa.Count);
						}
						chosenindex_aa = UnityEngine.Random.Range (0, inrange_of_min_monsterIDs_aa.Count);
						actmontarget_aa = inrange_of_min_monsterIDs_aa [chosenindex_aa];
					}
					calculator.all_allies [monacter].last_monster_target = actmontarget_aa;
					// Distance to the chosen target, read at the same position as its id.
					int rangefrominrange_aa = inrange_of_min_dist_to_actor [chosenindex_aa];
					damp_aa = calculator.specify_damageparameters_based_on_mon_action (action_aa, actmontarget_aa, monacter+6, true);
					// Time is charged before the roll, so a miss costs as much as a hit.
					calculator.all_allies [monacter].monstertimer += Mathf.Max (1, action_aa.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_aa));

					int monarmour_aa = 0;
					int monaccuracy_aa = action_aa.accuracy;
					int monevade_aa = calculator.fscalculator.calc_real_monsterevade_after_fightspells(actmontarget_aa);
					int fullfactor_aa = 0;
					if (difficulty > 5) {
						fullfactor_aa = (int)(8.5f + difficulty * 0.75f);
					} else {
						fullfactor_aa = (int)(8f + difficulty * 0.65f);
					}
					monaccuracy_aa = monaccuracy_aa * (fullfactor_aa) / 10;
					int uitdossend_aa = calculator.calc_flankimpact(calculator.playersnexttomonster(actmontarget_aa ));
					int crit_stunfactor_aa;
					if (damp_aa.crit_chance> 0 & calculator.playersnexttomonster(actmontarget_aa) > 2) {
						crit_stunfactor_aa = 7 + difficulty * (calculator.playersnexttomonster(actmontarget_aa)-1);
						damp_aa.crit_chance = damp_aa.crit_chance * crit_stunfactor_aa / 10;
					}
					if (uitdossend_aa > 0) {
						monevade_aa = monevade_aa - uitdossend_aa;
						monevade_aa = Mathf.Max(1,monevade_aa);
					}

					monaccuracy_aa = monaccuracy_aa - monarmour_aa + calculator.fscalculator.calc_accuracyboost_for_player(monacter+6);
					// Long-range penalty once the target is more than 3 tiles away and beyond 20
					// percent of max range. Accuracy loses the excess percent, scaled by (124 - 8
					// x difficulty)/100, and never drops below 20. Example: distance 6 and max 10
					// give 60, so -40; difficulty 3 keeps it at -40, and accuracy 70 falls to 30.
					if (rangefrominrange_aa > 3 && rangefrominrange_aa*100/action_aa.distance_to_any_enemy_max > 20) {
						int rangemod_aa = -(rangefrominrange_aa*100/action_aa.distance_to_any_enemy_max - 20) ;
						// At difficulty 0 the same -40 becomes -4960/100, truncated toward zero to
						// -49; at difficulty 10 it becomes -40*44/100 = -17.
						rangemod_aa = rangemod_aa * (124-difficulty*8)/100;
						monaccuracy_aa = Mathf.Max(20,monaccuracy_aa + rangemod_aa);
					}
					// Stun doubling and the zero-evade guard work as in melee.
					int dostun_aa = 1;
					if (calculator.all_monsters [actmontarget_aa].stunticker > 0) {
						dostun_aa = 2;
					}
					if (monevade_aa == 0) {
						monevade_aa++;
					}
					int chance_to_connect_aa = Mathf.Max (1, Mathf.Min (((int)(monaccuracy_aa * dostun_aa * 1000 / monevade_aa * 0.52f - monevade_aa * 0.2f)), 999));
					// soundid picks the visual: a magic missile projectile, lightning particles, a
					// fire hotspot that also turns the tile to ashes, or an arrow for anything
					// else.
					if (action_aa.soundid.Equals ("magicmissile")) {
						visualiser.send_projectile (calculator.all_allies [monacter].posx, calculator.all_allies [monacter].posy, calculator.all_monsters [actmontarget_aa].posx, calculator.all_monsters [actmontarget_aa].posy, "magicmissile", 0.2f, false);
						Music_mgr.play_spell_sound ("missile");
					} else if (action_aa.soundid.Equals ("lightningstrike")) {
						visualiser.show_particles_elec_immediate (calculator.all_monsters [actmontarget_aa].posx, calculator.all_monsters [actmontarget_aa].posy);
						Music_mgr.play_lightning_sound ();
					} else if (action_aa.soundid.Equals ("hotspot")) {
						visualiser.show_particles_fire_immediate (calculator.all_monsters [actmontarget_aa].posx, calculator.all_monsters [actmontarget_aa].posy);
						visualiser.turn_arena_tile_to_ashes (new Int2 (calculator.all_monsters [actmontarget_aa].posx, calculator.all_monsters [actmontarget_aa].posy));
						//hotspot visual effect
						Music_mgr.play_spell_sound ("fire");
					} else { 
						// Arrow projectile from the ally to the target. A "bow" sound is skipped
						// here because bow sounds play after the roll.
						visualiser.send_projectile (calculator.all_allies [monacter].posx, calculator.all_allies [monacter].posy, calculator.all_monsters [actmontarget_aa].posx, calculator.all_monsters [actmontarget_aa].posy, "arrow", 0.15f, true);
						if (! action_aa.soundid.Equals("bow")) {
							Music_mgr.play_fight_sound (action_aa.soundid);
						}
					}
					int hittest_aa = UnityEngine.Random.Range(0,1000);
					// On a hit the damage call gets false as its second argument, where melee
					// passes true.
					if (hittest_aa < chance_to_connect_aa) {
						visualiser.next_particle_effect_is_delayed = false;
						calculator.nonweapon_damagetomonster_kill_advised( damp_aa , false);
						// bowhit replaces the plain bow sound on a hit.
						if (action_aa.soundid.Equals("bow")) {
							Music_mgr.play_fight_sound ("bowhit" );
						}
					} else {
						// Shoot writes to the log only on a miss. With '!' in the text, the
						// target's name is left out.
						f_scene.show_miss(calculator.all_monsters[actmontarget_aa].posx,  calculator.all_monsters[actmontarget_aa].posy );
						if (action_aa.soundid.Equals("bow")) {
							Music_mgr.play_fight_sound ("bow" );
						} else if (action_aa.soundid.Equals("physical")) {
							Music_mgr.play_miss_sound();
						}
						if (! action_aa.actiontext.Equals(string.Empty)) {
							newmess_aa = "...";
							if (action_aa.actiontext.Contains("!")) {
								newmess_aa = mon_aa.mc.bigsentencename + " ally " + action_aa.actiontext + " But misses.";
							} else {
								newmess_aa = mon_aa.mc.bigsentencename + " ally " + action_aa.actiontext + " " + calculator.all_monsters[actmontarget_aa].mc.sentencename + ", but misses.";
							}

							f_scene.show_message_short_retainer(newmess_aa);
						} else {
							Debug.LogWarning("no fightmessage for SHOOT monaction as playerimpactshown is FALSE and actiontext is ''");
						}
					}

				} else if (action_aa.type.Equals("burst")) {
					// In this method burst only spends time; no target or effect is applied.
					calculator.all_allies[monacter].monstertimer += Mathf.Max (1, action_aa.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_aa));

				} else if (action_aa.type.Equals("blast") | action_aa.type.Equals("cross")) { //multiple targets too!
					// Blast and cross hit several monsters; time is charged up front.
					calculator.all_allies[monacter].monstertimer += Mathf.Max (1, action_aa.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_aa));
					targettiles_aa = new List<Int2>();
					// Blast hits every monster within dam_range_max of the ally, with line of
					// sight when the action needs it. Cross first lists the tiles of the beam,
					// then the monsters on them, and keeps those tiles for the visuals.
					if (action_aa.type.Equals ("blast")) {
						targets_aa = calculator.monsters_in_range_around_centre (calculator.all_allies [monacter].posx, calculator.all_allies [monacter].posy, action_aa.dam_range_max, action_aa.lineofsightneeded);
					} else {
						//need to find all POSITIONS that will have been hit by the flame or lightning, then let visual effect display and then apply damages at same time
						targettiles_aa = calculator.tiles_in_beam_around_centre( calculator.all_allies[monacter].posx, calculator.all_allies[monacter].posy, action_aa.dam_range_max);
						targets_aa = calculator.monsters_in_list_of_tilepositions(targettiles_aa);
					}	
					// Cleared before the damage loop. "no-one" is the text when nothing was hit.
					f_scene.multipletargetmessage = string.Empty;
					int mtarg_aa = targets_aa.Count;
					if (mtarg_aa == 0) {
						f_scene.multipletargetmessage = "no-one";
					}
					int r_aa;
					// One damage call per target, each built with the ally's shared id.
					for (r_aa=0;r_aa<mtarg_aa;r_aa++) {
						// Each hit asks for a short, stacking message instead of a full log line,
						// so the results are collected in one combined line.
						damp_aa = calculator.specify_damageparameters_based_on_mon_action (action_aa, targets_aa [r_aa], monacter+6, true);
						damp_aa.just_short_dam_message = true;
						damp_aa.stacking_multimessage = true;
						visualiser.next_particle_effect_is_delayed = false;
						calculator.nonweapon_damagetomonster_kill_advised(damp_aa , false);
						// A ';' is inserted after every target except the last, so three targets
						// add two separators.
						if (r_aa < targets_aa.Count - 1) {
							f_scene.multipletargetmessage = f_scene.multipletargetmessage + ";";
						}
					}
					// output_type[0] picks the visual, so area actions need at least one
					// output_type entry; an empty string draws nothing.
					string output_typekey_aa = action_aa.output_type[0];
					if (! output_typekey_aa.Equals(string.Empty)) {
						if (output_typekey_aa.Equals ("fire")) {
							if (action_aa.type.Equals ("blast")) {
								// For a plain element, a blast draws the layered ring offsets
								// around the ally and passes false. A cross reuses its beam tiles
								// and passes true.
								targettiles_aa = calculator.relative_tiles_hit_in_cumulative_layers (action_aa.dam_range_max);
								visualiser.show_fireball_impacts_except_visual_where_playershit (new Int2 (calculator.all_allies [monacter].posx, calculator.all_allies [monacter].posy), targets_aa, targettiles_aa, false);
							} else {
								visualiser.show_fireball_impacts_except_visual_where_playershit (new Int2 (calculator.all_allies [monacter].posx, calculator.all_allies [monacter].posy), targets_aa, targettiles_aa, true);
							}
						} else if (output_typekey_aa.Equals ("fire arena")) {
							if (action_aa.type.Equals ("blast")) {
								// The arena variants of a blast draw every arena tile. A cross
								// keeps its own beam tiles.
								targettiles_aa = calculator.all_arena_tiles ();
							}
							visualiser.show_fireball_impacts_except_visual_where_playershit (new Int2 (calculator.all_allies [monacter].posx, calculator.all_allies [monacter].posy), targets_aa, targettiles_aa, true);
						} else if (output_typekey_aa.Equals ("cold arena")) {
							if (action_aa.type.Equals ("blast")) {
								targettiles_aa = calculator.all_arena_tiles ();
							}
							visualiser.show_frostball_impacts_except_visual_where_playershit (new Int2 (calculator.all_allies [monacter].posx, calculator.all_allies [monacter].posy), targets_aa, targettiles_aa, true);
						} else if (output_typekey_aa.Equals ("lightning arena")) {
							if (action_aa.type.Equals ("blast")) {
								targettiles_aa = calculator.all_arena_tiles ();
							}
							visualiser.show_lightningball_impacts_except_visual_where_playershit (new Int2 (calculator.all_allies [monacter].posx, calculator.all_allies [monacter].posy), targets_aa, targettiles_aa, true);
						} else if (output_typekey_aa.Equals ("frost") | output_typekey_aa.Equals ("cold")) {
							if (action_aa.type.Equals ("blast")) {
								targettiles_aa = calculator.relative_tiles_hit_in_cumulative_layers (action_aa.dam_range_max);
								visualiser.show_frostball_impacts_except_visual_where_playershit (new Int2 (calculator.all_allies [monacter].posx, calculator.all_allies [monacter].posy), targets_aa, targettiles_aa, false);
							} else {
								visualiser.show_frostball_impacts_except_visual_where_playershit (new Int2 (calculator.all_allies [monacter].posx, calculator.all_allies [monacter].posy), targets_aa, targettiles_aa, true);
							}
						} else if (output_typekey_aa.Equals ("poison arena")) {
							if (action_aa.type.Equals ("blast")) {
								targettiles_aa = calculator.all_arena_tiles ();
							}
							visualiser.show_poisonball_impacts_except_visual_where_playershit (new Int2 (calculator.all_allies [monacter].posx, calculator.all_allies [monacter].posy), targets_aa, targettiles_aa, true);
						} else if (output_typekey_aa.Equals ("poison")) {
							if (action_aa.type.Equals ("blast")) {
								targettiles_aa = calculator.relative_tiles_hit_in_cumulative_layers (action_aa.dam_range_max);
								visualiser.show_poisonball_impacts_except_visual_where_playershit (new Int2 (calculator.all_allies [monacter].posx, calculator.all_allies [monacter].posy), targets_aa, targettiles_aa, false);
							} else {
								visualiser.show_poisonball_impacts_except_visual_where_playershit (new Int2 (calculator.all_allies [monacter].posx, calculator.all_allies [monacter].posy), targets_aa, targettiles_aa, true);
							}
						} else if (output_typekey_aa.Equals ("smoke")) {
							if (action_aa.type.Equals ("blast")) {
								targettiles_aa = calculator.relative_tiles_hit_in_cumulative_layers (action_aa.dam_range_max);
								// Smoke is drawn over every tile, whoever was hit, so no target
								// list is passed.
								visualiser.show_smokeball_impacts_nomatter_if_playershit (new Int2 (calculator.all_allies [monacter].posx, calculator.all_allies [monacter].posy), targettiles_aa, false);
							} else {
								visualiser.show_smokeball_impacts_nomatter_if_playershit (new Int2 (calculator.all_allies [monacter].posx, calculator.all_allies [monacter].posy), targettiles_aa, true);
							}
						}
					}
						
					// The action's sound plays once after all damage calls, whether or not
					// anything was hit.
					Music_mgr.play_spell_sound (action_aa.soundid);
					// When playerimpactshown is false, one plain line is shown. Otherwise the
					// stacked per-target text in multipletargetmessage is wrapped with the actor's
					// name and action text.
					if (action_aa.playerimpactshown == false) {
						if (! action_aa.actiontext.Equals(string.Empty)) {
							newmess_aa = "...";
							if (action_aa.actiontext.Contains("!")) {
								newmess_aa = mon_aa.mc.bigsentencename + " ally " + action_aa.actiontext;
							} else {
								newmess_aa = mon_aa.mc.bigsentencename + " ally " + action_aa.actiontext + ".";
							}
							f_scene.show_message_short_retainer(newmess_aa);
						} else {
							Debug.LogWarning("no fightmessage for BLAST monaction as playerimpactshown is FALSE and actiontext is ''");
						}
					} else {
						f_scene.multipletargetmessage = mon_aa.mc.bigsentencename + " ally " + action_aa.actiontext + f_scene.multipletargetmessage + ".";
						f_scene.show_message_short_retainer( f_scene.multipletargetmessage);
					}

				} else if (action_aa.type.Equals("ball")) { //multiple targets too!
					// Ball lands a layered area effect at a spot chosen by the calculator; time is
					// charged first.
					calculator.all_allies[monacter].monstertimer += Mathf.Max (1, action_aa.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_aa));

					// LAYER is passed as the blockage search mode for choosing the ball's centre.
					string searchblockage_aa = "LAYER";

					// The centre search reaches up to the action's max enemy distance, using blast
					// radius dam_range_max and line-of-sight need. output_type[0] equal to "hit
					// optimal tile:true" turns on the optimal-tile search.
					Int2 posball_aa = calculator.where_to_send_BALL_effect_from_ally( new Int2(calculator.all_allies[monacter].posx, calculator.all_allies[monacter].posy),
					                                                                  action_aa.distance_to_any_enemy_max, action_aa.dam_range_max, searchblockage_aa,
					                                                                  action_aa.lineofsightneeded, action_aa.output_type[0].Equals("hit optimal tile:true") );
					// Monsters within dam_range_max of the ball's centre, measured in layers and
					// honouring line of sight when required.
					List<int> tomoved_aa = calculator.monsters_in_layered_range_around_centre ( posball_aa.x, posball_aa.y, action_aa.dam_range_max, action_aa.lineofsightneeded);
					string impacttype_aa = string.Empty;
					// Ball impacts are set to be delayed, unlike blast and cross, which play
					// theirs at once.
					visualiser.next_particle_effect_is_delayed = true;
					// output_type[1] names the element. With fewer than two entries no visual
					// plays, but the damage loop still runs.
					if (action_aa.output_type.Count > 1) {
						impacttype_aa = action_aa.output_type [1];
						if (impacttype_aa.Equals ("fire ball")) {
							relative_tiles_hit_aa = calculator.relative_tiles_hit_in_cumulative_layers (action_aa.dam_range_max);
							visualiser.show_fireball_impacts_except_visual_where_playershit (posball_aa, tomoved_aa, relative_tiles_hit_aa, false);
							dist_aa = Mathf.Abs (calculator.all_allies [monacter].posx - posball_aa.x) + Mathf.Abs (calculator.all_allies [monacter].posy - posball_aa.y);
							// Projectile time grows by 0.01 per tile of Manhattan distance: a
							// centre 5 tiles away gives 0.20.
							visualiser.send_projectile (calculator.all_allies [monacter].posx, calculator.all_allies [monacter].posy, posball_aa.x, posball_aa.y, "fire", 0.15f+0.01f*dist_aa, true);
						} else if (impacttype_aa.Equals ("poison ball")) {
							relative_tiles_hit_aa = calculator.relative_tiles_hit_in_cumulative_layers (action_aa.dam_range_max);
							visualiser.show_poisonball_impacts_except_visual_where_playershit (posball_aa, tomoved_aa, relative_tiles_hit_aa, false);
							dist_aa = Mathf.Abs (calculator.all_allies [monacter].posx - posball_aa.x) + Mathf.Abs (calculator.all_allies [monacter].posy - posball_aa.y);
							visualiser.send_projectile (calculator.all_allies [monacter].posx, calculator.all_allies [monacter].posy, posball_aa.x, posball_aa.y, "poisondart", 0.15f+0.01f*dist_aa, true);
						} else if (impacttype_aa.Equals ("frost ball")) {
							relative_tiles_hit_aa = calculator.relative_tiles_hit_in_cumulative_layers (action_aa.dam_range_max);
							visualiser.show_frostball_impacts_except_visual_where_playershit (posball_aa, tomoved_aa, relative_tiles_hit_aa, false);
							dist_aa = Mathf.Abs (calculator.all_allies [monacter].posx - posball_aa.x) + Mathf.Abs (calculator.all_allies [monacter].posy - posball_aa.y);
							visualiser.send_projectile (calculator.all_allies [monacter].posx, calculator.all_allies [monacter].posy, posball_aa.x, posball_aa.y, "cold", 0.15f+0.01f*dist_aa, true);
						} else if (impacttype_aa.Equals ("lightning ball")) {
							relative_tiles_hit_aa = calculator.relative_tiles_hit_in_cumulative_layers (action_aa.dam_range_max);
							visualiser.show_lightningball_impacts_except_visual_where_playershit (posball_aa, tomoved_aa, relative_tiles_hit_aa, false);
							dist_aa = Mathf.Abs (calculator.all_allies [monacter].posx - posball_aa.x) + Mathf.Abs (calculator.all_allies [monacter].posy - posball_aa.y);
							visualiser.send_projectile (calculator.all_allies [monacter].posx, calculator.all_allies [monacter].posy, posball_aa.x, posball_aa.y, "lightning", 0.15f+0.01f*dist_aa, true);
						}
					}
						
					// Same message stacking as blast: cleared first, with a ';' between targets.
					f_scene.multipletargetmessage = string.Empty;
					int mtarg_aa = tomoved_aa.Count;
					for (int zz = 0; zz < mtarg_aa; zz++) {
						damp_aa = calculator.specify_damageparameters_based_on_mon_action (action_aa, tomoved_aa [zz], monacter+6, true);
						// Per-target elemental hit sounds are switched off; the one spell sound
						// after the loop stands for all of them.
						damp_aa.sound_wanted_for_elemental_hit = false;
						damp_aa.just_short_dam_message = true;
						damp_aa.stacking_multimessage = true;
						f_scene.calculator.nonweapon_damagetomonster_kill_advised (damp_aa, false);
						if (zz < tomoved_aa.Count - 1) {
							f_scene.multipletargetmessage = f_scene.multipletargetmessage + ";";
						}
					}
					// Sound and message follow the same playerimpactshown rule as blast.
					Music_mgr.play_spell_sound (action_aa.soundid);
					if (action_aa.playerimpactshown == false) {
						if (! action_aa.actiontext.Equals(string.Empty)) {
							newmess_aa = "...";
							if (action_aa.actiontext.Contains("!")) {
								newmess_aa = mon_aa.mc.bigsentencename + " ally " + action_aa.actiontext;
							} else {
								newmess_aa = mon_aa.mc.bigsentencename + " ally " + action_aa.actiontext + ".";
							}
							f_scene.show_message_short_retainer(newmess_aa);
						} else {
							Debug.LogWarning("no fightmessage for BALL monaction as playerimpactshown is FALSE and actiontext is ''");
						}
					} else {
						f_scene.multipletargetmessage = mon_aa.mc.bigsentencename + " ally " + action_aa.actiontext + f_scene.multipletargetmessage + ".";
						f_scene.show_message_short_retainer( f_scene.multipletargetmessage);
					}


				} else if (action_aa.type.Equals("debuff enemies")) {
					// Debuffs become fightspells that QA_script builds and the calculator keeps in
					// active_fightspells.
					calculator.all_allies[monacter].monstertimer += Mathf.Max (1, action_aa.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_aa));

					bool allallies_aa = false;
					// ALL makes one fightspell aimed at every monster, with target -1. Any other
					// key aims at a single monster.
					if (action_aa.output_type [0].Equals("ALL")) {
						calculator.active_fightspells.Add(QA_script.specify_fightspell_from_debuff_to_monsters(action_aa, true, -1));
						allallies_aa = true;
					} else {
						// Same inclusive distance band as shoot, with parallel id and distance
						// lists.
						List<int> inrange_of_min_monsterIDs_aa = new List<int>();
						List<int> inrange_of_min_dist_to_actor = new List<int>();
						int closest_in_list_aa = -1;
						int v_aa;
						// Tracks the position of the nearest in-range monster while filling the
						// lists. Distances 4, 2, 3 leave the closest index at 1, since only a
						// strictly smaller distance replaces it.
						for (v_aa=activemonsternum_aa-1; v_aa>-1; v_aa--) {
							int currentmonID_aa = calculator.active_monsters_and_their_ID [v_aa];
							int distroof_aa = calculator.precicedistance_monster_to_player (currentmonID_aa, monacter+6);
							if (distroof_aa > action_aa.distance_to_any_enemy_min-1 & distroof_aa < action_aa.distance_to_any_enemy_max +1) {
								inrange_of_min_monsterIDs_aa.Add(currentmonID_aa);
								inrange_of_min_dist_to_actor.Add(distroof_aa);
								if (closest_in_list_aa > -1) {
									if (inrange_of_min_dist_to_actor.Count > closest_in_list_aa) {
										if (distroof_aa < inrange_of_min_dist_to_actor[closest_in_list_aa]) {
											closest_in_list_aa = inrange_of_min_dist_to_actor.Count-1;
										}
									}
								} else {
									closest_in_list_aa = inrange_of_min_dist_to_actor.Count-1;
								}
							}
						}
						bool glitched_aa = false;
						int actmontarget_aa = -1;
						// CLOSEST takes that nearest entry and leaves the target at -1 when
						// nothing is in range. Other keys use the marked, focused or random rule
						// from melee.
						if (action_aa.output_type [0].Equals ("CLOSEST")) {
							if (closest_in_list_aa > -1) {
								actmontarget_aa = inrange_of_min_monsterIDs_aa [closest_in_list_aa];
							}
						} else {
							if (inrange_of_min_monsterIDs_aa.Contains (f_scene.marked_target_monid)) {
								glitched_aa = true;
								actmontarget_aa = f_scene.marked_target_monid;
							} else if (inrange_of_min_monsterIDs_aa.Contains (calculator.all_allies [monacter].last_monster_target) && calculator.all_allies [monacter].mc.mon_focusonsametarget > UnityEngine.Random.Range (0, 100)) {
								glitched_aa = true;
								actmontarget_aa = calculator.all_allies [monacter].last_monster_target;
							}
							if (glitched_aa == false) {
								int testmontarget_aa = UnityEngine.Random.Range (0, inrange_of_min_monsterIDs_aa.Count);
								if (inrange_of_min_monsterIDs_aa.Count <= testmontarget_aa) {
									Debug.Log ("about to crash because I tried monstertargets #" + testmontarget_aa + " but monstertargets array.count is " + inrange_of_min_monsterIDs_aa.Count);
								}
								actmontarget_aa = inrange_of_min_monsterIDs_aa [UnityEngine.Random.Range (0, inrange_of_min_monsterIDs_aa.Count)];
							}
						}
						// Stored even when it is -1.
						calculator.all_allies [monacter].last_monster_target = actmontarget_aa;
						// A fightspell is added only for a real target; otherwise a warning names
						// the ally's class.
						if (actmontarget_aa > -1) {
							calculator.active_fightspells.Add(QA_script.specify_fightspell_from_debuff_to_monsters(action_aa, false, actmontarget_aa));
							allallies_aa = true;
						} else {
							Debug.LogWarning("could not find suitable montarget for ally debuff spell from monstertype " + calculator.all_allies [monacter].mc.bigsentencename);
						}
					}
					// allallies_aa becomes true whenever a fightspell was added in either branch.
					// Only then is the display refreshed, the sound played and a message shown.
					if (allallies_aa) {
						f_scene.update_fightspelldisplay();
						Music_mgr.play_fight_sound (action_aa.soundid);
						if (! action_aa.actiontext.Equals(string.Empty)) {
							newmess_aa = "...";
							if (action_aa.actiontext.Contains("!")) {
								newmess_aa = mon_aa.mc.bigsentencename + " " + action_aa.actiontext;
							} else {
								newmess_aa = mon_aa.mc.bigsentencename + " " + action_aa.actiontext + ".";
							}
							f_scene.show_message_short_retainer(newmess_aa);
						}
					}


				} else if (action_aa.type.Equals("magic all enemy")) {
					// Spends time only; no other effect is coded for this type here.
					calculator.all_allies[monacter].monstertimer += Mathf.Max (1, action_aa.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_aa));

				} else if (action_aa.type.Equals("magic all")) {
					// Spends time only, as above.
					calculator.all_allies[monacter].monstertimer += Mathf.Max (1, action_aa.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_aa));

				} else if (action_aa.type.Equals("heal")) {
					// Spends time only; ally healing of others is not applied in this method.
					calculator.all_allies[monacter].monstertimer += Mathf.Max (1, action_aa.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_aa));

				} else if (action_aa.type.Equals("buff self")) {
					// The buff becomes a fightspell built from the ally's index with flags true
					// and false; buff all below passes true, true.
					calculator.all_allies[monacter].monstertimer += Mathf.Max (1, action_aa.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_aa));
					calculator.active_fightspells.Add(QA_script.specify_fightspell_from_buff_to_self(action_aa, monacter, true, false));
					f_scene.update_fightspelldisplay();
					Music_mgr.play_spell_sound(action_aa.soundid);
					// The message puts " ally " after the name and adds a full stop. Text
					// containing '!' is instead shown after the bare name.
					if (! action_aa.actiontext.Equals(string.Empty)) {
						newmess_aa = mon_aa.mc.bigsentencename + " ally " + action_aa.actiontext + ".";
						if (action_aa.actiontext.Contains("!")) {
							newmess_aa = mon_aa.mc.bigsentencename + " " + action_aa.actiontext;
						}
						f_scene.show_message_short_retainer(newmess_aa);
					}

				} else if (action_aa.type.Equals("heal all")) {
					// Spends time only.
					calculator.all_allies[monacter].monstertimer += Mathf.Max (1, action_aa.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_aa));

				} else if (action_aa.type.Equals("heal self")) { //gains health
					calculator.all_allies[monacter].monstertimer += Mathf.Max (1, action_aa.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_aa));
					// The heal is rolled inclusive of output_max. If output_type lists heal
					// bleeding or heal poison, that counter drops by a tenth of the heal, never
					// below 0: a heal of 35 takes 3 off, so bleed 2 becomes 0.
					int healoutput_aa = UnityEngine.Random.Range (action_aa.output_min, action_aa.output_max + 1);
					if (action_aa.output_type.Contains("heal bleeding")) {
						int ran = healoutput_aa/10;
						int pain = calculator.all_allies[monacter].bleedeffect;
						if (pain > 0) {
							calculator.all_allies[monacter].bleedeffect = Mathf.Max(pain - ran, 0);
						}
					}
					if (action_aa.output_type.Contains("heal poison")) {
						int ran = healoutput_aa/10;
						int pain = calculator.all_allies[monacter].poisonticker;
						if (pain > 0) {
							calculator.all_allies[monacter].poisonticker = Mathf.Max(pain - ran, 0);
						}
					}
					// The heal itself goes through the scene using the ally's shared id.
					// Conditions are refreshed only after the counters and hp have changed.
					f_scene.heal_playerhp_and_show_healtext(monacter+6, healoutput_aa);
					Debug.Log("based on heal self impact of " + action_aa.output_min + " to " + action_aa.output_max + ", he healed " + healoutput_aa);
					calculator.update_allyconditions(monacter);
					Music_mgr.play_spell_sound(action_aa.soundid);
					if (! action_aa.actiontext.Equals(string.Empty)) {
						newmess_aa = mon_aa.mc.bigsentencename + " ally " + action_aa.actiontext + ".";
						if (action_aa.actiontext.Contains("!")) {
							newmess_aa = mon_aa.mc.bigsentencename + " " + action_aa.actiontext;
						}
						f_scene.show_message_short_retainer(newmess_aa);
					}

				} else if (action_aa.type.Equals("retreat")) {
					// where_to_retreat gets the distance band and output_id, plus true for the
					// ally side. (0,0) again means stay and wait.
					Int2 nextstep_aa = calculator.where_to_retreat (calculator.all_allies [monacter].posx, calculator.all_allies [monacter].posy, action_aa.output_min, action_aa.output_max, action_aa.output_id, true);
					// A failed retreat costs fightspeedstep, at least 15; a real one uses this
					// action's scaled cost.
					if (nextstep_aa.x == 0 & nextstep_aa.y == 0) {
						//nothing to do, try again
						calculator.all_allies[monacter].monstertimer +=  Mathf.Max (15,f_scene.fightspeedstep); //in case of no movement, other monsters or lowest fight speed can act, as long positions left that you can move to
					} else {
						calculator.all_allies[monacter].monstertimer += Mathf.Max (1, action_aa.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_aa));
						f_scene.move_ally_to(monacter, nextstep_aa.x, nextstep_aa.y );
						if (! action_aa.soundid.Equals(string.Empty)) {
							Music_mgr.play_spell_sound (action_aa.soundid);
						}
						if (! action_aa.actiontext.Equals(string.Empty) ) {
							newmess_aa = "...";
							if (action_aa.actiontext.Contains("!")) {
								newmess_aa = mon_aa.mc.bigsentencename + " ally " + action_aa.actiontext;
							} else {
								newmess_aa = mon_aa.mc.bigsentencename + " ally " + action_aa.actiontext + ".";
							}
							f_scene.show_message_short_retainer(newmess_aa);
						}
					}
				} else if (action_aa.type.Equals("jump")) { //pick a random or closest free spot within 2-3 range
					// The "adjacent" other_condition is passed to where_to_jump as a flag. true
					// marks the ally side, where the monster call passes false.
					Int2 nextstep_aa = calculator.where_to_jump ( calculator.all_allies [monacter].posx, calculator.all_allies [monacter].posy, action_aa.output_min, action_aa.output_max, true, action_aa.other_condition.Equals("adjacent"));
					if (nextstep_aa.x == 0 & nextstep_aa.y == 0) {
						//nothing to do, try again
						calculator.all_allies[monacter].monstertimer +=  Mathf.Max (15,f_scene.fightspeedstep); //in case of no movement, other monsters or lowest fight speed can act, as long positions left that you can move to
					} else {
						calculator.all_allies[monacter].monstertimer += Mathf.Max (1, action_aa.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_aa));
						f_scene.move_ally_to(monacter, nextstep_aa.x, nextstep_aa.y );
						if (! action_aa.soundid.Equals(string.Empty)) {
							Music_mgr.play_spell_sound (action_aa.soundid);
						}
						// Jump needs a second output_type entry. "TRUE" in any letter case adds a
						// smoke puff two layers wide around the ally's position, read after
						// move_ally_to.
						if (action_aa.output_type.Count < 2) {
							Debug.LogError("not enough JUMP action data. output type count says " + action_aa.output_type.Count);
						} else {
							if (action_aa.output_type[1].ToUpper().Equals("TRUE")) {
								visualiser.next_particle_effect_is_delayed = false;
								List<Int2> affectedtiles = calculator.relative_tiles_hit_in_cumulative_layers ( 2);
								visualiser.show_smokeball_impacts_nomatter_if_playershit (new Int2 (calculator.all_allies[monacter].posx, calculator.all_allies[monacter].posy), affectedtiles, false);
							}
						}
						if (! action_aa.actiontext.Equals(string.Empty) ) {
							newmess_aa = "...";
							if (action_aa.actiontext.Contains("!")) {
								newmess_aa = mon_aa.mc.bigsentencename + " ally " + action_aa.actiontext;
							} else {
								newmess_aa = mon_aa.mc.bigsentencename + " ally " + action_aa.actiontext + ".";
							}
							f_scene.show_message_short_retainer(newmess_aa);
						}
					}

				} else if (action_aa.type.Equals("summon")) {
					// Count and placement are left to f_scene.summon_ally, with output_type[0] as
					// the placement rule. The message appears only when it reports success; the
					// sound plays either way.
					calculator.all_allies[monacter].monstertimer += Mathf.Max (1, action_aa.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_aa));
					bool summonsaccepted_aa = false;
					summonsaccepted_aa = f_scene.summon_ally (action_aa.output_id,  //monster class
					                                        action_aa.output_min, //min amount
					                                        action_aa.output_max, //max amount
					                                        action_aa.output_type[0], //placement rules
					                                        monacter+6 ); //actor
					// A summon message always ends in '!': one is added unless the text already
					// contains one.
					if (summonsaccepted_aa && ! action_aa.actiontext.Equals(string.Empty)) {
						newmess_aa = calculator.all_allies[monacter].mc.bigsentencename + " " + action_aa.actiontext + "!";
						if (action_aa.actiontext.Contains("!")) {
							newmess_aa = calculator.all_allies[monacter].mc.bigsentencename + " " + action_aa.actiontext;
						}
						f_scene.show_message_short_retainer(newmess_aa);
					}
					if (! action_aa.soundid.Equals(string.Empty)) {
						Music_mgr.play_spell_sound (action_aa.soundid);
					}

				} else if (action_aa.type.Equals("die")) {
					// Time, message and sound are handled before remove_an_ally takes the ally out
					// of the fight.
					calculator.all_allies[monacter].monstertimer += Mathf.Max (1, action_aa.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_aa));
					if (! action_aa.actiontext.Equals(string.Empty)) {
						newmess_aa = mon_aa.mc.bigsentencename + " ally " + action_aa.actiontext + "!";
						if (action_aa.actiontext.Contains("!")) {
							newmess_aa = mon_aa.mc.bigsentencename + " " + action_aa.actiontext;
						}
						f_scene.show_message_short_retainer(newmess_aa);
					}
					if (! action_aa.soundid.Equals(string.Empty)) {
						Music_mgr.play_spell_sound (action_aa.soundid);
					}
					calculator.remove_an_ally(monacter);

				} else if (action_aa.type.Equals("tell")) {
					// Shows the raw action text with a full stop, without the actor's name.
					calculator.all_allies[monacter].monstertimer += Mathf.Max (1, action_aa.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_aa));
					newmess_aa = action_aa.actiontext + ".";
					f_scene.show_message_short_retainer(newmess_aa);
					if (! action_aa.soundid.Equals(string.Empty)) {
						Music_mgr.play_spell_sound (action_aa.soundid);
					}

				} else if (action_aa.type.Equals("buff all")) {
					// The buff is built with flags true, true: ally side, and aimed at all.
					calculator.all_allies[monacter].monstertimer += Mathf.Max (1, action_aa.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_aa));
					calculator.active_fightspells.Add(QA_script.specify_fightspell_from_buff_to_self(action_aa, monacter, true, true));
					// "ongoing holy damage" adds two more fightspells built from output_id: a
					// debuff and an ongoing effect on the sufferers.
					if (action_aa.output_type.Contains ("ongoing holy damage")) {
						calculator.active_fightspells.Add (f_scene.QA_script.specify_sufferers_debuff_fightspell_from_holychant (action_aa.output_id, monacter, true));
						calculator.active_fightspells.Add (f_scene.QA_script.specify_sufferers_ongoing_fightspell_from_holychant (action_aa.output_id, monacter));
					}
					f_scene.update_fightspelldisplay();
					Music_mgr.play_spell_sound(action_aa.soundid);
					if (! action_aa.actiontext.Equals(string.Empty)) {
						newmess_aa = calculator.all_allies[monacter].mc.bigsentencename + " " + action_aa.actiontext + ".";
						if (action_aa.actiontext.Contains("!")) {
							newmess_aa = calculator.all_allies[monacter].mc.bigsentencename + " " + action_aa.actiontext;
						}
						f_scene.show_message_short_retainer(newmess_aa);
					}

				} else {
					// Unknown types still cost 15 time units, so a later turn can follow.
					Debug.LogWarning ("un-coded or unsupported ally action type: " + action_aa.type);
					calculator.all_allies[monacter].monstertimer += 15;
				}
			}
		}
		// Runs after every ally turn, including waits and failed moves.
		check_death_or_nextturn ();
	}

	/// <summary>
	/// Decides whether the fight goes on. If anyone_alive(false) holds, the next turn starts while
	/// any monster is active; otherwise the fight is won. If only anyone_alive(true) holds, the
	/// fight continues when allies and monsters remain; it goes to
	/// act_on_just_invisible_players_left when monsters remain without active allies; and it is won
	/// when no monsters remain. If neither holds, the fight is lost.
	/// </summary>
	private void check_death_or_nextturn() {
		if (calculator.anyone_alive ( false)) { //only allies alive, or invisible enemy
			if (calculator.active_monsters_and_their_ID.Count > 0) {
				f_scene.turncode.fightturn ();
			} else {
				// Every ending branch sets fightoutcome before calling the matching declare
				// method.
				f_scene.fightoutcome = "victory";
				f_scene.declare_victory();
			}
		} else if (calculator.anyone_alive (true)) { //allies available, continue even if only invisible enemy remains
			// Only reached when the first anyone_alive test failed; the active ally count decides
			// which of the next two paths applies.
			if (calculator.active_allies_and_their_ID.Count > 0) {
				//ally killed, but player still alive
				if (calculator.active_monsters_and_their_ID.Count > 0) {
					//monster still alive too, continue
					f_scene.turncode.fightturn();
				} else {
					f_scene.fightoutcome = "victory";
					f_scene.declare_victory();	
				}
			} else {
				//no players alive, but pet/followers alive, and enemies too
				if (calculator.active_monsters_and_their_ID.Count > 0) {
					// Monsters remain but no ally is active; the scene decides what happens next.
					f_scene.act_on_just_invisible_players_left (); //anyone non-vis. remains?
				} else {
					f_scene.fightoutcome = "victory";
					f_scene.declare_victory();	
				}
			}					
		} else {
			// Neither query found anyone alive, so the fight is lost.
			f_scene.fightoutcome = "defeat";
			f_scene.declare_loss();
		}
	}


	////////// MONSTER CODE below


	private List<int> which_mobs_below_hp_perc (int mid_asking, bool include_asker, int threshold=75) {
		// Lists active monsters whose hp percent is at or below threshold, 75 by default. Example:
		// hp 30 of 40 gives 75 and is included at the default threshold; hp 31 gives 77 and is
		// not.
		bool including_aa = true;
		List<int> mobsoutput_aa = new List<int> ();
		int monnum_aa = calculator.active_monsters_and_their_ID.Count;
		int s_aa;
		int s2_aa;
		for (s_aa=monnum_aa-1; s_aa>-1; s_aa--) {
			s2_aa = calculator.active_monsters_and_their_ID [s_aa];
			// Operator precedence makes this hp% <= threshold && (include_asker == true | monster
			// is not the asker). The asking monster is therefore left out only when include_asker
			// is false.
			if (calculator.all_monsters [s2_aa].hp * 100 / calculator.all_monsters [s2_aa].hpmax <= threshold && include_asker == including_aa | !(mid_asking == s2_aa)) {
				mobsoutput_aa.Add (s2_aa);
			}
		}
		return mobsoutput_aa;
	}



	/// <summary>
	/// Scratch state for mon_acts: the acting monster, the last log text, and the blast/cross
	/// target and tile lists.
	/// </summary>
	private fightmonsterclass mon_ma;
	private string newmess_ma = string.Empty;
	private List<int> targets_ma = new List<int>();
	private List<Int2> targettiles_ma = new List<Int2>();
	
	/// <summary>
	/// Plays one turn for the monster at index monacter of calculator.all_monsters. It first
	/// decides whether the monster flees; a fleeing monster steps toward the arena edge, or leaves
	/// the fight from it. Otherwise the same filter, roll and dispatch as in ally_acts runs, with
	/// party members and allies as targets. It always ends with check_death_or_nextturn.
	/// </summary>
	public void mon_acts (int monacter) {

		mon_ma = calculator.all_monsters [monacter];
		int currenthp_ma = mon_ma.hp;
		// Floored at 1 so the percentage below never divides by zero.
		int maxhit_ma = Mathf.Max (1, mon_ma.hpmax);
		// Integer hp percentage, reused by the flee test and the health conditions.
		int curpercent_ma = currenthp_ma*100/maxhit_ma;
		int critpercent_ma = mon_ma.mc.flee_hpcrit;
		int percent_ma = mon_ma.mc.flee_considered_at_hp_percent;
		// Speed after fightspells; it divides every time cost in this method.
		int monspeed_ma = calculator.fscalculator.calc_real_monsterspeed_after_fightspells (monacter);
		monsteraction movingaction_ma = mon_ma.mc.actions [0];
		// Same 95 to 105 percent spread as the ally version: cost 100, roll 105, speed 70 gives
		// 150.
		int movetime_ma = Mathf.Max (1, movingaction_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma)); //for any move actions
		bool fleeing_ma = false;
		// Flee is considered only below flee_considered_at_hp_percent, and only when that value is
		// positive. Below flee_hpcrit the monster always flees; otherwise it flees on a
		// flee_chance percent roll. Example: hpmax 80 and hp 15 give 18; with thresholds 30 and 20
		// it flees outright.
		if (curpercent_ma < percent_ma & percent_ma > 0) {
			if (curpercent_ma < critpercent_ma) { //critical amount of HP
				fleeing_ma = true;
			} else {
				int flee_chance_ma = mon_ma.mc.flee_chance;
				if (UnityEngine.Random.Range (0, 100) < flee_chance_ma) {
					fleeing_ma = true;
				}
			}
			// An active taunt can cancel the flight. is_taunt_active() is both the on-switch and
			// the percent chance to stay, so 40 cancels on rolls 0 to 39.
			if (fleeing_ma && calculator.fscalculator.is_taunt_active () > 0 && UnityEngine.Random.Range (0, 100) < calculator.fscalculator.is_taunt_active ()) {
				fleeing_ma = false;
			}
		}
		// A class with flee_hpcrit 0 is never allowed to flee, whatever the rolls above gave.
		if (fleeing_ma && critpercent_ma == 0) {
			Debug.LogError ("should never have fled!");
			fleeing_ma = false;
		}
		// Once bosses were spawned and bossmonsters_killed has reached that count, every non-boss
		// monster not flagged immune flees. A living real boss in that state only logs an error.
		if (f_scene.bossmonsters_spawned > 0 & f_scene.bossmonsters_killed + 1 > f_scene.bossmonsters_spawned) { //remember boss killed count has already had one added to it!
			if (mon_ma.is_a_real_boss == true) {
				Debug.LogError ("got a living boss but he thinks all bosses have been killed!");
			} else if (mon_ma.is_immune_to_bossdeath_as_if_a_boss == false) {
				fleeing_ma = true; //normal monster or not-killed-mon-spell boss
			}
		}
		// The special arena overrides everything above, so nothing flees there.
		if (f_scene.this_is_MIN_based_specialarena) {
			fleeing_ma = false;
		}

		// A fleeing monster never picks an action this turn; it only moves, waits or leaves.
		if (fleeing_ma) {

			

			int cur_x_ma = mon_ma.posx;
			int cur_y_ma = mon_ma.posy;
			int chosenmove_ma = -1;
			// On any edge row or column (1 or the arena size) the monster leaves the fight. hp is
			// set to 0, last_player_to_hurt_him to -1, and it is removed with false passed for the
			// kill record.
			if (cur_x_ma == f_scene.arenasize_x | cur_x_ma == 1 | cur_y_ma == 1 | cur_y_ma == f_scene.arenasize_y) {
				newmess_ma = mon_ma.mc.bigsentencename + " flees from the battle.";
				f_scene.show_message_short_retainer(newmess_ma);
				mon_ma.hp = 0;
				mon_ma.last_player_to_hurt_him = -1;
				calculator.remove_monster_and_maybe_record_kill (monacter, false);
			} else {
				// Distances from the current tile to each of the four edges, used to rank the free
				// neighbouring steps.
				int ShortestDist_ma = f_scene.arenasize_x - cur_x_ma;
				int ShortestY_ma = f_scene.arenasize_y - cur_y_ma;
				int ShortestNeg_ma = cur_x_ma - 1;
				int ShortestNegY_ma = cur_y_ma - 1;
				// highest starts at 30 and is set only by the +x step. So +y, -y and -x each win
				// when their edge distance is below the +x distance, and a later passing direction
				// replaces an earlier one. Example: 10x10 arena at (4,7), all neighbours free: +x
				// sets 6, +y wins with 3, -y (6) does not, -x wins with 3, so the step is -x.
				int highest = 30;
				if (calculator.fight_movement_possible (cur_x_ma + 1, cur_y_ma)) {
					chosenmove_ma = 0;
					highest = ShortestDist_ma;
				}
				if (calculator.fight_movement_possible (cur_x_ma, cur_y_ma + 1)) {
					// When +x was blocked, the first free direction is taken without comparison
					// and is then compared against 30.
					if (chosenmove_ma == -1 || ShortestY_ma < highest) {
						chosenmove_ma = 1;
					}
				}
				if (calculator.fight_movement_possible (cur_x_ma, cur_y_ma - 1)) {
					if (chosenmove_ma == -1 || ShortestNegY_ma < highest) {
						chosenmove_ma = 3;
					}
				}
				if (calculator.fight_movement_possible (cur_x_ma - 1, cur_y_ma)) {
					if (chosenmove_ma == -1 || ShortestNeg_ma < highest) {
						chosenmove_ma = 2;
					}
				}
			}
			// 0 is +x, 1 is +y, 2 is -x, 3 is -y. -1 means no free neighbour, so the monster
			// waits.
			switch (chosenmove_ma) {
			case -1:
				mon_ma.monstertimer += Mathf.Max (15, f_scene.fightspeedstep); //in case of no movement, other monsters or lowest fight speed can act, as long positions left that you can move to
				break;
			case 0:
				mon_ma.monstertimer += movetime_ma;
				f_scene.move_monster_to (monacter, mon_ma.posx + 1, mon_ma.posy); 
				break;
			case 1:
				mon_ma.monstertimer += movetime_ma;
				f_scene.move_monster_to (monacter, mon_ma.posx, mon_ma.posy + 1);
				break;
			case 2:
				mon_ma.monstertimer += movetime_ma;
				f_scene.move_monster_to (monacter, mon_ma.posx - 1, mon_ma.posy);
				break;
			case 3:
				mon_ma.monstertimer += movetime_ma;
				f_scene.move_monster_to (monacter, mon_ma.posx, mon_ma.posy - 1);
				break;
			}
		} else {

			// Per-call lists here, unlike the reused fields in ally_acts.
			List<int> possible_actions_ID_ma = new List<int>();
			List<int> possible_actions_chance_ma = new List<int>();
			int cumulativechance_ma = 0;
			// Nearest party member or ally, asked through the scene with false. Every action's
			// distance band is compared against it.
			int closest_player_dist_ma = f_scene.distancetonextplayer (monacter, false);
			for (int l_ma=0; l_ma<mon_ma.mc.actions.Count; l_ma++) {
				bool actionallowed_ma = true;
				monsteraction action_ma = mon_ma.mc.actions [l_ma];
				// Inclusive min..max band, as in the ally filter.
				if (closest_player_dist_ma < action_ma.distance_to_any_enemy_min | closest_player_dist_ma > action_ma.distance_to_any_enemy_max) {
					actionallowed_ma = false;
				}
				if (action_ma.recharge_needed > 0) {
					int chargereq_ma = action_ma.recharge_needed;
					int chargednow_ma = 0;
					if (mon_ma.action_rechargetimers.Count > l_ma) {
						chargednow_ma = mon_ma.action_rechargetimers [l_ma];
					} else {
						Debug.LogError ("no recharge timer kep for action " + l_ma + " for monster " + monacter);
					}
					if (chargereq_ma > chargednow_ma) {
						actionallowed_ma = false;
					}
				}
				if (action_ma.mana_required > 0 & actionallowed_ma == true & action_ma.mana_required > mon_ma.sp) {
					actionallowed_ma = false;
				}
				if (action_ma.type.Equals("summon")) {
					// Monsters check not_in_arena only in the special arena, plus the per-class
					// spawn limit; not_as_ally has no effect on them.
					if (action_ma.output_type.Contains("not_in_arena") & f_scene.this_is_MIN_based_specialarena == true) {
						actionallowed_ma = false;
					} else if (calculator.in_fight_spawn_counts_by_mclass.ContainsKey(action_ma.output_id) && calculator.in_fight_spawn_counts_by_mclass[action_ma.output_id] >= action_ma.action_limit) {
						actionallowed_ma = false;
					}
				}
				// Same condition chain as for allies, with monster-side queries and three extra
				// flanking conditions.
				if (actionallowed_ma) {
					string secondone_ma = action_ma.other_condition;
					if (secondone_ma.Equals("none") | secondone_ma.Equals(string.Empty)) {
					} else if (secondone_ma.Equals("lineofsight")) { //se, gets decided based on lineofsight stuff directly in command below, and is presented to mon_acts in output value
					} else if (secondone_ma .Equals("placetomove")) {
						int x_ma = mon_ma.posx;
						int y_ma = mon_ma.posy;
						int direction_ma = -1;
						if ( calculator.fight_movement_possible(x_ma+1, y_ma)) {
							direction_ma = 0;
						} else if ( calculator.fight_movement_possible(x_ma, y_ma+1)) {
							direction_ma = 1;
						} else if ( calculator.fight_movement_possible(x_ma, y_ma-1 )) {
							direction_ma = 3;
						} else if ( calculator.fight_movement_possible(x_ma-1, y_ma)) {
							direction_ma = 2;
						}
						if (direction_ma < 0) {
							actionallowed_ma = false;
						}
					} else if (secondone_ma .Equals("placetomove_and_half_health")) {
						// Integer percentage again: hp 50 of 100 passes, 51 fails.
						if (currenthp_ma*100/maxhit_ma > 50) {
							actionallowed_ma = false;
						} else {
							int x_ma = mon_ma.posx;
							int y_ma = mon_ma.posy;
							int direction_ma = -1;
							if ( calculator.fight_movement_possible(x_ma+1, y_ma)) {
								direction_ma = 0;
							} else if ( calculator.fight_movement_possible(x_ma, y_ma+1)) {
								direction_ma = 1;
							} else if ( calculator.fight_movement_possible(x_ma, y_ma-1 )) {
								direction_ma = 3;
							} else if ( calculator.fight_movement_possible(x_ma-1, y_ma)) {
								direction_ma = 2;
							}
							if (direction_ma < 0) {
								actionallowed_ma = false;
							}
						}
					} else if (secondone_ma .Equals("fourth of health left")) {
						if (currenthp_ma*100/maxhit_ma > 25) {
							actionallowed_ma = false;
						}
					} else if (secondone_ma .Equals("tenth of health left")) {
						if (currenthp_ma*100/maxhit_ma > 10) {
							actionallowed_ma = false;
						}
					} else if (secondone_ma .Equals("fifth of health left")) {
						if (currenthp_ma*100/maxhit_ma > 20) {
							actionallowed_ma = false;
						}
					} else if (secondone_ma .Equals("half of health left")) {
						if (currenthp_ma*100/maxhit_ma > 50) {
							actionallowed_ma = false;
						}
					} else if (secondone_ma .Equals("75 of health left")) {
						if (currenthp_ma*100/maxhit_ma > 75) {
							actionallowed_ma = false;
						}
					} else if (secondone_ma .Equals("90 of health left")) {
						if (currenthp_ma*100/maxhit_ma > 90) {
							actionallowed_ma = false;
						}
					} else if (secondone_ma .Equals("third of health left")) {
						if (currenthp_ma*100/maxhit_ma > 33) {
							actionallowed_ma = false;
						}
					} else if (secondone_ma .Equals("UNDEAD") | secondone_ma .Equals("any_undead") ) {
						if ( calculator.undead_playertargets_in_range_of_monster ( monacter, action_ma.distance_to_any_enemy_min, action_ma.distance_to_any_enemy_max) < 1) {
							actionallowed_ma = false;
						}
					} else if (secondone_ma .Equals("holychant active") ) {
						if ( calculator.holychantactive() == false) {
							actionallowed_ma = false;
						}
					} else if (secondone_ma .Equals("flanked target") ) {
						// Needs at least one party-side fighter next to this monster that the
						// calculator counts as flanked.
						if ( calculator.flanked_playertargets_next_to_monster ( monacter ) < 1) {
							actionallowed_ma = false;
						}
					} else if (secondone_ma .Equals("flanked identical target") ) {
						// The second argument is the number of same-picture monsters needed around
						// the target.
						if ( calculator.mirrorflanked_playertargets_next_to_monster ( monacter, 2 ) < 1) { //this checks if there are two copies+self around a player adjacent to me
							actionallowed_ma = false;
						}
					} else if (secondone_ma .Equals("double flanked identical target") ) {
						if ( calculator.mirrorflanked_playertargets_next_to_monster ( monacter, 3 ) < 1) { //this checks if there are three copies+self around a player adjacent to me
							actionallowed_ma = false;
						}
					} else if (secondone_ma .Equals("two_half of health left")) {
						// Here the calculator is asked with false as the third argument; the
						// heal-other branches later ask with true.
						if (calculator.monsterids_in_range_have_half_health_triggered( monacter, action_ma.dam_range_max, false).Count < 2) {
						    actionallowed_ma = false;
						}
					} else if (secondone_ma .Equals("any_half of health left")) {
						if (calculator.monsterids_in_range_have_half_health_triggered( monacter, action_ma.dam_range_max, false).Count < 1) {
							actionallowed_ma = false;
						}
					} else if (secondone_ma .Equals("SPELLCASTER")  | secondone_ma .Equals("adjacent") | secondone_ma .Equals("withplayer") ) { // fleeing no longer needed as actions controller
					} else {
						Debug.LogError("could not understand monster action condition: " + secondone_ma );
						actionallowed_ma = false;
						f_scene.show_message_short_retainer("ERROR: monster action condition not understood, please report: '" + secondone_ma + "'");
					}
				}
				// Survivors are stored by action index together with their weights, as in
				// ally_acts.
				if (actionallowed_ma) {
					possible_actions_ID_ma.Add(l_ma);
					possible_actions_chance_ma.Add(action_ma.chance_if_possible);
					cumulativechance_ma = cumulativechance_ma + action_ma.chance_if_possible;
				}
			}
			// No usable action: the monster waits fightspeedstep, at least 15, and pays nothing.
			if (possible_actions_ID_ma.Count < 1) {
				mon_ma.monstertimer += Mathf.Max (15,f_scene.fightspeedstep); //monsters cannot outspeed players, as distance functionality lower on is not compatible (though this could be fixed with lower step speed floor...))
			} else {
				int chosenaction_ma = 0;
				// Same weighted walk as in ally_acts. Weights 10 and 10 give 20 roll values: 0 to
				// 10 pick the first action and 11 to 19 the second.
				if (possible_actions_ID_ma.Count > 1) {
					//roll action
					int pa_ma = 0;
					int chosenafterdecrement_ma = UnityEngine.Random.Range (0, cumulativechance_ma);
					while (possible_actions_chance_ma [pa_ma] < chosenafterdecrement_ma) {
						chosenafterdecrement_ma = chosenafterdecrement_ma - possible_actions_chance_ma [pa_ma];
						pa_ma = pa_ma + 1;
						if (pa_ma > possible_actions_ID_ma.Count -1) {
							pa_ma = 1;
							Debug.LogWarning("action roll procedure exceeded allowed chances");
						}
					}
					chosenaction_ma = possible_actions_ID_ma [pa_ma];
				} else {
					chosenaction_ma = possible_actions_ID_ma [0];
				}

				//execute action
				monsteraction action_ma = mon_ma.mc.actions [chosenaction_ma];
				// Both branches subtract, so a negative mana_required refills sp.
				if (action_ma.mana_required > 0) {
					mon_ma.sp = mon_ma.sp - action_ma.mana_required;
				}
				if (action_ma.mana_required < 0) {
					mon_ma.sp = mon_ma.sp - action_ma.mana_required;
				}
				// Spends the stored charge; the filter required at least recharge_needed to be
				// stored.
				if (action_ma.recharge_needed > 0) {
					mon_ma.action_rechargetimers[chosenaction_ma] = mon_ma.action_rechargetimers[chosenaction_ma] - action_ma.recharge_needed;
					if ( mon_ma.action_rechargetimers[chosenaction_ma] < 0) {
						Debug.LogWarning("recharge timer for action " + action_ma.type + " was depleted below zero.");
					}
				}
				// Ids from closestplayernumber are shared ids: below 6 a party member in
				// fight_playerdata, otherwise all_allies[id - 6].
				if (action_ma.type.Equals("advance")) {

					//get closest player ID and get a closeby target to work towards
					int matarget_ma = calculator.closestplayernumber (monacter, true);
					Int2 nextstep_ma = new Int2(1,1);
					// The approach target's position is read from the list that matches the id's
					// range.
					if (matarget_ma < 6) {
						nextstep_ma = calculator.how_to_approach ( calculator.all_monsters[monacter].posx, calculator.all_monsters[monacter].posy, calculator.fight_playerdata[matarget_ma].posx, calculator.fight_playerdata[matarget_ma].posy );
					} else if (calculator.all_allies.Count > matarget_ma - 6) {
						nextstep_ma = calculator.how_to_approach ( calculator.all_monsters[monacter].posx, calculator.all_monsters[monacter].posy, calculator.all_allies[matarget_ma - 6].posx, calculator.all_allies[matarget_ma - 6].posy );
					} else {
						Debug.LogError ("not a valid pl/ally id: " + matarget_ma + ". ally count is " + calculator.all_allies.Count);
					}
					// (0,0) from how_to_approach means no step; the monster then waits
					// fightspeedstep, at least 15.
					if (nextstep_ma.x == 0 & nextstep_ma.y == 0) {
						//nothing to do, try again
						calculator.all_monsters[monacter].monstertimer +=  Mathf.Max (15,f_scene.fightspeedstep); //in case of no movement, other monsters or lowest fight speed can act, as long positions left that you can move to
					} else {
						calculator.all_monsters[monacter].monstertimer += movetime_ma;
						f_scene.move_monster_to(monacter, nextstep_ma.x, nextstep_ma.y );
					}
				} else if (action_ma.type.Equals("move randomly")) {

					// Random move between output_min and output_max, timed by this action's own
					// cost.
					Int2 nextstep_ma = calculator.where_to_move_randomly ( calculator.all_monsters[monacter].posx, calculator.all_monsters[monacter].posy, action_ma.output_min, action_ma.output_max );
					if (nextstep_ma.x == 0 & nextstep_ma.y == 0) {
						//nothing to do, try again
						calculator.all_monsters[monacter].monstertimer +=  Mathf.Max (15,f_scene.fightspeedstep); //in case of no movement, other monsters or lowest fight speed can act, as long positions left that you can move to
					} else {
						calculator.all_monsters[monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));
						f_scene.move_monster_to(monacter, nextstep_ma.x, nextstep_ma.y );
						if (! action_ma.soundid.Equals(string.Empty)) {
							Music_mgr.play_spell_sound (action_ma.soundid);
						}
						if (! action_ma.actiontext.Equals(string.Empty) ) {
							newmess_ma = "...";
							if (action_ma.actiontext.Contains("!")) {
								newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext;
							} else {
								newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + ".";
							}
							f_scene.show_message_short_retainer(newmess_ma);
						}
					}

				} else if (action_ma.type.Equals("melee")) {

					// Candidates are alive, visible party members and active allies at distance 1.
					// With a flanking condition a candidate also needs enough monsters around it:
					// the identical condition needs more than 1 adjacent monster with this
					// monster's picture_id, double needs more than 2, and flanked target needs
					// more than 1 adjacent monster of any kind.
					List<int> monstertargets_ma = new List<int>();
					int e_ma = 0;
					for (e_ma=0; e_ma<6; e_ma++) {
						// Party members flagged god_invisible are never collected as targets.
						if (calculator.fight_playerdata[e_ma].status.Equals("alive") & !f_scene.players[e_ma].god_invisible) {
							if (calculator.precicedistance_monster_to_player(monacter, e_ma) == 1 ) {
								if (action_ma.other_condition.Equals("double flanked identical target")) {
									if ( calculator.monstersnexttoplayer_with_exact_monpicid ( e_ma, calculator.all_monsters[monacter].mc.picture_id ) > 2 ) { //this checks if there are two copies+self around a player adjacent to me
										monstertargets_ma.Add(e_ma);
									}
								} else if (action_ma.other_condition.Equals("flanked identical target")) {
									if ( calculator.monstersnexttoplayer_with_exact_monpicid ( e_ma, calculator.all_monsters[monacter].mc.picture_id ) > 1 ) { //this checks if there are two copies+self around a player adjacent to me
										monstertargets_ma.Add(e_ma);
									}
								} else if (calculator.monstersnexttoplayer ( e_ma ) > 1 | ! action_ma.other_condition.Equals("flanked target") ) {
									monstertargets_ma.Add(e_ma);
								}
							}
						}
					}

					// Active allies are checked with the same rules and added under their shared
					// ids (index + 6).
					int activeally_num_ma = calculator.active_allies_and_their_ID.Count;
					int f_ma;
					int currentallyID_ma;
						for (f_ma=activeally_num_ma-1; f_ma>-1; f_ma--) {
							currentallyID_ma = calculator.active_allies_and_their_ID [f_ma];
							// Distance 1 means adjacent in the calculator's precise distance.
							if (calculator.precicedistance_monster_to_player (monacter, currentallyID_ma + 6) == 1 ) {
								if (action_ma.other_condition.Equals("double flanked identical target")) {
									if ( calculator.monstersnexttoplayer_with_exact_monpicid ( currentallyID_ma + 6, calculator.all_monsters[monacter].mc.picture_id ) > 2 ) { //this checks if there are two copies+self around a player adjacent to me
										monstertargets_ma.Add(currentallyID_ma + 6);
									}
								} else if (action_ma.other_condition.Equals("flanked identical target")) {
									if ( calculator.monstersnexttoplayer_with_exact_monpicid ( currentallyID_ma + 6, calculator.all_monsters[monacter].mc.picture_id ) > 1 ) { //this checks if there are two copies+self around a player adjacent to me
										monstertargets_ma.Add(currentallyID_ma + 6);
									}
								} else if (calculator.monstersnexttoplayer ( currentallyID_ma + 6 ) > 1 | ! action_ma.other_condition.Equals("flanked target") ) {
									monstertargets_ma.Add(currentallyID_ma + 6);
								}
							}
						}

					bool glitched_ma = false;
					int actmontarget_ma = -1;
					// The remembered preferredtarget is reused only when it is a candidate, there
					// is more than one candidate, and the focus roll succeeds. With a single
					// candidate that one is taken by the random pick anyway.
					if (monstertargets_ma.Contains( calculator.all_monsters [monacter].preferredtarget) && monstertargets_ma.Count > 1 && calculator.all_monsters [monacter].mc.mon_focusonsametarget > UnityEngine.Random.Range (0, 100)) {
						glitched_ma = true;
						actmontarget_ma = calculator.all_monsters [monacter].preferredtarget;
					}
					if (glitched_ma == false) {
						int testmontarget2_ma = UnityEngine.Random.Range(0,monstertargets_ma.Count);
						if (monstertargets_ma.Count <= testmontarget2_ma) {
							Debug.Log ("about to crash because I tried playertarget #" + testmontarget2_ma + " but playertargets array.count is " + monstertargets_ma.Count);
						}
						actmontarget_ma = monstertargets_ma [UnityEngine.Random.Range(0,monstertargets_ma.Count)];
					}
					// Stored so later melee and shoot turns can focus on the same fighter.
					calculator.all_monsters [monacter].preferredtarget = actmontarget_ma;
					// The last argument is false for the monster side; ally_acts passes true.
					damageparametersClass damp_ma = calculator.specify_damageparameters_based_on_mon_action (action_ma, actmontarget_ma, monacter, false);
					calculator.all_monsters [monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));

					// Armour is fixed at 0, so the subtraction further down leaves accuracy
					// unchanged.
					int playersarmourbase_ma = 0;
					int monaccuracy_ma = action_ma.accuracy;

					// Evade of the target after fightspells, looked up by shared id for party
					// members and allies alike.
					int playerevade_ma = calculator.fscalculator.calc_real_playerevade_after_fightspells( actmontarget_ma );
					int fullfactor_ma = 0;
					if (difficulty > 5) {
						fullfactor_ma = (int)(8.5f + difficulty * 0.75f);
					} else {
						fullfactor_ma = (int)(8f + difficulty * 0.65f);
					}
					// Difficulty factor as in ally_acts: difficulty 5 gives 11, so accuracy 40
					// becomes 44.
					monaccuracy_ma = monaccuracy_ma * (fullfactor_ma) / 10;


					// The flank impact counts monsters next to the target.
					int uitdossend_ma = calculator.calc_flankimpact(calculator.monstersnexttoplayer (  actmontarget_ma ));
					// Only party members have skills; allies keep 0.
					int nimbleprof_ma = 0;
					if (actmontarget_ma < 6) {
						nimbleprof_ma = f_scene.players[actmontarget_ma].what_is_skill_prof(24, true);
					}
					// Skill 24's proficiency cuts the flank reduction by that percent. Example:
					// flank 20 with proficiency 25 leaves 15, and proficiency 100 cancels it.
					uitdossend_ma = (100-nimbleprof_ma)*uitdossend_ma/100;
					int crit_stunfactor_ma;
					// Crit scaling as in ally_acts, counting monsters next to the target.
					if (damp_ma.crit_chance> 0 & calculator.monstersnexttoplayer(actmontarget_ma) > 2) {
						crit_stunfactor_ma = 7 + difficulty * (calculator.monstersnexttoplayer(actmontarget_ma)-1);
						damp_ma.crit_chance = damp_ma.crit_chance * crit_stunfactor_ma / 10;
					}
					// Evade loses the flank impact but never drops below 1.
					if (uitdossend_ma > 0) {
						playerevade_ma = playerevade_ma - uitdossend_ma;
						playerevade_ma = Mathf.Max(1,playerevade_ma);
						// Skill 24 use is recorded only when flanking actually lowered evade and
						// the summed maximum damage of all types exceeds half the proficiency.
						// Proficiency 40 therefore needs more than 20 total.
						if (nimbleprof_ma > 0) {
							int compdam_ma = damp_ma.dam_bludg_max+damp_ma.dam_cold_max+damp_ma.dam_drain_max+damp_ma.dam_elec_max+damp_ma.dam_fire_max+damp_ma.dam_magic_max+damp_ma.dam_pierce_max+damp_ma.dam_poison_max+damp_ma.dam_slice_max;
							if (compdam_ma > nimbleprof_ma/2) {
								calculator.record_skilluse_and_record_potential_gain ( actmontarget_ma, 24);
							}
						}
					}
					// Fightspell accuracy boosts on this monster are added after the difficulty
					// scaling.
					monaccuracy_ma = monaccuracy_ma - playersarmourbase_ma + calculator.fscalculator.calc_accuracyboost_for_monster(monacter);
					int dostun_ma = 1;
					// The stun doubling reads the stun ticker from the list matching the target
					// id.
					if (actmontarget_ma < 6) {
						if (calculator.fight_playerdata [actmontarget_ma].stunticker >0 ) {
							dostun_ma = 2 ;
						}
					} else if (calculator.all_allies.Count > actmontarget_ma - 6) {
						if (calculator.all_allies [actmontarget_ma - 6].stunticker >0 ) {
							dostun_ma = 2 ;
						}
					} else {
						Debug.LogError ("not a valid pl/ally id: " + actmontarget_ma + ". ally count is " + calculator.all_allies.Count);
					}

					// Guards the division when evade came back as 0 and no flank reduction ran.
					if (playerevade_ma == 0) {
						playerevade_ma++;
					}
					// Same thousandths formula as the ally attacks: accuracy 30, stun doubled,
					// evade 20 gives 60000/20 = 3000, times 0.52 = 1560, minus 4, clamped to 999.
					int chance_to_connect_ma = Mathf.Max(1,Mathf.Min(((int)(monaccuracy_ma * dostun_ma * 1000 / playerevade_ma * 0.52f - playerevade_ma * 0.2f)), 999));
					// Non-physical sounds play before the roll. A physical attack plays the hit
					// sound only after landing and the miss sound only after missing.
					if (! action_ma.soundid.Equals("physical")) {
						Music_mgr.play_fight_sound (action_ma.soundid);
					}
					int hittest_ma = UnityEngine.Random.Range(0,1000);
					if (hittest_ma < chance_to_connect_ma) {
						visualiser.next_particle_effect_is_delayed = false;
						// Particles were switched to play at once just before this damage call.
						f_scene.damagetoplayer (damp_ma);
						if (action_ma.soundid.Equals("physical")) {
							Music_mgr.play_physical_hit_sound();
						}
					} else {
						// The miss marker uses the position from the list matching the id.
						if (actmontarget_ma < 6) {
							f_scene.show_miss(calculator.fight_playerdata[actmontarget_ma].posx,  calculator.fight_playerdata[actmontarget_ma].posy );
							// A party member who dodges may train skill 39. The chance in
							// thousandths is 1000 x proficiency / evade: proficiency 10 against
							// evade 50 gives 200, a one-in-five chance. Evade is re-read here
							// without the flank reduction.
							if ( f_scene.players[actmontarget_ma].what_is_skill_prof(39, true) > 0 ) {
								int skillcheck_stance_ma = 1000 * f_scene.players[actmontarget_ma].what_is_skill_prof (39, true) / calculator.fscalculator.calc_real_playerevade_after_fightspells( actmontarget_ma);
								if (skillcheck_stance_ma > UnityEngine.Random.Range (0, 1000)) {
									calculator.record_skilluse_and_record_potential_gain ( actmontarget_ma, 39);
								}
							}
						} else if (calculator.all_allies.Count > actmontarget_ma - 6) {
							f_scene.show_miss(calculator.all_allies[actmontarget_ma -6].posx,  calculator.all_allies[actmontarget_ma -6].posy );
						} else {
							Debug.LogError ("not a valid pl/ally id: " + actmontarget_ma + ". ally count is " + calculator.all_allies.Count);
						}
						if (action_ma.soundid.Equals("physical")) {
							Music_mgr.play_miss_sound();
						}
					}

				} else if (action_ma.type.Equals("shoot") | action_ma.type.Equals("targeted shoot")) {

					//make a list of players that are in range
					List<int> inrange_of_min_playerIDs_ma = new List<int>();
					// Three parallel lists: target id, line-of-sight factor and distance, kept at
					// the same positions.
					List<int> inrange_of_min_lineofsight_ma = new List<int>();
					List<int> inrange_of_min_dist_to_actor = new List<int>();
					int i_ma;
					// Party members are checked first by id 0 to 5; allies follow from the highest
					// active position down.
					for (i_ma=0; i_ma<6; i_ma++) {
						if (calculator.fight_playerdata[i_ma].status.Equals("alive") & !f_scene.players[i_ma].god_invisible) {
							int distroof_ma = calculator.precicedistance_monster_to_player (monacter, i_ma);
							if (distroof_ma > action_ma.distance_to_any_enemy_min-1 & distroof_ma < action_ma.distance_to_any_enemy_max +1) {
								// Without a line-of-sight need the factor is stored as 0.
								// Otherwise calc_lineofsightfactor must be below 99 to keep the
								// target, and the factor becomes an accuracy penalty later.
								if (action_ma.lineofsightneeded == false) {
									inrange_of_min_playerIDs_ma.Add(i_ma);
									inrange_of_min_lineofsight_ma.Add(0);
									inrange_of_min_dist_to_actor.Add(distroof_ma);
								} else { //is the player within line of sight based on current position?
									int x1_ma = calculator.fight_playerdata[i_ma].posx;
									int y1_ma = calculator.fight_playerdata[i_ma].posy;
									int x2_ma = calculator.all_monsters[monacter].posx;
									int y2_ma = calculator.all_monsters[monacter].posy;
									int los_ma = calculator.calc_lineofsightfactor(x2_ma, y2_ma, x1_ma, y1_ma, true);
									if (los_ma < 99) {
										inrange_of_min_playerIDs_ma.Add(i_ma);
										inrange_of_min_lineofsight_ma.Add(los_ma);
										inrange_of_min_dist_to_actor.Add(distroof_ma);
									}
								}
							}
						}
					}
					// Allies pass the same band and line-of-sight test and are stored under their
					// shared ids.
					int activeally_num_ma = calculator.active_allies_and_their_ID.Count;
					int g_ma;
					int currentallyID_ma;
					for (g_ma=activeally_num_ma-1; g_ma>-1; g_ma--) {
						currentallyID_ma = calculator.active_allies_and_their_ID [g_ma];
						int distsimp_ma = calculator.precicedistance_monster_to_player (monacter, currentallyID_ma + 6);
						if (distsimp_ma > action_ma.distance_to_any_enemy_min-1 & distsimp_ma < action_ma.distance_to_any_enemy_max +1) {
							if (action_ma.lineofsightneeded == false) {
								inrange_of_min_playerIDs_ma.Add(currentallyID_ma + 6);
								inrange_of_min_lineofsight_ma.Add(0);
								inrange_of_min_dist_to_actor.Add(distsimp_ma);
							} else { //los
								int x1_ma = calculator.all_allies[currentallyID_ma].posx;
								int y1_ma = calculator.all_allies[currentallyID_ma].posy;
								int x2_ma = calculator.all_monsters[monacter].posx;
								int y2_ma = calculator.all_monsters[monacter].posy;
								int los_ma = calculator.calc_lineofsightfactor(x2_ma, y2_ma, x1_ma, y1_ma, true);
								if (los_ma < 99) {
									inrange_of_min_playerIDs_ma.Add(currentallyID_ma + 6);
									inrange_of_min_lineofsight_ma.Add(los_ma);
									inrange_of_min_dist_to_actor.Add(distsimp_ma);
								}
							}
						}
					}
					//if all monsters have a specific target, attack that one first until he's down
					bool glitched_ma = false;
					int actmontarget_ma = -1;
					int timemod_ma = 0;
					int rangefrominrange_ma = 0;
					// No target in the band means no shot: the monster loses 10 time units, and
					// the mana and recharge paid above stay spent.
					if (inrange_of_min_playerIDs_ma.Count < 1) { //not possible to trigger shoot
						calculator.all_monsters [monacter].monstertimer += 10;
					} else {
						// Reuse of the preferred target is skipped for "targeted shoot", which
						// picks by its own rule below.
						if (inrange_of_min_playerIDs_ma.Contains (calculator.all_monsters [monacter].preferredtarget) & inrange_of_min_playerIDs_ma.Count > 1 & !action_ma.type.Equals ("targeted shoot") && calculator.all_monsters [monacter].mc.mon_focusonsametarget > UnityEngine.Random.Range (0, 100)) {
							glitched_ma = true;
							actmontarget_ma = calculator.all_monsters [monacter].preferredtarget;
							timemod_ma = inrange_of_min_lineofsight_ma [inrange_of_min_playerIDs_ma.IndexOf (actmontarget_ma)];
							rangefrominrange_ma = inrange_of_min_dist_to_actor [inrange_of_min_playerIDs_ma.IndexOf (actmontarget_ma)];
						}
						if (glitched_ma == false) {
							bool actmonsteridstored_ma = false;
							// For targeted shoot, other_condition names a pick rule. The pick is
							// kept only if it is also in the in-range list; otherwise a random
							// candidate is taken. In this branch only the "targeted shoot" half of
							// the type tests can hold.
							if (action_ma.other_condition.ToUpper ().Equals ("UNDEAD") & action_ma.type.Equals ("targeted shoot")) {
								actmontarget_ma = calculator.undead_playertarget (monacter, 1, action_ma.dam_range_max);
								if (actmontarget_ma > -1 & inrange_of_min_playerIDs_ma.Contains (actmontarget_ma)) {
									actmonsteridstored_ma = true;
								}
							} else if (action_ma.other_condition.ToUpper ().Equals ("SPELLCASTER") & (action_ma.type.Equals ("targeted shoot") | action_ma.type.Equals ("teleport player"))) {
								actmontarget_ma = calculator.spellcaster_playertarget (monacter, action_ma.dam_range_max);
								if (actmontarget_ma > -1 & inrange_of_min_playerIDs_ma.Contains (actmontarget_ma)) {
									actmonsteridstored_ma = true;
								}
							} else if (action_ma.other_condition.ToUpper ().Equals ("HEALTHIEST") & (action_ma.type.Equals ("targeted shoot") | action_ma.type.Equals ("teleport player"))) {
								actmontarget_ma = calculator.healthiest_playertarget (monacter, action_ma.dam_range_max);
								if (actmontarget_ma > -1 & inrange_of_min_playerIDs_ma.Contains (actmontarget_ma)) {
									actmonsteridstored_ma = true;
								}
							}
							int testmontarget2_ma;
							// testmontarget2_ma ends up as the list position of the target,
							// whichever way it was chosen.
							if (actmonsteridstored_ma == false) {
								testmontarget2_ma = UnityEngine.Random.Range (0, inrange_of_min_playerIDs_ma.Count);
								actmontarget_ma = inrange_of_min_playerIDs_ma [testmontarget2_ma];
							} else {
								testmontarget2_ma = inrange_of_min_playerIDs_ma.IndexOf (actmontarget_ma);
							}
							// The line-of-sight factor and range are read at the chosen position
							// in the parallel lists.
							timemod_ma = inrange_of_min_lineofsight_ma [testmontarget2_ma];
							rangefrominrange_ma = inrange_of_min_dist_to_actor [testmontarget2_ma];	
						}
						// The shot target becomes the preferred target even when a targeting rule
						// chose it.
						calculator.all_monsters [monacter].preferredtarget = actmontarget_ma;
						damageparametersClass damp_ma = calculator.specify_damageparameters_based_on_mon_action (action_ma, actmontarget_ma, monacter, false);
						// Time is charged before the roll, so a miss costs as much as a hit.
						calculator.all_monsters [monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));

						int monaccuracy_ma = action_ma.accuracy;
						int monevade_ma = calculator.fscalculator.calc_real_playerevade_after_fightspells(actmontarget_ma);
						int fullfactor_ma = 0;
						if (difficulty > 5) {
							fullfactor_ma = (int)(8.5f + difficulty * 0.75f);
						} else {
							fullfactor_ma = (int)(8f + difficulty * 0.65f);
						}
						monaccuracy_ma = monaccuracy_ma * (fullfactor_ma) / 10;
						int uitdossend_ma = calculator.calc_flankimpact(calculator.monstersnexttoplayer (  actmontarget_ma ));
						int nimbleprof_ma = 0;
						if (actmontarget_ma < 6) {
							nimbleprof_ma = f_scene.players[actmontarget_ma].what_is_skill_prof(24, true);
						}
						uitdossend_ma = (100-nimbleprof_ma)*uitdossend_ma/100;
						int crit_stunfactor_ma;
						if (damp_ma.crit_chance> 0 & calculator.monstersnexttoplayer(actmontarget_ma) > 2) {
							crit_stunfactor_ma = 7 + difficulty * (calculator.monstersnexttoplayer(actmontarget_ma)-1);
							damp_ma.crit_chance = damp_ma.crit_chance * crit_stunfactor_ma / 10;
						}
						if (uitdossend_ma > 0) {
							monevade_ma = monevade_ma - uitdossend_ma;
							monevade_ma = Mathf.Max(1,monevade_ma);
							if (nimbleprof_ma > 0) {
								int compdam_ma = damp_ma.dam_bludg_max+damp_ma.dam_cold_max+damp_ma.dam_drain_max+damp_ma.dam_elec_max+damp_ma.dam_fire_max+damp_ma.dam_magic_max+damp_ma.dam_pierce_max+damp_ma.dam_poison_max+damp_ma.dam_slice_max;
								if (compdam_ma > nimbleprof_ma/2) {
									calculator.record_skilluse_and_record_potential_gain ( actmontarget_ma, 24);
								}
							}
						}

						// Example: a line-of-sight factor of 30 costs 10 accuracy; a clear line
						// costs nothing.
						monaccuracy_ma = monaccuracy_ma - (timemod_ma/3) + calculator.fscalculator.calc_accuracyboost_for_monster(monacter); //this accomodates for that heavy penalty for not having clear line of sight
						// Long-range penalty as in the ally shoot branch, with the same floor of
						// 20.
						if (rangefrominrange_ma > 3 && rangefrominrange_ma*100/action_ma.distance_to_any_enemy_max > 20) {
							int rangemod_ma = -(rangefrominrange_ma*100/action_ma.distance_to_any_enemy_max - 20) ;
							rangemod_ma = rangemod_ma * (124-difficulty*8)/100;
							monaccuracy_ma = Mathf.Max(20,monaccuracy_ma + rangemod_ma);
						}
						// Stun doubling as in melee, read from the list matching the target id.
						int dostun_ma = 1;
						if (actmontarget_ma < 6) {
							if (calculator.fight_playerdata [actmontarget_ma].stunticker > 0) {
								dostun_ma = 2;
							}
						} else if (calculator.all_allies.Count > actmontarget_ma - 6) {
							if (calculator.all_allies [actmontarget_ma - 6].stunticker > 0) {
								dostun_ma = 2;
							}
						} else {
							Debug.LogError ("not a valid pl/ally id: " + actmontarget_ma + ". ally count is " + calculator.all_allies.Count);
						}
						if (monevade_ma == 0) {
							monevade_ma++;
						}
						int chance_to_connect_ma = Mathf.Max (1, Mathf.Min (((int)(monaccuracy_ma * dostun_ma * 1000 / monevade_ma * 0.52f - monevade_ma * 0.2f)), 999));
						// The visual is chosen by soundid as for allies, with every target
						// position looked up by shared id.
						if (action_ma.soundid.Equals ("magicmissile")) {
							if (actmontarget_ma < 6) {
								visualiser.send_projectile (calculator.all_monsters [monacter].posx, calculator.all_monsters [monacter].posy, calculator.fight_playerdata [actmontarget_ma].posx, calculator.fight_playerdata [actmontarget_ma].posy, "magicmissile", 0.2f, false);
							} else if (calculator.all_allies.Count > actmontarget_ma - 6) {
								visualiser.send_projectile (calculator.all_monsters [monacter].posx, calculator.all_monsters [monacter].posy, calculator.all_allies [actmontarget_ma - 6].posx, calculator.all_allies [actmontarget_ma - 6].posy, "magicmissile", 0.2f, false);
							} else {
								Debug.LogError ("not a valid pl/ally id: " + actmontarget_ma + ". ally count is " + calculator.all_allies.Count);
							}
							Music_mgr.play_spell_sound ("missile");
						} else if (action_ma.soundid.Equals ("lightningstrike")) {
							if (actmontarget_ma < 6) {
								visualiser.show_particles_elec_immediate (calculator.fight_playerdata [actmontarget_ma].posx, calculator.fight_playerdata [actmontarget_ma].posy);
							} else if (calculator.all_allies.Count > actmontarget_ma - 6) {
								visualiser.show_particles_elec_immediate (calculator.all_allies [actmontarget_ma - 6].posx, calculator.all_allies [actmontarget_ma - 6].posy);
							} else {
								Debug.LogError ("not a valid pl/ally id: " + actmontarget_ma + ". ally count is " + calculator.all_allies.Count);
							}
							Music_mgr.play_lightning_sound ();
						} else if (action_ma.soundid.Equals ("hotspot")) {
							if (actmontarget_ma < 6) {
								visualiser.show_particles_fire_immediate (calculator.fight_playerdata [actmontarget_ma].posx, calculator.fight_playerdata [actmontarget_ma].posy);
								visualiser.turn_arena_tile_to_ashes (new Int2 (calculator.fight_playerdata [actmontarget_ma].posx, calculator.fight_playerdata [actmontarget_ma].posy));
							} else if (calculator.all_allies.Count > actmontarget_ma - 6) {
								visualiser.show_particles_fire_immediate (calculator.all_allies [actmontarget_ma - 6].posx, calculator.all_allies [actmontarget_ma - 6].posy);
								visualiser.turn_arena_tile_to_ashes (new Int2 (calculator.all_allies [actmontarget_ma - 6].posx, calculator.all_allies [actmontarget_ma - 6].posy));
							} else {
								Debug.LogError ("not a valid pl/ally id: " + actmontarget_ma + ". ally count is " + calculator.all_allies.Count);
							}
							//hotspot visual effect
							Music_mgr.play_spell_sound ("fire");
						} else {
							//arrow targeting code piece
							if (actmontarget_ma < 6) {
								visualiser.send_projectile (calculator.all_monsters [monacter].posx, calculator.all_monsters [monacter].posy, calculator.fight_playerdata [actmontarget_ma].posx, calculator.fight_playerdata [actmontarget_ma].posy, "arrow", 0.15f, true);
							} else if (calculator.all_allies.Count > actmontarget_ma - 6) {
								visualiser.send_projectile (calculator.all_monsters [monacter].posx, calculator.all_monsters [monacter].posy, calculator.all_allies [actmontarget_ma - 6].posx, calculator.all_allies [actmontarget_ma - 6].posy, "arrow", 0.15f, true);
							} else {
								Debug.LogError ("not a valid pl/ally id: " + actmontarget_ma + ". ally count is " + calculator.all_allies.Count);
							}
							//arrow visual effect
							if (! action_ma.soundid.Equals("bow")) {
								Music_mgr.play_fight_sound (action_ma.soundid);
							}
						}
						// A roll in 0 to 999 below the connect chance hits.
						int hittest_ma = UnityEngine.Random.Range(0,1000);
						if (hittest_ma < chance_to_connect_ma) {
							// Monster shot impacts play delayed, unlike the ally shoot branch.
							visualiser.next_particle_effect_is_delayed = true;
							f_scene.damagetoplayer (damp_ma);
							if (action_ma.soundid.Equals("bow")) {
								Music_mgr.play_fight_sound ("bowhit" );
							}
						} else {
							if (actmontarget_ma < 6) {
								f_scene.show_miss(calculator.fight_playerdata[actmontarget_ma].posx,  calculator.fight_playerdata[actmontarget_ma].posy );
							} else if (calculator.all_allies.Count > actmontarget_ma - 6) {
								f_scene.show_miss(calculator.all_allies[actmontarget_ma - 6].posx,  calculator.all_allies[actmontarget_ma - 6].posy );
							} else {
								Debug.LogError ("not a valid pl/ally id: " + actmontarget_ma + ". ally count is " + calculator.all_allies.Count);
							}
							if (action_ma.soundid.Equals("bow")) {
								Music_mgr.play_fight_sound ("bow" );
							}
							// The miss message names the target unless the text contains '!'; ally
							// targets get " ally" after their name.
							if (! action_ma.actiontext.Equals(string.Empty)) {
								newmess_ma = "...";
								if (action_ma.actiontext.Contains("!")) {
									newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + " But misses.";
								} else if (actmontarget_ma < 6) {
									newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + " " + f_scene.players[actmontarget_ma].playername + ", but misses.";
								} else if (calculator.all_allies.Count > actmontarget_ma - 6) {
									newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + " " + calculator.all_allies[actmontarget_ma - 6].mc.sentencename + " ally, but misses.";
								} else {
									Debug.LogError ("not a valid pl/ally id: " + actmontarget_ma + ". ally count is " + calculator.all_allies.Count);
								}
								f_scene.show_message_short_retainer(newmess_ma);
							} else {
								Debug.LogWarning("no fightmessage for SHOOT monaction as playerimpactshown is FALSE and actiontext is ''");
							}
						}
					}

				} else if (action_ma.type.Equals("burst")) { //no target
					// Spends time only; no effect is coded for burst.
					calculator.all_monsters [monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));
				} else if (action_ma.type.Equals("blast") | action_ma.type.Equals("cross")) { //no target, but multiple targets
					// Blast and cross against party-side fighters, mirroring the ally branch; time
					// is charged first.
					calculator.all_monsters [monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));
					targettiles_ma = new List<Int2>();
					// Blast takes fighters within dam_range_max of the monster, honouring line of
					// sight when needed. Cross takes those standing on the beam tiles.
					if (action_ma.type.Equals ("blast")) {
						targets_ma = calculator.players_in_range_around_centre (calculator.all_monsters [monacter].posx, calculator.all_monsters [monacter].posy, action_ma.dam_range_max, action_ma.lineofsightneeded);
					} else {
						//need to find all POSITIONS that will have been hit by the flame or lightning, then let visual effect display and then apply damages at same time
						targettiles_ma = calculator.tiles_in_beam_around_centre( calculator.all_monsters[monacter].posx, calculator.all_monsters[monacter].posy, action_ma.dam_range_max);
						targets_ma = calculator.players_in_list_of_tilepositions(targettiles_ma);

					}	
					// Cleared before the loop, with "no-one" when the list is empty.
					f_scene.multipletargetmessage = string.Empty;
					int mtarg_ma = targets_ma.Count;
					if (mtarg_ma == 0) {
						f_scene.multipletargetmessage = "no-one";
					}
					// Unlike the ally version, no stacking_multimessage flag is set on these
					// damage calls.
					for (int r_ma=0;r_ma<mtarg_ma;r_ma++) {
						damageparametersClass damp_ma = calculator.specify_damageparameters_based_on_mon_action (action_ma, targets_ma [r_ma], monacter, false);
						// Asks for a short per-target message.
						damp_ma.just_short_dam_message = true;
						visualiser.next_particle_effect_is_delayed = false;
						f_scene.damagetoplayer(damp_ma);
						if (r_ma < targets_ma.Count - 1) {
							f_scene.multipletargetmessage = f_scene.multipletargetmessage + ";";
						}
					}

					// Visual selection by output_type[0] matches the ally version, centred on the
					// monster.
					string output_typekey_aa = action_ma.output_type[0];
					if (! output_typekey_aa.Equals(string.Empty)) {
						if (output_typekey_aa.Equals ("fire")) {
							if (action_ma.type.Equals ("blast")) {
								targettiles_ma = calculator.relative_tiles_hit_in_cumulative_layers (action_ma.dam_range_max);
								visualiser.show_fireball_impacts_except_visual_where_playershit (new Int2 (calculator.all_monsters [monacter].posx, calculator.all_monsters [monacter].posy), targets_ma, targettiles_ma, false);
							} else {
								visualiser.show_fireball_impacts_except_visual_where_playershit (new Int2 (calculator.all_monsters [monacter].posx, calculator.all_monsters [monacter].posy), targets_ma, targettiles_ma, true);
							}
						} else if (output_typekey_aa.Equals ("fire arena")) {
							if (action_ma.type.Equals ("blast")) {
								targettiles_ma = calculator.all_arena_tiles ();
							}
							visualiser.show_fireball_impacts_except_visual_where_playershit (new Int2 (calculator.all_monsters [monacter].posx, calculator.all_monsters [monacter].posy), targets_ma, targettiles_ma, true);
						} else if (output_typekey_aa.Equals ("cold arena")) {
							if (action_ma.type.Equals ("blast")) {
								targettiles_ma = calculator.all_arena_tiles ();
							}
							visualiser.show_frostball_impacts_except_visual_where_playershit (new Int2 (calculator.all_monsters [monacter].posx, calculator.all_monsters [monacter].posy), targets_ma, targettiles_ma, true);
						} else if (output_typekey_aa.Equals ("lightning arena")) {
							if (action_ma.type.Equals ("blast")) {
								targettiles_ma = calculator.all_arena_tiles ();
							}
							visualiser.show_lightningball_impacts_except_visual_where_playershit (new Int2 (calculator.all_monsters [monacter].posx, calculator.all_monsters [monacter].posy), targets_ma, targettiles_ma, true);
						} else if (output_typekey_aa.Equals ("frost") | output_typekey_aa.Equals ("cold")) {
							if (action_ma.type.Equals ("blast")) {
								targettiles_ma = calculator.relative_tiles_hit_in_cumulative_layers (action_ma.dam_range_max);
								visualiser.show_frostball_impacts_except_visual_where_playershit (new Int2 (calculator.all_monsters [monacter].posx, calculator.all_monsters [monacter].posy), targets_ma, targettiles_ma, false);
							} else {
								visualiser.show_frostball_impacts_except_visual_where_playershit (new Int2 (calculator.all_monsters [monacter].posx, calculator.all_monsters [monacter].posy), targets_ma, targettiles_ma, true);
							}
						} else if (output_typekey_aa.Equals ("poison arena")) {
							if (action_ma.type.Equals ("blast")) {
								targettiles_ma = calculator.all_arena_tiles ();
							}
							visualiser.show_poisonball_impacts_except_visual_where_playershit (new Int2 (calculator.all_monsters [monacter].posx, calculator.all_monsters [monacter].posy), targets_ma, targettiles_ma, true);
						} else if (output_typekey_aa.Equals ("poison")) {
							if (action_ma.type.Equals ("blast")) {
								targettiles_ma = calculator.relative_tiles_hit_in_cumulative_layers (action_ma.dam_range_max);
								visualiser.show_poisonball_impacts_except_visual_where_playershit (new Int2 (calculator.all_monsters [monacter].posx, calculator.all_monsters [monacter].posy), targets_ma, targettiles_ma, false);
							} else {
								visualiser.show_poisonball_impacts_except_visual_where_playershit (new Int2 (calculator.all_monsters [monacter].posx, calculator.all_monsters [monacter].posy), targets_ma, targettiles_ma, true);
							}
						} else if (output_typekey_aa.Equals ("smoke")) {
							if (action_ma.type.Equals ("blast")) {
								targettiles_ma = calculator.relative_tiles_hit_in_cumulative_layers (action_ma.dam_range_max);
								visualiser.show_smokeball_impacts_nomatter_if_playershit (new Int2 (calculator.all_monsters [monacter].posx, calculator.all_monsters [monacter].posy), targettiles_ma, false);
							} else {
								visualiser.show_smokeball_impacts_nomatter_if_playershit (new Int2 (calculator.all_monsters [monacter].posx, calculator.all_monsters [monacter].posy), targettiles_ma, true);
							}
						}
					}
					// One spell sound after all damage calls.
					Music_mgr.play_spell_sound(action_ma.soundid);
					// playerimpactshown decides between a plain line and the stacked per-target
					// text.
					if (action_ma.playerimpactshown == false) {
						if (! action_ma.actiontext.Equals(string.Empty)) {
							newmess_ma = "...";
							if (action_ma.actiontext.Contains("!")) {
								newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext;
							} else {
								newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + ".";
							}
							f_scene.show_message_short_retainer(newmess_ma);
						} else {
							Debug.LogWarning("no fightmessage for " + action_ma.type.ToUpper() +" monaction as playerimpactshown is FALSE and actiontext is ''");
						}
					} else {
						f_scene.multipletargetmessage = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + f_scene.multipletargetmessage + ".";
						f_scene.show_message_short_retainer( f_scene.multipletargetmessage);
					}

				} else if (action_ma.type.Equals("ball")) {
					// Ball against party-side fighters; time is charged first.
					calculator.all_monsters [monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));

					string searchblockage_ma = "LAYER";
					// The monster-side centre search takes the same arguments as the ally version.
					Int2 posball_ma = calculator.where_to_send_BALL_effect( new Int2(calculator.all_monsters[monacter].posx, calculator.all_monsters[monacter].posy),
					                                                        action_ma.distance_to_any_enemy_max, action_ma.dam_range_max, searchblockage_ma,
					                                                       action_ma.lineofsightneeded, action_ma.output_type[0].Equals("hit optimal tile:true") );
					// Party members and allies within dam_range_max of the ball's centre, counted
					// in layers.
					List<int> tomoved_ma = calculator.players_in_layered_range_around_centre ( posball_ma.x, posball_ma.y, action_ma.dam_range_max, action_ma.lineofsightneeded);
					string impacttype_ma = string.Empty;
					// Impacts are delayed so they follow the projectile.
					visualiser.next_particle_effect_is_delayed = true;
					// output_type[1] picks the element and projectile; with no second entry, only
					// the damage applies.
					if (action_ma.output_type.Count > 1) {
						impacttype_ma = action_ma.output_type [1];
						if (impacttype_ma.Equals ("fire ball")) {
							targettiles_ma = calculator.relative_tiles_hit_in_cumulative_layers (action_ma.dam_range_max);
							visualiser.show_fireball_impacts_except_visual_where_playershit (posball_ma, tomoved_ma, targettiles_ma, false);
							int balldist_ma = Mathf.Abs (calculator.all_monsters [monacter].posx - posball_ma.x) + Mathf.Abs (calculator.all_monsters [monacter].posy - posball_ma.y);
							visualiser.send_projectile (calculator.all_monsters [monacter].posx, calculator.all_monsters [monacter].posy, posball_ma.x, posball_ma.y, "fire", 0.15f+0.01f*balldist_ma, true);
						} else if (impacttype_ma.Equals ("poison ball")) {
							targettiles_ma = calculator.relative_tiles_hit_in_cumulative_layers (action_ma.dam_range_max);
							visualiser.show_poisonball_impacts_except_visual_where_playershit (posball_ma, tomoved_ma, targettiles_ma, false);
							int balldist_ma = Mathf.Abs (calculator.all_monsters [monacter].posx - posball_ma.x) + Mathf.Abs (calculator.all_monsters [monacter].posy - posball_ma.y);
							visualiser.send_projectile (calculator.all_monsters [monacter].posx, calculator.all_monsters [monacter].posy, posball_ma.x, posball_ma.y, "poisondart", 0.15f+0.01f*balldist_ma, true);
						} else if (impacttype_ma.Equals ("frost ball")) {
							targettiles_ma = calculator.relative_tiles_hit_in_cumulative_layers (action_ma.dam_range_max);
							visualiser.show_frostball_impacts_except_visual_where_playershit (posball_ma, tomoved_ma, targettiles_ma, false);
							int balldist_ma = Mathf.Abs (calculator.all_monsters [monacter].posx - posball_ma.x) + Mathf.Abs (calculator.all_monsters [monacter].posy - posball_ma.y);
							visualiser.send_projectile (calculator.all_monsters [monacter].posx, calculator.all_monsters [monacter].posy, posball_ma.x, posball_ma.y, "cold", 0.15f+0.01f*balldist_ma, true);
						} else if (impacttype_ma.Equals ("lightning ball")) {
							targettiles_ma = calculator.relative_tiles_hit_in_cumulative_layers (action_ma.dam_range_max);
							visualiser.show_lightningball_impacts_except_visual_where_playershit (posball_ma, tomoved_ma, targettiles_ma, false);
							int balldist_ma = Mathf.Abs (calculator.all_monsters [monacter].posx - posball_ma.x) + Mathf.Abs (calculator.all_monsters [monacter].posy - posball_ma.y);
							visualiser.send_projectile (calculator.all_monsters [monacter].posx, calculator.all_monsters [monacter].posy, posball_ma.x, posball_ma.y, "lightning", 0.15f+0.01f*balldist_ma, true);
						}
					}
						
					// Message stacking as in blast, with ';' between targets.
					f_scene.multipletargetmessage = string.Empty;
					int mtarg_ma = tomoved_ma.Count;
					for (int zz = 0; zz < mtarg_ma; zz++) {
						damageparametersClass damp_ma = calculator.specify_damageparameters_based_on_mon_action (action_ma, tomoved_ma [zz], monacter, false);
						damp_ma.sound_wanted_for_elemental_hit = false;
						damp_ma.just_short_dam_message = true;
						// Each target takes damage through the scene, with per-target elemental
						// sounds off.
						f_scene.damagetoplayer (damp_ma);
						if (zz < tomoved_ma.Count - 1) {
							f_scene.multipletargetmessage = f_scene.multipletargetmessage + ";";
						}
					}
					Music_mgr.play_spell_sound (action_ma.soundid);
					if (action_ma.playerimpactshown == false) {
						if (! action_ma.actiontext.Equals(string.Empty)) {
							newmess_ma = "...";
							if (action_ma.actiontext.Contains("!")) {
								newmess_ma = mon_ma.mc.bigsentencename + " ally " + action_ma.actiontext;
							} else {
								newmess_ma = mon_ma.mc.bigsentencename + " ally " + action_ma.actiontext + ".";
							}
							f_scene.show_message_short_retainer(newmess_ma);
						} else {
							Debug.LogWarning("no fightmessage for BALL monaction as playerimpactshown is FALSE and actiontext is ''");
						}
					} else {
						f_scene.multipletargetmessage = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + f_scene.multipletargetmessage + ".";
						f_scene.show_message_short_retainer( f_scene.multipletargetmessage);
					}

				} else if (action_ma.type.Equals("debuff enemies")) {
					// Debuffs on party-side fighters become fightspells; time is charged whether
					// or not a target is found.
					calculator.all_monsters [monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));

					bool fightspellapplied_ma = false;
					// output_type[0] names the pick rule: ALL, HEALTHIEST, SPELLCASTER or CLOSEST.
					// Anything else picks a random target within dam_range_max. Each single-target
					// rule logs a warning and adds no fightspell when its query returns -1.
					if (action_ma.output_type[0].Equals("ALL")) {
						calculator.active_fightspells.Add(QA_script.specify_fightspell_from_debuff_to_players(action_ma, true, -1));
						fightspellapplied_ma = true;
					} else if (action_ma.output_type[0].Equals("HEALTHIEST")) {
						// Healthiest fighter within dam_range_max of the monster.
						int mtarg_ma = calculator.healthiest_playertarget (monacter, action_ma.dam_range_max);
						if (mtarg_ma > -1) {
							calculator.active_fightspells.Add(QA_script.specify_fightspell_from_debuff_to_players(action_ma, false, mtarg_ma));
							fightspellapplied_ma = true;
						} else {
							Debug.LogWarning("could not find suitable healthy playertarget for debuff spell from monstertype " + calculator.all_monsters [monacter].mc.bigsentencename);
						}
					} else if (action_ma.output_type[0].Equals("SPELLCASTER")) {
						int mtarg_ma = calculator.spellcaster_playertarget (monacter, action_ma.dam_range_max);
						if (mtarg_ma > -1) {
							calculator.active_fightspells.Add(QA_script.specify_fightspell_from_debuff_to_players(action_ma, false, mtarg_ma));
							fightspellapplied_ma = true;
						} else {
							Debug.LogWarning("could not find suitable spellcastertarget for debuff spell from monstertype " + calculator.all_monsters [monacter].mc.bigsentencename);
						}
					} else if (action_ma.output_type[0].Equals("CLOSEST")) {
						// CLOSEST asks for the nearest fighter without a range limit.
						int mtarg_ma = calculator.closestplayernumber (monacter, true);
						if (mtarg_ma > -1) {
							calculator.active_fightspells.Add(QA_script.specify_fightspell_from_debuff_to_players(action_ma, false, mtarg_ma));
							fightspellapplied_ma = true;
						} else {
							Debug.LogWarning("could not find suitable closest target for debuff spell from monstertype " + calculator.all_monsters [monacter].mc.bigsentencename);
						}
					} else {
						// The random pick is limited to dam_range_max.
						int mtarg_ma = calculator.random_playertarget (monacter, action_ma.dam_range_max, true);
						if (mtarg_ma > -1) {
							calculator.active_fightspells.Add(QA_script.specify_fightspell_from_debuff_to_players(action_ma, false, mtarg_ma));
							fightspellapplied_ma = true;
						} else {
							Debug.LogWarning("could not find suitable random playertarget for debuff spell from monstertype " + calculator.all_monsters [monacter].mc.bigsentencename);
						}
					} 
					// Display refresh, sound and message happen only when a fightspell was added.
					if (fightspellapplied_ma) {
						f_scene.update_fightspelldisplay();
						Music_mgr.play_fight_sound (action_ma.soundid);
						if (! action_ma.actiontext.Equals(string.Empty)) {
							newmess_ma = "...";
							if (action_ma.actiontext.Contains("!")) {
								newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext;
							} else {
								newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + ".";
							}
							f_scene.show_message_short_retainer(newmess_ma);
						}
					}

				} else if (action_ma.type.Equals("magic all enemy")) {
					calculator.all_monsters [monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));

				} else if (action_ma.type.Equals("magic all")) {
					calculator.all_monsters [monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));

				} else if (action_ma.type.Equals("heal")) {
					calculator.all_monsters [monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));

				} else if (action_ma.type.Equals("buff all")) {
					// The buff is built with flags false, true: monster side, aimed at all.
					calculator.all_monsters [monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));
					calculator.active_fightspells.Add(QA_script.specify_fightspell_from_buff_to_self(action_ma, monacter, false, true));
					// The holy chant extras mirror the ally version, with false marking the
					// monster side.
					if (action_ma.output_type.Contains("ongoing holy damage")) {
						calculator.active_fightspells.Add(f_scene.QA_script.specify_sufferers_debuff_fightspell_from_holychant(action_ma.output_id, monacter, false));
						calculator.active_fightspells.Add(f_scene.QA_script.specify_sufferers_ongoing_fightspell_from_holychant(action_ma.output_id, monacter ));
					}
					f_scene.update_fightspelldisplay();
					Music_mgr.play_spell_sound(action_ma.soundid);
					if (! action_ma.actiontext.Equals(string.Empty)) {
						newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + ".";
						if (action_ma.actiontext.Contains("!")) {
							newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext;
						}
						f_scene.show_message_short_retainer(newmess_ma);
					}

				} else if (action_ma.type.Equals("buff self")) {
					// The buff is built with false, false: monster side, self only.
					calculator.all_monsters [monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));
					calculator.active_fightspells.Add(QA_script.specify_fightspell_from_buff_to_self(action_ma, monacter, false, false));
					f_scene.update_fightspelldisplay();
					Music_mgr.play_spell_sound(action_ma.soundid);
					if (! action_ma.actiontext.Equals(string.Empty)) {
						newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + ".";
						if (action_ma.actiontext.Contains("!")) {
							newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext;
						}
						f_scene.show_message_short_retainer(newmess_ma);
					}
				} else if (action_ma.type.Equals("heal other")) {
					// Heals one randomly chosen monster from the list the calculator returns for
					// range dam_range_max with true as the third argument.
					calculator.all_monsters [monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));
					// An empty list logs a warning, but the sound and message below still play.
					List<int> inneedofhealing_ma = calculator.monsterids_in_range_have_half_health_triggered( monacter, action_ma.dam_range_max, true);
					if (inneedofhealing_ma.Count > 0) {
						// Only one entry of the list is healed, picked uniformly.
						int healtarget_ma = inneedofhealing_ma [UnityEngine.Random.Range (0, inneedofhealing_ma.Count)];
						int healoutput_ma = UnityEngine.Random.Range (action_ma.output_min, action_ma.output_max + 1);
						if (action_ma.output_type.Contains("heal bleeding")) {
							int ran = healoutput_ma/10;
							int pain = calculator.all_monsters[healtarget_ma].bleedeffect;
							if (pain > 0) {
								calculator.all_monsters[healtarget_ma].bleedeffect = Mathf.Max(pain - ran, 0);
							}
						}
						if (action_ma.output_type.Contains("heal poison")) {
							int ran = healoutput_ma/10;
							int pain = calculator.all_monsters[healtarget_ma].poisonticker;
							if (pain > 0) {
								calculator.all_monsters[healtarget_ma].poisonticker = Mathf.Max(pain - ran, 0);
							}
						}
						// The heal is shown on the chosen monster, and its conditions are
						// refreshed afterwards.
						f_scene.heal_monsterhp_and_show_healtext(healtarget_ma, healoutput_ma);
						calculator.update_monsterconditions(healtarget_ma);
					} else {
						Debug.LogWarning("flaw, no heal target in range when condition should have checked.");
					}
					Music_mgr.play_spell_sound(action_ma.soundid);
					if (! action_ma.actiontext.Equals(string.Empty)) {
						newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + ".";
						if (action_ma.actiontext.Contains("!")) {
							newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext;
						}
						f_scene.show_message_short_retainer(newmess_ma);
					}
				} else if (action_ma.type.Equals("heal all other")) {
					// Works like heal other, with the same calculator query and one randomly
					// chosen target; only the debug log differs.
					calculator.all_monsters [monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));
					List<int> inneedofhealing_ma = calculator.monsterids_in_range_have_half_health_triggered( monacter, action_ma.dam_range_max, true);
					if (inneedofhealing_ma.Count > 0) {
						int healtarget_ma = inneedofhealing_ma [UnityEngine.Random.Range (0, inneedofhealing_ma.Count)];
						int healoutput_ma = UnityEngine.Random.Range (action_ma.output_min, action_ma.output_max + 1);
						if (action_ma.output_type.Contains("heal bleeding")) {
							int ran = healoutput_ma/10;
							int pain = calculator.all_monsters[healtarget_ma].bleedeffect;
							if (pain > 0) {
								calculator.all_monsters[healtarget_ma].bleedeffect = Mathf.Max(pain - ran, 0);
							}
						}
						if (action_ma.output_type.Contains("heal poison")) {
							int ran = healoutput_ma/10;
							int pain = calculator.all_monsters[healtarget_ma].poisonticker;
							if (pain > 0) {
								calculator.all_monsters[healtarget_ma].poisonticker = Mathf.Max(pain - ran, 0);
							}
						}
						f_scene.heal_monsterhp_and_show_healtext(healtarget_ma, healoutput_ma);
						Debug.Log("based on heal self impact of " + action_ma.output_min + " to " + action_ma.output_max + ", he healed someone for " + healoutput_ma);
						calculator.update_monsterconditions(healtarget_ma);
					} else {
						Debug.LogWarning("flaw, no heal target in range when condition should have checked.");
					}
					Music_mgr.play_spell_sound(action_ma.soundid);
					if (! action_ma.actiontext.Equals(string.Empty)) {
						newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + ".";
						if (action_ma.actiontext.Contains("!")) {
							newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext;
						}
						f_scene.show_message_short_retainer(newmess_ma);
					}

				} else if (action_ma.type.Equals("heal all")) {
					// Also heals one randomly chosen monster, but asks the calculator with false
					// as the third argument.
					calculator.all_monsters [monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));
					// The list comes from the same half-health query as the two_half and any_half
					// conditions.
					List<int> inneedofhealing_ma = calculator.monsterids_in_range_have_half_health_triggered( monacter, action_ma.dam_range_max, false);
					if (inneedofhealing_ma.Count > 0) {
						int healtarget_ma = inneedofhealing_ma [UnityEngine.Random.Range (0, inneedofhealing_ma.Count)];
						int healoutput_ma = UnityEngine.Random.Range (action_ma.output_min, action_ma.output_max + 1);
						if (action_ma.output_type.Contains("heal bleeding")) {
							int ran = healoutput_ma/10;
							int pain = calculator.all_monsters[healtarget_ma].bleedeffect;
							if (pain > 0) {
								calculator.all_monsters[healtarget_ma].bleedeffect = Mathf.Max(pain - ran, 0);
							}
						}
						if (action_ma.output_type.Contains("heal poison")) {
							int ran = healoutput_ma/10;
							int pain = calculator.all_monsters[healtarget_ma].poisonticker;
							if (pain > 0) {
								calculator.all_monsters[healtarget_ma].poisonticker = Mathf.Max(pain - ran, 0);
							}
						}
						f_scene.heal_monsterhp_and_show_healtext(healtarget_ma, healoutput_ma);
						Debug.Log("based on heal self impact of " + action_ma.output_min + " to " + action_ma.output_max + ", he healed someone for " + healoutput_ma);
						calculator.update_monsterconditions(healtarget_ma);
					} else {
						Debug.LogWarning("flaw, no heal target in range when condition should have checked.");
					}
					Music_mgr.play_spell_sound(action_ma.soundid);
					if (! action_ma.actiontext.Equals(string.Empty)) {
						newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + ".";
						if (action_ma.actiontext.Contains("!")) {
							newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext;
						}
						f_scene.show_message_short_retainer(newmess_ma);
					}


				} else if (action_ma.type.Equals("heal self")) { //gains health
					// Self-heal, rolled inclusive of output_max.
					calculator.all_monsters [monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));
					// Bleed and poison drop by a tenth of this value, never below 0: a heal of 20
					// removes 2.
					int healoutput_ma = UnityEngine.Random.Range (action_ma.output_min, action_ma.output_max + 1);
					if (action_ma.output_type.Contains("heal bleeding")) {
						int ran = healoutput_ma/10;
						int pain = calculator.all_monsters[monacter].bleedeffect;
						if (pain > 0) {
							calculator.all_monsters[monacter].bleedeffect = Mathf.Max(pain - ran, 0);
						}
					}
					if (action_ma.output_type.Contains("heal poison")) {
						int ran = healoutput_ma/10;
						int pain = calculator.all_monsters[monacter].poisonticker;
						if (pain > 0) {
							calculator.all_monsters[monacter].poisonticker = Mathf.Max(pain - ran, 0);
						}
					}
					// The heal goes to this monster's own id, and conditions are refreshed
					// afterwards.
					f_scene.heal_monsterhp_and_show_healtext(monacter, healoutput_ma);
					Debug.Log("based on heal self impact of " + action_ma.output_min + " to " + action_ma.output_max + ", he healed " + healoutput_ma);
					calculator.update_monsterconditions(monacter);
					Music_mgr.play_spell_sound(action_ma.soundid);
					if (! action_ma.actiontext.Equals(string.Empty)) {
						newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + ".";
						if (action_ma.actiontext.Contains("!")) {
							newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext;
						}
						f_scene.show_message_short_retainer(newmess_ma);
					}
				} else if (action_ma.type.Equals("retreat")) {
					// Retreat destination within the output_min..output_max band and output_id,
					// with the default remaining arguments.
					Int2 nextstep_ma = calculator.where_to_retreat ( calculator.all_monsters[monacter].posx, calculator.all_monsters[monacter].posy, action_ma.output_min, action_ma.output_max, action_ma.output_id );
					if (nextstep_ma.x == 0 & nextstep_ma.y == 0) {
						//nothing to do, try again
						calculator.all_monsters[monacter].monstertimer +=  Mathf.Max (15,f_scene.fightspeedstep); //in case of no movement, other monsters or lowest fight speed can act, as long positions left that you can move to
					} else {
						calculator.all_monsters[monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));
						f_scene.move_monster_to(monacter, nextstep_ma.x, nextstep_ma.y );
						if (! action_ma.soundid.Equals(string.Empty)) {
							Music_mgr.play_spell_sound (action_ma.soundid);
						}
						if (! action_ma.actiontext.Equals(string.Empty) ) {
							newmess_ma = "...";
							if (action_ma.actiontext.Contains("!")) {
								newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext;
							} else {
								newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + ".";
							}
							f_scene.show_message_short_retainer(newmess_ma);
						}
					}
				} else if (action_ma.type.Equals("fly")) {
					// Fly moves the monster to a retreat destination, then pulls a target within
					// range 1 to a free tile next to its new spot.
					Int2 nextstep_ma = calculator.where_to_retreat ( calculator.all_monsters[monacter].posx, calculator.all_monsters[monacter].posy, action_ma.output_min, action_ma.output_max, action_ma.output_id, false, true );
					// Valid destinations have x and y above 0 and below arena size plus
					// edgesallowed. With size 10 that allows up to 10 normally and up to 8 in the
					// special arena.
					int edgesallowed_ma = 1;
					if (f_scene.this_is_MIN_based_specialarena) {
						edgesallowed_ma = -1;
					}
					// (0,0) from where_to_retreat means no destination; the monster waits.
					if (nextstep_ma.x == 0 & nextstep_ma.y == 0) {
						//nothing to do, try again
						calculator.all_monsters[monacter].monstertimer +=  Mathf.Max (15,f_scene.fightspeedstep); //in case of no movement, other monsters or lowest fight speed can act, as long positions left that you can move to
					} else if (!(nextstep_ma.x > 0 & nextstep_ma.y > 0 & nextstep_ma.x < calculator.arenasize_x + edgesallowed_ma & nextstep_ma.y < calculator.arenasize_y + edgesallowed_ma)) {
						// An out-of-bounds destination is refused with a warning, and the monster
						// waits.
						Debug.LogWarning ("disallowed location chosen for FLY action: " + nextstep_ma.x + "," + nextstep_ma.y);
						calculator.all_monsters [monacter].monstertimer += Mathf.Max (15, f_scene.fightspeedstep);
					} else {
						// The target is chosen before the monster moves, from fighters within
						// range 1 of its old position.
						int playertotele_ma = calculator.random_playertarget (monacter, 1, true);
						calculator.all_monsters[monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));
						// The monster moves first, so the drop spot below is searched around its
						// new position.
						f_scene.move_monster_to(monacter, nextstep_ma.x, nextstep_ma.y );
						// The drop spot is a random free tile at distance exactly 1 from the new
						// position. If none is found, the closest free spot is used instead.
						Int2 playertele_hit_ma = calculator.where_to_move_randomly ( calculator.all_monsters[monacter].posx, calculator.all_monsters[monacter].posy, 1, 1);
						if (playertele_hit_ma.x == 0 & playertele_hit_ma.y == 0) {
							Debug.LogError ("monster tried to fly to place with an adjacent spot, but now it says no spot there...");
							playertele_hit_ma = calculator.closest_free_spot_to_me ( calculator.all_monsters[monacter].posx, calculator.all_monsters[monacter].posy, f_scene.distance_coords);
						}
						// The drop spot must pass the same bounds as the destination.
						if (playertele_hit_ma.x > 0 & playertele_hit_ma.y > 0 & playertele_hit_ma.x < calculator.arenasize_x + edgesallowed_ma & playertele_hit_ma.y < calculator.arenasize_y + edgesallowed_ma) {
							// Ids below 6 move a party member; higher ids move all_allies[id - 6].
							if (playertotele_ma < 6) {
								f_scene.move_player_to (playertotele_ma, playertele_hit_ma.x, playertele_hit_ma.y);
							} else {
								f_scene.move_ally_to (playertotele_ma - 6, playertele_hit_ma.x, playertele_hit_ma.y);
							}
						} else {
							Debug.LogWarning ("could not find ANY spot 'closest free to monster'. VERY odd... not teleport-flying target player " + playertotele_ma);
						}
						if (! action_ma.soundid.Equals(string.Empty)) {
							Music_mgr.play_spell_sound (action_ma.soundid);
						}
						if (! action_ma.actiontext.Equals(string.Empty) ) {
							newmess_ma = "...";
							if (action_ma.actiontext.Contains("!")) {
								newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext;
							} else {
								newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + ".";
							}
							f_scene.show_message_short_retainer(newmess_ma);
						}
					}
				} else if (action_ma.type.Equals("whipaway")) {
					// Uses the same retreat query, but the target within range 1 is moved to that
					// destination while the monster does not move.
					Int2 nextstep_ma = calculator.where_to_retreat ( calculator.all_monsters[monacter].posx, calculator.all_monsters[monacter].posy, action_ma.output_min, action_ma.output_max, action_ma.output_id, false, true );
					int edgesallowed_ma = 1;
					if (f_scene.this_is_MIN_based_specialarena) {
						edgesallowed_ma = -1;
					}
					if (nextstep_ma.x == 0 & nextstep_ma.y == 0) {
						//nothing to do, try again
						calculator.all_monsters[monacter].monstertimer +=  Mathf.Max (15,f_scene.fightspeedstep); //in case of no movement, other monsters or lowest fight speed can act, as long positions left that you can move to
					} else if (!(nextstep_ma.x > 0 & nextstep_ma.y > 0 & nextstep_ma.x < calculator.arenasize_x + edgesallowed_ma & nextstep_ma.y < calculator.arenasize_y + edgesallowed_ma)) {
						Debug.LogWarning ("disallowed location chosen for WHIPAWAY action: " + nextstep_ma.x + "," + nextstep_ma.y);
						calculator.all_monsters [monacter].monstertimer += Mathf.Max (15, f_scene.fightspeedstep);
					} else {
						// The target is a random fighter within range 1 of the monster.
						int playertotele_ma = calculator.random_playertarget (monacter, 1, true);
						if (nextstep_ma.x > 0 & nextstep_ma.y > 0 & nextstep_ma.x < calculator.arenasize_x + edgesallowed_ma & nextstep_ma.y < calculator.arenasize_y + edgesallowed_ma) {
							if (playertotele_ma < 6) {
								// The pulled fighter lands on the destination tile itself.
								f_scene.move_player_to (playertotele_ma, nextstep_ma.x, nextstep_ma.y);
							} else {
								f_scene.move_ally_to (playertotele_ma - 6, nextstep_ma.x, nextstep_ma.y);
							}
						} else {
							Debug.LogWarning ("could not find ANY spot 'closest free to monster'. VERY odd... not teleport-flying target player " + playertotele_ma);
						}
						if (! action_ma.soundid.Equals(string.Empty)) {
							Music_mgr.play_spell_sound (action_ma.soundid);
						}
						if (! action_ma.actiontext.Equals(string.Empty) ) {
							newmess_ma = "...";
							if (action_ma.actiontext.Contains("!")) {
								newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext;
							} else {
								newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + ".";
							}
							f_scene.show_message_short_retainer(newmess_ma);
						}
					}
				} else if (action_ma.type.Equals("wobblearound")) { //all in range get random spots
					// Every alive, visible party member and every active ally within the action's
					// distance band is moved to the closest free spot from its own tile.
					for (int i = 0; i < 6; i++) {
						// god_invisible party members are skipped, as in every targeting loop.
						if (calculator.fight_playerdata [i].status.Equals ("alive") & !f_scene.players[i].god_invisible) { 
							int distroof_ma = calculator.precicedistance_monster_to_player (monacter, i);
							if (distroof_ma > action_ma.distance_to_any_enemy_min - 1 & distroof_ma < action_ma.distance_to_any_enemy_max + 1) {
								// Searches from the fighter's own position, so it lands near where
								// it stood.
								Int2 playertele_hit_ma = calculator.closest_free_spot_to_me ( calculator.fight_playerdata[i].posx, calculator.fight_playerdata[i].posy, f_scene.distance_coords);
								// (-1,-1) from closest_free_spot_to_me means no spot was found.
								if (! (playertele_hit_ma.x == -1) & ! (playertele_hit_ma.y == -1) ) {
									f_scene.move_player_to (i, playertele_hit_ma.x, playertele_hit_ma.y);
									// create_Int2list(0,0) yields the single offset (0,0), so the
									// smoke covers only the landing tile.
									visualiser.show_smokeball_impacts_nomatter_if_playershit (new Int2 (playertele_hit_ma.x, playertele_hit_ma.y), create_Int2list (0, 0), false);
								} else {
									Debug.LogWarning ("could not find ANY spot 'closest free to player'. VERY odd... not teleporting target player " + i);
								}
							}
						}
					}
					// Active allies are scattered the same way, by shared id for the distance
					// check.
					int activeally_num_ma = calculator.active_allies_and_their_ID.Count;
					for (int j = activeally_num_ma-1; j > -1; j--) {
						int currentallyID_ma = calculator.active_allies_and_their_ID [j];
						int distamaroof_ma = calculator.precicedistance_monster_to_player (monacter, currentallyID_ma + 6);
						if (distamaroof_ma > action_ma.distance_to_any_enemy_min - 1 & distamaroof_ma < action_ma.distance_to_any_enemy_max + 1) {
							Int2 playerteleama_hit_ma = calculator.closest_free_spot_to_me ( calculator.all_allies[currentallyID_ma].posx, calculator.all_allies[currentallyID_ma].posy, f_scene.distance_coords);
							if (! (playerteleama_hit_ma.x == -1) & ! (playerteleama_hit_ma.y == -1) ) {
								f_scene.move_ally_to (currentallyID_ma, playerteleama_hit_ma.x, playerteleama_hit_ma.y);
								visualiser.show_smokeball_impacts_nomatter_if_playershit (new Int2 (playerteleama_hit_ma.x, playerteleama_hit_ma.y), create_Int2list (0, 0), false);
							} else {
								Debug.LogWarning ("could not find ANY spot 'closest free to ally'. VERY odd... not teleporting target player " + currentallyID_ma);
							}
						}
					}
					// The sound and message play once after everyone has been moved.
					Music_mgr.play_fight_sound (action_ma.soundid);
					if (! action_ma.actiontext.Equals(string.Empty) ) {
						newmess_ma = "...";
						if (action_ma.actiontext.Contains("!")) {
							newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext;
						} else {
							newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + ".";
						}
						f_scene.show_message_short_retainer(newmess_ma);
					}
					// Unlike most branches, the time is charged at the end.
					calculator.all_monsters [monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));

				} else if (action_ma.type.Equals("jump")) { //pick a random or closest free spot within 2-3 range
					// false marks the monster side; "adjacent" is passed as a flag as in the ally
					// jump.
					Int2 nextstep_ma = calculator.where_to_jump ( calculator.all_monsters [monacter].posx, calculator.all_monsters [monacter].posy, action_ma.output_min, action_ma.output_max , false, action_ma.other_condition.Equals("adjacent"));
					if (nextstep_ma.x == 0 & nextstep_ma.y == 0) {
						//nothing to do, try again
						calculator.all_monsters[monacter].monstertimer +=  Mathf.Max (15,f_scene.fightspeedstep); //in case of no movement, other monsters or lowest fight speed can act, as long positions left that you can move to
					} else {
						calculator.all_monsters[monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));
						f_scene.move_monster_to(monacter, nextstep_ma.x, nextstep_ma.y );
						if (! action_ma.soundid.Equals(string.Empty)) {
							Music_mgr.play_spell_sound (action_ma.soundid);
						}
						// Jump needs a second output_type entry; "TRUE" in any case adds smoke two
						// layers wide around the landing tile.
						if (action_ma.output_type.Count < 2 ) {
							Debug.LogError("not enough JUMP action data. output type count says " + action_ma.output_type.Count);
						} else {
							if (action_ma.output_type[1].ToUpper().Equals("TRUE")) {
								visualiser.next_particle_effect_is_delayed = false;
								List<Int2> affectedtiles = calculator.relative_tiles_hit_in_cumulative_layers ( 2);
								visualiser.show_smokeball_impacts_nomatter_if_playershit (new Int2 (calculator.all_monsters[monacter].posx, calculator.all_monsters[monacter].posy), affectedtiles, false);
							}
						}
						if (! action_ma.actiontext.Equals(string.Empty) ) {
							newmess_ma = "...";
							if (action_ma.actiontext.Contains("!")) {
								newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext;
							} else {
								newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + ".";
							}
							f_scene.show_message_short_retainer(newmess_ma);
						}
					}
				} else if (action_ma.type.Equals("summon")) {
					calculator.all_monsters [monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));
					// The amount is rolled inclusive and capped so active monsters never exceed
					// 40. With 38 active, a roll of 4 becomes 2; with 40 or more active it becomes
					// 0.
					int summon_amount_ma = UnityEngine.Random.Range (action_ma.output_min, action_ma.output_max + 1);
					summon_amount_ma = Mathf.Max(0,Mathf.Min(40-calculator.active_monsters_and_their_ID.Count, summon_amount_ma )) ;
					int summon_whoid_ma = action_ma.output_id;
					string summon_rule_ma = action_ma.output_type[0];
					bool placedsomeone_ma = false;
					// Each summoned monster gets its own placement search, so later ones see the
					// earlier ones already placed.
					for (int tt = 0; tt < summon_amount_ma; tt++) {
						Int2 summonpos_ma = new Int2(-1,-1);
						// "close by" takes the nearest free tile. randomN takes a random free tile
						// within N, with 99 reaching furthest. "edge" uses the closest edge spot
						// below difficulty 6 and any edge spot from 6 up or for edge_all. "close
						// to player" takes a spot near the party.
						if (summon_rule_ma.Equals("close by")) {
							summonpos_ma = calculator.closest_free_spot_to_me ( calculator.all_monsters[monacter].posx, calculator.all_monsters[monacter].posy, f_scene.distance_coords );
						} else if (summon_rule_ma.Equals("random2")) {
							summonpos_ma = calculator.random_free_spot ( calculator.all_monsters[monacter].posx, calculator.all_monsters[monacter].posy, 2 );
						} else if (summon_rule_ma.Equals("random3")) {
							summonpos_ma = calculator.random_free_spot ( calculator.all_monsters[monacter].posx, calculator.all_monsters[monacter].posy, 3 );
						} else if (summon_rule_ma.Equals("random4")) {
							summonpos_ma = calculator.random_free_spot ( calculator.all_monsters[monacter].posx, calculator.all_monsters[monacter].posy, 4 );
						} else if (summon_rule_ma.Equals("random5")) {
							summonpos_ma = calculator.random_free_spot ( calculator.all_monsters[monacter].posx, calculator.all_monsters[monacter].posy, 5 );
						} else if (summon_rule_ma.Equals("random99")) {
							summonpos_ma = calculator.random_free_spot ( calculator.all_monsters[monacter].posx, calculator.all_monsters[monacter].posy, 99);
						} else if (summon_rule_ma.Equals("edge") | summon_rule_ma.Equals("edge_all")) {
							if (difficulty < 6 & ! summon_rule_ma.Equals("edge_all")) {
								summonpos_ma = calculator.closest_edge_spot_for_mon();
							} else {
								summonpos_ma = calculator.any_edge_spot_for_mon();
							}
						} else if (summon_rule_ma.Equals("close to player")) {
							summonpos_ma = calculator.any_spot_close_to_players ( f_scene.distance_coords, false);
						} else {
							Debug.Log("unsupported SUMMON destination: " + summon_rule_ma );
						}
						// (-1,-1) from every placement rule means no tile; that summon is skipped
						// with a log line.
						if (!(summonpos_ma.x == -1 & summonpos_ma.y == -1)) {
							// The new monster is added at the found tile with the class id from
							// output_id.
							f_scene.add_monster (summon_whoid_ma, false, false, summonpos_ma.x, summonpos_ma.y, 1, true); //add: monster x y
							// Refreshes the health bar of the last entry in all_monsters right
							// after add_monster.
							calculator.update_mon_hpbar(calculator.all_monsters.Count-1);
							placedsomeone_ma = true;
							// Each placement raises the class's spawn count, which the summon
							// filter compares against action_limit.
							if (calculator.in_fight_spawn_counts_by_mclass.ContainsKey(summon_whoid_ma)) {
								calculator.in_fight_spawn_counts_by_mclass[summon_whoid_ma] = calculator.in_fight_spawn_counts_by_mclass[summon_whoid_ma]+1;
							} else {
								calculator.in_fight_spawn_counts_by_mclass.Add(summon_whoid_ma, 1);
							}
						} else {
							Debug.Log("tried to summon with placement " + summon_rule_ma + " but no pos found");
						}
					}
					// The message needs at least one placement. The warning appears only when
					// something was attempted, so a cap of 0 stays silent.
					if (placedsomeone_ma) {
						if (! action_ma.actiontext.Equals(string.Empty) ) {
							newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + "!";
							f_scene.show_message_short_retainer(newmess_ma);
						}
					} else if (summon_amount_ma > 0) {
						Debug.LogWarning("summon unsuccessful");
					}
					if (! action_ma.soundid.Equals(string.Empty)) {
						Music_mgr.play_spell_sound (action_ma.soundid);
					}
				} else if (action_ma.type.Equals("die")) {
					// Time, message and sound come before the removal.
					calculator.all_monsters [monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));
					if (! action_ma.actiontext.Equals(string.Empty) ) {
						newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + "!";
						f_scene.show_message_short_retainer(newmess_ma);
					}
					// Cleared before removal, as in the flee path, with false again passed for the
					// kill record.
					calculator.all_monsters [monacter].last_player_to_hurt_him = -1;
					if (! action_ma.soundid.Equals(string.Empty)) {
						Music_mgr.play_spell_sound (action_ma.soundid);
					}
					calculator.remove_monster_and_maybe_record_kill(monacter, false);
				} else if (action_ma.type.Equals("teleport player")) {
					// Candidate and distance lists for teleporting a fighter next to the monster,
					// built like the shoot band but without a line-of-sight list.
					List<int> inrange_of_min_playerIDs_ma = new List<int>();
					List<int> inrange_of_min_dist_to_actor = new List<int>();
					int i;
					for (i = 0; i < 6; i++) {
						if (calculator.fight_playerdata [i].status.Equals ("alive") & !f_scene.players[i].god_invisible) {
							int distroof_ma = calculator.precicedistance_monster_to_player (monacter, i);
							if (distroof_ma > action_ma.distance_to_any_enemy_min - 1 & distroof_ma < action_ma.distance_to_any_enemy_max + 1) {
								// Line of sight, when required, must give a factor below 99, as in
								// shoot.
								if (action_ma.lineofsightneeded == false) {
									inrange_of_min_playerIDs_ma.Add (i);
									inrange_of_min_dist_to_actor.Add (distroof_ma);
								} else { //is the player within line of sight based on current position?
									int x1_ma = calculator.fight_playerdata [i].posx;
									int y1_ma = calculator.fight_playerdata [i].posy;
									int x2_ma = calculator.all_monsters [monacter].posx;
									int y2_ma = calculator.all_monsters [monacter].posy;
									int los_ma = calculator.calc_lineofsightfactor (x2_ma, y2_ma, x1_ma, y1_ma, true);
									if (los_ma < 99) {
										inrange_of_min_playerIDs_ma.Add (i);
										inrange_of_min_dist_to_actor.Add (distroof_ma);
									}
								}
							}
						}
					}
					// Active allies join the candidates under their shared ids.
					int activeally_num_ma = calculator.active_allies_and_their_ID.Count;
					int g_ma;
					int currentallyID_ma;
					for (g_ma=activeally_num_ma-1; g_ma>-1; g_ma--) {
						currentallyID_ma = calculator.active_allies_and_their_ID [g_ma];
						int distsimp_ma = calculator.precicedistance_monster_to_player (monacter, currentallyID_ma + 6);
						if (distsimp_ma > action_ma.distance_to_any_enemy_min-1 & distsimp_ma < action_ma.distance_to_any_enemy_max +1) {
							if (action_ma.lineofsightneeded == false) {
								inrange_of_min_playerIDs_ma.Add(currentallyID_ma + 6);
								inrange_of_min_dist_to_actor.Add(distsimp_ma);
							} else { //los
								int x1_ma = calculator.all_allies[currentallyID_ma].posx;
								int y1_ma = calculator.all_allies[currentallyID_ma].posy;
								int x2_ma = calculator.all_monsters[monacter].posx;
								int y2_ma = calculator.all_monsters[monacter].posy;
								int los_ma = calculator.calc_lineofsightfactor(x2_ma, y2_ma, x1_ma, y1_ma, true);
								if (los_ma < 99) {
									inrange_of_min_playerIDs_ma.Add(currentallyID_ma + 6);
									inrange_of_min_dist_to_actor.Add(distsimp_ma);
								}
							}
						}
					}
					// glitched_ma is never set in this branch, so the block below always runs.
					bool glitched_ma = false;
					int actmontarget_ma = -1;
					// No candidate means no teleport; the monster loses 10 time units.
					if (inrange_of_min_playerIDs_ma.Count < 1) {
						calculator.all_monsters [monacter].monstertimer += 10;
					} else {
						if (glitched_ma == false) {
							bool actmonsteridstored_ma = false;
							// SPELLCASTER and HEALTHIEST picks are kept only when the fighter is
							// also in the candidate list.
							if (action_ma.other_condition.ToUpper ().Equals ("SPELLCASTER")) {
								actmontarget_ma = calculator.spellcaster_playertarget (monacter, action_ma.dam_range_max);
								if (actmontarget_ma > -1 & inrange_of_min_playerIDs_ma.Contains (actmontarget_ma)) {
									actmonsteridstored_ma = true;
								}
							} else if (action_ma.other_condition.ToUpper ().Equals ("HEALTHIEST")) {
								actmontarget_ma = calculator.healthiest_playertarget (monacter, action_ma.dam_range_max);
								if (actmontarget_ma > -1 & inrange_of_min_playerIDs_ma.Contains (actmontarget_ma)) {
									actmonsteridstored_ma = true;
								}
							} 
							// Without a rule pick, two random candidates are drawn and the farther
							// one kept. If that one is under 3 tiles away, a third draw may
							// replace it. Example with distances [1,5,2]: draws 0 and 2 keep
							// position 2 (distance 2), which is under 3, so a draw of 1 replaces
							// it with distance 5.
							if (actmonsteridstored_ma == false) {
								int testp1_ma = UnityEngine.Random.Range (0, inrange_of_min_playerIDs_ma.Count);
								int testp2_ma = UnityEngine.Random.Range (0, inrange_of_min_playerIDs_ma.Count);
								if (inrange_of_min_dist_to_actor[testp2_ma] > inrange_of_min_dist_to_actor[testp1_ma])
									testp1_ma =  testp2_ma;
								if (inrange_of_min_dist_to_actor[testp1_ma] < 3) {
									testp2_ma = UnityEngine.Random.Range (0, inrange_of_min_playerIDs_ma.Count);
									if (inrange_of_min_dist_to_actor[testp2_ma] > inrange_of_min_dist_to_actor[testp1_ma])
										testp1_ma =  testp2_ma;
								}
								// The chosen position maps back to a shared fighter id.
								actmontarget_ma = inrange_of_min_playerIDs_ma [testp1_ma];
							}
						}
						// The teleported fighter becomes the preferred target for later attacks.
						calculator.all_monsters [monacter].preferredtarget = actmontarget_ma;
						Music_mgr.play_fight_sound (action_ma.soundid);
						// The message names a party member by playername and an ally by its class
						// name followed by " ally".
						if (! action_ma.actiontext.Equals(string.Empty)) {
							newmess_ma = "...";
							if (actmontarget_ma < 6) {
								newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + " " + f_scene.players [actmontarget_ma].playername + "!";
							} else if (calculator.all_allies.Count > actmontarget_ma - 6) {
								newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + " " + calculator.all_allies[actmontarget_ma-6].mc.sentencename + " ally!";
							} else {
								Debug.LogError ("not a valid pl/ally id: " + actmontarget_ma + ". ally count is " + calculator.all_allies.Count);
							}
							f_scene.show_message_short_retainer( newmess_ma);
						}
						// The target lands on the free tile closest to the monster.
						Int2 playertele_hit_ma = calculator.closest_free_spot_to_me ( calculator.all_monsters[monacter].posx, calculator.all_monsters[monacter].posy, f_scene.distance_coords);
						//random spot - adjacent to monster
						if (! (playertele_hit_ma.x == -1) & ! (playertele_hit_ma.y == -1) ) {
							if (actmontarget_ma < 6) {
								f_scene.move_player_to (actmontarget_ma, playertele_hit_ma.x, playertele_hit_ma.y);
							} else {
								f_scene.move_ally_to (actmontarget_ma - 6, playertele_hit_ma.x, playertele_hit_ma.y);
							}
						} else {
							Debug.LogWarning ("could not find ANY spot 'closest free to monster'. VERY odd... not teleporting target player " + actmontarget_ma);
						}
						// Time is charged only when a candidate existed; the empty case cost 10
						// above.
						calculator.all_monsters [monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));
					}
				} else if (action_ma.type.Equals("dispel holychant")) {
					// Removes every active holy chant through the calculator; time is charged
					// first.
					calculator.all_monsters[monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));
					// The dispel runs whether or not a chant is active. The filter condition
					// "holychant active" is a separate test.
					calculator.dispel_all_holychants_active ();
					if (! action_ma.actiontext.Equals(string.Empty) ) {
						newmess_ma = "...";
						if (action_ma.actiontext.Contains("!")) {
							newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext;
						} else {
							newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext + ".";
						}
						f_scene.show_message_short_retainer(newmess_ma);
					}
					if (! action_ma.soundid.Equals(string.Empty)) {
						Music_mgr.play_spell_sound (action_ma.soundid);
					}

				} else if (action_ma.type.Equals("tell")) {
					// A monster tell shows the text with a full stop, or the name followed by the
					// text when it contains '!'.
					calculator.all_monsters[monacter].monstertimer += Mathf.Max (1, action_ma.timecost_relevant_to_basespeed * UnityEngine.Random.Range (95, 106) / Mathf.Max (1,monspeed_ma));
					newmess_ma = action_ma.actiontext + ".";
					if (action_ma.actiontext.Contains("!")) {
						newmess_ma = mon_ma.mc.bigsentencename + " " + action_ma.actiontext;
					}
					f_scene.show_message_short_retainer(newmess_ma);
					if (! action_ma.soundid.Equals(string.Empty)) {
						Music_mgr.play_spell_sound (action_ma.soundid);
					}

				} else {
					// Unknown monster types are logged as errors and still cost 15 time units.
					Debug.LogError ("un-coded or unsupported monsteraction type: " + action_ma.type);
					calculator.all_monsters [monacter].monstertimer += 15;
				}
			}
		}
		// Runs after every monster turn, including fleeing, waiting and leaving the fight.
		check_death_or_nextturn ();
	}
			


	/// <summary>
	/// Pairs consecutive numbers into Int2 values: (0,0,1,2) gives [(0,0),(1,2)]. An odd count
	/// drops the last number, and no arguments give an empty list.
	/// </summary>
	private List<Int2> create_Int2list (params int[] intlist) {
		List<Int2> posns = new List<Int2>();
		// Holds the first number of the pair being built until its partner arrives.
		int prev = 0;
		bool odd = true;
		foreach (int num in intlist) {
			if (odd) {
				prev = num;
			} else {
				posns.Add (new Int2 (prev, num));
			}
			// Flips after every number, so even positions start a pair and odd positions complete
			// it.
			odd = !odd;
		}
		return posns;
	}
}
