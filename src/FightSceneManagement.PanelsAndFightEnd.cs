/*
 * Drives the fight screen's panels and the end of a fight: mass show/hide of the fight UI, marking
 * an auto-target monster, the god panel for summoning and reviving, a paged fight log, surrender,
 * the auto-tactics panel, floating damage texts and the flee, defeat and victory exits. Popups
 * that take over input first call set_safety_key_state, then switch SceneManagement to a named key
 * state, and restore the saved state (pre_log_keystate or previous_key_state) or a fixed
 * "fightturn view" when closed. The surrender and log popups share pre_log_keystate as their
 * restore slot. End-of-fight steps do not act at once: they store a step name in waiting_for_what
 * and a trigger time in waiting_timertrigger, and set waiting_on_timer. Most auto-tactics handlers
 * only forward to the visualiser.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using SpriteTile;
using System.Linq;



public partial class FightSceneManagement : ManagersThatResizeStuff
{










    // FLIP ALL
    private void flip_all_setactives(bool value)
    {
        // When avoid_visual_flipping is set, the whole method does nothing and every element keeps
        // its current state.
        if (!SceneMgr.GetComponent<SceneManagement>().avoid_visual_flipping)
        {
            // Six player slots; each per-player overlay array must hold at least six entries.
            for (int i = 0; i < 6; i++)
            {
                overlay_poison[i].SetActive(value);
                overlay_cold[i].SetActive(value);
                overlay_bleeding[i].SetActive(value);
                overlay_sleep[i].SetActive(value);
                overlay_stun[i].SetActive(value);
                overlay_paralyse[i].SetActive(value);
                overlay_death[i].SetActive(value);
                overlay_deathdouble[i].SetActive(value);

                // The four Text children of each overlay text are emptied rather than toggled, so
                // they end up blank whatever value is.
                for (int j = 0; j < 4; j++)
                {
                    overlaytexts[i].transform.GetChild(j).gameObject.GetComponent<Text>().text = "test";
                    overlaytexts[i].transform.GetChild(j).gameObject.GetComponent<Text>().text = string.Empty;
                }

                overlay_highlight[i].SetActive(value);
                overlay_fledtext[i].SetActive(value);
                pl_auto_OFF_sign[i].SetActive(value);
                pl_auto_ON_sign[i].SetActive(value);
            }


            WAITactionBtn.SetActive(value);
            FLEEactionBtn.SetActive(value);
            FightLogBtn.SetActive(value);
            SurrenderBtn.SetActive(value);
            QuickActionsPanel.SetActive(value);

            // Nine quick action slots, each with a button and a recharge overlay.
            for (int j = 0; j < 9; j++)
            {
                QuickActionButtons[j].SetActive(value);
                QuickActionRechargeoverlays[j].SetActive(value);
            }


            SelectOrAbortPanel.SetActive(value);

            // Projectiles are moved to world x 10, y 10 with their own z kept, and their first
            // four children are toggled. Each projectile object needs at least four children.
            for (int count = FightProjectileObjects.Count, i = 0; i < count; i++)
            {
                FightProjectileObjects[i].transform.position = new Vector3(10, 10, FightProjectileObjects[i].transform.position.z);

                for (int j = 0; j < 4; j++)
                {
                    FightProjectileObjects[i].transform.GetChild(j).gameObject.SetActive(value);
                }
            }


            // Fight texts are moved to the same spot and their four Text children blanked; the
            // text objects themselves are not activated or deactivated.
            for (int count = FightTextObjects.Count, i = 0; i < count; i++)
            {
                FightTextObjects[i].transform.position = new Vector3(10, 10, FightTextObjects[i].transform.position.z);

                for (int j = 0; j < 4; j++)
                {
                    FightTextObjects[i].transform.GetChild(j).gameObject.GetComponent<Text>().text = "test";
                    FightTextObjects[i].transform.GetChild(j).gameObject.GetComponent<Text>().text = string.Empty;
                }
            }

            FightIntroPanel.SetActive(value);
            AllyPanel.SetActive(value);
            // Four monster-type panels.
            for (int i = 0; i < 4; i++)
            {
                MontypePanels[i].SetActive(value);
            }

            ArenaWaveIntroPanel.SetActive(value);

            AutoTacticsPanel.SetActive(value);
            // One auto-tactics highlight per player slot.
            for (int i = 0; i < 6; i++)
            {
                AutoTactics_playerhighlights[i].SetActive(value);
            }
            auto_healchoiceBtn.SetActive(value);
            auto_healchoiceTick.SetActive(value);
            auto_healchoiceRedcross.SetActive(value);
            auto_attackchoiceBtn.SetActive(value);
            auto_attackchoiceTick.SetActive(value);
            auto_manafunnelchoiceBtn.SetActive(value);
            auto_manafunnelchoiceTick.SetActive(value);
            auto_manafunnelchoiceRedcross.SetActive(value);
            auto_magicattackchoiceBtn.SetActive(value);
            auto_magicattackchoiceTick.SetActive(value);
            auto_magicattackchoiceRedcross.SetActive(value);
            auto_passivechoiceBtn.SetActive(value);
            auto_passivechoiceTick.SetActive(value);
            auto_cooldownchoiceBtn.SetActive(value);
            auto_cooldownchoiceTick.SetActive(value);
            auto_OwnHPchoiceTick.SetActive(value);
            auto_OwnHPchoiceBtn.SetActive(value);
            auto_AnyHPchoiceTick.SetActive(value);
            auto_AnyHPchoiceBtn.SetActive(value);

            FightResultPanel.SetActive(value);
            FightResultContentPanel.SetActive(value);
            FightStatsPanel.SetActive(value);
            FightEndfightDefeatPanel.SetActive(value);
            FightHelpPanel.SetActive(value);
            FightGodFXPanel.SetActive(value);
            FightResult_bookpic.SetActive(value);
            FightResult_bookPlusBtn.SetActive(value);
            FightResult_bookMinusBtn.SetActive(value);
            FightResult_LeaveFightNoItemsBtn.SetActive(value);
            FightResult_LeaveFightGetLootBtn.SetActive(value);

            FightLogPopPanel.SetActive(value);
            FightSurrenderPanel.SetActive(value);

            LoadingPopupPanel.SetActive(value);
        }
    }

    private void set_safety_state()
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
    }

    /// <summary>
    /// Besides the safety step, marks the abort button as showing before switching to the
    /// abortable-action key state.
    /// </summary>
    private void set_abort_state()
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
        abortbutton_showing = true;
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("fight abortable action view");
    }


    #region MONSTER MARK BUTTONS

    /// <summary>
    /// Sets up a pseudo-action of type "marker" with no mana or time cost, for player 0 at level 1.
    /// Target selection then runs through the same abort-and-choose flow as skills and spells.
    /// </summary>
    public void click_on_Mark_Target_Btn()
    {
        set_abort_state();

        hide_all_but_AbortBtn_and_clickabletargets();

        ChooseTargetTypeText.GetComponent<Text>().text = "AUTO TARGET";
        aborting_type = "marker";

        aborting_manacost = 0;
        aborting_timecost = 0;
        playeraborting = 0;
        aborting_level = 1;
        aborting_skillspellnumber = 1;


        show_playertargets(true, 0, "marker", 99, "monster", true, true, false);
    }


    /// <summary>
    /// Closes the targeting view first, then swaps marked_target_monid and refreshes the conditions
    /// of the old and the new monster. A value of -1 or lower means no monster was marked before.
    /// </summary>
    private void set_new_marked_target(int mid)
    {
        abort_Btn_clicked();

        // UNMARK PREVIOUS ONE (if any)
        int previously_marked_monid = marked_target_monid;
        marked_target_monid = mid;

        if (previously_marked_monid > -1)
        {
            // The old id is refreshed only if it is within all_monsters and still listed as
            // active. A monster that has left the active list is logged instead.
            if (calculator.all_monsters.Count > previously_marked_monid && calculator.active_monsters_and_their_ID.Contains(previously_marked_monid))
            {
                calculator.update_monsterconditions(previously_marked_monid);
            }
            else
            {
                Debug.LogError("cannot process monster un-marking for monster " + previously_marked_monid);
            }
        }

        // MARK THE NEW ONE
        if (calculator.all_monsters.Count > marked_target_monid && calculator.active_monsters_and_their_ID.Contains(marked_target_monid))
        {
            calculator.update_monsterconditions(marked_target_monid);
        }
        else
        {
            // The new id gets the same check. A failed check is only logged, and
            // marked_target_monid keeps the new id anyway.
            Debug.LogError("cannot process monster marking for monster " + marked_target_monid);
        }
    }

    #endregion


    #region FIGHT GOD FX
    /// <summary>
    /// Each opening resets the summon choice to monster type 0, count 1, ally side. The summon
    /// button is hidden once allies plus monsters reach 60; for example, 12 allies and 48 monsters
    /// give 60 and hide it.
    /// </summary>
    private void show_fightGodFX()
    {
        FightGodReviveAllBtn.SetActive(DM.GetComponent<SaveLoadScript>().god_revival == true);

        chosen_mobid = 0;
        chosen_mobcount = 1;
        chosen_type_is_ally = true;

        FightGodSummoningPanel.SetActive(DM.GetComponent<SaveLoadScript>().god_summoning == true);
        FightGodSummonNowBtn.SetActive((calculator.active_allies_and_their_ID.Count + calculator.active_monsters_and_their_ID.Count < 60));

        set_godsummon_frame();
        display_godsummon_mon();
        display_godsummon_count();
    }

    /// <summary>
    /// No clamping happens here. The 1 to 9 range comes only from display_godsummon_count hiding
    /// the plus button at 9 and the minus button at 1.
    /// </summary>
    public void change_mobcount(int change)
    {

        chosen_mobcount += change;
        display_godsummon_count();
    }

    private void display_godsummon_count()
    {
        FightGodSummoningMonCountText.GetComponent<Text>().text = string.Empty + chosen_mobcount;
        FightGodSummoningPlusBtn.SetActive((chosen_mobcount < 9));
        FightGodSummoningMinusBtn.SetActive((chosen_mobcount > 1));
    }

    /// <summary>
    /// Moves one type index per unit of change, wrapping at both ends and skipping types flagged
    /// forbidden_for_god_summon. Example with 5 types where 3 and 4 are forbidden: from 2, +1 lands
    /// on 3, scans to 4, stops at the last index, still forbidden, so it falls back to 0. From 0,
    /// -1 wraps to 4, then steps down past 3 to 2.
    /// </summary>
    public void change_godsummon_mob(int change)
    {
        bool mon_is_forbidden = false;

        while (change != 0)
        {
            if (change > 0)
            {
                chosen_mobid++;
                change--;

                if (mon_ref.monstertypes.Count <= chosen_mobid)
                {
                    chosen_mobid = 0;
                }

                mon_is_forbidden = (mon_ref.monstertypes[chosen_mobid].forbidden_for_god_summon == true);
                // The forward scan stops at the last index, so a forbidden entry there is left in
                // place for the check below.
                while (mon_is_forbidden && mon_ref.monstertypes.Count > chosen_mobid + 1)
                {
                    chosen_mobid++;
                    mon_is_forbidden = (mon_ref.monstertypes[chosen_mobid].forbidden_for_god_summon == true);
                }

                // Still forbidden here means every type from the step to the end is forbidden, so
                // the choice wraps to the first type.
                if (mon_ref.monstertypes[chosen_mobid].forbidden_for_god_summon)
                {
                    chosen_mobid = 0;
                }
            }
            else if (change < 0)
            {
                chosen_mobid--;
                change++;

                // Going below zero wraps to the last type before the forbidden check.
                if (chosen_mobid < 0)
                {
                    chosen_mobid = mon_ref.monstertypes.Count - 1;
                }

                mon_is_forbidden = (mon_ref.monstertypes[chosen_mobid].forbidden_for_god_summon == true);
                while (mon_is_forbidden)
                {
                    chosen_mobid--;
                    mon_is_forbidden = (mon_ref.monstertypes[chosen_mobid].forbidden_for_god_summon == true);
                }
            }
        }

        display_godsummon_mon();


    }


    /// <summary>
    /// Only flips the side; the chosen type and count stay.
    /// </summary>
    public void change_godsummon_type()
    {

        chosen_type_is_ally = !chosen_type_is_ally;
        set_godsummon_frame();

    }


    /// <summary>
    /// The frame sprite and the two ticks always show the same side.
    /// </summary>
    private void set_godsummon_frame()
    {
        if (chosen_type_is_ally)
        {
            FightGodSummoningPanel.GetComponent<Image>().sprite = FightGodFrameAlly;
        }
        else
        {
            FightGodSummoningPanel.GetComponent<Image>().sprite = FightGodFrameEnemy;
        }

        FightGodSummoningIsAllyTick.SetActive((chosen_type_is_ally == true));
        FightGodSummoningIsEnemyTick.SetActive(!chosen_type_is_ally);
    }


    /// <summary>
    /// Picture and name both come from the monstertypes entry at chosen_mobid, so that index must
    /// be valid before this runs.
    /// </summary>
    private void display_godsummon_mon()
    {

        FightGodSummoningMonPic.GetComponent<Image>().sprite = (pic_ref.give_mon_pic(mon_ref.monstertypes[chosen_mobid].picture_id));
        FightGodSummoningMonNameText.GetComponent<Text>().text = string.Empty + mon_ref.monstertypes[chosen_mobid].mon_name;

    }


    public void execute_summon()
    {
        if (chosen_type_is_ally)
        {
            execute_god_summon_friend();
        }
        else
        {
            execute_god_summon_enemy();
        }
    }

    /// <summary>
    /// Adds chosen_mobcount copies of the chosen type on the player's side, then plays the blessing
    /// sound and closes the god panel.
    /// </summary>
    private void execute_god_summon_friend()
    {
        summon_ally(chosen_mobid, chosen_mobcount, chosen_mobcount, "friend", 0);

        Music_mgr.play_spell_sound("blessing");

        leave_FightGodFX();
    }


    /// <summary>
    /// Enemies are added one at a time, and a spawn spot is asked for anew for each one.
    /// </summary>
    private void execute_god_summon_enemy()
    {
        SpriteTile.Int2 spawnplace = new SpriteTile.Int2(0, 0);

        for (int i = 0; i < chosen_mobcount; i++)
        {
            spawnplace = calculator.any_spot_close_to_monsters(distance_coords);

            add_monster(chosen_mobid, false, false, spawnplace.x, spawnplace.y, 1, true, false, false);
            // Uses the last index of all_monsters as the monster just added.
            calculator.update_mon_hpbar(calculator.all_monsters.Count - 1);
        }

        Music_mgr.play_spell_sound("blessing");

        leave_FightGodFX();
    }


    /// <summary>
    /// In a god single-player run nobody is revived, but the panel still closes.
    /// </summary>
    public void revive_all_Btn()
    {
        if (!party.god_singleplayerrun)
        {
            for (int i = 0; i < 6; i++)
            {
                // Only slots whose fight status is exactly "dead" are revived.
                if (calculator.fight_playerdata[i].status.Equals("dead"))
                {
                    revive_player(i);
                }
            }
        }

        leave_FightGodFX();
    }



    /// <summary>
    /// Opens only during a player's turn with input allowed. The key state stays on the safety
    /// state until leave_FightGodFX switches it back to "fightturn view".
    /// </summary>
    public void click_on_FightGodBtn()
    {
        if (accepting_player_input == true && playeracting > -1)
        {
            SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();

            FightGodFXPanel.SetActive(true);

            show_fightGodFX();
        }
        else
        {
            Debug.LogError("GOD FX button clicked while actions are not allwowed. action player: " + playeracting);
        }
    }

    public void leave_FightGodFX()
    {
        FightGodFXPanel.SetActive(false);

        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("fightturn view");
    }
    #endregion



    #region FIGHT HELP
    /// <summary>
    /// Same gate as the god panel. The help content is built for the acting player.
    /// </summary>
    public void click_on_FightHelpBtn()
    {
        if (accepting_player_input == true && playeracting > -1)
        {
            SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();

            FightHelpPanel.SetActive(true);

            visualiser.show_fighthelp(playeracting);

            SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("fight help view");
        }
        else
        {
            Debug.LogError("HELP button clicked while actions are not allwowed. action player: " + playeracting);
        }
    }

    /// <summary>
    /// Returns to the fixed "fightturn view" state rather than a saved one.
    /// </summary>
    public void leave_FightHelp()
    {
        FightHelpPanel.SetActive(false);

        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("fightturn view");
    }

    #endregion



    #region POPUP FUNCTIONS

    public void show_bookpic_in_fightresult(Sprite thepic)
    {
        FightResult_bookpic.GetComponent<Image>().sprite = thepic;
    }

    #endregion



    #region FIGHTLOG



    /// <summary>
    /// The log shows pages of 10 lines, and fightlog_start is the index of the first line shown.
    /// Plus moves one page, the 10plus and 10minus handlers move ten pages.
    /// </summary>
    public void fightlogtext_plus_click()
    {
        // Forward steps are not clamped here; show_current_fightlog pulls an index that is past
        // the end back onto the last page.
        fightlog_start += 10;
        show_current_fightlog();
    }

    public void fightlogtext_minus_click()
    {
        // Backward steps stop at the first line.
        fightlog_start = Mathf.Max(fightlog_start - 10, 0);
        show_current_fightlog();
    }


    public void fightlogtext_10plus_click()
    {
        fightlog_start += 100;
        show_current_fightlog();
    }

    public void fightlogtext_10minus_click()
    {
        fightlog_start = Mathf.Max(fightlog_start - 100, 0);
        show_current_fightlog();
    }



    public void fightlogtext_allplus_click()
    {
        // Start of the last page. For 23 lines: 22 - 22 % 10 = 20. For an empty log, C# remainder
        // gives -1 - (-1) = 0.
        fightlog_start = Mathf.Max(0, fightlogtext.Count - 1 - (fightlogtext.Count - 1) % 10);
        show_current_fightlog();
    }

    public void fightlogtext_allminus_click()
    {
        fightlog_start = 0;
        show_current_fightlog();
    }


    private void show_current_fightlog()
    {
        // Only corrects an index at or past the end. For example, 35 lines with a start of 100
        // becomes 34 - 4 = 30.
        if (fightlog_start >= fightlogtext.Count)
        {
            if (fightlogtext.Count < 10)
            {
                fightlog_start = 0;
            }
            else
            {
                fightlog_start = Mathf.Max(0, fightlogtext.Count - 1 - (fightlogtext.Count - 1) % 10);
            }
        }

        fightlogdisplaytext = string.Empty;

        int fightlogtextcount = fightlogtext.Count;
        // Always builds exactly ten rows. Rows past the end of the log are empty but still get
        // their newline, so the text block keeps the same height; the tenth row has no trailing
        // newline.
        for (int j = fightlog_start; j < fightlog_start + 10; j++)
        {
            if (j < fightlogtextcount)
            {
                fightlogdisplaytext += fightlogtext[j];
            }
            else
            {
                fightlogdisplaytext += string.Empty;
            }

            if (j < fightlog_start + 9)
            {
                fightlogdisplaytext += "\n";
            }
        }

        FightLogScrolltext.GetComponent<Text>().text = string.Empty + fightlogdisplaytext;


        // Back buttons and keys are enabled only when an earlier page exists, and forward ones
        // only when lines remain past this page.
        FightLogMinusBtn.SetActive((fightlog_start > 0));
        FightLogPlusBtn.SetActive(fightlog_start + 10 < fightlogtext.Count);
        FightLog10MinusBtn.SetActive((fightlog_start > 0));
        FightLog10PlusBtn.SetActive(fightlog_start + 10 < fightlogtext.Count);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("log page-", (fightlog_start > 0));
        SceneMgr.GetComponent<SceneManagement>().change_key_active("log page-10", (fightlog_start > 0));
        SceneMgr.GetComponent<SceneManagement>().change_key_active("log page+", (fightlog_start + 10 < fightlogtext.Count));
        SceneMgr.GetComponent<SceneManagement>().change_key_active("log page+10", (fightlog_start + 10 < fightlogtext.Count));

        // Integer division gives the page numbers. For 23 lines starting at 20: last page (22 /
        // 10) + 1 = 3, current page 20 / 10 + 1 = 3. An empty log shows "Page 1 of 1", because -1
        // / 10 truncates to 0.
        lastfightlogpage = (fightlogtext.Count - 1) / 10 + 1;
        firstfightlogpage = fightlog_start / 10 + 1;

        FightLogPagesText.GetComponent<Text>().text = "Page " + firstfightlogpage + " of " + lastfightlogpage;
    }


    #endregion



    #region SURRENDER CHOICE

    /// <summary>
    /// Saves the current key state into pre_log_keystate, the same slot the log view uses, so
    /// hide_surrender_panel can restore it.
    /// </summary>
    public void click_on_SurrenderBtn()
    {
        if (accepting_player_input == true && playeracting > -1)
        {
            pre_log_keystate = SceneMgr.GetComponent<SceneManagement>().key_state + string.Empty;

            SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
            FightSurrenderPanel.SetActive(true);
            SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("fight surrender choice");
        }
    }

    public void hide_surrender_panel()
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
        FightSurrenderPanel.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state(string.Empty + pre_log_keystate);
    }

    /// <summary>
    /// Blocks input and clears the acting player before handing off to SceneManagement's surrender
    /// load.
    /// </summary>
    public void surrender_load()
    {
        accepting_player_input = false;
        playeracting = -1;

        FightSurrenderPanel.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().do_fightsurrender_load();
    }

    /// <summary>
    /// Every player who is neither fled nor dead goes through process_playerdeath before the loss
    /// is declared.
    /// </summary>
    public void surrender_die()
    {
        // KILL ALL PLAYERS
        for (int i = 0; i < 6; i++)
        {
            if (calculator.fight_playerdata[i].status.Equals("fled"))
            {
                continue;
            }
            else if (calculator.fight_playerdata[i].status.Equals("dead"))
            {
                continue;
            }
            else
            {
                process_playerdeath(i);
            }
        }

        // declare_loss rewrites this to "fled" if any player had fled, so surrendering with a fled
        // member ends as a flight.
        fightoutcome = "defeat";
        Debug.Log("declare_loss flag 'surrender'");
        accepting_player_input = false;
        playeracting = -1;

        FightSurrenderPanel.SetActive(false);
        declare_loss();
    }

    #endregion



    #region SHOW LOG


    public void click_on_FightLogBtn()
    {
        // && binds tighter than ||, so the log opens either during an input-accepting player turn
        // or after any of the three fight outcomes.
        if (accepting_player_input == true && playeracting > -1 || (fightoutcome.Equals("victory") || fightoutcome.Equals("defeat") || fightoutcome.Equals("fled")))
        {
            pre_log_keystate = SceneMgr.GetComponent<SceneManagement>().key_state + string.Empty;

            SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
            // Each opening starts on the first page.
            fightlog_start = 0;
            show_current_fightlog();
            FightLogPopPanel.SetActive(true);
            SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("fight log view");
        }
        else
        {
            Debug.LogError("LOG button clicked while actions are not allwowed. action player: " + playeracting);
        }
    }



    public void increase_fightspeed()
    {
        visualiser.increase_fightspeed();
    }

    public void decrease_fightspeed()
    {
        visualiser.decrease_fightspeed();
    }


    /// <summary>
    /// Reloads fight options from the save data. With reset_speed false, a speed changed during the
    /// fight is kept. The fade time is half the saved value, so a saved 3 becomes 1.5. The
    /// difficulty is copied to the calculator and the non-player script so all three agree.
    /// </summary>
    private void read_fightoptions(bool reset_speed)
    {
        if (reset_speed)
        {
            fightspeedstep = DM.GetComponent<SaveLoadScript>().fightspeed;
        }

        visualiser.show_fightspeed();

        fight_messages_wanted = (DM.GetComponent<SaveLoadScript>().fightmessages_wanted.Equals("YES"));

        // When fight messages are wanted, both choice texts start blank.
        if (fight_messages_wanted)
        {
            FightmessageChoice_TopText.GetComponent<Text>().text = string.Empty;
            FightmessageChoice_BottomText.GetComponent<Text>().text = string.Empty;
        }

        fight_messages_fadetime = 0.5f * DM.GetComponent<SaveLoadScript>().fightmessage_fadetime;

        difficulty = DM.GetComponent<SaveLoadScript>().what_is_difficulty();
        calculator.difficulty = difficulty;
        nonplayerscript.difficulty = difficulty;
    }

    public void hide_fightlog()
    {
        // Options are reread without resetting the speed, then the key state saved when the log
        // opened is restored.
        read_fightoptions(false);

        FightLogPopPanel.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state(string.Empty + pre_log_keystate);
    }
    #endregion



    #region AUTO-TACTICS

    /// <summary>
    /// Cancels any pending timed step by clearing the flag, the trigger time and the step name.
    /// </summary>
    private void clear_popup()
    {
        waiting_on_timer = false;
        waiting_timertrigger = 0f;
        waiting_for_what = string.Empty;
    }





    #endregion


    #region EOL TURN ANIMATION

    /// <summary>
    /// These handlers only forward button clicks to the visualiser, which holds the auto-tactics
    /// state.
    /// </summary>
    public void autochoices_playerclicked(int pl)
    {
        visualiser.autochoices_playerclicked(pl);
    }

    public void autochoices_interruptMinus_clicked()
    {
        visualiser.autochoices_interruptMinus_clicked();
    }

    public void autochoices_interruptPlus_clicked()
    {
        visualiser.autochoices_interruptPlus_clicked();
    }


    public void autochoices_MagicCapMinus_clicked()
    {
        visualiser.autochoices_MagicCapMinus_clicked();
    }

    public void autochoices_MagicCapPlus_clicked()
    {
        visualiser.autochoices_MagicCapPlus_clicked();
    }



    public void autochoices_choose_attack()
    {
        visualiser.autochoices_choose_attack();
    }

    public void autochoices_choose_manafunnel()
    {
        visualiser.autochoices_choose_manafunnel();
    }


    public void autochoices_rotate_autoattack_spell()
    {
        visualiser.rotate_autoattack_spell();
    }

    public void autochoices_choose_passive()
    {
        visualiser.autochoices_choose_passive();
    }

    public void autochoices_choose_magicattack()
    {
        visualiser.autochoices_choose_magicattack();
    }


    public void autochoices_activate_cooldown()
    {
        visualiser.autochoices_activate_cooldown();
    }

    public void autochoices_deactivate_cooldown()
    {
        visualiser.autochoices_deactivate_cooldown();
    }



    public void autochoices_activate_sprint()
    {
        visualiser.autochoices_activate_sprint();
    }

    public void autochoices_deactivate_sprint()
    {
        visualiser.autochoices_deactivate_sprint();
    }

    public void autochoices_activate_QArestriction()
    {
        visualiser.autochoices_activate_QArestriction();
    }

    public void autochoices_deactivate_QArestriction()
    {
        visualiser.autochoices_deactivate_QArestriction();
    }

    public void autochoices_activate_heal()
    {
        visualiser.autochoices_activate_heal();
    }

    public void autochoices_deactivate_heal()
    {
        visualiser.autochoices_deactivate_heal();
    }


    public void autochoices_choose_ownHP()
    {
        visualiser.autochoices_choose_ownHP();
    }

    public void autochoices_choose_anyHP()
    {
        visualiser.autochoices_choose_anyHP();
    }

    #endregion



    #region SHOW AUTOTACTICS

    /// <summary>
    /// Saves the key state here and sets the intro flag. This lets show_autotactics pass its input
    /// gate outside a player turn and keeps it from overwriting previous_key_state.
    /// </summary>
    public void show_autotactics_from_intromenu()
    {
        previous_key_state = string.Empty + SceneMgr.GetComponent<SceneManagement>().key_state;
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();

        still_in_fightintromode_when_showing_autotactics = true;
        Music_mgr.play_turnpage_sound();

        show_autotactics();
    }

    public void show_autotactics()
    {
        // Outside the intro, the panel opens only while input is accepted. Otherwise
        // interruptclicked is set instead of opening anything.
        if (accepting_player_input == true || still_in_fightintromode_when_showing_autotactics == true)
        {
            if (!still_in_fightintromode_when_showing_autotactics)
            {
                previous_key_state = string.Empty + SceneMgr.GetComponent<SceneManagement>().key_state;
                SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
            }

            // The panel always starts on the first player.
            autochoice_playershown = 0;

            // Portraits come from each player's class and picture index for all six slots.
            for (int i = 0; i < 6; i++)
            {
                AutoTactics_playerimages[i].GetComponent<Image>().sprite = (pic_ref.give_playerclass_pic(players[i].plclass, players[i].plpic_index));
            }

            visualiser.display_tacticsplayerhighlight();
            visualiser.display_autotactics();

            AutoTacticsPanel.SetActive(true);
            SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("fight autotactics view");
        }
        else
        {
            interruptclicked = true;
        }
    }

    /// <summary>
    /// Clears the intro flag so later openings save the key state themselves, then restores
    /// previous_key_state.
    /// </summary>
    public void leave_autotactics()
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();

        still_in_fightintromode_when_showing_autotactics = false;

        AutoTacticsPanel.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state(string.Empty + previous_key_state);
    }

    #endregion



    #region FIGH TEXTS AT PLAYER HPs
    /// <summary>
    /// Writes on the player's own HP panel overlay. Any type other than damage, poison or heal is
    /// logged and shown as damage.
    /// </summary>
    public void show_playerpanel_hpimpact(int impact, string ttype, int pl)
    {
        if (ttype.Equals("damage"))
        {
            overlaytexts[pl].GetComponent<FightTextBehaviour>().show_playerpaneldamage(impact);
        }
        else if (ttype.Equals("poison"))
        {
            overlaytexts[pl].GetComponent<FightTextBehaviour>().show_playerpanelpoison(impact);
        }

        else if (ttype.Equals("heal"))
        {
            overlaytexts[pl].GetComponent<FightTextBehaviour>().show_playerpanelheal(impact);
        }
        else
        {
            Debug.LogError("unsupported fight text type: " + ttype);
            overlaytexts[pl].GetComponent<FightTextBehaviour>().show_playerpaneldamage(impact);
        }
    }



    /// <summary>
    /// Converts the tile to a screen position relative to the arena centre's screen position, which
    /// is the offset the fight text is placed with.
    /// </summary>
    public void show_miss(int x, int y)
    {
        Vector3 screenpos2 = TheCamera.GetComponent<Camera>().WorldToScreenPoint(Tile.MapToWorldPosition(new Int2(x, y)));
        Vector3 screenpos_mapcenter = TheCamera.GetComponent<Camera>().WorldToScreenPoint(ArenaCenter.transform.position);

        screenpos2 = screenpos2 - screenpos_mapcenter;

        FightTextObjects[next_to_use_fighttextobject].GetComponent<FightTextBehaviour>().show_miss(screenpos2.x, screenpos2.y);

        // PREPARE FOR NEXT FIGHT INDICATOR
        next_to_use_fighttextobject++;
        // FightTextObjects is used as a ring. The index wraps at the smaller of the pool size and
        // restriction_FightTexts; with 20 objects and a limit of 12, only indices 0 to 11 are
        // reused, and the oldest text is overwritten.
        if (Mathf.Min(FightTextObjects.Count, restriction_FightTexts) <= next_to_use_fighttextobject)
        {
            next_to_use_fighttextobject = 0;
        }
    }

    /// <summary>
    /// Same placement and ring handling as show_miss. An unknown type falls back to the damage
    /// style after logging.
    /// </summary>
    public void show_hpimpact(int impact, string ttype, int x, int y)
    {
        Vector3 screenpos2 = TheCamera.GetComponent<Camera>().WorldToScreenPoint(Tile.MapToWorldPosition(new Int2(x, y)));
        Vector3 screenpos_mapcenter = TheCamera.GetComponent<Camera>().WorldToScreenPoint(ArenaCenter.transform.position);

        screenpos2 = screenpos2 - screenpos_mapcenter;

        if (ttype.Equals("damage"))
        {
            FightTextObjects[next_to_use_fighttextobject].GetComponent<FightTextBehaviour>().show_damage(screenpos2.x, screenpos2.y, impact);
        }

        else if (ttype.Equals("poison"))
        {
            FightTextObjects[next_to_use_fighttextobject].GetComponent<FightTextBehaviour>().show_poison(screenpos2.x, screenpos2.y, impact);
        }

        else if (ttype.Equals("heal"))
        {
            FightTextObjects[next_to_use_fighttextobject].GetComponent<FightTextBehaviour>().show_heal(screenpos2.x, screenpos2.y, impact);
        }

        else
        {
            Debug.LogError("unsupported fight text type: " + ttype);
            FightTextObjects[next_to_use_fighttextobject].GetComponent<FightTextBehaviour>().show_damage(screenpos2.x, screenpos2.y, impact);
        }


        // PREPARE FOR NEXT FIGHT INDICATOR
        next_to_use_fighttextobject++;
        if (Mathf.Min(FightTextObjects.Count, restriction_FightTexts) <= next_to_use_fighttextobject)
        {
            next_to_use_fighttextobject = 0;
        }
    }





    #endregion


    #region END FIGHT
    /// <summary>
    /// Only shows the loading popup and arms the "execute_end_with_loot" step one second later; the
    /// loot itself is handled when that step runs.
    /// </summary>
    public void leave_fight_get_loot()
    {
        LoadingPopupPanel.SetActive(true);

        waiting_for_what = "execute_end_with_loot";
        waiting_timertrigger = Time.time + 1f; // this is a number high enough that the loading popup can appear.
        waiting_on_timer = true;
    }

    private void execute_leavefightgetloot()
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();

        // A negative gold result is logged and replaced by 666 before being added to the party.
        if (gold_earned < 0)
        {
            Debug.LogError("setting gold result to 666 because it was negative: " + gold_earned);
            gold_earned = 666;
        }

        SceneMgr.GetComponent<InventoryScreenHandler>().lootgoldgain = gold_earned;
        party.partygold += gold_earned;

        // Without the take-all setting, all loot goes to the inventory screen's loot list and the
        // party opens the inventory.
        if (!party.just_take_items_after_fight)
        {
            SceneMgr.GetComponent<InventoryScreenHandler>().lootitems = new List<Itemclass>();

            int loot_count = loot_earned.Count;
            // Walking backward lets RemoveAt drop each item without shifting unvisited ones. The
            // new list is reversed: earned [A, B, C] becomes lootitems [C, B, A], and loot_earned
            // ends empty.
            for (int i = loot_count - 1; i > -1; i--)
            {
                Itemclass movingitem = loot_earned[i];
                SceneMgr.GetComponent<InventoryScreenHandler>().lootitems.Add(movingitem);
                loot_earned.RemoveAt(i);
            }

            SceneMgr.GetComponent<SceneManagement>().go_to_inventory_from_worldview(0, false, true, true);
        }
        else
        {
            // TAKE ALL ITEMS
            int loot_count = loot_earned.Count;
            for (int i = loot_count - 1; i > -1; i--)
            {
                Itemclass movingitem = loot_earned[i];

                // Items go to the inventory when the setting is "INVENTORY", or "WHAT IS OPEN"
                // while the inventory is shown. Every other case, including any other setting
                // value, sends them to the stash.
                if (DM.GetComponent<SaveLoadScript>().whereto_loottakeall.Equals("INVENTORY") || (DM.GetComponent<SaveLoadScript>().whereto_loottakeall.Equals("WHAT IS OPEN") && party.invorstashshown.Equals("inv")))
                {
                    party.partyinvitems.Add(movingitem);
                }
                else
                {
                    party.partystashitems.Add(movingitem);
                }

                loot_earned.RemoveAt(i);
            }

            SceneMgr.GetComponent<SceneManagement>().noloot_exitfromfight();
        }
    }

    public void leave_fight_no_items()
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();

        // With fightdeath_ch3 set, the fight leads straight to the elf revival and no gold is
        // added.
        if (fightdeath_ch3)
        {
            waiting_on_timer = false;

            LoadingPopupPanel.SetActive(true);
            SceneMgr.GetComponent<SceneManagement>().go_to_elf_revival();
            Music_mgr.stop_gameover_sound();
        }
        else
        {
            waiting_on_timer = false;

            if (gold_earned < 0)
            {
                Debug.LogError("setting gold result to 666 because it was negative: " + gold_earned);
                gold_earned = 666;
            }

            // On this path gold is added right away, and the scene change waits one second behind
            // the loading popup as "end_noloot".
            party.partygold += gold_earned;

            LoadingPopupPanel.SetActive(true);
            waiting_for_what = "end_noloot";
            waiting_timertrigger = Time.time + 1f;
            waiting_on_timer = true;
            Music_mgr.stop_gameover_sound();
        }
    }


    private void end_fight_no_loot()
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
        SceneMgr.GetComponent<SceneManagement>().noloot_exitfromfight();
    }




    /// <summary>
    /// Every one of the six players loses experience, alive or dead. Fled players lose 3 percent of
    /// what they need for the next level, the others 10 percent. Multiplying before dividing keeps
    /// integer precision: with 1234 needed, 1234 * 3 / 100 = 37.
    /// </summary>
    private void declare_fled()
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
        waiting_on_timer = false;

        visualiser.hide_playeractionchoices();

        Debug.Log("YOU FLED!");
        for (int i = 0; i < 6; i++)
        {
            if (calculator.fight_playerdata[i].status.Equals("fled"))
            {
                // THIS PLAYER GETS LESS PUNISHED BECAUSE THEY FLED

                int negative_exp_percentage = 3;// 3% EXP LOSS

                int punish_exp = players[i].what_exp_needed_for_next_level(0, difficulty) * negative_exp_percentage / 100;
                players[i].lose_exp(punish_exp);
            }
            else
            {
                // THESE PLAYERS GET PUNISHED MORE BECAUSE THEY DID NOT FLEE

                int negative_exp_percentage = 10;

                int punish_exp = players[i].what_exp_needed_for_next_level(0, difficulty) * negative_exp_percentage / 100;
                players[i].lose_exp(punish_exp);
            }
        }

        waiting_for_what = "end_fled";
        waiting_timertrigger = Time.time + 1f;
        waiting_on_timer = true;
    }


    public void declare_loss()
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
        // Stops any pending timed step before deciding the outcome.
        waiting_on_timer = false;

        bool someone_fled = false;
        for (int i = 0; i < 6; i++)
        {
            if (calculator.fight_playerdata[i].status.Equals("fled"))
            {
                someone_fled = true;
            }
        }

        // A single fled player turns the whole defeat into a flight with the flee penalties.
        if (someone_fled)
        {
            fightoutcome = "fled";
            declare_fled();
        }
        else
        {
            visualiser.hide_playeractionchoices();

            for (int i = 0; i < 6; i++)
            {
                // In the MIN-based special arena, players keep their stats and lose no experience.
                if (this_is_MIN_based_specialarena)
                {
                    //SEE TO IT THAT THEY DONT DESPAWN!
                }
                else if (!party.god_singleplayerrun || i == 0)
                {
                    // Unity's integer Random.Range excludes the max, so HP becomes 70 to 84
                    // percent of max and SP becomes max divided by 6 to 9. For example, 200 max HP
                    // with a roll of 77 gives 154, and 90 max SP with a roll of 6 gives 15.
                    players[i].plhp = (players[i].plhpmax * UnityEngine.Random.Range(70, 85) / 100);
                    players[i].plsp = (players[i].plspmax / UnityEngine.Random.Range(6, 10));

                    int negative_exp_percentage = 10;

                    // The same 10 percent experience loss as non-fled players in a flight.
                    int punish_exp = players[i].what_exp_needed_for_next_level(0, difficulty) * negative_exp_percentage / 100;
                    players[i].lose_exp(punish_exp);
                }
            }

            // The defeat step runs one second after the penalties.
            waiting_for_what = "end_defeat";
            waiting_timertrigger = Time.time + 1f;
            waiting_on_timer = true;
        }
    }




    public void declare_victory()
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();

        waiting_on_timer = false;

        visualiser.hide_playeractionchoices();


        // NO FLEE & CHASM not considering whether they fled or not
        if (!no_flee || this_is_endfight == true)
        {
            // show the victory screen immediately
            waiting_for_what = "end_victoryscreen";
            waiting_timertrigger = Time.time + 1f;
            waiting_on_timer = true;
        }
        else if (party.currentmap == 58)
        {

            accepting_player_input = false;

            // do the epilogue preparations
            waiting_for_what = "epilogue_prep";

            // do the victory fanfare
            waiting_timertrigger = Time.time + 1.5f;
            waiting_on_timer = true;

            // Quest 233 is fulfilled only while it is still "unknown" and at least one party
            // member has the "DARK LORD" feat.
            if (party.what_is_queststatus(233).Equals("unknown"))
            {
                bool isDarkLord = false;

                for (int i = 0; i < 6; i++)
                {
                    if (players[i].playerfeats.Contains("DARK LORD"))
                    {
                        isDarkLord = true;
                    }
                }

                if (isDarkLord)
                {
                    party.update_quest_as_fulfilled(233, true);
                }
            }
        }
        else
        {
            // A no-flee fight on any other map is logged and treated like a normal victory.
            Debug.LogWarning("no_flee fight but not in map58 chasm like expected. map: " + party.currentmap);
            waiting_for_what = "end_victoryscreen";
            waiting_timertrigger = Time.time + 1f;
            waiting_on_timer = true;
        }
    }




    /// <summary>
    /// Runs as the "epilogue_prep" step. It swaps the music for the fanfare and arms the "epilogue"
    /// step 2.5 seconds later.
    /// </summary>
    private void execute_epilogue_prep()
    {
        Music_mgr.stop_music();
        Music_mgr.play_fanfare_sound();

        waiting_for_what = "epilogue";
        waiting_timertrigger = Time.time + 2.5f;
        waiting_on_timer = true;
    }
    /// <summary>
    /// Last step of the chain: shows the loading popup, sets the safety key state and leaves for
    /// the epilogue scene.
    /// </summary>
    private void execute_epilogue()
    {
        LoadingPopupPanel.SetActive(true);

        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
        SceneMgr.GetComponent<SceneManagement>().go_to_epilogue();
    }
    #endregion
}
