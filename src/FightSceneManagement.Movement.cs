/*
 * Handles movement bookkeeping during a fight: highlighting the acting player, working out the
 * effective attack range of the chosen action, moving players, allies and monsters on the grid,
 * and finding how far a monster is from its nearest reachable target. Each move method clears the
 * unit's visuals, overwrites its coordinates, then redraws it and refreshes its conditions, in
 * that order. distancetonextplayer keeps its working coordinates in shared fields rather than
 * locals.
 */
using UnityEngine;
using UnityEngine.UI;
using SpriteTile;
using System;

public partial class FightSceneManagement : ManagersThatResizeStuff
{
    void setactinghighlight(int pl)
    {
        Tile.SetTile(new Int2(calculator.fight_playerdata[pl].posx, calculator.fight_playerdata[pl].posy), 8, 11, 189); //now, set the selected box around the player
        overlay_highlight[pl].SetActive(true);

    }

    void set_playeraction_start_details(int pl)
    {
        attackrange = players[pl].plattackrange;
        aname_for_actiondetails = players[pl].platwillaction_name;
        aindex_for_actiondetails = waction_ref.index_of_weaponaction(aname_for_actiondetails, false);
        actionrangefactor_for_actiondetails = waction_ref.weaponactions_data[aindex_for_actiondetails].range_plus;

        // Integer scaling by percent, truncated: base range 4 with range_plus 50 gives 4*150/100 =
        // 6, while base 3 gives 450/100 = 4.
        attackrange = attackrange * (100 + actionrangefactor_for_actiondetails) / 100;
        sprintfactor = 0;
    }

    public void move_ally_to(int aid, int newx, int newy)
    {
        calculator.clear_allyvisuals(aid);
        calculator.all_allies[aid].posx = newx;
        calculator.all_allies[aid].posy = newy;
        calculator.draw_ally_using_ALLALLYID(aid);
        calculator.update_allyconditions(aid);
    }

    public void move_monster_to(int mid, int newx, int newy)
    {
        calculator.clear_monstervisuals(mid);
        calculator.all_monsters[mid].posx = newx;
        calculator.all_monsters[mid].posy = newy;
        calculator.draw_monster_using_ALLMONID(mid);
        calculator.update_monsterconditions(mid);
    }

    public void move_player_to(int pl, int newx, int newy)
    {
        clear_playervisuals(pl);
        calculator.fight_playerdata[pl].posx = newx;
        calculator.fight_playerdata[pl].posy = newy;
        draw_player(pl);
        update_playerconditions(pl);
        // Only player moves refresh every monster HP bar; ally and monster moves do not.
        calculator.update_all_monsterhpbars();
    }



    /// <summary>
    /// Returns the Manhattan distance to the closest alive player (invisible ones only if
    /// see_invisible_players) or active ally, or 99 if none qualifies. Targets farther than one
    /// step count only when calc_lineofsightfactor returns below 99; at distance 0 or 1 no sight
    /// check is made. Example: monster at (3,3), player at (5,4) gives 2+1 = 3, kept only if sight
    /// is clear.
    /// </summary>
    public int distancetonextplayer(int mid, bool see_invisible_players)
    {
        int dist = 99;
        monx_dist_to_pl = calculator.all_monsters[mid].posx;
        mony_dist_to_pl = calculator.all_monsters[mid].posy;
        xb_dist_mon = 0; yb_dist_mon = 0;
        int targetdist = 0;
        int plnum;

        // Exactly six player slots are scanned.
        for (plnum = 0; plnum < 6; plnum++)
        {
            // Non-short-circuit & and | evaluate every operand; a player passes when alive and
            // either not invisible or invisible players may be seen.
            if (calculator.fight_playerdata[plnum].status.Equals("alive") & (!players[plnum].god_invisible | see_invisible_players == true))
            {
                xb_dist_mon = calculator.fight_playerdata[plnum].posx;
                yb_dist_mon = calculator.fight_playerdata[plnum].posy;
                targetdist = Mathf.Abs(monx_dist_to_pl - xb_dist_mon) + Mathf.Abs(mony_dist_to_pl - yb_dist_mon);
                if (targetdist < dist)
                {
                    if (targetdist > 1)
                    {
                        // This only logs coordinates below 1; the sight check still runs
                        // afterwards.
                        if (xb_dist_mon < 1 | monx_dist_to_pl < 1 | yb_dist_mon < 1 | mony_dist_to_pl < 1) { Debug.LogError("los calc done with monster at " + monx_dist_to_pl + "," + mony_dist_to_pl + "  and player target " + xb_dist_mon + "," + yb_dist_mon); }
                        int los_dist_to_pl = calculator.calc_lineofsightfactor(monx_dist_to_pl, mony_dist_to_pl, xb_dist_mon, yb_dist_mon, true);
                        if (los_dist_to_pl < 99) { dist = targetdist; }
                    }
                    else { dist = targetdist; }
                }
            }
        }
        //and allied npc's

        int count = calculator.active_allies_and_their_ID.Count;


        // Allies are taken from the active list, last slot first, with no alive or visibility test
        // here.
        for (int allyslot = count - 1; allyslot > -1; allyslot--)
        {
            aid_dist_to_pl = calculator.active_allies_and_their_ID[allyslot];
            xb_dist_mon = calculator.all_allies[aid_dist_to_pl].posx;
            yb_dist_mon = calculator.all_allies[aid_dist_to_pl].posy;
            targetdist = Mathf.Abs(monx_dist_to_pl - xb_dist_mon) + Mathf.Abs(mony_dist_to_pl - yb_dist_mon);
            if (targetdist < dist)
            {
                if (targetdist > 1)
                {
                    if (xb_dist_mon < 1 | monx_dist_to_pl < 1 | yb_dist_mon < 1 | mony_dist_to_pl < 1) { Debug.LogError("los calc done with monster at " + monx_dist_to_pl + "," + mony_dist_to_pl + "  and player target " + xb_dist_mon + "," + yb_dist_mon); }
                    int los_dist_to_pl = calculator.calc_lineofsightfactor(monx_dist_to_pl, mony_dist_to_pl, xb_dist_mon, yb_dist_mon, true);
                    if (los_dist_to_pl < 99) { dist = targetdist; }
                }
                else { dist = targetdist; }
            }
        }


        return dist;
    }




}
