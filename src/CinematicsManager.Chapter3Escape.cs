/*
 * Plays three scripted story cinematics: an escort out of a prison, a flight from a chaos realm,
 * and an arrival through a portal. Each method runs one step per call, chosen by movie_step. A
 * step draws, moves, hides or speaks for actors, or changes tiles, then picks a delay in seconds.
 * The shared tail stores the time the next step is due in sequencetrigger and advances movie_step.
 * A step that sets operation_repeats runs again on the next call, counting its passes in the
 * shared temp_repeater field. When movie_step matches no case, the delay stays 0 and the cinematic
 * ends through leave_cinematics.
 */
using UnityEngine;
using System.Collections.Generic;

using SpriteTile;

using Random = UnityEngine.Random;



public partial class CinematicsManager : ManagersThatResizeStuff
{
    /// <summary>
    /// Runs one step of the prison escort. Actors 0 and 1 walk up to actor 2, then the two trade
    /// lines in alternating right and left bubbles, and finally actors 2 and 0 walk off side by
    /// side. Each talk step is followed by a hide step, and the hide step's shorter delay is the
    /// pause between lines.
    /// </summary>
    void progress_chapter3prisonbreak()
    {
        //move time counter forward
        float trig_to_set  = 0f;


        // Set again on every call, so the flag stays true for as long as steps keep being
        // scheduled.
        going_through_timed_sequence = true;

        // When true, the tail schedules the next call but leaves movie_step as it is, so the same
        // case runs again.
        bool operation_repeats = false;


        switch (movie_step)
        {
            case 0:                                                             //Phase 0
                Music_mgr.play_ambience_music(20);
                //set positions of the actors
                draw_actor(0);
                draw_actor(1);
                draw_actor(2);

                trig_to_set = 1.5f;
                break;
            case 1:
                move_actor_up(0);
                trig_to_set = 0.5f;
                break;
            case 2:
                move_actor_up(0);
                move_actor_up(1);
                trig_to_set = 0.5f;
                break;
            case 3:
                move_actor_up(0);
                move_actor_up(1);
                trig_to_set = 0.5f;
                break;
            case 4:
                move_actor_left(0);
                move_actor_left(1);
                trig_to_set = 0.5f;
                break;
            case 5:
                move_actor_left(0);
                move_actor_left(1);
                trig_to_set = 0.5f;
                break;
            case 6:
                move_actor_left(0);
                move_actor_left(1);
                trig_to_set = 0.5f;
                // temp_repeater must be 1 before case 7 runs, because that case uses it both as a
                // pass counter and to choose each pass's moves.
                temp_repeater = 1;
                break;
            case 7:
                // Repeats for temp_repeater 1 to 7, seven calls. On 1, actor 0 steps down while
                // actor 1 steps left. On 2 to 6 both step down. On 7 only actor 0 steps down.
                // Actor 0 thus goes down 7 times and actor 1 goes down 5. The eighth call finds 8,
                // moves nothing and leaves operation_repeats false, so it waits 0.5s and then
                // advances.
                if (temp_repeater < 8)
                {
                    if (temp_repeater == 1) 
                    { 
                        move_actor_down(0);
                        move_actor_left(1);
                    }
                    else if (temp_repeater == 7)
                    {
                        move_actor_down(0);
                    }
                    else
                    { 
                        move_actor_down(0);
                        move_actor_down(1);
                    }
                        
                    temp_repeater += 1;
                    operation_repeats = true;
                }
                trig_to_set = 0.5f;
                break;
            case 8:
                move_actor_left(0);
                trig_to_set = 0.5f;
                break;
            case 9:
                move_actor_left(0);
                trig_to_set = 1.5f;
                break;
            case 10:
                // From here talk and hide steps alternate. The talk delay is how long the bubble
                // stays up, and the hide delay is the silence before the next speaker. The longer
                // line in case 18 gets 4.5s instead of 3.5s.
                talk_NORMAL_right(0, "Fiorylax, you need to escort me to the pit.");
                trig_to_set = 3.5f;                
                break;
            case 11:
                hide_right_talk();
                trig_to_set = 1f;
                break;
            case 12:
                talk_NORMAL_left(2, "The eyes forbid me leaving this post.");
                trig_to_set = 3.5f;
                break;
            case 13:
                hide_left_talk();
                trig_to_set = 1f;
                break;
            case 14:
                talk_NORMAL_right(0, "Some rules are older than the eyes. I shall not go alone.");
                trig_to_set = 3.5f;
                break;
            case 15:
                hide_right_talk();
                trig_to_set = 2f;
                break;
            case 16:
                talk_NORMAL_left(2, "The eyes may not approve.");
                trig_to_set = 3.5f;
                break;
            case 17:
                hide_left_talk();
                trig_to_set = 1f;
                break;
            case 18:
                talk_LOTS_right(0, "The rules don't say anything about the eyes. The rules provide the balance.");
                trig_to_set = 4.5f;
                break;
            case 19:
                hide_right_talk();
                trig_to_set = 2f;
                break;
            case 20:
                talk_NORMAL_left(2, "The souls shall not escape?");
                trig_to_set = 3.5f;
                break;
            case 21:
                hide_left_talk();
                trig_to_set = 1f;
                break;
            case 22:
                talk_NORMAL_right(0, "They have nowhere to go, they have no bodies.");
                trig_to_set = 3.5f;
                break;
            case 23:
                hide_right_talk();
                trig_to_set = 2f;
                break;
            case 24:
                talk_LOTS_left(2, "It is decided then. May the darkness bring you balance.");
                trig_to_set = 3.5f;
                break;
            case 25:
                hide_left_talk();
                trig_to_set = 0.2f;
                break;
            case 26:
                talk_NORMAL_right(0, "May the darkness bring me balance.");
                trig_to_set = 2.5f;
                break;
            case 27:
                hide_right_talk();
                trig_to_set = 0.5f;
                // Resets the counter for the walk-off loop in case 28.
                temp_repeater = 1;
                break;
            case 28:
                // Repeats for temp_repeater 1 to 17, 0.35s apart, moving actors 2 and 0 together.
                // On values 7 and 8 they step up; on all other values they step left. That gives 6
                // steps left, 2 up, then 9 left.
                if (temp_repeater < 18)
                {
                    // The single | evaluates both comparisons, but on these bools the result is
                    // the same as ||.
                    if (temp_repeater == 7 | temp_repeater == 8)
                    {
                        move_actor_up(2);
                        move_actor_up(0);
                        temp_repeater += 1;
                        trig_to_set = 0.35f;
                        operation_repeats = true;
                    }
                    else
                    {
                        move_actor_left(2);
                        move_actor_left(0);
                        temp_repeater += 1;
                        trig_to_set = 0.35f;
                        operation_repeats = true;
                    }                    
                }
                break;
            case 29:
                trig_to_set = 2.5f;
                break;
        }//end progression

        // sequencetrigger holds an absolute game time. For example, Time.time 12.0 plus a 0.5
        // delay stores 12.5 as the moment the next step is due.
        if (trig_to_set > 0f)
        {            
            //set time to trigger next phase
            sequencetrigger = Time.time + trig_to_set;
            //update movie step
            if (!operation_repeats) { movie_step += 1; }
        }
        else
        {
            // Reached when the current movie_step matches no case, or when a case leaves
            // trig_to_set at 0. The flag is cleared before leave_cinematics is called.
            going_through_timed_sequence = false;
            leave_cinematics();
        }
    }//end phase function

