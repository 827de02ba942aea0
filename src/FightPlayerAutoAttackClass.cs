/*
 * Chooses and carries out one automatic combat action for a player whose turn has come. It works
 * through fixed priority tiers in order: restoration spells, cooldown skills, the configured
 * magic-attack spell, a weapon attack or a step toward the enemy, and last the mana funnel skill.
 * Each tier runs only while the local done_magic flag is still false, so the first tier that acts
 * blocks the later ones. The one exception is skill_initiated, which lets a queued shield bash or
 * corrode pass into the weapon-attack tier. All game state is read and changed through f_scene,
 * its calculator and its spell and skill references. After acting, the method either declares
 * victory or hands control back to the turn loop, either at once or after a short timer.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.UI;
using SpriteTile;


/// <summary>
/// Keeps no per-turn state of its own; each call to pl_acts_automatically reads and writes the
/// shared fight scene through f_scene and the players list.
/// </summary>
public class FightPlayerAutoAttackClass
{
    /*
    This class executes automatic attacl actions for a player
    */

    public GameObject DM;
    /// <summary>
    /// Scene manager that supplies the calculator, spell and skill references, visualiser, sound
    /// and turn control used by every step of the automatic act; it must be assigned before
    /// pl_acts_automatically is called.
    /// </summary>
    public FightSceneManagement f_scene;
    /// <summary>
    /// Indexed by player slot. The heal scan reads slots 0 to 5 directly, so the list must hold at
    /// least six players, and each player needs at least nine quick-action entries for the cooldown
    /// check.
    /// </summary>
    [HideInInspector]
    public List<Playerclass> players;

    
    /// <summary>
    /// Reports whether any of the player's first nine quick-action slots is a cooldown action bound
    /// to skillid. The loop does not stop at the first match, but t only ever turns true, so the
    /// result is the same. The cooldown tier uses this to honour plautomatic_QArestriction: with
    /// that option on, a skill may fire automatically only if it sits on a quick-action slot.
    /// </summary>
    private bool is_there_a_quickaction_for_cooldownskill(int pl, int skillid)
    {
        bool t = false;
        for (int i = 0; i < 9; i++)
        {
            if (players[pl].plquickactions[i].actiontype.Equals("cooldown") & players[pl].plquickactions[i].skillspellnumber == skillid)
            {
                t = true;
            }
        }
        return t;
    }
        
        
    /// <summary>
    /// Runs one complete automatic decision for player pl. The act ends itself by declaring
    /// victory, calling fightturn, or arming the scene's wait timer to call it.
    /// </summary>
    public void pl_acts_automatically(int pl)
    {
        /* script to determine automatic player actions for 1 player */
        bool gameover = false;

        f_scene.AutoInProgressLabel.GetComponent<Text>().text = "CLICK ANY PLAYER PIC OR TACTICS BUTTON TO STOP AUTO MODE";
        bool last_action_was_something_else_than_attack = false;

        //BASIC SETUP AND ESTABLISH SOME VALUES THAT WE MIGHT REFER TO FROM VARIOUS PARTS OF CODE 
        f_scene.auto_actor_inspect = pl;
        f_scene.auto_actor_tactic = players[pl].plautomatic_main_tactic;
        // Highlights valid foe targets for pl using the scene's current targetting type and attack
        // range; this call comes before the weapon-attack tier scans f_scene.clickable_tiles.
        f_scene.show_playertargets(true, pl, f_scene.targettingtype, f_scene.attackrange, "foe", false, false, false);
        // Distance to the nearest monster. It drives the adjacency tests (value 1) for point-blank
        // shot, shield bash and corrode, and the step-closer test. It can be overwritten below
        // when a marked target is preferred.
        int closestdistance = f_scene.calculator.distancetonextmonster(pl);
        // done_magic is set by whichever tier acts and blocks every later tier.
        // worthless_tactics_move forces a step toward the enemy. skill_initiated sends a queued
        // shield bash or corrode through the weapon-attack tier.
        bool done_magic = false;
        bool worthless_tactics_move = false;
        bool skill_initiated = false;
        // The restoration tier runs only if the sum of these three restoration proficiencies is
        // above zero.
        int magicschoolprof = players[pl].what_is_spell_prof(14, true); // = healing bus
        int pryoschoolprof = players[pl].what_is_spell_prof(49, true); // = blessings
        int healingaura_prof = players[pl].what_is_spell_prof(47, true); // = heal aura
        // Heal aura is cast at the highest level its proficiency allows, and its mana cost follows
        // from that level.
        int ha_spell_level = f_scene.spell_ref.max_spelllevel_at_prof(47, healingaura_prof);
        int ha_manacost = f_scene.spell_ref.manacost_by_level(47, ha_spell_level);
        bool no_heal_spell_restriction = true;
        // Special arenas that forbid heal spells switch off the whole restoration tier.
        if (f_scene.this_is_MIN_based_specialarena && f_scene.arenaMgr.is_the_arenafight_without_heal_spells())
        {
            no_heal_spell_restriction = false;
        }

        //FIRST order of business: RESTORATION spells  and COOLDOWNS and IMPORTANT SPECIAL CASES THAT MUST TRIGGER REGARDLESS OF TACTICS SETTING 
        // check if you are the healer 
        if (!done_magic & no_heal_spell_restriction == true)
        {
            if (magicschoolprof + healingaura_prof+pryoschoolprof > 0)
            {
                // Restoration also requires the player's automatic-heal option and no magic block
                // active on the caster.
                if (players[pl].plautomatic_heal == true)
                {
                    bool too_badly_injured = f_scene.calculator.fscalculator.is_there_magicblock_active_on_player(pl);
                    if (too_badly_injured == false)
                    {
                        // If the lowest ratio is between 70 and 79, the scan below counts nobody
                        // and leaves target at -1. In that case no restoration spell is cast,
                        // done_magic stays false and the later tiers run.
                        if (f_scene.calculator.lowest_plhpratio() < 80)
                        {
                            // scan team health situation
                            int rc1 = 0; // amount who are below 70%
                            int rc2 = 0; // amount who are below 50%
                            int rc3 = 100; // lowest hp ratio
                            int target = -1;
                            int j;
                            int rj;
                            // Scans slots 0 to 5, counting living players under 70% and under 50%,
                            // and keeps as target the living player with the lowest ratio under
                            // 70%. On a tie the earlier slot stays, because the comparison is
                            // strict.
                            for (j = 0; j < 6; j++)
                            {
                                rj = f_scene.calculator.playerhpratio(j);
                                if (players[j].plhp > 0 & rj < 70)
                                {
                                    rc1++;
                                    if (rj < 50)
                                    {
                                        rc2++;
                                    }
                                    if (rj < rc3)
                                    {
                                        target = j;
                                        rc3 = rj;
                                    }
                                }
                            }
                            //decide what spell to cast if any
                            int sp_available = players[pl].plsp;
                            // Precedence groups this as (rc2 > 1 or rc1 > 2 or (rc2 > 0 and no
                            // healing proficiency)) and heal-aura proficiency and mana of at least
                            // the cost. Example: one player at 40% and nobody else under 70 gives
                            // rc1 = 1 and rc2 = 1, so heal aura fires only if the caster has no
                            // healing proficiency; otherwise the single-target branches are tried.
                            if ((rc2 > 1 | rc1 > 2 | rc2 > 0 & magicschoolprof < 1) & healingaura_prof > 0 & sp_available > ha_manacost - 1)
                            {
                                done_magic = true;
                                // Mana is deducted before the aura is executed.
                                players[pl].plsp = sp_available - ha_manacost;
                                f_scene.QA_script.execute_healingaura_spell(pl, ha_spell_level);
                                // The spell's time cost is added to the player timer, but the
                                // result is never below the cost itself. Example: timer 3 with
                                // cost 10 gives 13, and timer -5 gives 10. The same rule is used
                                // for every spell cast in this method.
                                f_scene.calculator.fight_playerdata[pl].playertimer = Mathf.Max(f_scene.calculator.fight_playerdata[pl].playertimer + f_scene.spell_ref.timecost_for_spellprof_notlevel(47, healingaura_prof), f_scene.spell_ref.timecost_for_spellprof_notlevel(47, healingaura_prof));
                            }
                            else if (pryoschoolprof > 0)
                            {
                                int spj = f_scene.spell_ref.max_spelllevel_at_prof(49, pryoschoolprof);
                                int spcj = f_scene.spell_ref.manacost_by_level(49, spj);

                                if (target > -1 & pryoschoolprof > 0 & sp_available > spcj - 1)
                                {
                                    done_magic = true;
                                    players[pl].plsp = sp_available - spcj;
                                    // Restores the lowest-ratio player found by the scan, at the
                                    // highest blessing level the proficiency allows.
                                    f_scene.calculator.spellrestore_player_and_showtext_and_updatedisplay(pl, target, spj);
                                    f_scene.calculator.fight_playerdata[pl].playertimer = Mathf.Max(f_scene.calculator.fight_playerdata[pl].playertimer + f_scene.spell_ref.timecost_for_spellprof_notlevel(49, pryoschoolprof), f_scene.spell_ref.timecost_for_spellprof_notlevel(49, pryoschoolprof));
                                    f_scene.calculator.record_spelluse_and_record_potential_gain(pl, 49);
                                    f_scene.Music_mgr.play_spell_sound("blessing");
                                }

                            }
                            else if (magicschoolprof > 0)
                            {
                                int sp = f_scene.spell_ref.max_spelllevel_at_prof(14, magicschoolprof);
                                int spc = f_scene.spell_ref.manacost_by_level(14, sp);

                                if (target > -1 & magicschoolprof > 0 & sp_available > spc - 1)
                                {
                                    done_magic = true;
                                    players[pl].plsp = sp_available - spc;
                                    // Heals the same scanned target, at the highest healing level
                                    // the proficiency allows.
                                    f_scene.calculator.spellheal_player_and_showtext_and_updatedisplay(pl, target, sp);
                                    f_scene.calculator.fight_playerdata[pl].playertimer = Mathf.Max(f_scene.calculator.fight_playerdata[pl].playertimer + f_scene.spell_ref.timecost_for_spellprof_notlevel(14, magicschoolprof), f_scene.spell_ref.timecost_for_spellprof_notlevel(14, magicschoolprof));
                                    f_scene.calculator.record_spelluse_and_record_potential_gain(pl, 14);
                                    f_scene.Music_mgr.play_spell_sound("blessing");


                                }
                            }

                        }
                    }
                }
            }
        
        }
        

        // cooldowns
        if (!done_magic & players[pl].plautomatic_use_cooldowns == true)
        {
            // Point-blank shot needs a ranged weapon, proficiency, the quick-action rule
            // satisfied, a skill tracker value below 1 and a monster at distance 1.
            if (players[pl].do_I_carry_ranged_weapon() == true & players[pl].what_is_skill_prof(49,true) > 0 & (players[pl].plautomatic_QArestriction == false | is_there_a_quickaction_for_cooldownskill(pl, 49) == true) & players[pl].what_is_tracker(49) < 1 & closestdistance == 1)
            {
                // use pointblank shot
                int target_mon=f_scene.calculator.closestmonster_ID(pl,true);
                //if there is a monster marked, then we prefer to pointblank on it (if it is next to player)
                if (f_scene.marked_target_monid>-1 && f_scene.marked_target_monid!=target_mon && f_scene.calculator.distanceto_marked_monster(pl) > -1)
                {
                    closestdistance=f_scene.calculator.distance_pl_to_mon(pl, f_scene.marked_target_monid);
                    if (closestdistance==1) {target_mon=f_scene.marked_target_monid;}
                }
                done_magic = true;
                // The skill level is the highest the player's proficiency allows; every automatic
                // skill below uses the same rule.
                int spl = f_scene.skill_ref.max_skilllevel_at_prof(49, players[pl].what_is_skill_prof(49, true));
                f_scene.QA_script.execute_pointblank_and_all_visuals(pl, target_mon, spl, f_scene.difficulty, true);
            }
            else if (players[pl].what_is_skill_prof(20,true)>0 & players[pl].what_is_tracker(20) < 1 & (players[pl].plautomatic_QArestriction == false | is_there_a_quickaction_for_cooldownskill(pl, 20) == true) & f_scene.calculator.distancetonextmonster(pl) < 4)
            {
                //activate harden up skill
				int untappedskilllevel = f_scene.skill_ref.max_skilllevel_at_prof(20, players[pl].what_is_skill_prof(20, true));
				// Harden up and tank stance are alternatives in the same if/else chain as
				// point-blank shot, so at most one of the three fires per act. Both need a monster
				// within three tiles (distance below 4), measured afresh here.
				f_scene.QA_script.execute_harden_up_skill(pl, untappedskilllevel, true);
                f_scene.update_fightspelldisplay();
                done_magic = true;

            }
            else if (players[pl].what_is_skill_prof(33, true) > 0 & players[pl].what_is_tracker(33) < 1 & (players[pl].plautomatic_QArestriction == false | is_there_a_quickaction_for_cooldownskill(pl, 33) == true) & f_scene.calculator.distancetonextmonster(pl) < 4)
            {
                //activate tank stance skill
                int untappedskilllevel = f_scene.skill_ref.max_skilllevel_at_prof(33, players[pl].what_is_skill_prof(33, true));
                f_scene.QA_script.execute_tank_stance_skill(pl, untappedskilllevel, true);
                f_scene.update_fightspelldisplay();
                done_magic = true;
            }
            // shieldbash and corrode
            if (done_magic == false & closestdistance == 1)
            {
                // Shield bash and corrode are tried only if no earlier cooldown fired and a
                // monster is adjacent. Neither hits here. They set the scene's targetting type,
                // number and level, record the rechargeable use, and set skill_initiated, which
                // routes this act into the weapon-attack tier below.
                if (players[pl].can_I_shield_bash(true,true)==true & (players[pl].plautomatic_QArestriction == false | is_there_a_quickaction_for_cooldownskill(pl, 26) == true))
                {
                    // intiate shieldbash
                    f_scene.targettingtype = "skill";
                    f_scene.targettingnumber = 26;
                    f_scene.targettinglevel = f_scene.skill_ref.max_skilllevel_at_prof(26, players[pl].what_is_skill_prof(26, true));
                    f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, 26);
                    skill_initiated = true;
                }
                else if (players[pl].what_is_skill_prof(27,true) > 0 & players[pl].what_is_tracker(27) < 1 & (players[pl].plautomatic_QArestriction == false | is_there_a_quickaction_for_cooldownskill(pl, 27) == true))
                {
                    // initiate corrode (no need to check if weapon or shield is equipped as this was done in the section where pl.can_I_shield_bash was checked)
                    f_scene.targettingtype = "skill";
                    f_scene.targettingnumber = 27;
                    f_scene.targettinglevel = f_scene.skill_ref.max_skilllevel_at_prof(27, players[pl].what_is_skill_prof(27, true));
                    f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, 27);
                    skill_initiated = true;
                }
            }
        }

        // if we have magic power reserve then activate a magic attack spell (not for magic blocked players)
        if (done_magic == false & skill_initiated == false & (players[pl].plautomatic_main_tactic.Contains("magicattack") & f_scene.calculator.fscalculator.is_there_magicblock_active_on_player(pl) == false))
        {
            // Magic-attack tactics have the form "magicattack#<spell id>", for example
            // "magicattack#11", and element 1 of the split is the spell id, so the tactic must
            // contain '#'. This tier is skipped while a shield bash or corrode is queued or the
            // caster is magic blocked.
            string[] fracstuff = players[pl].plautomatic_main_tactic.Split('#');
            // Precedence reads this as (poison dart and the nearest distance is within dart range)
            // or any other spell. Dart range comes from the highest dart level the proficiency
            // allows, and distance < range + 1 means at most the range. Example: with range 4,
            // distance 4 passes and distance 5 falls to the else branch below.
            if (fracstuff[1].Equals("9") & (f_scene.calculator.shortest_distance_to_any_monstersnexttoplayer(pl) < f_scene.calculator.what_is_range_of_poison_dart(f_scene.spell_ref.max_spelllevel_at_prof(9, players[pl].what_is_spell_prof(9, true))) + 1) | fracstuff[1].Equals("9") == false)
            {
                // The target is the closest monster unless a reachable marked monster exists. In
                // that case closestdistance is reset to the marked monster's distance, and the
                // weapon-attack tier uses that value if no spell ends up cast.
                int target = f_scene.calculator.closestmonster_ID(pl, true);
                if (f_scene.marked_target_monid > -1 && f_scene.calculator.distanceto_marked_monster(pl) > -1)
                {
                    target = f_scene.marked_target_monid;
                    closestdistance = f_scene.calculator.distance_pl_to_mon(pl, target);
                }
                int a1 = f_scene.calculator.fight_playerdata[pl].posx;
                int a2 = f_scene.calculator.fight_playerdata[pl].posy;
                int a3 = f_scene.calculator.all_monsters[target].posx;
                int a4 = f_scene.calculator.all_monsters[target].posy;
                // The line-of-sight factor must stay below 100 for the cast; at 100 or more this
                // tier does nothing and done_magic stays false.
                int lof_factor = f_scene.calculator.calc_lineofsightfactor(a1, a2, a3, a4, true);
                if (lof_factor < 100) //otherwise we have no line of sight!
                {
                    int magicspellnum = -1; 
                    int magicmissileprof; int lightningstrikeprof; int hotspotprof;
                    // Only these ten spell ids are accepted from the tactic string; any other id
                    // is logged and replaced by the proficiency-based fallback below.
                    if (fracstuff[1].Equals("9")|fracstuff[1].Equals("11") | fracstuff[1].Equals("12") | fracstuff[1].Equals("15") | fracstuff[1].Equals("19") | fracstuff[1].Equals("34") | fracstuff[1].Equals("42")| fracstuff[1].Equals("26") | fracstuff[1].Equals("51") | fracstuff[1].Equals("61"))
                    {
                        if (int.TryParse(fracstuff[1], out magicspellnum) == false)
                        {
                            Debug.LogError("unexpected parse error: " + fracstuff[1]);
                            magicspellnum = 15; //error in bus method --> put it to default
                        }
                    }
                    else
                    {
                        Debug.LogError("invalid spellid for auto attack: " + fracstuff[1]);
                        // The fallback compares spell ids 11, 12 and 15 by proficiency. Id 11 wins
                        // any tie against either rival, while a tie between 12 and 15 goes to 15.
                        // Example: 11 at 3, 12 at 5 and 15 at 5 gives 15; 11 at 4, 12 at 4 and 15
                        // at 2 gives 11.
                        magicmissileprof = players[pl].what_is_spell_prof(11, true);
                        lightningstrikeprof = players[pl].what_is_spell_prof(12, true);
                        hotspotprof = players[pl].what_is_spell_prof(15, true);
                        if (magicmissileprof >= lightningstrikeprof)
                        {
                            if (magicmissileprof >= hotspotprof)
                            {
                                magicspellnum = 11;
                            }
                            else
                            {
                                magicspellnum = 15;
                            }
                        }
                        else
                        {
                            if (lightningstrikeprof > hotspotprof)
                            {
                                magicspellnum = 12;
                            }
                            else
                            {
                                magicspellnum = 15;
                            }
                        }
                        // The choice is written back into the tactic, so later acts parse a valid
                        // id directly.
                        players[pl].plautomatic_main_tactic = "magicattack#" + magicspellnum;
                    }
                    int spellprof = players[pl].what_is_spell_prof(magicspellnum, true);
                    int spelllev = f_scene.spell_ref.max_spelllevel_at_prof(magicspellnum, spellprof);
                    int manacost = f_scene.spell_ref.manacost_by_level(magicspellnum, spelllev);
                    // Mana floor as a percentage of maximum mana, using integer division: cap 30
                    // with maximum 85 gives 2550 / 100 = 25. The spell is cast only when current
                    // mana is at least both this floor and the spell's cost.
                    int manaceiling = (players[pl].plautomatic_magic_cap * players[pl].plspmax / 100);
                    if (players[pl].plsp < manacost | players[pl].plsp < manaceiling)
                    {
                        //can't use this magic spell because of too little sp
                    }
                    else
                    {
                        done_magic = true;
                        // Ignite and magic rupture clear these flags, because they run their own
                        // execute call. For them, no damage parameters are applied and no spell
                        // use is recorded after the branch.
                        bool record_kill = true;
                        bool record_spuse = true;

                        f_scene.calculator.fight_playerdata[pl].playertimer = Mathf.Max(f_scene.calculator.fight_playerdata[pl].playertimer + f_scene.spell_ref.timecost_for_spellprof_notlevel(magicspellnum, spellprof), f_scene.spell_ref.timecost_for_spellprof_notlevel(magicspellnum, spellprof));
                        // bdp is filled by the chosen spell branch and applied once afterwards
                        // through the kill check.
                        damageparametersClass bdp = new damageparametersClass();

                        // Each branch builds the damage parameters for its spell against target
                        // and plays its own visual and sound. Every branch marks the action as
                        // non-attack, so the turn hand-off at the end waits briefly instead of
                        // resuming at once.
                        if (magicspellnum == 9)
                        {
                            bdp = f_scene.QA_script.specify_damageparameters_for_poisondart(spelllev, pl, target);
                            // The dart flies as a projectile from the player's tile to the
                            // target's tile over 0.25 seconds.
                            f_scene.visualiser.send_projectile(f_scene.calculator.fight_playerdata[pl].posx, f_scene.calculator.fight_playerdata[pl].posy, f_scene.calculator.all_monsters[target].posx, f_scene.calculator.all_monsters[target].posy, "poisondart", 0.25F, false);
                            f_scene.Music_mgr.play_spell_sound("bowhit");
                            last_action_was_something_else_than_attack = true;
                        }
                        else if (magicspellnum == 11)
                        {
                            bdp = f_scene.QA_script.specify_damageparameters_for_magicmissile(spelllev, pl, target);
                            f_scene.visualiser.send_projectile(f_scene.calculator.fight_playerdata[pl].posx, f_scene.calculator.fight_playerdata[pl].posy, f_scene.calculator.all_monsters[target].posx, f_scene.calculator.all_monsters[target].posy, "magicmissile", 0.2F, false);
                            f_scene.Music_mgr.play_spell_sound("missile");
                            last_action_was_something_else_than_attack = true;
                        }
                        else if (magicspellnum == 12)
                        {
                            bdp = f_scene.QA_script.specify_damageparameters_for_lightningstrike(spelllev, pl, target, false, false,1);
                            // Lightning shows its particles on the target's tile at once and sends
                            // no projectile.
                            f_scene.visualiser.show_particles_elec_immediate(f_scene.calculator.all_monsters[target].posx, f_scene.calculator.all_monsters[target].posy);
                            f_scene.Music_mgr.play_lightning_sound();
                            last_action_was_something_else_than_attack = true;
                        }
                        else if (magicspellnum == 19)
                        {
                            //ignite spell
                            record_kill = false;
                            record_spuse = false;
                            f_scene.QA_script.execute_ignite_spell(pl, spelllev);
                            last_action_was_something_else_than_attack = true;
                        }
                        else if (magicspellnum == 34)
                        {
                            record_kill = false;
                            record_spuse = false;
                            f_scene.QA_script.execute_magicrupture_spell(pl, spelllev);
                            last_action_was_something_else_than_attack = true;
                        }
                        else if (magicspellnum == 42)
                        {
                            // meteor
                            bdp = f_scene.QA_script.specify_damageparameters_for_meteor(spelllev, pl, target);
                            f_scene.visualiser.show_particles_smoke_immediate(f_scene.calculator.all_monsters[target].posx, f_scene.calculator.all_monsters[target].posy);
                            // Meteor, hellplasma and hotspot also turn the target's arena tile to
                            // ashes; cryocharge turns it to snow.
                            f_scene.visualiser.turn_arena_tile_to_ashes(new Int2(f_scene.calculator.all_monsters[target].posx, f_scene.calculator.all_monsters[target].posy));
                            f_scene.Music_mgr.play_spell_sound("explode");
                            last_action_was_something_else_than_attack = true;
                        }
                        else if (magicspellnum == 51)
                        {
                            //hellplasma
                            f_scene.calculator.active_fightspells.Add(f_scene.QA_script.specify_fightspell_from_hellplasma_spell(pl, target, spelllev));
                            f_scene.update_fightspelldisplay();
                            bdp = f_scene.QA_script.specify_damageparameters_for_hellplasma(spelllev, pl, target);
                            f_scene.visualiser.send_projectile(f_scene.calculator.fight_playerdata[pl].posx, f_scene.calculator.fight_playerdata[pl].posy, f_scene.calculator.all_monsters[target].posx, f_scene.calculator.all_monsters[target].posy, "fire", 0.2F, false);
                            f_scene.visualiser.show_particles_smoke_immediate(f_scene.calculator.all_monsters[target].posx, f_scene.calculator.all_monsters[target].posy);
                            f_scene.visualiser.turn_arena_tile_to_ashes(new Int2(f_scene.calculator.all_monsters[target].posx, f_scene.calculator.all_monsters[target].posy));
                            f_scene.Music_mgr.play_spell_sound("fire");
                            last_action_was_something_else_than_attack = true;
                        }
                        else if (magicspellnum == 61)
                        {
                            // witherray
                            f_scene.calculator.active_fightspells.Add(f_scene.QA_script.specify_fightspell_from_witherray_spell(target, spelllev));
                            f_scene.update_fightspelldisplay();
                            bdp = f_scene.QA_script.specify_damageparameters_for_witherray(spelllev, pl, target);
                            f_scene.visualiser.send_projectile(f_scene.calculator.fight_playerdata[pl].posx, f_scene.calculator.fight_playerdata[pl].posy, f_scene.calculator.all_monsters[target].posx, f_scene.calculator.all_monsters[target].posy, "magicmissile", 0.2F, false);
                            f_scene.visualiser.show_particles_smoke_immediate(f_scene.calculator.all_monsters[target].posx, f_scene.calculator.all_monsters[target].posy);
                            f_scene.Music_mgr.play_spell_sound("ghost shout");
                            last_action_was_something_else_than_attack = true;
                        }
                        else if (magicspellnum == 26)
                        {
                            // cryocharge
                            bdp = f_scene.QA_script.specify_damageparameters_for_cryocharge(spelllev, pl, target);
                            f_scene.visualiser.send_projectile(f_scene.calculator.fight_playerdata[pl].posx, f_scene.calculator.fight_playerdata[pl].posy, f_scene.calculator.all_monsters[target].posx, f_scene.calculator.all_monsters[target].posy, "cold", 0.2F, false);
                            f_scene.visualiser.turn_arena_tile_to_snow(new Int2(f_scene.calculator.all_monsters[target].posx, f_scene.calculator.all_monsters[target].posy));
                            f_scene.Music_mgr.play_spell_sound("freeze");
                            last_action_was_something_else_than_attack = true;
                        }
                        else 
                        {
                            // Any id reaching this branch other than 15 is logged and cast as
                            // hotspot.
                            if (magicspellnum != 15) { Debug.LogError("invalid 'magicattack' spellid: " + magicspellnum); magicspellnum = 15; }

                            bdp = f_scene.QA_script.specify_damageparameters_for_hotspot(spelllev, pl, target);
                            f_scene.visualiser.show_particles_fire_immediate(f_scene.calculator.all_monsters[target].posx, f_scene.calculator.all_monsters[target].posy);
                            f_scene.visualiser.turn_arena_tile_to_ashes(new Int2(f_scene.calculator.all_monsters[target].posx, f_scene.calculator.all_monsters[target].posy));
                            f_scene.Music_mgr.play_spell_sound("fire");
                            last_action_was_something_else_than_attack = true;
                        }

                        // Mana is taken only after the spell's effects have been set up, and then
                        // the player's panel is refreshed.
                        players[pl].plsp = players[pl].plsp - manacost;
                        f_scene.update_playerdisplay(pl);
                        if (record_spuse)
                        {
                            f_scene.calculator.record_spelluse_and_record_potential_gain(pl, magicspellnum);
                        }
                        
                        

                        if (record_kill)
                        {
                            // A true result sets gameover, which at the end of the method declares
                            // victory only if no active monsters remain.
                            bool fail_to_kill = f_scene.calculator.nonweapon_damagetomonster_kill_advised(bdp, false);

                            if (fail_to_kill)
                            {
                                gameover = true;
                            }
                        }
                    }
                }
            }
            else if (fracstuff[1].Equals("9") & f_scene.calculator.shortest_distance_to_any_monstersnexttoplayer(pl) >= f_scene.calculator.what_is_range_of_poison_dart(f_scene.spell_ref.max_spelllevel_at_prof(9, players[pl].what_is_spell_prof(9, true))) + 1)
            {
                // With the poison dart out of range, the weapon-attack tier below is forced on and
                // makes the player step closer.
                worthless_tactics_move = true;
            }
        }
        
        // IN THE ABSENCE OF OTHER TACTICS AND COOLDOWNS ETC, decide what to do for deciduous attack 
        if (done_magic == false & (skill_initiated == true|players[pl].plautomatic_main_tactic.Equals("attack")|players[pl].plautomatic_main_tactic.Contains("magicattack") & f_scene.calculator.distancetonextmonster(pl) < 2|worthless_tactics_move == true|(players[pl].plautomatic_main_tactic.Equals("passive") & (f_scene.calculator.distancetonextmonster(pl) < 2) & players[pl].god_invisible != true)))
        {
            // The weapon-attack tier runs when nothing has acted yet and one of these holds: a
            // shield bash or corrode is queued, the tactic is plain attack, a magic-attack tactic
            // has a monster adjacent, the poison dart was out of range, or a passive player
            // without god_invisible has a monster adjacent.
            bool stepclose = false;
            bool isdone = false;
            // Steps closer when the nearest (or marked) monster is beyond the attack range, or
            // when the dart tactic was out of range.
            if (closestdistance > f_scene.attackrange|worthless_tactics_move == true)
            {
                stepclose = true;
            }
            else
            {
                string bob = players[pl].platwillaction_name;
                int bw = f_scene.waction_ref.index_of_weaponaction(bob,false);
                // The player's current weapon action decides whether one adjacent monster leads to
                // a hit on all adjacent foes through pl_multiattack.
                WeaponactionsReferencer.Weaponactionclass bh = f_scene.waction_ref.weaponactions_data[bw];
                if (closestdistance == 1 & bh.all_adjacent == true)
                {
                    done_magic = true;
                    f_scene.pl_multiattack(pl);
                }
                else
                {
                    List<FightSceneManagement.TileClickReaction> potentialtargets = new List<FightSceneManagement.TileClickReaction>();
                    // Collects the active monster tiles whose reaction contains "attack", read
                    // from the scene's clickable tiles after the show_playertargets call at the
                    // start.
                    foreach (KeyValuePair<string, FightSceneManagement.TileClickReaction> entry in f_scene.clickable_tiles)
                    {
                        if (entry.Value.active == true && entry.Value.targettype.Equals("monster") && entry.Value.reaction.Contains("attack"))
                        {
                            potentialtargets.Add(entry.Value);
                        }
                    }

                    if (potentialtargets.Count > 0)
                    {
                        // Target priority: the marked monster if it is still active and
                        // attackable, then the monster this player last targeted, then a random
                        // attackable one.
                        int rscan = -1;
                        //priority to attack the marked target mosnter
                        if (f_scene.marked_target_monid>-1 && f_scene.calculator.active_monsters_and_their_ID.Contains(f_scene.marked_target_monid))
                        {
                            // If several entries share the id, the last one wins, since the loop
                            // does not break.
                            for (int rc = potentialtargets.Count, rt = 0; rt < rc; rt++)
                                {
                                    if (potentialtargets[rt].targetid == f_scene.marked_target_monid) { rscan = rt; }
                                }
                        }

                        if (rscan == -1)
                        {
                            //location based attack priority is second-tier level, if player has not yet attacked this turn and also no monster has been marked
                            
                                for (int rc = potentialtargets.Count, rt = 0; rt < rc; rt++)
                                {
                                    if (potentialtargets[rt].targetid == f_scene.calculator.fight_playerdata[pl].last_monster_target) { rscan = rt; }
                                }
                            
                        }

                        if (rscan == -1)
                        {
                            //attack is random if location based priorities stay unsatisfied
                            rscan = UnityEngine.Random.Range(0, potentialtargets.Count);
                        }


                        stepclose = false;
                        isdone = true;
                        // Attacks using the chosen tile's target id and factor; isdone then turns
                        // this into done_magic so no later tier acts.
                        f_scene.pl_attacks(pl, potentialtargets[rscan].targetid, potentialtargets[rscan].factor, false, true, false, 100, string.Empty, string.Empty);
                    }
                    else
                    {
                        // No attackable monster is in range, so the player steps closer instead.
                        stepclose = true;
                    }
                }
            }
            if (isdone) { done_magic = true; }

            if (stepclose == true & done_magic == false)
            {

                // The step aims at the monster closestmonster_ID returns with false as its second
                // argument, not at the marked target. how_to_approach gives the x/y step from the
                // player's tile toward that monster's tile.
                int targetmon = f_scene.calculator.closestmonster_ID(pl, false);
                Int2 how_to_approach = f_scene.calculator.how_to_approach(f_scene.calculator.fight_playerdata[pl].posx, f_scene.calculator.fight_playerdata[pl].posy,
                    f_scene.calculator.all_monsters[targetmon].posx, f_scene.calculator.all_monsters[targetmon].posy, true);
                // A zero step would not move the player, so a short wait is used instead.
                if (how_to_approach.x == 0 & how_to_approach.y == 0)
                {
                    f_scene.small_wait_for_player(pl); //0 distance may happen when there is a huge monster extending across many tiles
                }
                else
                {
                    int sprintskilledby = players[pl].what_is_skill_prof(22, true);
                    // Sprint fires only with proficiency, a tracker value below 1 and the player's
                    // auto-sprint option. It sets the scene's sprintfactor to 35 plus 4 per skill
                    // level (level 3 gives 47) before the move is executed.
                    if (sprintskilledby > 0 & players[pl].what_is_tracker(22) < 1 & players[pl].plautomatic_use_sprint == true)
                    {
                        int skillpower = f_scene.skill_ref.max_skilllevel_at_prof(22, sprintskilledby);
                        f_scene.sprintfactor = 35 + (skillpower * 4);
                        f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, 22); f_scene.calculator.record_skilluse_and_record_potential_gain(pl, 22);
                    }

                    done_magic = true;

                    f_scene.execute_playermove_with_timer_sound_sprint(pl, how_to_approach.x, how_to_approach.y);
                }
            }
        }
        
        
        // mana funnel (low prio skill that activates last, by which time most other options will likely be exhausted)
        if (done_magic == false & skill_initiated == false & (players[pl].plautomatic_main_tactic.Equals("mana funnel")|players[pl].plautomatic_main_tactic.Contains("magicattack") & f_scene.calculator.fscalculator.is_there_magicblock_active_on_player(pl) == false))
        {
            // Mana funnel is the last option. It applies to the mana funnel tactic, or to a
            // magic-attack tactic that cast nothing while the caster is not magic blocked. It
            // needs proficiency and a tracker value below 1.
            int mfsprofbo = players[pl].what_is_skill_prof(31, true);
            if (mfsprofbo > 0 & players[pl].what_is_tracker(31) < 1)
            {
                int target = f_scene.calculator.closestmonster_ID(pl, true);
                // The marked monster replaces the closest one whenever it is still active; unlike
                // the spell tier, its distance is not checked, only line of sight below.
                if (f_scene.marked_target_monid > -1 && f_scene.calculator.active_monsters_and_their_ID.Contains(f_scene.marked_target_monid)) { target = f_scene.marked_target_monid; }
                
                int a1 = f_scene.calculator.fight_playerdata[pl].posx;
                int a2 = f_scene.calculator.fight_playerdata[pl].posy;
                int a3 = f_scene.calculator.all_monsters[target].posx;
                int a4 = f_scene.calculator.all_monsters[target].posy;

                int lof_factor = f_scene.calculator.calc_lineofsightfactor(a1, a2, a3, a4,true);
                if (lof_factor < 100) //otherwise we have no line of sight!
                {
                    done_magic = true;
                    // The timer cost and the rechargeable use are recorded before the damage is
                    // applied.
                    f_scene.calculator.increase_playertimer_for_skilluse(pl, 31); 
                    int dplev = f_scene.skill_ref.max_skilllevel_at_prof(31, mfsprofbo);
                    f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, 31); 
                    f_scene.calculator.record_skilluse_and_record_potential_gain(pl, 31);
                    damageparametersClass edp = f_scene.QA_script.specify_damageparameters_for_mana_funnel(dplev,pl, target);
                    bool fail_to_kill = f_scene.calculator.nonweapon_damagetomonster_kill_advised(edp, false);
                    if (fail_to_kill) { gameover = true; }

                    f_scene.visualiser.show_particles_smoke_immediate(f_scene.calculator.all_monsters[target].posx, f_scene.calculator.all_monsters[target].posy);
                    f_scene.Music_mgr.play_spell_sound("magicdam");
                }

            }
        }
        
        // declare end of combat victory if all monsters are defeated. This is a direct player's death-derived check (there can also be a check made if a new round of the fight begins and no monsters show up but as a double safety we test here as well at the earliest opportunity after the last monster has been killed).
        if (gameover)
        {
            // gameover alone is not enough: victory is declared only if no active monsters remain,
            // and the return skips the turn hand-off below.
            if (f_scene.calculator.active_monsters_and_their_ID.Count < 1)
            {
                f_scene.fightoutcome = "victory";
                f_scene.declare_victory();
                return;
            }
        }
        //LAST OF ALL 
        if (done_magic == false)
        {
            // No tier acted, so the player just waits.
            f_scene.small_wait_for_player(pl);
        }

        // With monsters left, the act ends by resuming the turn. If no spell from the magic-attack
        // tier was cast, fightturn is called at once. Otherwise it is scheduled through the
        // scene's wait timer after 0.22 seconds minus 0.01 per fightspeedstep; step 5 gives 0.17
        // seconds.
        if (f_scene.calculator.active_monsters_and_their_ID.Count > 0)
        {
            //this is the final act
            if (last_action_was_something_else_than_attack == false)
            {
                f_scene.turncode.fightturn();
            }
            else
            {
                float brief_waiter = 0.22F - 0.01F * f_scene.fightspeedstep;
                // we simply have to jump out of the player's act here and run the first
                //commands of the player acts first (so that the effect of the glowing tile doesnt get merged into
                //the other player's actions):
                f_scene.waiting_on_timer = true;
                f_scene.waiting_timertrigger = Time.time + brief_waiter;
                f_scene.waiting_for_what = "fightturn";
                f_scene.waiting_for_actor_ID = -1;
            }
        }
        else 
        {
            //victory by epic fluke, really strange but maybe a petrification spell or shield tower has killed others
            //so that the removal of player actions has revealed that there are actually no monsters left!
            if (f_scene.fightoutcome.Equals("victory") == false)
            {
                // Victory is declared here only if no earlier step has already set the outcome to
                // victory.
                f_scene.fightoutcome = "victory";
                f_scene.declare_victory();
                return;
            }
        }

    }
}
