/*
 * Plays the end-of-game cutscene as a numbered series of timed steps, running one step per call to
 * progress_epilogue. Each call runs the case for the current movie_step. That case may set up
 * actors, show or hide dialogue, edit map tiles or fill the final statistics panel, and it picks a
 * delay. The method then stores in sequencetrigger the time the next step is due and advances
 * movie_step. Once movie_step passes the last case no delay is set, so the sequence flag is
 * cleared and leave_cinematics is called.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using SpriteTile;



public partial class CinematicsManager : ManagersThatResizeStuff {

    /// <summary>
    /// Each call runs exactly one step. The step number lives in the movie_step field and the due
    /// time in sequencetrigger, so the only state carried between calls is in class fields.
    /// </summary>
    private void progress_epilogue() {
        bool multi_step;
        // Starts at zero, so a movie_step with no matching case leaves it at zero and ends the
        // cutscene at the bottom of the method.
        float event_step_timer = 0f;
        // Set true on every call. It is cleared only in the final branch, when no delay was
        // chosen.
        going_through_timed_sequence = true;
        // multi_step is never set true here, so every step with a delay advances movie_step by
        // exactly one.
        multi_step = false;
        int loc4 = movie_step;
        switch (loc4) {
            case 0:
                Music_mgr.play_ambience_music(14);
                relevant_player = -1;
                // Builds portraits for all six party slots. The first two assignments are a
                // baseline that every branch below replaces.
                for (int i = 0; i < 6; ++i) {
                    this.actors[i].picture = new SpriteTile.Int2(9, this.players[i].plclass);
                    actors[i].speaker_image = players[i].plclass + 7;
                    // In a single-player god run only slot 0 gets the fixed picture and speaker
                    // image 291. The other slots still follow the plpic_index rules.
                    if (party.god_singleplayerrun == true & i<1) {
                        //adjusting which actors are drawn
                        actors[i].picture = new Int2(11, 181);
                        actors[i].speaker_image = 291;
                    } else if (players[i].plpic_index > 0) {
                        // Indices 1 to 5 use sheet 9, stepping 40 pictures and 22 speaker images
                        // per index. For example, plclass 2 with plpic_index 3 gives picture (9,
                        // 242) and speaker image 2+10+66=78.
                        if (players[i].plpic_index < 6) {
                            actors[i].picture = new Int2(9, players[i].plclass + 160 + 40 * (players[i].plpic_index - 1));
                            actors[i].speaker_image = players[i].plclass + 10 + 22 * (players[i].plpic_index);
                        } else {
                            // Index 6 stays on sheet 9 at plclass+360, and its speaker image is
                            // plclass+148 because the 22-step term is zero.
                            if (players[i].plpic_index == 6) {
                                actors[i].picture = new Int2(9, players[i].plclass + 160 + 40 * (players[i].plpic_index - 1));
                                actors[i].speaker_image = players[i].plclass + 148 + 22 * (players[i].plpic_index - 6);
                            }
                            else {
                                // Index 7 and above move to sheet 2. For example, plclass 2 with
                                // plpic_index 8 gives picture (2, 242) and speaker image
                                // 2+148+44=194.
                                actors[i].picture = new Int2(2, players[i].plclass + 200 + 40 * (players[i].plpic_index - 7));
                                actors[i].speaker_image = players[i].plclass + 148 + 22 * (players[i].plpic_index - 6);
                            }                                
                        }
                    } else {
                        // Index 0 or below falls back to the plain class picture on sheet 9.
                        actors[i].picture = new Int2(9, players[i].plclass);
                        actors[i].speaker_image = players[i].plclass + 7;
                    }
                    // Concatenating with an empty string turns the name into a string, and a null
                    // name becomes empty.
                    actors[i].speaker_name = "" + players[i].playername;
                    draw_actor(i);

                    // The first living player becomes the speaker. After that, any later slot with
                    // plclass above 5 replaces them, whatever its hp. For example, with everyone
                    // alive and classes 1,3,7,2,6,0 the speaker goes 0, then 2, then 4. If nobody
                    // has hp above zero it stays -1.
                    if (relevant_player == -1 & players[i].plhp > 0) {
                        relevant_player = i;
                    } else if (relevant_player > -1 & players[i].plclass > 5) {
                        relevant_player = i;
                    }
                    // A god run forces slot 0 regardless of what the loop picked.
                    if (party.god_singleplayerrun) {
                        relevant_player = 0;
                    }
                }
                // The short 0.5 s delay lets the portraits show before the first line of dialogue.
                event_step_timer = 0.5f;
                break;
            case 1:
                // The speaker chosen in step 0 delivers the opening line, and the 11.5 s delay is
                // the time given to read it.
                talk_LOTS_left(relevant_player,"That was tough, but not as tough as it should have been. I think someone wanted us to prevail, and maybe just weaken us?");
                event_step_timer = 11.5f;
                break;
            case 2:
                talk_LOTS_right(7, "<You hear commotion from above>\nWho is this?\nNO! Don't let it pass... AARRGH.");
                event_step_timer = 6.0f;
                break;
            case 3:
                hide_left_talk();
                // Actor 6 is placed at tile (58, 22) and drawn in the same step as the explosion
                // sound.
                actors[6].current_pos = new Int2(58, 22);
                draw_actor(6); 
                Music_mgr.play_fight_sound("explode");
                event_step_timer = 1.5f;
                break;
            case 4:
                hide_right_talk();
                //MORE FALLING ACTION
                Tile.SetTile(new Int2(57, 21), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(58, 21), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(59, 21), 3, new TileInfo(5, 160));

                event_step_timer = 0.15f;
                break;
            case 5:

                Tile.SetTile(new Int2(56, 20), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(57, 20), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(58, 20), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(59, 20), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(60, 20), 3, new TileInfo(5, 160));

                event_step_timer = 0.15f;
                break;
            case 6:
                Tile.SetTile(new Int2(55, 19), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(56, 19), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(57, 19), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(58, 19), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(59, 19), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(60, 19), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(61, 19), 3, new TileInfo(5, 160));

                // Row 21 from step 4 is removed here, so at most two debris rows are visible at
                // once.
                Tile.DeleteTile(new Int2(57, 21), 3);
                Tile.DeleteTile(new Int2(58, 21), 3);
                Tile.DeleteTile(new Int2(59, 21), 3);

                event_step_timer = 0.15f;
                break;
            case 7:
                Tile.SetTile(new Int2(54, 18), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(55, 18), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(56, 18), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(57, 18), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(58, 18), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(59, 18), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(60, 18), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(61, 18), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(62, 18), 3, new TileInfo(5, 160));

                Tile.DeleteTile(new Int2(56, 20), 3);
                Tile.DeleteTile(new Int2(57, 20), 3);
                Tile.DeleteTile(new Int2(58, 20), 3);
                Tile.DeleteTile(new Int2(59, 20), 3);
                Tile.DeleteTile(new Int2(60, 20), 3);

                event_step_timer = 0.15f;
                break;
            case 8:
                Tile.SetTile(new Int2(54, 17), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(55, 17), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(56, 17), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(57, 17), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(58, 17), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(59, 17), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(60, 17), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(61, 17), 3, new TileInfo(5, 160));
                Tile.SetTile(new Int2(62, 17), 3, new TileInfo(5, 160));

                Tile.DeleteTile(new Int2(55, 19), 3);
                Tile.DeleteTile(new Int2(56, 19), 3);
                Tile.DeleteTile(new Int2(57, 19), 3);
                Tile.DeleteTile(new Int2(58, 19), 3);
                Tile.DeleteTile(new Int2(59, 19), 3);
                Tile.DeleteTile(new Int2(60, 19), 3);
                Tile.DeleteTile(new Int2(61, 19), 3);

                event_step_timer = 0.15f;
                break;
            case 9:
                // Rows 18 and 17 are only partly cleared. Tiles at x 56 to 58 stay, leaving a
                // three-by-two block at y 17 and 18 on layer 3.
                Tile.DeleteTile(new Int2(54, 18), 3);
                Tile.DeleteTile(new Int2(55, 18), 3);
                Tile.DeleteTile(new Int2(59, 18), 3);
                Tile.DeleteTile(new Int2(60, 18), 3);
                Tile.DeleteTile(new Int2(61, 18), 3);
                Tile.DeleteTile(new Int2(62, 18), 3);

                event_step_timer = 0.15f;
                break;
            case 10:
                Tile.DeleteTile(new Int2(54, 17), 3);
                Tile.DeleteTile(new Int2(55, 17), 3);
                Tile.DeleteTile(new Int2(59, 17), 3);
                Tile.DeleteTile(new Int2(60, 17), 3);
                Tile.DeleteTile(new Int2(61, 17), 3);
                Tile.DeleteTile(new Int2(62, 17), 3);

                // A longer 2.15 s pause follows the last tile change before the next line of
                // dialogue.
                event_step_timer = 2.15f;
                break;
            case 11:
                talk_LOTS_right(6, "The eyes were right.\nMaster was wrong. Now you will serve the chaos, too.\nThe eyes will be very pleased.");
                event_step_timer = 13.1f;
                break;
            case 12:
                hide_right_talk();

                event_step_timer = 2.1f;
                break;
            case 13:
                // Switches to the intermission by setting the header text, calling
                // set_tileposition(20, 20) and changing the ambience track.
                this.HeaderText.GetComponent<Text>().text = "INTERMISSION";
                this.set_tileposition(20, 20);
                Music_mgr.play_ambience_music(11);
                event_step_timer = 3;
                break;
            case 14:
                // Steps 14 to 35 alternate between showing a line and hiding it. Talk steps set
                // the reading time, and hide steps set the gap before the next line.
                talk_LOTS_right(9, "We stand here today, to declare victory over the evil hordes.");
                event_step_timer = 7.5f;
                break;
            case 15:
                hide_right_talk();

                event_step_timer = 1.5f;
                break;
            case 16:
                talk_LOTS_right(9, "We have reclaimed the castle, and reclaimed our homes.");
                event_step_timer = 7.5f;
                break;
            case 17:
                hide_right_talk();

                event_step_timer = 1.5f;
                break;
            case 18:
                talk_LOTS_right(9, "Many sacrifices have been made. We honor those who have held firm as the hordes pushed on.");
                event_step_timer = 7.5f;
                break;
            case 19:
                hide_right_talk();

                event_step_timer = 1.5f;
                break;
            case 20:
                talk_LOTS_right(9, "Those who gave their life protecting others.");
                event_step_timer = 7.5f;
                break;
            case 21:
                hide_right_talk();

                event_step_timer = 1.5f;
                break;
            case 22:
                talk_LOTS_right(9, "Those who held their positions, and those who fell as we fought back.");
                event_step_timer = 7.5f;
                break;
            case 23:
                hide_right_talk();

                event_step_timer = 1.5f;
                break;
            case 24:
                // This line gets 9.5 s instead of 7.5 s, and the following hide step waits only
                // 0.5 s.
                talk_LOTS_right(9, "If death is a debt we all must pay, they paid before they owed it.");
                event_step_timer = 9.5f;
                break;
            case 25:
                hide_right_talk();

                event_step_timer = 0.5f;
                break;
            case 26:
                // From here speaker 8 talks on the left side, so the hide steps switch to
                // hide_left_talk.
                talk_LOTS_left(8, "And we honor those who went down the chasm.");
                event_step_timer = 9.5f;
                break;
            case 27:
                hide_left_talk();

                event_step_timer = 1.5f;
                break;
            case 28:
                talk_LOTS_left(8, "Their bodies were not found, and while hope is not lost, we fear the worst.");
                event_step_timer = 9.5f;
                break;
            case 29:
                hide_left_talk();

                event_step_timer = 1.5f;
                break;
            case 30:
                talk_LOTS_left(8, "All we have is a note hastily left where they were last believed to be.");
                event_step_timer = 9.5f;
                break;
            case 31:
                hide_left_talk();

                event_step_timer = 1.5f;
                break;
            case 32:
                talk_LOTS_left(8, "<Parnosz reads out:>\nTaken to the DUNGEONS OF CHAOS. The threat remains!");
                event_step_timer = 9.5f;
                break;
            case 33:
                hide_left_talk();

                event_step_timer = 1.5f;
                break;
            case 34:
                talk_LOTS_left(8, "We will make every effort to find them.");
                event_step_timer = 7.5f;
                break;
            case 35:
                hide_left_talk();
                event_step_timer = 1f;
                break;
            case 36:
                // In the final step the music stops, and both the skip button and the "skip
                // cinematics" key are enabled so the statistics panel can be left.
                Music_mgr.stop_music();
                SkipBtn.SetActive(true); 
                this.SceneMgr.GetComponent<SceneManagement>().change_key_active("skip cinematics", true);
                // Integer division by 280 gives the day count shown. For example, 5600 gives 20,
                // and 5879 still gives 20.
                int STATIC_MINUTE = party.totalgametime / 280;
                // Starting at -6 takes one level away per member. Six members at level 1 report 0,
                // and levels 5,5,4,6,3,7 report 24.
                int total_levels = -6;//-players take away the default beginnings
                int totaldmgdealt = 0;
                int totaldmgtaken = 0;
                int totalplayerdeaths = 0;
                int totalmonsterskilled = 0;
                // Sums over all six slots, dead or alive, into plain ints.
                for (int p = 0; p < 6; p++) {
                    total_levels += players[p].pllevel;
                    totaldmgdealt += players[p].facts_damage_dealt;
                    totaldmgtaken += players[p].facts_damage_taken;
                    totalplayerdeaths += players[p].facts_deaths;
                    totalmonsterskilled += players[p].facts_mobkills;
                }
                // check_playerdeaths returns empty text when nothing is earned. A popup appears
                // only for non-empty text, and only while popups are not hidden.
                string achievement_text = this.DM.GetComponent<SaveLoadScript> ().check_playerdeaths (totalplayerdeaths);
                if (!achievement_text.Equals (string.Empty) && !this.DM.GetComponent<SaveLoadScript> ().hide_all_popups) {
                    this.SceneMgr.GetComponent<PopupManager> ().popup_MapMood ("ACHIEVEMENT MET:\n" + achievement_text , false, "gold");
                }
                // The no-purchase achievement is checked only when purchasecount is exactly 0. Any
                // other count only logs a warning.
                if (party.purchasecount == 0) {
                    achievement_text = this.DM.GetComponent<SaveLoadScript> ().check_no_purchase_achievement ();
                    if (!achievement_text.Equals (string.Empty) && !this.DM.GetComponent<SaveLoadScript> ().hide_all_popups) {
                        this.SceneMgr.GetComponent<PopupManager> ().popup_MapMood ("ACHIEVEMENT MET:\n" + achievement_text, false, "gold");
                    }
                } else {
                    Debug.LogWarning ("not granting purchase count achievement because count is " + party.purchasecount);
                }

                // The day figure is STATIC_MINUTE from above. The member count of 6 is written
                // into the text and matches the loop bound.
                FinalChapter2StatsText.GetComponent<Text>().text = "After " + STATIC_MINUTE + " days, and " + total_levels + " player levels advanced among the 6 members.\nYou killed " + totalmonsterskilled + " monsters, had " + totalplayerdeaths + " player deaths,\ntook " + totaldmgtaken + " damage, and dealt " + totaldmgdealt + " damage in return.";
                FinalChapter2AnnouncementPanel.SetActive(true);
                // The 125.5 s delay keeps the panel up. After it, movie_step is 37, which has no
                // case, so the next call ends the cutscene.
                event_step_timer = 125.5f;
                break;
        }
        // A positive delay is stored in sequencetrigger as an absolute time, Time.time plus the
        // delay, rather than as a countdown.
        if (event_step_timer > 0f) {
            sequencetrigger = Time.time + event_step_timer;
            if (!multi_step) {
                movie_step++;
            }
        } else {
            //start game or flag the cinematics to finish
            going_through_timed_sequence = false;
            // Reached only when no case set a delay, which here means movie_step has passed 36.
            leave_cinematics();
        }
    }




}
