/*
 * Turns a click on an arena tile into one player action during a fight round. When input is
 * accepted, the tile's click reaction is looked up, and its reaction string and target type pick a
 * branch: marking a target, a weapon attack, a melee skill, a spell or skill held in the
 * aborting_* fields, an area effect, a teleport or a decoy. With no active reaction, the acting
 * player steps one tile toward the click instead. Action branches clear accepting_player_input
 * first, may declare victory once no active monster is left, and otherwise pass control on through
 * turncode.fightturn or delayed_fightturn. Clicks that arrive while input is closed only log a
 * warning and may set interruptclicked.
 */
using UnityEngine;
using SpriteTile;
using UnityEngine.UI;

/**
 * Script that take care of all the major actions with regards to player control of a single play round or turn during a fight.
 * */
public partial class FightSceneManagement : ManagersThatResizeStuff {

	/// <summary>
	/// Handles one arena click, where thetilepos_cof is compared directly with the posx/posy of
	/// players and monsters. Working values go into shared *_cof fields rather than locals, so
	/// nothing is returned. The result is the chosen action plus whichever turn advance follows it.
	/// </summary>
	public void process_clickpos_on_fightarena(Int2 thetilepos_cof)
	{
		//this 'if' should only be TRUE when a fight round is started
		if (accepting_player_input) {
			//code below should result in execute_playermove... or pl_attacks...
			//if extradelay_cof is true, no actions may be taken without waiting for the 'action_resolved' flag to be potentially reset to false again externally
			tcr_cof = is_there_a_tileclickreaction(thetilepos_cof.x,thetilepos_cof.y);
			// An inactive reaction means the tile offers nothing to act on, and the click becomes
			// a one-tile walk in the final else branch.
			if (tcr_cof.active) {
				// Marking only changes the marked target. accepting_player_input stays true and no
				// turn call follows, so the same player can click again at once.
				if (tcr_cof.reaction.Equals ("marker")) {
					set_new_marked_target (tcr_cof.targetid);
				}
				else if ((tcr_cof.reaction.Equals("attack_los") | tcr_cof.reaction.Equals("attack")) & tcr_cof.targettype.Equals("monster")) {
					//skill selection and execution of any delays will have an exclusive check on into wait for a turn code
					//wait for a turn as the specified skill does more than one attack and there is a decision to make...
					aname_cof = players [playeracting].platwillaction_name;
					// The attack shape comes from the acting player's chosen weapon action, found
					// by name in waction_ref. Whether one enemy or all adjacent enemies are hit
					// depends on that action, not on the clicked tile.
					aindex_cof = waction_ref.index_of_weaponaction(aname_cof,false);
					waction_cof = waction_ref.weaponactions_data [aindex_cof];
					// An all_adjacent action ignores the clicked target and passes only the player
					// to pl_multiattack. A single attack passes the reaction's target id and
					// factor. Input is closed in both paths before the attack starts, so clicks
					// made during it take the warning path at the bottom.
					if (waction_cof.all_adjacent) {
						accepting_player_input = false;
						pl_multiattack (playeracting);
					} else {
						accepting_player_input = false;
						pl_attacks (playeracting, tcr_cof.targetid, tcr_cof.factor, false, true, false, 100, string.Empty,string.Empty);
					}
				}
				else if ((tcr_cof.reaction.Equals("shield bash") | tcr_cof.reaction.Equals("shoulder bash")) & tcr_cof.targettype.Equals("monster")) {
					// The two bashes differ only in the targetting fields written here: the type
					// "skill", the skill number and the highest level that the player's
					// proficiency in that skill allows. These fields are set before the attack is
					// launched, and the weapon-action lookup and attack calls below match a plain
					// attack exactly.
					if (tcr_cof.reaction.Equals("shield bash")) {
						targettingtype = "skill";
						targettingnumber = 26; //shieldbash is number 26 in skillspellist/sheid
						targettinglevel = skill_ref.max_skilllevel_at_prof (26, players[playeracting].what_is_skill_prof(26, true));
					}
					else if (tcr_cof.reaction.Equals("shoulder bash")) {
						targettingtype = "skill";
						targettingnumber = 27; //shoulderbash is number 27 in skillspellist/sheid
						targettinglevel = skill_ref.max_skilllevel_at_prof (27, players[playeracting].what_is_skill_prof(27, true));
					}
					//code below should result in execute_playermove...
					//if extradelay_cof is true, no actions may be taken without waiting for the 'action_resolved' flag to be potentially reset to false again externally
					//skill selection and execution of any delays will have an exclusive check on into wait for a turn code
					//wait for a turn as the specified skill does more than one attack and there is a decision to make...
					aname_cof = players [playeracting].platwillaction_name;
					aindex_cof = waction_ref.index_of_weaponaction(aname_cof,false);
					waction_cof = waction_ref.weaponactions_data [aindex_cof];
					// The same split as for plain attacks applies. An all_adjacent weapon action
					// turns the bash into pl_multiattack; otherwise the single target from the
					// reaction is attacked.
					if (waction_cof.all_adjacent) {
						accepting_player_input = false;
						pl_multiattack (playeracting);
					} else {
						accepting_player_input = false;
						pl_attacks (playeracting, tcr_cof.targetid, tcr_cof.factor, false, true, false, 100, string.Empty,string.Empty);
					}
				}
				else if (tcr_cof.reaction.Equals("exorcise") & tcr_cof.targettype.Equals("monster")) {
					// Exorcise is applied by playeraborting at aborting_level, not by
					// playeracting. any_died_cof is reset first because it is read after the
					// damage to decide on victory.
					any_died_cof = false;
					accepting_player_input = false;
					damp_cof = QA_script.specify_damageparameters_for_exorcise (aborting_level, playeraborting, tcr_cof.targetid);
					visualiser.show_particles_holycross (calculator.all_monsters[tcr_cof.targetid].posx, calculator.all_monsters[tcr_cof.targetid].posy);
					Music_mgr.play_spell_sound ("blessing");
					calculator.record_skilluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
					// The second argument is true here, while every monster-targeted spell further
					// down passes false. A true result is counted as a kill for the victory check.
					deadly_cof = calculator.nonweapon_damagetomonster_kill_advised(damp_cof, true);
					if (deadly_cof) {
						any_died_cof = true;
					}
					// If any demon ally is alive, the exorcism turns all of them against the party
					// and announces it. This happens whether or not the target died, and the growl
					// sound is requested twice in a row.
					if (calculator.how_many_demon_allies_alive() > 0) {
						calculator.turn_all_demons_against_party ();
						show_message_short_retainer(players[playeraborting].playername+" performs an exorcism and ALL DEMON ALLIES TURN AGAINST THE PARTY!");
						Music_mgr.play_fight_sound ("dragon growl");
						Music_mgr.play_fight_sound ("dragon growl");
					}
					// Victory is declared only when the damage killed something and
					// active_monsters_and_their_ID is empty afterwards. The return after
					// declare_victory keeps a new turn from starting. In every other case the
					// fight goes on through the delayed turn.
					if (any_died_cof) {
						if (calculator.active_monsters_and_their_ID.Count > 0) {
						} else {
							//end battle, declare victory... //comment added numbering 0-based:(survivor count, deadcount)
							fightoutcome = "victory";
							declare_victory ();
							return;
						}
					}
					//all end situations covered (still alive, still dead the battle goes on
					delayed_fightturn ();
				}
				else if (tcr_cof.reaction.Equals("point blank") & tcr_cof.targettype.Equals("monster")) {
					// Point blank, bad note, hypnosis and knights grip leave damage, visuals and
					// messages to QA_script and then start the delayed turn. None of these
					// branches checks for victory here.
					accepting_player_input = false;
					QA_script.execute_pointblank_and_all_visuals (playeraborting, tcr_cof.targetid, aborting_level, difficulty,false);
					delayed_fightturn ();
				}
				else if (tcr_cof.reaction.Equals("bad note") & tcr_cof.targettype.Equals("monster")) {
					accepting_player_input = false;
					// Song intensity is the effective bard power computed for pl_acting_on_qa,
					// with 240 as the last argument, divided by 10 using integer division. A power
					// of 137, for example, gives 13. The song itself is sung with playeraborting
					// as the singer.
					int songntensity_cof = (what_is_effective_bardpower_prof_incl_drunkness(pl_acting_on_qa,76,240))/10; //split 240 skill level range up onto 24 factors, - damage
					QA_script.execute_badnote_and_all_visuals (playeraborting, tcr_cof.targetid, songntensity_cof, difficulty, false);
					delayed_fightturn ();
				}
				else if (tcr_cof.reaction.Equals("hypnosis") & tcr_cof.targettype.Equals("monster")) {
					accepting_player_input = false;
					int songntensity_cof = (what_is_effective_bardpower_prof_incl_drunkness(pl_acting_on_qa,97,240))/10; //split 240 skill level range up onto 24 factors, - damage
					// Hypnosis needs an item in the insignia slot, and that item's item_ID is
					// passed to the song. With an empty slot only an error is logged, but input
					// stays closed and the delayed turn still starts, so the action is used up.
					if (players [pl_acting_on_qa].playerequipmenttracker [(int)Gamedata.Equipslots_Enum.insignia].Equals ("filled")) {
						QA_script.execute_hypnosis_song (playeraborting, tcr_cof.targetid, songntensity_cof, difficulty,players[pl_acting_on_qa].playerequipment[(int)Gamedata.Equipslots_Enum.insignia].item_ID);
					} else {
						Debug.LogError ("with no item in insigniaslot, bard should not sing!");
					}
					delayed_fightturn ();
				}
				else if (tcr_cof.reaction.Equals("knights grip") & tcr_cof.targettype.Equals("monster")) {
					accepting_player_input = false;
					QA_script.execute_knightsgrip_and_all_visuals (playeraborting, tcr_cof.targetid, aborting_level, difficulty);
					delayed_fightturn ();
				}
				else if (tcr_cof.reaction.Equals ("flanked") & tcr_cof.targettype.Equals ("monster")) {
					// Flanked sets the targetting fields the same way the bashes do. It always
					// makes a single attack on the reaction's target with no weapon-action lookup,
					// and it passes true as the sixth argument of pl_attacks where the other
					// attacks pass false.
					targettingtype = "skill";
					targettingnumber = 42; //flanked is number 42 in skillspellist/gudhte
					targettinglevel = skill_ref.max_skilllevel_at_prof (42, players[playeracting].what_is_skill_prof(42, true));
					//code below should result in execute_playermove...
					//if extradelay_cof is true, no actions may be taken without waiting for the 'action_resolved' flag to be potentially reset to false again externally
					//skill selection and execution of any delays will have an exclusive check on into wait for a turn code
					//wait for a turn as the specified skill does more than one attack and there is a decision to make...
					accepting_player_input = false;
					pl_attacks (playeracting, tcr_cof.targetid, tcr_cof.factor, false, true, true, 100, string.Empty,string.Empty);
				}
				else if ((tcr_cof.reaction.Equals("abortable_los") | tcr_cof.reaction.Equals("abortable")) & tcr_cof.targettype.Equals("monster")) { //spells at monsters or exorcise or skills like backstab
					// Handles abortable spells and skills aimed at a monster. extradelay_cof picks
					// the turn advance at the end: false calls turncode.fightturn at once, and
					// true goes through delayed_fightturn. Branches that deal damage set it true,
					// while branches that only add a lasting fight spell leave it false.
					extradelay_cof = false;
					any_died_cof = false;
					// aborting_type, aborting_skillspellnumber, aborting_level and playeraborting
					// describe the chosen action and already hold their values when this click
					// arrives. The tile reaction supplies only the target.
					if (aborting_type.Equals("spell")) //spells are spells
					{
						// Each direct-damage spell keeps the same order: build the damage
						// parameters, start visuals and sound, record the use for possible gain,
						// set extradelay_cof, then apply the damage and note a kill. The use is
						// recorded whether or not the damage kills.
						if (aborting_skillspellnumber == 9) { //is poisondart add appropriate effective damage type for evasion calculation (ranged)
							accepting_player_input = false;
							damp_cof = QA_script.specify_damageparameters_for_poisondart (aborting_level, playeraborting, tcr_cof.targetid);
							// The projectile is sent from the caster's arena position to the
							// target monster's position. This branch passes 0.25f, while magic
							// missile passes 0.2f.
							visualiser.send_projectile (calculator.fight_playerdata [playeraborting].posx, calculator.fight_playerdata [playeraborting].posy, calculator.all_monsters [tcr_cof.targetid].posx, calculator.all_monsters [tcr_cof.targetid].posy, "poisondart", 0.25f, false);
							Music_mgr.play_spell_sound ("bowhit");
							calculator.record_spelluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
							extradelay_cof = true;
							//execute_damage... script will call the fightturn script, possibly after a delay.
							deadly_cof = calculator.nonweapon_damagetomonster_kill_advised(damp_cof,false);
							if (deadly_cof) {
								any_died_cof = true;
							}
						} else if (aborting_skillspellnumber == 11) { //is magicmissile add appropriate effective damage type for evasion calculation (ranged)
							accepting_player_input = false;
							damp_cof = QA_script.specify_damageparameters_for_magicmissile (aborting_level, playeraborting, tcr_cof.targetid);
							visualiser.send_projectile (calculator.fight_playerdata [playeraborting].posx, calculator.fight_playerdata [playeraborting].posy, calculator.all_monsters [tcr_cof.targetid].posx, calculator.all_monsters [tcr_cof.targetid].posy, "magicmissile", 0.2f, false);
							Music_mgr.play_spell_sound ("missile");
							calculator.record_spelluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
							extradelay_cof = true;
							//execute_damage... script will call the fightturn script, possibly after a delay.
							deadly_cof = calculator.nonweapon_damagetomonster_kill_advised(damp_cof,false);
							if (deadly_cof) {
								any_died_cof = true;
							}
						} else if (aborting_skillspellnumber == 12) {//is lightningstrike add appropriate effective damage type for evasion calculation (ranged)
							accepting_player_input = false;
							// Lightning strike passes two false flags and the value 1 as extra
							// arguments to its damage specification. No projectile is sent; the
							// electric particles appear on the target tile at once.
							damp_cof = QA_script.specify_damageparameters_for_lightningstrike (aborting_level, playeraborting, tcr_cof.targetid,false,false,1);
							visualiser.show_particles_elec_immediate (calculator.all_monsters [tcr_cof.targetid].posx, calculator.all_monsters [tcr_cof.targetid].posy);
							Music_mgr.play_lightning_sound ();
							calculator.record_spelluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
							extradelay_cof = true;
							//execute_damage... script will call the fightturn script, possibly after a delay.
							deadly_cof = calculator.nonweapon_damagetomonster_kill_advised(damp_cof,false);
							if (deadly_cof) {
								any_died_cof = true;
							}
						} else if (aborting_skillspellnumber == 15) {//is hotspot add appropriate effective damage type for evasion calculation (ranged)
							accepting_player_input = false;
							damp_cof = QA_script.specify_damageparameters_for_hotspot (aborting_level, playeraborting, tcr_cof.targetid);
							visualiser.show_particles_fire_immediate (calculator.all_monsters [tcr_cof.targetid].posx, calculator.all_monsters [tcr_cof.targetid].posy);
							// Hotspot also turns the target's arena tile to ashes, using a new
							// Int2 built from the monster's position.
							visualiser.turn_arena_tile_to_ashes(new Int2(calculator.all_monsters [tcr_cof.targetid].posx, calculator.all_monsters [tcr_cof.targetid].posy));
							Music_mgr.play_spell_sound ("fire");
							calculator.record_spelluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
							extradelay_cof = true;
							//execute_damage... script will call the fightturn script, possibly after a delay.
							deadly_cof = calculator.nonweapon_damagetomonster_kill_advised(damp_cof,false);
							if (deadly_cof) {
								any_died_cof = true;
							}
						} else if (aborting_skillspellnumber == 22) {
							accepting_player_input = false;
							// Holy plasma only adds a lasting fight spell on the target and
							// refreshes the fight spell display. Because extradelay_cof stays
							// false, the turn advances right away, and no kill can be recorded in
							// this branch.
							calculator.active_fightspells.Add(QA_script.specify_fightspell_from_holyplasma_spell(tcr_cof.targetid, aborting_level,false));
							update_fightspelldisplay();
							newmess_cof = players [playeraborting].playername + " splashes " + calculator.all_monsters [tcr_cof.targetid].mc.sentencename + " with some holy plasma.";
							show_message_short_retainer(newmess_cof);
							calculator.record_spelluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
							Music_mgr.play_spell_sound ("splash");
						} else if (aborting_skillspellnumber == 24) {
							accepting_player_input = false;
							calculator.active_fightspells.Add(QA_script.specify_fightspell_from_holycurse_spell(tcr_cof.targetid, aborting_level));
							update_fightspelldisplay();
							// gender_cof picks the possessive word for the message from is_male:
							// "his" by default and "her" otherwise.
							gender_cof = "his";
							if (!players [playeraborting].is_male) {
								gender_cof = "her";
							}
							newmess_cof = players [playeraborting].playername + " pleads " + gender_cof + " deity to have " + calculator.all_monsters [tcr_cof.targetid].mc.sentencename + " cursed.";
							show_message_short_retainer(newmess_cof);
							calculator.record_spelluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
							Music_mgr.play_spell_sound ("blessing");
						} else if (aborting_skillspellnumber == 26) {
							accepting_player_input = false;
							damp_cof = QA_script.specify_damageparameters_for_cryocharge(aborting_level,playeraborting,tcr_cof.targetid);
							visualiser.show_particles_cold_immediate (calculator.all_monsters [tcr_cof.targetid].posx, calculator.all_monsters [tcr_cof.targetid].posy);
							visualiser.turn_arena_tile_to_snow (new Int2(calculator.all_monsters [tcr_cof.targetid].posx, calculator.all_monsters [tcr_cof.targetid].posy));
							Music_mgr.play_spell_sound ("freeze");
							calculator.record_spelluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
							extradelay_cof = true;
							//execute_damage... script will call the fightturn script, possibly after a delay.
							deadly_cof = calculator.nonweapon_damagetomonster_kill_advised(damp_cof,false);
							if (deadly_cof) {
								any_died_cof = true;
							}
						} else if (aborting_skillspellnumber == 39) {//is chain lightning
							accepting_player_input = false;
							//this part might trigger the ending of the battle (all defeated)
							any_died_cof= QA_script.create_chainlightning_from_player (playeraborting, thetilepos_cof, tcr_cof.targetid,aborting_level);
							Music_mgr.play_spell_sound ("lightning");
							calculator.record_spelluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
							extradelay_cof = true;
							gender_cof = "his";
							if (!players [playeraborting].is_male) {
								gender_cof = "her";
							}
							// The message is shown after the effect has already run, and it names
							// no single target.
							show_message_short_retainer(string.Empty + players[playeraborting].playername + " hurls a massive lightning charge at "+gender_cof+" enemies.");
						} else if (aborting_skillspellnumber == 42) {//is meteor
							accepting_player_input = false;
							damp_cof = QA_script.specify_damageparameters_for_meteor(aborting_level,playeraborting,tcr_cof.targetid);
							visualiser.show_particles_smoke_immediate (calculator.all_monsters [tcr_cof.targetid].posx, calculator.all_monsters [tcr_cof.targetid].posy);
							visualiser.turn_arena_tile_to_ashes (new Int2(calculator.all_monsters [tcr_cof.targetid].posx, calculator.all_monsters [tcr_cof.targetid].posy));
							Music_mgr.play_spell_sound ("explode");
							calculator.record_spelluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
							extradelay_cof = true;
							//execute_damage... script will call the fightturn script, possibly after a delay.
							deadly_cof = calculator.nonweapon_damagetomonster_kill_advised(damp_cof,false);
							if (deadly_cof) {
								any_died_cof = true;
							}
						} else if (aborting_skillspellnumber == 51) { //hell plasma
							accepting_player_input = false;
							// Hell plasma does two things: it adds a lasting fight spell, and it
							// deals immediate damage shown with a projectile, smoke and ash tiles.
							calculator.active_fightspells.Add(QA_script.specify_fightspell_from_hellplasma_spell(playeraborting, tcr_cof.targetid, aborting_level));
							update_fightspelldisplay();
							damp_cof = QA_script.specify_damageparameters_for_hellplasma(aborting_level,playeraborting,tcr_cof.targetid);
							visualiser.send_projectile (calculator.fight_playerdata [playeraborting].posx, calculator.fight_playerdata [playeraborting].posy, calculator.all_monsters [tcr_cof.targetid].posx, calculator.all_monsters [tcr_cof.targetid].posy, "fire", 0.2f,false);
							visualiser.show_particles_smoke_immediate (calculator.all_monsters [tcr_cof.targetid].posx, calculator.all_monsters [tcr_cof.targetid].posy);
							visualiser.turn_arena_tile_to_ashes (new Int2(calculator.all_monsters [tcr_cof.targetid].posx, calculator.all_monsters [tcr_cof.targetid].posy));
							Music_mgr.play_spell_sound ("fire");
							calculator.record_spelluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
							extradelay_cof = true;
							//execute_damage... script will call the fightturn script, possibly after a delay.
							deadly_cof = calculator.nonweapon_damagetomonster_kill_advised(damp_cof,false);
							if (deadly_cof) {
								any_died_cof = true;
							}
						} else if (aborting_skillspellnumber == 52) {
							accepting_player_input = false;
							calculator.active_fightspells.Add(QA_script.specify_fightspell_from_slow_spell(playeraborting, tcr_cof.targetid, aborting_level,false));
							update_fightspelldisplay();
							newmess_cof = players [playeraborting].playername + " casts SLOW on " + calculator.all_monsters [tcr_cof.targetid].mc.sentencename + ".";
							show_message_short_retainer(newmess_cof);
							calculator.record_spelluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
							Music_mgr.play_spell_sound ("blessing");
						} else if (aborting_skillspellnumber == 58) {
							accepting_player_input = false;
							calculator.active_fightspells.Add(QA_script.specify_fightspell_from_destabilize_spell(playeraborting, tcr_cof.targetid, aborting_level,false));
							update_fightspelldisplay();
							newmess_cof = players [playeraborting].playername + " casts destabilize on " + calculator.all_monsters [tcr_cof.targetid].mc.sentencename + ".";
							show_message_short_retainer(newmess_cof);
							calculator.record_spelluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
							Music_mgr.play_spell_sound ("blessing");
						}else if (aborting_skillspellnumber == 61) { //withering ray
							accepting_player_input = false;
							// Withering ray also adds a lasting fight spell before it applies
							// immediate damage.
							calculator.active_fightspells.Add(QA_script.specify_fightspell_from_witherray_spell(tcr_cof.targetid, aborting_level));
							update_fightspelldisplay();
							damp_cof = QA_script.specify_damageparameters_for_witherray(aborting_level,playeraborting,tcr_cof.targetid);
							visualiser.show_particles_smoke_immediate (calculator.all_monsters [tcr_cof.targetid].posx, calculator.all_monsters [tcr_cof.targetid].posy);
							visualiser.send_projectile (calculator.fight_playerdata [playeraborting].posx, calculator.fight_playerdata [playeraborting].posy, calculator.all_monsters [tcr_cof.targetid].posx, calculator.all_monsters [tcr_cof.targetid].posy, "magicmissile", 0.2f,false);
							Music_mgr.play_spell_sound ("ghost shout");
							calculator.record_spelluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
							extradelay_cof = true;
							//execute_damage... script will call the fightturn script, possibly after a delay.
							deadly_cof = calculator.nonweapon_damagetomonster_kill_advised(damp_cof,false);
							if (deadly_cof) {
								any_died_cof = true;
							}
						} else {
							// An unknown spell number is only logged. The victory check then finds
							// no kill, and the code after the type checks still advances the turn.
							Debug.Log ("unsupported spell targetting for spellid: " + aborting_skillspellnumber);
						}
						// Only a kill that leaves active_monsters_and_their_ID empty ends the
						// fight. The return skips the turn advance below, so no new turn starts
						// after victory.
						if (any_died_cof) {
							if (calculator.active_monsters_and_their_ID.Count > 0) {
							} else {
								//end battle, declare victory... //comment added numbering 0-based:(survivor count, deadcount)
								fightoutcome = "victory";
								declare_victory ();
								return;
							}
						}
						//all end situations covered (still alive, still dead the battle goes on
					} else if (aborting_type.Equals("cooldown")) { //cooldowns (limited skills that take some time before they can be used again)
						// Mana funnel is the only cooldown handled against monsters here. It is
						// recorded as a skill use, not a spell use.
						if (aborting_skillspellnumber == 31) { //mana funnel
							accepting_player_input = false;
							damp_cof = QA_script.specify_damageparameters_for_mana_funnel(aborting_level,playeraborting,tcr_cof.targetid);
							visualiser.show_particles_smoke_immediate (calculator.all_monsters [tcr_cof.targetid].posx, calculator.all_monsters [tcr_cof.targetid].posy);
							Music_mgr.play_spell_sound ("magicdam");
							calculator.record_skilluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
							extradelay_cof = true;
							//execute_damage... script will call the fightturn script, possibly after a delay.
							deadly_cof = calculator.nonweapon_damagetomonster_kill_advised(damp_cof,false);
							if (deadly_cof) {
								any_died_cof = true;
							}
						} else {
							Debug.Log ("unsupported cooldown targetting for skillid: " + aborting_skillspellnumber);
						}
						if (any_died_cof) {
							if (calculator.active_monsters_and_their_ID.Count > 0) {
							} else {
								//end battle, declare victory... //comment added numbering 0-based:(survivor count, deadcount)
								fightoutcome = "victory";
								declare_victory ();
								return;
							}
						}
					} else if (aborting_type.Equals("daily")) { //dailies are skills that only work so often a day or fight section
						if (aborting_skillspellnumber == 50) {
							accepting_player_input = false;
							// Curse of the hunter receives the clicked tile as well as the target
							// id. Any kill it causes is not reported back, so any_died_cof stays
							// false and the victory check below cannot fire in this branch.
							QA_script.execute_curseofthehunter_and_all_visuals (playeraborting, tcr_cof.targetid, thetilepos_cof, aborting_level, difficulty);
							extradelay_cof = true;
						}else {
							Debug.Log ("unsupported spell targetting for spellid: " + aborting_skillspellnumber);
						}
						if (any_died_cof) {
							if (calculator.active_monsters_and_their_ID.Count > 0) {
							} else {
								//end battle, declare victory... //comment added numbering 0-based:(survivor count, deadcount)
								fightoutcome = "victory";
								declare_victory ();
								return;
							}
						}
					} else {
						Debug.LogError ("unsupported aborting_type (not spell, daily, cooldown): " + aborting_type);
					}
					// This turn advance is reached whenever no victory was declared above.
					if (!extradelay_cof) {
						turncode.fightturn ();
					} else {
						delayed_fightturn (); //takes a while to go through, so delay 'empty-skill' monster turns
					}
				} else if ((tcr_cof.reaction.Equals("abortable_los") | tcr_cof.reaction.Equals("abortable")) & tcr_cof.targettype.Equals("player")) { //spells at players
					// Handles abortable actions aimed at a party member or an ally. Target ids
					// below 6 index players; higher ids index all_allies at id minus 6, so id 8
					// means all_allies[2]. An id past the end of the ally list only logs, and the
					// message, left empty, is still shown.
					extradelay_cof = false;
					//note: naming still spellish when skill! ('skillspellnumber is actually the number representing the skill_ref database selection'...)
					if (aborting_type.Equals("spell"))
					{
						targetpl_cof = tcr_cof.targetid;
						spelllevel_cof = aborting_level;
						spellid_cof = aborting_skillspellnumber;
						//player spells are processed below.
						calculator.record_spelluse_and_record_potential_gain(playeraborting,aborting_skillspellnumber);
						newmess_cof = string.Empty;
						//SpellList(Arch,Clap,Church,Cooking,Gud,Hunter,Research,Shield,Punch,Tele,Wizard)
						switch (spellid_cof)
						{
						// The resistance, armor and haste cases share one shape: add the fight
						// spell for caster, target and level, refresh the display, build the
						// message for a player or an ally, show it and play the blessing sound.
						case 1: //resevil
							accepting_player_input = false;
							calculator.active_fightspells.Add (QA_script.specify_fightspell_from_resevil_spell(playeraborting, targetpl_cof, spelllevel_cof,false));
							update_fightspelldisplay();
							if (targetpl_cof < 6) {
								newmess_cof = players[playeraborting].playername+" boosts the evil and lifedrain resistance of "+players[targetpl_cof].playername+".";
							} else if (calculator.all_allies.Count > targetpl_cof - 6) {
								newmess_cof = players[playeraborting].playername+" boosts your "+calculator.all_allies[targetpl_cof - 6].mc.mon_name+" ally's resistance against evil and life draining attacks.";
							}
							else {
								Debug.Log ("invalid pl/ally: "+targetpl_cof);
							}
							show_message_short_retainer (newmess_cof);
							Music_mgr.play_spell_sound ("blessing");
							break;
						case 2: //resfire
							accepting_player_input = false;
							calculator.active_fightspells.Add (QA_script.specify_fightspell_from_resfire_spell(playeraborting, targetpl_cof, spelllevel_cof,false));
							update_fightspelldisplay();
							if (targetpl_cof < 6) {
								newmess_cof = players[playeraborting].playername+" boosts the fire resistance of "+players[targetpl_cof].playername+".";
							} else if (calculator.all_allies.Count > targetpl_cof - 6) {
								newmess_cof = players[playeraborting].playername+" boosts the fire resistance of your "+calculator.all_allies[targetpl_cof - 6].mc.mon_name+" ally.";
							}
							else {
								Debug.Log ("invalid pl/ally: "+targetpl_cof);
							}
							show_message_short_retainer (newmess_cof);
							Music_mgr.play_spell_sound ("blessing");
							break;
						case 3: //rescold
							accepting_player_input = false;
							calculator.active_fightspells.Add (QA_script.specify_fightspell_from_rescold_spell(playeraborting, targetpl_cof, spelllevel_cof,false));
							update_fightspelldisplay();
							if (targetpl_cof < 6) {
								newmess_cof = players[playeraborting].playername+" boosts the cold resistance of "+players[targetpl_cof].playername+".";
							} else if (calculator.all_allies.Count > targetpl_cof - 6) {
								newmess_cof = players[playeraborting].playername+" boosts the cold resistance of your "+calculator.all_allies[targetpl_cof - 6].mc.mon_name+" ally.";
							}
							else {
								Debug.Log ("invalid pl/ally: "+targetpl_cof);
							}
							show_message_short_retainer (newmess_cof);
							Music_mgr.play_spell_sound ("blessing");
							break;
						case 4: //respoison
							accepting_player_input = false;
							calculator.active_fightspells.Add(QA_script.specify_fightspell_from_respoison_spell(playeraborting, targetpl_cof, spelllevel_cof,false));
							update_fightspelldisplay();
							if (targetpl_cof < 6) {
								newmess_cof = players[playeraborting].playername+" boosts the poison resistance of "+players[targetpl_cof].playername+".";
							} else if (calculator.all_allies.Count > targetpl_cof - 6) {
								newmess_cof = players[playeraborting].playername+" boosts the poison resistance of your "+calculator.all_allies[targetpl_cof - 6].mc.mon_name+" ally.";
							}
							else {
								Debug.Log ("invalid pl/ally: "+targetpl_cof);
							}
							show_message_short_retainer (newmess_cof);
							Music_mgr.play_spell_sound ("blessing");
							break;
						case 5: //resmagic
							accepting_player_input = false;
							calculator.active_fightspells.Add (QA_script.specify_fightspell_from_resmagic_spell(playeraborting, targetpl_cof, spelllevel_cof,false));
							update_fightspelldisplay();
							if (targetpl_cof < 6) {
								newmess_cof = players[playeraborting].playername+" boosts the magic resistance of "+players[targetpl_cof].playername+".";
							} else if (calculator.all_allies.Count > targetpl_cof - 6) {
								newmess_cof = players[playeraborting].playername+" boosts the magic resistance of your "+calculator.all_allies[targetpl_cof - 6].mc.mon_name+" ally.";
							}
							else {
								Debug.Log ("invalid pl/ally: "+targetpl_cof);
							}
							show_message_short_retainer (newmess_cof);
							Music_mgr.play_spell_sound ("blessing");
							break;
						case 6: //reselec
							accepting_player_input = false;
							calculator.active_fightspells.Add (QA_script.specify_fightspell_from_reselec_spell(playeraborting, targetpl_cof, spelllevel_cof,false));
							update_fightspelldisplay();
							if (targetpl_cof < 6) {
								newmess_cof = players[playeraborting].playername+" boosts the lightning resistance of "+players[targetpl_cof].playername+".";
							} else if (calculator.all_allies.Count > targetpl_cof - 6) {
								newmess_cof = players[playeraborting].playername+" boosts the lightning resistance of your "+calculator.all_allies[targetpl_cof - 6].mc.mon_name+" ally.";
							}
							else {
								Debug.Log ("invalid pl/ally: "+targetpl_cof);
							}
							show_message_short_retainer (newmess_cof);
							Music_mgr.play_spell_sound ("blessing");
							break;
						case 7: //ACboost
							accepting_player_input = false;
							calculator.active_fightspells.Add (QA_script.specify_fightspell_from_ACboost_spell(playeraborting, targetpl_cof, spelllevel_cof));
							update_fightspelldisplay();
							if (targetpl_cof < 6) {
								newmess_cof = players[playeraborting].playername+" boosts the armor of "+players[targetpl_cof].playername+".";
							} else if (calculator.all_allies.Count > targetpl_cof - 6) {
								newmess_cof = players[playeraborting].playername+" boosts the armor of your "+calculator.all_allies[targetpl_cof - 6].mc.mon_name+" ally.";
							}
							else {
								Debug.Log ("invalid pl/ally: "+targetpl_cof);
							}
							show_message_short_retainer (newmess_cof);
							Music_mgr.play_spell_sound ("blessing");
							break;
						case 14: //fst healing spell
							accepting_player_input = false;
							// Healing uses a calculator method that shows its own text and updates
							// the display itself, so no message is built here.
							calculator.spellheal_player_and_showtext_and_updatedisplay(playeraborting, targetpl_cof,spelllevel_cof);
							Music_mgr.play_spell_sound ("blessing");
							break;
						case 17: //haste
							accepting_player_input = false;
							calculator.active_fightspells.Add (QA_script.specify_fightspell_from_haste_spell(playeraborting, targetpl_cof, spelllevel_cof,false));
							update_fightspelldisplay();
							if (targetpl_cof < 6) {
								newmess_cof = players[playeraborting].playername+" boosts the speed of "+players[targetpl_cof].playername+".";
							} else if (calculator.all_allies.Count > targetpl_cof - 6) {
								newmess_cof = players[playeraborting].playername+" boosts the speed of your "+calculator.all_allies[targetpl_cof - 6].mc.mon_name+" ally.";
							}
							else {
								Debug.Log ("invalid pl/ally: "+targetpl_cof);
							}
							show_message_short_retainer (newmess_cof);
							Music_mgr.play_spell_sound ("blessing");
							break;
						case 49: //regeneration (trained up)
							accepting_player_input = false;
							// Regeneration restores health through the calculator and then builds
							// and shows its own message below.
							calculator.spellrestore_player_and_showtext_and_updatedisplay(playeraborting, targetpl_cof,spelllevel_cof);
							if (targetpl_cof < 6) {
								newmess_cof = players[playeraborting].playername+" magically restores "+players[targetpl_cof].playername+"'s health.";
							} else if (calculator.all_allies.Count > targetpl_cof - 6) {
								newmess_cof = players[playeraborting].playername+" magically restores the health of your "+calculator.all_allies[targetpl_cof - 6].mc.mon_name+" ally.";
							}
							else {
								Debug.Log ("invalid pl/ally: "+targetpl_cof);
							}
							show_message_short_retainer (newmess_cof);
							Music_mgr.play_spell_sound ("blessing");
							break;
						default:
							Debug.LogError("spell "+spellid_cof+" not expected in abortable tilereaction click");
							break;
						}
					} else if (aborting_type.Equals("cooldown")) {
						// Cooldown and daily skills aimed at allies record a skill use rather than
						// a spell use. Their messages go into a separate ksentence_cof.
						targetpl_cof = tcr_cof.targetid;
						skilllevel_cof = aborting_level;
						skillid_cof = aborting_skillspellnumber;
						calculator.record_skilluse_and_record_potential_gain(playeraborting,aborting_skillspellnumber);
						string ksentence_cof = string.Empty;
						switch (skillid_cof)
						{
						case 55: //grant oath
							accepting_player_input = false;
							QA_script.execute_oath_skill (playeraborting, targetpl_cof, skilllevel_cof);
							if (targetpl_cof < 6) {
								ksentence_cof = players[playeraborting].playername+" grants an oath of protection on "+players[targetpl_cof].playername+".";
							} else if (calculator.all_allies.Count > targetpl_cof - 6) {
								// Ally messages in the skill cases use sentencename, while the
								// spell messages above use mon_name.
								ksentence_cof = players[playeraborting].playername+" grants an oath of protection on "+calculator.all_allies[targetpl_cof - 6].mc.sentencename+" ally.";
							}
							else {
								Debug.Log ("invalid pl/ally: "+targetpl_cof);
							}
							show_message_short_retainer (ksentence_cof);
							Music_mgr.play_spell_sound ("blessing");
							break;
						default:
							Debug.LogError("skill "+skillid_cof+" not expected in abortable tilereaction click");
							break;
						}
					} else if (aborting_type.Equals("daily")) {
						targetpl_cof = tcr_cof.targetid;
						skilllevel_cof = aborting_level;
						skillid_cof = aborting_skillspellnumber;
						calculator.record_skilluse_and_record_potential_gain(playeraborting,aborting_skillspellnumber);
						string ksentence_cof = string.Empty;
						switch (skillid_cof)
						{
						case 28: //healing hand
							accepting_player_input = false;
							QA_script.execute_healinghand_skill (playeraborting, targetpl_cof, skilllevel_cof);
							gender_cof = "his";
							if (!players [playeraborting].is_male) {
								gender_cof = "her";
							}
							if (targetpl_cof < 6) {
								ksentence_cof = players[playeraborting].playername+" uses "+gender_cof+" healing powers on "+players[targetpl_cof].playername+".";
							} else if (calculator.all_allies.Count > targetpl_cof - 6) {
								ksentence_cof = players[playeraborting].playername+" uses "+gender_cof+" healing powers on "+calculator.all_allies[targetpl_cof - 6].mc.sentencename+" ally.";
							}
							else {
								Debug.Log ("invalid pl/ally: "+targetpl_cof);
							}
							show_message_short_retainer (ksentence_cof);
							Music_mgr.play_spell_sound ("blessing");
							break;
						case 52: //holy ward
							accepting_player_input = false;
							// Holy ward only plays the sound here; no message is shown from this
							// branch.
							QA_script.execute_holyward_skill (playeraborting, targetpl_cof, skilllevel_cof);
							Music_mgr.play_spell_sound ("blessing");
							break;
						default:
							Debug.LogError("skill "+skillid_cof+" not expected in abortable tilereaction click");
							break;
						}
					} else {
						Debug.LogError ("unsupported aborting_type (not spell, daily, cooldown): " + aborting_type);
					}
					// No branch aimed at players sets extradelay_cof, so this advance always goes
					// straight through turncode.fightturn.
					if (!extradelay_cof) {
						turncode.fightturn ();
					} else {
						delayed_fightturn (); //takes a while to go through, so delay 'empty-skill' monster turns
					}
				}else if (tcr_cof.reaction.Equals ("areaattack")) {
					extradelay_cof = false;
					any_died_cof = false;
					if (aborting_type.Equals ("spell")) {//spells are spells
						if (aborting_skillspellnumber == 8) {//is frostball
							accepting_player_input = false;
							//this part might trigger the ending of the battle (all defeated)
							any_died_cof = QA_script.create_frostball_fom_player (playeraborting, thetilepos_cof,aborting_level);
							Music_mgr.play_spell_sound ("freeze");
							calculator.record_spelluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
							extradelay_cof = true;
							// The float passed to send_projectile grows with the Manhattan
							// distance from caster to clicked tile: 0.15f plus 0.01f per tile. A
							// tile 3 across and 2 down gives a distance of 5 and a value of 0.2f.
							dist_cof = Mathf.Abs (calculator.fight_playerdata [playeraborting].posx - thetilepos_cof.x) + Mathf.Abs (calculator.fight_playerdata [playeraborting].posy - thetilepos_cof.y);
							visualiser.send_projectile (calculator.fight_playerdata [playeraborting].posx, calculator.fight_playerdata [playeraborting].posy, thetilepos_cof.x, thetilepos_cof.y, "cold", 0.15f + 0.01f * dist_cof,true);
							show_message_short_retainer (string.Empty + players [playeraborting].playername + " hurls a frost ball.");
						} else if (aborting_skillspellnumber == 16) {//is fireball
							accepting_player_input = false;
							//this part might trigger the ending of the battle (all defeated)
							any_died_cof = QA_script.create_fireball_fom_player (playeraborting, thetilepos_cof,aborting_level,false);
							Music_mgr.play_spell_sound ("fire");
							calculator.record_spelluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
							extradelay_cof = true;
							dist_cof = Mathf.Abs (calculator.fight_playerdata [playeraborting].posx - thetilepos_cof.x) + Mathf.Abs (calculator.fight_playerdata [playeraborting].posy - thetilepos_cof.y);
							visualiser.send_projectile (calculator.fight_playerdata [playeraborting].posx, calculator.fight_playerdata [playeraborting].posy, thetilepos_cof.x, thetilepos_cof.y, "fire", 0.15f+0.01f*dist_cof,true);
							show_message_short_retainer (string.Empty + players [playeraborting].playername + " hurls a fire ball.");
						} else if (aborting_skillspellnumber == 38) {//is lightning ball
							accepting_player_input = false;
							//this part might trigger the ending of the battle (all defeated)
							any_died_cof = QA_script.create_lightningball_fom_player (playeraborting, thetilepos_cof,aborting_level);
							Music_mgr.play_spell_sound ("lightning");
							calculator.record_spelluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
							extradelay_cof = true;
							dist_cof = Mathf.Abs (calculator.fight_playerdata [playeraborting].posx - thetilepos_cof.x) + Mathf.Abs (calculator.fight_playerdata [playeraborting].posy - thetilepos_cof.y);
							visualiser.send_projectile (calculator.fight_playerdata [playeraborting].posx, calculator.fight_playerdata [playeraborting].posy, thetilepos_cof.x, thetilepos_cof.y, "lightning", 0.15f+0.01f*dist_cof,true);
							show_message_short_retainer (string.Empty + players [playeraborting].playername + " hurls a sphere that explodes into lightning strikes.");
						}else if (aborting_skillspellnumber == 66) {//is holy fireball
							accepting_player_input = false;
							//this part might trigger the ending of the battle (all defeated)
							any_died_cof = QA_script.create_fireball_fom_player (playeraborting, thetilepos_cof,aborting_level,true);
							Music_mgr.play_spell_sound ("fire");
							calculator.record_spelluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
							extradelay_cof = true;
							dist_cof = Mathf.Abs (calculator.fight_playerdata [playeraborting].posx - thetilepos_cof.x) + Mathf.Abs (calculator.fight_playerdata [playeraborting].posy - thetilepos_cof.y);
							visualiser.send_projectile (calculator.fight_playerdata [playeraborting].posx, calculator.fight_playerdata [playeraborting].posy, thetilepos_cof.x, thetilepos_cof.y, "fire", 0.15f+0.01f*dist_cof,true);
							show_message_short_retainer (string.Empty + players [playeraborting].playername + " hurls a holy fire ball.");
							update_fightspelldisplay ();
						}
					} else if (aborting_type.Equals ("cooldown")) {//cooldowns (limited skills that take some time before they can be used again)
						if (aborting_skillspellnumber == 44) { //haoa
							accepting_player_input = false;
							// Hail of arrows does not report kills, so any_died_cof is set true
							// ahead of time. That forces the victory check below, which then
							// depends only on whether any active monster is left.
							any_died_cof = true;
							QA_script.create_hailofarrows_fom_player(playeraborting, thetilepos_cof,aborting_level);
							Music_mgr.play_spell_sound ("bow");
							calculator.record_skilluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
							extradelay_cof = true;
							show_message_short_retainer (string.Empty + players [playeraborting].playername + " fires a hail of projectiles!");
						}
					} else if (aborting_type.Equals ("daily")) {//dailies are skills that only work so often a day or fight section
						if (aborting_skillspellnumber == 70) { //boooob (booooooty boooooooomb)
							accepting_player_input = false;
							// As with hail of arrows, the kill flag is forced true, so the number
							// of remaining active monsters alone decides victory.
							any_died_cof = true;
							QA_script.create_bootybomb_fom_player(playeraborting, thetilepos_cof,aborting_level);
							Music_mgr.play_spell_sound ("splash");
							calculator.record_skilluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
							extradelay_cof = true;
							show_message_short_retainer (string.Empty + players [playeraborting].playername + " fires a NASTY unspeakable poisonous bomb!");
						}
					} else {
						Debug.LogError ("unsupported aborting_type (not spell, daily, cooldown): " + aborting_type);
					}
					if (any_died_cof) {
						if (calculator.active_monsters_and_their_ID.Count > 0) {
						} else {
							//end battle, declare victory... //comment added numbering 0-based:(survivor count, deadcount)
							fightoutcome = "victory";
							declare_victory ();
							return;
						}
					}
					if (!extradelay_cof) {
						turncode.fightturn ();
					} else {
						delayed_fightturn (); //takes a while to go through, so delay 'empty-skill' monster turns
					}
				} else if (tcr_cof.reaction.Equals ("teleport")) {
					extradelay_cof = false;
					any_died_cof = false;
					if (aborting_type.Equals ("spell")) {
						Debug.LogError("unsupported SPELL TELEPORT reaction, skillid: "+aborting_skillspellnumber);
					} else if (aborting_type.Equals ("cooldown")) {
						if (aborting_skillspellnumber == 22) { //waterdive
							accepting_player_input = false;
							// Waterdive moves by sprint, with sprintfactor set to 20 plus 5 per
							// level; level 3, for example, gives 35. The value is stored in a
							// shared field before the move call that follows.
							sprintfactor = 20 + (aborting_level*5);
							calculator.record_skilluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
							extradelay_cof = true;
							execute_playermove_with_timer_sound_sprint (playeraborting, thetilepos_cof.x, thetilepos_cof.y);
						} else {
							Debug.LogError("unsupported cooldown TELEPORT reaction, skillid: "+aborting_skillspellnumber);
						}
					} else if (aborting_type.Equals ("daily")) {
						if (aborting_skillspellnumber == 14) { //teleport
							accepting_player_input = false;
							Music_mgr.play_spell_sound ("teleport");
							calculator.record_skilluse_and_record_potential_gain (playeraborting, aborting_skillspellnumber);
							extradelay_cof = true;
							// Teleport places the player directly with move_player_to, not with a
							// timed sprint, and then announces the arrival.
							move_player_to (playeraborting, thetilepos_cof.x,thetilepos_cof.y);
							show_message_short_retainer (string.Empty + players [playeraborting].playername + " emerges out of the shadows!");
						} else {
							Debug.LogError("unsupported daily TELEPORT reaction, skillid: "+aborting_skillspellnumber);
						}
					} else {
						Debug.LogError ("unsupported aborting_type (not spell, daily, cooldown): " + aborting_type);
					}
					// Neither teleport action sets any_died_cof, so this check cannot declare
					// victory in this branch.
					if (any_died_cof) {
						if (calculator.active_monsters_and_their_ID.Count > 0) {
						} else {
							//end battle, declare victory... //comment added numbering 0-based:(survivor count, deadcount)
							fightoutcome = "victory";
							declare_victory ();
							return;
						}
					}
					if (!extradelay_cof) {
						turncode.fightturn ();
					} else {
						delayed_fightturn (); //takes a while to go through, so delay 'empty-skill' monster turns
					}
				} else if (tcr_cof.reaction.Equals ("decoy")) {
					extradelay_cof = false;
					any_died_cof = false;
					if (aborting_type.Equals ("spell")) {
						Debug.LogError("unsupported SPELL DECOY reaction, skillid: "+aborting_skillspellnumber);
					} if (aborting_type.Equals ("daily")) {
						if (aborting_skillspellnumber == 45) { //decoy
							//no quest related need to summon an entity to keep it around for a while
							accepting_player_input = false;
							extradelay_cof = true;
							// The decoy is summoned on the clicked tile, with the caster's maximum
							// hit points passed in.
							QA_script.execute_decoy_skill (playeraborting, aborting_level, thetilepos_cof, players [playeraborting].plhpmax, false);
						} else {
							Debug.LogError ("unsupported daily DECOY reaction, skillid: " + aborting_skillspellnumber);
						}
					} else {
						Debug.LogError ("unsupported aborting_type (not spell, daily, cooldown): " + aborting_type);
					}
					// The decoy action does not set any_died_cof either, so this branch always
					// reaches the turn advance below.
					if (any_died_cof) {
						if (calculator.active_monsters_and_their_ID.Count > 0) {
						} else {
							//end battle, declare victory... //comment added numbering 0-based:(survivor count, deadcount)
							fightoutcome = "victory";
							declare_victory ();
							return;
						}
					}
					if (!extradelay_cof) {
						turncode.fightturn ();
					} else {
						delayed_fightturn (); //takes a while to go through, so delay 'empty-skill' monster turns
					}
				}
				else {
					// An unknown reaction or target type only logs. Input stays open and no turn
					// starts, so the player can click again.
					Debug.LogError("could not react to tileclickreaction with this reaction: "+tcr_cof.reaction+" and this targettype: "+tcr_cof.targettype);
				}
			} else { //walk there sequentially!
				// A walk happens only while the abort button is hidden, and never when the player
				// clicks their own tile.
				if (!abortbutton_showing) {
					if (!((calculator.fight_playerdata [playeracting].posx== thetilepos_cof.x)&(calculator.fight_playerdata [playeracting].posy==thetilepos_cof.y))) { //not standing here
						targetx_cof = calculator.fight_playerdata [playeracting].posx;
						targety_cof = calculator.fight_playerdata [playeracting].posy;
						varx_cof = thetilepos_cof.x - (calculator.fight_playerdata [playeracting].posx);
						absx_cof = Mathf.Abs (varx_cof);
						vary_cof = thetilepos_cof.y - (calculator.fight_playerdata [playeracting].posy);
						absy_cof = Mathf.Abs (vary_cof);
						// The player steps one tile along the axis with the larger distance; when
						// both distances are equal, a random roll picks x half the time. For
						// example, from (3,5) a click on (6,4) gives varx 3 and vary -1, so x
						// moves by 3/3 and the target tile becomes (4,5).
						if ((absx_cof > absy_cof) | ((absx_cof == absy_cof) & (UnityEngine.Random.Range (0, 100) < 50))) { //make a 50% possibility when both x and y need a walk
							if (absx_cof > 0) {
								targetx_cof = targetx_cof + (varx_cof / absx_cof);
							} 
						} else {
							if (absy_cof > 0) {
								targety_cof = targety_cof + (vary_cof / absy_cof);
							}
						}
						// If the step is blocked, nothing happens: input stays open and no turn
						// call is made. A successful step moves the player and ends the turn at
						// once.
						if (calculator.fight_movement_possible (targetx_cof, targety_cof)) {
							execute_playermove_with_timer_sound_sprint (playeracting, targetx_cof, targety_cof);
							turncode.fightturn ();
						}
					}
				}
			}
		} else {
			// Clicks that arrive while input is closed are only logged. If count_playersnot_onauto
			// returns zero, interruptclicked is also set.
			Debug.LogWarning ("was NOT expecting to have a click go through to here...");
			if (calculator.count_playersnot_onauto ()==0) {
				interruptclicked = true;
			}
		}
	}
}
