/*
 * Works out what one player's weapon hit does to a monster, and provides tile-search helpers for
 * placing fighters. calc_weapondamagetomon reads the player's current weapon action and rolls for
 * a crit. It then deals slice, pierce and bludgeon damage reduced by the monster's armour, and
 * adds elemental damage reduced by resistance percentages. Bleed, cold, poison and stun state is
 * written straight onto the monster entry, while damage, flags and lifesteal go back in a fresh
 * outcome object. Intermediate values live in class-level fields ending in _cwd, so each call
 * resets them first and two calls must not interleave. The other methods test candidate tiles with
 * fight_movement_possible to find free neighbours, the nearest free ring spot, a random spot in
 * range, or an edge spot for a monster.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using Random = UnityEngine.Random;
using System;
using SpriteTile;

public partial class FightCalculationsClass
{
    /// <summary>
    /// physdam_niveau is a percentage that scales all three physical damage ranges. targettinglevel
    /// matters only for the two bash skills, and realaccuracy only when is_ranged is true. The
    /// monster's hp is only read here, to cap lifesteal; bleedeffect, coldeffect, poisonticker,
    /// stunticker and stuntype are changed directly on all_monsters[monID].
    /// </summary>
    public FightSceneManagement.outcome_playerattack_on_monster calc_weapondamagetomon(int pl, int monID, string targettingtype, int targettingnumber, int targettinglevel, bool backstab_crit, int playersadjacent, int physdam_niveau, int realaccuracy, bool is_ranged)
    {
        // A new outcome object on each call keeps crit, bleed, cold, poison and stun flags from an
        // earlier attack out of this one.
        outcome_cwd = new FightSceneManagement.outcome_playerattack_on_monster();
        shoulder_bash_cwd = false;
        shield_bash_cwd = false;
        // Skill numbers 26 and 27 mark the two bash variants. They later force the bludgeon branch
        // to run even with no bludgeon range, add STR-based damage, and get a second stun roll of
        // their own.
        if (targettingtype.Equals("skill"))
        {
            if (targettingnumber==26)
            {
                shield_bash_cwd = true;
            }
            else if (targettingnumber==27)
            {
                shoulder_bash_cwd = true;
            }
        }

        // These accumulators are shared fields, so they must be zeroed here. physicalrawdam_cwd
        // sums the pre-armour damage of all three physical types and feeds the undead damage floor
        // further down.
        dam_cwd = 0;
        rawdam_cwd = 0;
        leftdamage_cwd = 0;
        acfactor_cwd = 0;
        resfactor_cwd = 0;
        physicalrawdam_cwd = 0;

        aname_cwd = players[pl].platwillaction_name;
        // The action row found by name supplies percentage additions to damage, crit chance, stun
        // chance and bleed chance. The elemental and lifesteal boosts below start at zero and are
        // only set by extra_effect.
        aindex_cwd = waction_ref.index_of_weaponaction(aname_cwd, false);
        actiondamfactor_cwd = waction_ref.weaponactions_data[aindex_cwd].dam_plus;
        actioncritfactor_cwd = waction_ref.weaponactions_data[aindex_cwd].crit_plus;
        actionstunfactor_cwd = waction_ref.weaponactions_data[aindex_cwd].stun_plus;
        actionbleedfactor_cwd = waction_ref.weaponactions_data[aindex_cwd].bleed_plus;
        action_fireboost_cwd = 0;
        action_coldboost_cwd = 0;
        action_coldfreezeboost_cwd = 0;
        action_elecboost_cwd = 0;
        action_magicboost_cwd = 0;
        action_poisonboost_cwd = 0;
        action_drainboost_cwd = 0;
        action_lifestealboost_cwd = 0;

        // extra_effect is a tag followed by '@'-separated integers, for example "damfire@3@7",
        // which rolls a fire boost of 3 to 7 inclusive because the integer Random.Range excludes
        // its upper bound. Only the first matching tag counts, and an unrecognised tag leaves
        // every boost at zero.
        if (!waction_ref.weaponactions_data[aindex_cwd].extra_effect.Equals(string.Empty))
        {
            string exeffect = waction_ref.weaponactions_data[aindex_cwd].extra_effect + string.Empty;
            string[] tmpeffectsplit = exeffect.Split('@');
            if (tmpeffectsplit[0].Equals("damfire"))
            {
                int extrafiredammin = 1;// to be assigned
                int extrafiredammax = 1;// to be assigned
                // The single | runs both TryParse calls. If either fails, an error is logged and
                // the boost stays 0.
                if (!int.TryParse(tmpeffectsplit[1], out extrafiredammin) | !int.TryParse(tmpeffectsplit[2], out extrafiredammax))
                {
                    Debug.LogError("unparseable fire dam special boost in w_attackstyle: " + exeffect);
                }
                else
                {
                    action_fireboost_cwd = Random.Range(extrafiredammin, extrafiredammax+1);
                }
            }
            else if (tmpeffectsplit[0].Equals("damcold"))
            {
                int extracolddammin = 1;// to be assigned
                int extracolddammax = 1;// to be assigned
                int extracoldfreeze = 1;// to be assigned
                // The cold tag takes a third number, a freeze amount. It is added unrolled to the
                // player's cold slow value, while the two damage numbers are rolled like the other
                // tags.
                if (!int.TryParse(tmpeffectsplit[1], out extracolddammin) | !int.TryParse(tmpeffectsplit[2], out extracolddammax) | !int.TryParse(tmpeffectsplit[3], out extracoldfreeze))
                {
                    Debug.LogError("unparseable cold dam special boost in w_attackstyle: " + exeffect);
                }
                else
                {
                    action_coldboost_cwd = Random.Range(extracolddammin, extracolddammax + 1);
                    action_coldfreezeboost_cwd = extracoldfreeze;
                }
            }
            else if (tmpeffectsplit[0].Equals("damelec"))
            {
                int extraelecdammin = 1;// to be assigned
                int extraelecdammax = 1;// to be assigned
                if (!int.TryParse(tmpeffectsplit[1], out extraelecdammin) | !int.TryParse(tmpeffectsplit[2], out extraelecdammax))
                {
                    Debug.LogError("unparseable elec dam special boost in w_attackstyle: " + exeffect);
                }
                else
                {
                    action_elecboost_cwd = Random.Range(extraelecdammin, extraelecdammax + 1);
                }
            }
            else if (tmpeffectsplit[0].Equals("dammagic"))
            {
                int extramagicdammin = 1;// to be assigned
                int extramagicdammax = 1;// to be assigned
                if (!int.TryParse(tmpeffectsplit[1], out extramagicdammin) | !int.TryParse(tmpeffectsplit[2], out extramagicdammax))
                {
                    Debug.LogError("unparseable poison dam special boost in w_attackstyle: " + exeffect);
                }
                else
                {
                    action_magicboost_cwd = Random.Range(extramagicdammin, extramagicdammax + 1);
                }
            }
            else if (tmpeffectsplit[0].Equals("dampoison"))
            {
                int extrapoisondammin = 1;// to be assigned
                int extrapoisondammax = 1;// to be assigned
                if (!int.TryParse(tmpeffectsplit[1], out extrapoisondammin) | !int.TryParse(tmpeffectsplit[2], out extrapoisondammax))
                {
                    Debug.LogError("unparseable poison dam special boost in w_attackstyle: " + exeffect);
                }
                else
                {
                    action_poisonboost_cwd = Random.Range(extrapoisondammin, extrapoisondammax + 1);
                }
            }
            else if (tmpeffectsplit[0].Equals("damdrain"))
            {
                int extradraindammin = 1;// to be assigned
                int extradraindammax = 1;// to be assigned
                if (!int.TryParse(tmpeffectsplit[1], out extradraindammin) | !int.TryParse(tmpeffectsplit[2], out extradraindammax))
                {
                    Debug.LogError("unparseable l/drain dam special boost in w_attackstyle: " + exeffect);
                }
                else
                {
                    action_drainboost_cwd = Random.Range(extradraindammin, extradraindammax + 1);
                }
            }
            else if (tmpeffectsplit[0].Equals("lifesteal"))
            {
                int extralifestealmin = 1;// to be assigned
                int extralifestealmax = 1;// to be assigned
                if (!int.TryParse(tmpeffectsplit[1], out extralifestealmin) | !int.TryParse(tmpeffectsplit[2], out extralifestealmax))
                {
                    Debug.LogError("unparseable lifesteal special boost in w_attackstyle: " + exeffect);
                }
                else
                {
                    action_lifestealboost_cwd = Random.Range(extralifestealmin, extralifestealmax + 1);
                }
            }
        }

        if (is_ranged)
        {
            // Only a positive proficiency in skill 62 adds a ranged damage boost. Accuracy is
            // ignored otherwise.
            int istheskillranged = players[pl].what_is_skill_prof(62, true);
            if (istheskillranged > 0)
            {
                int correctedrealaccuracy = realaccuracy;
                // Accuracy above 300 is flattened in stacked tiers, and above 600 both of the top
                // two tiers apply. For 550: minus 27 gives 523, minus 30 gives 493, minus 15 gives
                // 478. For 700 the result is 560, 450, 420, then 405.
                if (realaccuracy > 600)
                {
                    correctedrealaccuracy = correctedrealaccuracy - (int)(0.7f * (realaccuracy - 500));
                }
                if (realaccuracy > 500)
                {
                    correctedrealaccuracy = correctedrealaccuracy - (int)(0.55f * (realaccuracy - 500));
                }
                if (realaccuracy > 400)
                {
                    correctedrealaccuracy = correctedrealaccuracy - (int)(0.3f * (Mathf.Min(realaccuracy, 500) - 400));
                }
                if (realaccuracy > 300)
                {
                    correctedrealaccuracy = correctedrealaccuracy - (int)(0.15f * (Mathf.Min(realaccuracy, 400) - 300));
                }

                // Integer division runs left to right. With proficiency 10 and corrected accuracy
                // 478: the first term is (16*3)=48; the second is 60/5=12, times ((378/2)+50)=239,
                // giving 2868, /5 = 573, -120 = 453. Max(48, 453) / 10 = 45 extra percentage
                // points of action damage.
                int rangedgearboost = Mathf.Max((istheskillranged + 6)*3, ((istheskillranged + 50) / 5 * (((correctedrealaccuracy-100) / 2) + 50) / 5) - 120) / 10;
                actiondamfactor_cwd = actiondamfactor_cwd + rangedgearboost;
            }
        }

        // This is a percent chance. It is rolled only after all damage is known, and only if that
        // damage is above 0.
        stunchance_cwd = players[pl].plchancestun + actionstunfactor_cwd;

        monspeed_cwd = fscalculator.calc_real_monsterspeed_after_fightspells(monID);
        advanceaction_cwd = all_monsters[monID].mc.actions[0];
        //movetime is made from timecost x function of basemonsterspeed / currentmonsterspeed
        movetime_cwd = advanceaction_cwd.timecost_relevant_to_basespeed * 100 / Mathf.Max(1, monspeed_cwd);
        critchance_cwd = players[pl].plchancecritreal + fscalculator.calc_critboost_for_player_from_fightspells(pl) + actioncritfactor_cwd;
        critresfactor_cwd = fscalculator.rescrit_formonster_afterfightspells(monID);
        // A backstab forces the crit chance to 100. Resistance below 26 is dropped to 0, 26 to 98
        // is halved, and 99 or more stays as it is.
        if (backstab_crit)
        {
            critchance_cwd = 100;
            if (critresfactor_cwd < 26)
            {
                critresfactor_cwd = 0;
            }
            else if (critresfactor_cwd < 99)
            {
                critresfactor_cwd = critresfactor_cwd / 2;
            }
        }
        else
        {
            // Flanking needs a positive base chance. With chance 10, 3 adjacent players and
            // difficulty 5: the modifier is 15, so 10*15/10 = 15; the cap is 10+16-5 = 21; Min
            // gives 15; Max with 10+2 = 12 gives 15. The outer Max guarantees at least +1 per
            // extra adjacent player.
            if (playersadjacent > 1 & critchance_cwd > 0)
            {
                modifier_cwd = (7 + (4 * (playersadjacent - 1)));
                critchance_cwd = Mathf.Max(critchance_cwd + playersadjacent - 1, Mathf.Min(critchance_cwd + 16 - difficulty, (critchance_cwd * modifier_cwd) / 10));
            }
        }
        // Two separate rolls decide the crit: the first must fall below the chance and the second
        // must beat the resistance. Since Random.Range(0,100) never returns more than 99, a
        // resistance of 99 or higher blocks every crit.
        if (Random.Range(0, 100) < critchance_cwd && Random.Range(0, 100) > critresfactor_cwd)
        {
            outcome_cwd.crithit = true;
        }
        // Sums physdamageimpact_percent over active fight spells aimed at all players, at
        // everyone, or at this player alone. While a holy ward is active on this player, only
        // positive percentages are counted.
        phys_multi_cwd = 0;
        for (int il = 0; il < active_fightspells.Count; il++)
        {
            fs_new = active_fightspells[il];
            if ((fs_new.targetgroup.Equals("players") | fs_new.targetgroup.Equals("all") | (fs_new.targetgroup.Equals("player") & fs_new.targetID == pl)) && (!fscalculator.is_there_holyward_active_on_player(pl) | fs_new.physdamageimpact_percent > 0))
            {
                phys_multi_cwd = phys_multi_cwd + fs_new.physdamageimpact_percent;
            }
        }

        // The spell AC boost is added to each of the three armour types. The spell undead bonus is
        // combined with the player's own undead boost further down.
        ACboost_cwd = fscalculator.calc_ACboost_for_monster_from_fightspells(monID);
        undead_fs_bonus_cwd = fscalculator.calc_undeadboost_for_player_from_fightspells(pl);

        //slice:
        slice_max_cwd = physdam_niveau * players[pl].pldam_slice_max / 100;
        // physdam_niveau scales by percent with truncation, for example 80 on a max of 20 gives
        // 16.
        slice_min_cwd = physdam_niveau * players[pl].pldam_slice_min / 100;
        // The branch is skipped when the max is 0 or less, so a minimum alone never deals slice
        // damage.
        if (slice_max_cwd > 0)
        {
            acfactor_cwd = Mathf.Max(0, all_monsters[monID].mc.AC_slice + ACboost_cwd);
            // Each difficulty step from 5 to 8 multiplies armour by 1.15, compounding and
            // truncating. AC 100 at difficulty 8 goes 115, 132, 151, 173.
            if(difficulty>4)
            {
                acfactor_cwd = acfactor_cwd * 115 / 100;
                if (difficulty>5)
                {
                    acfactor_cwd = acfactor_cwd * 115 / 100;
                    if (difficulty > 6)
                    {
                        acfactor_cwd = acfactor_cwd * 115 / 100;
                        if (difficulty > 7)
                        {
                            acfactor_cwd = acfactor_cwd * 115 / 100;
                        }
                    }
                }
            }
            // A crit ignores the minimum and multiplies the max by 1.0 to 2.9 in tenths, because
            // Random.Range(0,20)+10 gives 10 to 29. It also halves armour. For example, max 16
            // with the top roll gives 16*29/10 = 46.
            if (outcome_cwd.crithit)
            {
                rawdam_cwd = slice_max_cwd * (Random.Range(0, 20) + 10) / 10;
                acfactor_cwd = acfactor_cwd / 2;
            }
            else
            {
                rawdam_cwd = Random.Range(slice_min_cwd, slice_max_cwd + 1);
            }
            // Two percentage multipliers are applied one after the other, each with truncation.
            // Raw 40 with spell total 25 and action factor 45 gives 40*125/100 = 50, then
            // 50*145/100 = 72.
            rawdam_cwd = rawdam_cwd * (100 + phys_multi_cwd) / 100;
            rawdam_cwd = rawdam_cwd * (100 + actiondamfactor_cwd) / 100;
            // This pre-armour total is summed before mitigation, so the undead floor below ignores
            // armour.
            physicalrawdam_cwd = physicalrawdam_cwd + rawdam_cwd;
            // This is checked after difficulty scaling and crit halving. Only undead with armour
            // above 10000 are affected, and only when the combined undead boost exceeds 100:
            // armour then becomes 200 minus the boost, not below 0. A boost of 150 gives armour
            // 50.
            if (acfactor_cwd>10000 & all_monsters[monID].mc.is_it_an_undead==true)
            {
                und_boost_cwd = players[pl].plrealundead_boost + undead_fs_bonus_cwd;
                if (und_boost_cwd>100)
                {
                    acfactor_cwd = Mathf.Max(0, 200 - und_boost_cwd);
                }
            }
            // Mitigation subtracts a tenth of the armour, then multiplies by 0.95 raised to
            // armour/10, where the exponent uses integer division. Raw 72 against armour 50 gives
            // 67 * 0.95^5 ≈ 51.8, truncated to 51 and never below 0.
            leftdamage_cwd = (Mathf.Max(0, (int)((rawdam_cwd - 0.1f * acfactor_cwd)*(Mathf.Pow(0.95f,(acfactor_cwd/10))))));
            dam_cwd = dam_cwd + leftdamage_cwd;
        }
        //pierce:
        pierce_max_cwd = physdam_niveau * players[pl].pldam_pierce_max / 100;
        pierce_min_cwd = physdam_niveau * players[pl].pldam_pierce_min / 100;
        // This follows the same pipeline as slice. acfactor_cwd is rebuilt from AC_pierce, so
        // slice's crit halving does not carry over.
        if (pierce_max_cwd > 0)
        {
            acfactor_cwd = Mathf.Max(0, all_monsters[monID].mc.AC_pierce + ACboost_cwd);
            if (difficulty > 4)
            {
                acfactor_cwd = acfactor_cwd * 115 / 100;
                if (difficulty > 5)
                {
                    acfactor_cwd = acfactor_cwd * 115 / 100;
                    if (difficulty > 6)
                    {
                        acfactor_cwd = acfactor_cwd * 115 / 100;
                        if (difficulty > 7)
                        {
                            acfactor_cwd = acfactor_cwd * 115 / 100;
                        }
                    }
                }
            }
            if (outcome_cwd.crithit)
            {
                rawdam_cwd = pierce_max_cwd * (Random.Range(0, 20) + 10) / 10;
                acfactor_cwd = acfactor_cwd / 2;
            }
            else
            {
                rawdam_cwd = Random.Range(pierce_min_cwd, pierce_max_cwd + 1);
            }
            rawdam_cwd = rawdam_cwd * (100 + phys_multi_cwd) / 100;
            rawdam_cwd = rawdam_cwd * (100 + actiondamfactor_cwd) / 100;
            physicalrawdam_cwd = physicalrawdam_cwd + rawdam_cwd;
            if (acfactor_cwd > 10000 & all_monsters[monID].mc.is_it_an_undead == true)
            {
                und_boost_cwd = players[pl].plrealundead_boost + undead_fs_bonus_cwd;
                if (und_boost_cwd > 100)
                {
                    acfactor_cwd = Mathf.Max(0, 200 - und_boost_cwd);
                }
            }
            leftdamage_cwd = (Mathf.Max(0, (int)((rawdam_cwd - 0.1f * acfactor_cwd) * (Mathf.Pow(0.95f, (acfactor_cwd / 10))))));
            dam_cwd = dam_cwd + leftdamage_cwd;
        }

        //bleed:
        bleedratio_cwd = 25;
        // Bleed is rolled before the bludgeon and elemental damage are added, so the bleed amount
        // depends only on slice and pierce damage. It adds Max(1, dam/25) to any existing bleed,
        // for example +2 at 60 damage.
        bleedchance_cwd = players[pl].plchancecut + actionbleedfactor_cwd;
        if (bleedchance_cwd > 0 & all_monsters[monID].mc.does_it_bleed == true)
        {
            if (Random.Range(0, 100) < bleedchance_cwd)
            {
                outcome_cwd.bleedhit = true;
                all_monsters[monID].bleedeffect = (Mathf.Max(1, dam_cwd / bleedratio_cwd)) + all_monsters[monID].bleedeffect;
            }
        }

        //bludg:
        bludg_max_cwd = physdam_niveau * players[pl].pldam_bludg_max / 100;
        bludg_min_cwd = physdam_niveau * players[pl].pldam_bludg_min / 100;
        // Bash skills enter this branch even with no bludgeon range. In that case
        // Random.Range(0,1) and the crit formula both give 0, so all the damage comes from the STR
        // bonus.
        if(bludg_max_cwd > 0 | (shoulder_bash_cwd == true | shield_bash_cwd == true))
        {
            acfactor_cwd = Mathf.Max(0, all_monsters[monID].mc.AC_bludg + ACboost_cwd);
            if (difficulty > 4)
            {
                acfactor_cwd = acfactor_cwd * 115 / 100;
                if (difficulty > 5)
                {
                    acfactor_cwd = acfactor_cwd * 115 / 100;
                    if (difficulty > 6)
                    {
                        acfactor_cwd = acfactor_cwd * 115 / 100;
                        if (difficulty > 7)
                        {
                            acfactor_cwd = acfactor_cwd * 115 / 100;
                        }
                    }
                }
            }
            if (outcome_cwd.crithit)
            {
                rawdam_cwd = bludg_max_cwd * (Random.Range(0, 20) + 10) / 10;
                acfactor_cwd = acfactor_cwd / 2;
            }
            else
            {
                rawdam_cwd = Random.Range(bludg_min_cwd, bludg_max_cwd + 1);
            }

            // The STR bonus is added before the percentage multipliers, so spell and action boosts
            // scale it too. At level 2 with STR 30, a shield bash adds 2*30 = 60 and a shoulder
            // bash adds 1*30 = 30.
            if(shield_bash_cwd)
            {
                rawdam_cwd = rawdam_cwd + (int)((targettinglevel * 0.5f + 1f) * players[pl].plrealSTR);
            }
            else if(shoulder_bash_cwd)
            {
                rawdam_cwd = rawdam_cwd + (int)((targettinglevel * 0.25f + 0.5f) * players[pl].plrealSTR);
            }

            rawdam_cwd = rawdam_cwd * (100 + phys_multi_cwd) / 100;
            rawdam_cwd = rawdam_cwd * (100 + actiondamfactor_cwd) / 100;
            physicalrawdam_cwd = physicalrawdam_cwd + rawdam_cwd;
            if (acfactor_cwd > 10000 & all_monsters[monID].mc.is_it_an_undead == true)
            {
                und_boost_cwd = players[pl].plrealundead_boost + undead_fs_bonus_cwd;
                if (und_boost_cwd > 100)
                {
                    acfactor_cwd = Mathf.Max(0, 200 - und_boost_cwd);
                }
            }
            leftdamage_cwd = (Mathf.Max(0, (int)((rawdam_cwd - 0.1f * acfactor_cwd) * (Mathf.Pow(0.95f, (acfactor_cwd / 10))))));
            dam_cwd = dam_cwd + leftdamage_cwd;
        }

        //real undead boost:
        if(all_monsters[monID].mc.is_it_an_undead==true & players[pl].plrealundead_boost+undead_fs_bonus_cwd>0)
        {
            // The percentage boost applies only to physical damage, because elemental damage is
            // added later. The floor stops armour pushing undead damage below boost% of the
            // pre-armour total. For example, boost 50, dam 30 and raw 100 give 45, which is raised
            // to 50.
            und_boost_cwd = players[pl].plrealundead_boost + undead_fs_bonus_cwd;
            dam_cwd = dam_cwd * (100 + und_boost_cwd) / 100;
            minimumforundeads_cwd = und_boost_cwd * physicalrawdam_cwd / 100;
            if (dam_cwd < minimumforundeads_cwd)
            {
                dam_cwd = minimumforundeads_cwd;
            }
        }

        //elec:
        elec_max_cwd = players[pl].pldam_elec_max + action_elecboost_cwd;
        // Elemental damage skips armour and is cut by a resistance percentage. Resistance 30 turns
        // 10 into 7. Resistance of 100 or more gives 0 through the Max, and negative resistance
        // increases the damage. The particles and sound play whenever this branch runs, even for 0
        // damage.
        elec_min_cwd = players[pl].pldam_elec_min + action_elecboost_cwd;
        if (elec_max_cwd > 0)
        {
            rawdam_cwd = Random.Range(elec_min_cwd, elec_max_cwd + 1);
            resfactor_cwd = fscalculator.reselec_formonster_afterfightspells(monID);
            leftdamage_cwd = Mathf.Max(0, rawdam_cwd*(100 - resfactor_cwd) / 100);
            dam_cwd = dam_cwd + leftdamage_cwd;
            f_scene.visualiser.show_particles_elec_immediate(all_monsters[monID].posx, all_monsters[monID].posy);
            f_scene.Music_mgr.play_lightning_sound();
        }

        //fire:
        fire_max_cwd = players[pl].pldam_fire_max + action_fireboost_cwd;
        fire_min_cwd = players[pl].pldam_fire_min + action_fireboost_cwd;
        // The player's fire boost is added after the roll, and it also counts in the entry test,
        // so a boost alone is enough to deal fire damage.
        f_boost_cwd = fscalculator.calc_fire_boost_for_player(pl);
        if (fire_max_cwd+f_boost_cwd > 0)
        {
            rawdam_cwd = Random.Range(fire_min_cwd, fire_max_cwd + 1) + f_boost_cwd;
            resfactor_cwd = fscalculator.resfire_formonster_afterfightspells(monID);
            leftdamage_cwd = Mathf.Max(0,rawdam_cwd * (100 - resfactor_cwd) / 100);
            dam_cwd = dam_cwd + leftdamage_cwd;
            // The fire damage actually dealt melts the same amount of existing cold effect, down
            // to no less than 0.
            if (all_monsters[monID].coldeffect>0)
            {
                all_monsters[monID].coldeffect = Mathf.Max(0, all_monsters[monID].coldeffect - (Mathf.Max(0,leftdamage_cwd)));
            }
            f_scene.visualiser.show_particles_fire_immediate(all_monsters[monID].posx, all_monsters[monID].posy);
            f_scene.Music_mgr.play_spell_sound("fire");
        }

        //drain:
        drain_max_cwd = players[pl].pldam_drain_max + action_drainboost_cwd;
        drain_min_cwd = players[pl].pldam_drain_min + action_drainboost_cwd;
        // This works like fire, with a drain boost from the player and no visual or sound.
        d_boost_cwd = fscalculator.calc_drainboost_for_player(pl);
        if (drain_max_cwd + d_boost_cwd > 0)
        {
            rawdam_cwd = Random.Range(drain_min_cwd, drain_max_cwd + 1) + d_boost_cwd;
            resfactor_cwd = fscalculator.resdrain_formonster_afterfightspells(monID);
            leftdamage_cwd = Mathf.Max(0, rawdam_cwd * (100 - resfactor_cwd) / 100);
            dam_cwd = dam_cwd + leftdamage_cwd;
        }

        //cold:
        cold_max_cwd = players[pl].pldam_cold_max + action_coldboost_cwd;
        cold_min_cwd = players[pl].pldam_cold_min + action_coldboost_cwd;
        coldeff_cwd = players[pl].pldam_cold_slow + action_coldfreezeboost_cwd;
        // The branch also runs when only a slow value exists. The slow is reduced by cold
        // resistance like the damage, so slow 20 at resistance 50 gives 10, and coldhit is set
        // only if some slow remains.
        if (cold_max_cwd  > 0 | coldeff_cwd > 0)
        {
            rawdam_cwd = Random.Range(cold_min_cwd, cold_max_cwd + 1);
            resfactor_cwd = fscalculator.rescold_formonster_afterfightspells(monID);
            leftdamage_cwd = Mathf.Max(0, rawdam_cwd*(100 - resfactor_cwd) / 100);
            dam_cwd = dam_cwd + leftdamage_cwd;
            coldeff_cwd = Mathf.Max(0, coldeff_cwd*(100 - resfactor_cwd) / 100);
            if (coldeff_cwd>0)
            {
                outcome_cwd.coldhit = true;
                all_monsters[monID].coldeffect = all_monsters[monID].coldeffect+coldeff_cwd;
            }
            f_scene.visualiser.show_particles_cold_immediate(all_monsters[monID].posx, all_monsters[monID].posy);
            f_scene.Music_mgr.play_fight_sound("freeze");
        }

        //magic:
        magic_max_cwd = players[pl].pldam_magic_max + action_magicboost_cwd;
        magic_min_cwd = players[pl].pldam_magic_min + action_magicboost_cwd;
        // Unlike fire, drain and poison, magic gets no extra player boost beyond the action's
        // roll.
        if (magic_max_cwd>0)
        {
            rawdam_cwd=Random.Range(magic_min_cwd, magic_max_cwd+1);
            resfactor_cwd = fscalculator.resmagic_formonster_afterfightspells(monID);
            leftdamage_cwd = Mathf.Max(0, rawdam_cwd * (100 - resfactor_cwd) / 100);
            dam_cwd = dam_cwd + leftdamage_cwd;
        }

        //poison:
        poison_max_cwd = players[pl].pldam_poison_max + action_poisonboost_cwd;
        poison_min_cwd = players[pl].pldam_poison_min + action_poisonboost_cwd;
        p_boost_cwd = fscalculator.calc_poisonboost_for_player(pl);
        if (poison_max_cwd+p_boost_cwd>0)
        {
            resfactor_cwd = fscalculator.respoison_formonster_afterfightspells(monID);
            // Resistance is checked before rolling, so at 100 or more nothing happens and
            // poisonhit stays false. The full roll goes into poisonticker, while only the resisted
            // share is added to this hit's damage: a roll of 12 at resistance 25 adds 12 to the
            // ticker and 9 to the damage.
            if (resfactor_cwd<100)
            {
                rawdam_cwd = Random.Range(poison_min_cwd, poison_max_cwd + 1)+p_boost_cwd;
                outcome_cwd.poisonhit = true;
                all_monsters[monID].poisonticker = all_monsters[monID].poisonticker + rawdam_cwd;
                leftdamage_cwd = Mathf.Max(0, rawdam_cwd * (100 - resfactor_cwd) / 100);
                dam_cwd = dam_cwd + leftdamage_cwd;
            }
        }

        // The stun roll sees the full total of physical and elemental damage, and it needs that
        // damage above 0.
        if (Random.Range(0, 100) < stunchance_cwd & dam_cwd>0)
        {
            outcome_cwd.stunhit = "stunning";
            float ld = 1f;
            // When the monster's STR is more than twice the player's, ld = (monster/player)^0.66
            // shortens the stun. The duration is movetime scaled by player/monster STR and capped
            // at 2*movetime. With movetime 62 and equal STR the stun lasts 62; at STR 60 against
            // 20 it is capped at 124. The Max never shortens a stun already in place.
            if (all_monsters[monID].mc.str*10/players[pl].plrealSTR > 20)
            {
                ld = Mathf.Pow(((all_monsters[monID].mc.str+0.0001f) / (players[pl].plrealSTR)), 0.66f);
            }
            all_monsters[monID].stunticker = Mathf.Max(Mathf.Min(2 * movetime_cwd, (int)(movetime_cwd * ((players[pl].plrealSTR)) /((all_monsters[monID].mc.str)) / ld)), all_monsters[monID].stunticker);
            all_monsters[monID].stuntype = "stunned";
        }

        //shieldslam/bodyslam preparations:
        if(shield_bash_cwd==true|shoulder_bash_cwd==true)
        {
            // This stun roll is separate from and in addition to the regular one. Its base is 8 +
            // 3*level, and a shield bash adds 5 + 2*level. At level 2 with equal STR, a shield
            // bash has a 23% chance. The duration uses the same formula.
            stunbase_cwd = 8 + (targettinglevel * 3);
            if (shield_bash_cwd)
            {
                stunbase_cwd = stunbase_cwd + 5+(targettinglevel * 2);
            }
            stunchance_cwd = stunbase_cwd * players[pl].plrealSTR / Mathf.Max(1, all_monsters[monID].mc.str);
            if (Random.Range(0, 100) < stunchance_cwd & dam_cwd > 0)
            {
                outcome_cwd.stunhit = "stunning";
                float ld = 1f;
                if (all_monsters[monID].mc.str*10/ players[pl].plrealSTR > 20)
                {
                    ld = Mathf.Pow((all_monsters[monID].mc.str + 0.0001f) / (players[pl].plrealSTR), 0.66f);
                    Debug.Log("pl physical vs mon stun deescalate is " +ld);
                }
                all_monsters[monID].stunticker = Mathf.Max(Mathf.Min(2*movetime_cwd, (int)(movetime_cwd * ((players[pl].plrealSTR)) / ((all_monsters[monID].mc.str))/ld)), all_monsters[monID].stunticker);
                all_monsters[monID].stuntype = "stunned";
            }
        }

        //lifesteal:
        if (players[pl].pllifesteal + action_lifestealboost_cwd > 0)
        {
            // The steal percentage applies to damage capped at the monster's remaining hp. A
            // remainder of 50 or more rounds up unless the value already equals that capped
            // damage. The value is at least 1 before the final cap at the player's missing hp. For
            // example, 15% of 30 is 450/100 = 4, with remainder 50 rounding up to 5; a player
            // missing 3 hp gets 3.
            maxdam_cwd = Mathf.Min(dam_cwd,all_monsters[monID].hp);
            stealvalue_cwd = Mathf.Max(1,Mathf.Min(maxdam_cwd, ((players[pl].pllifesteal + action_lifestealboost_cwd) * maxdam_cwd / 100)));
            if (((players[pl].pllifesteal + action_lifestealboost_cwd) * maxdam_cwd) % 100 > 49 & stealvalue_cwd < maxdam_cwd)
            {
                stealvalue_cwd = stealvalue_cwd + 1;
            }
            maxsteal_cwd= Mathf.Min(stealvalue_cwd, players[pl].plhpmax - players[pl].plhp);
            outcome_cwd.lifestealresult = maxsteal_cwd;
        }
        else
        {
            outcome_cwd.lifestealresult = 0;
        }

        // The damage already includes armour, resistance and undead adjustments; it is a total of
        // this hit only.
        outcome_cwd.damage = dam_cwd;
        return outcome_cwd;
    }

    /// <summary>
    /// Scans the fixed six fight slots. The result is true if any slot has status "alive" and the
    /// player is either not god_invisible or see_invisibles is true.
    /// </summary>
    public bool anyone_alive(bool see_invisibles)
    {
        result_aa = false;
        for (int i = 0; i < 6; i++)
        {
            if (fight_playerdata[i].status.Equals("alive") & (!players[i].god_invisible|(players[i].god_invisible==true & see_invisibles==true)))
            {
                result_aa = true;
            }
        }
        return result_aa;
    }

    /// <summary>
    /// Returns the free orthogonal neighbours of the player's current fight position.
    /// </summary>
    public List<Int2> free_neighbor_tiles_player(int pl)
    {
        int playerx = fight_playerdata[pl].posx;
        int playery = fight_playerdata[pl].posy;
        return free_neighbor_tiles_to_pos(playerx,playery);
    }

    /// <summary>
    /// Tests the four orthogonal tiles in the order +x, -x, +y, -y and returns a new list of those
    /// that fight_movement_possible accepts. The list may be empty.
    /// </summary>
    public List<Int2> free_neighbor_tiles_to_pos(int startx_fnt, int starty_fnt)
    {
        resultcoords_fnt = new List<Int2>();
        if (fight_movement_possible(startx_fnt + 1, starty_fnt))
        {
            resultcoords_fnt.Add(new Int2(startx_fnt + 1, starty_fnt));
        }
        if (fight_movement_possible(startx_fnt - 1, starty_fnt))
        {
            resultcoords_fnt.Add(new Int2(startx_fnt - 1, starty_fnt));
        }
        if (fight_movement_possible(startx_fnt, starty_fnt + 1))
        {
            resultcoords_fnt.Add(new Int2(startx_fnt, starty_fnt + 1));
        }
        if (fight_movement_possible(startx_fnt, starty_fnt - 1))
        {
            resultcoords_fnt.Add(new Int2(startx_fnt, starty_fnt - 1));
        }
        return resultcoords_fnt;
    }

    /// <summary>
    /// distance_coords maps ring distance to relative offsets, and keys 1 to 4 must exist. A wider
    /// ring is searched only when every closer ring has no free tile. A random free offset from the
    /// first ring that has one is then turned into absolute coordinates. If nothing is free within
    /// ring 4, a warning is logged and (-1,-1) is returned.
    /// </summary>
    public Int2 closest_free_spot_to_me(int startx, int starty, Dictionary<int, List<Int2>> distance_coords)
    {
        result_cfstm = new Int2(-1, -1);
        resultcoords_cfstm = new List<Int2>();
        checkx_cfstm = startx;
        checky_cfstm = starty;
        foreach (Int2 coordinates in distance_coords[1])
        {
            checkx_cfstm = startx + coordinates.x;
            checky_cfstm = starty + coordinates.y;
            if (fight_movement_possible(checkx_cfstm, checky_cfstm))
            {
                resultcoords_cfstm.Add(coordinates);
            }
        }
        if (resultcoords_cfstm.Count<1)
        {
            foreach (Int2 coordinates in distance_coords[2])
            {
                checkx_cfstm = startx + coordinates.x;
                checky_cfstm = starty + coordinates.y;
                if (fight_movement_possible(checkx_cfstm, checky_cfstm))
                {
                    resultcoords_cfstm.Add(coordinates);
                }
            }
            if (resultcoords_cfstm.Count < 1)
            {
                foreach (Int2 coordinates in distance_coords[3])
                {
                    checkx_cfstm = startx + coordinates.x;
                    checky_cfstm = starty + coordinates.y;
                    if (fight_movement_possible(checkx_cfstm, checky_cfstm))
                    {
                        resultcoords_cfstm.Add(coordinates);
                    }
                }
                if (resultcoords_cfstm.Count < 1)
                {
                    foreach (Int2 coordinates in distance_coords[4])
                    {
                        checkx_cfstm = startx + coordinates.x;
                        checky_cfstm = starty + coordinates.y;
                        if (fight_movement_possible(checkx_cfstm, checky_cfstm))
                        {
                            resultcoords_cfstm.Add(coordinates);
                        }
                    }
                }
            }
        }
        if (resultcoords_cfstm.Count>0)
        {
            result_cfstm = resultcoords_cfstm[Random.Range(0, resultcoords_cfstm.Count)];
            result_cfstm.x = result_cfstm.x + startx;
            result_cfstm.y = result_cfstm.y + starty;
        }
        else
        {
            Debug.LogWarning("not a single result for close by");
        }
        return result_cfstm;
    }

    public Int2 random_free_spot(int startx, int starty, int maxrange)
    {
        // Each axis is drawn from Max(1, start-range) up to, but excluding, Min(arena size plus
        // extra, start+range), since the integer Random.Range excludes its upper bound.
        checkx_cfstm = Random.Range(Mathf.Max(1, startx - maxrange), Mathf.Min(arenasize_x + extra_if_not_arenafight_fmp, startx + maxrange));
        checky_cfstm = Random.Range(Mathf.Max(1, starty - maxrange), Mathf.Min(arenasize_y + extra_if_not_arenafight_fmp, starty + maxrange));
        int stopper = 0;
        wrong_ones_rfs = new List<string>();
        bool result = false;
        // Stops after 100 random tries. Each rejected coordinate is recorded so the warning can
        // list every attempt before (-1,-1) is returned.
        while (stopper < 100 & !result)
        {
            stopper++;
            result = fight_movement_possible(checkx_cfstm, checky_cfstm);
            if (!result)
            {
                wrong_ones_rfs.Add(string.Empty + checkx_cfstm + "," + checky_cfstm + ", ");
                checkx_cfstm = Random.Range(Mathf.Max(1, startx - maxrange), Mathf.Min(arenasize_x + extra_if_not_arenafight_fmp, startx + maxrange));
                checky_cfstm = Random.Range(Mathf.Max(1, starty - maxrange), Mathf.Min(arenasize_y + extra_if_not_arenafight_fmp, starty + maxrange));
            }
        }
        if(result)
        {
            return new Int2(checkx_cfstm, checky_cfstm);
        }
        else
        {
            string ws = string.Empty;
            foreach(string w in wrong_ones_rfs)
            {
                ws = ws + w;
            }
            Debug.LogWarning("could not find range " + maxrange+" spot. tries: " +ws);
            return new Int2(-1, -1);
        }
    }
        
    /// <summary>
    /// Gives the spot where a monster enters at the arena edge, or (-1,-1) if no tile qualifies.
    /// </summary>
    public Int2 closest_edge_spot_for_mon()
    {

        result_cesfm = new Int2(-1, -1);
        // Special arenas hand the choice to arenaMgr. Otherwise the candidates are the free tiles
        // on the top and bottom rows in the right half, from arenasize_x/2+1 onward (6 to 10 for a
        // width of 10), plus the whole right column.
        if (f_scene.this_is_MIN_based_specialarena)
        {
            result_cesfm = f_scene.arenaMgr.mob_edge_position_for_arena(false);
        }
        else
        {
            resultcoords_cesfm = new List<Int2>();
            for (cx_cesfm = ((arenasize_x / 2) + 1); cx_cesfm < arenasize_x + 1; cx_cesfm++)
            {
                cy_cesfm = 1;
                if (fight_movement_possible(cx_cesfm, cy_cesfm))
                {
                    resultcoords_cesfm.Add(new Int2(cx_cesfm, cy_cesfm));
                }
                cy_cesfm = arenasize_y;
                if (fight_movement_possible(cx_cesfm, cy_cesfm))
                {
                    resultcoords_cesfm.Add(new Int2(cx_cesfm, cy_cesfm));
                }
            }
            // Corner tiles on the right column can also have been added by the row loop, so they
            // can appear twice and are picked more often.
            for (cy_cesfm = 1; cy_cesfm < arenasize_y + 1; cy_cesfm++)
            {
                cx_cesfm = arenasize_x;
                if (fight_movement_possible(cx_cesfm, cy_cesfm))
                {
                    resultcoords_cesfm.Add(new Int2(cx_cesfm, cy_cesfm));
                }
            }
            if (resultcoords_cesfm.Count > 0)
            {
                result_cesfm = resultcoords_cesfm[Random.Range(0, resultcoords_cesfm.Count)];
            }
        }
        return result_cesfm;
    }
}