    /// <summary>
    /// Runs one step of the flight from the chaos realm. It builds the party portraits, then
    /// animates tiles on layer 3 and flickers them over the party's cells. Next it shows narration,
    /// takes the party's items, registers a quest and gives guidance. Finally it walks the six
    /// party actors out in single file.
    /// </summary>
    void progress_chapter3fleeingchaos()
    {
        // Because godmode is true, the test in the portrait loop simply checks whether
        // party.god_singleplayerrun is true.
        bool godmode = true;

        //move time counter forward
        float trig_to_set  = 0f;


        going_through_timed_sequence = true;

        bool operation_repeats = false;

        // Rebuilt on every call, not only in case 0. It lists six cells: indices 0 to 2 are x 101
        // to 103 on row 32, and indices 3 to 5 are the same x values on row 33. Case 12 flickers
        // these cells and case 13 clears them.
        ch_pl_pos = new List<Int2>();
        ch_pl_pos.Add(new Int2(101,32));        
        ch_pl_pos.Add(new Int2(102,32));
        ch_pl_pos.Add(new Int2(103,32));
        ch_pl_pos.Add(new Int2(101,33));
        ch_pl_pos.Add(new Int2(102,33));
        ch_pl_pos.Add(new Int2(103,33));

        switch (movie_step)
        {
            case 0:
                Music_mgr.play_ambience_music(20);
                //get party chara pic names
                for(int def = 0 ; def < 6 ; def++)
                {                    
                    // Player def is shown as actor def+2, so players 0 to 5 map to actors 2 to 7.
                    // These first two assignments are defaults; every branch below overwrites
                    // them.
                    actors[def+2].picture = new Int2(9, players[def].plclass);
                    actors[def+2].speaker_image = players[def].plclass + 7;
                    // The & is a non-short-circuit and. Only the first player (def 0) in a god
                    // single-player run gets the fixed portrait and speaker image.
                    if(party.god_singleplayerrun == godmode & def < 1)
                    {
                        actors[def+2].picture = new Int2(11, 181);
                        actors[def+2].speaker_image = 291;                        
                    }
                    else if (players[def].plpic_index > 0)
                    { 
                        // For plpic_index 1 to 5, the picture comes from sheet 9 and the speaker
                        // image steps by 22 per index. Example: plclass 2 with index 3 gives
                        // picture (9, 2+160+80 = 242) and speaker image 2+10+66 = 78.
                        if (players[def].plpic_index < 6)
                        {
                            actors[def+2].picture = new Int2(9, players[def].plclass + 160 + 40 * (players[def].plpic_index -1));
                            actors[def+2].speaker_image = players[def].plclass + 10 + 22 * players[def].plpic_index;
                        }
                        else
                        {
                            // Index 6 uses the same picture formula (plclass+360 on sheet 9). Its
                            // speaker image switches to base 148 with an offset of 0, giving
                            // plclass+148.
                            if (players[def].plpic_index == 6)
                            {
                                actors[def+2].picture = new Int2(9, players[def].plclass + 160 + 40 * (players[def].plpic_index -1));
                                actors[def+2].speaker_image = players[def].plclass + 148 + 22 * (players[def].plpic_index -6);
                            }
                            else
                            {
                                // Indices from 7 up use sheet 2. Example: plclass 1 with index 7
                                // gives picture (2, 201) and speaker image 1+148+22 = 171.
                                actors[def+2].picture = new Int2(2, players[def].plclass + 200 + 40 * (players[def].plpic_index -7));
                                actors[def+2].speaker_image = players[def].plclass + 148 + 22 * (players[def].plpic_index -6);
                            }
                        }
                    }
                    else
                    {
                        actors[def+2].picture = new Int2(9, players[def].plclass);
                        actors[def+2].speaker_image = players[def].plclass + 7;
                    }                    
                    // Concatenating with "" yields a string, and a null playername becomes "".
                    actors[def+2].speaker_name = ""+players[def].playername;
                    draw_actor(2+def);
                }

                // Actors 0 and 1 are drawn after the six party actors.
                draw_actor(0);
                draw_actor(1);

                trig_to_set = 1.5f;
                break;
            case 1:
                talk_NORMAL_left(0, "Time is of the essence.");                
                trig_to_set = 0.5f;
                // Resets the counter for the walking loop in case 2.
                temp_repeater = 1;
                break;
            case 2://Time to catch up with the actors
                // Repeats for temp_repeater 1 to 20, 0.35s apart, and each pass moves actors 2
                // through 13 one step left. The bubble from case 1 is hidden on the fourth pass,
                // so it stays up for 0.5 + 3 × 0.35 = 1.55s. The 21st call moves nothing and
                // advances.
                if (temp_repeater < 21)
                {
                    if (temp_repeater == 4)
                    { 
                        hide_left_talk();
                    }
                    for (int def = 2 ; def < 14 ; def++)
                    {
                        move_actor_left(def);
                    }
                    temp_repeater += 1;
                    operation_repeats = true;
                }
                trig_to_set = 0.35f;
                break;
            case 3:
                // This bubble is not hidden by the next step. It stays up through the tile sweep
                // until case 12 hides it.
                talk_NORMAL_left(0, "TNUGNUJNOC\nMATIV NI.");
                trig_to_set = 1.5f;
                break;
            case 4:
                // Cases 4 to 11 sweep pairs of TileInfo(9,71) tiles on layer 3 to the right, one
                // column every 0.15s. Each step sets the next column and deletes the one behind
                // it. The x 98 pair uses rows 31 and 32, while all other columns use rows 32 and
                // 33. New pulses start at x 98 in cases 6 and 8.
                Tile.SetTile(new Int2(98,31), 3, new TileInfo(9,71));
                Tile.SetTile(new Int2(98,32), 3, new TileInfo(9,71));
                trig_to_set = 0.15f;
                break;
            case 5:
                Tile.SetTile(new Int2(99,32), 3, new TileInfo(9,71));
                Tile.SetTile(new Int2(99,33), 3, new TileInfo(9,71));
                Tile.DeleteTile(new Int2(98,31), 3);
                Tile.DeleteTile(new Int2(98,32), 3);
                trig_to_set = 0.15f;
                break;
            case 6:
                Tile.SetTile(new Int2(100,32), 3, new TileInfo(9,71));
                Tile.SetTile(new Int2(100,33), 3, new TileInfo(9,71));
                Tile.DeleteTile(new Int2(99,32), 3);
                Tile.DeleteTile(new Int2(99,33), 3);

                Tile.SetTile(new Int2(98,31), 3, new TileInfo(9,71));
                Tile.SetTile(new Int2(98,32), 3, new TileInfo(9,71));

                trig_to_set = 0.15f;
                break;
            case 7:
                Tile.SetTile(new Int2(101,32), 3, new TileInfo(9,71));
                Tile.SetTile(new Int2(101,33), 3, new TileInfo(9,71));
                Tile.DeleteTile(new Int2(100,32), 3);
                Tile.DeleteTile(new Int2(100,33), 3);

                Tile.SetTile(new Int2(99,32), 3, new TileInfo(9,71));
                Tile.SetTile(new Int2(99,33), 3, new TileInfo(9,71));

                Tile.DeleteTile(new Int2(98,31), 3);
                Tile.DeleteTile(new Int2(98,32), 3);

                trig_to_set = 0.15f;
                break;
            case 8:
                Tile.SetTile(new Int2(102,32), 3, new TileInfo(9,71));
                Tile.SetTile(new Int2(102,33), 3, new TileInfo(9,71));
                Tile.DeleteTile(new Int2(101,32), 3);
                Tile.DeleteTile(new Int2(101,33), 3);

                Tile.SetTile(new Int2(100,32), 3, new TileInfo(9,71));
                Tile.SetTile(new Int2(100,33), 3, new TileInfo(9,71));

                Tile.DeleteTile(new Int2(99,32), 3);
                Tile.DeleteTile(new Int2(99,33), 3);

                Tile.SetTile(new Int2(98,31), 3, new TileInfo(9,71));
                Tile.SetTile(new Int2(98,32), 3, new TileInfo(9,71));
                
                // Actor 1 is hidden while the tile pulses pass.
                hide_actor(1);
                trig_to_set = 0.15f;
                break;
            case 9:
                Tile.SetTile(new Int2(103,32), 3, new TileInfo(9,71));
                Tile.SetTile(new Int2(103,33), 3, new TileInfo(9,71));
                Tile.DeleteTile(new Int2(102,32), 3);
                Tile.DeleteTile(new Int2(102,33), 3);

                Tile.SetTile(new Int2(101,32), 3, new TileInfo(9,71));
                Tile.SetTile(new Int2(101,33), 3, new TileInfo(9,71));

                Tile.DeleteTile(new Int2(100,32), 3);
                Tile.DeleteTile(new Int2(100,33), 3);

                Tile.SetTile(new Int2(99,32), 3, new TileInfo(9,71));
                Tile.SetTile(new Int2(99,33), 3, new TileInfo(9,71));

                Tile.DeleteTile(new Int2(98,31), 3);
                Tile.DeleteTile(new Int2(98,32), 3);
                
                trig_to_set = 0.15f;
                break;
            case 10:
                Tile.SetTile(new Int2(102,32), 3, new TileInfo(9,71));
                Tile.SetTile(new Int2(102,33), 3, new TileInfo(9,71));
                Tile.DeleteTile(new Int2(101,32), 3);
                Tile.DeleteTile(new Int2(101,33), 3);

                Tile.SetTile(new Int2(100,32), 3, new TileInfo(9,71));
                Tile.SetTile(new Int2(100,33), 3, new TileInfo(9,71));

                Tile.DeleteTile(new Int2(99,32), 3);
                Tile.DeleteTile(new Int2(99,33), 3);
                
                trig_to_set = 0.15f;
                break;
            case 11:
                // After this step the set tiles are at x 101, 102 and 103 on rows 32 and 33. These
                // are exactly the six ch_pl_pos cells that case 12 flickers.
                Tile.SetTile(new Int2(101,32), 3, new TileInfo(9,71));
                Tile.SetTile(new Int2(101,33), 3, new TileInfo(9,71));
                Tile.DeleteTile(new Int2(100,32), 3);
                Tile.DeleteTile(new Int2(100,33), 3);
                trig_to_set = 0.9f;
                // Resets the counter for the flicker loop in case 12.
                temp_repeater = 1;
                break;
            case 12:
                // temp_repeater rises by 2 on each pass from 1 (3, 5, … 599), giving 299 repeating
                // calls 0.02s apart, about 6s in all. The 300th call finds 599, changes nothing
                // and advances. Only odd values occur, so the == 81 test matches once, on the 40th
                // pass.
                if (temp_repeater < 599)
                {
                    temp_repeater += 1;
                    temp_repeater += 1;
                    operation_repeats = true;
                    if (temp_repeater == 81)
                    { 
                        hide_left_talk();
                    }
                    // The integer Random.Range excludes its maximum. So this draw is always below
                    // 200 while temp_repeater+50 is at most 200, that is, up to 150. At 351 the
                    // chance is 200/401, about one half. Each pass makes two such set attempts.
                    if (Random.Range(0, temp_repeater + 50) < 200)
                    {
                        Tile.SetTile(ch_pl_pos[Random.Range(0, ch_pl_pos.Count)], 3, new TileInfo(9,71));
                    }
                    // Values above 250 number temp_repeater−1 out of temp_repeater+250. At 3 that
                    // is 2/253, and at 599 it is 598/849, about 0.70. So the cells fill early and
                    // mostly empty late. Each pass makes three delete attempts, each on one of the
                    // six cells (index 0 to 5), and one cell can be picked more than once.
                    if (Random.Range(0, temp_repeater + 250) > 250)
                    {
                        Tile.DeleteTile(ch_pl_pos[Random.Range(0, ch_pl_pos.Count)], 3);
                    }
                    if (Random.Range(0, temp_repeater + 50) < 200)
                    {
                        Tile.SetTile(ch_pl_pos[Random.Range(0, ch_pl_pos.Count)], 3, new TileInfo(9,71));
                    }
                    if (Random.Range(0, temp_repeater + 250) > 250)
                    {
                        Tile.DeleteTile(ch_pl_pos[Random.Range(0, ch_pl_pos.Count)], 3);
                    }
                    if (Random.Range(0, temp_repeater + 250) > 250)
                    {
                        Tile.DeleteTile(ch_pl_pos[Random.Range(0, ch_pl_pos.Count)], 3);
                    }
                }
                trig_to_set = 0.02f;
                break;
            case 13:
                // Clears all six cells, whatever state the random flicker left them in.
                Tile.DeleteTile(ch_pl_pos[0], 3);
                Tile.DeleteTile(ch_pl_pos[1], 3);
                Tile.DeleteTile(ch_pl_pos[2], 3);
                Tile.DeleteTile(ch_pl_pos[3], 3);
                Tile.DeleteTile(ch_pl_pos[4], 3);
                Tile.DeleteTile(ch_pl_pos[5], 3);
                trig_to_set = 2.5f;
                break;
            case 14:
                talk_LOTS_bottom("You feel overwhelmed and ecstatic to be in your bodies again. The physicality feels more intense than you ever noticed before. But you feel weaker than usual." );
                trig_to_set = 9.5f;
                break;
            case 15:
                // Reaches WorldInput through the SceneManagement component on SceneMgr and then
                // its WorldMgr object. The log line is written after that call returns.
                SceneMgr.GetComponent<SceneManagement>().WorldMgr.GetComponent<WorldInput>().ask_WorldMgr_to_Take_all_party_items();
                Debug.Log("removed all party items");
                hide_bottom_talk();
                trig_to_set = 1.25f;
                break;
            case 16:
                talk_LOTS_left(0, "Yes, you are weaker. The archmage had instilled his power into you, and you are now without it.");
                trig_to_set = 7.5f;
                break;
            case 17:
                hide_left_talk();
                trig_to_set = 0.7f;
                break;
            case 18:
                talk_LOTS_left(0, "Only he can tell you more, maybe that is what you should seek to understand first.");
                trig_to_set = 6.5f;
                break;
            case 19:
                hide_left_talk();
                // Registers the quest during the 4.7s pause before the next spoken line.
                party.register_new_quest_and_timestamp(93);
                trig_to_set = 4.7f;
                break;
            case 20:
                talk_LOTS_left(0, "Staying here is dangerous. If you want to return to your world, you have to leave now.");
                trig_to_set = 5.5f;
                break;
            case 21:
                hide_left_talk();
                trig_to_set = 0.3f;
                break;
            case 22:
                talk_LOTS_left(0, "There is one unguarded portal closeby. You must find your way through the dungeon to reach your world.");
                trig_to_set = 6.5f;
                break;
            case 23:
                hide_left_talk();
                trig_to_set = 0.3f;
                break;
            case 24:
                talk_NORMAL_left(0, "Until we meet again.");
                trig_to_set = 5.5f;
                break;
            case 25:
                hide_left_talk();
                trig_to_set = 1.3f;
                break;
            case 26: //move 2 actors
                // Cases 26 to 57 walk the party out single file in the order 7, 4, 6, 3, 5, 2.
                // Each actor's turns lag the one before it by one step. Right steps per actor are
                // 2, 2, 3, 3, 4, 4 and down steps are 17, 18, 17, 18, 17, 18, followed by 7 left
                // and 1 up each. Example: actor 7 goes right in 26–27, down in 28–44, left in
                // 45–51 and up in 52.
                move_actors_right(new int[] {4,7});
                trig_to_set = 0.3f;
                break;
            case 27: //move 4 actors
                move_actors_right(new int[] {4,7,3,6});
                trig_to_set = 0.3f;
                break;
            case 28:
                move_actors_down(new int[] {7,4});
                move_actors_right(new int[] {6,3,5,2});
                trig_to_set = 0.3f;
                break;
            case 29:
                move_actors_down(new int[] {7,4});
                move_actors_right(new int[] {6,3,5,2});
                trig_to_set = 0.3f;
                break;
            case 30:
                move_actors_down(new int[] {7,4,6,3});
                move_actors_right(new int[] {5,2});
                trig_to_set = 0.3f;
                break;
            case 31:
                move_actors_down(new int[] {7,4,6,3});
                move_actors_right(new int[] {5,2});
                trig_to_set = 0.3f;
                break;
            case 32:
                move_actors_down(new int[] {7,4,6,3,5,2});                
                trig_to_set = 0.3f;
                break;
            case 33:
                move_actors_down(new int[] {7,4,6,3,5,2});                
                trig_to_set = 0.3f;
                break;
            case 34:
                move_actors_down(new int[] {7,4,6,3,5,2});                
                trig_to_set = 0.3f;
                break;
            case 35:
                move_actors_down(new int[] {7,4,6,3,5,2});
                // Across cases 35 to 45, set_tileposition keeps x at 101 and lowers y by one per
                // step, from 31 to 21.
                set_tileposition(101,31);
                trig_to_set = 0.3f;
                break;
            case 36:
                move_actors_down(new int[] {7,4,6,3,5,2});
                set_tileposition(101,30);
                trig_to_set = 0.3f;
                break;
            case 37: 
                move_actors_down(new int[] {7,4,6,3,5,2});
                set_tileposition(101,29);
                trig_to_set = 0.3f;
                break;
             case 38: 
                move_actors_down(new int[] {7,4,6,3,5,2});
                set_tileposition(101,28);
                trig_to_set = 0.3f;
                break;
            case 39: 
                move_actors_down(new int[] {7,4,6,3,5,2});
                set_tileposition(101,27);
                trig_to_set = 0.3f;
                break;
            case 40: 
                move_actors_down(new int[] {7,4,6,3,5,2});
                set_tileposition(101,26);
                trig_to_set = 0.3f;
                break;
            case 41: 
                move_actors_down(new int[] {7,4,6,3,5,2});
                set_tileposition(101,25);
                trig_to_set = 0.3f;
                break;
            case 42: 
                move_actors_down(new int[] {7,4,6,3,5,2});
                set_tileposition(101,24);
                trig_to_set = 0.3f;
                break;
             case 43: 
                move_actors_down(new int[] {7,4,6,3,5,2});
                set_tileposition(101,23);
                trig_to_set = 0.3f;
                break;
            case 44: 
                move_actors_down(new int[] {7,4,6,3,5,2});
                set_tileposition(101,22);
                trig_to_set = 0.3f;
                break;
            case 45: 
                move_actor_left(7);
                move_actors_down(new int[] {4,6,3,5,2});
                set_tileposition(101,21);
                trig_to_set = 0.3f;
                break;
            case 46:
                move_actors_left(new int[] {7,4});
                move_actors_down(new int[] {6,3,5,2});               
                trig_to_set = 0.3f;
                break;
            case 47:
                move_actors_left(new int[] {7,4,6});
                move_actors_down(new int[] {3,5,2});                
                trig_to_set = 0.3f;
                break;
            case 48:
                move_actors_left(new int[] {7,4,6,3});
                move_actors_down(new int[] {5,2});                
                trig_to_set = 0.3f;
                break;
            case 49:
                move_actors_left(new int[] {7,4,6,3,5});
                move_actors_down(new int[] {2});                
                trig_to_set = 0.3f;
                break;
            case 50:
                move_actors_left(new int[] {7,4,6,3,5,2});                
                trig_to_set = 0.3f;
                break;
            case 51:
                move_actors_left(new int[] {7,4,6,3,5,2});                
                trig_to_set = 0.3f;
                break;
             case 52:
                move_actor_up(7);
                move_actors_left(new int[] {4,6,3,5,2});                
                trig_to_set = 0.3f;
                break;
            case 53:
                move_actor_up(4);
                move_actors_left(new int[] {6,3,5,2});                
                trig_to_set = 0.3f;
                break;
            case 54:
                move_actor_up(6);
                move_actors_left(new int[] {3,5,2});                
                trig_to_set = 0.3f;
                break;
            case 55:
                move_actor_up(3);
                move_actors_left(new int[] {5,2});                
                trig_to_set = 0.3f;
                break;
            case 56:
                move_actor_up(5);
                move_actor_left(2);             
                trig_to_set = 0.3f;
                break;
            case 57:
                move_actor_up(2);                         
                trig_to_set = 0.3f;
                break;
            case 58:
                // Only actor 2 is hidden here, one step after its final move up.
                hide_actor(2);                
                trig_to_set = 0.3f;
                break;
            case 59:
                // Cases 59 and 60 only wait. The call at movie_step 61 matches no case and ends
                // the cinematic.
                trig_to_set = 0.3f;
                break;
            case 60:
                trig_to_set = 3.3f;
                break;
        }//end progression

        // Same tail as the other steppers: schedule the next step and advance unless repeating, or
        // end when no delay was set.
        if (trig_to_set > 0f)
        {            
            //set time to trigger next phase
            sequencetrigger = Time.time + trig_to_set;
            //update movie step
            if (!operation_repeats) { movie_step += 1; }
        }
        else
        {
            going_through_timed_sequence = false;
            leave_cinematics();
        }
    }

