/*
 * Handles a click on one of the acting player's quick-action slots during a fight and sends it
 * down one of three paths by the slot's action type: spell, cooldown skill or daily skill. Each
 * path first checks and pays the cost. For spells that is mana and turn time; for skills it is
 * turn time plus a tracker update. The chosen effect then either runs at once and ends the turn
 * through turncode.fightturn, or opens target selection with show_playertargets and leaves the
 * turn open. When targeting stays open, the cost, level and id of the action are written to the
 * aborting_* members and playeraborting. Members such as pl_acting_on_qa, theqa_on_qa and
 * still_ok_on_qa carry the click's state beyond this call, and effects that may kill the last
 * enemy declare victory and return before the closing bookkeeping.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public partial class FightSceneManagement : ManagersThatResizeStuff {

/// <summary>
/// qac indexes the acting player's plquickactions. The player is not passed in but always taken
/// from playeracting. The method returns nothing; its results are changes to mana, timers,
/// trackers, active fightspells and UI state, plus a turncode.fightturn call for every action that
/// finishes immediately.
/// </summary>
public void act_on_quickactionclick(int qac) {

		// Local to the cooldown path only: any failure there sets it to false, and the end of that
		// path then calls abort_Btn_clicked.
		bool still_ok; 
        // Never reassigned, so it stays true; every "x == targetsquare_required" below is the same
        // test as x itself.
        bool targetsquare_required = true; 

		// Copied into a member rather than a local, so the acting player is still known after this
		// call returns while a target is being chosen.
		pl_acting_on_qa = playeracting;
		// The clicked quick action is kept in a member too; its actiontype picks the path, and its
		// actionname later becomes the target prompt text.
		theqa_on_qa = players[pl_acting_on_qa].plquickactions[qac];

        // actiontype is compared as an exact string; any value other than "spell", "cooldown" or
        // "daily" ends in the error log at the bottom of the method.
        if (theqa_on_qa.actiontype.Equals("spell"))
        {
            // For spells, skillspellnumber is the spell id and skillspelllevel the cast level;
            // both feed the cost lookup and the switch below.
            spellid_on_qa = theqa_on_qa.skillspellnumber;
            level_on_qa = theqa_on_qa.skillspelllevel;
            // The overclock level is read before any checks because it can raise the mana cost
            // used in the mana test.
            ol_on_qa = calculator.fscalculator.active_overclock_level(pl_acting_on_qa);
            // The base cost uses the undrunk level, since drunkenness lowers level_on_qa only
            // further down, after the cost is fixed.
            manacost_on_qa = spell_ref.manacost_by_level(spellid_on_qa, level_on_qa);
            // The single & evaluates both sides, so spells_data is indexed by spellid_on_qa even
            // when there is no overclock; the scaling applies only when an overclock is active and
            // the spell is flagged as a damage spell.
            if (ol_on_qa > 0 & spell_ref.spells_data[spellid_on_qa].is_this_a_damage_spell == targetsquare_required)
            {
                // Percentage scaling with integer division: a modifier of 150 on a cost of 25
                // gives 3750 / 100 = 37, the fraction dropped.
                manacost_on_qa = (overclock_manacost_modifier(ol_on_qa) * manacost_on_qa) / 100;
                Debug.Log("due to overclock, mana cost is " + manacost_on_qa + " and not " + spell_ref.manacost_by_level(spellid_on_qa, level_on_qa));

            }
            else if (ol_on_qa<0) { ol_on_qa = 0; }
            // Drunkenness only lowers the effective spell level here; it does not change the mana
            // cost already computed.
            int drunkeffect_on_qa = calculator.drunkenness_of_player(pl_acting_on_qa);
            if (drunkeffect_on_qa > 0)
            {
                // Level is divided by a percentage that grows by 1.5 per drunkenness point, capped
                // at the original level and floored at 1. Level 6 with drunkenness 10: 600 / (100
                // + 15) = 5. Level 1 always stays 1, because 100 / (100 + x) truncates to 0 and
                // Max lifts it back.
                level_on_qa = Mathf.Max(1, Mathf.Min(level_on_qa, (level_on_qa * 100) / (100 + (drunkeffect_on_qa * 3) / 2)));
            }
            // Both rejections here only show a message: no mana is taken, no timer is raised, and
            // the turn stays with the player.
            if (players[pl_acting_on_qa].plsp < manacost_on_qa)
            {
                show_message_short_retainer("Not enough mana to cast this spell.");
            }
            else if (calculator.fscalculator.is_there_magicblock_active_on_player(pl_acting_on_qa))
            {
                show_message_short_retainer("A powerful spell is currently blocking this player from using any magic.");
            }
            else
            {
            // Set only by failing cases inside the switch; when true, the code after the switch
            // gives back the mana and resets the timer.
            bool spellfizzled = false;
            // Mana is taken before the switch so every case, including ones that open targeting,
            // has already paid; a fizzle returns exactly this amount further down.
            players[pl_acting_on_qa].plsp = (players[pl_acting_on_qa].plsp - manacost_on_qa);//first part of aborting or fizzling mana loss decrease
            // The turn-time cost is charged here too, with the clamped overclock level, before any
            // case can fail.
            calculator.increase_playertimer_for_spelluse(pl_acting_on_qa, spellid_on_qa, ol_on_qa);
            // Each case takes one of two shapes. Targeting spells call set_abort_state and
            // show_playertargets and leave the turn open. Immediate spells call set_safety_state,
            // run the effect through QA_script and end the turn with turncode.fightturn.
            switch (spellid_on_qa)
            {
                // Cases 1 to 7 are identical friendly single-target spells, differing only in the
                // id stored for later resolution.
                case 1:
                    set_abort_state();
                    // The arguments pick the "help" mode with range 99 and the "any player" target
                    // kind; the same argument list recurs below for every friendly single-target
                    // spell.
                    show_playertargets(true, pl_acting_on_qa, "help", 99, "any player", false, true, true);
                    break;
                case 2:
                    set_abort_state();
                    show_playertargets(true, pl_acting_on_qa, "help", 99, "any player", false, true, true);
                    break;
                case 3:
                    set_abort_state();
                    show_playertargets(true, pl_acting_on_qa, "help", 99, "any player", false, true, true);
                    break;
                case 4:
                    set_abort_state();
                    show_playertargets(true, pl_acting_on_qa, "help", 99, "any player", false, true, true);
                    break;
                case 5:
                    set_abort_state();
                    show_playertargets(true, pl_acting_on_qa, "help", 99, "any player", false, true, true);
                    break;
                case 6:
                    set_abort_state();
                    show_playertargets(true, pl_acting_on_qa, "help", 99, "any player", false, true, true);
                    break;
                case 7:
                    set_abort_state();
                    show_playertargets(true, pl_acting_on_qa, "help", 99, "any player", false, true, true);
                    break;
                case 8:
                    set_abort_state();
                    // Area range grows by one tile per two levels with integer division: level 5
                    // gives 9 + 2 = 11, level 4 gives 11 too.
                    show_playertargets(true, pl_acting_on_qa, "areaimpact", 9 + (level_on_qa / 2), "tiles_in_range", false, true, false);

                    break;
                case 9:
                    // Poison dart range depends on the drunkenness-adjusted level, so a drunk
                    // caster may reach less far.
                    range_on_qa = calculator.what_is_range_of_poison_dart(level_on_qa);
                    // "< range + 1" means the nearest foe may be at most range_on_qa away: with
                    // range 3, a distance of 3 passes and 4 fails.
                    if (calculator.shortest_distance_to_any_monstersnexttoplayer(pl_acting_on_qa) < range_on_qa + 1)
                    {
                        set_abort_state();
                        show_playertargets(true, pl_acting_on_qa, "normal", range_on_qa, "foe", false, true, false);
                    }
                    else
                    {
                        // No target in range counts as a fizzle, so the mana and time charged
                        // above are handed back after the switch.
                        show_message_short_retainer("There is no target in range (which is " + range_on_qa + ").");
                        spellfizzled = true;
                    }
                    break;
                case 11:
                    set_abort_state();
                    // Range 99 with the "foe" kind lets the player choose any enemy on the field
                    // for these single-target damage spells.
                    show_playertargets(true, pl_acting_on_qa, "normal", 99, "foe", false, true, false);
                    break;
                case 12:
                    set_abort_state();
                    show_playertargets(true, pl_acting_on_qa, "normal", 99, "foe", false, true, false);
                    break;
                case 14:
                    // still_ok_on_qa is a class member, so every case that uses it sets it to true
                    // first to drop any value left from an earlier click.
                    still_ok_on_qa = true;
                    // The && means arenaMgr is consulted only in a MIN-based special arena;
                    // outside one, heal spells are never blocked here.
                    if (this_is_MIN_based_specialarena && arenaMgr.is_the_arenafight_without_heal_spells())
                    {
                        show_message_short_retainer("You cannot use heal spells in this challenge.");
                        still_ok_on_qa = false;
                    }
                    if (still_ok_on_qa)
                    {

                        set_abort_state();
                        show_playertargets(true, pl_acting_on_qa, "help", 99, "any player", false, true, true);
                    }
                    else {spellfizzled = true;}
                    break;
                case 15:
                    set_abort_state();
                    show_playertargets(true, pl_acting_on_qa, "normal", 99, "foe", false, true, false);
                    break;
                case 16:
                    set_abort_state();
                    show_playertargets(true, pl_acting_on_qa, "areaimpact", 9 + (level_on_qa / 2), "tiles_in_range", false, true, false);
                    break;
                case 17:
                    set_abort_state();
                    show_playertargets(true, pl_acting_on_qa, "help", 99, "any player", false, true, true);
                    break;
                case 19:
                    // Immediate spells clear abortbutton_showing themselves, so the abort
                    // bookkeeping after the switch is skipped and no aborting_* values are written
                    // for them.
                    set_safety_state(); abortbutton_showing = false;
                    // Ignite resolves entirely inside QA_script; the turn then passes at once.
                    QA_script.execute_ignite_spell(pl_acting_on_qa, level_on_qa);
                    turncode.fightturn();
                    break;
                case 20:
                    set_safety_state(); abortbutton_showing = false;
                    // Each resistance spell appends a fightspell built by QA_script to
                    // calculator.active_fightspells, then refreshes the fightspell display so the
                    // new buff shows at once.
                    calculator.active_fightspells.Add(QA_script.specify_fightspell_from_resfire_spell(pl_acting_on_qa,0, level_on_qa,true));
                    update_fightspelldisplay();
                    show_message_short_retainer(players[pl_acting_on_qa].playername + " boosts the fire resistance of the party!");
                    // Of the immediate spells in this switch, only these party buffs call
                    // record_spelluse_and_record_potential_gain from here.
                    calculator.record_spelluse_and_record_potential_gain(pl_acting_on_qa, spellid_on_qa);
                    Music_mgr.play_spell_sound("blessing");
                    turncode.fightturn();
                    break;
                case 21:
                    // Holy Smite is limited to one active effect per caster; a second cast while
                    // one is active fizzles and is refunded.
                    if (calculator.fscalculator.no_fightspell_with_this_spellid_already(pl_acting_on_qa, spellid_on_qa))
                    {
                        // Unlike most immediate cases, this one does not reset abortbutton_showing
                        // here and relies on the value it already holds.
                        set_safety_state();
                        QA_script.execute_holysmite_spell(pl_acting_on_qa, level_on_qa);
                        update_fightspelldisplay();
                        turncode.fightturn();
                    }
                    else
                    {
                        show_message_short_retainer("There is already a Holy Smite effect active for " + players[pl_acting_on_qa].playername + ".");
                        spellfizzled = true;
                    }
                        break;
                case 22:
                    // A fixed reach of 1, so the check below accepts only a foe at distance 0 or
                    // 1.
                    range_on_qa = 1;
                    if (calculator.shortest_distance_to_any_monstersnexttoplayer(pl_acting_on_qa) < range_on_qa + 1)
                    {
                        set_abort_state();
                        show_playertargets(true, pl_acting_on_qa, "normal", range_on_qa, "foe", false, true, false);
                    }
                    else
                    {
                        show_message_short_retainer("There is no target in range (which is " + range_on_qa + ").");
                        spellfizzled = true;
                    }
                    break;
                case 23:
                    set_safety_state(); abortbutton_showing = false;
                    // Same pattern as the fire resistance case, for the evil and lifedrain
                    // resistance fightspell.
                    calculator.active_fightspells.Add(QA_script.specify_fightspell_from_resevil_spell(pl_acting_on_qa,0, level_on_qa,true));
                    update_fightspelldisplay();
                    show_message_short_retainer(players[pl_acting_on_qa].playername + " boosts the evil and lifedrain resistance of the party!");
                    calculator.record_spelluse_and_record_potential_gain(pl_acting_on_qa, spellid_on_qa);

                    Music_mgr.play_spell_sound("blessing");
                    turncode.fightturn();
                    break;
                case 24:
                    set_abort_state();
                    show_playertargets(true, pl_acting_on_qa, "normal", 99, "foe", false, true, false);
                    break;
                case 25:
                    set_safety_state(); abortbutton_showing = false;
                    // Same pattern again, for the cold and frost effect resistance fightspell.
                    calculator.active_fightspells.Add(QA_script.specify_fightspell_from_rescold_spell(pl_acting_on_qa,0, level_on_qa,true));
                    update_fightspelldisplay();
                    show_message_short_retainer(players[pl_acting_on_qa].playername + " boosts the cold and frost effect resistance of the party!");
                    calculator.record_spelluse_and_record_potential_gain(pl_acting_on_qa, spellid_on_qa);
                    Music_mgr.play_spell_sound("blessing");
                    turncode.fightturn();
                    break;
                case 26:
                    set_abort_state();
                    show_playertargets(true, pl_acting_on_qa, "normal", 99, "foe", false, true, false);
                    break;
                case 29:
                    set_safety_state(); abortbutton_showing = false;
                    // Same pattern again, for the poison resistance fightspell.
                    calculator.active_fightspells.Add(QA_script.specify_fightspell_from_respoison_spell(pl_acting_on_qa,0, level_on_qa,true));
                    update_fightspelldisplay();
                    show_message_short_retainer(players[pl_acting_on_qa].playername + " boosts the poison resistance of the party!");
                    calculator.record_spelluse_and_record_potential_gain(pl_acting_on_qa, spellid_on_qa);
                    Music_mgr.play_spell_sound("blessing");
                    turncode.fightturn();
                    break;
                case 33:
                    set_safety_state(); abortbutton_showing = false;
                    // Same pattern again, for the magic resistance fightspell.
                    calculator.active_fightspells.Add(QA_script.specify_fightspell_from_resmagic_spell(pl_acting_on_qa,0, level_on_qa,true));
                    update_fightspelldisplay(); 
                    show_message_short_retainer(players[pl_acting_on_qa].playername + " boosts the magic resistance of the party!");
                    calculator.record_spelluse_and_record_potential_gain(pl_acting_on_qa, spellid_on_qa);

                    Music_mgr.play_spell_sound("blessing");
                    turncode.fightturn();
                    break;
                case 34:
                    set_safety_state(); abortbutton_showing = false;
                    // Magic rupture resolves entirely in QA_script with no targeting; the turn
                    // then passes.
                    QA_script.execute_magicrupture_spell(pl_acting_on_qa, level_on_qa);
                    turncode.fightturn();
                    break;
                case 35:
                    set_safety_state(); abortbutton_showing = false;
                    // Mass paralyse resolves entirely in QA_script with no targeting; the turn
                    // then passes.
                    QA_script.execute_massparalyse_spell(pl_acting_on_qa, level_on_qa);
                    turncode.fightturn();
                    break;
                case 38:
                    set_abort_state();
                    // An area spell with range 99, so its target tiles are not limited by level.
                    show_playertargets(true, pl_acting_on_qa, "areaimpact", 99, "tiles_in_range", false, true, false);
                    break;
                case 39:
                    set_abort_state();
                    // Reach grows by one and a half per level with integer division: level 5 gives
                    // 9 + 7 = 16, level 4 gives 9 + 6 = 15.
                    show_playertargets(true, pl_acting_on_qa, "normal", 9 + ((level_on_qa * 3) / 2), "foe", false, true, false);
                    break;
                case 40:
                    set_safety_state(); abortbutton_showing = false;
                    // Same resistance-buff pattern, for the lightning resistance fightspell.
                    calculator.active_fightspells.Add(QA_script.specify_fightspell_from_reselec_spell(pl_acting_on_qa,0, level_on_qa,true));
                    update_fightspelldisplay(); 
                    show_message_short_retainer(players[pl_acting_on_qa].playername + " boosts the lightning resistance of the party!");
                    calculator.record_spelluse_and_record_potential_gain(pl_acting_on_qa, spellid_on_qa);

                    Music_mgr.play_spell_sound("blessing");
                    turncode.fightturn();
                    break;
                case 42:
                    set_abort_state();
                    show_playertargets(true, pl_acting_on_qa, "normal", 99, "foe", false, true, false);
                    break;
                case 43:
                    set_safety_state(); abortbutton_showing = false;
                    // The tremor effect returns true when it caused a kill that the branch below
                    // treats as a win.
                    bool tremkill = QA_script.execute_tremor_spell(pl_acting_on_qa, level_on_qa);
                    if (!tremkill)
                    {
                        turncode.fightturn();
                    }
                    else {
                        // Returning here skips the fizzle check, the player display refresh and
                        // the abort bookkeeping after the switch, since the fight is over.
                        fightoutcome = "victory";
                        declare_victory();
                        return;
                    }
                    break;
                case 44:
                    // Summon spells share the arena rule that can forbid all summons in a
                    // challenge.
                    still_ok_on_qa = true;
                    if (this_is_MIN_based_specialarena && arenaMgr.is_the_arenafight_without_any_summons())
                    {
                        show_message_short_retainer("You cannot use summoning abilities in this challenge.");
                        still_ok_on_qa = false;
                    }
                    if (still_ok_on_qa)
                    {
                        set_safety_state();
                        abortbutton_showing = false;
                        // The golem is summoned without targeting; the turn passes right after.
                        QA_script.execute_summongolem_spell(pl_acting_on_qa, level_on_qa);
                        turncode.fightturn();
                     }
                     else {spellfizzled = true;}
                break;
                case 47:
                    still_ok_on_qa = true;
                    if (this_is_MIN_based_specialarena && arenaMgr.is_the_arenafight_without_heal_spells())
                    {
                        show_message_short_retainer("You cannot use heal spells in this challenge.");
                        still_ok_on_qa = false;
                    }
                    if (still_ok_on_qa)
                    {

                        set_safety_state();
                        abortbutton_showing = false;
                    // The healing aura applies without a target choice, so unlike case 49 it ends
                    // the turn at once.
                    QA_script.execute_healingaura_spell(pl_acting_on_qa, level_on_qa);
                
                    turncode.fightturn();
            	    }
                    else { spellfizzled = true; }
                break;
                case 49:
                    still_ok_on_qa = true;
                    if (this_is_MIN_based_specialarena && arenaMgr.is_the_arenafight_without_heal_spells())
                    {
                        show_message_short_retainer("You cannot use heal spells in this challenge.");
                        still_ok_on_qa = false;
                    }
                    if (still_ok_on_qa)
                    {

                        // This heal spell passes the arena check and then opens single-target
                        // selection among players.
                        set_abort_state();
                        show_playertargets(true, pl_acting_on_qa, "help", 99, "any player", false, true, true);
                    }
                    else { spellfizzled = true; }
                    break;
                case 51:
                    set_abort_state();
                    show_playertargets(true, pl_acting_on_qa, "normal",99, "foe", false, true, false);
                    break;
                case 52:
                    set_abort_state();
                    show_playertargets(true, pl_acting_on_qa, "normal", 99, "foe", false, true, false);
                    break;
                case 53:
                    set_safety_state(); abortbutton_showing = false;
                    // Time Shift adds two fightspells at once, a slow and a haste, built with -1
                    // as the second argument where the resistance buffs pass 0.
                    calculator.active_fightspells.Add(QA_script.specify_fightspell_from_slow_spell(pl_acting_on_qa, -1, level_on_qa, true));
                    calculator.active_fightspells.Add(QA_script.specify_fightspell_from_haste_spell(pl_acting_on_qa, -1, level_on_qa, true));
                    update_fightspelldisplay();
                    show_message_short_retainer(players[pl_acting_on_qa].playername + " casts TIME SHIFT!");
                    calculator.record_spelluse_and_record_potential_gain(pl_acting_on_qa, spellid_on_qa);
                    Music_mgr.play_spell_sound("blessing");
                    turncode.fightturn();
                    break;
                case 57:
                    set_safety_state(); abortbutton_showing = false;
                    // Dispel runs straight away through QA_script; the turn passes.
                    QA_script.execute_dispel_spell(pl_acting_on_qa, level_on_qa);
                    turncode.fightturn();
                    break;
                case 58:
                    set_abort_state();
                    show_playertargets(true, pl_acting_on_qa, "normal", 99, "foe", false, true, false);
                    break;
                case 61:
                    set_abort_state();
                    show_playertargets(true, pl_acting_on_qa, "normal", 99, "foe", false, true, false);
                    break;
                case 62:
                    // Same summon restriction as case 44, reset before use for the same reason.
                    still_ok_on_qa = true;
                    if (this_is_MIN_based_specialarena && arenaMgr.is_the_arenafight_without_any_summons())
                    {
                        show_message_short_retainer("You cannot use summoning abilities in this challenge.");
                        still_ok_on_qa = false;
                    }
                    if (still_ok_on_qa)
                    {
                    set_safety_state();
                    abortbutton_showing = false;
                    // The demon is summoned without targeting; the turn passes right after.
                    QA_script.execute_summondemon_spell(pl_acting_on_qa, level_on_qa);
                    turncode.fightturn();
                        }
                        else { spellfizzled = true; }
                        break;
                case 66:
                    set_abort_state();
                    // Same level-based area range as cases 8 and 16: level 6 gives 9 + 3 = 12
                    // tiles.
                    show_playertargets(true, pl_acting_on_qa, "areaimpact", 9 + (level_on_qa / 2), "tiles_in_range", false, true, false);
                    break;
		default:
                    // An unlisted spell id only logs; spellfizzled stays false, so no refund
                    // follows.
                    UnityEngine.Debug.LogError("spell " + theqa_on_qa.skillspellnumber + " not expected in quickaction click");
		break;
    }

			
    // The fizzle path reverses both parts of the cost taken before the switch.
    if (spellfizzled)
      {
        // The timer is set to zero outright rather than reduced by the amount added at the start.
        calculator.fight_playerdata[pl_acting_on_qa].playertimer = (0);//second part of aborting or fizzling timecost decrease
        // Logs only; the amount returned below is the overclock-scaled cost either way, since
        // manacost_on_qa already holds it.
        if (ol_on_qa > 0 & spell_ref.spells_data[spellid_on_qa].is_this_a_damage_spell == targetsquare_required)
        {
            Debug.Log("due to overclock, mana cost is " + manacost_on_qa);
        }
          // Adds back exactly the manacost_on_qa removed before the switch, so after a fizzle the
          // player's mana is what it was before the click.
          players[pl_acting_on_qa].plsp = (players[pl_acting_on_qa].plsp + manacost_on_qa);
	  }
      // The display refresh runs after any deduction or refund, so it shows the final mana for
      // every outcome except a victory return.
      update_playerdisplay(pl_acting_on_qa);
      // Set only when a targeting case is still waiting for the player to pick a target; immediate
      // spells have cleared it.
      if (this.abortbutton_showing)
		{
			// Leaves only the abort control and clickable targets, then labels the prompt with the
			// quick action's own name.
			hide_all_but_AbortBtn_and_clickabletargets();
			ChooseTargetTypeText.GetComponent<Text>().text = "" + theqa_on_qa.actionname;
            // Same overclock test as when the cost was computed, so the stored abort values match
            // what was actually charged.
            if (ol_on_qa > 0 & spell_ref.spells_data[spellid_on_qa].is_this_a_damage_spell == targetsquare_required)
            {
                aborting_manacost = manacost_on_qa;
                // The time cost is scaled by a percentage in the same way as the mana: a modifier
                // of 120 on a time cost of 50 gives 6000 / 100 = 60.
                aborting_timecost = (overclock_timing_modifier(ol_on_qa)*calculator.what_is_spell_timecost(pl_acting_on_qa, spellid_on_qa))/100;
                Debug.Log("manacost for abort set to " + aborting_manacost + " due to overclock");
            }
            else
            {
                // Without overclock, both values are the plain costs; aborting_manacost is set the
                // same way in both branches.
                aborting_manacost = manacost_on_qa;
                aborting_timecost = calculator.what_is_spell_timecost(pl_acting_on_qa, spellid_on_qa);
            }
			// The pending spell's owner, type, level and id are stored together; the level here is
			// the drunkenness-adjusted one.
			playeraborting = pl_acting_on_qa;
			aborting_type = "spell"; aborting_level = level_on_qa; aborting_skillspellnumber = spellid_on_qa;
            }
            }
	}
                else if (theqa_on_qa.actiontype.Equals("cooldown"))
		{
            // Starts true and is set to false by any failing case; a false value sends the path
            // into abort_Btn_clicked at the end.
            still_ok = true;
            skillid_on_qa = theqa_on_qa.skillspellnumber;
			// For cooldown skills a tracker value below 1 means the skill is ready; at 1 or more
			// the click does nothing at all and shows no message.
			if(players[pl_acting_on_qa].what_is_tracker(skillid_on_qa) <  1)
			{ 
                // The turn time and the recharge record are charged before the switch, so every
                // case, including ones that fail, has already paid.
                calculator.increase_playertimer_for_skilluse(pl_acting_on_qa, skillid_on_qa);
				calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl_acting_on_qa,skillid_on_qa);
                // Non-targeting is the default state; cases that need a target override it with
                // set_abort_state.
                set_safety_state(); abortbutton_showing = false;
                // The skill level is the highest allowed at the player's current proficiency in
                // that skill, not a stored level.
                level_on_qa = skill_ref.max_skilllevel_at_prof(skillid_on_qa, players[pl_acting_on_qa].what_is_skill_prof(skillid_on_qa, true));
                switch (skillid_on_qa)
				{
					// set_abort_state comes before the equipment and distance checks, so a failure
					// leaves the same state as targeting that the player backs out of.
					case 26: //shield bash
                    {
						set_abort_state();
                        // This header text is replaced by the quick action's name after the switch
                        // whenever abortbutton_showing is still set.
                        ChooseTargetTypeText.GetComponent<Text>().text = "SHIELD BASH";
						if(players[pl_acting_on_qa].can_I_shield_bash (true, false))
						{
							// The nearest foe must be exactly one tile away; a distance of 0 or 2
							// gives the "no target" message.
							if(calculator.shortest_distance_to_any_monstersnexttoplayer(pl_acting_on_qa) == 1)
							{
								show_playertargets(true, pl_acting_on_qa, "normal", 1, "shield bash", false, true,false);
							}
							else 
							{
                                show_message_short_retainer("There is no target in close range.");
                                still_ok = false;
							}
						}
						else 
						{
                            show_message_short_retainer("You are not equipped to do a shield bash.");
                            still_ok = false;
						}
					}
					break;
					case 27: //shoulder bash
					{
						set_abort_state();
                        ChooseTargetTypeText.GetComponent<Text>().text = "SHOULDER BASH";
						// Shoulder bash needs no shield, only a foe at exactly distance 1.
						if(calculator.shortest_distance_to_any_monstersnexttoplayer(pl_acting_on_qa) == 1)
						{
                            show_playertargets(true, pl_acting_on_qa, "normal", 1, "shoulder bash", false, true,false);
						}
						else 
						{
                            show_message_short_retainer("There is no target in close range.");
                            still_ok = false;
						}
					}
					break;
					case 31:
					{
						// Targets any foe in range 99.
						set_abort_state();show_playertargets(true, pl_acting_on_qa, "normal",  99, "foe", false, true,false);
					}
					break;
					case 33: 
					{

						// Tank stance applies at once; the fightspell display is refreshed so the
						// stance shows before the turn passes.
						QA_script.execute_tank_stance_skill(pl_acting_on_qa, level_on_qa, false);
                        update_fightspelldisplay();
                        turncode.fightturn();
					}
					break; //tank stance
					case 75: 
					{
                        // Bard skills use an effective bard power for the given skill id and cap,
                        // divided by ten with integer division: a returned 173 becomes 17.
                        int bardpower = (what_is_effective_bardpower_prof_incl_drunkness(pl_acting_on_qa, 75, 240) / 10);
                        QA_script.execute_healthreveal_skill(pl_acting_on_qa, bardpower, false);
                        update_fightspelldisplay();
						// Song of revealing also refreshes every monster HP bar, since it changes
						// what those bars show.
						calculator.update_all_monsterhpbars();
                        turncode.fightturn();
					}
					break; //song of revealing
					case 76: 
					{
						// "< 2" accepts only an adjacent enemy at distance 0 or 1.
						if(calculator.shortest_distance_to_any_monstersnexttoplayer(pl_acting_on_qa) < 2)
						{
						set_abort_state();
						// The song is aimed at a single adjacent foe through the "bad note" target
						// kind.
						show_playertargets(true, pl_acting_on_qa, "normal",  1, "bad note", true, true,false);
						}else {set_abort_state();show_message_short_retainer("You have no adjacent enemy."); still_ok = false;}
					}
                    break;//song of misplaced notes
                    case 77:
					{
                        int bardpower = (what_is_effective_bardpower_prof_incl_drunkness(pl_acting_on_qa, 77, 240) /10);
                        QA_script.execute_shakeitoff_skill(pl_acting_on_qa, bardpower, false);
                        update_fightspelldisplay();
                        turncode.fightturn();
                    }
					break; //song of shaking off
					case 78: 
					{
                        still_ok_on_qa = true;
                        // bardpower is computed before the arena check and simply goes unused if
                        // summons are forbidden.
                        int bardpower = (what_is_effective_bardpower_prof_incl_drunkness(pl_acting_on_qa, 78, 240) / 10);
                        if (this_is_MIN_based_specialarena && arenaMgr.is_the_arenafight_without_any_summons())
                        {
                            show_message_short_retainer("You cannot use summoning abilities in this challenge.");
                            still_ok_on_qa = false;
                        }
                        if (still_ok_on_qa)
                        {
                            QA_script.execute_summonrats_skill(pl_acting_on_qa, bardpower, false);
                            turncode.fightturn();
                        }
                        else { set_abort_state(); still_ok = false; }
                    }
					break;//song of rats
					case 79: 
					{
                        // This song uses a cap of 100 where most songs here use 160, 200 or 240.
                        int bardpower = (what_is_effective_bardpower_prof_incl_drunkness(pl_acting_on_qa, 79, 100) / 10);
                        QA_script.execute_drunk_skill(pl_acting_on_qa, bardpower, level_on_qa, false);
                        update_fightspelldisplay();
                        turncode.fightturn();
                    }
					break; //song of getting drunk
					case 82: 
					{
                        int bardpower = (what_is_effective_bardpower_prof_incl_drunkness(pl_acting_on_qa, 82, 240) / 10);
                        // Songs from here on need a filled insignia slot, checked through the
                        // equipment tracker string "filled".
                        if (players[pl_acting_on_qa].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.insignia].Equals("filled"))
                        {
                            // The insignia item's ID is passed to the song, so the equipped
                            // insignia is part of how the effect resolves.
                            QA_script.execute_cascade_skill(pl_acting_on_qa, bardpower, false, players[pl_acting_on_qa].playerequipment[(int)Gamedata.Equipslots_Enum.insignia].item_ID);
                        }
                        else { Debug.LogError("with no item in insigniaslot, bard should not sing!"); }
                        update_fightspelldisplay();
                        turncode.fightturn();
                    }
					break;
					case 83: 
					{
                        int bardpower = (what_is_effective_bardpower_prof_incl_drunkness(pl_acting_on_qa, 83, 160) / 10);
                        if (players[pl_acting_on_qa].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.insignia].Equals("filled"))
                        {
                            QA_script.execute_valor_skill(pl_acting_on_qa, bardpower, false, players[pl_acting_on_qa].playerequipment[(int)Gamedata.Equipslots_Enum.insignia].item_ID);
                        }
                        else { Debug.LogError("with no item in insigniaslot, bard should not sing!"); }
                        update_fightspelldisplay();
                        turncode.fightturn();
                    }
					break; //song of valor
					case 84: 
					{
                        int bardpower = (what_is_effective_bardpower_prof_incl_drunkness(pl_acting_on_qa, 84, 160) / 10);
                        if (players[pl_acting_on_qa].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.insignia].Equals("filled"))
                        {
                            QA_script.execute_prayer_song(pl_acting_on_qa, bardpower, false, players[pl_acting_on_qa].playerequipment[(int)Gamedata.Equipslots_Enum.insignia].item_ID);
                        }
                        else { Debug.LogError("with no item in insigniaslot, bard should not sing!"); }
                        update_fightspelldisplay();
                        turncode.fightturn();
                    }
					break; //song of prayer
					case 85: 
					{
                        int bardpower = (what_is_effective_bardpower_prof_incl_drunkness(pl_acting_on_qa, 85, 200) / 10);
                        if (players[pl_acting_on_qa].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.insignia].Equals("filled"))
                        {
                            QA_script.execute_sleep_song(pl_acting_on_qa, bardpower, false, players[pl_acting_on_qa].playerequipment[(int)Gamedata.Equipslots_Enum.insignia].item_ID);
                        }
                        else { Debug.LogError("with no item in insigniaslot, bard should not sing!"); }
                        update_fightspelldisplay();
                        turncode.fightturn();
                    }
					break; //song of the sandman
					case 86: 
					{
                        still_ok_on_qa = true;
                        int bardpower = (what_is_effective_bardpower_prof_incl_drunkness(pl_acting_on_qa, 86, 240) / 10);
                        if (this_is_MIN_based_specialarena && arenaMgr.is_the_arenafight_without_any_summons())
                        {
                            show_message_short_retainer("You cannot use summoning abilities in this challenge.");
                            still_ok_on_qa = false;
                        }
                        if (still_ok_on_qa)
                        {
                            if (players[pl_acting_on_qa].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.insignia].Equals("filled"))
                            {
                                QA_script.execute_summonsnakes_skill(pl_acting_on_qa, bardpower, false, players[pl_acting_on_qa].playerequipment[(int)Gamedata.Equipslots_Enum.insignia].item_ID);
                            }
                            else { Debug.LogError("with no item in insigniaslot, bard should not sing!"); }
                            turncode.fightturn();
                        }
                        else { set_abort_state();  still_ok = false; }
                    }
					break; //song of serpents
					case 87:
					{
						// Uses a one-dimensional distance, not the usual shortest distance, to
						// decide whether an enemy counts as adjacent.
						if(calculator.shortest_one_dimensional_distance_to_any_monstersnexttoplayer(pl_acting_on_qa) <  2)
						{
                            bool kill_occurred = false;
                            int bardpower = (what_is_effective_bardpower_prof_incl_drunkness(pl_acting_on_qa, 87, 240) / 10);
                            if (players[pl_acting_on_qa].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.insignia].Equals("filled"))
                            {
                                // kill_occurred stays false when the insignia slot is empty, so
                                // the turn passes normally in that case.
                                kill_occurred = QA_script.execute_thunderclap_song(pl_acting_on_qa, bardpower, false, players[pl_acting_on_qa].playerequipment[(int)Gamedata.Equipslots_Enum.insignia].item_ID);
                            }
                            else { Debug.LogError("with no item in insigniaslot, bard should not sing!"); }
                            if (!kill_occurred)
                            {
                                turncode.fightturn();
                            }
                            else
                            {
                                // Ends the fight at once; the skill abort and still_ok checks
                                // below are skipped by the return.
                                fightoutcome = "victory";
                                declare_victory();
                                return;
						    }
                        }
						else {set_abort_state();show_message_short_retainer("There is no enemy adjacent to you."); still_ok = false;}
                    }
					break; 
					case 88: 
					{
                        still_ok_on_qa = true;
                        int bardpower = (what_is_effective_bardpower_prof_incl_drunkness(pl_acting_on_qa, 88, 240) / 10);
                        if (this_is_MIN_based_specialarena && arenaMgr.is_the_arenafight_without_any_summons())
                        {
                            show_message_short_retainer("You cannot use summoning abilities in this challenge.");
                            still_ok_on_qa = false;
                        }
                        if (still_ok_on_qa)
                        {
                            if (players[pl_acting_on_qa].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.insignia].Equals("filled"))
                            {
                                QA_script.execute_summonorcs_skill(pl_acting_on_qa, bardpower, false, players[pl_acting_on_qa].playerequipment[(int)Gamedata.Equipslots_Enum.insignia].item_ID);
                            }
                            else { Debug.LogError("with no item in insigniaslot, bard should not sing!"); }
                            turncode.fightturn();
                        }
                        else { set_abort_state(); still_ok = false; }
                    }
					break; //song of orcs
					case 89: 
					{
                        still_ok_on_qa = true;
                        int bardpower = (what_is_effective_bardpower_prof_incl_drunkness(pl_acting_on_qa, 89, 240) / 10);
                        if (this_is_MIN_based_specialarena && arenaMgr.is_the_arenafight_without_any_summons())
                        {
                            show_message_short_retainer("You cannot use summoning abilities in this challenge.");
                            still_ok_on_qa = false;
                        }
                        if (still_ok_on_qa)
                        {

                            if (players[pl_acting_on_qa].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.insignia].Equals("filled"))
                            {
                                QA_script.execute_bardundead_skill(pl_acting_on_qa, bardpower, false, players[pl_acting_on_qa].playerequipment[(int)Gamedata.Equipslots_Enum.insignia].item_ID);
                            }
                            else { Debug.LogError("with no item in insigniaslot, bard should not sing!"); }
                            turncode.fightturn();
                        }
                        else { set_abort_state();  still_ok = false; }
                    }
					break; //song of lost souls
					case 90: 
					{
                        int bardpower = (what_is_effective_bardpower_prof_incl_drunkness(pl_acting_on_qa, 90, 160) / 10);
                        if (players[pl_acting_on_qa].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.insignia].Equals("filled"))
                        {
                            QA_script.execute_blizzard_song(pl_acting_on_qa, bardpower, false, players[pl_acting_on_qa].playerequipment[(int)Gamedata.Equipslots_Enum.insignia].item_ID);
                        }
                        else { Debug.LogError("with no item in insigniaslot, bard should not sing!"); }
                        update_fightspelldisplay();
                        turncode.fightturn();
                    }
					break; 
					case 91: 
					{
                        int bardpower = (what_is_effective_bardpower_prof_incl_drunkness(pl_acting_on_qa, 91, 160) / 10);
                        if (players[pl_acting_on_qa].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.insignia].Equals("filled"))
                        {
                            QA_script.execute_hpregen_song(pl_acting_on_qa, bardpower, false, players[pl_acting_on_qa].playerequipment[(int)Gamedata.Equipslots_Enum.insignia].item_ID);
                        }
                        else { Debug.LogError("with no item in insigniaslot, bard should not sing!"); }
                        update_fightspelldisplay();
                        turncode.fightturn();
                    }
					break; //song of life
					case 92: 
					{
                        still_ok_on_qa = true;
                        int bardpower = (what_is_effective_bardpower_prof_incl_drunkness(pl_acting_on_qa, 92, 240) / 10);
                        if (this_is_MIN_based_specialarena && arenaMgr.is_the_arenafight_without_any_summons())
                        {
                            show_message_short_retainer("You cannot use summoning abilities in this challenge.");
                            still_ok_on_qa = false;
                        }
                        if (still_ok_on_qa)
                        {
                            if (players[pl_acting_on_qa].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.insignia].Equals("filled"))
                            {
                                QA_script.execute_furniture_skill(pl_acting_on_qa, bardpower, false, players[pl_acting_on_qa].playerequipment[(int)Gamedata.Equipslots_Enum.insignia].item_ID);
                            }
                            else { Debug.LogError("with no item in insigniaslot, bard should not sing!"); }
                            turncode.fightturn();

                        }
                        else { set_abort_state();  still_ok = false; }
                    }
					break; //song of animation
					case 93: 
					{
                        int bardpower = (what_is_effective_bardpower_prof_incl_drunkness(pl_acting_on_qa, 93, 200) / 10);
                        if (players[pl_acting_on_qa].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.insignia].Equals("filled"))
                        {
                            QA_script.execute_disruption_song(pl_acting_on_qa, bardpower, false, players[pl_acting_on_qa].playerequipment[(int)Gamedata.Equipslots_Enum.insignia].item_ID);
                        }
                        else { Debug.LogError("with no item in insigniaslot, bard should not sing!"); }
                        update_fightspelldisplay();
                        turncode.fightturn();
                    }
					break; 
					case 94: 
					{
                        int bardpower = (what_is_effective_bardpower_prof_incl_drunkness(pl_acting_on_qa, 94, 240) / 10);
                        if (players[pl_acting_on_qa].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.insignia].Equals("filled"))
                        {
                            QA_script.execute_fortune_song(pl_acting_on_qa, bardpower, false, players[pl_acting_on_qa].playerequipment[(int)Gamedata.Equipslots_Enum.insignia].item_ID);
                        }
                        else { Debug.LogError("with no item in insigniaslot, bard should not sing!"); }
                        update_fightspelldisplay();
                        turncode.fightturn();
                    }
					break; 
					case 95: 
					{
                        int bardpower = (what_is_effective_bardpower_prof_incl_drunkness(pl_acting_on_qa, 95, 240) / 10);
                        if (players[pl_acting_on_qa].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.insignia].Equals("filled"))
                        {
                            QA_script.execute_shield_song(pl_acting_on_qa, bardpower, false, players[pl_acting_on_qa].playerequipment[(int)Gamedata.Equipslots_Enum.insignia].item_ID);
                        }
                        else { Debug.LogError("with no item in insigniaslot, bard should not sing!"); }
                        update_fightspelldisplay();
                        turncode.fightturn();
                    }
					break; 
					case 96: 
					{
                        int bardpower = (what_is_effective_bardpower_prof_incl_drunkness(pl_acting_on_qa, 96, 160) / 10);
                        if (players[pl_acting_on_qa].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.insignia].Equals("filled"))
                        {
                            QA_script.execute_plea_song(pl_acting_on_qa,bardpower, false, players[pl_acting_on_qa].playerequipment[(int)Gamedata.Equipslots_Enum.insignia].item_ID);
                        }
                        else { Debug.LogError("with no item in insigniaslot, bard should not sing!");}
                        update_fightspelldisplay();
                        turncode.fightturn();
                    }
					break; 
					case 97: 
					{
						// "< 3" accepts enemies at distance 2 or less, matching the reach of 2
						// passed to the targeting call.
						if(calculator.shortest_distance_to_any_monstersnexttoplayer(pl_acting_on_qa) <  3)
						{
							set_abort_state();
							show_playertargets(true, pl_acting_on_qa, "normal", 2,  "hypnosis", true, true,false);
						}
						else 
						{
							set_abort_state();
                            show_message_short_retainer("You have no enemy in range 2.");
                            still_ok = false;
						}
					}
                    break;//song of hypnosis
					case 20: {
                            // Harden up applies at once with the proficiency-based level.
                            QA_script.execute_harden_up_skill(pl_acting_on_qa, level_on_qa, false);
                            update_fightspelldisplay();
                            turncode.fightturn();
                        
                    }
					break;
					case 22: //sprint
					{
						// Sprint uses teleport-style targeting with reach 1 and the "shadow"
						// target kind.
						set_abort_state();
                        ChooseTargetTypeText.GetComponent<Text>().text = "SPRINT DIRECTION";
						show_playertargets(true, pl_acting_on_qa, "teleport", 1,"shadow" , true, true,false); 
					}
					break;
                    case (16):
                        {

                            // Taunt is checked against fightspells on all monsters, not per
                            // player, so only one Taunt can be active across the whole fight.
                            if (calculator.fscalculator.no_allmon_fightspell_with_this_skillid_already(skillid_on_qa))
                            {
                                QA_script.execute_taunt_skill(pl_acting_on_qa, level_on_qa, false);
                                update_fightspelldisplay();
                                turncode.fightturn();

                            }
                            else
                            {
                                set_abort_state();
                                show_message_short_retainer("There is already an active Taunt effect.");
                                still_ok = false;
                            }
                        }
                        break;//taunt
                    case 67://minor undead
                        // Same summon restriction pattern as the spell cases, reset before use.
                        still_ok_on_qa = true;
                        if (this_is_MIN_based_specialarena && arenaMgr.is_the_arenafight_without_any_summons())
                        {
                            show_message_short_retainer("You cannot use summoning abilities in this challenge.");
                            still_ok_on_qa = false;
                        }
                        if (still_ok_on_qa)
                        {
                            QA_script.execute_minor_undead_skill(pl_acting_on_qa, level_on_qa, false);
                            turncode.fightturn();
                        }
                        else { set_abort_state();  still_ok = false; }
                        break;
                    case 69://merciless methane
                        {
                            // The methane skill reports a kill, but victory is declared only when
                            // no active monsters remain as well.
                            bool methanekill = QA_script.execute_merciless_methane_skill(pl_acting_on_qa, level_on_qa, false);
                            if (methanekill && calculator.active_monsters_and_their_ID.Count == 0)
                            {
                                fightoutcome = "victory";
                                declare_victory();
                                return;
                            }
                            // A kill that leaves monsters standing still ends the turn like a
                            // normal use.
                            turncode.fightturn();
                        }
                        break;
                    case 36:
                        // The swap check returns a string, and only "yes" allows the swap.
                        if (players[pl_acting_on_qa].can_I_execute_weapon_swap().Equals("yes"))
                        {
                            QA_script.execute_weaponswap_skill(pl_acting_on_qa, level_on_qa, false);
                            update_fightspelldisplay();
                            turncode.fightturn();
                        }
                        else
                        {
                            set_abort_state();
                            still_ok = false;
                            // The reason shown is the first that matches, in this order: empty
                            // main hand, empty offhand, shield in offhand, offhand-class item,
                            // then a generic message.
                            if (!players[pl_acting_on_qa].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main].Equals("filled"))
                            {
                                show_message_short_retainer("You cannot swap weapons, you are unarmed.");
                            }
                            else if (!players[pl_acting_on_qa].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.off].Equals("filled"))
                            {
                                show_message_short_retainer("You cannot swap weapons, you have no second weapon readied in your offhand slot.");
                            }
                            else if (players[pl_acting_on_qa].playerequipment[(int)Gamedata.Equipslots_Enum.off].item_class.Equals("shield"))
                            {
                                show_message_short_retainer("You cannot swap weapons, you have a shield readied in your offhand slot.");
                            }
                            else if (players[pl_acting_on_qa].playerequipment[(int)Gamedata.Equipslots_Enum.off].item_class.Equals("offhand"))
                            {
                                show_message_short_retainer("You cannot swap weapons, you have an offhand item readied in your offhand slot.");
                            }
                            else
                            {
                                show_message_short_retainer("You cannot swap your current weapon.");
                            }
                        }
                        break;
                    case 44://special arrow attack
                        // Without any ranged weapon the skill fails at once.
                        if (!players[pl_acting_on_qa].do_I_carry_ranged_weapon())
                        {
                            set_abort_state();
                            show_message_short_retainer("You are not using a bow or sling, which is required for this skill to work.");
                            still_ok = false;
                        }
                        else if (players[pl_acting_on_qa].do_I_carry_ranged_weapon() == targetsquare_required & players[pl_acting_on_qa].do_I_carry_a_real_bow() == targetsquare_required)
                        {
                            // The area reach is two less than the player's attack range: an attack
                            // range of 8 gives 6.
                            set_abort_state(); show_playertargets(true, pl_acting_on_qa, "areaimpact", (players[pl_acting_on_qa].plattackrange - 2), "tiles_in_range", false, true, false);
                        }
                        else
                        {
                            set_abort_state();
                            show_message_short_retainer("You are not using a bow or sling, which is required for this skill to work. No boomerangs or crossbows.");
                            still_ok = false;
                        }
                        break;
                    case 49://point blank
                        // Needs both a ranged weapon and an enemy at distance 0 or 1; either one
                        // missing gives the same combined message.
                        if (players[pl_acting_on_qa].do_I_carry_ranged_weapon() == targetsquare_required & calculator.shortest_distance_to_any_monstersnexttoplayer(pl_acting_on_qa) < 2)
                        {
                            set_abort_state(); show_playertargets(true, pl_acting_on_qa, "normal", 1, "point blank", true, true, false);
                        }
                        else
                        {
                            set_abort_state();
                            show_message_short_retainer("You have no ranged weapon and adjacent enemy.");
                            still_ok = false;
                        }
                        break;
                    case (55):
                        // Opens friendly single-target selection using the "friend" kind instead
                        // of "any player".
                        set_abort_state(); show_playertargets(true, pl_acting_on_qa, "help", 99, "friend", false, true, true);
                        break;
                    default:
						// An unlisted skill id only logs; still_ok stays true, so
						// abort_Btn_clicked is not called.
						UnityEngine.Debug.LogError("skill " + theqa_on_qa.skillspellnumber+ " not expected in quickaction click");
						break;
				}
                // Runs before the still_ok check below, so abort_Btn_clicked sees this skill's
                // aborting_* values rather than ones left over from an earlier action.
                if (abortbutton_showing)
                {
                    hide_all_but_AbortBtn_and_clickabletargets();
                    ChooseTargetTypeText.GetComponent<Text>().text = "" + theqa_on_qa.actionname;
                    // Skills cost no mana, so only the skill's time cost is stored for a possible
                    // abort.
                    aborting_manacost = 0;
                    aborting_timecost = calculator.what_is_skill_timecost(pl_acting_on_qa, skillid_on_qa);
                    playeraborting = pl_acting_on_qa;
                    aborting_type = "cooldown"; aborting_level = level_on_qa; aborting_skillspellnumber = skillid_on_qa;
                }
                // Any failing case ends here, handing the state just written to the abort handler
                // in place of a player click on the abort control.
                if (!still_ok)
                    
                {
                    abort_Btn_clicked();                    
                }

			}
		}
                else if (theqa_on_qa.actiontype.Equals("daily"))
		{
            // For daily skills skillspellnumber is the skill id; the tracker below counts charges
            // instead of cooldown.
            skillid_on_qa = theqa_on_qa.skillspellnumber;
			// Local failure flag for this path, used the same way still_ok is in the cooldown
			// path.
			bool fizzled = false;
            // Non-targeting is set before the charge test, so even a click with no charges left
            // starts from this state.
            set_safety_state(); abortbutton_showing = false;
			// Here a tracker value above 0 means charges remain, the opposite of the cooldown
			// test; a value of 0 or less goes to the else at the end.
			if(players[pl_acting_on_qa].what_is_tracker(skillid_on_qa) > 0)
			{
                // Time is charged and one charge is spent before the switch, so failing cases
                // below have already used both.
                calculator.increase_playertimer_for_skilluse(pl_acting_on_qa, skillid_on_qa);
				players[pl_acting_on_qa].add_to_tracker(skillid_on_qa,-1);
                // The level comes from the player's current proficiency, as in the cooldown path,
                // but is held in a local named dailylevel.
                int dailylevel = skill_ref.max_skilllevel_at_prof(skillid_on_qa, players[pl_acting_on_qa].what_is_skill_prof(skillid_on_qa, true));
                switch (skillid_on_qa)
				{
					case 12: //rage
					{
                        // Rage may not stack: a second use while one is active fails and calls the
                        // abort handler.
                        if (calculator.fscalculator.no_fightspell_with_this_skillid_already(pl_acting_on_qa, skillid_on_qa, false))
                        {
                            QA_script.execute_rage_skill(pl_acting_on_qa, dailylevel, false);
                            update_fightspelldisplay();
                            turncode.fightturn();
                        }
                        else {
                            set_abort_state();
                            show_message_short_retainer("There is already a Rage effect active.");
                            fizzled = true;
                        }
					}
					break; 
					case 13: //determination
					{
                        // set_abort_state comes first, so every failure below ends in the same
                        // state as a cancelled targeting.
                        set_abort_state();
                        ChooseTargetTypeText.GetComponent<Text>().text = "DETERMINED ATTACK";
                        if (calculator.fscalculator.no_fightspell_with_this_skillid_already(pl_acting_on_qa, skillid_on_qa, false))
                        {
                            // Even with no existing boost, Determination fails when
                            // anyone_attackable reports no target.
                            if (anyone_attackable())
                            {
                                QA_script.execute_determination_skill(pl_acting_on_qa, dailylevel, false);
                                update_fightspelldisplay();
                                turncode.fightturn();
                            }
                            else
                            {
                                show_message_short_retainer("There is no target to use a Determination boost on.");
                                fizzled = true;
                            }
                        }
                        else
                        {
                            show_message_short_retainer("There is already a Determination boost active.");
                            fizzled = true;
                        }
					}
					break; 
					case 14:
					{
						set_abort_state();
						// Teleport reach is the level plus 4: level 3 gives 7 tiles.
						show_playertargets(true, pl_acting_on_qa, "teleport", dailylevel + 4, "shadow", true, true, false);
					}
					break;
					case 17: //divine favour
					{
						QA_script.execute_divine_favour_skill(pl_acting_on_qa, dailylevel, false);
						update_fightspelldisplay();
						turncode.fightturn();
					}
					break;
					case 18: //exorcise
					{
						set_abort_state();
						// Exorcise reach grows by one per three levels with integer division:
						// level 7 gives 2 + 2 = 4.
						show_playertargets(true, pl_acting_on_qa, "normal", 2 + dailylevel / 3, "exorcise", true, true, false);
					}
					break;
					case 19: //repulsion
					{
						// Repulsion needs an enemy at distance 0 or 1.
						if (calculator.shortest_distance_to_any_monstersnexttoplayer(pl_acting_on_qa) < 2)
						{
							bool repulsionkill = QA_script.execute_repulsion_skill(pl_acting_on_qa, dailylevel, false);
							update_fightspelldisplay();
							if (!repulsionkill)
							{
								turncode.fightturn();
							}
							else
							{
								// A kill counted by repulsion ends the fight, returning before the
								// fizzle and abort bookkeeping below.
								fightoutcome = "victory";
								declare_victory();
								return;
							}
						}
						else
						{
							set_abort_state();
							show_message_short_retainer("There is no enemy adjacent to you.");
							fizzled = true;
						}
					}
					break;
					case 21: //dark channeling
					{
						still_ok_on_qa = true;
						// In arenas that forbid player mana, dark channeling fails before the mana
						// check.
						if (this_is_MIN_based_specialarena && arenaMgr.is_the_arenafight_without_players_mana())
						{
							set_abort_state();
							show_message_short_retainer("You cannot gain mana in this challenge.");
							fizzled = true;
							still_ok_on_qa = false;
						}
						// The single & evaluates both tests; channeling needs mana below plspmax
						// and the arena check passed.
						if (players[pl_acting_on_qa].plsp < players[pl_acting_on_qa].plspmax & still_ok_on_qa == targetsquare_required)
						{
							QA_script.execute_dark_channeling_skill(pl_acting_on_qa, dailylevel, false);
							update_fightspelldisplay();
							turncode.fightturn();
						}
						else
						{
							set_abort_state();
							show_message_short_retainer("You already have full mana.");
							fizzled = true;
						}
					}
					break;
					case 25: //holy chant
					{
						// Holy chant passes true as the third argument where the other daily
						// skills pass false, and refuses to stack.
						if (calculator.fscalculator.no_fightspell_with_this_skillid_already(pl_acting_on_qa, skillid_on_qa, true))
						{
							QA_script.execute_holychant_skill(pl_acting_on_qa, dailylevel, false);
							update_fightspelldisplay();
							turncode.fightturn();
						}
						else
						{
							set_abort_state();
							show_message_short_retainer("This player still has a holy chant active.");
							fizzled = true;
						}
					}
					break;
					case 28:
					{
						set_abort_state();
						bool friendclose = false;
						// Checks player slots 0 to 5 for a living party member exactly one tile
						// away.
						for (int p = 0; p < 6; p++)
						{
							// The single & evaluates all three tests, so the distance call runs
							// for the acting player's own slot too before the self-test rules it
							// out.
							if (!(p == pl_acting_on_qa) & calculator.distance_pl_to_pl(pl_acting_on_qa, p) == 1 & calculator.fight_playerdata[p].status.Equals("alive"))
							{
								friendclose = true;
							}
						}
						if (friendclose)
						{
							set_abort_state();
							// Targeting with the "friend" kind and reach 1, matching the adjacency
							// test above.
							show_playertargets(true, pl_acting_on_qa, "help", 1, "friend", false, true, true);
						}
						else
						{
							show_message_short_retainer("No player close.");
							fizzled = true;
						}
					}
					break;
					case 35: //overclock
					{
						set_abort_state();
						ChooseTargetTypeText.GetComponent<Text>().text = "CASTING WITH MANA OVERCLOCK";
						// Only one overclock charge may be active at a time.
						if (calculator.fscalculator.no_fightspell_with_this_skillid_already(pl_acting_on_qa, skillid_on_qa, false))
						{
							// The charge is refused when no quick-action damage spell would be
							// affordable at the raised overclock mana cost.
							if (any_QAdamagespell_castable_with_overclock_cost(pl_acting_on_qa, dailylevel))
							{
								QA_script.execute_overclock_skill(pl_acting_on_qa, dailylevel, false);
								update_fightspelldisplay();
								// The quick-action display is refreshed because overclock changes
								// what the spell slots cost.
								update_quickactiondisplay(pl_acting_on_qa);
								turncode.fightturn();
							}
							else
							{
								show_message_short_retainer("You would not have enough mana for the increased mana cost of any of your damage spells in overclocked form.");
								fizzled = true;
							}
						}
						else
						{
							show_message_short_retainer("There is already an overclock charge active.");
							fizzled = true;
						}
					}
					break;
					case 38: //poison boost
					{
						if (calculator.fscalculator.no_fightspell_with_this_skillid_already(pl_acting_on_qa, skillid_on_qa, false))
						{
							int curweapid = players[pl_acting_on_qa].platwillaction_weaponid;
							// A weapon id of -1 means the player is unarmed, and weapon poison
							// then fails.
							if (curweapid == (-1))
							{
								set_abort_state();
								show_message_short_retainer("You cannot use poison in unarmed combat.");
								fizzled = true;
							}
							else
							{
								QA_script.execute_poisonboost_skill(pl_acting_on_qa, dailylevel, false);
								update_fightspelldisplay();
								turncode.fightturn();
							}
						}
						else
						{
							set_abort_state();
							show_message_short_retainer("You have already poisoned your weapon.");
							fizzled = true;
						}
					}
					break;
					case 41: 
					{
                        if (calculator.fscalculator.no_fightspell_with_this_skillid_already(pl_acting_on_qa, skillid_on_qa, false))
                        {
                            int curweapid = players[pl_acting_on_qa].platwillaction_weaponid;
                            // Unarmed and melee each get their own message; only a ranged weapon
                            // lets flame arrows apply.
                            if (curweapid == (-1))
                            {
                                set_abort_state();
                                show_message_short_retainer("You cannot use flame arrow skill without a ranged weapon. You are unarmed at present.");
                                fizzled = true;
                            }
                            else if (players[pl_acting_on_qa].do_I_carry_ranged_weapon())
                            {
                                QA_script.execute_flamearrows_skill(pl_acting_on_qa, dailylevel, false);
                                update_fightspelldisplay();
                                turncode.fightturn();
                            }
                            else
                            {
                                set_abort_state();
                                show_message_short_retainer("You cannot use flame arrow skill without a ranged weapon. You are holding a melee weapon.");
                                fizzled = true;
                            }

                        }
                        else
                        {
                            set_abort_state();
                            show_message_short_retainer("You have already put your ammunition on fire.");
                            fizzled = true;
                        }
					}
					break; //FLAME ARROWS
					case 42: 
					{
						// Backstab needs at least one flanked adjacent monster and no ranged
						// weapon; the ranged case is reported before the flanking case.
						if(calculator.flanked_monstertargets_next_to_player(pl_acting_on_qa) >0 & !players[pl_acting_on_qa].do_I_carry_ranged_weapon()) 
						{
						set_abort_state(); show_playertargets(true, pl_acting_on_qa, "normal",  1, "flanked", true, true,false);
						}
						else if(players[pl_acting_on_qa].do_I_carry_ranged_weapon())
						{
							set_abort_state();show_message_short_retainer("You can only backstab with a melee attack.  You are carrying a ranged weapon.");
                            fizzled = true;
						}
						else 
						{
                            set_abort_state();
                            show_message_short_retainer("You have no flanked targets adjacent to you. You can only backstab targets that are distracted by other players being adjacent to them.");
                            fizzled = true;
						}
					}
					break;//backstab
					case 43: 
					{
                        if (calculator.fscalculator.no_fightspell_with_this_skillid_already(pl_acting_on_qa, skillid_on_qa, false))
                        {
                            int curweapid = players[pl_acting_on_qa].platwillaction_weaponid;
                            // Same three-way weapon test as flame arrows, for the spirit arrows
                            // fightspell.
                            if (curweapid == (-1))
                            {
                                set_abort_state();
                                show_message_short_retainer("You cannot use spirit arrow skill without a ranged weapon. You are unarmed at present.");
                                fizzled = true;
                            }
                            else if (players[pl_acting_on_qa].do_I_carry_ranged_weapon())
                            {
                                QA_script.execute_spiritarrows_skill(pl_acting_on_qa, dailylevel, false);
                                update_fightspelldisplay();
                                turncode.fightturn();
                            }
                            else
                            {
                                set_abort_state();
                                show_message_short_retainer("You cannot use spirit arrow skill without a ranged weapon. You are holding a melee weapon.");
                                fizzled = true;
                            }

                        }
                        else
                        {
                            set_abort_state();
                            show_message_short_retainer("You have already invoked the elven spirits to boost your ranged attacks.");
                            fizzled = true;
                        }
                    }
                    break; //spirit arrows
					case 45: //decoy
					{
						// A decoy needs at least one free tile next to the player; an empty list
						// fails.
						if(calculator.free_neighbor_tiles_player(pl_acting_on_qa).Count == 0)
						{
						set_abort_state(); show_message_short_retainer("You have no adjacent space free to place a decoy.");
                        fizzled = true;
						}
						else 
						{
							set_abort_state(); 
                            ChooseTargetTypeText.GetComponent<Text>().text = "DECOY DIRECTION";
							show_playertargets(true, pl_acting_on_qa, "decoy", 1, "N/A", true, true,false); 
						}
					}
					break; 
					case 46: //rally
					{
                        // Counts this player's own active rally fightspells; only zero allows a
                        // new rally.
                        if (calculator.fscalculator.rally_fightspells_from_pl(pl_acting_on_qa) < 1)
                        {
                            QA_script.execute_rally_skill(pl_acting_on_qa, dailylevel, false);
                            update_fightspelldisplay();
                            turncode.fightturn();
                        }
                        else {
                            set_abort_state();
                            show_message_short_retainer("You still have a rally call from yourself active.");
                            fizzled = true;
                        }
					}
					break;
					case 48: //knights grip
					{
						// Needs at least one monster next to the player for single-target use at
						// reach 1.
						if(calculator.monstersnexttoplayer(pl_acting_on_qa) >0 ) 
						{
							set_abort_state();show_playertargets(true, pl_acting_on_qa, "normal",  1, "knights grip", true, true,false);
						}
						else 
						{
							set_abort_state();
                            show_message_short_retainer("You have no adjacent targets available to you.");
                            fizzled = true;
						}
					}
					break;
					case 50: //curse
					{
						// Curse can target any foe at range 99.
						set_abort_state();show_playertargets(true, pl_acting_on_qa, "normal",  99, "curse", true, true,false);

					}
					break; 
					case 52: 
					{
						set_abort_state();
                        show_playertargets(true, pl_acting_on_qa, "help", 99, "any player", false, true, true);
					}
					break; 
					case 53: //nature ally
					{
						// Nature allies are refused in every MIN-based special arena, not only in
						// those that forbid summons.
						if(!this_is_MIN_based_specialarena)
						{
                            QA_script.execute_nature_ally_skill(pl_acting_on_qa,dailylevel, false);
                            turncode.fightturn();
                        }
						else 
						{
                            set_abort_state();
                            show_message_short_retainer("Your nature allies cannot reach you in an arena.");
                            fizzled = true;
						}
						
					}
					break;
                        case 54://summon dragon
                            still_ok_on_qa = true;
                            // Same summon restriction, here for the dragon.
                            if (this_is_MIN_based_specialarena && arenaMgr.is_the_arenafight_without_any_summons())
                            {
                                show_message_short_retainer("You cannot use summoning abilities in this challenge.");
                                still_ok_on_qa = false;
                            }
                            if (still_ok_on_qa)
                            {
                            QA_script.execute_summon_dragon_skill(pl_acting_on_qa, dailylevel, false);
                            turncode.fightturn();
							}
                            else { set_abort_state();  fizzled = true; }
                            break;
					case 63: //second wind
					{
                        // Second wind applies at once; unlike the other daily skills, it passes no
                        // third argument.
                        QA_script.execute_secondwind_skill(pl_acting_on_qa, dailylevel);
                        turncode.fightturn();

                    }
					break; 
					case 68://major undead
                        // Same summon restriction, here for major undead.
                        still_ok_on_qa = true;
                        if (this_is_MIN_based_specialarena && arenaMgr.is_the_arenafight_without_any_summons())
                        {
                            show_message_short_retainer("You cannot use summoning abilities in this challenge.");
                            still_ok_on_qa = false;
                        }
                        if (still_ok_on_qa)
                        {
                            QA_script.execute_major_undead_skill(pl_acting_on_qa, dailylevel, false);
                            turncode.fightturn();
						}
                        else { set_abort_state();  fizzled = true; }
                        break;
                    case 70://aoe attack
                    {
                            set_abort_state();
                            // Area reach grows by one per two levels with integer division: level
                            // 5 gives 7 + 2 = 9.
                            show_playertargets(true, pl_acting_on_qa, "areaimpact", (7 + dailylevel/2), "tiles_in_range", false, true, false);
                    }
                        break;
                        default:
						UnityEngine.Debug.LogError("skill " + theqa_on_qa.skillspellnumber + " not expected in quickaction click");
					break;
				}
                // Runs before the fizzled check, so abort_Btn_clicked acts on this daily skill's
                // freshly stored data, with dailylevel as its level.
                if (abortbutton_showing)
                {
                    hide_all_but_AbortBtn_and_clickabletargets();
                    ChooseTargetTypeText.GetComponent<Text>().text = "" + theqa_on_qa.actionname;
                    aborting_manacost = 0;
                    aborting_timecost = calculator.what_is_skill_timecost(pl_acting_on_qa, skillid_on_qa);
                    playeraborting = pl_acting_on_qa;
                    aborting_type = "daily"; aborting_level = dailylevel; aborting_skillspellnumber = skillid_on_qa;
                }
                // A failed daily skill has already spent its charge and time; this call hands the
                // stored abort data to the abort handler.
                if (fizzled)
                {
                    abort_Btn_clicked();
                }
			}
                        else//can be something else than zero (charged or otherwise unavailable), where we need no feedback
                        {
                // With no charges left, nothing is spent; the scene manager simply switches back
                // to the "fightturn view" key state.
                SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("fightturn view");
			}
		}
                else
                {
                    // Reached only when actiontype matches none of the three strings; nothing is
                    // charged and no state changes.
                    UnityEngine.Debug.LogError("invalvid quickaction type clicked: " + theqa_on_qa.actiontype);
                }
}
}
