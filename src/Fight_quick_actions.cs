/*
 * Turns a player's chosen fight spell or skill into changes to the shared fight state reached
 * through f_scene and its calculator. Area effects add offset tiles to a centre tile, keep those
 * inside the arena, and damage every active monster standing on one. Summons roll a weighted tier
 * table and then call summon_ally, or add_monster for a hostile result. Buffs and debuffs are
 * built as fightspellClass records and appended to active_fightspells, and the specify_ builders
 * only fill such records or damageparametersClass bundles for the entry methods and other callers
 * to hand on. Most entry methods end by refreshing displays, showing a message, playing a sound
 * and recording the use for skill gain, and those taking increase_timer_and_reduce_tracker charge
 * the caster's timer and daily tracker only when it is true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SpriteTile;

/// <summary>
/// Keeps no fight state of its own; every method reads and writes data reached through f_scene, so
/// f_scene and players must be assigned before any call. Player indices 0 to 5 index both
/// fight_playerdata and players, allies travel as their all_allies id plus 6 wherever a shared
/// target index is needed, and monster ids index all_monsters, with active_monsters_and_their_ID
/// listing the ids still in play.
/// </summary>
public class FightQuickActionClass
{


    public GameObject DM;
    /// <summary>
    /// Gateway to the calculator (positions, fight spells, damage), the visualiser, the sound
    /// manager and the display refresh calls; every method in the class dereferences it.
    /// </summary>
    public FightSceneManagement f_scene;

    /// <summary>
    /// Party data indexed by the same 0 to 5 player index as calculator.fight_playerdata, used for
    /// names, pronouns, hit points, skill proficiency and daily trackers. Some methods read
    /// f_scene.players instead, which they treat as indexed the same way. Hidden from the
    /// inspector, so it must be filled from code.
    /// </summary>
    [HideInInspector] public List<Playerclass> players;

    /// <summary>
    /// Grid steps between two tiles when only orthogonal moves count (Manhattan distance): from
    /// (2,3) to (5,1) it is |2-5| + |3-1| = 3 + 2 = 5.
    /// </summary>
    private int dist_Int2(Int2 one, Int2 two)
    {
        return Mathf.Abs(one.x - two.x) + Mathf.Abs(one.y - two.y);
    }

    /// <summary>
    /// Decides whether the caster may land on spot: the tile must be inside the arena, no more than
    /// range steps from start, and open for movement according to the calculator.
    /// </summary>
    private bool jump_possible(Int2 start, Int2 spot, int range)
    {
        bool possible = false;
        // The arena test comes first and && stops at the first false, so fight_movement_possible
        // is never asked about a tile outside 1..arenasize. "< range + 1" means at most range
        // steps: with range 3 from (2,2), (5,2) at 3 steps passes and (5,3) at 4 steps does not.
        if (spot.x > 0 && spot.y > 0 && spot.x < (1 + f_scene.calculator.arenasize_x) && spot.y < (1 + f_scene.calculator.arenasize_y) && dist_Int2(start, spot) < (range + 1))
        {
            possible = f_scene.calculator.fight_movement_possible(spot.x, spot.y);
        }
        return possible;
    }

    /// <summary>
    /// Lists tiles the caster pl could jump to that lie orthogonally next to another figure: every
    /// alive player, every active ally and every active monster close enough is checked, and each
    /// of its four neighbours that jump_possible accepts is added. The loop over players does not
    /// skip pl, so the caster's own neighbour tiles are candidates too. An empty list means no such
    /// tile exists.
    /// </summary>
    public List<Int2> shadows_in_range(int pl, int range)
    {
        List<Int2> thesespots = new List<Int2>();
        // All later distance checks on candidate tiles are measured from this tile, the caster's
        // current position, not from the figure being stood beside.
        Int2 myspot = new Int2(f_scene.calculator.fight_playerdata[pl].posx, f_scene.calculator.fight_playerdata[pl].posy);

        //searching for other players
        for (int i = 0; i < 6; i++)//for all players
        {
            // "< range + 2" keeps figures one step beyond range: at range 3 a figure 4 steps away
            // still has a neighbour 3 steps from the caster, which jump_possible then accepts if
            // it is open.
            if (f_scene.calculator.fight_playerdata[i].status == "alive" && f_scene.calculator.distance_pl_to_pl(pl, i) < (range + 2))
            {
                // Only the four orthogonal neighbours are tried; a tile diagonal to a figure is
                // never offered.
                Int2 left = new Int2(f_scene.calculator.fight_playerdata[i].posx - 1, f_scene.calculator.fight_playerdata[i].posy);
                Int2 right = new Int2(f_scene.calculator.fight_playerdata[i].posx + 1, f_scene.calculator.fight_playerdata[i].posy);
                Int2 up = new Int2(f_scene.calculator.fight_playerdata[i].posx, f_scene.calculator.fight_playerdata[i].posy + 1);
                Int2 down = new Int2(f_scene.calculator.fight_playerdata[i].posx, f_scene.calculator.fight_playerdata[i].posy - 1);
                // Each figure is handled on its own, so a tile next to two figures is added once
                // per figure and the result can hold the same tile more than once.
                if (jump_possible(myspot, left, range)) { thesespots.Add(left); }
                if (jump_possible(myspot, right, range)) { thesespots.Add(right); }
                if (jump_possible(myspot, up, range)) { thesespots.Add(up); }
                if (jump_possible(myspot, down, range)) { thesespots.Add(down); }
            }
        }

        //searching for allies
        int alliescount = f_scene.calculator.active_allies_and_their_ID.Count;
        for (int i = (alliescount - 1); i > -1; i--)//for all allies from last to first
        {
            // Entries of active_allies_and_their_ID are ids into all_allies; distance_pl_to_pl
            // takes the same ally under the shared index id plus 6.
            int thisisthem = f_scene.calculator.active_allies_and_their_ID[i];
            if (f_scene.calculator.distance_pl_to_pl(pl, (thisisthem + 6)) < (range + 2))
            {
                Int2 left = new Int2(f_scene.calculator.all_allies[thisisthem].posx - 1, f_scene.calculator.all_allies[thisisthem].posy);
                Int2 right = new Int2(f_scene.calculator.all_allies[thisisthem].posx + 1, f_scene.calculator.all_allies[thisisthem].posy);
                Int2 up = new Int2(f_scene.calculator.all_allies[thisisthem].posx, f_scene.calculator.all_allies[thisisthem].posy + 1);
                Int2 down = new Int2(f_scene.calculator.all_allies[thisisthem].posx, f_scene.calculator.all_allies[thisisthem].posy - 1);
                if (jump_possible(myspot, left, range)) { thesespots.Add(left); }
                if (jump_possible(myspot, right, range)) { thesespots.Add(right); }
                if (jump_possible(myspot, up, range)) { thesespots.Add(up); }
                if (jump_possible(myspot, down, range)) { thesespots.Add(down); }
            }
        }

        //searching for monsters
        int monsterscount = f_scene.calculator.active_monsters_and_their_ID.Count;
        for (int i = (monsterscount - 1); i > -1; i--)//for all monsters from last to first
        {
            // Monsters use distance_pl_to_mon and all_monsters, but the range rule and the
            // neighbour test are the same as for players and allies.
            int thisisthem = f_scene.calculator.active_monsters_and_their_ID[i];
            if (f_scene.calculator.distance_pl_to_mon(pl, thisisthem) < (range + 2))
            {
                Int2 left = new Int2(f_scene.calculator.all_monsters[thisisthem].posx - 1, f_scene.calculator.all_monsters[thisisthem].posy);
                Int2 right = new Int2(f_scene.calculator.all_monsters[thisisthem].posx + 1, f_scene.calculator.all_monsters[thisisthem].posy);
                Int2 up = new Int2(f_scene.calculator.all_monsters[thisisthem].posx, f_scene.calculator.all_monsters[thisisthem].posy + 1);
                Int2 down = new Int2(f_scene.calculator.all_monsters[thisisthem].posx, f_scene.calculator.all_monsters[thisisthem].posy - 1);
                if (jump_possible(myspot, left, range)) { thesespots.Add(left); }
                if (jump_possible(myspot, right, range)) { thesespots.Add(right); }
                if (jump_possible(myspot, up, range)) { thesespots.Add(up); }
                if (jump_possible(myspot, down, range)) { thesespots.Add(down); }
            }
        }

        // Order of the result: player neighbours first, then allies from the end of the active
        // list, then monsters likewise; nothing sorts by distance.
        return thesespots;
    }

    /// <summary>
    /// Fires a bolt from player pl to targettile hitting monster firstmid, then bounces from each
    /// struck tile to a random monster near it, a number of times set by spelllevel. The first
    /// strike and every bounce each go through the calculator's non-weapon damage, and the method
    /// returns true if any of those calls reported a kill. Callers must pass a firstmid that is a
    /// valid monster id standing on targettile, since the first damage call does not check it.
    /// </summary>
    public bool create_chainlightning_from_player(int pl, Int2 targettile, int firstmid, int spelllevel)
    {
        bool someone_killed = false;
        // Manhattan distance from caster to target only stretches the bolt's flight time, 0.5 +
        // 0.02 per step: 10 steps gives 0.7.
        int myrange = Mathf.Abs(f_scene.calculator.fight_playerdata[pl].posx - targettile.x) + Mathf.Abs(f_scene.calculator.fight_playerdata[pl].posy - targettile.y);
        f_scene.visualiser.send_projectile(f_scene.calculator.fight_playerdata[pl].posx, f_scene.calculator.fight_playerdata[pl].posy, targettile.x, targettile.y, "lightning", 0.5f + 0.02f * myrange, true);
        // Number of bounce attempts, 1 + (spelllevel + 1) / 2 capped at 8: level 1 gives 2, level
        // 5 gives 4, level 15 would give 9 and is held at 8.
        int chainingscountdown = Mathf.Min(8, (1 + (spelllevel + 1) / 2));
        // Radius passed to the calculator when looking for the next victim, 3 + (spelllevel - 2) /
        // 3 capped at 6. C# integer division truncates toward zero, so level 1 gives (-1)/3 = 0
        // and radius 3; level 5 gives 4; level 11 reaches 6.
        int thechainbouncearea = Mathf.Min(6, (3 + (spelllevel - 2) * 1 / 3));
        int currentmonsterid = firstmid;

        List<int> chainringmonsterids;
        Int2 lastsourcespot;
        // The first strike uses bounce count 1, and so does the first bounce below, because
        // chainbouncecount is only raised after that bounce's parameters are built.
        damageparametersClass dams = specify_damageparameters_for_lightningstrike(spelllevel, pl, currentmonsterid, true, false, 1);
        bool success = f_scene.calculator.nonweapon_damagetomonster_kill_advised(dams, false);
        if (success) { someone_killed = true; }
        int chainbouncecount = 1;
        while (chainingscountdown > 0)
        {
            // Remember where the bolt is before targettile moves on, so the next projectile and
            // its flight time start from the last struck tile.
            lastsourcespot = new Int2(targettile.x, targettile.y);
            // Candidates are looked up around the tile just struck, so the chain walks across the
            // arena rather than staying centred on the first target.
            chainringmonsterids = f_scene.calculator.possible_monstertargets_around_centre(targettile, thechainbouncearea);//get near monsters
            // The countdown drops on every pass, whether or not a victim is found or the pick
            // repeats, so the loop always ends after chainingscountdown passes.
            chainingscountdown--;
            if (chainringmonsterids.Count > 0)
            {

                // Unity's integer Random.Range excludes its upper bound, so any index from 0 to
                // Count - 1 can be drawn.
                int nextmonsterid = chainringmonsterids[UnityEngine.Random.Range(0, chainringmonsterids.Count)];
                // A pick equal to the monster just struck is skipped and the bounce is used up;
                // the next pass then searches around the same tile again. A monster hit two
                // bounces earlier can still be chosen again.
                if (currentmonsterid != nextmonsterid)
                {
                    currentmonsterid = nextmonsterid;
                    targettile = new Int2(f_scene.calculator.all_monsters[nextmonsterid].posx, f_scene.calculator.all_monsters[nextmonsterid].posy);
                    // The new flight time is measured from the previous victim's tile, not from
                    // the caster.
                    myrange = Mathf.Abs(lastsourcespot.x - targettile.x) + Mathf.Abs(lastsourcespot.y - targettile.y);
                    f_scene.visualiser.send_projectile(lastsourcespot.x, lastsourcespot.y, targettile.x, targettile.y, "lightning", 0.5f + 0.02f * myrange, true);

                    // Passing the growing bounce count lowers this hit's damage ceiling in
                    // specify_damageparameters_for_lightningstrike, so later bounces hurt less.
                    dams = specify_damageparameters_for_lightningstrike(spelllevel, pl, nextmonsterid, true, false, chainbouncecount);
                    chainbouncecount++;
                    success = f_scene.calculator.nonweapon_damagetomonster_kill_advised(dams, false);
                    if (success) { someone_killed = true; }
                }


            }
        }
        // True if the first strike or any bounce reported a kill, not only the last one.
        return someone_killed;
    }

    /// <summary>
    /// Bursts lightning over all tiles within a level-dependent radius of targettile; every
    /// in-arena tile shows particles and every active monster standing on one takes a lightning
    /// hit. Returns true if any of those hits reported a kill.
    /// </summary>
    public bool create_lightningball_fom_player(int pl, Int2 targettile, int spelllevel)
    {
        bool someone_killed = false;
        // Radius 3 + (spelllevel - 1) / 2, capped at 8: level 1 gives 3, level 5 gives 5, level 11
        // and up give 8.
        int areaofeffect = Mathf.Min(8, 3 + ((spelllevel - 1) / 2));
        // The calculator returns offsets relative to the centre; adding them to targettile below
        // yields the absolute tiles.
        List<Int2> relspotstohit = f_scene.calculator.relative_tiles_hit_in_cumulative_layers(areaofeffect);
        foreach (Int2 relspot in relspotstohit)
        {

            int spot_hit_x = targettile.x + relspot.x;
            int spot_hit_y = targettile.y + relspot.y;
            // Tiles run from 1 to arenasize on each axis, so offsets that land on 0, a negative
            // coordinate or past the edge are skipped without effect or visual.
            if (spot_hit_x > 0 && spot_hit_y > 0 && spot_hit_x < f_scene.calculator.arenasize_x + 1 && spot_hit_y < f_scene.calculator.arenasize_y + 1)
            {
                // The particle shows on every in-arena tile of the burst, whether or not a monster
                // stands there.
                f_scene.visualiser.show_particles_elec_immediate(spot_hit_x, spot_hit_y);
                int montargetscount = f_scene.calculator.active_monsters_and_their_ID.Count;
                // Walking the active list from the end means that if a kill removes the current
                // entry, the entries still to visit keep their indices.
                for (int i = (montargetscount - 1); i > -1; i--)
                {
                    int mid = f_scene.calculator.active_monsters_and_their_ID[i];
                    if (f_scene.calculator.all_monsters[mid].posx == spot_hit_x && f_scene.calculator.all_monsters[mid].posy == spot_hit_y)
                    {
                        // The ball flag already raises the ceiling by half inside the builder, and
                        // the magic boost is applied there too.
                        damageparametersClass dams = specify_damageparameters_for_lightningstrike(spelllevel, pl, mid, false, true, 1);
                        // The ceiling is doubled again on top of that, while the floor stays:
                        // level 1 at difficulty 0 with no boost gives a range of 29 to 44, then 29
                        // to 66 from the ball flag, then 29 to 132 here.
                        dams.dam_elec_max = dams.dam_elec_max * 2;
                        bool success = f_scene.calculator.nonweapon_damagetomonster_kill_advised(dams, false);
                        if (success) { someone_killed = true; }
                    }
                }
            }
        }
        // True if any monster in the burst reported a kill.
        return someone_killed;
    }

    /// <summary>
    /// Bursts frost over the tiles around targettile, turning each in-arena tile to snow and
    /// hitting every active monster standing on one with frostball damage. Returns true if any hit
    /// reported a kill.
    /// </summary>
    public bool create_frostball_fom_player(int pl, Int2 targettile, int spelllevel)
    {
        bool someone_killed = false;
        // Radius 2 + spelllevel / 3, capped at 8: levels 1 and 2 give 2, level 3 gives 3, level 6
        // gives 4.
        int areaofeffect = Mathf.Min(8, 2 + (spelllevel / 3));
        List<Int2> relspotstohit = f_scene.calculator.relative_tiles_hit_in_cumulative_layers(areaofeffect);
        foreach (Int2 relspot in relspotstohit)
        {

            int spot_hit_x = targettile.x + relspot.x;
            int spot_hit_y = targettile.y + relspot.y;
            if (spot_hit_x > 0 && spot_hit_y > 0 && spot_hit_x < f_scene.calculator.arenasize_x + 1 && spot_hit_y < f_scene.calculator.arenasize_y + 1)
            {
                f_scene.visualiser.show_particles_cold_immediate(spot_hit_x, spot_hit_y);
                // The tile changes to snow even when no monster stands on it.
                f_scene.visualiser.turn_arena_tile_to_snow(new Int2(spot_hit_x, spot_hit_y));

                int montargetscount = f_scene.calculator.active_monsters_and_their_ID.Count;
                for (int i = (montargetscount - 1); i > -1; i--)
                {
                    int mid = f_scene.calculator.active_monsters_and_their_ID[i];
                    if (f_scene.calculator.all_monsters[mid].posx == spot_hit_x && f_scene.calculator.all_monsters[mid].posy == spot_hit_y)
                    {
                        // Each monster gets its own parameter bundle because the builder draws a
                        // fresh random freeze value on every call.
                        damageparametersClass dams = specify_damageparameters_for_frostball(spelllevel, pl, mid);
                        bool success = f_scene.calculator.nonweapon_damagetomonster_kill_advised(dams, false);
                        if (success) { someone_killed = true; }
                    }
                }
            }
        }
        return someone_killed;
    }

    /// <summary>
    /// Rains arrows on the tiles around targettile; for each active monster standing on an in-arena
    /// tile the scene runs a normal player ranged attack with raised accuracy, so damage and kill
    /// handling happen inside pl_attacks and nothing is returned here.
    /// </summary>
    public void create_hailofarrows_fom_player(int pl, Int2 targettile, int skilllevel)
    {
        // Radius 2, plus 1 above skill 2 and plus 1 more above skill 5: skill 1 gives 2, skill 4
        // gives 3, skill 6 gives 4.
        int areaofeffect = 2;
        if (skilllevel > 2) { areaofeffect++; }
        if (skilllevel > 5) { areaofeffect++; }
        List<Int2> relspotstohit = f_scene.calculator.relative_tiles_hit_in_cumulative_layers(areaofeffect);
        // Accuracy bonus 70 + 3 per skill level, capped at 100: skill 5 gives 85, skill 10 and up
        // give 100.
        int totalspot_total_accuracy = Mathf.Min(100, 70 + (3 * skilllevel));
        foreach (Int2 relspot in relspotstohit)
        {

            int spot_hit_x = targettile.x + relspot.x;
            int spot_hit_y = targettile.y + relspot.y;
            if (spot_hit_x > 0 && spot_hit_y > 0 && spot_hit_x < f_scene.calculator.arenasize_x + 1 && spot_hit_y < f_scene.calculator.arenasize_y + 1)
            {
                // The projectile is sent once per in-arena tile, always from the caster to the
                // centre tile, so a wider burst shows more arrows in flight toward the same spot.
                int myrange = Mathf.Abs(f_scene.calculator.fight_playerdata[pl].posx - targettile.x) + Mathf.Abs(f_scene.calculator.fight_playerdata[pl].posy - targettile.y);
                f_scene.visualiser.send_projectile(f_scene.calculator.fight_playerdata[pl].posx, f_scene.calculator.fight_playerdata[pl].posy, targettile.x, targettile.y, "arrow", 0.15f + 0.01f * myrange, true);
                int montargetscount = f_scene.calculator.active_monsters_and_their_ID.Count;
                for (int i = (montargetscount - 1); i > -1; i--)
                {
                    int mid = f_scene.calculator.active_monsters_and_their_ID[i];
                    if (f_scene.calculator.all_monsters[mid].posx == spot_hit_x && f_scene.calculator.all_monsters[mid].posy == spot_hit_y)
                    {
                        // Below skill 2 the attack gets 50 extra accuracy and the "SHOOT" text
                        // argument, otherwise 25 extra and no text: skill 1 attacks with 73 + 50 =
                        // 123, skill 4 with 82 + 25 = 107.
                        if (skilllevel < 2)
                        {
                            f_scene.pl_attacks(pl, mid, 0, true, false, false, totalspot_total_accuracy + 50, "SHOOT", string.Empty);
                        }
                        else
                        {
                            f_scene.pl_attacks(pl, mid, 0, true, false, false, totalspot_total_accuracy + 25, string.Empty, string.Empty);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Releases a poison cloud over the tiles around targettile and applies methane damage to every
    /// active monster inside it. Returns true if any hit reported a kill.
    /// </summary>
    public bool create_bootybomb_fom_player(int pl, Int2 targettile, int level)
    {
        bool someone_killed = false;
        // Radius 2 + level / 4, with no cap in this method: level 3 gives 2, level 4 gives 3,
        // level 8 gives 4.
        int areaofeffect = 2 + (level / 4);
        List<Int2> relspotstohit = f_scene.calculator.relative_tiles_hit_in_cumulative_layers(areaofeffect);
        foreach (Int2 relspot in relspotstohit)
        {

            int spot_hit_x = targettile.x + relspot.x;
            int spot_hit_y = targettile.y + relspot.y;
            if (spot_hit_x > 0 && spot_hit_y > 0 && spot_hit_x < f_scene.calculator.arenasize_x + 1 && spot_hit_y < f_scene.calculator.arenasize_y + 1)
            {
                f_scene.visualiser.show_particles_poison_immediate(spot_hit_x, spot_hit_y);
                int montargetscount = f_scene.calculator.active_monsters_and_their_ID.Count;
                for (int i = (montargetscount - 1); i > -1; i--)
                {
                    int mid = f_scene.calculator.active_monsters_and_their_ID[i];
                    if (f_scene.calculator.all_monsters[mid].posx == spot_hit_x && f_scene.calculator.all_monsters[mid].posy == spot_hit_y)
                    {
                        // The methane builder gets no magic-proficiency or overclock boost, so
                        // only level and difficulty set this damage.
                        damageparametersClass dams = specify_damageparameters_for_methane(level, pl, mid);
                        bool success = f_scene.calculator.nonweapon_damagetomonster_kill_advised(dams, false);
                        if (success) { someone_killed = true; }
                    }
                }
            }
        }
        return someone_killed;
    }

    /// <summary>
    /// Bursts fire over the tiles around targettile, turning each in-arena tile to ashes and
    /// hitting every active monster standing on one with fireball damage. The holy version trades
    /// damage for a lingering holy plasma effect on undead. Returns true if any hit reported a
    /// kill.
    /// </summary>
    public bool create_fireball_fom_player(int pl, Int2 targettile, int spelllevel, bool is_this_holy_version)
    {
        bool someone_killed = false;
        // The starting value 1 is always replaced by one of the two branches below.
        int areaofeffect = 1;
        if (spelllevel < 4)
        {
            // Up to level 3 the radius is spelllevel + 1 held between 2 and 8: level 1 gives 2,
            // level 2 gives 3, level 3 gives 4.
            areaofeffect = Mathf.Max(2, Mathf.Min(8, spelllevel + 1));
        }
        else
        {
            // From level 4 the radius grows every second level, 4 + (spelllevel - 3) / 2 held
            // between 2 and 8: level 4 gives 4, level 5 gives 5, level 7 gives 6, level 13 and up
            // give 8.
            areaofeffect = Mathf.Max(2, Mathf.Min(8, 4 + ((spelllevel - 3) / 2)));
        }
        List<Int2> relspotstohit = f_scene.calculator.relative_tiles_hit_in_cumulative_layers(areaofeffect);
        foreach (Int2 relspot in relspotstohit)
        {
            int spot_hit_x = targettile.x + relspot.x;
            int spot_hit_y = targettile.y + relspot.y;
            if (spot_hit_x > 0 && spot_hit_y > 0 && spot_hit_x < f_scene.calculator.arenasize_x + 1 && spot_hit_y < f_scene.calculator.arenasize_y + 1)
            {
                f_scene.visualiser.show_particles_fire_immediate(spot_hit_x, spot_hit_y);
                // The tile changes to ashes even when no monster stands on it.
                f_scene.visualiser.turn_arena_tile_to_ashes(new Int2(spot_hit_x, spot_hit_y));
                int montargetscount = f_scene.calculator.active_monsters_and_their_ID.Count;
                for (int i = (montargetscount - 1); i > -1; i--)
                {
                    int mid = f_scene.calculator.active_monsters_and_their_ID[i];
                    if (f_scene.calculator.all_monsters[mid].posx == spot_hit_x && f_scene.calculator.all_monsters[mid].posy == spot_hit_y)
                    {
                        damageparametersClass dams = specify_damageparameters_for_fireball(spelllevel, pl, mid);
                        // The holy version keeps the full-level radius but replaces the damage
                        // bundle with one built at half the level, at least 1: spell level 7 burns
                        // at level 3.
                        if (is_this_holy_version)
                        {
                            dams = specify_damageparameters_for_fireball(Mathf.Max(1, (spelllevel / 2)), pl, mid);
                            // Only undead monsters get the holy plasma fight spell, built one
                            // level above the spell, so level 7 adds plasma at level 8; the true
                            // flag marks it as coming from the holy fireball.
                            if (f_scene.calculator.all_monsters[mid].mc.is_it_an_undead)
                            {
                                f_scene.calculator.active_fightspells.Add(specify_fightspell_from_holyplasma_spell(mid, spelllevel + 1, true));
                            }
                        }
                        bool success = f_scene.calculator.nonweapon_damagetomonster_kill_advised(dams, false);
                        if (success) { someone_killed = true; }
                    }
                }
            }
        }
        return someone_killed;
    }

    /// <summary>
    /// Tries to end stuns on every living party member and every active ally, with a chance that
    /// falls with distance from singer pl. It counts how many were stunned and how many were freed
    /// and picks one of three messages from those counts.
    /// </summary>
    public void execute_shakeitoff_skill(int pl, int qlevel, bool increase_timer_and_reduce_tracker)
    {
        // Skill id used for the timer, the rechargeable tracker and the skill-gain record below.
        int skillid = 77;
        int removedcount = 0;
        int affectedcount = 0;
        for (int i = 0; i < 6; i++)//for all players
        {
            // Only players whose status is "alive" and whose hit points are above zero are tried.
            if (f_scene.calculator.fight_playerdata[i].status == "alive" && f_scene.players[i].plhp > 0)
            {
                int distance = f_scene.calculator.distance_pl_to_pl(pl, i);
                float distanceroot = Mathf.Sqrt((float)distance);
                // Chance is (30 + 15·qlevel − 4·difficulty) / √distance + 10, plus 10 for each
                // step by which qlevel + 2 exceeds the distance. With qlevel 3 and difficulty 2:
                // at distance 2 it is 67 / 1.414 + 10 + 30 = 87, at distance 5 it is 67 / 2.236 +
                // 10 + 0 = 39.
                int removechance = (int)((30 + 15 * qlevel - 4 * f_scene.calculator.difficulty) / distanceroot + 10f + Mathf.Max(0, 10 * (qlevel + 2 - distance)));
                int stunleft = f_scene.calculator.fight_playerdata[i].stunticker;
                // Only members with stun ticks left count as affected; unstunned members change
                // neither counter.
                if (stunleft > 0)
                {
                    // The roll is 0 to 99, so a chance of 87 succeeds 87 times in 100 and any
                    // chance of 100 or more always succeeds.
                    if (removechance > UnityEngine.Random.Range(0, 100))
                    {
                        f_scene.remove_STUN_effect_from_player(i);
                        removedcount++;
                        affectedcount++;
                    }
                    else
                    {
                        affectedcount++;
                    }
                }
            }
        }
        int alliescount = f_scene.calculator.active_allies_and_their_ID.Count;
        for (int i = (alliescount - 1); i > -1; i--)//for all allies from last to first
        {
            int allyid = f_scene.calculator.active_allies_and_their_ID[i];
            // Allies are measured through the shared index, ally id plus 6; there is no alive
            // check because the list holds only active allies.
            int distance = f_scene.calculator.distance_pl_to_pl(pl, allyid + 6);
            float distanceroot = Mathf.Sqrt((float)distance);
            int removechance = (int)((30 + 15 * qlevel - 4 * f_scene.calculator.difficulty) / distanceroot + 10f + Mathf.Max(0, 10 * (qlevel + 2 - distance)));
            // Allies keep their own stun ticks in all_allies, separate from fight_playerdata.
            if (f_scene.calculator.all_allies[allyid].stunticker > 0)
            {
                if (removechance > UnityEngine.Random.Range(0, 100))
                {
                    f_scene.remove_STUN_effect_from_ally(allyid);
                    removedcount++;
                    affectedcount++;
                }
                else
                {
                    affectedcount++;
                }
            }
        }
        // No stunned target gives the "none had any" text, fewer freed than stunned gives "some
        // success", and every stunned target freed gives "total success".
        if (affectedcount == 0)
        {
            string message = players[pl].playername + " sings a powerful song, trying to remove paralysis, stun and sleep from friends around him. But none actually had any.";
            f_scene.show_message_short_retainer(message);
        }
        else if (removedcount < affectedcount)
        {
            string message = players[pl].playername + " sings a powerful song, trying to remove paralysis, stun and sleep from friends around him. With some success.";
            f_scene.show_message_short_retainer(message);
        }
        else
        {
            string message = players[pl].playername + " sings a powerful song, trying to remove paralysis, stun and sleep from friends around him. With total success!";
            f_scene.show_message_short_retainer(message);
        }
        f_scene.Music_mgr.play_spell_sound("bard basic");
        // With the flag false, the caster's timer and daily tracker are left alone, while the
        // skill-gain record below still runs.
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, skillid);
        }
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Heals every living party member by an amount that falls with distance from caster pl, and
    /// trims their bleeding, poison and stun by amounts that scale the same way. The caster first
    /// receives a dizziness debuff. Each target's display and conditions are refreshed right after
    /// that target is changed.
    /// </summary>
    public void execute_healingaura_spell(int pl, int qlevel)
    {
        int spellid = 47;
        // The debuff is added before any healing, so the caster's dizziness shows even though it
        // does not change the healing itself.
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_healaura_dizziness(pl, pl, qlevel));
        f_scene.update_fightspelldisplay();
        for (int i = 0; i < 6; i++)//for all players
        {
            if (f_scene.calculator.fight_playerdata[i].status == "alive" && f_scene.players[i].plhp > 0)
            {
                float distanceroot = Mathf.Sqrt((float)f_scene.calculator.distance_pl_to_pl(pl, i));
                // Distance factor in percent: (14 + qlevel − difficulty) times 10, plus 6, 8 and
                // 10 for each unit √distance falls below 4, 3 and 2, divided by 10. With qlevel 3
                // and difficulty 2, distance 1 gives 15 × 54 / 10 = 81, distance 4 gives 15 × 30 /
                // 10 = 45, and distance 16 or more gives 15.
                int healpercentage = (int)((14 + qlevel - f_scene.calculator.difficulty) * (10f + 6f * Mathf.Max(0f, 4f - distanceroot) + 8f * Mathf.Max(0f, 3f - distanceroot) + 10f * Mathf.Max(0f, 2f - distanceroot))) / 10;
                // Base heal is the larger of 80 + 15·qlevel and 150 + qlevel·(40 − 2·difficulty) −
                // 10·difficulty: qlevel 3 at difficulty 2 gives max(125, 238) = 238.
                int healbase = Mathf.Max(80 + qlevel * 15, 150 + qlevel * (40 - 2 * f_scene.calculator.difficulty) - f_scene.calculator.difficulty * 10);
                // Above quality level 4 each further level adds 30, so qlevel 6 adds 60.
                if (qlevel > 4) { healbase += 30 * (qlevel - 4); }
                // Scale by the distance factor: 238 at 81% gives 192.
                int healamount = healbase * healpercentage / 100;
                // Proficiency in skill 37 shifts the heal by 1.5% per point from −30%: proficiency
                // 0 heals 30% less, 20 leaves it unchanged, 40 heals 30% more, so 192 becomes 249.
                int healskillboost = -30 + (int)(1.5f * players[pl].what_is_skill_prof(37, true));
                healamount = healamount * (100 + healskillboost) / 100;
                f_scene.heal_playerhp_and_show_healtext(i, healamount);
                int bleeding = f_scene.calculator.fight_playerdata[i].bleedeffect;
                if (bleeding > 0)
                {
                    // Bleeding drops by 4·qlevel scaled by the distance factor and never goes
                    // below zero: qlevel 3 at 81% removes 12 × 81 / 100 = 9.
                    f_scene.calculator.fight_playerdata[i].bleedeffect = Mathf.Max(bleeding - qlevel * 4 * healpercentage / 100, 0);
                }
                int poison = f_scene.calculator.fight_playerdata[i].poisonticker;
                if (poison > 0)
                {
                    // Poison first loses 4 + 4·qlevel, then the remainder is scaled by the
                    // distance factor and the skill shift: 30 ticks at qlevel 3, 81% and no shift
                    // become 30 − 16 = 14, then 11.
                    poison = Mathf.Max(poison - (4 + 4 * qlevel), 0);
                    poison = poison * healpercentage / 100;
                    poison = poison * (100 + healskillboost) / 100;
                    f_scene.calculator.fight_playerdata[i].poisonticker = poison;
                }
                int stun = f_scene.calculator.fight_playerdata[i].stunticker;
                if (stun > 0)
                {
                    // Stun first loses 13 + 6·qlevel and is then scaled the same way: 50 ticks at
                    // qlevel 3 and 81% become 19, then 15.
                    stun = Mathf.Max(stun - (13 + 6 * qlevel), 0);
                    stun = stun * healpercentage / 100;
                    stun = stun * (100 + healskillboost) / 100;
                    f_scene.calculator.fight_playerdata[i].stunticker = stun;
                }
                f_scene.update_playerdisplay(i);
                f_scene.update_playerconditions(i);
            }
        }
        // Spell use is recorded once for the cast, not once per healed member.
        f_scene.calculator.record_spelluse_and_record_potential_gain(pl, spellid);
        f_scene.Music_mgr.play_fight_sound("blessing");
        string pronoun = "him";
        if (!players[pl].is_male) { pronoun = "her"; }
        string message = players[pl].playername + " emits a healing aura (leaving " + pronoun + " dizzy).";
        f_scene.show_message_short_retainer(message);
    }

    /// <summary>
    /// Summons a demon whose strength tier comes from a weighted table for qlevel. A first control
    /// roll decides whether it joins as an ally; if control is lost, the demon enters as a monster,
    /// and a second roll decides whether all demons then turn on the party. A lost demon also has
    /// its action timer pushed back.
    /// </summary>
    public void execute_summondemon_spell(int pl, int qlevel)
    {
        int spellid = 62;
        string pronoun = "him";
        if (!players[pl].is_male) { pronoun = "her"; }
        // Control fails when the 0 to 99 roll is at or below the loss chance, 15 − qlevel / 2 + 2
        // per living demon ally + difficulty. With qlevel 4, one demon already out and difficulty
        // 2, loss is 17 and control holds on rolls 18 to 99.
        int controlroll = UnityEngine.Random.Range(0, 100);
        int losschance = 15 - qlevel / 2 + 2 * f_scene.calculator.how_many_demon_allies_alive() + f_scene.calculator.difficulty;
        bool undercontrol = controlroll > losschance;
        // Each row holds eight weights for tiers 0 to 7; only the relative sizes within a row
        // matter.
        Dictionary<int, List<int>> odds = new Dictionary<int, List<int>>();
        odds[1] = create_intlist(1000, 1500, 300, 0, 0, 0, 0, 0);
        odds[2] = create_intlist(300, 1500, 1500, 200, 0, 0, 0, 0);
        odds[3] = create_intlist(0, 0, 2000, 1000, 500, 500, 0, 0);
        odds[4] = create_intlist(0, 0, 0, 500, 2000, 2000, 500, 0);
        odds[5] = create_intlist(0, 0, 0, 0, 1000, 3000, 1500, 500);
        odds[6] = create_intlist(0, 0, 0, 0, 0, 1500, 1500, 1500);
        odds[7] = create_intlist(0, 0, 0, 0, 0, 500, 1500, 3000);
        odds[8] = create_intlist(0, 0, 0, 0, 0, 500, 1500, 3000);
        odds[9] = create_intlist(0, 0, 0, 0, 0, 500, 1500, 3000);
        odds[10] = create_intlist(0, 0, 0, 0, 0, 500, 1500, 3000);
        odds[11] = create_intlist(0, 0, 0, 0, 0, 500, 1500, 3000);
        odds[12] = create_intlist(0, 0, 0, 0, 0, 500, 1500, 3000);
        odds[13] = create_intlist(0, 0, 0, 0, 0, 500, 1500, 3000);
        odds[14] = create_intlist(0, 0, 0, 0, 0, 500, 1500, 3000);
        odds[15] = create_intlist(0, 0, 0, 0, 0, 500, 1500, 3000);
        odds[16] = create_intlist(0, 0, 0, 0, 0, 500, 1500, 3000);
        // The clamp happens after the loss chance above used the raw qlevel, and it keeps the
        // table lookup inside keys 1 to 16.
        qlevel = Mathf.Max(1, Mathf.Min(16, qlevel));
        int oddstotal = odds[qlevel][0] + odds[qlevel][1] + odds[qlevel][2] + odds[qlevel][3] + odds[qlevel][4] + odds[qlevel][5] + odds[qlevel][6] + odds[qlevel][7];
        // Unity's integer Random.Range excludes its upper bound, so the roll runs from 1 to
        // oddstotal − 1.
        int roll = UnityEngine.Random.Range(1, oddstotal);
        int tier = 7;
        // Walk down from the top tier, spending each weight, until a tier's weight covers what is
        // left of the roll; the loop stops at tier 0, which takes any remainder. For qlevel 2
        // (total 3500) tiers 7 to 4 weigh 0 and are passed, tier 3 takes rolls up to 200, tier 2
        // up to 1700, tier 1 up to 3200, and tier 0 the rest.
        while (tier > 0 && odds[qlevel][tier] < roll)
        {
            roll -= odds[qlevel][tier];
            tier--;
        }
        // Tiers 4 to 7 share the strongest summon, 2 and 3 the middle one, and 0 and 1 the
        // weakest.
        if (undercontrol)
        {
            if (tier > 3)
            {
                f_scene.summon_ally(150, 1, 1, "close by", pl);
                f_scene.show_message_short_retainer(players[pl].playername + " summons a GREATER DEMON to fight for " + pronoun + "!");
            }
            else if (tier > 1)
            {
                f_scene.summon_ally(149, 1, 1, "close by", pl);
                f_scene.show_message_short_retainer(players[pl].playername + " summons a DEMON to fight for " + pronoun + "!");
            }
            else
            {
                f_scene.summon_ally(133, 1, 1, "close by", pl);
                f_scene.show_message_short_retainer(players[pl].playername + " summons a lesser demon to fight for " + pronoun + "!");
            }
        }
        else
        {
            // An uncontrolled demon is placed as a monster on the free tile closest to the caster.
            Int2 freespot = f_scene.calculator.closest_free_spot_to_me(f_scene.calculator.fight_playerdata[pl].posx, f_scene.calculator.fight_playerdata[pl].posy, f_scene.distance_coords);
            controlroll = UnityEngine.Random.Range(0, 100);
            // Second chance to keep the demon from rebelling, now worse for stronger tiers: 10 −
            // qlevel + 3 per demon ally + 3 × tier + difficulty. qlevel 4, one demon, tier 4 and
            // difficulty 2 give 23, so it stays on rolls 24 to 99.
            losschance = 10 - qlevel + 3 * f_scene.calculator.how_many_demon_allies_alive() + 3 * tier + f_scene.calculator.difficulty;
            bool stillcontrolled = controlroll > losschance;
            if (tier > 3)
            {
                f_scene.add_monster(150, false, true, freespot.x, freespot.y, 1, true, false, true);
                f_scene.calculator.update_mon_hpbar(f_scene.calculator.all_monsters.Count - 1);
                if (stillcontrolled)
                {
                    f_scene.show_message_short_retainer(players[pl].playername + " summons a GREATER DEMON to fight for " + pronoun + ", but is about to lose control over him!");
                }
                else
                {
                    // On a failed second roll every demon is turned on the party, not only the new
                    // one.
                    f_scene.calculator.turn_all_demons_against_party();
                    f_scene.show_message_short_retainer(players[pl].playername + " summons a GREATER DEMON to fight for " + pronoun + ", but loses control over him and ALL DEMONS TURN AGAINST THE PARTY!");
                    f_scene.Music_mgr.play_fight_sound("dragon growl");
                    f_scene.Music_mgr.play_fight_sound("dragon growl");
                }
            }
            else if (tier > 1)
            {
                f_scene.add_monster(149, false, true, freespot.x, freespot.y, 1, true, false, true);
                f_scene.calculator.update_mon_hpbar(f_scene.calculator.all_monsters.Count - 1);
                if (stillcontrolled)
                {
                    f_scene.show_message_short_retainer(players[pl].playername + " summons a DEMON to fight for " + pronoun + ", but is about to lose control over him!");
                }
                else
                {
                    f_scene.calculator.turn_all_demons_against_party();
                    f_scene.show_message_short_retainer(players[pl].playername + " summons a DEMON to fight for " + pronoun + ", but loses control over him and ALL DEMONS TURN AGAINST THE PARTY!");
                    f_scene.Music_mgr.play_fight_sound("dragon growl");
                    f_scene.Music_mgr.play_fight_sound("dragon growl");
                }
            }
            else
            {
                f_scene.add_monster(133, false, true, freespot.x, freespot.y, 1, true, false, true);
                f_scene.calculator.update_mon_hpbar(f_scene.calculator.all_monsters.Count - 1);
                if (stillcontrolled)
                {
                    f_scene.show_message_short_retainer(players[pl].playername + " summons a LESSER DEMON to fight for " + pronoun + ", but is about to lose control over him!");
                }
                else
                {
                    f_scene.calculator.turn_all_demons_against_party();
                    f_scene.show_message_short_retainer(players[pl].playername + " summons a lesser demon to fight for " + pronoun + ", but loses control over him and ALL DEMONS TURN AGAINST THE PARTY!");
                    f_scene.Music_mgr.play_fight_sound("dragon growl");
                    f_scene.Music_mgr.play_fight_sound("dragon growl");
                }
            }
            // Reads the last entry of all_monsters, taken here as the demon just added by
            // add_monster.
            int lastmonster = f_scene.calculator.all_monsters.Count - 1;
            // Delays the hostile demon's next action by 250 plus three 0 to 39 rolls, so by 250 to
            // 367 in all.
            f_scene.calculator.all_monsters[lastmonster].monstertimer = f_scene.calculator.all_monsters[lastmonster].monstertimer + 250 + UnityEngine.Random.Range(0, 40) + UnityEngine.Random.Range(0, 40) + UnityEngine.Random.Range(0, 40);
        }
        f_scene.calculator.record_spelluse_and_record_potential_gain(pl, spellid);
        f_scene.Music_mgr.play_fight_sound("undead spell");
    }

    /// <summary>
    /// Conjures one golem whose tier comes from a weighted table for qlevel, as an ally next to the
    /// caster. Each golem already under control weakens the new one: the first halves its maximum
    /// health, and each further golem cuts it again by a percentage.
    /// </summary>
    public void execute_summongolem_spell(int pl, int qlevel)
    {
        int spellid = 44;
        string pronoun = "him";
        if (!players[pl].is_male) { pronoun = "her"; }
        Dictionary<int, List<int>> odds = new Dictionary<int, List<int>>();
        odds[1] = create_intlist(1000, 1500, 300, 0, 0, 0, 0, 0);
        odds[2] = create_intlist(300, 1500, 1500, 200, 0, 0, 0, 0);
        odds[3] = create_intlist(0, 0, 2000, 1000, 200, 0, 0, 0);
        odds[4] = create_intlist(0, 0, 0, 700, 1500, 100, 20, 20);
        odds[5] = create_intlist(0, 0, 0, 200, 1500, 500, 50, 50);
        odds[6] = create_intlist(0, 0, 0, 0, 1000, 3000, 500, 500);
        odds[7] = create_intlist(0, 0, 0, 0, 1000, 3000, 500, 500);
        odds[8] = create_intlist(0, 0, 0, 0, 0, 3000, 500, 500);
        odds[9] = create_intlist(0, 0, 0, 0, 0, 3000, 500, 500);
        odds[10] = create_intlist(0, 0, 0, 0, 0, 3000, 500, 500);
        odds[11] = create_intlist(0, 0, 0, 0, 0, 3000, 500, 500);
        odds[12] = create_intlist(0, 0, 0, 0, 0, 3000, 500, 500);
        odds[13] = create_intlist(0, 0, 0, 0, 0, 3000, 500, 500);
        odds[14] = create_intlist(0, 0, 0, 0, 0, 3000, 500, 500);
        odds[15] = create_intlist(0, 0, 0, 0, 0, 3000, 500, 500);
        odds[16] = create_intlist(0, 0, 0, 0, 0, 3000, 500, 500);
        // Keeps the table lookup inside keys 1 to 16.
        qlevel = Mathf.Max(1, Mathf.Min(16, qlevel));
        int oddstotal = odds[qlevel][0] + odds[qlevel][1] + odds[qlevel][2] + odds[qlevel][3] + odds[qlevel][4] + odds[qlevel][5] + odds[qlevel][6] + odds[qlevel][7];
        int roll = UnityEngine.Random.Range(1, oddstotal);
        int tier = 7;
        string weakeningtext = string.Empty;
        // Counted before summoning, so the new golem is not counted against itself.
        int golemsalive = f_scene.calculator.how_many_golem_allies_alive();
        if (golemsalive > 0)
        {
            weakeningtext = " With other golems already being controlled, the golem is weaker than usual.";
        }
        // Same top-down weight walk as the demon table. For qlevel 4 (total 2340): tier 7 takes
        // rolls up to 20, tier 6 up to 40, tier 5 up to 140, tier 4 up to 1640 and tier 3 the
        // rest.
        while (tier > 0 && odds[qlevel][tier] < roll)
        {
            roll -= odds[qlevel][tier];
            tier--;
        }
        if (tier == 7)
        {
            f_scene.summon_ally(108, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " conjures MICHELLE the legendary diamond golem to fight for " + pronoun + "!" + weakeningtext);
        }
        else if (tier == 6)
        {
            f_scene.summon_ally(107, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " conjures BEN the legendary diamond golem to fight for " + pronoun + "!" + weakeningtext);
        }
        else if (tier == 5)
        {
            f_scene.summon_ally(106, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " conjures a diamond golem to fight for " + pronoun + "!" + weakeningtext);
        }
        else if (tier == 4)
        {
            f_scene.summon_ally(105, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " conjures a mithril golem to fight for " + pronoun + "!" + weakeningtext);
        }
        else if (tier > 1)
        {
            // Tiers 2 and 3 both land here; tiers 0 and 1 fall to the last branch.
            f_scene.summon_ally(37, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " conjures a stone golem to fight for " + pronoun + "!" + weakeningtext);
        }
        else
        {
            f_scene.summon_ally(104, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " conjures a clay golem to fight for " + pronoun + "!" + weakeningtext);
        }
        // Per-golem keep percentage after the first halving, 75 + qlevel / 2 − difficulty: qlevel
        // 6 at difficulty 2 gives 76.
        int weakeningpercentage = 75 + (int)(qlevel * 0.5f) - f_scene.calculator.difficulty;
        // One cut per golem already alive: with two alive and a base maximum of 400, the new golem
        // drops to 200 and then to 76% of that, 152.
        for (int i = 0; i < golemsalive; i++)
        {
            // The last entry of all_allies is treated as the golem just summoned, on every pass.
            int lastally = f_scene.calculator.all_allies.Count - 1;
            if (i == 0)
            {
                // Health is reset to the new maximum each time, so the golem always starts full at
                // its reduced size.
                f_scene.calculator.all_allies[lastally].hpmax = f_scene.calculator.all_allies[lastally].hpmax / 2;
                f_scene.calculator.all_allies[lastally].hp = f_scene.calculator.all_allies[lastally].hpmax;
            }
            else
            {
                f_scene.calculator.all_allies[lastally].hpmax = weakeningpercentage * f_scene.calculator.all_allies[lastally].hpmax / 100;
                f_scene.calculator.all_allies[lastally].hp = f_scene.calculator.all_allies[lastally].hpmax;
            }
        }
        f_scene.calculator.record_spelluse_and_record_potential_gain(pl, spellid);
        f_scene.Music_mgr.play_fight_sound("summoning");
    }

    /// <summary>
    /// Gives back one use, or with a small chance two uses, of every daily skill the calculator
    /// reports as recoverable for pl, except this skill itself.
    /// </summary>
    public void execute_secondwind_skill(int pl, int qlevel)
    {
        int skillid = 63;
        string pronoun = "his";
        if (!players[pl].is_male) { pronoun = "her"; }
        bool doublerecovery = false;
        // Chance of the double recovery is 5 + 2·qlevel percent on a 0 to 99 roll: qlevel 5 gives
        // 15%.
        if (UnityEngine.Random.Range(0, 100) < 5 + 2 * qlevel)
        {
            doublerecovery = true;
        }
        string message;
        if (!doublerecovery)
        {
            message = players[pl].playername + " gathers " + pronoun + " willpower and recovers a use for all used daily skills!";
        }
        else
        {
            message = players[pl].playername + " gathers " + pronoun + " willpower and recovers up to TWO uses for all used daily skills!";
        }
        f_scene.show_message_short_retainer(message);
        // The calculator decides which daily skills count as recoverable; this method only raises
        // their tracker entries by one.
        List<int> recoverableskills = f_scene.calculator.tell_me_daily_skills_that_can_recover(pl);
        foreach (int recoverable in recoverableskills)
        {
            // Second wind never refills itself, even if the calculator lists it.
            if (recoverable != skillid)
            {
                players[pl].plskillcooldailytracker[recoverable] = players[pl].plskillcooldailytracker[recoverable] + 1;
            }
        }
        if (doublerecovery)
        {
            // The list is fetched again rather than reused, so the second increment goes by the
            // tracker values left after the first pass.
            recoverableskills = f_scene.calculator.tell_me_daily_skills_that_can_recover(pl);
            foreach (int recoverable in recoverableskills)
            {
                if (recoverable != skillid)
                {
                    players[pl].plskillcooldailytracker[recoverable] = players[pl].plskillcooldailytracker[recoverable] + 1;
                }
            }
        }
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
        f_scene.Music_mgr.play_fight_sound("blessing");
    }

    /// <summary>
    /// Tries to remove random entries from active_fightspells, with a chance that starts high and
    /// halves after each attempt, then reports how many were removed out of how many existed.
    /// </summary>
    public void execute_disruption_song(int pl, int level, bool increase_timer_and_reduce_tracker, int instrumentid)
    {
        int skillid = 93;
        // Starting chance 45 + 10 per level: level 2 starts at 65.
        int removechance = 45 + level * 10;
        int removedcount = 0;
        int effectscount = f_scene.calculator.active_fightspells.Count;
        // Attempts continue while the chance is positive and effects remain; level 2 attempts at
        // 65, 32, 16 and 8, then 4 falls below 6 and is cut to zero.
        while (removechance > 0 && f_scene.calculator.active_fightspells.Count > 0)
        {
            // Random.Range(0, 101) draws 0 to 100, so a chance of 65 succeeds on 65 of 101 draws.
            if (removechance > UnityEngine.Random.Range(0, 101))
            {
                removedcount++;
                // The index is drawn from the whole list, so friendly and hostile effects alike
                // can be removed.
                f_scene.remove_fightspell(UnityEngine.Random.Range(0, f_scene.calculator.active_fightspells.Count));
            }
            removechance /= 2;
            if (removechance < 6) { removechance = 0; }
        }
        f_scene.update_fightspelldisplay();
        // effectscount was taken before any removal, so the message compares removals with the
        // starting total.
        string message = players[pl].playername + " builds up a painful thrilling pitch, and negates " + removedcount + " out of " + effectscount + " fight effects.";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_instrument_sound(instrumentid);
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, skillid);
        }
    }

    /// <summary>
    /// Tries to remove random entries from active_fightspells, with a chance that drops by a fixed
    /// step each attempt, and reports how many were removed.
    /// </summary>
    public void execute_dispel_spell(int pl, int qlevel)
    {
        int spellid = 57;
        // Starting chance 55 + 10·qlevel: qlevel 2 starts at 75.
        int removechance = 55 + qlevel * 10;
        int removedcount = 0;
        int effectscount = f_scene.calculator.active_fightspells.Count;
        // Like the disruption song, any entry can be removed, whatever its target group.
        while (removechance > 0 && f_scene.calculator.active_fightspells.Count > 0)
        {
            if (removechance > UnityEngine.Random.Range(0, 101))
            {
                removedcount++;
                f_scene.remove_fightspell(UnityEngine.Random.Range(0, f_scene.calculator.active_fightspells.Count));
            }
            // Each attempt lowers the chance by 10 + difficulty: qlevel 2 at difficulty 3 tries at
            // 75, 62, 49, 36, 23 and 10, then stops at −3.
            removechance = removechance - 10 - f_scene.calculator.difficulty;
        }
        f_scene.update_fightspelldisplay();
        f_scene.calculator.record_spelluse_and_record_potential_gain(pl, spellid);
        f_scene.Music_mgr.play_fight_sound("blessing");
        string message = players[pl].playername + " casts dispel and negates " + removedcount + " out of " + effectscount + " fight effects.";
        f_scene.show_message_short_retainer(message);
    }

    /// <summary>
    /// Sends several waves of paralyse attempts at every active monster. Each attempt draws a fresh
    /// random chance and strength from a base raised by level and by an active overclock charge,
    /// and no damage is dealt.
    /// </summary>
    public void execute_massparalyse_spell(int pl, int level)
    {
        int spellid = 35;
        // Spell use is recorded before any effect, as with tremor, rupture and ignite.
        f_scene.calculator.record_spelluse_and_record_potential_gain(pl, spellid);
        // Base hit 70 + 3 per level and base power 50 + 12 per level: level 3 gives 79 and 86.
        int hitbase = 70 + 3 * level;
        int powerbase = 50 + 12 * level;
        int overclockboost = f_scene.calculator.fscalculator.active_overclock_level(pl);
        if (overclockboost > 0)
        {
            // An active overclock adds 15 plus its level times 10 − difficulty (at least 5) to the
            // hit base, and 15 plus its level times 12 − difficulty (at least 5) to the power
            // base: overclock 1 at difficulty 2 adds 23 and 25.
            hitbase = hitbase + 15 + overclockboost * Mathf.Max(5, 10 - f_scene.calculator.difficulty);
            powerbase = powerbase + 15 + overclockboost * Mathf.Max(5, 12 - f_scene.calculator.difficulty);
        }
        // Number of waves is 2 + level / 3: levels 0 to 2 give 2 waves, level 3 gives 3, level 6
        // gives 4.
        for (int wave = 0; wave < 2 + level / 3; wave++)
        {
            for (int i = f_scene.calculator.active_monsters_and_their_ID.Count - 1; i > -1; i--)
            {
                int mid = f_scene.calculator.active_monsters_and_their_ID[i];
                // Chance is the hit base scaled by a random 60 to 134 − 2·difficulty percent: hit
                // base 79 at difficulty 2 gives 47 to 102.
                int parachance = UnityEngine.Random.Range(60, 135 - 2 * f_scene.calculator.difficulty) * hitbase / 100;
                // Strength is the power base scaled by a random 70 to 109 − difficulty percent:
                // power base 86 at difficulty 2 gives 60 to 92.
                int parastrength = UnityEngine.Random.Range(70, 110 - f_scene.calculator.difficulty) * powerbase / 100;
                damageparametersClass dams = specify_damageparameters_for_paralyseattempt(parachance, parastrength, pl, mid);
                // The kill flag is ignored because the bundle carries no damage.
                f_scene.calculator.nonweapon_damagetomonster_kill_advised(dams, false);
            }
        }
        f_scene.Music_mgr.play_spell_sound("magicdam");
        string message = players[pl].playername + " sends out a paralysing blast of energy waves.";
        f_scene.show_message_short_retainer(message);
    }

    /// <summary>
    /// Shakes every active monster: each may be pushed one random step unless its tremor-push
    /// resistance holds, and each then takes bludgeoning damage with a stun chance. Returns true
    /// only when a kill happened and no active monster remains afterwards.
    /// </summary>
    public bool execute_tremor_spell(int pl, int level)
    {
        int spellid = 43;
        f_scene.calculator.record_spelluse_and_record_potential_gain(pl, spellid);
        bool someone_killed = false;
        for (int i = f_scene.calculator.active_monsters_and_their_ID.Count - 1; i > -1; i--)
        {
            int mid = f_scene.calculator.active_monsters_and_their_ID[i];
            // Push roll runs from 0 to 79 + 2·level against the monster's resistance: level 5 with
            // resistance 40 pushes on 41 to 89, 49 of 90 rolls.
            if (UnityEngine.Random.Range(0, 80 + 2 * level) > f_scene.calculator.all_monsters[mid].mc.resistance_to_tremorpush)
            {
                // The random-move helper gets the monster's position and two arguments of 1 and
                // returns an Int2 position.
                Int2 newspot = f_scene.calculator.where_to_move_randomly(f_scene.calculator.all_monsters[mid].posx, f_scene.calculator.all_monsters[mid].posy, 1, 1);
                // A returned (0,0) is taken as "no place to move", and the monster stays.
                if (!(newspot.x == 0 && newspot.y == 0))
                {
                    f_scene.move_monster_to(mid, newspot.x, newspot.y);
                }
            }
            // Damage applies whether or not the push happened, after any move.
            damageparametersClass dams = specify_damageparameters_for_tremor(level, pl, mid);
            bool success = f_scene.calculator.nonweapon_damagetomonster_kill_advised(dams, false);
            // Smoke shows at the position read after the damage call, which is the pushed-to tile
            // if a push happened.
            f_scene.visualiser.show_particles_smoke_immediate(f_scene.calculator.all_monsters[mid].posx, f_scene.calculator.all_monsters[mid].posy);
            if (success) { someone_killed = true; }
        }
        f_scene.Music_mgr.play_spell_sound("explode");
        string message = players[pl].playername + " creates a massive tremor that slams all foes around.";
        f_scene.show_message_short_retainer(message);
        // Only the kill that ends the fight makes this true; a kill while other monsters remain
        // returns false.
        return someone_killed && f_scene.calculator.active_monsters_and_their_ID.Count < 1;
    }

    /// <summary>
    /// Starts an ongoing magic-damage effect on all monsters; the damage itself is applied later by
    /// whatever processes active_fightspells.
    /// </summary>
    public void execute_magicrupture_spell(int pl, int level)
    {
        int spellid = 34;
        f_scene.calculator.record_spelluse_and_record_potential_gain(pl, spellid);
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_magicrupture_spell(pl, level));
        f_scene.update_fightspelldisplay();
        f_scene.Music_mgr.play_fight_sound("earthquake");
        string message = players[pl].playername + " is starting a magic rupture, hurting all foes!";
        f_scene.show_message_short_retainer(message);
    }

    /// <summary>
    /// Starts an ongoing fire-damage effect on all monsters; like rupture, it only adds a fight
    /// spell.
    /// </summary>
    public void execute_ignite_spell(int pl, int level)
    {
        int spellid = 19;
        f_scene.calculator.record_spelluse_and_record_potential_gain(pl, spellid);
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_ignite_spell(pl, level));
        f_scene.update_fightspelldisplay();
        f_scene.Music_mgr.play_fight_sound("fire");
        string message = players[pl].playername + " is igniting all foes!";
        f_scene.show_message_short_retainer(message);
    }

    /// <summary>
    /// Puts a permanent oath fight spell from pl onto targetpl; no sound, message or use record is
    /// made here.
    /// </summary>
    public void execute_oath_skill(int pl, int targetpl, int skilllevel)
    {
        UnityEngine.Debug.Log("executing oath from player " + pl + " onto player " + targetpl);
        f_scene.calculator.active_fightspells.Add(specify_oath_fightspell(pl, targetpl, skilllevel));
        f_scene.update_fightspelldisplay();
    }

    /// <summary>
    /// Starts a holy chant: a blessing on the players, a debuff on the monsters and an ongoing
    /// damage effect against undead targets, all three built from qlevel and the caster.
    /// </summary>
    public void execute_holychant_skill(int pl, int qlevel, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 25;
        string message = players[pl].playername + "  starts a Holy Chant.";
        f_scene.show_message_short_retainer(message);
        // With the flag, the daily tracker for this skill is lowered by one through the player
        // object directly.
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            players[pl].add_to_tracker(skillid, -1);
        }
        f_scene.Music_mgr.play_spell_sound("blessing");
        // The blessing's repeat check runs before any of the three new entries is appended, so it
        // sees only chants cast earlier.
        f_scene.calculator.active_fightspells.Add(specify_players_fightspell_from_holychant(pl, qlevel, pl));
        f_scene.calculator.active_fightspells.Add(specify_sufferers_debuff_fightspell_from_holychant(qlevel, pl, true));
        f_scene.calculator.active_fightspells.Add(specify_sufferers_ongoing_fightspell_from_holychant(qlevel, pl));
        f_scene.update_fightspelldisplay();
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Gives a target a holy ward against paralysis, and if the target is paralysed right now, ends
    /// that stun. targetpl below 6 is a player; anything higher is an ally id plus 6.
    /// </summary>
    public void execute_holyward_skill(int pl, int targetpl, int skilllevel)
    {
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_holyward_skill(pl, targetpl, skilllevel));
        f_scene.update_fightspelldisplay();
        if (targetpl < 6)
        {
            // Only a stun of type "paralysed" is ended; other stun types stay in place under the
            // new ward.
            if (f_scene.calculator.fight_playerdata[targetpl].stuntype == "paralysed")
            {
                f_scene.remove_STUN_effect_from_player(targetpl);
                string message = players[pl].playername + " puts " + players[targetpl].playername + " under the sheltering effect of a holy ward, and removes the paralysis.";
                f_scene.show_message_short_retainer(message);
            }
            else
            {
                string message = players[pl].playername + " puts " + players[targetpl].playername + " under the sheltering effect of a holy ward.";
                f_scene.show_message_short_retainer(message);
            }
            f_scene.update_playerconditions(targetpl);
            f_scene.update_playerdisplay(targetpl);
        }
        else
        {
            // Turn the shared index back into an all_allies id.
            int allyid = targetpl - 6;
            if (f_scene.calculator.all_allies[allyid].stuntype == "paralysed")
            {
                f_scene.remove_STUN_effect_from_ally(allyid);
                string message = players[pl].playername + " puts " + f_scene.calculator.all_allies[allyid].mc.mon_name + " ally under the sheltering effect of a holy ward, and removes the paralysis.";
                f_scene.show_message_short_retainer(message);
            }
            else
            {
                string message = players[pl].playername + " puts " + f_scene.calculator.all_allies[allyid].mc.mon_name + " ally under the sheltering effect of a holy ward.";
                f_scene.show_message_short_retainer(message);
            }
            // Allies refresh through the calculator, players through the scene.
            f_scene.calculator.update_allyconditions(allyid);
        }
    }

    /// <summary>
    /// Heals one target, player or ally, by a flat amount plus a percentage of its maximum health,
    /// scaled by the caster's skill-37 proficiency and never above the health it is missing.
    /// </summary>
    public void execute_healinghand_skill(int pl, int targetpl, int skilllevel)
    {
        if (targetpl < 6)
        {
            int currenthp = players[targetpl].plhp;
            int maxhp = players[targetpl].plhpmax;
            // Percentage 32 + 4 per level: level 3 gives 44%.
            int healpercentage = 32 + skilllevel * 4;
            // Flat 10 + 5·level plus the smaller of the percentage part and the missing health.
            // Level 3 on a 500-health target at 200 gives 25 + min(220, 300) = 245.
            int healamount = 10 + skilllevel * 5 + Mathf.Min(healpercentage * maxhp / 100, maxhp - currenthp);
            // Same proficiency shift as the healing aura, 1.5% per point starting from −30%.
            int healskillboost = -30 + (int)(1.5f * players[pl].what_is_skill_prof(37, true));
            healamount = healamount * (100 + healskillboost) / 100;
            // The final cap stops overhealing: the same target at 450 health is missing 50, so 25
            // + 50 = 75 is cut back to 50.
            healamount = Mathf.Min(healamount, maxhp - currenthp);
            f_scene.heal_playerhp_and_show_healtext(targetpl, healamount);
            f_scene.update_playerdisplay(targetpl);
        }
        else
        {
            // Allies read health from all_allies at targetpl − 6, while the heal call below
            // receives targetpl unshifted.
            int currenthp = f_scene.calculator.all_allies[targetpl - 6].hp;
            int maxhp = f_scene.calculator.all_allies[targetpl - 6].hpmax;
            int healpercentage = 32 + skilllevel * 4;
            int healamount = 10 + skilllevel * 5 + Mathf.Min(healpercentage * maxhp / 100, maxhp - currenthp);
            int healskillboost = -30 + (int)(1.5f * players[pl].what_is_skill_prof(37, true));
            healamount = healamount * (100 + healskillboost) / 100;
            healamount = Mathf.Min(healamount, maxhp - currenthp);
            f_scene.heal_playerhp_and_show_healtext(targetpl, healamount);
        }
    }

    /// <summary>
    /// Trades the caster's health for mana. The health lost is capped by a share of maximum health,
    /// by current health minus one, and by the mana gained; a loss under 10 is waived and the mana
    /// bar is filled completely. The caster also becomes dizzy.
    /// </summary>
    public void execute_dark_channeling_skill(int pl, int qlevel, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 21;
        int currenthp = players[pl].plhp;
        int maxhp = players[pl].plhpmax;
        int currentsp = players[pl].plsp;
        int maxsp = players[pl].plspmax;
        int manapercentage = 38 + qlevel * 7;
        int hppercentage = 32 + qlevel * 6;
        // Mana gained is 38 + 7·qlevel percent of maximum mana, capped by what is missing: qlevel
        // 2 with 200 maximum and 50 current gives min(104, 150) = 104.
        int managain = Mathf.Min(manapercentage * maxsp / 100, maxsp - currentsp);
        // Health lost starts at 32 + 6·qlevel percent of maximum, capped so at least 1 remains:
        // qlevel 2 with 300 maximum at 250 gives min(132, 249) = 132.
        int hploss = Mathf.Min(hppercentage * maxhp / 100, currenthp - 1);
        // The loss never exceeds the mana gained, so in the example 132 becomes 104 and the trade
        // is one for one.
        hploss = Mathf.Min(hploss, Mathf.Max(1, managain));
        // A loss under 10 is dropped and the whole missing mana granted instead: at 195 of 200
        // mana the loss would be 5, so the caster gains 5 for free; at 1 health the cap gives 0,
        // with the same result.
        if (hploss < 10)
        {
            hploss = 0;
            managain = maxsp - currentsp;
        }
        string pronoun = "his";
        if (!players[pl].is_male) { pronoun = "her"; }
        // The free-mana message needs some mana gained; with a full bar nothing is gained and the
        // channeling text shows instead.
        if (hploss == 0 && managain > 0)
        {
            string message = players[pl].playername + " caresses the handle of death's door, gaining full mana while losing no health!";
            f_scene.show_message_short_retainer(message);
        }
        else
        {
            string message = players[pl].playername + " is channeling " + pronoun + " life force to regain mana!";
            f_scene.show_message_short_retainer(message);
        }
        // Health and mana are written directly on the player object, and only then is the display
        // refreshed.
        players[pl].plhp = players[pl].plhp - hploss;
        players[pl].plsp = players[pl].plsp + managain;
        f_scene.update_playerdisplay(pl);
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            players[pl].add_to_tracker(skillid, -1);
        }
        f_scene.Music_mgr.play_spell_sound("undead spell");
        // The same dizziness builder as the healing aura, so the debuff weakens as qlevel rises.
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_healaura_dizziness(pl, pl, qlevel));
        f_scene.update_fightspelldisplay();
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Asks for one of five blessings, picked by weights from a table for qlevel and shifted by the
    /// party's state. Party health makes a full heal likelier or unlikelier, and the undead-pain
    /// option is removed when no active monster is undead; some arena fights turn the summon option
    /// into the time warp. Every outcome is a heal, a fight spell or an ally.
    /// </summary>
    public void execute_divine_favour_skill(int pl, int qlevel, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 17;
        Dictionary<int, List<int>> odds = new Dictionary<int, List<int>>();
        // Six weights per row, for a party heal, a resistance and armor buff, holy pain on
        // monsters, a time warp, a summoned ally, and a final slot that is zero in every row.
        // qlevel must lie from 1 to 16, as this table has no other keys and there is no clamp.
        odds[1] = create_intlist(1500, 600, 10, 4, 2, 0);
        odds[2] = create_intlist(700, 700, 100, 4, 2, 0);
        odds[3] = create_intlist(400, 1000, 400, 100, 10, 0);
        odds[4] = create_intlist(0, 700, 1000, 400, 100, 0);
        odds[5] = create_intlist(0, 300, 1000, 1000, 400, 0);
        odds[6] = create_intlist(0, 100, 700, 1000, 1000, 0);
        odds[7] = create_intlist(0, 0, 400, 1000, 1000, 0);
        odds[8] = create_intlist(0, 0, 100, 400, 700, 0);
        odds[9] = create_intlist(0, 0, 0, 100, 500, 0);
        odds[10] = create_intlist(0, 0, 0, 0, 100, 0);
        odds[11] = create_intlist(0, 0, 0, 0, 100, 0);
        odds[12] = create_intlist(0, 0, 0, 0, 100, 0);
        odds[13] = create_intlist(0, 0, 0, 0, 100, 0);
        odds[14] = create_intlist(0, 0, 0, 0, 100, 0);
        odds[15] = create_intlist(0, 0, 0, 0, 100, 0);
        odds[16] = create_intlist(0, 0, 0, 0, 0, 0);
        // Working copy of the row, so the health and undead adjustments below change only this
        // cast.
        List<int> favourodds = new List<int>();
        for (int i = 0; i < odds[qlevel].Count; i++)
        {
            favourodds.Add(odds[qlevel][i]);
        }
        // Party health as points out of 100 per member, starting from 600 for six members.
        int partyhealth = 600;
        int partymaxhealth = 600;
        for (int i = 0; i < 6; i++)//for all players
        {
            if (f_scene.calculator.fight_playerdata[i].status == "alive" && f_scene.players[i].plhp > 0)
            {
                // Each living member removes its missing health in percent: a member at 50% takes
                // off 50, one at 80% takes off 20.
                partyhealth -= 100 - f_scene.players[i].plhp * 100 / f_scene.players[i].plhpmax;
                // A member whose bleeding exceeds one hundredth of current health costs another
                // 20.
                if (f_scene.calculator.fight_playerdata[i].bleedeffect > f_scene.players[i].plhp / 100)
                {
                    partyhealth -= 20;
                }
            }
            else
            {
                // Members that are not alive or have no health drop out of both totals, so the
                // percentage below is taken over living members only.
                partymaxhealth -= 100;
                partyhealth -= 100;
            }
        }
        // Absolute health under 25 forces the heal weight to 50000, which dominates the row.
        if (partyhealth < 25)
        {
            favourodds[0] = 50000;
        }
        else if (partyhealth * 100 / partymaxhealth > 90)
        {
            // Four living members at 100, 50, 80 and 100 with two down give 330 of 400, 82%: no
            // branch fires and the heal weight stays. Above 90% it becomes 0, above 85% it is
            // halved.
            favourodds[0] = 0;
        }
        else if (partyhealth * 100 / partymaxhealth > 85)
        {
            favourodds[0] = favourodds[0] / 2;
        }
        else if (partymaxhealth > 0 && partyhealth * 100 / partymaxhealth < 60)
        {
            // Below 60% the heal gains 5000, below 45% another 10000, and below 25% another 15000,
            // so a party at 40% adds 15000.
            favourodds[0] = favourodds[0] + 5000;
            if (partyhealth * 100 / partymaxhealth < 45)
            {
                favourodds[0] = favourodds[0] + 10000;
                if (partyhealth * 100 / partymaxhealth < 25)
                {
                    favourodds[0] = favourodds[0] + 15000;
                }
            }
        }
        bool undeadpresent = false;
        int monsterscount = f_scene.calculator.active_monsters_and_their_ID.Count;
        for (int i = 0; i < monsterscount; i++)
        {
            int mid = f_scene.calculator.active_monsters_and_their_ID[i];
            if (f_scene.calculator.all_monsters[mid].mc.is_it_an_undead)
            {
                undeadpresent = true;
            }
        }
        // Without any undead among the active monsters, holy pain cannot be drawn.
        if (!undeadpresent)
        {
            favourodds[2] = 0;
        }
        bool validchoice = false;
        int attempts = 1;
        int roll = -1;
        int choice = -1;
        int oddstotal = 0;
        // Total of the adjusted weights, used as the roll's exclusive upper bound.
        for (int i = 0; i < favourodds.Count; i++)
        {
            oddstotal += favourodds[i];
        }
        // Rerolls until the walk stays inside the list, giving up after 999 tries.
        while (!validchoice && attempts < 1000)
        {
            roll = UnityEngine.Random.Range(0, oddstotal);
            choice = 0;
            // Walks up from the first option, spending each weight until one covers what is left
            // of the roll: with weights 400, 1000 and 400 at the front, a roll of 900 passes the
            // first (500 left) and stops on the second.
            while (favourodds[choice] < roll)
            {
                roll -= favourodds[choice];
                choice++;
                if (choice > favourodds.Count - 1)
                {
                    UnityEngine.Debug.Log("problem: trying to find hero rarity match, but it left the item range. amount over: " + roll);
                }
            }
            if (favourodds.Count <= choice)
            {
                UnityEngine.Debug.LogError("invalid divine favor index chosen: " + choice + ", rerolling");
            }
            else
            {
                validchoice = true;
            }
        }
        // After every try has failed, the party heal is used.
        if (!validchoice)
        {
            UnityEngine.Debug.LogError("had to exit favor roll at 1000 attempts.");
            choice = 0;
        }
        // In arena fights flagged as MIN-based and run without summons, the ally summon is
        // replaced by the time warp.
        if (f_scene.this_is_MIN_based_specialarena && f_scene.arenaMgr.is_the_arenafight_without_any_summons() && choice == 4)
        {
            choice = 3;
        }
        switch (choice)
        {
            case 0:
                {
                    for (int i = 0; i < 6; i++)//for all players
                    {
                        if (f_scene.calculator.fight_playerdata[i].status == "alive" && f_scene.players[i].plhp > 0)
                        {
                            // Every living member is healed 900 + 100·qlevel, stripped of poison
                            // and stun, and has bleeding cut by 30 + 5·qlevel.
                            f_scene.heal_playerhp_and_show_healtext(i, 900 + 100 * qlevel);
                            int bleeding = f_scene.calculator.fight_playerdata[i].bleedeffect;
                            if (bleeding > 0)
                            {
                                f_scene.calculator.fight_playerdata[i].bleedeffect = Mathf.Max(bleeding - (30 + qlevel * 5), 0);
                            }
                            if (f_scene.calculator.fight_playerdata[i].poisonticker > 0)
                            {
                                f_scene.calculator.fight_playerdata[i].poisonticker = 0;
                            }
                            if (f_scene.calculator.fight_playerdata[i].stunticker > 0)
                            {
                                f_scene.calculator.fight_playerdata[i].stunticker = 0;
                            }
                            f_scene.update_playerdisplay(i);
                            f_scene.update_playerconditions(i);
                        }
                    }
                    string message = players[pl].playername + " is asking for a divine favour ... and everyone is being healed!";
                    f_scene.show_message_short_retainer(message);
                    break;
                }
            case 1:
                {
                    // A party-wide resistance and armor buff whose strength depends only on
                    // difficulty.
                    f_scene.calculator.active_fightspells.Add(specify_fightspell_from_holybuff());
                    f_scene.update_fightspelldisplay();
                    string message = players[pl].playername + " is asking for a divine favour ... and your party receives resistance and armor boost!";
                    f_scene.show_message_short_retainer(message);
                    break;
                }
            case 2:
                {
                    // Holy pain is built with caster 0, whichever player asked.
                    f_scene.calculator.active_fightspells.Add(specify_monsters_fightspell_from_holypain(0));
                    f_scene.update_fightspelldisplay();
                    string message = players[pl].playername + " is asking for a divine favour ... and your undead enemies start to scream in pain!";
                    f_scene.show_message_short_retainer(message);
                    break;
                }
            case 3:
                {
                    // The time warp is two fight spells added together: slowness on all monsters
                    // and quickness on all players.
                    f_scene.calculator.active_fightspells.Add(specify_monsters_fightspell_from_holyslowness());
                    f_scene.calculator.active_fightspells.Add(specify_players_fightspell_from_holyquickness());
                    f_scene.update_fightspelldisplay();
                    string message = players[pl].playername + " is asking for a divine favour ... and time warps in your favor!";
                    f_scene.show_message_short_retainer(message);
                    break;
                }
            case 4:
                {
                    // The heavenly ally is summoned from the arena edge with 0 as the summoning
                    // player.
                    f_scene.summon_ally(89, 1, 1, "edge_all", 0);
                    string message = players[pl].playername + " is asking for a divine favour ... and a heavenly ally appears!";
                    f_scene.show_message_short_retainer(message);
                    break;
                }
        }
        // The timer and tracker update happens after the outcome, for every outcome.
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            players[pl].add_to_tracker(skillid, -1);
        }
        f_scene.Music_mgr.play_spell_sound("blessing");
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Calls animals as allies from the arena edge; the count and kind come from a weighted tier
    /// table for qlevel, and tier 0 brings nothing.
    /// </summary>
    public void execute_nature_ally_skill(int pl, int qlevel, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 53;
        Dictionary<int, List<int>> odds = new Dictionary<int, List<int>>();
        odds[1] = create_intlist(1000, 1500, 300, 0, 0, 0, 0, 0);
        odds[2] = create_intlist(300, 1500, 1500, 200, 0, 0, 0, 0);
        odds[3] = create_intlist(0, 0, 2000, 1000, 500, 500, 0, 0);
        odds[4] = create_intlist(0, 0, 0, 500, 2000, 2000, 500, 0);
        odds[5] = create_intlist(0, 0, 0, 0, 1000, 3000, 1500, 500);
        odds[6] = create_intlist(0, 0, 0, 0, 0, 1500, 1500, 1500);
        odds[7] = create_intlist(0, 0, 0, 0, 0, 500, 1500, 3000);
        odds[8] = create_intlist(0, 0, 0, 0, 0, 500, 1500, 3000);
        odds[9] = create_intlist(0, 0, 0, 0, 0, 500, 1500, 3000);
        odds[10] = create_intlist(0, 0, 0, 0, 0, 500, 1500, 3000);
        odds[11] = create_intlist(0, 0, 0, 0, 0, 500, 1500, 3000);
        odds[12] = create_intlist(0, 0, 0, 0, 0, 500, 1500, 3000);
        odds[13] = create_intlist(0, 0, 0, 0, 0, 500, 1500, 3000);
        odds[14] = create_intlist(0, 0, 0, 0, 0, 500, 1500, 3000);
        odds[15] = create_intlist(0, 0, 0, 0, 0, 500, 1500, 3000);
        odds[16] = create_intlist(0, 0, 0, 0, 0, 500, 1500, 3000);
        // Keeps the table lookup inside keys 1 to 16.
        qlevel = Mathf.Max(1, Mathf.Min(16, qlevel));
        int oddstotal = odds[qlevel][0] + odds[qlevel][1] + odds[qlevel][2] + odds[qlevel][3] + odds[qlevel][4] + odds[qlevel][5] + odds[qlevel][6] + odds[qlevel][7];
        // The roll runs from 1 to oddstotal − 1, because the integer Random.Range excludes its
        // upper bound.
        int roll = UnityEngine.Random.Range(1, oddstotal);
        int tier = 7;
        // Top-down weight walk: for qlevel 3 (total 4000) tier 5 takes rolls up to 500, tier 4 up
        // to 1000, tier 3 up to 2000, and tier 2 the rest.
        while (tier > 0 && odds[qlevel][tier] < roll)
        {
            roll -= odds[qlevel][tier];
            tier--;
        }
        if (tier == 7)
        {
            f_scene.summon_ally(80, 1, 1, "edge_all", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for nature allies, and a WYRM appears!!!");
        }
        else if (tier == 6)
        {
            // Tier 6 summons two of the same creature that tier 5 summons once.
            f_scene.summon_ally(81, 2, 2, "edge_all", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for nature allies, and two arctodus appear!");
        }
        else if (tier == 5)
        {
            f_scene.summon_ally(81, 1, 1, "edge_all", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for nature allies, and an arctodus appears!");
        }
        else if (tier > 0)
        {
            // Tiers 1 to 4 summon as many of creature 0 as the tier number, so tier 3 calls three
            // and tier 1 one.
            f_scene.summon_ally(0, tier, tier, "edge_all", pl);
            string message = players[pl].playername + " is calling for nature allies, and " + tier + " wolves appear.";
            if (tier == 1)
            {
                message = players[pl].playername + " is calling for nature allies, and one wolf appears.";
            }
            f_scene.show_message_short_retainer(message);
        }
        else
        {
            // Reached only at tier 0, the bottom of the walk, when the lower weights of the row
            // are non-zero.
            string message = players[pl].playername + " is calling for a nature ally, but none appear this time.";
            f_scene.show_message_short_retainer(message);
        }
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            players[pl].add_to_tracker(skillid, -1);
        }
        f_scene.Music_mgr.play_spell_sound("blessing");
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Summons three groups of rats at the arena edge, each size rolled from qlevel; the first
    /// group always appears and the other two only when their count is positive.
    /// </summary>
    public void execute_summonrats_skill(int pl, int qlevel, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 78;
        // 2 + qlevel plus three draws of 0 to qlevel / 2 − 1; an integer Random.Range with equal
        // bounds returns the lower one, so below qlevel 2 those draws are 0. qlevel 4 gives 6 to
        // 9.
        int smallratcount = 2 + qlevel + UnityEngine.Random.Range(0, qlevel / 2) + UnityEngine.Random.Range(0, qlevel / 2) + UnityEngine.Random.Range(0, qlevel / 2);
        // qlevel / 2, plus 0 to qlevel / 2, plus 0 to qlevel / 2 − 1: qlevel 4 gives 2 to 5.
        int bigratcount = Mathf.Max(0, qlevel / 2) + UnityEngine.Random.Range(0, 1 + qlevel / 2) + UnityEngine.Random.Range(0, qlevel / 2);
        // Three draws whose widths grow every third level, offset by one level each; qlevel 1
        // gives 0, qlevel 4 gives 0 to 3.
        int topratcount = UnityEngine.Random.Range(0, 1 + (qlevel - 1) / 3) + UnityEngine.Random.Range(0, 1 + (qlevel - 2) / 3) + UnityEngine.Random.Range(0, 1 + (qlevel - 3) / 3);
        f_scene.summon_ally(1, smallratcount, smallratcount, "edge_all", pl);
        if (bigratcount > 0)
        {
            f_scene.summon_ally(14, bigratcount, bigratcount, "edge_all", pl);
        }
        if (topratcount > 0)
        {
            f_scene.summon_ally(236, topratcount, topratcount, "edge_all", pl);
        }
        f_scene.show_message_short_retainer(players[pl].playername + " is squeeking in a masterful way, calling for ally rats!");
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            players[pl].add_to_tracker(skillid, -1);
        }
        f_scene.Music_mgr.play_spell_sound("bard basic");
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Plays for creatures: qlevel sets how many rolls are made, each roll adds one creature of a
    /// kind chosen by thresholds that shift with qlevel, and a minimum of two creatures is enforced
    /// before all groups are summoned at the edge.
    /// </summary>
    public void execute_summonsnakes_skill(int pl, int qlevel, bool increase_timer_and_reduce_tracker, int instrument_itemid)
    {
        int skillid = 86;
        int ally1count = 0;
        int ally2count = 0;
        int ally3count = 0;
        int ally4count = 0;
        int ally5count = 0;
        int ally6count = 0;
        // Rolls = qlevel·2/3 + qlevel/3 in integer steps: qlevel 3 and 4 give 3, qlevel 5 gives 4.
        int rolls = qlevel * 2 / 3 + qlevel / 3;
        for (int i = 0; i < rolls; i++)
        {
            int roll = UnityEngine.Random.Range(0, 100);
            // Above qlevel 7 a roll of exactly 66 gives the sixth kind and bypasses the
            // thresholds.
            if (qlevel > 7 && roll == 66)
            {
                ally6count++;
            }
            else
            {
                // Low rolls bring nothing; with qlevel 4 the bands are 0–10 nothing, 11–34 kind 1,
                // 35–54 kind 2, 55–80 kind 4, 81–99 kind 3, and kind 5 needs 100 or more, so it
                // only appears from qlevel 5.
                if (roll < 15 - qlevel) { continue; }
                if (roll < 39 - qlevel) { ally1count++; }
                else if (roll < 59 - qlevel) { ally2count++; }
                else if (roll < 85 - qlevel) { ally4count++; }
                else if (roll < 104 - qlevel) { ally3count++; }
                else { ally5count++; }
            }
        }
        if (ally1count + ally2count + ally3count + ally4count + ally5count + ally6count < 2)
        {
            // When fewer than two came, kind 1 is set outright to two minus kinds 5 and 6,
            // ignoring kinds 2 to 4: a single kind 2 becomes two kind 1 plus that kind 2.
            ally1count = 2 - ally6count - ally5count;
        }
        if (ally1count > 0) { f_scene.summon_ally(237, ally1count, ally1count, "edge_all", pl); }
        if (ally2count > 0) { f_scene.summon_ally(18, ally2count, ally2count, "edge_all", pl); }
        if (ally3count > 0) { f_scene.summon_ally(8, ally3count, ally3count, "edge_all", pl); }
        if (ally4count > 0) { f_scene.summon_ally(110, ally4count, ally4count, "edge_all", pl); }
        if (ally5count > 0) { f_scene.summon_ally(79, ally5count, ally5count, "edge_all", pl); }
        if (ally6count > 0) { f_scene.summon_ally(44, ally6count, ally6count, "edge_all", pl); }
        f_scene.show_message_short_retainer(players[pl].playername + " is playing a mystical tune, calling for ally creatures!");
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            players[pl].add_to_tracker(skillid, -1);
        }
        f_scene.Music_mgr.play_instrument_sound(instrument_itemid);
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Plays for orcs: same scheme as the creature tune, with seven kinds, no empty band, and a
    /// minimum of three summoned at the edge.
    /// </summary>
    public void execute_summonorcs_skill(int pl, int qlevel, bool increase_timer_and_reduce_tracker, int instrument_itemid)
    {
        int skillid = 88;
        int ally1count = 0;
        int ally2count = 0;
        int ally3count = 0;
        int ally4count = 0;
        int ally5count = 0;
        int ally6count = 0;
        int ally7count = 0;
        // Rolls = qlevel·2/3 + qlevel/3: qlevel 2 gives 1, qlevel 5 gives 4.
        int rolls = qlevel * 2 / 3 + qlevel / 3;
        for (int i = 0; i < rolls; i++)
        {
            int roll = UnityEngine.Random.Range(0, 100);
            // With qlevel 5 the bands are 0–26, 27–51, 52–70, 71–82, 83–92, 93–98 and 99 for kinds
            // 1 to 7, and above qlevel 7 a roll of 66 goes straight to kind 7.
            if (qlevel > 7 && roll == 66) { ally7count++; }
            else if (roll < 32 - qlevel) { ally1count++; }
            else if (roll < 57 - qlevel) { ally2count++; }
            else if (roll < 76 - qlevel) { ally3count++; }
            else if (roll < 88 - qlevel) { ally4count++; }
            else if (roll < 98 - qlevel) { ally5count++; }
            else if (roll < 104 - qlevel) { ally6count++; }
            else { ally7count++; }
        }
        if (ally1count + ally2count + ally3count + ally4count + ally5count + ally6count + ally7count < 3)
        {
            // Kind 1 is set outright to three minus kinds 4 to 7, ignoring kinds 2 and 3: a single
            // kind 2 at qlevel 2 ends as three kind 1 plus that kind 2.
            ally1count = 3 - ally4count - ally5count - ally6count - ally7count;
        }
        if (ally1count > 0) { f_scene.summon_ally(2, ally1count, ally1count, "edge_all", pl); }
        if (ally2count > 0) { f_scene.summon_ally(20, ally2count, ally2count, "edge_all", pl); }
        if (ally3count > 0) { f_scene.summon_ally(3, ally3count, ally3count, "edge_all", pl); }
        if (ally4count > 0) { f_scene.summon_ally(58, ally4count, ally4count, "edge_all", pl); }
        if (ally5count > 0) { f_scene.summon_ally(59, ally5count, ally5count, "edge_all", pl); }
        if (ally6count > 0) { f_scene.summon_ally(21, ally6count, ally6count, "edge_all", pl); }
        if (ally7count > 0) { f_scene.summon_ally(60, ally7count, ally7count, "edge_all", pl); }
        f_scene.show_message_short_retainer(players[pl].playername + " is playing a militaristic tune, calling for orc allies!");
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            players[pl].add_to_tracker(skillid, -1);
        }
        f_scene.Music_mgr.play_instrument_sound(instrument_itemid);
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Animates objects as allies at the edge: each roll yields a small, medium or large one,
    /// larger ones growing likelier with qlevel.
    /// </summary>
    public void execute_furniture_skill(int pl, int qlevel, bool increase_timer_and_reduce_tracker, int instrument_itemid)
    {
        int skillid = 92;
        int smallcount = 0;
        int mediumcount = 0;
        int largecount = 0;
        // At least one roll, even at qlevel 0.
        int rolls = Mathf.Max(1, qlevel * 2 / 3 + qlevel / 3);
        for (int i = 0; i < rolls; i++)
        {
            int roll = UnityEngine.Random.Range(0, 100);
            // Each level moves both thresholds down by 2: qlevel 5 gives small on 0–54, medium on
            // 55–79, large on 80–99.
            if (roll < 65 - qlevel * 2) { smallcount++; }
            else if (roll < 90 - qlevel * 2) { mediumcount++; }
            else { largecount++; }
        }
        // Small objects are summoned one at a time so each can draw its own type from 99 to 102.
        while (smallcount > 0)
        {
            smallcount--;
            f_scene.summon_ally(UnityEngine.Random.Range(99, 103), 1, 1, "edge_all", pl);
        }
        if (mediumcount > 0) { f_scene.summon_ally(98, mediumcount, mediumcount, "edge_all", pl); }
        if (largecount > 0) { f_scene.summon_ally(238, largecount, largecount, "edge_all", pl); }
        f_scene.show_message_short_retainer(players[pl].playername + " is playing a weird tune, animating objects to aid the party!");
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            players[pl].add_to_tracker(skillid, -1);
        }
        f_scene.Music_mgr.play_instrument_sound(instrument_itemid);
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Plays for undead allies beside the caster: same scheme as the orc tune with its own bands, a
    /// slightly larger roll count and a minimum of three.
    /// </summary>
    public void execute_bardundead_skill(int pl, int qlevel, bool increase_timer_and_reduce_tracker, int instrument_itemid)
    {
        int skillid = 89;
        int ally1count = 0;
        int ally2count = 0;
        int ally3count = 0;
        int ally4count = 0;
        int ally5count = 0;
        int ally6count = 0;
        int ally7count = 0;
        // Rolls = qlevel·3/4 + qlevel/3: qlevel 4 gives 4, qlevel 8 gives 8.
        int rolls = qlevel * 3 / 4 + qlevel / 3;
        for (int i = 0; i < rolls; i++)
        {
            int roll = UnityEngine.Random.Range(0, 100);
            // With qlevel 4 the bands are 0–30, 31–60, 61–80, 81–90, 91–96 and 97–99 for kinds 1
            // to 6, so kind 7 appears only through the roll of 66 above qlevel 7.
            if (qlevel > 7 && roll == 66) { ally7count++; }
            else if (roll < 35 - qlevel) { ally1count++; }
            else if (roll < 65 - qlevel) { ally2count++; }
            else if (roll < 85 - qlevel) { ally3count++; }
            else if (roll < 95 - qlevel) { ally4count++; }
            else if (roll < 101 - qlevel) { ally5count++; }
            else if (roll < 106 - qlevel) { ally6count++; }
            else { ally7count++; }
        }
        if (ally1count + ally2count + ally3count + ally4count + ally5count + ally6count + ally7count < 3)
        {
            // Topped up to three the same way as the orcs, counting only kinds 4 to 7.
            ally1count = 3 - ally4count - ally5count - ally6count - ally7count;
        }
        // Undead rise "close by" the caster rather than at the arena edge.
        if (ally1count > 0) { f_scene.summon_ally(5, ally1count, ally1count, "close by", pl); }
        if (ally2count > 0) { f_scene.summon_ally(11, ally2count, ally2count, "close by", pl); }
        if (ally3count > 0) { f_scene.summon_ally(61, ally3count, ally3count, "close by", pl); }
        if (ally4count > 0) { f_scene.summon_ally(63, ally4count, ally4count, "close by", pl); }
        if (ally5count > 0) { f_scene.summon_ally(12, ally5count, ally5count, "close by", pl); }
        if (ally6count > 0) { f_scene.summon_ally(49, ally6count, ally6count, "close by", pl); }
        if (ally7count > 0) { f_scene.summon_ally(22, ally7count, ally7count, "close by", pl); }
        f_scene.show_message_short_retainer(players[pl].playername + " is playing a deathly tune, calling for undead allies to rise!");
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            players[pl].add_to_tracker(skillid, -1);
        }
        f_scene.Music_mgr.play_instrument_sound(instrument_itemid);
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Raises one undead result, from a pair of skeletons up to a single stronger undead, by a
    /// ten-tier weighted table for qlevel.
    /// </summary>
    public void execute_minor_undead_skill(int pl, int qlevel, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 67;
        Dictionary<int, List<int>> odds = new Dictionary<int, List<int>>();
        odds[1] = create_intlist(1000, 600, 400, 300, 150, 150, 100, 0, 0, 0);
        odds[2] = create_intlist(0, 150, 300, 300, 300, 450, 200, 50, 50, 0);
        odds[3] = create_intlist(0, 0, 0, 100, 200, 350, 800, 150, 150, 50);
        odds[4] = create_intlist(0, 0, 0, 0, 0, 350, 800, 250, 350, 250);
        odds[5] = create_intlist(0, 0, 0, 0, 0, 150, 400, 450, 750, 350);
        odds[6] = create_intlist(0, 0, 0, 0, 0, 0, 300, 750, 750, 450);
        odds[7] = create_intlist(0, 0, 0, 0, 0, 0, 100, 750, 750, 550);
        odds[8] = create_intlist(0, 0, 0, 0, 0, 0, 0, 750, 650, 550);
        odds[9] = create_intlist(0, 0, 0, 0, 0, 0, 0, 750, 550, 650);
        odds[10] = create_intlist(0, 0, 0, 0, 0, 0, 0, 750, 550, 750);
        odds[11] = create_intlist(0, 0, 0, 0, 0, 0, 0, 750, 450, 800);
        odds[12] = create_intlist(0, 0, 0, 0, 0, 0, 0, 750, 450, 800);
        odds[13] = create_intlist(0, 0, 0, 0, 0, 0, 0, 750, 350, 800);
        odds[14] = create_intlist(0, 0, 0, 0, 0, 0, 0, 750, 350, 800);
        odds[15] = create_intlist(0, 0, 0, 0, 0, 0, 0, 750, 250, 800);
        odds[16] = create_intlist(0, 0, 0, 0, 0, 0, 0, 750, 250, 800);
        // Keeps the table lookup inside keys 1 to 16.
        qlevel = Mathf.Max(1, Mathf.Min(16, qlevel));
        int oddstotal = 0;
        for (int i = 0; i < odds[qlevel].Count; i++)
        {
            oddstotal += odds[qlevel][i];
        }
        // Roll from 1 to oddstotal − 1.
        int roll = UnityEngine.Random.Range(1, oddstotal);
        // Walk starts at the top of the row, tier 9, since this row holds ten weights.
        int tier = odds[qlevel].Count - 1;
        while (tier > 0 && odds[qlevel][tier] < roll)
        {
            roll -= odds[qlevel][tier];
            tier--;
        }
        // For qlevel 3 (total 1800) tier 9 takes rolls up to 50, tier 8 up to 200, tier 7 up to
        // 350, tier 6 up to 1150, tier 5 up to 1500, tier 4 up to 1700 and tier 3 the rest.
        if (tier == 9)
        {
            f_scene.summon_ally(63, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for undead minions, and a ghoul appears!");
        }
        else if (tier == 8)
        {
            f_scene.summon_ally(49, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for undead minions, and a skeletal beast appears!");
        }
        else if (tier == 7)
        {
            f_scene.summon_ally(22, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for undead minions, and a spectre appears!");
        }
        else if (tier == 6)
        {
            // Tiers 6, 4, 3, 2 and 1 each summon two groups through two summon_ally calls.
            f_scene.summon_ally(10, 1, 1, "close by", pl);
            f_scene.summon_ally(5, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for undead minions, and a ghost and a skeleton appear!");
        }
        else if (tier == 5)
        {
            f_scene.summon_ally(10, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for undead minions, and a ghost appears!");
        }
        else if (tier == 4)
        {
            f_scene.summon_ally(61, 1, 1, "close by", pl);
            f_scene.summon_ally(5, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for undead minions, and a mud corpse and a skeleton appear.");
        }
        else if (tier == 3)
        {
            f_scene.summon_ally(11, 1, 1, "close by", pl);
            f_scene.summon_ally(5, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for undead minions, and a zombie and a skeleton appear.");
        }
        else if (tier == 2)
        {
            f_scene.summon_ally(4, 1, 1, "close by", pl);
            f_scene.summon_ally(5, 2, 2, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for undead minions, and 3 skeletons appear.");
        }
        else if (tier == 1)
        {
            f_scene.summon_ally(4, 1, 1, "close by", pl);
            f_scene.summon_ally(5, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for undead minions, and 2 skeletons appear.");
        }
        else if (tier == 0)
        {
            f_scene.summon_ally(4, 2, 2, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for undead minions, and 2 skeletons appear.");
        }
        else
        {
            string message = players[pl].playername + " is calling for undead minions, but none appear this time.";
            f_scene.show_message_short_retainer(message);
        }
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            players[pl].add_to_tracker(skillid, -1);
        }
        f_scene.Music_mgr.play_spell_sound("ghost shout");
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Raises one undead ally by a twelve-tier weighted table for qlevel, each tier mapping to a
    /// single summon beside the caster.
    /// </summary>
    public void execute_major_undead_skill(int pl, int qlevel, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 68;
        Dictionary<int, List<int>> odds = new Dictionary<int, List<int>>();
        odds[1] = create_intlist(1000, 1000, 1500, 600, 150, 100, 0, 0, 0, 0, 0, 0);
        odds[2] = create_intlist(700, 1000, 1500, 900, 450, 300, 200, 0, 0, 0, 0, 0);
        odds[3] = create_intlist(400, 700, 550, 1200, 800, 750, 800, 450, 150, 0, 0, 0);
        odds[4] = create_intlist(0, 350, 0, 700, 800, 750, 800, 950, 450, 100, 150, 0);
        odds[5] = create_intlist(0, 150, 0, 350, 500, 750, 800, 950, 750, 150, 250, 0);
        odds[6] = create_intlist(0, 150, 0, 150, 200, 250, 300, 750, 750, 250, 300, 50);
        odds[7] = create_intlist(0, 0, 0, 0, 150, 250, 100, 550, 750, 350, 450, 100);
        odds[8] = create_intlist(0, 0, 0, 0, 100, 100, 100, 450, 650, 450, 500, 100);
        odds[9] = create_intlist(0, 0, 0, 0, 0, 0, 100, 350, 550, 550, 650, 100);
        odds[10] = create_intlist(0, 0, 0, 0, 0, 0, 0, 350, 550, 550, 700, 150);
        odds[11] = create_intlist(0, 0, 0, 0, 0, 0, 0, 350, 450, 550, 800, 150);
        odds[12] = create_intlist(0, 0, 0, 0, 0, 0, 0, 350, 450, 550, 800, 150);
        odds[13] = create_intlist(0, 0, 0, 0, 0, 0, 0, 350, 350, 550, 800, 150);
        odds[14] = create_intlist(0, 0, 0, 0, 0, 0, 0, 350, 350, 550, 800, 150);
        odds[15] = create_intlist(0, 0, 0, 0, 0, 0, 0, 350, 250, 550, 800, 150);
        odds[16] = create_intlist(0, 0, 0, 0, 0, 0, 0, 350, 250, 550, 800, 150);
        // Keeps the table lookup inside keys 1 to 16.
        qlevel = Mathf.Max(1, Mathf.Min(16, qlevel));
        int oddstotal = 0;
        for (int i = 0; i < odds[qlevel].Count; i++)
        {
            oddstotal += odds[qlevel][i];
        }
        // Roll and top-down walk as for the minor undead, starting at tier 11. For qlevel 1 (total
        // 4350) tiers 11 to 6 weigh nothing, tier 5 takes rolls up to 100, tier 4 up to 250, and
        // so on down.
        int roll = UnityEngine.Random.Range(1, oddstotal);
        int tier = odds[qlevel].Count - 1;
        while (tier > 0 && odds[qlevel][tier] < roll)
        {
            roll -= odds[qlevel][tier];
            tier--;
        }
        if (tier == 11)
        {
            f_scene.summon_ally(161, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for undead help, and an undead giant appears!");
        }
        else if (tier == 10)
        {
            f_scene.summon_ally(93, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for undead help, and an undead archmage appears!");
        }
        else if (tier == 9)
        {
            f_scene.summon_ally(130, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for undead help, and a vampire lord appears!");
        }
        else if (tier == 8)
        {
            f_scene.summon_ally(223, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for undead help, and an undead minotaur appears!");
        }
        else if (tier == 7)
        {
            f_scene.summon_ally(144, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for undead help, and a lost soul appears!");
        }
        else if (tier == 6)
        {
            f_scene.summon_ally(135, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for undead help, and an undead knight appears!");
        }
        else if (tier == 5)
        {
            f_scene.summon_ally(23, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for undead help, and a lich appears!");
        }
        else if (tier == 4)
        {
            f_scene.summon_ally(40, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for undead help, and a vampire appears!");
        }
        else if (tier == 3)
        {
            f_scene.summon_ally(94, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for undead help, and a skeleton champion appears!");
        }
        else if (tier == 2)
        {
            f_scene.summon_ally(62, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for undead help, and a wight appears!");
        }
        else if (tier == 1)
        {
            f_scene.summon_ally(64, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for undead help, and a banshee appears!");
        }
        else if (tier == 0)
        {
            f_scene.summon_ally(12, 1, 1, "close by", pl);
            f_scene.show_message_short_retainer(players[pl].playername + " is calling for undead help, and an undead wizard appears!");
        }
        else
        {
            string message = players[pl].playername + " is calling for undead help, but none appears this time.";
            f_scene.show_message_short_retainer(message);
        }
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            players[pl].add_to_tracker(skillid, -1);
        }
        f_scene.Music_mgr.play_spell_sound("ghost shout");
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Places a decoy ally on a chosen tile and, if that summon succeeds, sets its health from
    /// qlevel and the user's base health; the timer and tracker are charged whether or not it
    /// succeeds.
    /// </summary>
    public void execute_decoy_skill(int pl, int qlevel, Int2 decoypos, int hpbase_of_user, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 45;
        // Clamped so qlevel lies from 1 to 16.
        qlevel = Mathf.Max(1, Mathf.Min(16, qlevel));
        // The position string passes the exact tile to summon_ally, whose bool result tells
        // whether the decoy was placed.
        if (f_scene.summon_ally(97, 1, 1, "HERE@" + decoypos.x + "@" + decoypos.y, pl))
        {
            // 75 + 15·qlevel plus (qlevel + 3)% of the user's base health: qlevel 4 with base 300
            // gives 75 + 60 + 21 = 156.
            int decoyhp = 75 + qlevel * 15 + (qlevel + 3) * hpbase_of_user / 100;
            // The newest active ally is taken as the decoy just placed.
            f_scene.calculator.override_ally_hp(f_scene.calculator.active_allies_and_their_ID[f_scene.calculator.active_allies_and_their_ID.Count - 1], decoyhp, true);
            f_scene.show_message_short_retainer(players[pl].playername + " is deploying a decoy.");
        }
        else
        {
            f_scene.show_message_short_retainer(players[pl].playername + " tries to deploy a decoy but fails.");
        }
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            players[pl].add_to_tracker(skillid, -1);
        }
        f_scene.Music_mgr.play_spell_sound("explode");
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Pleads for a dragon: a tier roll picks its strength, then a second roll decides nothing, an
    /// allied dragon, or a hostile dragon. Once any plea was made this fight, every later plea
    /// gives the hostile result one tier stronger.
    /// </summary>
    public void execute_summon_dragon_skill(int pl, int qlevel, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 54;
        Dictionary<int, List<int>> odds = new Dictionary<int, List<int>>();
        odds[1] = create_intlist(1300, 500, 0, 0, 0, 0);
        odds[2] = create_intlist(200, 1000, 100, 10, 0, 0);
        odds[3] = create_intlist(0, 100, 1500, 200, 50, 0);
        odds[4] = create_intlist(0, 0, 2000, 2500, 100, 0);
        odds[5] = create_intlist(0, 0, 500, 2500, 200, 0);
        odds[6] = create_intlist(0, 0, 0, 2500, 300, 0);
        odds[7] = create_intlist(0, 0, 0, 2000, 400, 0);
        odds[8] = create_intlist(0, 0, 0, 1500, 500, 0);
        odds[9] = create_intlist(0, 0, 0, 1000, 500, 100);
        odds[10] = create_intlist(0, 0, 0, 500, 500, 200);
        odds[11] = create_intlist(0, 0, 0, 500, 500, 300);
        odds[12] = create_intlist(0, 0, 0, 500, 500, 400);
        odds[13] = create_intlist(0, 0, 0, 500, 500, 500);
        odds[14] = create_intlist(0, 0, 0, 500, 500, 600);
        odds[15] = create_intlist(0, 0, 0, 500, 500, 700);
        odds[16] = create_intlist(0, 0, 0, 500, 500, 800);
        // Clamped to table keys 1 to 16; six weights, tiers 0 to 5. For qlevel 9 (total 1600) tier
        // 5 takes rolls up to 100, tier 4 up to 600, and tier 3 the rest.
        qlevel = Mathf.Max(1, Mathf.Min(16, qlevel));
        int oddstotal = odds[qlevel][0] + odds[qlevel][1] + odds[qlevel][2] + odds[qlevel][3] + odds[qlevel][4] + odds[qlevel][5];
        int roll = UnityEngine.Random.Range(1, oddstotal);
        int tier = 5;
        while (tier > 0 && odds[qlevel][tier] < roll)
        {
            roll -= odds[qlevel][tier];
            tier--;
        }
        // Roll 1 to 100: 1–50 nothing, 51–85 an ally, 86–100 a hostile dragon.
        int pleaoutcome = UnityEngine.Random.Range(1, 101);
        // A repeat plea in the same fight forces the hostile branch.
        if (f_scene.zomok_asked_already)
        {
            pleaoutcome = 100;
        }
        if (pleaoutcome < 51)
        {
            f_scene.show_message_short_retainer(players[pl].playername + " is pleading to Zomok for help, but nothing happens.");
        }
        else if (pleaoutcome < 86)
        {
            if (tier == 5)
            {
                f_scene.summon_ally(73, 1, 1, "edge_all", pl);
                f_scene.show_message_short_retainer(players[pl].playername + " is pleading to Zomok for help, and an UNDEAD DRAGON ally appears!");
            }
            else if (tier == 4)
            {
                f_scene.summon_ally(72, 1, 1, "edge_all", pl);
                f_scene.show_message_short_retainer(players[pl].playername + " is pleading to Zomok for help, and an ancient dragon ally appears!");
            }
            else if (tier == 3)
            {
                f_scene.summon_ally(47, 1, 1, "edge_all", pl);
                f_scene.show_message_short_retainer(players[pl].playername + " is pleading to Zomok for help, and an elder dragon ally appears!");
            }
            else if (tier == 2)
            {
                f_scene.summon_ally(46, 1, 1, "edge_all", pl);
                f_scene.show_message_short_retainer(players[pl].playername + " is pleading to Zomok for help, and a mature dragon ally appears!");
            }
            else if (tier == 1)
            {
                f_scene.summon_ally(24, 1, 1, "edge_all", pl);
                f_scene.show_message_short_retainer(players[pl].playername + " is pleading to Zomok for help, and a young dragon ally appears!");
            }
            else
            {
                f_scene.summon_ally(86, 1, 1, "edge_all", pl);
                f_scene.show_message_short_retainer(players[pl].playername + " is pleading to Zomok for help, and a baby dragon ally appears.");
            }
        }
        else
        {
            // The hostile dragon enters at the edge spot the calculator picks for a monster.
            Int2 edgespot = f_scene.calculator.closest_edge_spot_for_mon();
            int dragonid = 24;
            if (f_scene.zomok_asked_already)
            {
                f_scene.show_message_short_retainer(players[pl].playername + " is ALSO pleading to Zomok for help, and he FURIOUSLY summons a dragon to join your ENEMIES!!!");
                // The repeat plea bumps the tier, so a tier 5 result becomes 6 and still takes the
                // strongest id through "> 4".
                tier++;
            }
            else
            {
                f_scene.show_message_short_retainer(players[pl].playername + " is pleading to Zomok for help, but he angrily summons a dragon to join your ENEMIES!!");
            }
            // Tiers 0 and 1 keep the default id set above.
            if (tier > 4) { dragonid = 73; }
            else if (tier == 4) { dragonid = 72; }
            else if (tier == 3) { dragonid = 47; }
            else if (tier == 2) { dragonid = 46; }
            // It joins as a monster, and its health bar is refreshed through the last all_monsters
            // index.
            f_scene.add_monster(dragonid, false, true, edgespot.x, edgespot.y, 1, true, false, true);
            f_scene.calculator.update_mon_hpbar(f_scene.calculator.all_monsters.Count - 1);
        }
        // Set after every outcome, including "nothing happens", so the next plea this fight is
        // hostile.
        f_scene.zomok_asked_already = true;
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            players[pl].add_to_tracker(skillid, -1);
        }
        f_scene.Music_mgr.play_spell_sound("summoning");
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Swaps the caster's weapon through the inventory screen handler if the player object answers
    /// "yes"; otherwise it reports the returned reason and changes nothing.
    /// </summary>
    public void execute_weaponswap_skill(int pl, int level, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 36;
        // can_I_execute_weapon_swap returns the text "yes" or a reason string, so the check is a
        // string compare.
        if (players[pl].can_I_execute_weapon_swap() == "yes")
        {
            // The inventory handler on the scene manager performs the actual swap.
            f_scene.SceneMgr.GetComponent<InventoryScreenHandler>().call_to_weapon_swap_from_fight(pl);
            string pronoun = "his";
            if (!players[pl].is_male) { pronoun = "her"; }
            // The main slot is read after the swap, so the message names the newly held weapon.
            string message = players[pl].playername + " is swapping " + pronoun + " weapon for a " + players[pl].playerequipment[(int)Gamedata.Equipslots_Enum.main].fullname + ".";
            f_scene.show_message_short_retainer(message);
            f_scene.Music_mgr.play_inv_sound_for_itemslot(2);
            if (increase_timer_and_reduce_tracker)
            {
                f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
                players[pl].add_to_tracker(skillid, -1);
            }
            f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
        }
        else
        {
            string pronoun = "his";
            if (!players[pl].is_male) { pronoun = "her"; }
            // The reason is fetched again for the message and for the warning log.
            string message = players[pl].playername + " tries, but can't use " + pronoun + " weapon swap skill. error: " + players[pl].can_I_execute_weapon_swap();
            f_scene.show_message_short_retainer(message);
            UnityEngine.Debug.LogWarning(players[pl].playername + " tries, but can't use " + pronoun + " weapon swap skill. error: " + players[pl].can_I_execute_weapon_swap());
        }
    }

    /// <summary>
    /// Stores an overclock charge of the given level for the caster; damage builders here read it
    /// through active_overclock_level.
    /// </summary>
    public void execute_overclock_skill(int pl, int level, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 35;
        // Lasts one time unit; the builders below raise magic damage by 180 − 5·difficulty plus
        // level × (30 − difficulty) percent while it is active.
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_overclock_skill(pl, level));
        f_scene.update_fightspelldisplay();
        string pronoun = "his";
        if (!players[pl].is_male) { pronoun = "her"; }
        string message = players[pl].playername + " is charging up a mana overclock charge for " + pronoun + " next damage spell...";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_spell_sound("teleport");
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            players[pl].add_to_tracker(skillid, -1);
        }
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Adds a one-unit accuracy and critical-hit boost to the caster, built by
    /// specify_fightspell_from_determination_skill.
    /// </summary>
    public void execute_determination_skill(int pl, int level, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 13;
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_determination_skill(pl, level));
        f_scene.update_fightspelldisplay();
        string message = players[pl].playername + " is focussing...";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_spell_sound("undead spell");
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            players[pl].add_to_tracker(skillid, -1);
        }
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Adds a one-unit holy buff to the caster, raising accuracy, critical chance and damage
    /// against undead; spell use is recorded, but there is no timer or tracker step.
    /// </summary>
    public void execute_holysmite_spell(int pl, int level)
    {
        int spellid = 21;
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_holysmite_spell(pl, level));
        f_scene.update_fightspelldisplay();
        string pronoun = "his";
        if (!players[pl].is_male) { pronoun = "her"; }
        string message = players[pl].playername + " is channeling divine energy for " + pronoun + " next attack...";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_spell_sound("blessing");
        f_scene.calculator.record_spelluse_and_record_potential_gain(pl, spellid);
    }

    /// <summary>
    /// Optionally deals repulsion damage, then, if the monster survived, tries to shove it one tile
    /// straight away from player pl. Without just_push the shove needs the player's strength to
    /// beat a random share of the monster's; with just_push no damage is dealt and the strength
    /// contest is skipped. Returns true if the damage reported a kill.
    /// </summary>
    private bool repulse_and_forcedamage_to_mon(int pl, int mid, int level, bool just_push)
    {
        bool monster_killed = false;
        if (!just_push)
        {
            damageparametersClass dams = specify_damageparameters_for_repulsion(level, pl, mid);
            // The true second argument differs from the other damage calls in this class.
            monster_killed = f_scene.calculator.nonweapon_damagetomonster_kill_advised(dams, true);
        }
        // A monster reported killed is not pushed.
        if (!monster_killed)
        {
            int plx = f_scene.calculator.fight_playerdata[pl].posx;
            int ply = f_scene.calculator.fight_playerdata[pl].posy;
            int monx = f_scene.calculator.all_monsters[mid].posx;
            int mony = f_scene.calculator.all_monsters[mid].posy;
            // Mirrors the player across the monster: player (3,3) with a monster at (4,3) pushes
            // to (5,3), and a diagonal monster at (4,4) goes to (5,5). A monster two tiles off
            // would land two tiles further.
            int pushx = plx + 2 * (monx - plx);
            int pushy = ply + 2 * (mony - ply);
            // The calculator must accept the destination, so blocked or occupied tiles stop the
            // shove.
            if (f_scene.calculator.fight_movement_possible(pushx, pushy))
            {
                int mystrength = players[pl].plrealSTR;
                // Monster strength is scaled by a random 7 to 12 tenths: strength 50 becomes 35,
                // 40, 45, 50, 55 or 60.
                int monsterstrength = UnityEngine.Random.Range(7, 13) * f_scene.calculator.all_monsters[mid].mc.str / 10;
                // Strict comparison, so player strength 55 against that monster wins on 4 of 6
                // draws, while a just_push shove always moves it.
                if (mystrength > monsterstrength || just_push)
                {
                    f_scene.move_monster_to(mid, pushx, pushy);
                }
            }
        }
        return monster_killed;
    }

    /// <summary>
    /// Releases methane around the caster, damaging every active monster on an in-arena tile of the
    /// cloud. Returns true if any hit reported a kill.
    /// </summary>
    public bool execute_merciless_methane_skill(int pl, int level, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 69;
        bool someone_killed = false;
        // Radius 1 + level / 3: levels 0 to 2 give 1, level 3 gives 2, level 6 gives 3.
        int areaofeffect = 1 + level / 3;
        // The cloud is centred on the caster, not on a chosen tile.
        int centre_x = f_scene.calculator.fight_playerdata[pl].posx;
        int centre_y = f_scene.calculator.fight_playerdata[pl].posy;
        List<Int2> relspotstohit = f_scene.calculator.relative_tiles_hit_in_cumulative_layers(areaofeffect);
        foreach (Int2 relspot in relspotstohit)
        {
            int spot_hit_x = centre_x + relspot.x;
            int spot_hit_y = centre_y + relspot.y;
            if (spot_hit_x > 0 && spot_hit_y > 0 && spot_hit_x < f_scene.calculator.arenasize_x + 1 && spot_hit_y < f_scene.calculator.arenasize_y + 1)
            {
                f_scene.visualiser.show_particles_poison_immediate(spot_hit_x, spot_hit_y);
                for (int i = f_scene.calculator.active_monsters_and_their_ID.Count - 1; i > -1; i--)
                {
                    int mid = f_scene.calculator.active_monsters_and_their_ID[i];
                    if (f_scene.calculator.all_monsters[mid].posx == spot_hit_x && f_scene.calculator.all_monsters[mid].posy == spot_hit_y)
                    {
                        damageparametersClass dams = specify_damageparameters_for_methane(level, pl, mid);
                        bool success = f_scene.calculator.nonweapon_damagetomonster_kill_advised(dams, false);
                        if (success) { someone_killed = true; }
                    }
                }
            }
        }
        string pronoun = "him";
        if (!players[pl].is_male) { pronoun = "her"; }
        string message = players[pl].playername + " emits a NASTY cloud of methane around " + pronoun + "!";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_spell_sound("splash");
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            players[pl].add_to_tracker(skillid, -1);
        }
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
        return someone_killed;
    }

    /// <summary>
    /// Damages every active monster within one tile of the caster, diagonals included, with
    /// bludgeoning damage and a stun chance. Returns true only for the kill that leaves no active
    /// monster.
    /// </summary>
    public bool execute_thunderclap_song(int pl, int level, bool increase_timer_and_reduce_tracker, int instrumentid)
    {
        int skillid = 87;
        bool someone_killed = false;
        int monsterscount = f_scene.calculator.active_monsters_and_their_ID.Count;
        for (int i = monsterscount - 1; i > -1; i--)
        {
            int mid = f_scene.calculator.active_monsters_and_their_ID[i];
            // Both axes must differ by at most 1, so the eight tiles around the caster count,
            // unlike the Manhattan test in repulsion.
            if (Mathf.Abs(f_scene.calculator.fight_playerdata[pl].posx - f_scene.calculator.all_monsters[mid].posx) < 2 && Mathf.Abs(f_scene.calculator.fight_playerdata[pl].posy - f_scene.calculator.all_monsters[mid].posy) < 2)
            {
                damageparametersClass dams = specify_damageparameters_for_thunderclap(level, pl, mid);
                bool success = f_scene.calculator.nonweapon_damagetomonster_kill_advised(dams, false);
                if (success) { someone_killed = true; }
            }
        }
        string message = players[pl].playername + " causes an enormous acoustic blast, hurting nearby foes!";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_instrument_sound(instrumentid);
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            players[pl].add_to_tracker(skillid, -1);
        }
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
        // Same fight-ending rule as tremor.
        return someone_killed && f_scene.calculator.active_monsters_and_their_ID.Count < 1;
    }

    /// <summary>
    /// Pushes and damages every monster exactly one orthogonal step from the caster through
    /// repulse_and_forcedamage_to_mon. Returns true only for the kill that leaves no active
    /// monster.
    /// </summary>
    public bool execute_repulsion_skill(int pl, int level, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 19;
        bool someone_killed = false;
        int monsterscount = f_scene.calculator.active_monsters_and_their_ID.Count;
        for (int i = monsterscount - 1; i > -1; i--)
        {
            int mid = f_scene.calculator.active_monsters_and_their_ID[i];
            // && stops early, so the repulsion helper runs only for monsters at distance 1;
            // diagonal neighbours count as distance 2 under a Manhattan measure and would be
            // skipped.
            if (f_scene.calculator.distance_pl_to_mon(pl, mid) == 1 && repulse_and_forcedamage_to_mon(pl, mid, level, false))
            {
                someone_killed = true;
            }
        }
        string pronoun = "his";
        if (!players[pl].is_male) { pronoun = "her"; }
        string message = players[pl].playername + " channels " + pronoun + " might and pushes against all adjacent enemies!";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_spell_sound("undead spell");
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            players[pl].add_to_tracker(skillid, -1);
        }
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
        // Same fight-ending rule as tremor.
        return someone_killed && f_scene.calculator.active_monsters_and_their_ID.Count < 1;
    }

    /// <summary>
    /// Applies a drunk state to the caster from the current level, with a duration set by
    /// originallevel.
    /// </summary>
    public void execute_drunk_skill(int pl, int level, int originallevel, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 79;
        // The player's current real to-hit goes in so the buff can offset it: to-hit 120 gives an
        // accuracy impact of 50 − 120 = −70.
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_drink_skill(pl, level, originallevel, players[pl].plrealtohit));
        f_scene.update_fightspelldisplay();
        string message = players[pl].playername + " takes a sip of grandpa's self-brewed Schnapps and becomes instantly drunk!";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_spell_sound("drink");
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            players[pl].add_to_tracker(skillid, -1);
        }
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// True when the calculator finds an existing fight spell with skill id 82 for caster −1; the
    /// helper's name and the negation of its answer suggest −1 does not restrict to one caster.
    /// </summary>
    private bool already_a_cascade_skilleffect()
    {
        return !f_scene.calculator.fscalculator.no_fightspell_with_this_skillid_already(-1, 82, true);
    }

    /// <summary>
    /// Adds a speed boost for all players, at half the level if a cascade effect is already active.
    /// </summary>
    public void execute_cascade_skill(int pl, int level, bool increase_timer_and_reduce_tracker, int instrument_itemid)
    {
        int skillid = 82;
        if (!already_a_cascade_skilleffect())
        {
            f_scene.calculator.active_fightspells.Add(specify_fightspell_from_cascade_skill(pl, level));
        }
        else
        {
            // A second cascade is built at level / 2 in integer steps: level 6 gives 3, level 1
            // gives 0.
            f_scene.calculator.active_fightspells.Add(specify_fightspell_from_cascade_skill(pl, level / 2));
        }
        f_scene.update_fightspelldisplay();
        string message = players[pl].playername + " plays a mystical cascading song, speeding up all players!";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_instrument_sound(instrument_itemid);
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            players[pl].add_to_tracker(skillid, -1);
        }
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    public void execute_rage_skill(int pl, int level, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 12;
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_rage_skill(pl, level));
        f_scene.update_fightspelldisplay();
        string message = players[pl].playername + " enters a rage!";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_spell_sound("undead spell");
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            players[pl].add_to_tracker(skillid, -1);
        }
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Adds a weapon poison boost to the caster; the tracker goes through the calculator's
    /// rechargeable-use call instead of add_to_tracker.
    /// </summary>
    public void execute_poisonboost_skill(int pl, int level, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 38;
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_poisonboost_skill(pl, level));
        f_scene.update_fightspelldisplay();
        string pronoun = "his";
        if (!players[pl].is_male) { pronoun = "her"; }
        string message = players[pl].playername + " applies poison to " + pronoun + " weapon.";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_spell_sound("splash");
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, skillid);
        }
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Adds flame ammunition to the caster only when the main hand is filled with an item of class
    /// "ranged"; otherwise it shows a message and charges nothing.
    /// </summary>
    public void execute_flamearrows_skill(int pl, int level, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 41;
        // The tracker holds the text "filled" for an occupied slot, and the item is read only
        // after that check.
        if (players[pl].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main] == "filled")
        {
            if (players[pl].playerequipment[(int)Gamedata.Equipslots_Enum.main].item_class == "ranged")
            {
                f_scene.calculator.active_fightspells.Add(specify_fightspell_from_flamearrows_skill(pl, level));
                f_scene.update_fightspelldisplay();
                string pronoun = "his";
                if (!players[pl].is_male) { pronoun = "her"; }
                string message = players[pl].playername + " applies fire to some of " + pronoun + " ammunition.";
                f_scene.show_message_short_retainer(message);
                f_scene.Music_mgr.play_spell_sound("splash");
                if (increase_timer_and_reduce_tracker)
                {
                    f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
                    f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, skillid);
                }
                f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
            }
            else
            {
                string message = players[pl].playername + " does not hold a ranged weapon at present.";
                f_scene.show_message_short_retainer(message);
            }
        }
        else
        {
            string message = players[pl].playername + " does not hold a ranged weapon at present.";
            f_scene.show_message_short_retainer(message);
        }
    }

    /// <summary>
    /// Same ranged-weapon gate as flame arrows, adding drain damage to the ammunition.
    /// </summary>
    public void execute_spiritarrows_skill(int pl, int level, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 43;
        if (players[pl].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main] == "filled")
        {
            if (players[pl].playerequipment[(int)Gamedata.Equipslots_Enum.main].item_class == "ranged")
            {
                f_scene.calculator.active_fightspells.Add(specify_fightspell_from_spiritarrows_skill(pl, level));
                f_scene.update_fightspelldisplay();
                string pronoun = "his";
                if (!players[pl].is_male) { pronoun = "her"; }
                string message = players[pl].playername + " invokes an elven curse to grant lifedrain damage to some of " + pronoun + " ammunition.";
                f_scene.show_message_short_retainer(message);
                f_scene.Music_mgr.play_spell_sound("summoning");
                if (increase_timer_and_reduce_tracker)
                {
                    f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
                    f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, skillid);
                }
                f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
            }
            else
            {
                string message = players[pl].playername + " does not hold a ranged weapon at present.";
                f_scene.show_message_short_retainer(message);
            }
        }
        else
        {
            string message = players[pl].playername + " does not hold a ranged weapon at present.";
            f_scene.show_message_short_retainer(message);
        }
    }

    /// <summary>
    /// Plays a sleep tune at every active monster: those already asleep sleep longer, those without
    /// any stun may fall asleep after a distance-based chance and a resistance roll, and other
    /// known stun types are left alone.
    /// </summary>
    public void execute_sleep_song(int pl, int level, bool increase_timer_and_reduce_tracker, int instrumentid)
    {
        int skillid = 85;
        string message = players[pl].playername + " plays a sweet tune, trying to put enemies to sleep...";
        f_scene.show_message_short_retainer(message);
        for (int i = f_scene.calculator.active_monsters_and_their_ID.Count - 1; i > -1; i--)
        {
            int mid = f_scene.calculator.active_monsters_and_their_ID[i];
            int distance = f_scene.calculator.distance_pl_to_mon(pl, mid);
            // Sleep length (250 + 40·level) × 10 / (9 + distance): level 2 gives 330 at distance 1
            // and 220 at distance 6.
            int sleepduration = (250 + level * 40) * 10 / (9 + distance);
            string stuntype = f_scene.calculator.all_monsters[mid].stuntype;
            if (stuntype == "asleep")
            {
                // An already-sleeping monster gets the full duration added, with no chance roll.
                f_scene.calculator.all_monsters[mid].stunticker = f_scene.calculator.all_monsters[mid].stunticker + sleepduration;
            }
            else if (stuntype == "none")
            {
                // Chance (80 + 5·level) × 10 divided by 5, twice the distance, the distance beyond
                // 3, 5, 7 and 9, and difficulty: level 2 at difficulty 2 gives 900 / 9 = 100 at
                // distance 1 and 900 / 23 = 39 at distance 6.
                int sleepchance = (80 + 5 * level) * 10 / (5 + distance + distance + Mathf.Max(0, distance - 3) + Mathf.Max(0, distance - 5) + Mathf.Max(0, distance - 7) + Mathf.Max(0, distance - 9) + f_scene.calculator.difficulty);
                int roll = UnityEngine.Random.Range(0, 100);
                // Roll 0 to 99, so a chance of 100 or more always passes this step.
                if (roll < sleepchance)
                {
                    int sleepresistance = f_scene.calculator.fscalculator.ressleep_formonster_afterfightspells(mid);
                    // Second roll −3 to 99 against the monster's sleep resistance after fight
                    // spells: resistance 50 fails on 54 of the 103 values.
                    roll = UnityEngine.Random.Range(-3, 100);
                    if (roll > sleepresistance)
                    {
                        f_scene.calculator.all_monsters[mid].stuntype = "asleep";
                        f_scene.calculator.all_monsters[mid].stunticker = sleepduration;
                        f_scene.calculator.update_monsterconditions(mid);
                        f_scene.calculator.update_mon_hpbar(mid);
                    }
                }
            }
            else if (stuntype != "stunned" && stuntype != "gripstunned" && stuntype != "paralysed")
            {
                // Stunned, gripstunned and paralysed monsters are skipped quietly; any other value
                // is logged.
                UnityEngine.Debug.LogWarning("unknown stun type: " + stuntype);
            }
        }
        f_scene.Music_mgr.play_instrument_sound(instrumentid);
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, skillid);
        }
    }

    /// <summary>
    /// Raises the heavenly plea level: at 50 or more an ally is summoned at once, otherwise a new
    /// plea fight spell carrying the level is added.
    /// </summary>
    public void execute_plea_song(int pl, int level, bool increase_timer_and_reduce_tracker, int instrumentid)
    {
        int skillid = 96;
        // The current plea level comes from the fight spell calculator.
        int plealevel = f_scene.calculator.fscalculator.current_plea_song_level(true);
        // The old level plus 2 + level + a fifth of the old level plus four draws of 0 to level /
        // 2, at least 6: old 0 at level 4 gives 6 to 14, old 30 gives 42 to 50.
        plealevel = Mathf.Max(6, plealevel + 2 + level + plealevel / 5 + UnityEngine.Random.Range(0, 1 + level / 2) + UnityEngine.Random.Range(0, 1 + level / 2) + UnityEngine.Random.Range(0, 1 + level / 2) + UnityEngine.Random.Range(0, 1 + level / 2));
        // Reaching 50 summons at once.
        if (plealevel > 49)
        {
            string message = players[pl].playername + " plays a heavenly tune, and an angel comes to the parties' aid!";
            f_scene.show_message_short_retainer(message);
            f_scene.summon_ally(239, 1, 1, "close by", pl);
        }
        else
        {
            string message = players[pl].playername + " plays a heavenly tune, but there is no response yet...";
            f_scene.show_message_short_retainer(message);
            // Below 50 the level is stored in a new plea fight spell.
            f_scene.calculator.active_fightspells.Add(specify_fightspell_from_plea_song(plealevel));
        }
        f_scene.update_fightspelldisplay();
        f_scene.Music_mgr.play_instrument_sound(instrumentid);
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, skillid);
        }
    }

    /// <summary>
    /// Adds a self-only evasion and armor buff built from level.
    /// </summary>
    public void execute_shield_song(int pl, int level, bool increase_timer_and_reduce_tracker, int instrumentid)
    {
        int skillid = 95;
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_shield_song(pl, level));
        f_scene.update_fightspelldisplay();
        string message = players[pl].playername + " plays an ancient tune, granting himself significant evasion and armor boosts.";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_instrument_sound(instrumentid);
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, skillid);
        }
    }

    /// <summary>
    /// Locks the caster and one monster in hypnosis for the same duration: the caster's timer is
    /// set to it and the monster is gripstunned at least that long.
    /// </summary>
    public void execute_hypnosis_song(int pl, int mID, int level, int difficulty, int instrumentid)
    {
        int skillid = 97;
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
        f_scene.Music_mgr.play_instrument_sound(instrumentid);
        // (200 + 15·level) × (118 − 6·difficulty) / 100: level 3 at difficulty 2 gives 245 × 106 /
        // 100 = 259.
        int duration = (200 + level * 15) * (118 - 6 * difficulty) / 100;
        // The caster's timer is replaced, not extended.
        f_scene.calculator.fight_playerdata[pl].playertimer = duration;
        // A longer existing stun is kept; the type is overwritten with "gripstunned" either way.
        f_scene.calculator.all_monsters[mID].stunticker = Mathf.Max(duration, f_scene.calculator.all_monsters[mID].stunticker);
        f_scene.calculator.all_monsters[mID].stuntype = "gripstunned";
        // A pair of fight spells with the same duration marks the caster as busy and the monster
        // as hypnotised.
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_hypnosis_skill_for_player(pl, duration));
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_hypnosis_skill_for_target(pl, mID, duration));
        f_scene.update_fightspelldisplay();
        f_scene.update_playerconditions(pl);
        f_scene.update_playerdisplay(pl);
        f_scene.calculator.update_monsterconditions(mID);
        string pronoun = "him";
        if (!players[pl].is_male) { pronoun = "her"; }
        string message = players[pl].playername + " plays a hypnotic tune, keeping " + pronoun + "self busy but one opponent immobile!";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_instrument_sound(instrumentid);
    }

    /// <summary>
    /// Adds a players' critical-hit shield with small evasion and accuracy boosts.
    /// </summary>
    public void execute_fortune_song(int pl, int level, bool increase_timer_and_reduce_tracker, int instrumentid)
    {
        int skillid = 94;
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_fortune_song(level));
        f_scene.update_fightspelldisplay();
        string message = players[pl].playername + " plays a lucky tune, granting all players safety from critical hits, and a small evasion boost.";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_instrument_sound(instrumentid);
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, skillid);
        }
    }

    /// <summary>
    /// Adds a health recovery boost for all players.
    /// </summary>
    public void execute_hpregen_song(int pl, int level, bool increase_timer_and_reduce_tracker, int instrumentid)
    {
        int skillid = 91;
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_hpregen_song(level));
        f_scene.update_fightspelldisplay();
        string message = players[pl].playername + " plays a soothing sonata, boosting players' health recovery for a while.";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_instrument_sound(instrumentid);
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, skillid);
        }
    }

    /// <summary>
    /// Adds an ongoing cold-damage effect on all monsters.
    /// </summary>
    public void execute_blizzard_song(int pl, int level, bool increase_timer_and_reduce_tracker, int instrumentid)
    {
        int skillid = 90;
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_frost_song(pl, level));
        f_scene.update_fightspelldisplay();
        f_scene.Music_mgr.play_fight_sound("freeze");
        string message = players[pl].playername + " commences a chilling chant, causing a frosty blizzard to settle over the battelfield.";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_instrument_sound(instrumentid);
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, skillid);
        }
    }

    /// <summary>
    /// Adds an undead-damage and drain-resistance blessing for all players.
    /// </summary>
    public void execute_prayer_song(int pl, int level, bool increase_timer_and_reduce_tracker, int instrumentid)
    {
        int skillid = 84;
        f_scene.calculator.active_fightspells.Add(specify_players_fightspell_from_prayersong(pl, level, pl));
        f_scene.update_fightspelldisplay();
        string message = players[pl].playername + " plays a feavenly tune, granting all players a damage boost vs. undead!";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_instrument_sound(instrumentid);
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, skillid);
        }
    }

    /// <summary>
    /// Gives an offensive buff, one fight spell each, to every player and active ally within 2
    /// steps of the caster.
    /// </summary>
    public void execute_valor_skill(int pl, int level, bool increase_timer_and_reduce_tracker, int instrumentid)
    {
        int skillid = 83;
        List<int> targets = new List<int>();
        for (int i = 0; i < 6; i++)//for all players
        {
            // Distance below 3, so the caster (if distance_pl_to_pl reports 0 for itself) is
            // included; player status is not checked.
            if (f_scene.calculator.distance_pl_to_pl(pl, i) < 3)
            {
                targets.Add(i);
            }
        }
        int alliescount = f_scene.calculator.active_allies_and_their_ID.Count;
        for (int i = alliescount - 1; i > -1; i--)//for all allies from last to first
        {
            int allyid = f_scene.calculator.active_allies_and_their_ID[i];
            // Allies are tested and stored by their shared index, ally id plus 6.
            if (f_scene.calculator.distance_pl_to_pl(pl, allyid + 6) < 3)
            {
                targets.Add(allyid + 6);
            }
        }
        // One separate entry per target, so each buff expires on its own.
        foreach (int target in targets)
        {
            f_scene.calculator.active_fightspells.Add(specify_fightspell_from_valor_skill(pl, target, level));
        }
        f_scene.update_fightspelldisplay();
        string pronoun = "him";
        if (!players[pl].is_male) { pronoun = "her"; }
        string message;
        // One instrument id selects the drumming wording; any other instrument gets the blasting
        // wording.
        if (instrumentid == 368)
        {
            message = players[pl].playername + " drums to call the troops to battle, granting offensive bonusses to those close to " + pronoun + "!";
        }
        else
        {
            message = players[pl].playername + " blasts a sound to call the troops to battle, granting offensive bonusses to those close to " + pronoun + "!";
        }
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_instrument_sound(instrumentid);
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, skillid);
        }
    }

    /// <summary>
    /// Same reach and per-target entries as the valor skill, with the stronger and longer rally
    /// buff and no instrument.
    /// </summary>
    public void execute_rally_skill(int pl, int level, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 46;
        List<int> targets = new List<int>();
        for (int i = 0; i < 6; i++)//for all players
        {
            if (f_scene.calculator.distance_pl_to_pl(pl, i) < 3)
            {
                targets.Add(i);
            }
        }
        int alliescount = f_scene.calculator.active_allies_and_their_ID.Count;
        for (int i = alliescount - 1; i > -1; i--)//for all allies from last to first
        {
            int allyid = f_scene.calculator.active_allies_and_their_ID[i];
            if (f_scene.calculator.distance_pl_to_pl(pl, allyid + 6) < 3)
            {
                targets.Add(allyid + 6);
            }
        }
        foreach (int target in targets)
        {
            f_scene.calculator.active_fightspells.Add(specify_fightspell_from_rally_skill(pl, target, level));
        }
        f_scene.update_fightspelldisplay();
        string pronoun = "him";
        if (!players[pl].is_male) { pronoun = "her"; }
        string message = players[pl].playername + " rallies the troops, granting offensive bonusses to those close to " + pronoun + "!";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_spell_sound("undead spell");
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, skillid);
        }
    }

    /// <summary>
    /// Adds a defensive stance to the caster built from level.
    /// </summary>
    public void execute_tank_stance_skill(int pl, int level, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 33;
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_tankstance_skill(pl, level));
        f_scene.update_fightspelldisplay();
        string message = players[pl].playername + " takes a Tank stance.";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_spell_sound("undead spell");
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, skillid);
        }
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Adds the one-unit point-blank buff, with no attack, and then shoves monster mID away with
    /// just_push set.
    /// </summary>
    public void execute_badnote_and_all_visuals(int pl, int mID, int skilllevel, int difficulty, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 76;
        // Fixed at 100, so the 0 to 99 roll below always passes.
        int pushchance = 100;
        int monsterscount = f_scene.calculator.active_monsters_and_their_ID.Count;
        // The point-blank builder is used, so the buff carries id 49, not this skill's 76.
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_pointblank_skill(pl, skilllevel));
        // Nothing between the count and this test removes monsters, so the shove always runs.
        if (f_scene.calculator.active_monsters_and_their_ID.Count >= monsterscount && UnityEngine.Random.Range(0, 100) < pushchance)
        {
            repulse_and_forcedamage_to_mon(pl, mID, skilllevel, true);
        }
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, skillid);
        }
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
        f_scene.Music_mgr.play_spell_sound("bad note");
    }

    /// <summary>
    /// Adds a one-unit point-blank buff, makes an attack on mID with it, and if no monster died
    /// during that attack, may shove the target away.
    /// </summary>
    public void execute_pointblank_and_all_visuals(int pl, int mID, int skilllevel, int difficulty, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 49;
        // Shove chance (10 + 3·skill) × 15 / strength, with strength counted at most 100: skill 4
        // gives 330 / 50 = 6 against strength 50, 3 against strength 100 or more.
        int pushchance = (10 + skilllevel * 3) * 15 / Mathf.Min(100, f_scene.calculator.all_monsters[mID].mc.str);
        int monsterscount = f_scene.calculator.active_monsters_and_their_ID.Count;
        // The buff is added first so the attack below can use it.
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_pointblank_skill(pl, skilllevel));
        f_scene.pl_attacks(pl, mID, 0, false, true, false, 100, string.Empty, "pointblank");
        // Comparing active counts before and after the attack skips the shove whenever the attack
        // removed a monster.
        if (f_scene.calculator.active_monsters_and_their_ID.Count >= monsterscount && UnityEngine.Random.Range(0, 100) < pushchance)
        {
            repulse_and_forcedamage_to_mon(pl, mID, skilllevel, true);
        }
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, skillid);
        }
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Curses monster mID, lowering its critical resistance and evasion, or refreshes an existing
    /// curse, and shows an arrow flying from the caster to targettile.
    /// </summary>
    public void execute_curseofthehunter_and_all_visuals(int pl, int mID, Int2 targettile, int skilllevel, int difficulty)
    {
        int skillid = 50;
        // 1270 + skill × (125 − 10·difficulty): skill 3 at difficulty 2 gives 1585.
        int timeduration = 1270 + skilllevel * (125 - 10 * difficulty);
        // Skill 3 gives critical resistance −65 and evasion −110.
        int rescritmalus = -50 - 5 * skilllevel;
        int evademalus = -80 - 10 * skilllevel;
        fightspellClass curse = specify_fightspell_from_curseofthehunter_skill_for_player(mID, timeduration, rescritmalus, evademalus);
        // The calculator returns true when it refreshed an existing curse rather than adding a new
        // one, which picks the message.
        bool refreshed = f_scene.calculator.fscalculator.update_or_set_curseofthehunter_against_monster(mID, curse);
        f_scene.update_fightspelldisplay();
        if (!refreshed)
        {
            f_scene.show_message_short_retainer(players[pl].playername + " chants and sends a cursed arrow to hit " + f_scene.calculator.all_monsters[mID].mc.sentencename + ".");
        }
        else
        {
            f_scene.show_message_short_retainer(players[pl].playername + " chants and sends a cursed arrow to hit " + f_scene.calculator.all_monsters[mID].mc.sentencename + ", refreshing the existing curse.");
        }
        int myrange = Mathf.Abs(f_scene.calculator.fight_playerdata[pl].posx - targettile.x) + Mathf.Abs(f_scene.calculator.fight_playerdata[pl].posy - targettile.y);
        f_scene.visualiser.send_projectile(f_scene.calculator.fight_playerdata[pl].posx, f_scene.calculator.fight_playerdata[pl].posy, targettile.x, targettile.y, "arrow", 0.15f + 0.01f * myrange, true);
        f_scene.Music_mgr.play_spell_sound("blessing");
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Locks the caster and monster mID in each other's grip: both are gripstunned for at least the
    /// same duration, and a pair of fight spells marks them busy.
    /// </summary>
    public void execute_knightsgrip_and_all_visuals(int pl, int mID, int skilllevel, int difficulty)
    {
        int skillid = 48;
        // (270 + 25·skill) × (118 − 6·difficulty) / 100: skill 2 at difficulty 2 gives 320 × 106 /
        // 100 = 339.
        int timeduration = (270 + skilllevel * 25) * (118 - 6 * difficulty) / 100;
        // Unlike hypnosis, both sides keep any longer existing stun, and both stun types are
        // overwritten with "gripstunned".
        f_scene.calculator.all_monsters[mID].stunticker = Mathf.Max(timeduration, f_scene.calculator.all_monsters[mID].stunticker);
        f_scene.calculator.all_monsters[mID].stuntype = "gripstunned";
        f_scene.calculator.fight_playerdata[pl].stunticker = Mathf.Max(timeduration, f_scene.calculator.fight_playerdata[pl].stunticker);
        f_scene.calculator.fight_playerdata[pl].stuntype = "gripstunned";
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_knightsgrip_skill_for_player(pl, timeduration));
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_knightsgrip_skill_for_target(pl, mID, timeduration));
        f_scene.update_fightspelldisplay();
        f_scene.update_playerconditions(pl);
        f_scene.update_playerdisplay(pl);
        f_scene.calculator.update_monsterconditions(mID);
        string message = players[pl].playername + " locks " + f_scene.calculator.all_monsters[mID].mc.sentencename + " in a knight's grip.";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_spell_sound("undead spell");
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Adds resistance and armor boosts to the caster from the hardness builder.
    /// </summary>
    public void execute_harden_up_skill(int pl, int level, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 20;
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_hardenup_skill(pl, level));
        f_scene.update_fightspelldisplay();
        string message = players[pl].playername + " hardens up.";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_spell_sound("undead spell");
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, skillid);
        }
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Adds a players' boost to reading monster health.
    /// </summary>
    public void execute_healthreveal_skill(int pl, int level, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 75;
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_healthreveal_skill(level));
        f_scene.update_fightspelldisplay();
        string message = players[pl].playername + " starts a chant that helps read your enemies' health.";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_spell_sound("bard basic");
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, skillid);
        }
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Adds a monsters' debuff to accuracy, armor and fleeing.
    /// </summary>
    public void execute_taunt_skill(int pl, int level, bool increase_timer_and_reduce_tracker)
    {
        int skillid = 16;
        f_scene.calculator.active_fightspells.Add(specify_fightspell_from_taunt_skill(level));
        f_scene.update_fightspelldisplay();
        string message = players[pl].playername + " taunts your enemies.";
        f_scene.show_message_short_retainer(message);
        f_scene.Music_mgr.play_spell_sound("undead spell");
        if (increase_timer_and_reduce_tracker)
        {
            f_scene.calculator.increase_playertimer_for_skilluse(pl, skillid);
            f_scene.calculator.record_a_rechargeable_skilluse_in_skilldailytracker(pl, skillid);
        }
        f_scene.calculator.record_skilluse_and_record_potential_gain(pl, skillid);
    }

    /// <summary>
    /// Builds a wither debuff on one monster. Duration (300 + 50·level) × 10 / (difficulty + 8) is
    /// ×1.25 at difficulty 0 and ×1 at difficulty 2: level 3 at difficulty 2 gives 450 with
    /// accuracy −45, evasion −37 and speed −21.
    /// </summary>
    public fightspellClass specify_fightspell_from_witherray_spell(int targetmonster, int spelllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "monster";
        spellresult.targetID = targetmonster;
        spellresult.displayname = "Withered";
        spellresult.origin_spellskill = "spell";
        spellresult.origin_ID = 61;
        spellresult.timeleft = (300 + 50 * spelllevel) * 10 / (f_scene.calculator.difficulty + 8);
        spellresult.accuracyimpact_absolute = -30 - (spelllevel * 5);
        spellresult.evadeimpact_absolute = -25 - (spelllevel * 4);
        spellresult.speedimpact_absolute = -15 - (spelllevel * 2);
        return spellresult;
    }

    /// <summary>
    /// Builds a holy curse on one monster that also blocks its health regeneration. Level 2 at
    /// difficulty 4 lasts 1200 × 10 / 12 = 1000.
    /// </summary>
    public fightspellClass specify_fightspell_from_holycurse_spell(int targetmonster, int spelllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "monster";
        spellresult.targetID = targetmonster;
        spellresult.displayname = "Holy Curse";
        spellresult.origin_spellskill = "spell";
        spellresult.origin_ID = 24;
        spellresult.timeleft = (1000 + 100 * spelllevel) * 10 / (f_scene.calculator.difficulty + 8);
        spellresult.accuracyimpact_absolute = -30 - spelllevel * 5;
        spellresult.evadeimpact_absolute = -30 - spelllevel * 5;
        spellresult.speedimpact_absolute = -19 - spelllevel * 3;
        spellresult.hp_regen_prevention = true;
        return spellresult;
    }

    /// <summary>
    /// Builds holy plasma on one monster, dealing ongoing damage that, by its field name, applies
    /// against undead, with stat penalties. The origin id changes when it comes from the holy
    /// fireball, so the two sources stay distinguishable.
    /// </summary>
    public fightspellClass specify_fightspell_from_holyplasma_spell(int targetmonster, int spelllevel, bool from_holyfireball)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "monster";
        spellresult.targetID = targetmonster;
        spellresult.displayname = "Holy Plasma";
        spellresult.origin_spellskill = "spell";
        spellresult.origin_ID = 22;
        if (from_holyfireball) { spellresult.origin_ID = 66; }
        spellresult.timeleft = (1000 + 100 * spelllevel) * 10 / (f_scene.calculator.difficulty + 8);
        // Minimum damage is the larger of 16 + level and 13 + level × (12 − difficulty), and
        // maximum is double: level 4 at difficulty 2 gives 53 to 106.
        spellresult.ongoingdamversusundead_min = Mathf.Max(16 + spelllevel, 13 + spelllevel * (12 - f_scene.calculator.difficulty));
        spellresult.ongoingdamversusundead_max = spellresult.ongoingdamversusundead_min * 2;
        spellresult.accuracyimpact_absolute = -10 - spelllevel * 3;
        spellresult.evadeimpact_absolute = -10 - spelllevel * 3;
        spellresult.speedimpact_absolute = -5 - spelllevel * 2;
        return spellresult;
    }

    /// <summary>
    /// Builds the oath fight spell from giver to target; the duration 999999 is far above every
    /// other duration built here.
    /// </summary>
    public fightspellClass specify_oath_fightspell(int giver_player, int targetpl, int skilllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, giver_player);
        spellresult.targetgroup = "player";
        spellresult.targetID = targetpl;
        spellresult.caster_id = giver_player;
        spellresult.displayname = "Oath of Protection from " + players[giver_player].playername;
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 55;
        spellresult.timeleft = 999999;
        spellresult.oath = true;
        return spellresult;
    }

    /// <summary>
    /// Builds the party's prayer-song blessing. Level 3 at difficulty 2 lasts 510 × 100 / 97 = 525.
    /// </summary>
    public fightspellClass specify_players_fightspell_from_prayersong(int targetplayerid, int skilllevel, int casterID)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, casterID);
        spellresult.origin_ID = 84;
        spellresult.targetgroup = "players";
        spellresult.targetID = -1;
        spellresult.caster_id = casterID;
        spellresult.displayname = "Harmonic Prayer Blessing";
        spellresult.origin_spellskill = "skill";
        spellresult.timeleft = 450 + skilllevel * 20;
        spellresult.timeleft = (spellresult.timeleft * 100) / (91 + 3 * f_scene.calculator.difficulty);
        // 10 + 3·level never beats 60 until level 17, so below that the undead bonus stays at 60.
        spellresult.undeadimpact_percentage = Mathf.Max(60, (int)(10f + (3 * ((float)skilllevel))));
        // Level 3 at difficulty 2 gives 5 + 21 / 2 = 15.
        spellresult.resdrainimpact_percentage = 5 + skilllevel * (9 - f_scene.calculator.difficulty) / 2;
        return spellresult;
    }

    /// <summary>
    /// Builds the party's holy-chant blessing; an earlier chant by the same caster halves the level
    /// part of the duration and the whole undead bonus.
    /// </summary>
    public fightspellClass specify_players_fightspell_from_holychant(int targetplayerid, int skilllevel, int casterID)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, casterID);
        spellresult.origin_ID = 25;
        int repeatbreaker = 1;
        // The check runs on origin 25 before this entry is added, so only older chants count.
        if (!f_scene.calculator.fscalculator.no_fightspell_with_this_skillid_already(casterID, spellresult.origin_ID, true))
        {
            repeatbreaker = 2;
        }
        spellresult.targetgroup = "players";
        spellresult.targetID = -1;
        spellresult.caster_id = casterID;
        spellresult.displayname = "Holy Chant Blessing";
        spellresult.origin_spellskill = "skill";
        // Only the level term is halved: level 4 gives 450 + 100 = 550, or 450 + 50 = 500 on a
        // repeat.
        spellresult.timeleft = 450 + skilllevel * 25 / repeatbreaker;
        // Scaled by 100 / (70 + 10·difficulty): 550 at difficulty 2 becomes 611.
        spellresult.timeleft = (spellresult.timeleft * 100) / (70 + 10 * f_scene.calculator.difficulty);
        // Level 4 at difficulty 2: (110 + 11.5 × 4) × 110 / 100 = 171, floored at 100 and then
        // divided by the repeat factor, so a repeat gets 85.
        spellresult.undeadimpact_percentage = Mathf.Max(100, (int)((110f + (14f - (1.25f * f_scene.calculator.difficulty)) * (float)skilllevel) * (130 - 10 * f_scene.calculator.difficulty) / 100f)) / repeatbreaker;
        // 12 + level × (4 − difficulty / 2, at least 1): level 4 at difficulty 2 gives 24.
        spellresult.accuracyimpact_absolute = 12 + skilllevel * Mathf.Max(1, 4 - (f_scene.calculator.difficulty / 2));
        spellresult.crithitimpact_absolute = 2 + skilllevel / 2;
        spellresult.evadeimpact_absolute = 12 + skilllevel * Mathf.Max(1, 4 - (f_scene.calculator.difficulty / 2));
        spellresult.resdrainimpact_percentage = 15 + skilllevel * (9 - (f_scene.calculator.difficulty));
        return spellresult;
    }

    /// <summary>
    /// Builds the party speed boost of the divine favour time warp: 1450 × 100 / 90 = 1611 at
    /// difficulty 2.
    /// </summary>
    public fightspellClass specify_players_fightspell_from_holyquickness()
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, 0);
        spellresult.targetgroup = "players";
        spellresult.targetID = -1;
        spellresult.caster_id = 0;
        spellresult.displayname = "Holy Quickness";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 17;
        spellresult.timeleft = 1450;
        spellresult.timeleft = (spellresult.timeleft * 100) / (70 + 10 * f_scene.calculator.difficulty);
        spellresult.speedimpact_absolute = 125;
        return spellresult;
    }

    /// <summary>
    /// Builds the monster slowness half of the time warp, with the same duration as the quickness.
    /// </summary>
    public fightspellClass specify_monsters_fightspell_from_holyslowness()
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "monsters";
        spellresult.targetID = -1;
        spellresult.displayname = "Major Slowness";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 17;
        spellresult.caster_id = 0;
        spellresult.timeleft = 1450;
        spellresult.timeleft = (spellresult.timeleft * 100) / (70 + 10 * f_scene.calculator.difficulty);
        spellresult.speedimpact_absolute = -65;
        return spellresult;
    }

    /// <summary>
    /// Builds the long holy pain effect on all monsters. Difficulty 2 gives 5450 × 100 / 90 = 6055
    /// time units and ongoing damage 30 to 110.
    /// </summary>
    public fightspellClass specify_monsters_fightspell_from_holypain(int casterID)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "monsters";
        spellresult.targetID = -1;
        spellresult.displayname = "Holy Pain";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 17;
        spellresult.caster_id = casterID;
        spellresult.timeleft = 5450;
        spellresult.timeleft = (spellresult.timeleft * 100) / (70 + 10 * f_scene.calculator.difficulty);
        spellresult.physdamageimpact_percent = -10;
        spellresult.accuracyimpact_absolute = -12;
        spellresult.crithitimpact_absolute = -2;
        spellresult.evadeimpact_absolute = -12;
        spellresult.speedimpact_absolute = -5;
        spellresult.ongoingdamversusundead_min = 30;
        spellresult.ongoingdamversusundead_max = (100 * (13 - (f_scene.calculator.difficulty))) / 10;
        return spellresult;
    }

    /// <summary>
    /// Builds the holy-chant debuff, aimed at monsters or, with false, at players. Level 4 at
    /// difficulty 2 gives physical damage −18, accuracy −24, critical −4, evasion −24 and speed
    /// −17.
    /// </summary>
    public fightspellClass specify_sufferers_debuff_fightspell_from_holychant(int skilllevel, int casterID, bool monsters_as_target)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        int repeatbreaker = 1;
        if (!f_scene.calculator.fscalculator.no_fightspell_with_this_skillid_already(casterID, spellresult.origin_ID, true))
        {
            repeatbreaker = 2;
        }
        spellresult.targetgroup = "monsters";
        if (!monsters_as_target)
        {
            spellresult.targetgroup = "players";
        }
        spellresult.targetID = -1;
        spellresult.displayname = "Holy Chant Curse";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 25;
        spellresult.caster_id = casterID;
        // Same duration rule as the blessing, with only the level term divided by the repeat
        // factor.
        spellresult.timeleft = 450 + skilllevel * 25 / repeatbreaker;
        spellresult.timeleft = (spellresult.timeleft * 100) / (70 + 10 * f_scene.calculator.difficulty);
        spellresult.physdamageimpact_percent = -10 - skilllevel * 2;
        spellresult.accuracyimpact_absolute = -12 - skilllevel * Mathf.Max(1, 4 - (f_scene.calculator.difficulty / 2));
        spellresult.crithitimpact_absolute = -2 - skilllevel / 2;
        spellresult.evadeimpact_absolute = -12 - skilllevel * (4 - (f_scene.calculator.difficulty / 2));
        spellresult.speedimpact_absolute = -5 - skilllevel * (4 - (f_scene.calculator.difficulty / 2));
        return spellresult;
    }

    /// <summary>
    /// Builds the holy-chant ongoing damage effect on every target group. Level 4 at difficulty 2
    /// deals 6 to 2 × 6 × 11 / 10 = 13.
    /// </summary>
    public fightspellClass specify_sufferers_ongoing_fightspell_from_holychant(int skilllevel, int casterID)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        int repeatbreaker = 1;
        if (!f_scene.calculator.fscalculator.no_fightspell_with_this_skillid_already(casterID, spellresult.origin_ID, true))
        {
            repeatbreaker = 2;
        }
        spellresult.targetgroup = "all";
        spellresult.targetID = -1;
        spellresult.displayname = "Holy Chant Damage";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 25;
        spellresult.caster_id = casterID;
        spellresult.timeleft = 450 + skilllevel * 25 / repeatbreaker;
        spellresult.timeleft = (spellresult.timeleft * 100) / (70 + 10 * f_scene.calculator.difficulty);
        spellresult.ongoingdamversusundead_min = 2 + skilllevel;
        spellresult.ongoingdamversusundead_max = (2 * spellresult.ongoingdamversusundead_min * (13 - (f_scene.calculator.difficulty))) / 10;
        return spellresult;
    }

    /// <summary>
    /// Builds the one-unit holy smite buff on the player. Level 2 at difficulty 2 gives undead
    /// bonus 110 × 110 / 100 = 121, accuracy 46 and critical 4.
    /// </summary>
    public fightspellClass specify_fightspell_from_holysmite_spell(int targetplayerid, int spelllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Holy Smite";
        spellresult.origin_spellskill = "spell";
        spellresult.origin_ID = 21;
        spellresult.caster_id = targetplayerid;
        spellresult.timeleft = 1;
        spellresult.undeadimpact_percentage = ((80 + spelllevel * 15) * (130 - (10 * f_scene.calculator.difficulty))) / 100;
        spellresult.accuracyimpact_absolute = 32 + spelllevel * (9 - (f_scene.calculator.difficulty));
        spellresult.crithitimpact_absolute = 2 + spelllevel;
        return spellresult;
    }

    /// <summary>
    /// One-unit buff for the point-blank shot: skill 3 gives +50% physical damage and +115
    /// accuracy.
    /// </summary>
    public fightspellClass specify_fightspell_from_pointblank_skill(int targetplayerid, int skilllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Point Blank Shot";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 49;
        spellresult.caster_id = targetplayerid;
        spellresult.timeleft = 1;
        spellresult.physdamageimpact_percent = 20 + skilllevel * 10;
        spellresult.accuracyimpact_absolute = 70 + skilllevel * 15;
        return spellresult;
    }

    /// <summary>
    /// One-unit charge whose level is read back by active_overclock_level.
    /// </summary>
    public fightspellClass specify_fightspell_from_overclock_skill(int targetplayerid, int skilllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Mana Overclock Charge";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 35;
        spellresult.caster_id = targetplayerid;
        spellresult.timeleft = 1;
        spellresult.overclock_level = skilllevel;
        return spellresult;
    }

    /// <summary>
    /// One-unit focus buff: skill 2 gives +240 accuracy and +18 critical.
    /// </summary>
    public fightspellClass specify_fightspell_from_determination_skill(int targetplayerid, int skilllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Determination";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 13;
        spellresult.caster_id = targetplayerid;
        spellresult.timeleft = 1;
        spellresult.accuracyimpact_absolute = 170 + skilllevel * 35;
        spellresult.crithitimpact_absolute = 12 + skilllevel * 3;
        return spellresult;
    }

    /// <summary>
    /// Turns a monster's self-buff action into a fight spell for itself or its side. Allies become
    /// player-side targets at monID + 6. The duration is drawn from output_min to output_max
    /// inclusive, which is why the upper bound gets + 1 for the exclusive integer Random.Range.
    /// Each damages string is parsed by add_impact, and unparseable ones are logged and skipped.
    /// </summary>
    public fightspellClass specify_fightspell_from_buff_to_self(monsteraction action, int monID, bool is_this_an_ally, bool to_all)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        if (!is_this_an_ally)
        {
            spellresult.targetgroup = "monster";
            if (to_all)
            {
                spellresult.targetgroup = "monsters";
            }
            spellresult.targetID = monID;
            spellresult.caster_id = monID;
            spellresult.displayname = action.target_condition_displaytext;
            spellresult.timeleft = UnityEngine.Random.Range(action.output_min, (action.output_max + 1));
            for (int i = 0; i < action.damages.Count; i++)
            {
                bool success = spellresult.add_impact(action.damages[i]);
                if (!success)
                {
                    UnityEngine.Debug.LogError("unparseable fightspell effect in monster buff self action " + action.actiontext + ": " + action.damages[i]);
                }
            }
        }
        else
        {
            spellresult.targetgroup = "player";
            if (to_all)
            {
                spellresult.targetgroup = "players";
            }
            spellresult.targetID = monID + 6;
            spellresult.caster_id = monID + 6;
            spellresult.displayname = action.target_condition_displaytext;
            spellresult.timeleft = UnityEngine.Random.Range(action.output_min, (action.output_max + 1));
            for (int i = 0; i < action.damages.Count; i++)
            {
                bool success = spellresult.add_impact(action.damages[i]);
                if (!success)
                {
                    UnityEngine.Debug.LogError("unparseable fightspell effect in ally buff self action " + action.actiontext + ": " + action.damages[i]);
                }
            }
        }
        return spellresult;
    }

    /// <summary>
    /// Turns an action into a debuff on one monster or all monsters, with the same inclusive
    /// duration draw and per-string parsing as the self buff.
    /// </summary>
    public fightspellClass specify_fightspell_from_debuff_to_monsters(monsteraction action, bool all_monsters, int monID)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        if (all_monsters)
        {
            spellresult.targetgroup = "monsters";
            spellresult.targetID = -1;
        }
        else
        {
            spellresult.targetgroup = "monster";
            spellresult.targetID = monID;
        }
        spellresult.displayname = action.target_condition_displaytext;
        spellresult.timeleft = UnityEngine.Random.Range(action.output_min, (action.output_max + 1));
        for (int i = 0; i < action.damages.Count; i++)
        {
            bool success = spellresult.add_impact(action.damages[i]);
            if (!success)
            {
                UnityEngine.Debug.LogError("unparseable fightspell effect in ally debuff spell action " + action.actiontext + ": " + action.damages[i]);
            }
        }
        return spellresult;
    }

    /// <summary>
    /// Player-side counterpart of the monster debuff, aimed at one player or the whole party.
    /// </summary>
    public fightspellClass specify_fightspell_from_debuff_to_players(monsteraction action, bool all_players, int pl)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        if (all_players)
        {
            spellresult.targetgroup = "players";
            spellresult.targetID = -1;
        }
        else
        {
            spellresult.targetgroup = "player";
            spellresult.targetID = pl;
        }
        spellresult.displayname = action.target_condition_displaytext;
        spellresult.timeleft = UnityEngine.Random.Range(action.output_min, (action.output_max + 1));
        for (int i = 0; i < action.damages.Count; i++)
        {
            bool success = spellresult.add_impact(action.damages[i]);
            if (!success)
            {
                UnityEngine.Debug.LogError("unparseable fightspell effect in monster debuff spell action " + action.actiontext + ": " + action.damages[i]);
            }
        }
        return spellresult;
    }

    /// <summary>
    /// Self-only shield: skill 3 gives 650 time, evasion and armor +84, and critical resistance 30.
    /// </summary>
    public fightspellClass specify_fightspell_from_shield_song(int pl, int skilllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        spellresult.targetID = pl;
        spellresult.displayname = "Mystical Shield";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 95;
        spellresult.timeleft = 530 + 40 * skilllevel;
        spellresult.rescritimpact_percentage = 30;
        spellresult.evadeimpact_absolute = 60 + 8 * skilllevel;
        spellresult.physarmorboost_absolute = 60 + 8 * skilllevel;
        return spellresult;
    }

    /// <summary>
    /// Party-wide luck: critical resistance 1000 and skill 3 gives evasion and accuracy +42 for
    /// 650.
    /// </summary>
    public fightspellClass specify_fightspell_from_fortune_song(int skilllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "players";
        spellresult.targetID = -1;
        spellresult.displayname = "Fortunate";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 94;
        spellresult.timeleft = 530 + 40 * skilllevel;
        spellresult.rescritimpact_percentage = 1000;
        spellresult.evadeimpact_absolute = 30 + 4 * skilllevel;
        spellresult.accuracyimpact_absolute = 30 + 4 * skilllevel;
        return spellresult;
    }

    /// <summary>
    /// The name shows half the plea level as a percentage, so level 30 reads 15%; the level is kept
    /// for the next plea.
    /// </summary>
    public fightspellClass specify_fightspell_from_plea_song(int pleadlevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "general";
        spellresult.targetID = -1;
        spellresult.displayname = "Heavenly Plea " + (pleadlevel / 2) + "%";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 96;
        spellresult.timeleft = 9999999;
        spellresult.angel_plea_level = pleadlevel;
        return spellresult;
    }

    /// <summary>
    /// Skill 3 gives 710 time with a recovery boost of 890.
    /// </summary>
    public fightspellClass specify_fightspell_from_hpregen_song(int skilllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "players";
        spellresult.targetID = -1;
        spellresult.displayname = "Health recovery boost";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 91;
        spellresult.timeleft = 530 + 60 * skilllevel;
        spellresult.hp_regen_boost = 650 + skilllevel * 80;
        return spellresult;
    }

    /// <summary>
    /// Skill 3 gives 450 time with a reveal boost of 32.
    /// </summary>
    public fightspellClass specify_fightspell_from_healthreveal_skill(int skilllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "players";
        spellresult.targetID = -1;
        spellresult.displayname = "Knowledgable about enemies' health";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 75;
        spellresult.timeleft = 330 + 40 * skilllevel;
        spellresult.monsterhealth_revealboost = 17 + skilllevel * 5;
        return spellresult;
    }

    /// <summary>
    /// Skill 3 gives 320 time with accuracy −19, armor −16 and flee prevention 62.
    /// </summary>
    public fightspellClass specify_fightspell_from_taunt_skill(int skilllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "monsters";
        spellresult.targetID = -1;
        spellresult.displayname = "Taunted/Distracted";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 16;
        spellresult.timeleft = 230 + 30 * skilllevel;
        spellresult.accuracyimpact_absolute = -10 - skilllevel * 3;
        spellresult.physarmorboost_absolute = -10 - skilllevel * 2;
        spellresult.flee_prevention = 50 + skilllevel * 4;
        return spellresult;
    }

    /// <summary>
    /// One target's valor buff: skill 4 gives 760 time, +16% damage, +18 accuracy, +11 evasion, +7
    /// speed, +16 critical resistance and +3 critical.
    /// </summary>
    public fightspellClass specify_fightspell_from_valor_skill(int casterid, int targetplayerid, int skilllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Call of Valor";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 83;
        spellresult.caster_id = casterid;
        spellresult.timeleft = 560 + 50 * skilllevel;
        spellresult.physdamageimpact_percent = 8 + skilllevel * 2;
        spellresult.accuracyimpact_absolute = 10 + skilllevel * 2;
        spellresult.evadeimpact_absolute = 5 + (skilllevel * 3) / 2;
        spellresult.speedimpact_absolute = 3 + skilllevel;
        spellresult.rescritimpact_percentage = 12 + skilllevel;
        spellresult.crithitimpact_absolute = 1 + skilllevel / 2;
        return spellresult;
    }

    /// <summary>
    /// One target's rally buff, longer and stronger than valor: skill 4 gives 1020 time, +18%
    /// damage, +28 accuracy, +13 evasion, +10 speed, +14 critical resistance and +5 critical.
    /// </summary>
    public fightspellClass specify_fightspell_from_rally_skill(int casterid, int targetplayerid, int skilllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Rally";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 46;
        spellresult.caster_id = casterid;
        spellresult.timeleft = 860 + 40 * skilllevel;
        spellresult.physdamageimpact_percent = 10 + skilllevel * 2;
        spellresult.accuracyimpact_absolute = 16 + skilllevel * 3;
        spellresult.evadeimpact_absolute = 7 + (skilllevel * 3) / 2;
        spellresult.speedimpact_absolute = 6 + skilllevel;
        spellresult.rescritimpact_percentage = 10 + skilllevel;
        spellresult.crithitimpact_absolute = 3 + skilllevel / 2;
        return spellresult;
    }

    /// <summary>
    /// Drunk state: duration shrinks with originallevel (level 3 gives 1540), and drunkenness (12 +
    /// 4·skill) × 10 / (difficulty + 7) gives 24 at skill 3 and difficulty 3.
    /// </summary>
    public fightspellClass specify_fightspell_from_drink_skill(int targetplayerid, int skilllevel, int originallevel, int currentaccuracy)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "DRUNK and HAPPY";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 79;
        spellresult.caster_id = targetplayerid;
        spellresult.timeleft = 1555 - 5 * originallevel;
        spellresult.accuracyimpact_absolute = 50 - currentaccuracy;
        spellresult.evadeimpact_absolute = -50;
        spellresult.drunkenness = (12 + 4 * skilllevel) * 10 / (f_scene.calculator.difficulty + 7);
        return spellresult;
    }

    /// <summary>
    /// Skill 3 at difficulty 2 gives 490 time, +116% damage, +25 accuracy, −34 evasion, +27 speed
    /// and +45 sleep resistance.
    /// </summary>
    public fightspellClass specify_fightspell_from_rage_skill(int targetplayerid, int skilllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Rage";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 12;
        spellresult.caster_id = targetplayerid;
        spellresult.timeleft = 400 + 30 * skilllevel;
        spellresult.physdamageimpact_percent = 70 + skilllevel * (20 - f_scene.calculator.difficulty) - 4 * f_scene.calculator.difficulty;
        spellresult.accuracyimpact_absolute = 10 + skilllevel * 5;
        spellresult.evadeimpact_absolute = -40 + skilllevel * 2;
        spellresult.speedimpact_absolute = 12 + skilllevel * 5;
        spellresult.ressleepimpact_percentage = Mathf.Max(0, 30 + skilllevel * 5);
        return spellresult;
    }

    /// <summary>
    /// Builds magic rupture on all monsters, lasting as long as the spell's time cost for the
    /// caster.
    /// </summary>
    public fightspellClass specify_fightspell_from_magicrupture_spell(int castingplayer, int spelllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "monsters";
        spellresult.targetID = -1;
        spellresult.displayname = "Magic Rupture";
        spellresult.origin_spellskill = "spell";
        spellresult.origin_ID = 34;
        spellresult.caster_id = castingplayer;
        spellresult.timeleft = f_scene.calculator.what_is_spell_timecost(castingplayer, spellresult.origin_ID);
        // Level 5 at difficulty 2: minimum 16 × 10 / 10 = 16 and maximum 2.5 × 16 = 40, then +10,
        // +6 and no third step, giving 56.
        spellresult.ongoingmagicdam_min = (int)(((6 + spelllevel * 2) * 10f) / (8 + f_scene.calculator.difficulty));
        spellresult.ongoingmagicdam_max = (int)(spellresult.ongoingmagicdam_min * 2.5f);
        if (spelllevel > 2) { spellresult.ongoingmagicdam_max = spellresult.ongoingmagicdam_max + 2 * spelllevel; }
        if (spelllevel > 4) { spellresult.ongoingmagicdam_max = spellresult.ongoingmagicdam_max + 2 * (spelllevel - 2); }
        if (spelllevel > 6) { spellresult.ongoingmagicdam_max = spellresult.ongoingmagicdam_max + 2 * (spelllevel - 4); }
        int overclockboost = f_scene.calculator.fscalculator.active_overclock_level(castingplayer);
        int magicboost = 0;
        // An overclock raises both ends by 180 − 5·difficulty + level × (30 − difficulty) percent:
        // level 1 at difficulty 2 adds 198%, multiplying by 2.98.
        if (overclockboost > 0) { magicboost += (180 - (f_scene.calculator.difficulty * 5) + (overclockboost * (30 - f_scene.calculator.difficulty))); }
        spellresult.ongoingmagicdam_min = (spellresult.ongoingmagicdam_min * (100 + magicboost)) / 100;
        spellresult.ongoingmagicdam_max = (spellresult.ongoingmagicdam_max * (100 + magicboost)) / 100;
        return spellresult;
    }

    /// <summary>
    /// Ongoing fire for one monster: level 3 at difficulty 2 deals 52 to 104 for 460, before any
    /// overclock.
    /// </summary>
    public fightspellClass specify_fightspell_from_hellplasma_spell(int castingplayer, int targetmonster, int spelllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "monster";
        spellresult.targetID = targetmonster;
        spellresult.displayname = "Plasma Burn";
        spellresult.origin_spellskill = "spell";
        spellresult.origin_ID = 51;
        spellresult.caster_id = castingplayer;
        spellresult.timeleft = 400 + spelllevel * 20;
        spellresult.ongoingfiredam_min = (int)(((31 + spelllevel * 7) * 10f) / (8 + f_scene.calculator.difficulty));
        spellresult.ongoingfiredam_max = (int)(spellresult.ongoingfiredam_min * 2f);
        int overclockboost = f_scene.calculator.fscalculator.active_overclock_level(castingplayer);
        int magicboost = 0;
        if (overclockboost > 0) { magicboost += (180 - (f_scene.calculator.difficulty * 5) + (overclockboost * (30 - f_scene.calculator.difficulty))); }
        spellresult.ongoingfiredam_min = (spellresult.ongoingfiredam_min * (100 + magicboost)) / 100;
        spellresult.ongoingfiredam_max = (spellresult.ongoingfiredam_max * (100 + magicboost)) / 100;
        return spellresult;
    }

    /// <summary>
    /// Ongoing cold on all monsters with freeze value 1: level 3 at difficulty 2 deals 10 to 20 for
    /// 720. Unlike the fire spells, no overclock applies.
    /// </summary>
    public fightspellClass specify_fightspell_from_frost_song(int castingplayer, int spelllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "monsters";
        spellresult.targetID = -1;
        spellresult.displayname = "Frosted";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 90;
        spellresult.caster_id = castingplayer;
        spellresult.timeleft = 540 + spelllevel * 60;
        spellresult.ongoingcolddam_min = (int)(((4 + spelllevel * 2) * 10f) / (8 + f_scene.calculator.difficulty));
        spellresult.ongoingcolddam_max = (int)(spellresult.ongoingcolddam_min * 2f);
        spellresult.ongoingcolddam_freeze = 1;
        return spellresult;
    }

    /// <summary>
    /// Ongoing fire on all monsters: level 3 at difficulty 2 deals 15 to 30 for 560, before any
    /// overclock.
    /// </summary>
    public fightspellClass specify_fightspell_from_ignite_spell(int castingplayer, int spelllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "monsters";
        spellresult.targetID = -1;
        spellresult.displayname = "Ignited";
        spellresult.origin_spellskill = "spell";
        spellresult.origin_ID = 19;
        spellresult.caster_id = castingplayer;
        spellresult.timeleft = 440 + spelllevel * 40;
        spellresult.ongoingfiredam_min = (int)(((6 + spelllevel * 3) * 10f) / (8 + f_scene.calculator.difficulty));
        spellresult.ongoingfiredam_max = (int)(spellresult.ongoingfiredam_min * 2f);
        int overclockboost = f_scene.calculator.fscalculator.active_overclock_level(castingplayer);
        int magicboost = 0;
        if (overclockboost > 0) { magicboost += (180 - (f_scene.calculator.difficulty * 5) + (overclockboost * (30 - f_scene.calculator.difficulty))); }
        spellresult.ongoingfiredam_min = (spellresult.ongoingfiredam_min * (100 + magicboost)) / 100;
        spellresult.ongoingfiredam_max = (spellresult.ongoingfiredam_max * (100 + magicboost)) / 100;
        return spellresult;
    }

    /// <summary>
    /// Armor penalty on one monster, or with origin −1 on all monsters. Level 3 at difficulty 2
    /// gives −121 armor for 426.
    /// </summary>
    public fightspellClass specify_fightspell_from_destabilize_spell(int castingplayer, int targetplayerid, int spelllevel, bool for_all_monsters)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "monster";
        spellresult.origin_ID = 58;
        if (for_all_monsters)
        {
            spellresult.targetgroup = "monsters";
            spellresult.origin_ID = -1;
        }
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Destabilized Armor";
        spellresult.origin_spellskill = "spell";
        spellresult.caster_id = castingplayer;
        int basemalus = -(int)(80f - (f_scene.calculator.difficulty * 3.5f) + (spelllevel * (18 - f_scene.calculator.difficulty)));
        int timeduration = 320 - (f_scene.calculator.difficulty * 10) + (spelllevel * (50 - (f_scene.calculator.difficulty * 4)));
        spellresult.timeleft = timeduration;
        spellresult.physarmorboost_absolute = basemalus;
        return spellresult;
    }

    /// <summary>
    /// Speed penalty on one monster (origin 52) or all monsters (origin 53): level 3 at difficulty
    /// 2 gives −56 for 426.
    /// </summary>
    public fightspellClass specify_fightspell_from_slow_spell(int castingplayer, int targetmonsterid, int spelllevel, bool for_all_monsters)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "monster";
        spellresult.origin_ID = 52;
        if (for_all_monsters)
        {
            spellresult.targetgroup = "monsters";
            spellresult.origin_ID = 53;
        }
        spellresult.targetID = targetmonsterid;
        spellresult.displayname = "Slowness";
        spellresult.origin_spellskill = "spell";
        spellresult.caster_id = castingplayer;
        int basemalus = -(int)(29f - (f_scene.calculator.difficulty * 1.5f) + (spelllevel * (12 - f_scene.calculator.difficulty)));
        int timeduration = 320 - (f_scene.calculator.difficulty * 10) + (spelllevel * (50 - (f_scene.calculator.difficulty * 4)));
        spellresult.timeleft = timeduration;
        spellresult.speedimpact_absolute = basemalus;
        return spellresult;
    }

    /// <summary>
    /// Party speed boost: skill 4 at difficulty 2 gives (int)65.5 = 65 speed for 546.
    /// </summary>
    public fightspellClass specify_fightspell_from_cascade_skill(int castingplayer, int skilllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "players";
        spellresult.origin_ID = 82;
        spellresult.targetID = -1;
        spellresult.displayname = "MYSTICAL SPEED";
        spellresult.origin_spellskill = "spell";
        spellresult.caster_id = castingplayer;
        int basemalus = (int)(20f - (f_scene.calculator.difficulty * 1.25f) + (skilllevel * (14 - f_scene.calculator.difficulty)));
        int timeduration = 350 - (f_scene.calculator.difficulty * 10) + (skilllevel * (60 - (f_scene.calculator.difficulty * 3)));
        spellresult.timeleft = timeduration;
        spellresult.speedimpact_absolute = basemalus;
        return spellresult;
    }

    /// <summary>
    /// Speed boost on one player or the whole party: level 3 at difficulty 2 gives +52 for 426.
    /// </summary>
    public fightspellClass specify_fightspell_from_haste_spell(int castingplayer, int targetplayerid, int spelllevel, bool for_all_players)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        spellresult.origin_ID = 17;
        if (for_all_players)
        {
            spellresult.targetgroup = "players";
            spellresult.origin_ID = 53;
        }
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Haste";
        spellresult.origin_spellskill = "spell";
        spellresult.caster_id = castingplayer;
        int basemalus = (int)(25f - (f_scene.calculator.difficulty * 1.5f) + (spelllevel * (12 - f_scene.calculator.difficulty)));
        int timeduration = 320 - (f_scene.calculator.difficulty * 10) + (spelllevel * (50 - (f_scene.calculator.difficulty * 4)));
        spellresult.timeleft = timeduration;
        spellresult.speedimpact_absolute = basemalus;
        return spellresult;
    }

    /// <summary>
    /// Skill 3 adds 8 to 16 poison per hit for 620.
    /// </summary>
    public fightspellClass specify_fightspell_from_poisonboost_skill(int targetplayerid, int skilllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Poison Boost";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 38;
        spellresult.caster_id = targetplayerid;
        spellresult.timeleft = 500 + 40 * skilllevel;
        spellresult.poisonboost_min = 7 + skilllevel / 2;
        spellresult.poisonboost_max = 10 + skilllevel * 2;
        return spellresult;
    }

    /// <summary>
    /// Drain rises in steps above skills 3, 5 and 7: skill 6 gives 201 minimum and 161 + 300 + 60 +
    /// 30 = 551 maximum for 850.
    /// </summary>
    public fightspellClass specify_fightspell_from_spiritarrows_skill(int targetplayerid, int skilllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Spirit Arrows";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 43;
        spellresult.caster_id = targetplayerid;
        spellresult.timeleft = 550 + 50 * skilllevel;

        spellresult.drainboost_min = 81 + skilllevel * 20;
        spellresult.drainboost_max = 161 + skilllevel * 50;
        if (skilllevel > 3) { spellresult.drainboost_max = spellresult.drainboost_max + (((skilllevel - 2) * 15)); }
        if (skilllevel > 5) { spellresult.drainboost_max = spellresult.drainboost_max + (((skilllevel - 4) * 15)); }
        if (skilllevel > 7) { spellresult.drainboost_max = spellresult.drainboost_max + (((skilllevel - 6) * 15)); }
        return spellresult;
    }

    /// <summary>
    /// Fire rises in steps above skills 3, 5 and 7: skill 6 gives 45 minimum and 31 + 54 + 20 + 16
    /// = 121 maximum for 580.
    /// </summary>
    public fightspellClass specify_fightspell_from_flamearrows_skill(int targetplayerid, int skilllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Flame Arrows";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 41;
        spellresult.caster_id = targetplayerid;
        spellresult.timeleft = 400 + 30 * skilllevel;
        spellresult.fire_boost_min = 21 + skilllevel * 4;
        spellresult.fire_boost_max = 31 + skilllevel * 9;
        if (skilllevel > 3) { spellresult.fire_boost_max = spellresult.fire_boost_max + (((skilllevel - 2) * 5)); }
        if (skilllevel > 5) { spellresult.fire_boost_max = spellresult.fire_boost_max + (((skilllevel - 4) * 8)); }
        if (skilllevel > 7) { spellresult.fire_boost_max = spellresult.fire_boost_max + (((skilllevel - 6) * 15)); }
        return spellresult;
    }

    /// <summary>
    /// Resistances below zero are floored at zero, so low levels only get the positive ones: skill
    /// 4 gives cold 5, drain 20, stone 10, critical 70, sleep 50 and armor 66, with accuracy −36,
    /// evasion 60 and speed −46 for 320.
    /// </summary>
    public fightspellClass specify_fightspell_from_tankstance_skill(int targetplayerid, int skilllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Tank stance";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 33;
        spellresult.caster_id = targetplayerid;
        spellresult.timeleft = 300 + 5 * skilllevel;
        spellresult.accuracyimpact_absolute = -40 + skilllevel;
        spellresult.evadeimpact_absolute = 50 + (int)((float)skilllevel * 2.5f);
        spellresult.speedimpact_absolute = -50 + skilllevel;
        spellresult.resfireimpact_percentage = Mathf.Max(0, -20 + skilllevel * 5);
        spellresult.rescoldimpact_percentage = Mathf.Max(0, -15 + skilllevel * 5);
        spellresult.reselecimpact_percentage = Mathf.Max(0, -25 + skilllevel * 5);
        spellresult.respoisonimpact_percentage = Mathf.Max(0, -30 + skilllevel * 5);
        spellresult.resmagicimpact_percentage = Mathf.Max(0, -20 + skilllevel * 5);
        spellresult.resdrainimpact_percentage = Mathf.Max(0, skilllevel * 5);
        spellresult.resstoneimpact_percentage = Mathf.Max(0, -30 + skilllevel * 10);
        spellresult.rescritimpact_percentage = Mathf.Max(0, 50 + skilllevel * 5);
        spellresult.ressleepimpact_percentage = Mathf.Max(0, 30 + skilllevel * 5);
        spellresult.physarmorboost_absolute = Mathf.Max(0, 50 + skilllevel * 4);
        return spellresult;
    }

    /// <summary>
    /// Armor boost whose duration halves if the target already holds spell 7: level 3 at difficulty
    /// 2 gives 455, or 227 on a repeat, with +65 armor.
    /// </summary>
    public fightspellClass specify_fightspell_from_ACboost_spell(int castingplayer, int targetplayerid, int spelllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Armor Boost";
        spellresult.caster_id = castingplayer;
        spellresult.origin_ID = 7;
        int repeatbreaker = 1;
        if (!f_scene.calculator.fscalculator.no_fightspell_with_this_spellid_already(targetplayerid, spellresult.origin_ID))
        {
            repeatbreaker = 2;
        }
        spellresult.timeleft = (350 + 35 * spelllevel) / repeatbreaker;
        spellresult.origin_spellskill = "spell";
        int armor_val_obtained = (35 + spelllevel * (12 - f_scene.calculator.difficulty));
        spellresult.physarmorboost_absolute = armor_val_obtained;
        return spellresult;
    }

    /// <summary>
    /// Paralysis resistance 40 − 3·difficulty + 4·level: level 3 at difficulty 2 gives 46 for 786.
    /// </summary>
    public fightspellClass specify_fightspell_from_holyward_skill(int castingplayer, int targetplayerid, int skilllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Holy Ward";
        spellresult.origin_ID = 52;
        spellresult.caster_id = castingplayer;
        spellresult.timeleft = 540 + 82 * skilllevel;
        spellresult.origin_spellskill = "skill";
        int paralossaver_val = 40 - (f_scene.calculator.difficulty * 3) + (skilllevel * 4);
        spellresult.resparalimpact_percentage = paralossaver_val;
        return spellresult;
    }

    /// <summary>
    /// Ten resistances at 40 − 2·difficulty and armor 100 − 4·difficulty: difficulty 2 gives 36
    /// each, +92 armor, for 1100.
    /// </summary>
    public fightspellClass specify_fightspell_from_holybuff()
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "players";
        spellresult.targetID = 0;
        spellresult.displayname = "Resist all, armor boost";
        spellresult.origin_ID = 17;
        spellresult.caster_id = 0;
        spellresult.timeleft = 1200 - (f_scene.calculator.difficulty * 50);
        spellresult.origin_spellskill = "skill";
        int reducer_val = 40 - (f_scene.calculator.difficulty * 2);
        spellresult.resdrainimpact_percentage = reducer_val;
        spellresult.rescoldimpact_percentage = reducer_val;
        spellresult.rescritimpact_percentage = reducer_val;
        spellresult.reselecimpact_percentage = reducer_val;
        spellresult.resfireimpact_percentage = reducer_val;
        spellresult.resmagicimpact_percentage = reducer_val;
        spellresult.resparalimpact_percentage = reducer_val;
        spellresult.respoisonimpact_percentage = reducer_val;
        spellresult.ressleepimpact_percentage = reducer_val;
        spellresult.resstoneimpact_percentage = reducer_val;
        spellresult.physarmorboost_absolute = 100 - (f_scene.calculator.difficulty * 4);
        return spellresult;
    }

    /// <summary>
    /// Single-target resistance 40 − 3·difficulty + 4·level; the party version keeps three fifths:
    /// level 3 at difficulty 2 gives 46, or 27 for the party.
    /// </summary>
    public fightspellClass specify_fightspell_from_resevil_spell(int castingplayer, int targetplayerid, int spelllevel, bool whole_party)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        if (whole_party) { spellresult.targetgroup = "players"; }
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Resist Evil";
        spellresult.origin_ID = 1;
        spellresult.caster_id = castingplayer;
        spellresult.timeleft = 450 + 72 * spelllevel;
        spellresult.origin_spellskill = "spell";
        int reducer_val = 40 - (f_scene.calculator.difficulty * 3) + (spelllevel * 4);
        if (whole_party) { reducer_val = (reducer_val * 3) / 5; }
        spellresult.resdrainimpact_percentage = reducer_val;
        return spellresult;
    }

    public fightspellClass specify_fightspell_from_resfire_spell(int castingplayer, int targetplayerid, int spelllevel, bool whole_party)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        if (whole_party) { spellresult.targetgroup = "players"; }
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Resist Fire";
        spellresult.caster_id = castingplayer;
        spellresult.origin_ID = 2;
        spellresult.timeleft = 450 + 72 * spelllevel;
        spellresult.origin_spellskill = "spell";
        int reducer_val = 40 - (f_scene.calculator.difficulty * 3) + (spelllevel * 4);
        if (whole_party) { reducer_val = (reducer_val * 3) / 5; }
        spellresult.resfireimpact_percentage = reducer_val;
        return spellresult;
    }

    public fightspellClass specify_fightspell_from_rescold_spell(int castingplayer, int targetplayerid, int spelllevel, bool whole_party)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        if (whole_party) { spellresult.targetgroup = "players"; }
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Resist Cold";
        spellresult.caster_id = castingplayer;
        spellresult.origin_ID = 3;
        spellresult.timeleft = 450 + 72 * spelllevel;
        spellresult.origin_spellskill = "spell";
        int reducer_val = 40 - (f_scene.calculator.difficulty * 3) + (spelllevel * 4);
        if (whole_party) { reducer_val = (reducer_val * 3) / 5; }
        spellresult.rescoldimpact_percentage = reducer_val;
        return spellresult;
    }

    /// <summary>
    /// The party version of poison resistance keeps four sevenths instead: 46 becomes 26.
    /// </summary>
    public fightspellClass specify_fightspell_from_respoison_spell(int castingplayer, int targetplayerid, int spelllevel, bool whole_party)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        if (whole_party) { spellresult.targetgroup = "players"; }
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Resist Poison";
        spellresult.caster_id = castingplayer;
        spellresult.origin_ID = 4;
        spellresult.timeleft = 450 + 72 * spelllevel;
        spellresult.origin_spellskill = "spell";
        int reducer_val = 40 - (f_scene.calculator.difficulty * 3) + (spelllevel * 4);
        if (whole_party) { reducer_val = (reducer_val * 4) / 7; }
        spellresult.respoisonimpact_percentage = reducer_val;
        return spellresult;
    }

    /// <summary>
    /// Magic resistance also uses four sevenths for the party.
    /// </summary>
    public fightspellClass specify_fightspell_from_resmagic_spell(int castingplayer, int targetplayerid, int spelllevel, bool whole_party)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        if (whole_party) { spellresult.targetgroup = "players"; }
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Resist Magic";
        spellresult.caster_id = castingplayer;
        spellresult.origin_ID = 5;
        spellresult.timeleft = 450 + 72 * spelllevel;
        spellresult.origin_spellskill = "spell";
        int reducer_val = 40 - (f_scene.calculator.difficulty * 3) + (spelllevel * 4);
        if (whole_party) { reducer_val = (reducer_val * 4) / 7; }
        spellresult.resmagicimpact_percentage = reducer_val;
        return spellresult;
    }

    public fightspellClass specify_fightspell_from_reselec_spell(int castingplayer, int targetplayerid, int spelllevel, bool whole_party)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        if (whole_party) { spellresult.targetgroup = "players"; }
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Resist Lightning";
        spellresult.caster_id = castingplayer;
        spellresult.origin_ID = 6;
        spellresult.timeleft = 450 + 72 * spelllevel;
        spellresult.origin_spellskill = "spell";
        int reducer_val = 40 - (f_scene.calculator.difficulty * 3) + (spelllevel * 4);
        if (whole_party) { reducer_val = (reducer_val * 3) / 5; }
        spellresult.reselecimpact_percentage = reducer_val;
        return spellresult;
    }

    /// <summary>
    /// Packs the already computed duration and penalties into a curse on one monster.
    /// </summary>
    public fightspellClass specify_fightspell_from_curseofthehunter_skill_for_player(int targetmonster, int timeduration, int rescritmalus, int evademalus)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "monster";
        spellresult.targetID = targetmonster;
        spellresult.displayname = "Curse Of The Hunter";
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 50;
        spellresult.timeleft = timeduration;
        spellresult.rescritimpact_percentage = rescritmalus;
        spellresult.evadeimpact_absolute = evademalus;
        return spellresult;
    }

    /// <summary>
    /// Marks the caster busy for the hypnosis duration; it carries no stat changes.
    /// </summary>
    public fightspellClass specify_fightspell_from_hypnosis_skill_for_player(int targetplayerid, int timeduration)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Hypnotising (busy)";
        spellresult.timeleft = timeduration;
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 97;
        spellresult.caster_id = targetplayerid;
        return spellresult;
    }

    /// <summary>
    /// Marks the hypnotised monster, recording the player as caster.
    /// </summary>
    public fightspellClass specify_fightspell_from_hypnosis_skill_for_target(int targetplayerid, int targetmonster, int timeduration)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "monster";
        spellresult.targetID = targetmonster;
        spellresult.displayname = "Hypnotised (stunned)";
        spellresult.timeleft = timeduration;
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 97;
        spellresult.caster_id = targetplayerid;
        return spellresult;
    }

    /// <summary>
    /// Marks the gripping player busy for the grip duration.
    /// </summary>
    public fightspellClass specify_fightspell_from_knightsgrip_skill_for_player(int targetplayerid, int timeduration)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Knight's Grip (busy)";
        spellresult.timeleft = timeduration;
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 48;
        spellresult.caster_id = targetplayerid;
        return spellresult;
    }

    /// <summary>
    /// Marks the gripped monster with the same display name as the player's entry.
    /// </summary>
    public fightspellClass specify_fightspell_from_knightsgrip_skill_for_target(int targetplayerid, int targetmonster, int timeduration)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "monster";
        spellresult.targetID = targetmonster;
        spellresult.displayname = "Knight's Grip (busy)";
        spellresult.timeleft = timeduration;
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 48;
        spellresult.caster_id = targetplayerid;
        return spellresult;
    }

    /// <summary>
    /// Duration 200 + (7 − difficulty / 3) × skill: skill 4 at difficulty 3 gives 224; resistances
    /// below zero are floored at zero.
    /// </summary>
    public fightspellClass specify_fightspell_from_hardenup_skill(int targetplayerid, int skilllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Hardness";
        spellresult.timeleft = (200) + (7 - (f_scene.calculator.difficulty / 3)) * skilllevel;
        spellresult.origin_spellskill = "skill";
        spellresult.origin_ID = 20;
        spellresult.caster_id = targetplayerid;
        spellresult.resfireimpact_percentage = Mathf.Max(0, -20 + skilllevel * 5);
        spellresult.rescoldimpact_percentage = Mathf.Max(0, -15 + skilllevel * 5);
        spellresult.reselecimpact_percentage = Mathf.Max(0, -25 + skilllevel * 5);
        spellresult.respoisonimpact_percentage = Mathf.Max(0, -30 + skilllevel * 5);
        spellresult.resmagicimpact_percentage = Mathf.Max(0, -20 + skilllevel * 5);
        spellresult.resdrainimpact_percentage = Mathf.Max(0, skilllevel * 5);
        spellresult.resstoneimpact_percentage = Mathf.Max(0, -30 + skilllevel * 10);
        spellresult.rescritimpact_percentage = Mathf.Max(0, skilllevel * 7);
        spellresult.ressleepimpact_percentage = Mathf.Max(0, 30 + skilllevel * 5);
        spellresult.physarmorboost_absolute = Mathf.Max(0, 10 + skilllevel * 5);
        return spellresult;
    }

    /// <summary>
    /// Dizziness eases with level: level 3 gives 430 time, accuracy −37, evasion −94, speed −33 and
    /// sleep −24.
    /// </summary>
    public fightspellClass specify_fightspell_from_healaura_dizziness(int castingplayer, int targetplayerid, int spelllevel)
    {
        fightspellClass spellresult = new fightspellClass("dummy", -1, "blank", -1, -1);
        spellresult.targetgroup = "player";
        spellresult.targetID = targetplayerid;
        spellresult.displayname = "Dizzy";
        spellresult.origin_spellskill = "spell";
        spellresult.origin_ID = 47;
        spellresult.caster_id = castingplayer;
        spellresult.timeleft = 490 - 20 * spelllevel;
        spellresult.accuracyimpact_absolute = -40 + spelllevel;
        spellresult.evadeimpact_absolute = -100 + 2 * spelllevel;
        spellresult.speedimpact_absolute = -39 + 2 * spelllevel;
        spellresult.ressleepimpact_percentage = -30 + 2 * spelllevel;
        return spellresult;
    }

    /// <summary>
    /// Frostball damage and freeze for one monster, scaled by skill-29 proficiency and overclock;
    /// messages are suppressed because area spells call it once per monster.
    /// </summary>
    public damageparametersClass specify_damageparameters_for_frostball(int spelllevel, int pl, int mid)
    {
        int mindam = 18 + ((4 - (f_scene.calculator.difficulty / 4)) * spelllevel);
        int maxdam = 20 + ((7 - (f_scene.calculator.difficulty / 4)) * spelllevel);
        // Freeze is 10 to 14 plus 2·level to 4·level − 1, plus the steps below: level 4 gives 21
        // to 32 before boosts.
        int freezeval = UnityEngine.Random.Range(10, 15) + UnityEngine.Random.Range(spelllevel * 2, spelllevel * 4);
        // Above levels 3 and 6 both ends gain (level − 3)(level − 2): level 4 at difficulty 0 goes
        // from 34–48 to 36–50.
        if (spelllevel > 3) { mindam += (spelllevel - 3) * (spelllevel - 2); maxdam += (spelllevel - 3) * (spelllevel - 2); freezeval += 3 * (spelllevel - 3); }
        if (spelllevel > 6) { mindam += (spelllevel - 3) * (spelllevel - 2); maxdam += (spelllevel - 3) * (spelllevel - 2); freezeval += 4 * (spelllevel - 6); }
        int magicboost = players[pl].what_is_skill_prof(29, true);//magickin skill
        int overclockboost = f_scene.calculator.fscalculator.active_overclock_level(pl);
        // The overclock bonus stacks on the proficiency percentage, and the total multiplies
        // damage and freeze alike.
        if (overclockboost > 0) { magicboost += (180 - (f_scene.calculator.difficulty * 5) + (overclockboost * (30 - f_scene.calculator.difficulty))); }
        mindam = (mindam * (100 + magicboost)) / 100;
        maxdam = (maxdam * (100 + magicboost)) / 100;
        freezeval = (freezeval * (100 + magicboost)) / 100;
        damageparametersClass results = new damageparametersClass();
        results.sound_wanted_for_elemental_hit = false;
        results.particles_wanted_for_elemental_hit = false;
        results.target_id = mid;
        results.actor_id = pl;
        results.verb_for_fightmessage = string.Empty;//preempted later for spells, so don't add anything
        results.dam_cold_min = mindam;
        results.dam_cold_max = maxdam;
        results.cold_freeze = freezeval;//freeze chance
        results.suppress_all_messages = true;
        results.no_gradual_linefosight = true;
        return results;
    }

    /// <summary>
    /// Cryo charge damage and freeze: level 4 at difficulty 2 gives 170 to 306 before boosts, with
    /// its own attack message.
    /// </summary>
    public damageparametersClass specify_damageparameters_for_cryocharge(int spelllevel, int pl, int mid)
    {
        int mindam = 118 + ((14 - (f_scene.calculator.difficulty / 2)) * spelllevel);
        int maxdam = 220 + ((21 - (f_scene.calculator.difficulty / 2)) * spelllevel);
        int freezeval = UnityEngine.Random.Range(30, 38) + UnityEngine.Random.Range(spelllevel, spelllevel * 3);
        if (spelllevel > 3) { maxdam += 3 * ((spelllevel - 3) * (spelllevel - 2)); freezeval += 3 * (spelllevel - 3); }
        if (spelllevel > 6) { maxdam += 2 * ((spelllevel - 3) * (spelllevel - 2)); freezeval += 4 * (spelllevel - 6); }
        int magicboost = players[pl].what_is_skill_prof(29, true);//magickin skill
        int overclockboost = f_scene.calculator.fscalculator.active_overclock_level(pl);
        if (overclockboost > 0) { magicboost += (180 - (f_scene.calculator.difficulty * 5) + (overclockboost * (30 - f_scene.calculator.difficulty))); }
        mindam = (mindam * (100 + magicboost)) / 100;
        maxdam = (maxdam * (100 + magicboost)) / 100;
        // Freeze gets only half the boost: a total boost of 40 multiplies freeze by 1.2.
        freezeval = (freezeval * (100 + magicboost / 2)) / 100;
        damageparametersClass results = new damageparametersClass();
        results.sound_wanted_for_elemental_hit = false;
        results.particles_wanted_for_elemental_hit = false;
        results.target_id = mid;
        results.actor_id = pl;
        results.verb_for_fightmessage = "creates a strong cryo charge and directs it at";
        results.dam_cold_min = mindam;
        results.dam_cold_max = maxdam;
        results.cold_freeze = freezeval;//freeze chance
        results.no_gradual_linefosight = true;
        return results;
    }

    /// <summary>
    /// Level 4 at difficulty 2: minimum 454 + 24 = 478 and maximum (int)(1.4 × 478) = 669 before
    /// boosts.
    /// </summary>
    public damageparametersClass specify_damageparameters_for_hellplasma(int spelllevel, int pl, int mid)
    {
        int mindam = 318 + ((40 - (f_scene.calculator.difficulty * 3)) * spelllevel);
        if (spelllevel > 3) { mindam += (6 * ((spelllevel - 2) * (spelllevel - 2))); }
        if (spelllevel > 6) { mindam += (3 * ((spelllevel - 2) * (spelllevel - 2))); }
        int maxdam = (int)(1.4f * mindam);
        int magicboost = players[pl].what_is_skill_prof(29, true);//magickin skill
        int overclockboost = f_scene.calculator.fscalculator.active_overclock_level(pl);
        if (overclockboost > 0) { magicboost += (180 - (f_scene.calculator.difficulty * 5) + (overclockboost * (30 - f_scene.calculator.difficulty))); }
        mindam = (mindam * (100 + magicboost)) / 100;
        maxdam = (maxdam * (100 + magicboost)) / 100;
        damageparametersClass results = new damageparametersClass();
        results.sound_wanted_for_elemental_hit = false;
        results.particles_wanted_for_elemental_hit = false;
        results.target_id = mid;
        results.actor_id = pl;
        results.verb_for_fightmessage = "creates an enormous plasma charge and fires it at";
        results.dam_fire_min = mindam;
        results.dam_fire_max = maxdam;
        results.no_gradual_linefosight = true;
        return results;
    }

    /// <summary>
    /// Level 4 at difficulty 2 gives 42 to 64 fire before boosts; messages are suppressed for
    /// per-tile use.
    /// </summary>
    public damageparametersClass specify_damageparameters_for_fireball(int spelllevel, int pl, int mid)
    {
        int mindam = 18 + ((5 - (f_scene.calculator.difficulty / 4)) * spelllevel);
        int maxdam = 20 + ((11 - (f_scene.calculator.difficulty / 2)) * spelllevel);
        if (spelllevel > 3) { mindam += ((spelllevel - 2) * (spelllevel - 2)); maxdam += ((spelllevel - 2) * (spelllevel - 2)); }
        if (spelllevel > 6) { mindam += ((spelllevel - 2) * (spelllevel - 2)); maxdam += ((spelllevel - 2) * (spelllevel - 2)); }
        int magicboost = players[pl].what_is_skill_prof(29, true);//magickin skill
        int overclockboost = f_scene.calculator.fscalculator.active_overclock_level(pl);
        if (overclockboost > 0) { magicboost += (180 - (f_scene.calculator.difficulty * 5) + (overclockboost * (30 - f_scene.calculator.difficulty))); }
        mindam = (mindam * (100 + magicboost)) / 100;
        maxdam = (maxdam * (100 + magicboost)) / 100;
        damageparametersClass results = new damageparametersClass();
        results.sound_wanted_for_elemental_hit = false;
        results.particles_wanted_for_elemental_hit = false;
        results.target_id = mid;
        results.actor_id = pl;
        results.verb_for_fightmessage = string.Empty;//preempted later for spells, so don't add anything
        results.dam_fire_min = mindam;
        results.dam_fire_max = maxdam;
        results.suppress_all_messages = true;
        results.no_gradual_linefosight = true;
        return results;
    }

    /// <summary>
    /// Level 4 at difficulty 2 gives 178 to 320 drain before boosts.
    /// </summary>
    public damageparametersClass specify_damageparameters_for_witherray(int spelllevel, int pl, int mid)
    {
        int mindam = 118 + ((15 - (f_scene.calculator.difficulty / 2)) * spelllevel);
        int maxdam = 220 + ((25 - (f_scene.calculator.difficulty)) * spelllevel);
        if (spelllevel > 3) { mindam += ((spelllevel - 2) * (spelllevel - 2)); maxdam += ((spelllevel - 2) * spelllevel); }
        if (spelllevel > 6) { mindam += ((spelllevel - 2) * (spelllevel - 2)); maxdam += ((spelllevel - 2) * spelllevel); }
        int magicboost = players[pl].what_is_skill_prof(29, true);//magickin skill
        int overclockboost = f_scene.calculator.fscalculator.active_overclock_level(pl);
        if (overclockboost > 0) { magicboost += (180 - (f_scene.calculator.difficulty * 5) + (overclockboost * (30 - f_scene.calculator.difficulty))); }
        mindam = (mindam * (100 + magicboost)) / 100;
        maxdam = (maxdam * (100 + magicboost)) / 100;
        damageparametersClass results = new damageparametersClass();
        results.sound_wanted_for_elemental_hit = false;
        results.particles_wanted_for_elemental_hit = false;
        results.target_id = mid;
        results.actor_id = pl;
        results.verb_for_fightmessage = "forms a mass of necrotic energy and fires it at";
        results.dam_drain_min = mindam;
        results.dam_drain_max = maxdam;
        return results;
    }

    /// <summary>
    /// Three physical types each deal damagepart to twice that, with no proficiency boost: level 3
    /// at difficulty 2 gives 104 to 208 each, and undead boost 130.
    /// </summary>
    public damageparametersClass specify_damageparameters_for_exorcise(int spelllevel, int pl, int mid)
    {
        int damagepart = 50 + (20 - (f_scene.calculator.difficulty)) * spelllevel;
        damageparametersClass results = new damageparametersClass();
        results.target_id = mid;
        results.actor_id = pl;
        results.verb_for_fightmessage = "conducts an exorcism on";
        results.dam_bludg_min = damagepart;
        results.dam_bludg_max = 2 * damagepart;
        results.dam_slice_min = damagepart;
        results.dam_slice_max = 2 * damagepart;
        results.dam_pierce_min = damagepart;
        results.dam_pierce_max = 2 * damagepart;
        results.undead_boost = 100 + spelllevel * (12 - f_scene.calculator.difficulty);
        results.particles_wanted_for_elemental_hit = false;
        results.just_short_dam_message = false;
        results.no_gradual_linefosight = true;
        return results;
    }

    /// <summary>
    /// No proficiency or overclock boost: level 3 at difficulty 0 gives 23 to 37 poison.
    /// </summary>
    public damageparametersClass specify_damageparameters_for_methane(int level, int pl, int mid)
    {
        int mindam = 8 + ((5 - (f_scene.calculator.difficulty / 4)) * level);
        int maxdam = 13 + ((8 - (f_scene.calculator.difficulty / 4)) * level);
        damageparametersClass results = new damageparametersClass();
        results.target_id = mid;
        results.actor_id = pl;
        results.verb_for_fightmessage = string.Empty;
        results.suppress_all_messages = true;
        results.dam_poison_min = mindam;
        results.dam_poison_max = maxdam;
        results.particles_wanted_for_elemental_hit = false;
        results.just_short_dam_message = false;
        results.no_gradual_linefosight = true;
        return results;
    }

    /// <summary>
    /// Level 3 at difficulty 0 gives 17 to 25 poison before boosts.
    /// </summary>
    public damageparametersClass specify_damageparameters_for_poisondart(int spelllevel, int pl, int mid)
    {
        int mindam = 8 + ((3 - (f_scene.calculator.difficulty / 4)) * spelllevel);
        int maxdam = 13 + ((4 - (f_scene.calculator.difficulty / 4)) * spelllevel);
        int magicboost = players[pl].what_is_skill_prof(29, true);//magickin skill
        int overclockboost = f_scene.calculator.fscalculator.active_overclock_level(pl);
        if (overclockboost > 0) { magicboost += (180 - (f_scene.calculator.difficulty * 5) + (overclockboost * (30 - f_scene.calculator.difficulty))); }
        mindam = (mindam * (100 + magicboost)) / 100;
        maxdam = (maxdam * (100 + magicboost)) / 100;
        damageparametersClass results = new damageparametersClass();
        results.target_id = mid;
        results.actor_id = pl;
        results.verb_for_fightmessage = "conjures a poison dart and hurls it at";
        results.dam_poison_min = mindam;
        results.dam_poison_max = maxdam;
        results.particles_wanted_for_elemental_hit = true;
        results.just_short_dam_message = false;
        results.no_gradual_linefosight = true;
        return results;
    }

    /// <summary>
    /// Level 4 at difficulty 3 gives 42 + 6 = 48 to 68 + 6 = 74 fire before boosts.
    /// </summary>
    public damageparametersClass specify_damageparameters_for_hotspot(int spelllevel, int pl, int mid)
    {
        int mindam = 18 + ((7 - (f_scene.calculator.difficulty / 3)) * spelllevel);
        int maxdam = 28 + ((11 - (f_scene.calculator.difficulty / 3)) * spelllevel);
        if (spelllevel > 3) { mindam += ((spelllevel - 2) * (spelllevel - (f_scene.calculator.difficulty / 3))); maxdam += ((spelllevel - 2) * (spelllevel - (f_scene.calculator.difficulty / 3))); }
        if (spelllevel > 6) { mindam += ((spelllevel - 2) * (spelllevel - (f_scene.calculator.difficulty / 3))); maxdam += ((spelllevel - 2) * (spelllevel - (f_scene.calculator.difficulty / 3))); }
        int magicboost = players[pl].what_is_skill_prof(29, true);//magickin skill
        int overclockboost = f_scene.calculator.fscalculator.active_overclock_level(pl);
        if (overclockboost > 0) { magicboost += (180 - (f_scene.calculator.difficulty * 5) + (overclockboost * (30 - f_scene.calculator.difficulty))); }
        mindam = (mindam * (100 + magicboost)) / 100;
        maxdam = (maxdam * (100 + magicboost)) / 100;
        damageparametersClass results = new damageparametersClass();
        results.target_id = mid;
        results.actor_id = pl;
        results.verb_for_fightmessage = "lets fire erupt around";
        results.dam_fire_min = mindam;
        results.dam_fire_max = maxdam;
        results.particles_wanted_for_elemental_hit = true;
        results.just_short_dam_message = false;
        results.no_gradual_linefosight = true;
        return results;
    }

    /// <summary>
    /// Level 3 at difficulty 2 gives 140 to 90 + 1200 / 10 = 210, stun chance 60 and strength 75;
    /// above level 7 both ends rise by 15 per level over 4.
    /// </summary>
    public damageparametersClass specify_damageparameters_for_thunderclap(int skilllevel, int pl, int mid)
    {
        int mindam = 80 + 20 * skilllevel;
        int maxdam = 90 + 40 * skilllevel * 10 / (f_scene.calculator.difficulty + 8);
        int stunchance = 45 + skilllevel * 5;
        int stunstrength = 45 + skilllevel * 10;
        if (skilllevel > 7) { maxdam += ((skilllevel - 4) * 15); mindam += ((skilllevel - 4) * 15); }
        damageparametersClass results = new damageparametersClass();
        results.target_id = mid;
        results.actor_id = pl;
        results.verb_for_fightmessage = string.Empty;//preempted later for skills, so don't add anything
        results.dam_bludg_min = mindam;
        results.dam_bludg_max = maxdam;
        results.stun_chance = stunchance;
        results.stun_strength = stunstrength;
        results.particles_wanted_for_elemental_hit = false;
        results.suppress_all_messages = true;
        results.just_short_dam_message = false;
        results.no_gradual_linefosight = true;
        return results;
    }

    /// <summary>
    /// Stun strength is the pusher's real strength: level 3 at difficulty 2 gives 60 to 96
    /// bludgeoning with stun chance 60.
    /// </summary>
    public damageparametersClass specify_damageparameters_for_repulsion(int skilllevel, int pl, int mid)
    {
        int mindam = 30 + 10 * skilllevel;
        int maxdam = 60 + 12 * skilllevel * 10 / (f_scene.calculator.difficulty + 8);
        int stunchance = 45 + skilllevel * 5;
        int stunstrength = players[pl].plrealSTR;
        if (skilllevel > 4) { maxdam += ((skilllevel - 4) * 15); mindam += ((skilllevel - 4) * 15); }
        damageparametersClass results = new damageparametersClass();
        results.target_id = mid;
        results.actor_id = pl;
        results.verb_for_fightmessage = string.Empty;//preempted later for skills, so don't add anything
        results.dam_bludg_min = mindam;
        results.dam_bludg_max = maxdam;
        results.stun_chance = stunchance;
        results.stun_strength = stunstrength;
        results.particles_wanted_for_elemental_hit = false;
        results.suppress_all_messages = true;
        results.just_short_dam_message = false;
        results.no_gradual_linefosight = true;
        return results;
    }

    /// <summary>
    /// Level 3 at difficulty 2 without overclock: stun chance 47 to 102, strength 24 to 37, damage
    /// 60 to 125. Proficiency raises damage and stun strength, not stun chance.
    /// </summary>
    public damageparametersClass specify_damageparameters_for_tremor(int spelllevel, int pl, int mid)
    {
        int parthitspot = 70 + 3 * spelllevel;
        int partpoweri = 26 + 3 * spelllevel;
        int overclockboost = f_scene.calculator.fscalculator.active_overclock_level(pl);
        if (overclockboost > 0) { parthitspot = parthitspot + 15 + (overclockboost * Mathf.Max(4, 10 - f_scene.calculator.difficulty)); partpoweri = partpoweri + 12 + (overclockboost * Mathf.Max(4, 10 - f_scene.calculator.difficulty)); }
        int stunchance = UnityEngine.Random.Range(60, 135 - 2 * f_scene.calculator.difficulty) * parthitspot / 100;
        int stunstrength = UnityEngine.Random.Range(70, 110 - f_scene.calculator.difficulty) * partpoweri / 100;
        int mindam = 30 + 10 * spelllevel;
        int maxdam = 80 + 15 * spelllevel * 10 / (f_scene.calculator.difficulty + 8);
        if (spelllevel > 3) { maxdam += ((spelllevel - 3) * 25); mindam += ((spelllevel - 3) * 15); }
        int magicboost = players[pl].what_is_skill_prof(29, true);//magickin skill
        if (overclockboost > 0) { magicboost += (180 - (f_scene.calculator.difficulty * 5) + (overclockboost * (30 - f_scene.calculator.difficulty))); }
        mindam = (mindam * (100 + magicboost)) / 100;
        maxdam = (maxdam * (100 + magicboost)) / 100;
        stunstrength = (stunstrength * (100 + magicboost)) / 100;

        damageparametersClass results = new damageparametersClass();
        results.target_id = mid;
        results.actor_id = pl;
        results.verb_for_fightmessage = string.Empty;
        results.suppress_all_messages = true;
        results.dam_bludg_min = mindam;
        results.dam_bludg_max = maxdam;
        results.stun_chance = stunchance;
        results.stun_strength = stunstrength;
        results.particles_wanted_for_elemental_hit = false;
        results.just_short_dam_message = false;
        results.no_gradual_linefosight = true;
        results.exempt_from_undead_boosts = true;//because of earthquake effects
        results.exempt_from_fightspell_boosts = true;
        return results;
    }

    /// <summary>
    /// Level 2 at difficulty 2 gives 320 to 850, stun chance 55 and strength 28 to 31; an overclock
    /// also raises the chance.
    /// </summary>
    public damageparametersClass specify_damageparameters_for_meteor(int spelllevel, int pl, int mid)
    {
        int mindam = 300 + 10 * spelllevel;
        int maxdam = 600 + 125 * spelllevel * 10 / (f_scene.calculator.difficulty + 8);
        int chanceval = 45 + spelllevel * 5;
        int damval = 24 + spelllevel * 2 + UnityEngine.Random.Range(0, spelllevel * 2);
        if (spelllevel > 4) { maxdam += ((spelllevel - 4) * 25); mindam += ((spelllevel - 4) * 25); }

        int magicboost = players[pl].what_is_skill_prof(29, true);//magickin skill
        int overclockboost = f_scene.calculator.fscalculator.active_overclock_level(pl);
        if (overclockboost > 0) { magicboost += (180 - (f_scene.calculator.difficulty * 5) + (overclockboost * (30 - f_scene.calculator.difficulty))); chanceval += (10 + 5 * overclockboost); }
        mindam = (mindam * (100 + magicboost)) / 100;
        maxdam = (maxdam * (100 + magicboost)) / 100;
        damval = (damval * (100 + magicboost)) / 100;
        damageparametersClass results = new damageparametersClass();
        results.target_id = mid;
        results.actor_id = pl;
        results.verb_for_fightmessage = "guides a meteor to hit";
        results.dam_bludg_min = mindam;
        results.dam_bludg_max = maxdam;
        results.stun_chance = chanceval;
        results.stun_strength = damval;
        results.particles_wanted_for_elemental_hit = false;
        results.just_short_dam_message = false;
        results.no_gradual_linefosight = true;
        results.exempt_from_undead_boosts = true;
        results.exempt_from_fightspell_boosts = true;
        return results;
    }

    /// <summary>
    /// Level 3 at difficulty 3 gives 20 to 34 magic before boosts; its line-of-sight flag is the
    /// reverse of most builders here.
    /// </summary>
    public damageparametersClass specify_damageparameters_for_magicmissile(int spelllevel, int pl, int mid)
    {
        int mindam = 5 + (6 - (f_scene.calculator.difficulty / 3)) * spelllevel;
        int maxdam = 13 + (8 - (f_scene.calculator.difficulty / 3)) * spelllevel;
        if (spelllevel > 3) { maxdam += ((spelllevel - 3) * (10 - (f_scene.calculator.difficulty / 3))); mindam += ((spelllevel - 3) * (7 - (f_scene.calculator.difficulty / 3))); }
        int magicboost = players[pl].what_is_skill_prof(29, true);//magickin skill
        int overclockboost = f_scene.calculator.fscalculator.active_overclock_level(pl);
        if (overclockboost > 0) { magicboost += (180 - (f_scene.calculator.difficulty * 5) + (overclockboost * (30 - f_scene.calculator.difficulty))); }
        mindam = (mindam * (100 + magicboost)) / 100;
        maxdam = (maxdam * (100 + magicboost)) / 100;
        damageparametersClass results = new damageparametersClass();
        results.target_id = mid;
        results.actor_id = pl;
        results.verb_for_fightmessage = "shoots a magic missile at";
        results.dam_magic_min = mindam;
        results.dam_magic_max = maxdam;
        results.particles_wanted_for_elemental_hit = true;
        results.just_short_dam_message = false;
        results.no_gradual_linefosight = false;
        return results;
    }

    /// <summary>
    /// Carries only a paralyse chance and strength, no damage.
    /// </summary>
    public damageparametersClass specify_damageparameters_for_paralyseattempt(int parachance, int parastr, int pl, int mid)
    {
        damageparametersClass results = new damageparametersClass();
        results.target_id = mid;
        results.actor_id = pl;
        results.verb_for_fightmessage = string.Empty;
        results.suppress_all_messages = true;
        results.paralyse_chance = parachance;
        results.paralyse_strength = parastr;
        results.particles_wanted_for_elemental_hit = false;
        results.just_short_dam_message = false;
        results.no_gradual_linefosight = true;
        results.exempt_from_undead_boosts = true;
        results.exempt_from_fightspell_boosts = true;
        return results;
    }

    /// <summary>
    /// Lightning for a single strike, a ball tile or a chain bounce. Level 5 at difficulty 2 gives
    /// 61 to 119, paralyse chance 69 and strength 71 to 99 before boosts.
    /// </summary>
    public damageparametersClass specify_damageparameters_for_lightningstrike(int spelllevel, int pl, int mid, bool is_this_chain, bool is_this_ball, int chainbouncecount)
    {
        int mindam = 21 + (8 - (f_scene.calculator.difficulty / 2)) * spelllevel;
        int maxdam = 25 + (19 - f_scene.calculator.difficulty) * spelllevel;
        int chanceval = 29 + spelllevel * 8 * 10 / (f_scene.calculator.difficulty + 8);
        int damval = 40 + spelllevel * 6 + UnityEngine.Random.Range(1, spelllevel * 6);
        if (spelllevel > 4) { maxdam += ((spelllevel - 4) * (11 - f_scene.calculator.difficulty)); mindam += spelllevel; }
        if (is_this_ball) { maxdam = (maxdam * 3) / 2; }
        else if (is_this_chain)
        {
            // A chain multiplies the ceiling by 1 + max(3, level − 3) − bounce (at least 1) and
            // takes 80%: with 119, bounce 1 gives 285, bounce 2 gives 190, and bounce 3 on gives
            // 95.
            maxdam = (maxdam * Mathf.Max(1, 1 + Mathf.Max(3, spelllevel - 3) - chainbouncecount) * 80) / 100;//bouncing
            mindam = maxdam / 3;//minimal when bouncing to like 3rd or 4th target
        }
        int magicboost = players[pl].what_is_skill_prof(29, true);//magickin skill
        int overclockboost = f_scene.calculator.fscalculator.active_overclock_level(pl);
        if (overclockboost > 0) { magicboost += (180 - (f_scene.calculator.difficulty * 5) + (overclockboost * (30 - f_scene.calculator.difficulty))); }
        mindam = (mindam * (100 + magicboost)) / 100;
        maxdam = (maxdam * (100 + magicboost)) / 100;
        damval = (damval * (100 + magicboost)) / 100;
        damageparametersClass results = new damageparametersClass();
        results.target_id = mid;
        results.actor_id = pl;
        results.verb_for_fightmessage = "casts a lightning strike to hit";
        results.dam_elec_min = mindam;
        results.dam_elec_max = maxdam;
        results.paralyse_chance = chanceval;
        results.paralyse_strength = damval;
        results.particles_wanted_for_elemental_hit = true;
        results.just_short_dam_message = false;
        results.suppress_all_messages = is_this_chain || is_this_ball;//hides the message for fights originating from a chain- or ball lightning spot
        results.no_gradual_linefosight = true;
        results.exempt_from_undead_boosts = true;
        return results;
    }

    /// <summary>
    /// Level 3: the loop adds 1 to the minimum and 3 to the maximum twice, giving 7 to 18 before
    /// proficiency; overclock is not applied.
    /// </summary>
    public damageparametersClass specify_damageparameters_for_mana_funnel(int level, int pl, int mid)
    {
        int mindam = 2 + level;
        int maxdam = 3 + 3 * level;
        for (int i = 1; i < level; i++)
        {
            mindam++;
            maxdam += level;
        }
        int magicboost = players[pl].what_is_skill_prof(29, true);//magickin skill
        mindam = (mindam * (100 + magicboost)) / 100;
        maxdam = (maxdam * (100 + magicboost)) / 100;
        damageparametersClass results = new damageparametersClass();
        results.target_id = mid;
        results.actor_id = pl;
        results.verb_for_fightmessage = "funnels mana at";
        results.dam_magic_min = mindam;
        results.dam_magic_max = maxdam;
        results.particles_wanted_for_elemental_hit = false;
        results.just_short_dam_message = false;
        results.no_gradual_linefosight = true;
        return results;
    }

    /// <summary>
    /// Copies the params values into a new list, in order, so the odds rows above can be written
    /// inline.
    /// </summary>
    private List<int> create_intlist(params int[] intlist)
    {
        List<int> intListResult = new List<int>();
        foreach (int intitem in intlist)
        {
            intListResult.Add(intitem);
        }
        return intListResult;
    }

    /// <summary>
    /// Pairs consecutive values into Int2 items: (1,2,3,4,5) gives (1,2) and (3,4), and a trailing
    /// odd value is dropped.
    /// </summary>
    private List<Int2> create_Int2list(params int[] intlist)
    {
        List<Int2> intListResult = new List<Int2>();
        int lastone = 0;
        bool firstitem = true;
        foreach (int intitem in intlist)
        {

            if (firstitem)
            {
                lastone = intitem;
            }
            else
            {
                intListResult.Add(new Int2(lastone, intitem));
            }
            firstitem = !firstitem;
        }
        return intListResult;
    }
}
