/*
 * Runs the setup and the player attack logic of a fight scene. initiate_my_stuff fetches the data
 * components, then creates and wires calculator, visualiser, turncode and the other helper objects
 * that the other methods here call through. determine_right_arena_and_camera derives the arena's
 * tile size from the click-catcher rectangle, then paints the tiles and places the camera.
 * consolidate_mgroups_and_roll_monsters and the summon methods fill calculator's monster and ally
 * lists. pl_attacks resolves a single hit roll and then either advances the turn at once or sets
 * waiting_on_timer, waiting_timertrigger and waiting_for_what, which Update polls each frame to
 * make the deferred call.
 */
using System.Collections.Generic;
using SpriteTile;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class FightSceneManagement : ManagersThatResizeStuff
{
    /// <summary>
    /// Attacks every active monster adjacent to player pl, then advances the fight exactly once, or
    /// declares victory if no monsters remain.
    /// </summary>
    public void pl_multiattack(int pl)
    {
        // Targets are gathered first, so the attack loop walks a fixed list even if the attacks
        // change active_monsters_and_their_ID.
        List<int> targets = new List<int>();

        int howmany = calculator.active_monsters_and_their_ID.Count;
        for (int i = 0; i < howmany; i++)
        {
            int mid = calculator.active_monsters_and_their_ID[i];
            // A precise distance of 1 means the monster stands next to the player, so only
            // adjacent monsters are hit.
            if (calculator.precicedistance_monster_to_player(mid, pl) == 1)
            {
                targets.Add(mid);
            }
        }

        int targetcount = targets.Count;
        for (int i = 0; i < targetcount; i++)
        {
            // Only the first attack passes add_timer_primary_execution, so the player's timer is
            // charged and the skill use recorded once for the whole sweep. The multiattack flag
            // stops pl_attacks from showing per-hit messages and from advancing the turn itself.
            pl_attacks(pl, targets[i], 0, true, i == 0, false, 100, string.Empty, string.Empty);
        }

        // With no adjacent monsters the loop does nothing and the turn still advances.
        if (calculator.active_monsters_and_their_ID.Count > 0)
        {
            turncode.fightturn();
        }
        else
        {
            fightoutcome = "victory";
            declare_victory();
        }
    }


    /// <summary>
    /// Resolves one weapon attack by player pl on monster mid. It charges attack time, works out
    /// accuracy against evasion, rolls 0 to 999 against a hit chance, applies damage and builds the
    /// message. Unless multiattack is set, it then advances the fight turn, possibly after a delay.
    /// lineofsightfactor is subtracted from accuracy. physdam_niveau is passed through to the
    /// damage calculation. overriding_weaponattackchoice, if non-empty and known, replaces the
    /// player's chosen weapon action.
    /// </summary>
    public void pl_attacks(int pl, int mid, int lineofsightfactor, bool multiattack, bool add_timer_primary_execution, bool backstab, int physdam_niveau, string overriding_weaponattackchoice, string special_text)
    {
        string actionname = players[pl].platwillaction_name;

        if (!overriding_weaponattackchoice.Equals(string.Empty))
        {
            // An unknown override is only logged, and the attack falls back to the player's own
            // choice in platwillaction_name.
            if (waction_ref.index_of_weaponaction(overriding_weaponattackchoice, true) == -1)
            {
                Debug.LogError("wanted to use overriding weaponattackstyle but returned -1 for index: " + overriding_weaponattackchoice);
            }
            else
            {
                actionname = overriding_weaponattackchoice;
            }
        }

        int actionindex = waction_ref.index_of_weaponaction(actionname, false);
        var waction = waction_ref.weaponactions_data[actionindex];

        //attack duration, adjusted by speed effects of fight spells
        int speed_with_spells = Mathf.Max(25, players[pl].plrealspeed + calculator.fscalculator.calc_speedimpact_from_fightspells_only(pl));
        // Example: plattackspeed 100 and time_plus 20 give 100*120/100 = 120 ticks. With
        // plrealspeed 100 and spells adding 25, speed_with_spells is 125 and the next line gives
        // 120*100/125 = 96.
        int timeittakes = Mathf.Max(18, players[pl].plattackspeed * (waction.time_plus + 100) / 100);
        timeittakes = Mathf.Max(15, timeittakes * players[pl].plrealspeed / speed_with_spells);

        if (timeittakes < 15)
        {
            Debug.LogWarning("warning, had to reset timeittakes to 15 as it was " + timeittakes + " on waction impact of " + waction.time_plus);
            timeittakes = 15;
        }

        if (add_timer_primary_execution)
        {
            // The timer grows by the attack time but ends up at least timeittakes, even if it was
            // negative before.
            calculator.fight_playerdata[pl].playertimer = Mathf.Max(timeittakes, calculator.fight_playerdata[pl].playertimer + timeittakes);

            if (multiattack)
            {
                // In a sweep, this one short line names the attacker and the verb, standing in for
                // the per-target messages that are suppressed.
                show_message_short_retainer(players[pl].playername + " " + waction.actionverbs);
            }
        }

        // The target is recorded before the roll, so a miss still counts as the last target.
        calculator.fight_playerdata[pl].last_monster_target = mid;

        // Accuracy never drops below 20, whatever the line-of-sight penalty.
        int accuracy = Mathf.Max(20, players[pl].plrealtohit + waction.acc_plus + calculator.fscalculator.calc_accuracyboost_for_player(pl) - lineofsightfactor);

        int evade = calculator.fscalculator.calc_real_monsterevade_after_fightspells(mid);
        // Difficulty scales evasion in tenths. Difficulty 3 gives factor 9 (evade*0.9). Difficulty
        // 7 gives 13 plus 3 = 16 (evade*1.6), so above 5 the scaling climbs twice as fast.
        int evadefactor = 6 + difficulty;
        if (difficulty > 5)
        {
            evadefactor += difficulty - 4;
        }
        evade = evade * evadefactor / 10;

        //flanking
        int flankers = calculator.playersnexttomonster(mid);
        // Each adjacent player beyond the first reduces evasion further if the attacker has skill
        // 23. Example: 3 flankers and skill level 2 add 2*2 = 4.
        int flankimpact = calculator.calc_flankimpact(flankers);

        if (flankers > 1)
        {
            int noescapeskilllevel = players[pl].what_is_skill_prof(23, true);
            int noescape_bonus = noescapeskilllevel * (flankers - 1);
            flankimpact += noescape_bonus;

            if (noescapeskilllevel > 0)
            {
                calculator.record_skilluse_and_record_potential_gain(pl, 23);
            }
        }

        if (flankimpact > 0)
        {
            // Flanking can lower evasion but never below 1.
            evade = Mathf.Max(1, evade - flankimpact);
        }

        string verb = waction.actionverbs;

        // Skill-based attacks record skill use only on the primary execution, and certain skill
        // numbers change the verb in the hit message.
        if (targettingtype.Equals("skill") && add_timer_primary_execution)
        {
            calculator.record_skilluse_and_record_potential_gain(pl, targettingnumber);

            if (targettingnumber == 26 || targettingnumber == 27)
            {
                verb += " and bashes";
            }
            else if (targettingnumber == 18)
            {
                verb = "exorcises";
            }
            else if (targettingnumber == 42)
            {
                verb = "backstabs";
            }
        }

        //range penalty
        int playeractualdistance = Mathf.Abs(calculator.all_monsters[mid].posx - calculator.fight_playerdata[pl].posx) + Mathf.Abs(calculator.all_monsters[mid].posy - calculator.fight_playerdata[pl].posy);

        // The range penalty applies only beyond 3 tiles, and only when the distance is more than
        // 20% of attackrange. Example: distance 5 and attackrange 10 give 50%, a malus of -30,
        // scaled by (85+5*difficulty)/100, which is 100% at difficulty 3.
        if (playeractualdistance > 3 && playeractualdistance * 100 / attackrange > 20)
        {
            int malus = -(playeractualdistance * 100 / attackrange - 20);
            malus = malus * (85 + difficulty * 5) / 100;
            accuracy = Mathf.Max(20, accuracy + malus);
        }

        int stunfactor = 1;
        // A stunned monster doubles the effective accuracy in the chance formula.
        if (calculator.all_monsters[mid].stunticker > 0)
        {
            stunfactor = 2;
        }

        // evade is the divisor in the chance formula, so a zero is raised to 1.
        if (evade == 0)
        {
            evade++;
        }

        // The integer part accuracy*stunfactor*1000/evade is computed first, then scaled by 0.52
        // and reduced by 20% of evade. Example: accuracy 100 and evade 100 give 1000*0.52 - 20 =
        // 500, so a 50% hit chance. The clamp to 1..999 always leaves some chance to hit and to
        // miss.
        int chance = Mathf.Max(1, Mathf.Min((int)(accuracy * stunfactor * 1000 / evade * 0.52f - evade * 0.2f), 999));

        if (backstab)
        {
            // A backstab always hits, since every roll from 0 to 999 is below 1000.
            chance = 1000;
        }

        string message = string.Empty;
        int roll = UnityEngine.Random.Range(0, 1000);

        bool extradelay = false;
        // Non-adjacent attacks fire a visible projectile. extradelay then postpones the turn
        // advance on a hit so the projectile has time to show.
        if (playeractualdistance > 1)
        {
            visualiser.send_projectile(calculator.fight_playerdata[pl].posx, calculator.fight_playerdata[pl].posy, calculator.all_monsters[mid].posx, calculator.all_monsters[mid].posy, "arrow", 0.15f, true);
            extradelay = true;
        }

        if (roll < chance)
        {
            if (add_timer_primary_execution)
            {
                // Weapon skill gain is recorded once per action, not per target in a sweep.
                calculator.record_weaponuse_and_potential_skillgain(pl);
            }

            // rangedweapon comes from the player's own attack range, while the sounds below use
            // the attackrange field.
            bool rangedweapon = players[pl].plattackrange > 1;
            var outcome = calculator.calc_weapondamagetomon(pl, mid, targettingtype, targettingnumber, targettinglevel, backstab, calculator.playersnexttomonster(mid), physdam_niveau, accuracy, rangedweapon);

            players[pl].record_damage_dealt(outcome.damage);

            if (outcome.damage > 0)
            {
                calculator.all_monsters[mid].last_player_to_hurt_him = pl;
            }

            // Applies the damage and reports whether the monster died. This choice selects the
            // kill or survive branch below.
            bool deadly = calculator.monster_takes_damage_kill_advised(mid, outcome.damage);

            if (special_text.Equals("pointblank"))
            {
                message = players[pl].playername + " shoots " + calculator.all_monsters[mid].mc.sentencename + " at point blank for " + outcome.damage + " points of damage";
            }
            else
            {
                message = players[pl].playername + " " + verb + " " + calculator.all_monsters[mid].mc.sentencename + " for " + outcome.damage + " points of damage";
            }

            if (outcome.lifestealresult > 0)
            {
                heal_playerhp_and_show_healtext(pl, outcome.lifestealresult);
                message = message + ", stealing " + outcome.lifestealresult + " health";
            }

            show_hpimpact(outcome.damage, "damage", calculator.all_monsters[mid].posx, calculator.all_monsters[mid].posy);
            calculator.record_plactivity_physicalattack_hit(pl, outcome.damage);

            if (!deadly)
            {
                // mon_refocusonattacker works as a percentage. With 30, a roll of 0 to 99 below 30
                // makes the monster switch its preferred target to this player 30% of the time.
                if (calculator.all_monsters[mid].mc.mon_refocusonattacker > UnityEngine.Random.Range(0, 100))
                {
                    calculator.all_monsters[mid].preferredtarget = pl;
                }

                if (outcome.coldhit)
                {
                    message = message + ", freezing " + calculator.all_monsters[mid].mc.thirdpersonname;
                }
                if (outcome.poisonhit)
                {
                    message = message + ", poisoning " + calculator.all_monsters[mid].mc.thirdpersonname;
                }
                // stunhit holds "none" or a verb that is put straight into the message.
                if (!outcome.stunhit.Equals("none"))
                {
                    message = message + ", " + outcome.stunhit + " " + calculator.all_monsters[mid].mc.thirdpersonname;
                }
                if (outcome.crithit)
                {
                    message = message + ", critically hitting " + calculator.all_monsters[mid].mc.thirdpersonname;
                }

                message += ".";

                if (!multiattack)
                {
                    show_message_short_retainer(message);
                }

                if (add_timer_primary_execution)
                {
                    if (attackrange > 1)
                    {
                        Music_mgr.play_fight_sound("bowhit");
                    }
                    else
                    {
                        Music_mgr.play_physical_hit_sound();
                    }
                }

                if (!multiattack)
                {
                    if (!extradelay)
                    {
                        turncode.fightturn();
                    }
                    else
                    {
                        // The delay shrinks as fightspeedstep grows. Step 3 gives 0.13 seconds.
                        // Update calls turncode.fightturn once Time.time passes the trigger.
                        float delay = 0.16f - 0.01f * fightspeedstep;
                        waiting_on_timer = true;
                        waiting_timertrigger = Time.time + delay;
                        waiting_for_what = "fightturn";
                        // -1 marks that no particular actor is waiting. The "fightturn" handler in
                        // Update ignores the ID.
                        waiting_for_actor_ID = -1;
                    }
                }
            }
            else
            {
                string crittext = string.Empty;
                if (outcome.crithit)
                {
                    crittext = "critically hitting and ";
                }

                message = message + ", " + crittext + "killing " + calculator.all_monsters[mid].mc.thirdpersonname + "!";

                if (!multiattack)
                {
                    show_message_short_retainer(message);
                }

                // Kill bonuses are processed even inside a sweep, so each kill counts.
                calculator.process_killbonus_if_any(pl);

                if (add_timer_primary_execution)
                {
                    if (attackrange > 1)
                    {
                        Music_mgr.play_fight_sound("bowhit");
                    }
                    else
                    {
                        Music_mgr.play_physical_hit_sound();
                    }
                }

                if (!multiattack)
                {
                    // After a kill in a single attack, the turn advances only if monsters remain.
                    // Otherwise victory is declared and the method returns.
                    if (calculator.active_monsters_and_their_ID.Count > 0)
                    {
                        if (!extradelay)
                        {
                            turncode.fightturn();
                        }
                        else
                        {
                            float delay = 0.17f - 0.01f * fightspeedstep;
                            waiting_on_timer = true;
                            waiting_timertrigger = Time.time + delay;
                            waiting_for_what = "fightturn";
                            waiting_for_actor_ID = -1;
                        }
                    }
                    else
                    {
                        fightoutcome = "victory";
                        declare_victory();
                        return;
                    }
                }
            }
        }
        else
        {
            // A miss shows the miss marker and always advances the turn at once in single attacks,
            // without the projectile delay.
            show_miss(calculator.all_monsters[mid].posx, calculator.all_monsters[mid].posy);
            calculator.record_plactivity_physicalattack_miss(pl);

            if (add_timer_primary_execution)
            {
                if (attackrange > 1)
                {
                    Music_mgr.play_fight_sound("bow");
                }
                else
                {
                    Music_mgr.play_miss_sound();
                }
            }

            if (!multiattack)
            {
                turncode.fightturn();
            }
        }
    }


    /// <summary>
    /// Fits the overlay panels once. initiate_my_stuff clears overlaypanelspanelsized so that the
    /// next call sizes them again.
    /// </summary>
    private void check_overlaypanels_size()
    {
        if (!overlaypanelspanelsized)
        {
            overlaypanelspanelsized = true;

            makeRectfit32(FightIntroPanel, 6);

            makeRectfit32(ArenaWaveIntroPanel, 6);
            makeRectfit32(FightResultsGraphicsPanel, 6);
            makeRectfit32(AutoTacticsGraphicsPanel, 6);
        }



    }



    /// <summary>
    /// Builds the monster list for this encounter from scratch, one monster group at a time. Each
    /// group's main and support counts are rolled with the difficulty tilt, and the whole group is
    /// placed around one spawn point near the right edge.
    /// </summary>
    private void consolidate_mgroups_and_roll_monsters()
    {
        //make one master group

        calculator.all_monsters = new List<fightmonsterclass>();
        // Both lists are replaced, so monsters from an earlier fight are discarded.
        calculator.active_monsters_and_their_ID = new List<int>();

        int prim_roll;
        int sec_roll;

        int spawn_x;
        int spawn_y;

        bossmonsters_spawned = 0;

        for (int i = 0; i < encounter_monstergroupIDs.Count; i++)
        {
            mgroupclass mgr = mon_ref.monstergroups[encounter_monstergroupIDs[i]];

            prim_roll = calculator.roll_result_tilted_by_difficulty(mgr.main_mon_count_min, mgr.main_mon_count_max);
            sec_roll = calculator.roll_result_tilted_by_difficulty(mgr.support_mon_count_min, mgr.support_mon_count_max);

            // Range upper bounds are exclusive, so x falls from arenasize_x-3 to arenasize_x, and
            // y falls within 5 tiles of the middle row.
            spawn_x = arenasize_x - 1 + UnityEngine.Random.Range(-1, 2) + UnityEngine.Random.Range(-1, 1);
            spawn_y = (arenasize_y / 2) + UnityEngine.Random.Range(-2, 3) + UnityEngine.Random.Range(-2, 3) + UnityEngine.Random.Range(-1, 2);

            // Groups of more than 6 monsters are pulled inward, to x at most arenasize_x-2 and y
            // between 3 and arenasize_y-2, which leaves room around the spawn point.
            if (prim_roll + sec_roll > 6)
            {
                spawn_x = Mathf.Min(spawn_x, arenasize_x - 2);

                spawn_y = Mathf.Max(spawn_y, 3);
                spawn_y = Mathf.Min(spawn_y, arenasize_y - 2);
            }

            spawn_x = Mathf.Max(1, spawn_x);


            //add monsters
            for (int j = 0; j < prim_roll; j++)
            {
                // prim_roll is also passed to add_monster along with the shared spawn point.
                add_monster(mgr.main_mon_id, mgr.is_main_mon_a_BOSS, false, spawn_x, spawn_y, prim_roll, false, false, false);
            }


            //if _supporters_ are there, add them
            if (mgr.chance_for_supportmonsters > UnityEngine.Random.Range(0, 1000))
            {
                for (int j = 0; j < sec_roll; j++)
                {
                    add_monster(mgr.support_mon_id, false, false, spawn_x, spawn_y, sec_roll, false, false, false);
                }

            }



        }
    }




    /// <summary>
    /// Places one ally of type mtype near the left side of the arena, forwardspaces columns further
    /// in. It returns whether a free tile was found.
    /// </summary>
    public bool summon_endfight_start_ally(int mtype, int forwardspaces)
    {



        // x is 2 or 3 plus forwardspaces. y is drawn from 4 up to arenasize_y-6, then shifted by
        // -1 to 1.
        int spawn_x = 2 + UnityEngine.Random.Range(0, 2) + forwardspaces;
        int spawn_y = UnityEngine.Random.Range(4, arenasize_y - 5) + UnityEngine.Random.Range(-1, 2);

        bool found = false;
        int counter = 1;
        int targetx = spawn_x;
        int targety = spawn_y;


        // Up to 199 random tries within one column and five rows of the base point. The first tile
        // where movement is possible wins.
        while (!found & counter < 200)
        {

            targetx = spawn_x + UnityEngine.Random.Range(-1, 2);
            targety = spawn_y + UnityEngine.Random.Range(-5, 6);

            if (calculator.fight_movement_possible(targetx, targety))
            {
                found = true;
            }

            counter++;

        }

        if (found)
        {
            register_new_ally(mtype, targetx, targety);


            // The new ally is the last entry in both ally lists, so the count minus one addresses
            // it for drawing and for the hp bar.
            calculator.draw_ally_using_ACTIVEID(calculator.active_allies_and_their_ID.Count - 1);

            calculator.update_ally_hpbar(calculator.all_allies.Count - 1);
        }


        return found;
    }


    /// <summary>
    /// Rolls between output_min and output_max allies (inclusive) and places each one according to
    /// the placement keyword stype. It returns true if at least one ally was placed.
    /// </summary>
    public bool summon_ally(int mtype, int output_min, int output_max, string stype, int summoner)
    {

        int myroll = UnityEngine.Random.Range(output_min, output_max + 1);
        // Allies are capped at 40 active. Example: with 38 active and a roll of 5, only 2 are
        // summoned. A full roster gives 0 and the method returns false.
        myroll = Mathf.Max(0, Mathf.Min(40 - calculator.active_allies_and_their_ID.Count, myroll));

        bool anysuccess = false;

        for (int i = 0; i < myroll; i++)
        {

            Int2 pos = new Int2(-1, -1);

            if (stype.Equals("close by"))
            {
                // Summoner IDs below 6 are players. From 6 upward they address all_allies at index
                // summoner-6.
                if (summoner < 6)
                {
                    pos = calculator.closest_free_spot_to_me(calculator.fight_playerdata[summoner].posx, calculator.fight_playerdata[summoner].posy, distance_coords);
                }
                else
                {
                    pos = calculator.closest_free_spot_to_me(calculator.all_allies[summoner - 6].posx, calculator.all_allies[summoner - 6].posy, distance_coords);
                }

            }
            else if (stype.Equals("close to player"))
            {
                pos = calculator.any_spot_close_to_monsters(distance_coords);
            }

            else if (stype.Equals("random2"))
            {
                // The random keywords pass the radius around the summoning ally that
                // random_free_spot uses.
                pos = calculator.random_free_spot(calculator.all_allies[summoner - 6].posx, calculator.all_allies[summoner - 6].posy, 2);
            }

            else if (stype.Equals("random3"))
            {
                pos = calculator.random_free_spot(calculator.all_allies[summoner - 6].posx, calculator.all_allies[summoner - 6].posy, 3);
            }

            else if (stype.Equals("random4"))
            {
                pos = calculator.random_free_spot(calculator.all_allies[summoner - 6].posx, calculator.all_allies[summoner - 6].posy, 4);
            }

            else if (stype.Equals("random5"))
            {
                pos = calculator.random_free_spot(calculator.all_allies[summoner - 6].posx, calculator.all_allies[summoner - 6].posy, 5);
            }
            else if (stype.Equals("random99"))
            {
                pos = calculator.random_free_spot(calculator.all_allies[summoner - 6].posx, calculator.all_allies[summoner - 6].posy, 99);
            }
            else if (stype.Equals("friend"))
            {
                pos = calculator.any_spot_close_to_players(distance_coords, false);
            }

            else
            {
                // Any other keyword is read as "HERE@x@y" for an exact tile. The && keeps the
                // parts after the first from being read unless the first is "HERE", and the single
                // & runs both parses.
                string[] summondetail = stype.Split('@');
                bool posthere = false;
                int posx;
                int posy;
                if (summondetail[0].Equals("HERE") && int.TryParse(summondetail[1], out posx) & int.TryParse(summondetail[2], out posy))
                {
                    posthere = true;
                    pos.x = posx;
                    pos.y = posy;
                }

                // Without an exact tile, allies enter at an edge spot. Special arenas use the
                // arena manager's own edge position.
                if (!posthere)
                {
                    if (!this_is_MIN_based_specialarena)
                    {
                        pos = calculator.any_edge_spot_for_mon();
                    }
                    else
                    {
                        pos = arenaMgr.ally_edge_position_for_arena();
                    }

                }




            }




            // (-1,-1) marks that no spot was found. A position is used if either coordinate
            // differs from -1.
            if (pos.x != -1 || pos.y != -1)
            {
                register_new_ally(mtype, pos.x, pos.y);


                calculator.draw_ally_using_ACTIVEID(calculator.active_allies_and_their_ID.Count - 1);

                calculator.update_ally_hpbar(calculator.all_allies.Count - 1);

                anysuccess = true;





            }

        }

        if (anysuccess) { return true; }

        Debug.LogWarning("ally summon unsuccessful");
        return false;



    }





    private void clear_fightlabels_and_Btns()
    {
        clear_fightspelllabels();
    }



    /// <summary>
    /// Snapshots each of the 6 players' auto-activation flags at the start of a fight.
    /// </summary>
    public void set_startautochoices()
    {

        fightintroautochoice = "same as";

        start_autochoices = new List<bool>();


        for (int i = 0; i < 6; i++)
        {
            start_autochoices.Add(players[i].plautoactivated);

        }
    }





    /// <summary>
    /// Resets per-fight state before a new fight: statistics, allies, messages, counters, earnings,
    /// active spells and the pending timer.
    /// </summary>
    private void clear_fightvariables()
    {

        fightdeath_ch3 = false;

        // In the special arena, the challenge-complete flag is left as it was.
        if (!this_is_MIN_based_specialarena)
        {
            this_challenge_was_already_complete = false;
        }
        calculator.init_statsvariables();

        calculator.init_spellskillgainsvariables();

        calculator.clear_ally_data();

        zomok_asked_already = false;

        still_in_fightintromode_when_showing_autotactics = false;

        // The start choices are taken again, so they reflect the players' settings at this reset.
        set_startautochoices();



        fightoutcome = "greetings";



        next_to_use_fighttextobject = 0;
        next_to_use_fightprojectileobject = 0;
        message_at_top = true;
        messagetext = string.Empty;
        multipletargetmessage = string.Empty;
        FightmessageChoice_TopText.GetComponent<Text>().text = string.Empty;
        FightmessageChoice_BottomText.GetComponent<Text>().text = string.Empty;
        accepting_player_input = false;


        // -1 means no player is acting. return_from_inventory checks for it.
        playeracting = -1;


        read_fightoptions(true);


        fightroundcounter = 0;



        // -99 means no monster is marked.
        marked_target_monid = -99;




        exp_earned = 0;
        gold_earned = 0;
        loot_earned = new List<Itemclass>();

        spellbooks_earned = new List<MapClass.spellbook_find_specs>();


        calculator.active_fightspells = new List<fightspellClass>();






        calculator.lootbonuscalculated = false;

        bossmonsters_killed = 0;


        // Clearing the timer stops Update from firing a call left over from the previous fight.
        waiting_on_timer = false;


    }




    /// <summary>
    /// Picks the arena's size in tiles and the pixels per tile from the click-catcher rectangle,
    /// then paints the floor and positions the orthographic camera. It returns "had to swap" when
    /// the rectangle had to be taken as landscape, otherwise "sizing ok".
    /// </summary>
    private string determine_right_arena_and_camera()
    {
        string output = "sizing ok";
        RectTransform RT0 = ArenaClickCatcher.GetComponent<RectTransform>();
        // Screen-based fallbacks for a rectangle not laid out yet, or for one that reports
        // portrait dimensions.
        float swish_rh = 0.73f * Screen.width;
        float swish_w = 0.879f * Screen.height;




        // The height warning is logged only on the first sizing after Start clears
        // fight_arena_setup.
        if (!fight_arena_setup)
        {
            if (swish_w > swish_rh)
            {
                Debug.LogWarning("noticed that height is > width: " + swish_w + " vs. " + swish_rh);
            }
        }


        fight_arena_setup = true;



        float rect_width = RT0.rect.width;
        float rect_height = RT0.rect.height;

        if (rect_height == 0f)
        {
            rect_height = swish_w;
        }
        if (rect_width == 0f)
        {
            rect_width = swish_rh;
        }

        if (rect_width < rect_height)
        {
            output = "had to swap";
            rect_width = swish_w;
            rect_height = swish_rh;
        }




        // Compares the display's aspect ratio with the minimum arena's. With minimums of 16 by 12
        // the needed ratio is 1.33. A 1600 by 900 rectangle has ratio 1.78, so the height is
        // fitted: 900/12 = 75 pixels per tile and 1600/75 = 21.3, which gives an arena of 21 by
        // 12.
        float stretch_factor_needed = arena_min_width / Mathf.Max(1f, arena_min_height);
        float display_ratio = rect_width / Mathf.Max(1f, rect_height);

        float final_width;
        float final_height;
        // A display narrower than the needed ratio fits the width, and the height then follows
        // from the same pixels per tile.
        if (display_ratio < stretch_factor_needed)
        {
            final_width = arena_min_width;

            pixelspertile = rect_width / Mathf.Max(1f, final_width);
            final_height = rect_height / Mathf.Max(1f, pixelspertile);

            if (final_height < arena_min_height)
            {
                Debug.LogError("rect ratio calc did not work. display height of " + final_height + " is < arena_min of " + arena_min_height);
            }
            final_width = (int)final_width + 0.2f;
            final_height = (int)final_height + 0.2f;

            //fitting width..

            arenasize_x = (int)final_width;
            arenasize_y = (int)final_height;
        }
        else
        {
            final_height = arena_min_height;

            pixelspertile = rect_height / Mathf.Max(1f, final_height);
            final_width = rect_width / Mathf.Max(1f, pixelspertile);

            if (final_width < arena_min_width)
            {
                Debug.LogError("rect ratio calc did not work. display width of " + final_width + " is < arena_min of " + arena_min_width);
            }
            //fitting height..


            final_width = (int)final_width + 0.2f;
            final_height = (int)final_height + 0.2f;



            // When fitting the height, the arena is capped at 48 by 38 tiles.
            arenasize_x = Mathf.Min(48, (int)final_width);
            arenasize_y = Mathf.Min(38, (int)final_height);


        }

        // The special arena always uses a fixed 16 by 12 arena, whatever the screen.
        if (this_is_MIN_based_specialarena)
        {
            arenasize_x = 16;
            arenasize_y = 12;
        }


        // The calculator keeps its own copy of the size, used by the tile painting and camera
        // maths below.
        calculator.arenasize_x = arenasize_x;
        calculator.arenasize_y = arenasize_y;


        // Text and projectile sizes depend on pixelspertile, so they are set after pixelspertile
        // is known.
        size_the_fighttexts_and_projectiles();



        if (!this_is_MIN_based_specialarena)
        {
            for (int i = 0; i < (calculator.arenasize_x + 2); i++)
            {
                for (int j = 0; j < (calculator.arenasize_y + 2); j++)
                {
                    // Tile indices run from 0 to arenasize+1, so a one-tile border ring surrounds
                    // the playable area. The border and the interior get different tiles.
                    if (i == 0 || j == 0 || i == (calculator.arenasize_x + 1) || j == (calculator.arenasize_y + 1))
                    {
                        Tile.SetTile(new Int2(i, j), 0, 11, 80);
                    }

                    else
                    {
                        Tile.SetTile(new Int2(i, j), 0, 12, 28);
                    }



                }

            }

        }



        // The camera size grows with the arena, from 8.15 at 16 columns or 6.85 at 12 rows.
        // Example: 20 columns give 8.15 + 4*0.5 = 10.15.
        float mysize_x = 8.15f + ((calculator.arenasize_x - 16) * 0.5f);

        float mysize_y = 6.85f + ((calculator.arenasize_y - 12) * 0.55f);




        // The same fitting branch as above decides whether width or height drives the zoom.
        if (display_ratio < stretch_factor_needed)
        {
            TheCamera.GetComponent<Camera>().orthographicSize = mysize_x;
        }
        else
        {
            TheCamera.GetComponent<Camera>().orthographicSize = mysize_y;
        }



        // Centres the camera over the grid. Example: 20 columns give x = 12.02 + 2*0.635 = 13.29.
        float mypos_x = 12.02f + ((calculator.arenasize_x - 18) * 0.635f);

        float mypos_y = 6.75f + ((calculator.arenasize_y - 12) * 0.52f);

        if (this_is_MIN_based_specialarena)
        {
            mypos_x = 10f;
            mypos_y = 5.75f;
        }

        TheCamera.transform.position = new Vector3(mypos_x, mypos_y, TheCamera.transform.position.z);



        return output;



    }






    /// <summary>
    /// Groups every offset within -4..4 on both axes by its Manhattan distance. Distance 0 holds
    /// only (0,0), distance 1 holds 4 neighbours and distance 8 holds the 4 corners, 81 offsets in
    /// all. The summon placement passes this table to the calculator's spot searches.
    /// </summary>
    private void initiate_distances_array()
    {
        //arrays by distance:		


        distance_coords = new Dictionary<int, List<Int2>>();

        for (int i = -4; i < 5; i++)
        {
            for (int j = -4; j < 5; j++)
            {
                int dist_i = Mathf.Abs(i) + Mathf.Abs(j);

                if (!distance_coords.ContainsKey(dist_i))
                {
                    distance_coords[dist_i] = new List<Int2>();

                }
                distance_coords[dist_i].Add(new Int2(i, j));

            }

        }





    }

    /// <summary>
    /// Scales the fight texts, the overlay texts and the projectile sprites to the tile size.
    /// Example: 75 pixels per tile give boxes of 67.5 by 48.75 and a font size of 39.
    /// </summary>
    private void size_the_fighttexts_and_projectiles()
    {
        float sizex = 0.9f * pixelspertile;
        float sizey = 0.65f * pixelspertile;


        int fontsizefight = (int)(sizey * 0.8f);

        FightLogScrolltext.gameObject.GetComponent<Text>().fontSize = fontsizefight;

        int howmany = FightTextObjects.Count;
        for (int i = 0; i < howmany; i++)
        {
            RectTransform RT = FightTextObjects[i].GetComponent<RectTransform>();
            RT.sizeDelta = new Vector2(sizex, sizey);

            FightTextObjects[i].GetComponent<FightTextBehaviour>().clear_texts();
            FightTextObjects[i].GetComponent<FightTextBehaviour>().set_all_fontsizes_for_children(fontsizefight);
        }


        //overlay texts
        for (int i = 0; i < 6; i++)
        {
            overlaytexts[i].GetComponent<FightTextBehaviour>().clear_texts();
            overlaytexts[i].GetComponent<FightTextBehaviour>().set_all_fontsizes_for_children(fontsizefight);
        }




        howmany = FightProjectileObjects.Count;
        for (int i = 0; i < howmany; i++)
        {
            RectTransform RT = FightProjectileObjects[i].GetComponent<RectTransform>();
            RT.sizeDelta = new Vector2(sizex, sizey);
        }

    }




    /// <summary>
    /// Swaps in button sprites that pic_ref picks for the current size, with medium, big and
    /// large-big groups.
    /// </summary>
    private void choose_button_sizes()
    {
        foreach (GameObject myobject in to_be_sized_medium_buttons)
        {
            myobject.GetComponent<Image>().sprite = pic_ref.sized_medium_button();
        }

        foreach (GameObject myobject in to_be_sized_big_buttons)
        {
            myobject.GetComponent<Image>().sprite = pic_ref.sized_big_button(false);
        }

        foreach (GameObject myobject in to_be_sized_big_buttons_LARGE)
        {
            myobject.GetComponent<Image>().sprite = pic_ref.sized_big_button(true);
        }



    }



    private void initiate_obsessed_gold_bonus()
    {

        // Seven bonus steps, built once at setup.
        obsessed_dwarf_gold_bonus = create_intlist(new int[] { 100, 500, 800, 1000, 1200, 1400, 1600 });
    }


    /// <summary>
    /// One-time scene setup. It fetches the data components from DM, then creates the helper
    /// objects and hands them shared references. calculator is created before nonplayerscript,
    /// which receives it, and fscalculator gets a back-reference to calculator.
    /// </summary>
    public void initiate_my_stuff()
    {
        accepting_player_input = false;

        overlaypanelspanelsized = false;








        pic_ref = DM.GetComponent<ImageReferencer>();
        skill_ref = DM.GetComponent<SkillReferencer>();
        spell_ref = DM.GetComponent<SpellReferencer>();
        item_creator = DM.GetComponent<ItemCreator>();
        insignia_creator = DM.GetComponent<InsigniaCreator>();
        mon_ref = DM.GetComponent<MonsterReferencer>();
        party = DM.GetComponent<Gamedata>().party_data;
        players = DM.GetComponent<Gamedata>().player_data;
        waction_ref = DM.GetComponent<WeaponactionsReferencer>();

        tile_parameters = DM.GetComponent<TileParameters>();

        game_data = DM.GetComponent<Gamedata>();




        Music_mgr = SceneMgr.GetComponent<MusicMgr>();


        choose_button_sizes();







        calculator = new FightCalculationsClass();

        calculator.DM = DM;
        calculator.WorldMgr = WorldMgr;
        calculator.SceneMgr = SceneMgr;

        calculator.f_scene = SceneMgr.GetComponent<FightSceneManagement>();
        calculator.skill_ref = skill_ref;
        calculator.spell_ref = spell_ref;
        calculator.item_ref = DM.GetComponent<ItemReferencer>();
        calculator.waction_ref = waction_ref;
        calculator.tile_parameters = tile_parameters;
        calculator.party = party;
        calculator.players = players;

        calculator.fscalculator = new fightspellresultcalcclass();
        calculator.fscalculator.calculator = calculator;



        visualiser = new FightVisualClass();

        visualiser.DM = DM;
        visualiser.f_scene = SceneMgr.GetComponent<FightSceneManagement>();

        visualiser.players = players;



        arenaMgr = new FightArenaManagerClass();

        arenaMgr.f_scene = SceneMgr.GetComponent<FightSceneManagement>();




        plauto_script = new FightPlayerAutoAttackClass();

        plauto_script.DM = DM;
        plauto_script.f_scene = SceneMgr.GetComponent<FightSceneManagement>();

        plauto_script.players = players;





        QA_script = new FightQuickActionClass();

        QA_script.DM = DM;
        QA_script.f_scene = SceneMgr.GetComponent<FightSceneManagement>();

        QA_script.players = players;


        nonplayerscript = new fightnonplayeractionclass();

        nonplayerscript.f_scene = SceneMgr.GetComponent<FightSceneManagement>();
        nonplayerscript.calculator = calculator;
        nonplayerscript.visualiser = visualiser;
        nonplayerscript.Music_mgr = Music_mgr;
        nonplayerscript.QA_script = QA_script;


        turncode = new FightTurnCode();
        turncode.f_scene = SceneMgr.GetComponent<FightSceneManagement>();



        // Regeneration factors below 0.01 count as unset and are raised to 1, so they never zero
        // out healing.
        if (alternative_HPregeneration_factor_players < 0.01f) { alternative_HPregeneration_factor_players = 1f; }
        if (alternative_HPregeneration_factor_monsters < 0.01f) { alternative_HPregeneration_factor_monsters = 1f; }
        if (MASTER_HPregeneration_factor_all < 0.01f) { MASTER_HPregeneration_factor_all = 1f; }

        initiate_distances_array();

        initiate_obsessed_gold_bonus();

        // Calls flip_all_setactives with true and then false, so it leaves everything in the false
        // state.
        flip_all_setactives(true);
        flip_all_setactives(false);





    }








    /// <summary>
    /// Clearing fight_arena_setup lets the first arena sizing log its height warning.
    /// </summary>
    void Start()
    {
        fight_arena_setup = false;
    }


    /// <summary>
    /// Fires one deferred action per expiry. The flag is cleared before dispatching, so the called
    /// method can arm a new timer. An unknown waiting_for_what just drops the wait.
    /// </summary>
    void Update()
    {
        if (waiting_on_timer && Time.time > waiting_timertrigger)
        {
            waiting_on_timer = false;
            if (waiting_for_what.Equals("mon_acts"))
            {
                nonplayerscript.mon_acts(waiting_for_actor_ID);
            }
            else if (waiting_for_what.Equals("ally_acts"))
            {
                nonplayerscript.ally_acts(waiting_for_actor_ID);
            }
            else if (waiting_for_what.Equals("pl_acts"))
            {
                pl_acts(waiting_for_actor_ID);
            }
            else if (waiting_for_what.Equals("fightturn"))
            {
                turncode.fightturn();
            }
            else if (waiting_for_what.Equals("end_noloot"))
            {
                end_fight_no_loot();
            }
            else if (waiting_for_what.Equals("end_victoryscreen"))
            {
                execute_victory();
            }
            else if (waiting_for_what.Equals("epilogue"))
            {
                execute_epilogue();
            }
            else if (waiting_for_what.Equals("epilogue_prep"))
            {
                execute_epilogue_prep();
            }
            else if (waiting_for_what.Equals("end_fled"))
            {
                execute_fled();
            }
            else if (waiting_for_what.Equals("end_defeat"))
            {
                execute_defeat();
            }
            else if (waiting_for_what.Equals("execute_end_with_loot"))
            {
                execute_leavefightgetloot();
            }
            else if (waiting_for_what.Equals("show_inventory_player"))
            {
                go_to_inventory();
            }
        }


    }


    /// <summary>
    /// Gives a bard's effective proficiency. When drunk, the drunkenness bonus adds to the
    /// pre-drunk value, capped only by maxprof. When sober, the result is also capped by the
    /// current skill proficiency. Example: pre-drunk 5, drunkenness 3, maxprof 10 gives 8. Sober
    /// with proficiency 4 gives 4.
    /// </summary>
    public int what_is_effective_bardpower_prof_incl_drunkness(int plbard, int skillid, int maxprof)
    {
        int proflevel_now = players[plbard].what_is_skill_prof(skillid, true);

        int whatbardwouldbe_beforedrunkness = players[plbard].what_is_effective_bardpower_prof_before_drunkness(skillid);
        int bonus_drunkness = calculator.drunkenness_of_player(plbard);
        int whatbardwouldbe_withdrunkness = whatbardwouldbe_beforedrunkness + bonus_drunkness;
        if (calculator.drunkenness_of_player(plbard) > 0)
        {
            return Mathf.Min(maxprof, whatbardwouldbe_withdrunkness);
        }
        else
        {
            return Mathf.Min(Mathf.Min(maxprof, whatbardwouldbe_beforedrunkness), proflevel_now);
        }

    }


    /// <summary>
    /// Coming back from inventory, the acting player's quick actions are refreshed and the keyboard
    /// state is set again. This works only when a player is acting.
    /// </summary>
    public void return_from_inventory()
    {
        LoadingPopupPanel.SetActive(false);

        if (playeracting > -1)
        {
            update_quickactiondisplay(playeracting);




            SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("fightturn view");
        }
        else
        {
            Debug.LogError("could not set fightturn keyboard state because playeracting was: " + playeracting);
        }


    }

}