    /// <summary>
    /// Runs one step of the arrival through the portal. It builds the same party portraits as the
    /// flight cinematic, then the party speaks while actors 8 to 13 walk in two alternating groups.
    /// Actors 0 and 1 then step forward and greet the sixth party member.
    /// </summary>
    void progress_Wortasarrival()
    {
        // As in the flight cinematic, this test only checks whether party.god_singleplayerrun is
        // true.
        bool godmode = true;

        //move time counter forward
        float trig_to_set  = 0f;


        going_through_timed_sequence = true;

        bool operation_repeats = false;


        switch (movie_step)
        {
            case 0:
                Music_mgr.play_ambience_music(2);
                //get party chara pic names
                for(int def = 0 ; def < 6 ; def++)
                {                    
                    // This portrait mapping repeats the one in the flight cinematic line for line,
                    // so a change to one must be made to both.
                    actors[def+2].picture = new Int2(9, players[def].plclass);
                    actors[def+2].speaker_image = players[def].plclass + 7;
                    if(party.god_singleplayerrun == godmode & def < 1)
                    {
                        actors[def+2].picture = new Int2(11, 181);
                        actors[def+2].speaker_image = 291;                        
                    }
                    else if (players[def].plpic_index > 0)
                    { 
                        if (players[def].plpic_index < 6)
                        {
                            actors[def+2].picture = new Int2(9, players[def].plclass + 160 + 40 * (players[def].plpic_index -1));
                            actors[def+2].speaker_image = players[def].plclass + 10 + 22 * players[def].plpic_index;
                        }
                        else
                        {
                            if (players[def].plpic_index == 6)
                            {
                                actors[def+2].picture = new Int2(9, players[def].plclass + 160 + 40 * (players[def].plpic_index -1));
                                actors[def+2].speaker_image = players[def].plclass + 148 + 22 * (players[def].plpic_index -6);
                            }
                            else
                            {
                                actors[def+2].picture = new Int2(2, players[def].plclass + 200 + 40 * (players[def].plpic_index -7));
                                actors[def+2].speaker_image = players[def].plclass + 148 + 22 * (players[def].plpic_index -6);
                            }
                        }
                    }
                    else
                    {
                        actors[def+2].picture = new Int2(9, players[def].plclass);
                        actors[def+2].speaker_image = players[def].plclass + 7;
                    }                    
                    actors[def+2].speaker_name = ""+players[def].playername;
                    draw_actor(2+def);
                }

                draw_actor(0);
                draw_actor(1);
                trig_to_set = 1.5f;
                break;
            case 1:
                talk_NORMAL_right(7, "This looks familiar, I think we are in the valley, just south of the river. We escaped!");
                trig_to_set = 8.5f;
                // Resets the counter for the walking loop in case 2.
                temp_repeater = 1;
                break;
            case 2:
                // The counter rises before the parity test, taking values 2 to 22 over 21 calls,
                // 0.15s apart. Even values move actors 8, 10 and 12, and odd values move 9, 11 and
                // 13, giving 11 and 10 steps. The hide test sits outside the if, after the
                // increment, so it fires on the sixth call. The 22nd call finds 22, moves nothing
                // and advances.
                if (temp_repeater < 22)
                {
                    temp_repeater += 1;
                    operation_repeats = true;
                    if (temp_repeater % 2 == 0) 
                    {
                        move_actor_right(8);
                        move_actor_up(10);
                        move_actor_up(12);
                    }
                    else
                    {
                        move_actor_right(9);
                        move_actor_up(11);
                        move_actor_up(13);
                    }                    
                }
                if (temp_repeater == 7)
                { 
                    hide_right_talk();
                }
                trig_to_set = 0.15f;
                break;
            case 3:
                talk_NORMAL_left(8, "Who are you? Did you come through the portal?");
                trig_to_set = 7.5f;
                break;
            case 4://answer
                // The right bubble appears while the left one from case 3 is still up. Case 5
                // hides the left one 2.5s later.
                talk_LOTS_right(7, "Yes, we escaped from the chaos realm. We need to see Parnosz immediately.");
                trig_to_set = 2.5f;
                break;
            case 5:
                hide_left_talk();
                trig_to_set = 2.5f;
                temp_repeater = 1;
                break;
            case 6:
                // Actors 0 and 1 step right on 15 calls, 0.3s apart, as the counter goes from 1 to
                // 16. The right bubble is hidden on the second call, when the counter becomes 3.
                // The 16th call advances.
                if (temp_repeater < 16)
                {
                    temp_repeater += 1;
                    operation_repeats = true;
                    move_actor_right(0);
                    move_actor_right(1);
                }
                if (temp_repeater == 3)
                { 
                    hide_right_talk();
                }
                trig_to_set = 0.3f;
                break;
            case 7:
                // players[5] is the sixth party member, drawn as actor 7, who spoke in cases 1 and
                // 4.
                talk_NORMAL_left(0, players[5].playername + ", is that you?");
                trig_to_set = 7f;
                break;
            case 8:
                hide_left_talk();
                trig_to_set = 0.75f;
                break;
            case 9:
                talk_LOTS_left(1, "It has been six years since you disappeared. We feared you dead!");
                trig_to_set = 8.5f;
                break;
            case 10:
                hide_left_talk();
                trig_to_set = 0.75f;
                break;
            case 11:
                // This is the last case, and its bubble is not hidden here. The call at movie_step
                // 12 matches no case and ends the cinematic.
                talk_LOTS_left(0, "Alas, this is not a safe place to stay, let's talk back in our camp.");
                trig_to_set = 9.5f;
                break;
        }//end progression

        if (trig_to_set > 0f)
        {            
            //set time to trigger next phase
            sequencetrigger = Time.time + trig_to_set;
            //update movie step
            if (!operation_repeats) { movie_step += 1; }
        }
        else
        {
            going_through_timed_sequence = false;
            leave_cinematics();
        }
    }
}//end class CinematicsManager
