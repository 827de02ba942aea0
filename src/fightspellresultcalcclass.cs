/*
 * Answers questions about the fight's active spell effects for party members, allies and monsters.
 * Every method scans the shared list calculator.active_fightspells and decides which entries apply
 * to a combatant by checking the entry's targetgroup and targetID. A stat method starts from a
 * base value, either the combatant's own figure or zero, and adds boosts or folds in resistance
 * percentages from each matching entry. The other methods answer yes/no or count questions about
 * particular skills or spells, and a few of them add, merge or remove entries. The holy ward check
 * is reused by the player-side methods to drop penalties, so that only positive impacts count
 * while the ward is up.
 */
using UnityEngine;
using System.Collections.Generic;

public class fightspellresultcalcclass 
{
	/// <summary>
	/// Holds the fight state that every method reads: active_fightspells, players,
	/// fight_playerdata, all_allies, all_monsters and f_scene. It must be assigned before any
	/// method is called, because the constructor leaves it null and every method dereferences it.
	/// </summary>
	public FightCalculationsClass calculator;


	/// <summary>
	/// Does no setup. The caller assigns calculator afterwards.
	/// </summary>
	public fightspellresultcalcclass(){}





	/// <summary>
	/// Finds the overclock level on player pl from skill 35 entries that target that player alone.
	/// If several entries match, the last one in list order wins; the levels are not summed.
	/// Returns 0 when none match.
	/// </summary>
	public int active_overclock_level(int pl){
		int returner = 0; 
		int loopLength = calculator.active_fightspells.Count;
		fightspellClass theSpell;
		for (int z = 0; z < loopLength; z++) {
		
			theSpell = calculator.active_fightspells[z];
			// Only single-target ("player") entries count here. An entry aimed at the whole
			// "players" group is ignored.
			if (theSpell.origin_ID == 35 && theSpell.origin_spellskill == "skill" && theSpell.targetgroup == "player" && theSpell.targetID == pl) {
                returner = theSpell.overclock_level;
			}
		}
		return returner;
	}





    /// <summary>
    /// Sums angel_plea_level over all entries with a positive level, whatever their target. For
    /// example, two entries at levels 2 and 3 give 5. When remove_them is true, each counted entry
    /// is also passed to f_scene.remove_fightspell as it is found.
    /// </summary>
    public int current_plea_song_level(bool remove_them)
    {
        int returner = 0;
        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        // The loop walks from the end of the list toward the start. If remove_fightspell shortens
        // active_fightspells, the indices still to be visited stay valid.
        for (int z = (loopLength - 1); z > -1; z--)
        {

            theSpell = calculator.active_fightspells[z];
            if (theSpell.angel_plea_level > 0)
            {
                returner = returner + theSpell.angel_plea_level;
                if (remove_them)
                {
                    calculator.f_scene.remove_fightspell(z);
                }
            }
        }
        return returner;
    }

    /// <summary>
    /// Returns true if any time_distortion entry covers player pl, whether it targets the whole
    /// party, everyone, or this one player. calc_real_playerspeed_after_fightspells uses it to cap
    /// speed.
    /// </summary>
    public bool is_there_timedistortion_active_on_player(int pl)
    {
        bool returner = false;
        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;


        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            // && binds tighter than ||, so the targetID test applies only to the "player" case.
            // Entries aimed at "players" or "all" match any pl.
            if (theSpell.time_distortion == true && (theSpell.targetgroup == "players" || theSpell.targetgroup == "all" || theSpell.targetgroup == "player" && theSpell.targetID == pl))
            {
                returner = true;
            }

        }
        return returner;
    }

    /// <summary>
    /// Collects caster_id from every oath entry aimed at player pl alone. A caster with several
    /// such entries appears once per entry. Oaths aimed at a group are not returned. The result is
    /// an empty list when none match.
    /// </summary>
    public List<int> tell_me_oathgivers(int pl)
    {
        List<int> returner = new List<int>();
        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;


        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if (theSpell.oath == true && theSpell.targetgroup == "player" && theSpell.targetID == pl)
            {
                returner.Add(theSpell.caster_id);
            }

        }
        return returner;
    }

    /// <summary>
    /// Uses the same target rule as the time distortion check: any magicblock entry on the whole
    /// party, on everyone, or on this player gives true.
    /// </summary>
    public bool is_there_magicblock_active_on_player(int pl)
    {
        bool returner = false;
        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;


        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if (theSpell.magicblock == true && (theSpell.targetgroup == "players" || theSpell.targetgroup == "all" || theSpell.targetgroup == "player" && theSpell.targetID == pl))
            {
                returner = true;
            }

        }
        return returner;
    }

    /// <summary>
    /// Holy ward is a skill 52 entry aimed at pl alone. Group-targeted entries with that ID do not
    /// count. Most player stat methods call this inside their loop, so the list is rescanned for
    /// each candidate entry.
    /// </summary>
    public bool is_there_holyward_active_on_player(int pl)
    {
        bool returner = false;
        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;


        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if (theSpell.origin_ID == 52 && theSpell.origin_spellskill == "skill" && theSpell.targetgroup == "player" && theSpell.targetID == pl)
            {
                returner = true;
            }

        }
        return returner;
    }



    /// <summary>
    /// Returns the sum of flee_prevention over every skill 16 entry, whatever its target, rather
    /// than a bool. It is 0 when no such entry exists.
    /// </summary>
    public int is_taunt_active()
    {
        int returner = 0;
        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;


        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if (theSpell.origin_ID == 16 && theSpell.origin_spellskill == "skill")
            {
                returner = returner + theSpell.flee_prevention;
            }

        }
        return returner;
    }

    /// <summary>
    /// Sums hp_regen_boost from the entries that cover one combatant. Exactly one of the two flags
    /// must be true: a_player_or_ally chooses the party-side target groups and a_monster chooses
    /// the monster side, with theid compared against targetID.
    /// </summary>
    public int confirm_hpregen_boost_from_fightspells(bool a_player_or_ally, bool a_monster, int theid)
    {
        int returner = 0;
        int loopLength = calculator.active_fightspells.Count;
        // If both flags or neither flag is set, an error is logged and the method returns 0
        // without scanning.
        if (a_player_or_ally && a_monster)
        {
            Debug.LogError("cannot ask for two types at once for hpregen boost check");
        }
        else if (!a_player_or_ally && !a_monster)
        {
            Debug.LogError("cannot ask for NO types for hpregen boost check");
        }
        else if (a_player_or_ally)
        {
            fightspellClass theSpell;
            for (int z = 0; z < loopLength; z++)
            {
                theSpell = calculator.active_fightspells[z];
                if (theSpell.targetgroup == "players" || theSpell.targetgroup == "all" || theSpell.targetgroup == "player" && theSpell.targetID == theid)
                {
                    returner = returner + theSpell.hp_regen_boost;
                }

            }

        }
        else if (a_monster)
        {
            fightspellClass theSpell;
            for (int z = 0; z < loopLength; z++)
            {
                theSpell = calculator.active_fightspells[z];
                if (theSpell.targetgroup == "monsters" || theSpell.targetgroup == "all" || theSpell.targetgroup == "monster" && theSpell.targetID == theid)
                {
                    returner = returner + theSpell.hp_regen_boost;
                }

            }
        }
        return returner;
    }

    /// <summary>
    /// Same flag rules and target matching as the hp regen boost method. It returns true as soon as
    /// any covering entry has hp_regen_prevention set, and false in both invalid-flag cases.
    /// </summary>
    public bool confirm_hpregen_block_from_fightspells(bool a_player_or_ally, bool a_monster, int theid)
    {
        bool returner = false;
        int loopLength = calculator.active_fightspells.Count;
        if (a_player_or_ally && a_monster)
        {
            Debug.LogError("cannot ask for two types at once for hpregen block check");
        }
        else if (!a_player_or_ally && !a_monster)
        {
            Debug.LogError("cannot ask for NO types for hpregen block check");
        }
        else if (a_player_or_ally)
        {
            fightspellClass theSpell;

            for (int z = 0; z < loopLength; z++)
            {
                theSpell = calculator.active_fightspells[z];
                if ((theSpell.targetgroup == "players" || theSpell.targetgroup == "all" || theSpell.targetgroup == "player" && theSpell.targetID == theid) && theSpell.hp_regen_prevention)
                {
                    returner = true;
                }

            }

        }
        else if (a_monster)
        {
            fightspellClass theSpell;
            for (int z = 0; z < loopLength; z++)
            {
                theSpell = calculator.active_fightspells[z];
                if ((theSpell.targetgroup == "monsters" || theSpell.targetgroup == "all" || theSpell.targetgroup == "monster" && theSpell.targetID == theid) && theSpell.hp_regen_prevention)
                {
                    returner = true;
                }

            }
        }
        return returner;
    }

    /// <summary>
    /// Works out a monster's speed: its base speed minus coldeffect, with a floor of 20, and then
    /// each covering entry's speedimpact_absolute. An out-of-range mid logs an error and returns
    /// the default of 20. Only the upper bound of mid is checked.
    /// </summary>
    public int calc_real_monsterspeed_after_fightspells(int mid)
    {
        int returner = 20;
        if (calculator.all_monsters.Count > mid)
        {
            returner = Mathf.Max(20, (calculator.all_monsters[mid].mc.speed - calculator.all_monsters[mid].coldeffect));
            fightspellClass theSpell;
            int loopLength = calculator.active_fightspells.Count;
            for (int z = 0; z < loopLength; z++)
            {
                theSpell = calculator.active_fightspells[z];
                if (theSpell.targetgroup == "monsters" || theSpell.targetgroup == "all" || theSpell.targetgroup == "monster" && theSpell.targetID == mid)
                {
                    returner = returner + theSpell.speedimpact_absolute;
                    // The floor of 20 is applied after every single entry, so the order of entries
                    // changes the result. From base 30, applying -20 then +15 gives 30→10→20→35,
                    // but applying +15 then -20 gives 30→45→25.
                    returner = Mathf.Max(20, returner);
                }

            }
        }
        else
        {
            Debug.LogError("invalvid monid in speed calc: " + mid);
        }
        return returner;
    }
    /// <summary>
    /// Sums accuracyimpact_absolute from entries covering monster mid. Unlike the player version,
    /// no ward filter applies, so penalties always count.
    /// </summary>
    public int calc_accuracyboost_for_monster(int mid)
    {
        int returner = 0;
        int loopLength = calculator.active_fightspells.Count;
        fightspellClass theSpell;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "monsters" || theSpell.targetgroup == "all" || theSpell.targetgroup == "monster" && theSpell.targetID == mid) && theSpell.accuracyimpact_absolute != 0)
            {
                returner = returner + theSpell.accuracyimpact_absolute;
            }

        }
        return returner;
    }
    /// <summary>
    /// Rolls a bonus for each covering entry whose poisonboost_max is non-zero and sums the rolls.
    /// The result is random, so two calls in the same moment can return different totals.
    /// </summary>
    public int calc_poisonboost_for_player(int pl)
    {
        int returner = 0;
        int loopLength = calculator.active_fightspells.Count;
        fightspellClass theSpell;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "players" || theSpell.targetgroup == "all" || theSpell.targetgroup == "player" && theSpell.targetID == pl) && theSpell.poisonboost_max != 0)
            {
                // The integer overload of UnityEngine.Random.Range excludes its upper bound, and
                // the +1 makes max reachable. For example, min 2 and max 5 call Range(2, 6), which
                // yields 2 to 5.
                returner = returner + UnityEngine.Random.Range(theSpell.poisonboost_min, (1 + theSpell.poisonboost_max));
            }

        }
        return returner;
    }

    /// <summary>
    /// Works the same way as the poison boost: one inclusive random roll per covering entry with a
    /// non-zero drainboost_max, summed.
    /// </summary>
    public int calc_drainboost_for_player(int pl)
    {
        int returner = 0;
        int loopLength = calculator.active_fightspells.Count;
        fightspellClass theSpell;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "players" || theSpell.targetgroup == "all" || theSpell.targetgroup == "player" && theSpell.targetID == pl) && theSpell.drainboost_max != 0)
            {
                returner = returner + UnityEngine.Random.Range(theSpell.drainboost_min, (1 + theSpell.drainboost_max));
            }

        }
        return returner;
    }

    /// <summary>
    /// Works the same way as the poison boost: one inclusive random roll per covering entry with a
    /// non-zero fire_boost_max, summed.
    /// </summary>
    public int calc_fire_boost_for_player(int pl)
    {
        int returner = 0;
        int loopLength = calculator.active_fightspells.Count;
        fightspellClass theSpell;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "players" || theSpell.targetgroup == "all" || theSpell.targetgroup == "player" && theSpell.targetID == pl) && theSpell.fire_boost_max != 0)
            {
                returner = returner + UnityEngine.Random.Range(theSpell.fire_boost_min, (1 + theSpell.fire_boost_max));
            }

        }
        return returner;
    }
    /// <summary>
    /// Sums accuracyimpact_absolute over the entries covering player pl.
    /// </summary>
    public int calc_accuracyboost_for_player(int pl)
    {
        int returner = 0;
        int loopLength = calculator.active_fightspells.Count;
        fightspellClass theSpell;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            // While pl has holy ward, only positive impacts pass. For example, entries of +10 and
            // -15 give -5 without the ward and +10 with it.
            if ((theSpell.targetgroup == "players" || theSpell.targetgroup == "all" || theSpell.targetgroup == "player" && theSpell.targetID == pl) && theSpell.accuracyimpact_absolute != 0 && (!is_there_holyward_active_on_player(pl) || theSpell.accuracyimpact_absolute > 0))
            {
                returner = returner + theSpell.accuracyimpact_absolute;
            }

        }
        return returner;
    }
    /// <summary>
    /// Works out a monster's evade: its base evade minus coldeffect, with a floor of 1, and then
    /// each covering non-zero evadeimpact_absolute. mid is not range-checked here.
    /// </summary>
    public int calc_real_monsterevade_after_fightspells(int mid)
    {
        int returner = Mathf.Max(1, (calculator.all_monsters[mid].mc.evade - calculator.all_monsters[mid].coldeffect));
        int loopLength = calculator.active_fightspells.Count;
        fightspellClass theSpell;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "monsters" || theSpell.targetgroup == "all" || theSpell.targetgroup == "monster" && theSpell.targetID == mid) && theSpell.evadeimpact_absolute != 0)
            {
                // The assignment inside Max runs first, and then the floor of 20 applies after
                // each matching entry. Once any entry matches, the result is at least 20 even if
                // the base was lower. For example, base 10 with a -5 entry gives 5, which rises to
                // 20.
                returner = Mathf.Max(20, returner = returner + theSpell.evadeimpact_absolute);
            }

        }
        return returner;
    }

    /// <summary>
    /// Works out a player's or ally's evade from the base value, then covering entries filtered by
    /// the ward, using the same per-entry floor of 20 as the monster version.
    /// </summary>
    public int calc_real_playerevade_after_fightspells(int pl)
    {
        int returner = 0;
        // Combatant numbering: pl 0 to 5 index players and fight_playerdata, and pl 6 and above
        // index all_allies at pl-6, so pl 8 is all_allies[2]. An ally index past the list logs a
        // message and starts from 0.
        if (pl < 6)
        {

            returner = Mathf.Max(1, (calculator.players[pl].plrealevade - calculator.fight_playerdata[pl].coldeffect));
        }
        else if (calculator.all_allies.Count > (pl - 6))
        {
            returner = Mathf.Max(1, (calculator.all_allies[pl - 6].mc.evade - calculator.all_allies[pl - 6].coldeffect));
        }
        else
        {
            Debug.Log("invalid pl/ally: " + pl);
        }

        int loopLength = calculator.active_fightspells.Count;
        fightspellClass theSpell;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "players" || theSpell.targetgroup == "all" || theSpell.targetgroup == "player" && theSpell.targetID == pl) && theSpell.evadeimpact_absolute != 0 && (!is_there_holyward_active_on_player(pl) || theSpell.evadeimpact_absolute > 0))
            {
                // As in the monster version, the floor of 1 holds only when no entry applies.
                // After any matching entry, the floor becomes 20.
                returner = Mathf.Max(20, returner = returner + theSpell.evadeimpact_absolute);
            }

        }

        return returner;
    }

    /// <summary>
    /// Works out a player's or ally's speed: the base speed minus cold, plus the summed impact of
    /// the covering entries, floored once at 20. Time distortion then caps the result at 100.
    /// </summary>
    public int calc_real_playerspeed_after_fightspells(int pl)
    {
        int returner = 0;
        if (pl < 6)
        {

            // The party-member base has no floor here, so cold can take it below zero before the
            // entry impacts are added. An ally index past the list leaves the base at 0 and logs
            // nothing.
            returner = (calculator.players[pl].plrealspeed - calculator.fight_playerdata[pl].coldeffect);
        }
        else if (calculator.all_allies.Count > (pl - 6))
        {
            returner = Mathf.Max(1, (calculator.all_allies[pl - 6].mc.speed - calculator.all_allies[pl - 6].coldeffect));
        }

        // The floor applies once, to the total. With base 30 and entries of -20 and +15, the
        // result is 25 in either order, unlike the per-entry floor used for monster speed.
        returner = Mathf.Max(20, returner + calc_speedimpact_from_fightspells_only(pl));

        // The cap lowers only values above 100 and never raises one. For example, 130 becomes 100
        // and 80 stays 80.
        if (is_there_timedistortion_active_on_player(pl) && returner > 100)
        {
            returner = 100;
        }

        return returner;

    }


    /// <summary>
    /// Returns only the summed entry speed impacts on pl, filtered by the ward, without any base or
    /// floor. The speed calculation above adds this to its base.
    /// </summary>
    public int calc_speedimpact_from_fightspells_only(int pl)
    {
        int returner = 0;

        int loopLength = calculator.active_fightspells.Count;
        fightspellClass theSpell;



        for (int z = 0; z < loopLength; z++)
        {

            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "players" || theSpell.targetgroup == "all" || theSpell.targetgroup == "player" && theSpell.targetID == pl) && theSpell.speedimpact_absolute != 0 && (!is_there_holyward_active_on_player(pl) || theSpell.speedimpact_absolute > 0))
            {
                returner = returner + theSpell.speedimpact_absolute;
            }
        }

        return returner;
    }

    /// <summary>
    /// Sums crithitimpact_absolute over the entries covering pl. Penalties are dropped while pl has
    /// holy ward.
    /// </summary>
    public int calc_critboost_for_player_from_fightspells(int pl)
    {
        int returner = 0;

        int loopLength = calculator.active_fightspells.Count;
        fightspellClass theSpell;

        for (int z = 0; z < loopLength; z++)
        {

            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "players" || theSpell.targetgroup == "all" || theSpell.targetgroup == "player" && theSpell.targetID == pl) && theSpell.crithitimpact_absolute != 0 && (!is_there_holyward_active_on_player(pl) || theSpell.crithitimpact_absolute > 0))
            {
                returner = returner + theSpell.crithitimpact_absolute;
            }
        }


        return returner;
    }

    /// <summary>
    /// Sums physarmorboost_absolute from entries covering monster mid, with no ward filter.
    /// </summary>
    public int calc_ACboost_for_monster_from_fightspells(int mid)
    {
        int returner = 0;
        int loopLength = calculator.active_fightspells.Count;
        fightspellClass theSpell;

        for (int z = 0; z < loopLength; z++)
        {

            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "monsters" || theSpell.targetgroup == "all" || theSpell.targetgroup == "monster" && theSpell.targetID == mid) && theSpell.physarmorboost_absolute != 0)
            {
                returner = returner + theSpell.physarmorboost_absolute;
            }
        }

        return returner;
    }


    /// <summary>
    /// Works like the monster AC boost but adds the holy ward filter, so negative armor entries are
    /// ignored while pl is warded.
    /// </summary>
    public int calc_ACboost_for_player_from_fightspells(int pl)
    {
        int returner = 0;
        int loopLength = calculator.active_fightspells.Count;
        fightspellClass theSpell;

        for (int z = 0; z < loopLength; z++)
        {

            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "players" || theSpell.targetgroup == "all" || theSpell.targetgroup == "player" && theSpell.targetID == pl) && theSpell.physarmorboost_absolute != 0 && (!is_there_holyward_active_on_player(pl) || theSpell.physarmorboost_absolute > 0))
            {
                returner = returner + theSpell.physarmorboost_absolute;
            }
        }

        return returner;
    }



    /// <summary>
    /// Sums undeadimpact_percentage over the entries covering pl, with ward filtering. Party
    /// members with the BLOOD LUST feat then get 0 no matter what the sum was.
    /// </summary>
    public int calc_undeadboost_for_player_from_fightspells(int pl)
    {
        int returner = 0;
        int loopLength = calculator.active_fightspells.Count;
        fightspellClass theSpell;

        for (int z = 0; z < loopLength; z++)
        {

            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "players" || theSpell.targetgroup == "all" || theSpell.targetgroup == "player" && theSpell.targetID == pl) && theSpell.undeadimpact_percentage != 0 && (!is_there_holyward_active_on_player(pl) || theSpell.undeadimpact_percentage > 0))
            {
                returner = returner + theSpell.undeadimpact_percentage;
            }
        }

        // Only the exact spellings "BLOOD LUST" and "blood lust" are checked, and only for pl
        // below 6. The override zeroes bonuses as well as penalties.
        if (pl < 6 && (calculator.players[pl].playerfeats.Contains("BLOOD LUST") || calculator.players[pl].playerfeats.Contains("blood lust")))
        {
            returner = 0;
        }

        return returner;
    }

    /// <summary>
    /// Only positive undeadimpact_percentage values are summed for the monster. Negative entries
    /// are skipped entirely.
    /// </summary>
    public int calc_undeadboost_for_monster_from_fightspells(int mid)
    {
        int returner = 0;
        int loopLength = calculator.active_fightspells.Count;
        fightspellClass theSpell;

        for (int z = 0; z < loopLength; z++)
        {

            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "monsters" || theSpell.targetgroup == "all" || theSpell.targetgroup == "monster" && theSpell.targetID == mid) && theSpell.undeadimpact_percentage != 0 && theSpell.undeadimpact_percentage > 0)
            {
                returner = returner + theSpell.undeadimpact_percentage;
            }
        }

        return returner;
    }


    /// <summary>
    /// Works out a monster's cold resistance from its base value, folding in each covering entry's
    /// rescoldimpact_percentage. mid is not range-checked.
    /// </summary>
    public int rescold_formonster_afterfightspells(int mid)
    {
        int returner = calculator.all_monsters[mid].mc.mon_rescold;

        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "monsters" || theSpell.targetgroup == "all" || theSpell.targetgroup == "monster" && theSpell.targetID == mid) && theSpell.rescoldimpact_percentage != 0)
            {

                // Each entry cuts the remaining non-resisted share by its percentage. For example,
                // 40% and 50% give 100-(60*50/100)=70, and a -50% entry on 40 gives
                // 100-(60*150/100)=10. Integer division truncates toward zero.
                returner = 100 - ((100 - returner) * (100 - theSpell.rescoldimpact_percentage) / 100);
                // The clamp keeps the result within 0 to 100 after every entry. Apart from
                // truncation and this clamp, the order of entries does not change the result. An
                // impact over 100 drives the result up to the clamp at 100.
                returner = Mathf.Max(0, Mathf.Min(100, returner));
            }

        }



        return returner;
    }

    /// <summary>
    /// Works out a player's or ally's electric resistance from the same base selection as the other
    /// player stats, then folds in the covering entries filtered by the ward.
    /// </summary>
    public int reselec_forplayer_afterfightspells(int pl)
    {
        int returner = 0;
        // An invalid ally index logs a message, and the fold then starts from 0.
        if (pl < 6)
        {

            returner = calculator.players[pl].plrealreselec;
        }
        else if (calculator.all_allies.Count > (pl - 6))
        {
            returner = calculator.all_allies[pl - 6].mc.mon_reselec;
        }
        else
        {
            Debug.Log("invalid pl/ally: " + pl);
        }


        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "players" || theSpell.targetgroup == "all" || theSpell.targetgroup == "player" && theSpell.targetID == pl) && theSpell.reselecimpact_percentage != 0 && (!is_there_holyward_active_on_player(pl) || theSpell.reselecimpact_percentage > 0))
            {

                // Uses the same compounding and clamping as the monster resistances. For example,
                // 20% with a +25% entry gives 100-(80*75/100)=40.
                returner = 100 - ((100 - returner) * (100 - theSpell.reselecimpact_percentage) / 100);
                returner = Mathf.Max(0, Mathf.Min(100, returner));
            }

        }


        return returner;
    }
    /// <summary>
    /// Works out the player or ally cold resistance: the base from the player's real value or the
    /// ally's monster data, then compounding of the covering entries, with negative entries skipped
    /// while the ward is up.
    /// </summary>
    public int rescold_forplayer_afterfightspells(int pl)
    {
        int returner = 0;
        if (pl < 6)
        {

            returner = calculator.players[pl].plrealrescold;
        }
        else if (calculator.all_allies.Count > (pl - 6))
        {
            returner = calculator.all_allies[pl - 6].mc.mon_rescold;
        }
        else
        {
            Debug.Log("invalid pl/ally: " + pl);
        }

        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "players" || theSpell.targetgroup == "all" || theSpell.targetgroup == "player" && theSpell.targetID == pl) && theSpell.rescoldimpact_percentage != 0 && (!is_there_holyward_active_on_player(pl) || theSpell.rescoldimpact_percentage > 0))
            {

                returner = 100 - ((100 - returner) * (100 - theSpell.rescoldimpact_percentage) / 100);
                returner = Mathf.Max(0, Mathf.Min(100, returner));
            }

        }


        return returner;

    }

    /// <summary>
    /// Works out the drain resistance for a player or ally in the same way as the other player
    /// resistances: base selection, ward filter, then compounding with a clamp to 0–100.
    /// </summary>
    public int resdrain_forplayer_afterfightspells(int pl)
    {
        int returner = 0;
        if (pl < 6)
        {

            returner = calculator.players[pl].plrealresdrain;
        }
        else if (calculator.all_allies.Count > (pl - 6))
        {
            returner = calculator.all_allies[pl - 6].mc.mon_resdrain;
        }
        else
        {
            Debug.Log("invalid pl/ally: " + pl);
        }


        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "players" || theSpell.targetgroup == "all" || theSpell.targetgroup == "player" && theSpell.targetID == pl) && theSpell.resdrainimpact_percentage != 0 && (!is_there_holyward_active_on_player(pl) || theSpell.resdrainimpact_percentage > 0))
            {

                returner = 100 - ((100 - returner) * (100 - theSpell.resdrainimpact_percentage) / 100);
                returner = Mathf.Max(0, Mathf.Min(100, returner));
            }

        }


        return returner;
    }



    /// <summary>
    /// Works out a monster's poison resistance from its base plus compounded covering entries. No
    /// ward filter applies and mid is not range-checked.
    /// </summary>
    public int respoison_formonster_afterfightspells(int mid)
    {
        int returner = calculator.all_monsters[mid].mc.mon_respoison;

        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "monsters" || theSpell.targetgroup == "all" || theSpell.targetgroup == "monster" && theSpell.targetID == mid) && theSpell.respoisonimpact_percentage != 0)
            {

                returner = 100 - ((100 - returner) * (100 - theSpell.respoisonimpact_percentage) / 100);
                returner = Mathf.Max(0, Mathf.Min(100, returner));
            }

        }



        return returner;
    }

    /// <summary>
    /// Works out the poison resistance for a player or ally. Penalties from entries are ignored
    /// under holy ward, while boosts still compound.
    /// </summary>
    public int respoison_forplayer_afterfightspells(int pl)
    {
        int returner = 0;
        if (pl < 6)
        {

            returner = calculator.players[pl].plrealrespoison;
        }
        else if (calculator.all_allies.Count > (pl - 6))
        {
            returner = calculator.all_allies[pl - 6].mc.mon_respoison;
        }
        else
        {
            Debug.Log("invalid pl/ally: " + pl);
        }

        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "players" || theSpell.targetgroup == "all" || theSpell.targetgroup == "player" && theSpell.targetID == pl) && theSpell.respoisonimpact_percentage != 0 && (!is_there_holyward_active_on_player(pl) || theSpell.respoisonimpact_percentage > 0))
            {

                returner = 100 - ((100 - returner) * (100 - theSpell.respoisonimpact_percentage) / 100);
                returner = Mathf.Max(0, Mathf.Min(100, returner));
            }

        }


        return returner;
    }


    /// <summary>
    /// Works out the fire resistance for a player or ally with the shared base rules, ward filter
    /// and compounding formula.
    /// </summary>
    public int resfire_forplayer_afterfightspells(int pl)
    {
        int returner = 0;
        if (pl < 6)
        {

            returner = calculator.players[pl].plrealresfire;
        }
        else if (calculator.all_allies.Count > (pl - 6))
        {
            returner = calculator.all_allies[pl - 6].mc.mon_resfire;
        }
        else
        {
            Debug.Log("invalid pl/ally: " + pl);
        }
        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "players" || theSpell.targetgroup == "all" || theSpell.targetgroup == "player" && theSpell.targetID == pl) && theSpell.resfireimpact_percentage != 0 && (!is_there_holyward_active_on_player(pl) || theSpell.resfireimpact_percentage > 0))
            {

                returner = 100 - ((100 - returner) * (100 - theSpell.resfireimpact_percentage) / 100);
                returner = Mathf.Max(0, Mathf.Min(100, returner));
            }

        }


        return returner;

    }

    /// <summary>
    /// Works out a monster's fire resistance: its base plus every covering non-zero fire entry,
    /// compounded and clamped.
    /// </summary>
    public int resfire_formonster_afterfightspells(int mid)
    {
        int returner = calculator.all_monsters[mid].mc.mon_resfire;

        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "monsters" || theSpell.targetgroup == "all" || theSpell.targetgroup == "monster" && theSpell.targetID == mid) && theSpell.resfireimpact_percentage != 0)
            {

                returner = 100 - ((100 - returner) * (100 - theSpell.resfireimpact_percentage) / 100);
                returner = Mathf.Max(0, Mathf.Min(100, returner));
            }

        }



        return returner;
    }

    /// <summary>
    /// Works out the critical-hit resistance for a player or ally, with negative entries dropped
    /// while pl is warded.
    /// </summary>
    public int rescrit_forplayer_afterfightspells(int pl)
    {
        int returner = 0;
        if (pl < 6)
        {

            returner = calculator.players[pl].plrealrescrit;
        }
        else if (calculator.all_allies.Count > (pl - 6))
        {
            returner = calculator.all_allies[pl - 6].mc.mon_rescrit;
        }
        else
        {
            Debug.Log("invalid pl/ally: " + pl);
        }

        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "players" || theSpell.targetgroup == "all" || theSpell.targetgroup == "player" && theSpell.targetID == pl) && theSpell.rescritimpact_percentage != 0 && (!is_there_holyward_active_on_player(pl) || theSpell.rescritimpact_percentage > 0))
            {

                returner = 100 - ((100 - returner) * (100 - theSpell.rescritimpact_percentage) / 100);
                returner = Mathf.Max(0, Mathf.Min(100, returner));
            }

        }


        return returner;
    }

    /// <summary>
    /// Works out the magic resistance for a player or ally using the same base, ward and
    /// compounding steps as its siblings.
    /// </summary>
    public int resmagic_forplayer_afterfightspells(int pl)
    {
        int returner = 0;
        if (pl < 6)
        {

            returner = calculator.players[pl].plrealresmagic;
        }
        else if (calculator.all_allies.Count > (pl - 6))
        {
            returner = calculator.all_allies[pl - 6].mc.mon_resmagic;
        }
        else
        {
            Debug.Log("invalid pl/ally: " + pl);
        }

        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "players" || theSpell.targetgroup == "all" || theSpell.targetgroup == "player" && theSpell.targetID == pl) && theSpell.resmagicimpact_percentage != 0 && (!is_there_holyward_active_on_player(pl) || theSpell.resmagicimpact_percentage > 0))
            {

                returner = 100 - ((100 - returner) * (100 - theSpell.resmagicimpact_percentage) / 100);
                returner = Mathf.Max(0, Mathf.Min(100, returner));
            }

        }


        return returner;
    }

    /// <summary>
    /// Works out a monster's sleep resistance from its base plus compounded covering entries,
    /// clamped to 0–100 after each one.
    /// </summary>
    public int ressleep_formonster_afterfightspells(int mid)
    {
        int returner = calculator.all_monsters[mid].mc.mon_ressleep;

        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "monsters" || theSpell.targetgroup == "all" || theSpell.targetgroup == "monster" && theSpell.targetID == mid) && theSpell.ressleepimpact_percentage != 0)
            {

                returner = 100 - ((100 - returner) * (100 - theSpell.ressleepimpact_percentage) / 100);
                returner = Mathf.Max(0, Mathf.Min(100, returner));
            }

        }



        return returner;
    }

    /// <summary>
    /// Works out a monster's paralysis resistance, starting from mon_resparal and folding in each
    /// covering non-zero paralysis entry.
    /// </summary>
    public int respara_formonster_afterfightspells(int mid)
    {
        int returner = calculator.all_monsters[mid].mc.mon_resparal;

        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "monsters" || theSpell.targetgroup == "all" || theSpell.targetgroup == "monster" && theSpell.targetID == mid) && theSpell.resparalimpact_percentage != 0)
            {

                returner = 100 - ((100 - returner) * (100 - theSpell.resparalimpact_percentage) / 100);
                returner = Mathf.Max(0, Mathf.Min(100, returner));
            }

        }



        return returner;
    }


    /// <summary>
    /// Works out the sleep resistance for a player or ally, with the usual base selection and holy
    /// ward filter before compounding.
    /// </summary>
    public int ressleep_forplayer_afterfightspells(int pl)
    {
        int returner = 0;
        if (pl < 6)
        {

            returner = calculator.players[pl].plrealressleep;
        }
        else if (calculator.all_allies.Count > (pl - 6))
        {
            returner = calculator.all_allies[pl - 6].mc.mon_ressleep;
        }
        else
        {
            Debug.Log("invalid pl/ally: " + pl);
        }

        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "players" || theSpell.targetgroup == "all" || theSpell.targetgroup == "player" && theSpell.targetID == pl) && theSpell.ressleepimpact_percentage != 0 && (!is_there_holyward_active_on_player(pl) || theSpell.ressleepimpact_percentage > 0))
            {

                returner = 100 - ((100 - returner) * (100 - theSpell.ressleepimpact_percentage) / 100);
                returner = Mathf.Max(0, Mathf.Min(100, returner));
            }

        }


        return returner;
    }
    /// <summary>
    /// Works out the paralysis resistance for a player or ally. The ward blocks negative entries,
    /// and the result is clamped to 0–100.
    /// </summary>
    public int respara_forplayer_afterfightspells(int pl)
    {
        int returner = 0;
        if (pl < 6)
        {

            returner = calculator.players[pl].plrealresparal;
        }
        else if (calculator.all_allies.Count > (pl - 6))
        {
            returner = calculator.all_allies[pl - 6].mc.mon_resparal;
        }
        else
        {
            Debug.Log("invalid pl/ally: " + pl);
        }
        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "players" || theSpell.targetgroup == "all" || theSpell.targetgroup == "player" && theSpell.targetID == pl) && theSpell.resparalimpact_percentage != 0 && (!is_there_holyward_active_on_player(pl) || theSpell.resparalimpact_percentage > 0))
            {

                returner = 100 - ((100 - returner) * (100 - theSpell.resparalimpact_percentage) / 100);
                returner = Mathf.Max(0, Mathf.Min(100, returner));
            }

        }


        return returner;

    }

    /// <summary>
    /// Adds or merges a skill 50 entry on monster mid. It returns false when newspell was appended
    /// and true when an existing entry was updated. newspell is appended as given, and its own
    /// target fields are not checked against mid.
    /// </summary>
    public bool update_or_set_curseofthehunter_against_monster(int mid, fightspellClass newspell)
    {
        int fightspelidusedbefore = -1;
        bool returner = false;
        int loopLength = calculator.active_fightspells.Count;
        fightspellClass theSpell;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            // Only single-target entries on this monster match. If several match, the index of the
            // last one is kept for the merge.
            if (theSpell.targetgroup == "monster" && theSpell.targetID == mid && theSpell.origin_spellskill == "skill" && theSpell.origin_ID == 50)
            {
                fightspelidusedbefore = z;
                returner = true;
            }

        }
        // When nothing matched, newspell is added to the list itself. When something matched,
        // newspell is not stored and only its values are read.
        if (!returner)
        {
            calculator.active_fightspells.Add(newspell);
        }
        else
        {
            // The merge keeps the longer duration and the lower of each impact value. For example,
            // existing (3 turns, -20, -10) merged with new (5, -15, -12) becomes (5, -20, -12).
            calculator.active_fightspells[fightspelidusedbefore].timeleft = Mathf.Max(calculator.active_fightspells[fightspelidusedbefore].timeleft, newspell.timeleft);
            calculator.active_fightspells[fightspelidusedbefore].rescritimpact_percentage = Mathf.Min(calculator.active_fightspells[fightspelidusedbefore].rescritimpact_percentage, newspell.rescritimpact_percentage);
            calculator.active_fightspells[fightspelidusedbefore].evadeimpact_absolute = Mathf.Min(calculator.active_fightspells[fightspelidusedbefore].evadeimpact_absolute, newspell.evadeimpact_absolute);
        }
        return returner;

    }

    /// <summary>
    /// Works out a monster's critical-hit resistance from mon_rescrit and the compounded covering
    /// entries. Curse entries merged above are folded in here like any other entry.
    /// </summary>
    public int rescrit_formonster_afterfightspells(int mid)
    {
        int returner = calculator.all_monsters[mid].mc.mon_rescrit;

        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "monsters" || theSpell.targetgroup == "all" || theSpell.targetgroup == "monster" && theSpell.targetID == mid) && theSpell.rescritimpact_percentage != 0)
            {

                returner = 100 - ((100 - returner) * (100 - theSpell.rescritimpact_percentage) / 100);
                returner = Mathf.Max(0, Mathf.Min(100, returner));
            }

        }



        return returner;
    }

    /// <summary>
    /// Works out a monster's drain resistance: its base plus each covering non-zero drain entry,
    /// compounded and clamped.
    /// </summary>
    public int resdrain_formonster_afterfightspells(int mid)
    {
        int returner = calculator.all_monsters[mid].mc.mon_resdrain;

        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "monsters" || theSpell.targetgroup == "all" || theSpell.targetgroup == "monster" && theSpell.targetID == mid) && theSpell.resdrainimpact_percentage != 0)
            {

                returner = 100 - ((100 - returner) * (100 - theSpell.resdrainimpact_percentage) / 100);
                returner = Mathf.Max(0, Mathf.Min(100, returner));
            }

        }



        return returner;
    }

    /// <summary>
    /// Works out a monster's electric resistance, using the same compounding and 0–100 clamp as the
    /// other monster resistances.
    /// </summary>
    public int reselec_formonster_afterfightspells(int mid)
    {
        int returner = calculator.all_monsters[mid].mc.mon_reselec;

        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "monsters" || theSpell.targetgroup == "all" || theSpell.targetgroup == "monster" && theSpell.targetID == mid) && theSpell.reselecimpact_percentage != 0)
            {

                returner = 100 - ((100 - returner) * (100 - theSpell.reselecimpact_percentage) / 100);
                returner = Mathf.Max(0, Mathf.Min(100, returner));
            }

        }

        return returner;
    }

    /// <summary>
    /// Works out a monster's magic resistance: its base plus compounded covering entries, with no
    /// ward filter.
    /// </summary>
    public int resmagic_formonster_afterfightspells(int mid)
    {
        int returner = calculator.all_monsters[mid].mc.mon_resmagic;

        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if ((theSpell.targetgroup == "monsters" || theSpell.targetgroup == "all" || theSpell.targetgroup == "monster" && theSpell.targetID == mid) && theSpell.resmagicimpact_percentage != 0)
            {

                returner = 100 - ((100 - returner) * (100 - theSpell.resmagicimpact_percentage) / 100);
                returner = Mathf.Max(0, Mathf.Min(100, returner));
            }

        }



        return returner;

    }

    /// <summary>
    /// Returns false if a skill with this ID already targets the whole "monsters" group. Entries
    /// aimed at single monsters or at "all" do not count.
    /// </summary>
    public bool no_allmon_fightspell_with_this_skillid_already(int skillid)
    {
        bool returner = true;
        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];

            // Only the group target is tested here, so an entry with the same skill ID on one
            // monster still leaves the result true.
            if (theSpell.targetgroup == "monsters" && theSpell.origin_spellskill == "skill" && theSpell.origin_ID == skillid)
            {

                returner = false;

            }

        }

        return returner;

    }

    /// <summary>
    /// Removes every skill entry with this ID, whatever its target or caster. If none existed, it
    /// logs a warning and changes nothing.
    /// </summary>
    public void remove_any_fightspell_with_this_skillid_from_anyone(int skillid)
    {
        bool returner = false;
        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        // The loop runs backward so that each removal by f_scene.remove_fightspell cannot disturb
        // the indices still to be checked.
        for (int z = (loopLength - 1); z > -1; z--)
        {
            theSpell = calculator.active_fightspells[z];

            if (theSpell.origin_spellskill == "skill" && theSpell.origin_ID == skillid)
            {
                returner = true;
                calculator.f_scene.remove_fightspell(z);

            }

        }
        if (!returner)
        {
            Debug.LogWarning("asked to remove any fightspell from skillid " + skillid + " but there were NONE.");
        }
    }

    /// <summary>
    /// Counts the skill 46 entries cast by pl, whatever their target. For example, two such entries
    /// give 2.
    /// </summary>
    public int rally_fightspells_from_pl(int pl)
    {
        int returner = 0;
        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];

            if (theSpell.origin_spellskill == "skill" && theSpell.origin_ID == 46 && theSpell.caster_id == pl)
            {
                returner++;
            }

        }
        return returner;
    }

    /// <summary>
    /// Returns true if any skill entry with this ID exists, with any caster and any target.
    /// </summary>
    public bool any_fightspell_with_this_skillid_from_anyone(int skillid)
    {
        bool returner = false;
        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];

            if (theSpell.origin_spellskill == "skill" && theSpell.origin_ID == skillid)
            {
                returner = true;

            }

        }
        return returner;
    }
    /// <summary>
    /// Returns false if a skill entry with this ID is aimed at pl alone, or is aimed at the whole
    /// "players" group and either pl cast it or irrespective_of_caster is true. Entries aimed at
    /// "all" are ignored.
    /// </summary>
    public bool no_fightspell_with_this_skillid_already(int pl, int skillid, bool irrespective_of_caster)
    {
        bool returner = true;
        bool includethis = true;
        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];

            // includethis is always true, so the group branch's caster test is bypassed exactly
            // when irrespective_of_caster is true.
            if (theSpell.targetgroup == "player" && theSpell.targetID == pl && theSpell.origin_spellskill == "skill" && theSpell.origin_ID == skillid)
            {

                returner = false;
            }
            else if (theSpell.targetgroup == "players" && (theSpell.caster_id == pl || irrespective_of_caster == includethis) && theSpell.origin_spellskill == "skill" && theSpell.origin_ID == skillid)
            {

                returner = false;

            }

        }
        return returner;
    }

    /// <summary>
    /// Returns false only for a "spell"-origin entry with this ID that is aimed at pl alone.
    /// Group-targeted spells and skills with the same ID are not considered.
    /// </summary>
    public bool no_fightspell_with_this_spellid_already(int pl, int spellid)
    {
        bool returner = true;
        fightspellClass theSpell;
        int loopLength = calculator.active_fightspells.Count;
        for (int z = 0; z < loopLength; z++)
        {
            theSpell = calculator.active_fightspells[z];
            if (theSpell.targetgroup == "player" && theSpell.targetID == pl && theSpell.origin_spellskill == "spell" && theSpell.origin_ID == spellid)
            {
                returner = false;
            }

        }
        return returner;
    }
}
