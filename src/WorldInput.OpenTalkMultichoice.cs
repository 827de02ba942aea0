using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using SpriteTile;

public partial class WorldInput : MonoBehaviour {

    //this is the "walk around and click" part of the game
    // so the user clicking on their Open, Find, Talk buttons
    // or going to the travel screen (if they stood on a travel tile)
    // or, if they selected a spell that's to be applied here on the map, near an applicable action, advertize that possibility

    private void execute_open_chest(int index)
    {
       
       clear_pathfinding_variables();
        // Main buttons are locked here, and nothing in this method unlocks them.
        accepting_mainBtn_clicks = false;
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state(); //so user might press key when it's partly faded in?
        
        chestx_eoc = openable_chests[index].x;
        chesty_eoc = openable_chests[index].y;
        chestid_eoc = openable_chests[index].id;
        
        difficulty = DM.GetComponent<SaveLoadScript>().what_is_difficulty();
        
        // A chest id of 0 or below, or one missing from chest_specifics, only logs an error. The
        // pathfinding clear and click lock above have already run by then.
        if (chestid_eoc > 0 & themap.chest_specifics.ContainsKey(chestid_eoc))
        {
            thischest_eoc = themap.chest_specifics[chestid_eoc];
            supereasy_eoc = false;
            pskill_eoc = party.partyskill_highestpl_and_aggregate_rating((int)PlayerSkillCat.PICK); //returns the highest lockpicking skill in the party. (int!)
            // Only the .y component of the returned pair feeds the roll.
            partyskill_eoc = (int)((float)1.0f * pskill_eoc.y);

            doorlockcomplexity_eoc = thischest_eoc.difficulty_to_get;
           
            // Scales the stored lock value by the difficulty setting as 79 + 7 * difficulty
            // percent. Difficulty 0 gives 79 percent, difficulty 3 gives exactly 100, and each
            // step adds 7.
            diff_setting_Factor_eoc = 79 + 7 * difficulty; //within a map the door's difficulty is constant.  But its *computation* is compared against a changeable game val. value:range is defined in code. 
            // Integer division truncates: a lock of 80 at difficulty 0 becomes 80 * 79 / 100 = 63.
            doorlockcomplexity_eoc = (doorlockcomplexity_eoc * diff_setting_Factor_eoc) / 100;

            diff_text_eoc = "Might want to retry.";
            // The 0.0001 offsets keep the division defined when party skill is 0, and that case
            // yields a ratio far above 1.35 and the harshest hint. The ratio only picks the hint
            // text and takes no part in the success test.
            diff_ratio_eoc = ((float)doorlockcomplexity_eoc + 0.0001f) / ((float)partyskill_eoc + 0.0001f);
            // Chest thresholds are 1.05, 1.09, 1.18, 1.24 and 1.35, nested so the last one passed
            // wins. A lock of 70 against skill 60 (ratio about 1.17) reads "This looks very
            // tough."
            if (diff_ratio_eoc > 1.05f)
            {
                diff_text_eoc = "This looks tough.";
                if (diff_ratio_eoc > 1.09f)
                {
                    diff_text_eoc = "This looks very tough.";
                    if (diff_ratio_eoc > 1.18f)
                    {
                        diff_text_eoc = "May be beyond your skills.";
                        if (diff_ratio_eoc > 1.24f)
                        {
                            diff_text_eoc = "Too tough for you.";
                            if (diff_ratio_eoc > 1.35f)
                            {
                                diff_text_eoc = "Way beyond your skills.";
                            }
                        }
                    }
                }
            }
            // Roll percentage is 70 plus five draws of 0 to 9 (integer Random.Range excludes its
            // maximum) plus a rare bonus. Random.Range(1, 100) gives 1 to 99, and only 86 to 99
            // leave anything after subtracting 85, so the bonus is usually 0 and at most 14. The
            // total runs from 70 to 129 and averages about 93.
            skillperc_eoc = 70 + Random.Range(0, 10) + Random.Range(0, 10) + Random.Range(0, 10) + Random.Range(0, 10) + Random.Range(0, 10) + Mathf.Max(0, Random.Range(1, 100) - 85);
           
            // Integer math truncates: party skill 60 at 95 percent gives 5700 / 100 = 57. The
            // spell benefit below is added after this, so it is never scaled by the percentage.
            skillroll_eoc = (partyskill_eoc * skillperc_eoc) / 100;
            // Only reached when skill times percentage is below 100, that is party skill 0, or 1
            // with a percentage under 100. The replacement runs from 0 to 6, and since the floor
            // of 2 below still applies, only 3 to 6 change the outcome. Doors have no such
            // replacement.
            if (skillroll_eoc < 1)
            {
                skillroll_eoc = Random.Range(0, 3) + Random.Range(0, 3) + Random.Range(0, 3); // so that  skill 0 counts more than 0: it has a tiny chance at succeeding
            }

          
            used_unlockspell_eoc = false;
            // The benefit is spent on this attempt whether or not it succeeds. Being added after
            // the percentage, a benefit of 10 adds exactly 10.
            if (unlockspellbenefit > 0)
            {
                skillroll_eoc = skillroll_eoc + unlockspellbenefit;
                used_unlockspell_eoc = true;
                unlockspellbenefit = 0; //and flush out the remaining unlock spell stuff so it won't continue from here, even if the user quits when this is done.
            }

            // The floor is applied after the spell benefit, so every attempt rolls at least 2 and
            // any lock that scales down to 0 or 1 always opens.
            skillroll_eoc = Mathf.Max(skillroll_eoc, 2); //minimum for level zero non-explorer

            // Strictly greater: a roll equal to the scaled lock value fails.
            if (skillroll_eoc > doorlockcomplexity_eoc)
            {
                supereasy_eoc = true;
            }

            if (supereasy_eoc)
            {

                // The chest is recorded as looted before its loot is handed out, so the
                // achievement check further down runs after this chest is recorded.
                party.record_a_chest_being_looted(party.currentmap, chestx_eoc, chesty_eoc);

                Music_mgr.stop_music(); //unsurprising during open door sequence.  So take a different sound than what's playing anyway
                Music_mgr.play_world_sound("unlock");

                //A gain in skill.
                party.check_for_skillgain_in_combined_skilluse((int)PlayerSkillCat.PICK, difficulty);

                give_loot(thischest_eoc);
                
                //and maybe you've just found the last of the chests that give an achievement and all are gone.
                ach_check = DM.GetComponent<SaveLoadScript>().check_after_chest_opened(party.currentmap, chestx_eoc, chesty_eoc);

                // An empty string from the check means no achievement was completed. The popup is
                // also skipped whenever all popups are hidden.
                if (!ach_check.Equals(System.String.Empty) && !DM.GetComponent<SaveLoadScript>().hide_all_popups)
                {
                    SceneMgr.GetComponent<PopupManager>().popup_MapMood("ACHIEVEMENT MET:\n"+ach_check, false, "gold");
                }

               
            }
            else
            {
                if (!used_unlockspell_eoc)
                {
                MessageText.GetComponent<Text>().text = "You failed to pick the lock. " + diff_text_eoc;
                counter_till_message_cleared = 9; //a little higher, so that when landing on a trigger within the next few seconds, this info will still display
                }
                else
                {
                MessageText.GetComponent<Text>().text = "You failed to pick the lock, despite magic boost. " + diff_text_eoc;
                counter_till_message_cleared = 9; //a little higher, so that when landing on a trigger within the next few seconds, this info will still display
                }

                
             Music_mgr.play_fail_sound();
            }
            

            check_for_actionable_tiles(false);         
        }
        else
        {
            Debug.LogError("undefined chestid in map " + party.currentmap + ": " + chestid_eoc);
        }

    }

    private void execute_open_door(int index)
    {
       
       clear_pathfinding_variables();
        accepting_mainBtn_clicks = false;
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state(); //so user might press key when it's partly faded in?
        
        doorx_eod = openable_doors[index].x;
        doory_eod = openable_doors[index].y;
        doorid_eod = openable_doors[index].id;

        difficulty = DM.GetComponent<SaveLoadScript>().what_is_difficulty();

        // Door id 9 never opens, and id 8 opens only with its key. Neither rolls, spends the spell
        // benefit, grants skill or calls check_for_actionable_tiles, and both switch back to the
        // walk view themselves.
        if (doorid_eod == 9)
        {
            MessageText.GetComponent<Text>().text = "This is a powerful magical barrier. You don't know how to pass it.";
            counter_till_message_cleared = 9; //a little higher, so that when landing on a trigger within the next few seconds, this info will still display

            
            Music_mgr.play_fail_sound();
            SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("walk view");
        }
        else if (doorid_eod == 8)
        {
            keyid_eod = themap.what_key_needed_for_door8(doorx_eod, doory_eod);
            if (party.do_I_have_the_key(party.currentmap, keyid_eod))
            {
                party.record_a_door_being_unlocked(party.currentmap, doorx_eod, doory_eod);
                Music_mgr.play_world_sound("unlock");

                MessageText.GetComponent<Text>().text = "You open the door with your key!";
                counter_till_message_cleared = 9; //a little higher, so that when landing on a trigger within the next few seconds, this info will still display

            }
            else
            {
                MessageText.GetComponent<Text>().text = "This lock cannot be picked.  And you don't have the key.";
                counter_till_message_cleared = 9; //a little higher, so that when landing on a trigger within the next few seconds, this info will still display

                Music_mgr.play_fail_sound(); ;
            }
            SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("walk view");
        }
        else if (doorid_eod > 0 & themap.door_difficulties.ContainsKey(doorid_eod)) //doorid 0 is a wooden door that isn't locked. & doorid=1 is a thin wall.
        {
            doorlockcomplexity_eod = themap.door_difficulties[doorid_eod];
            used_unlockspell_eod = false;
            supereasy_eod = false;

            diff_text_eod = "Might want to retry.";
            // Placeholder ratio; only the picking branch below overwrites it.
            diff_ratio_eod = 1;
            // Id 1 always opens without a roll, so no spell benefit is spent and the skill and
            // ratio fields stay at their defaults.
            if (doorid_eod == 1)
            {
                supereasy_eod = true; // then 'skillroll_eod' can remain a zero value (unused) 
            }
            else
            {
               
                
                pskill_eod = party.partyskill_highestpl_and_aggregate_rating((int)PlayerSkillCat.PICK); //returns the highest lockpicking skill in the party + an aggregate value. (int!)
                partyskill_eod = (int)((float)1.0f * pskill_eod.y);

                // so, if the game setting is very easy, lockcomplexity should be 79% its normal, e.g. the door/chest difficulty number 80 should come out as '63'
                diff_setting_Factor_eod = 79 + 7 * difficulty; //within a map the door's difficulty is constant.  But its *computation* is compared against a changeable game val. value:range is defined in code.
                                                               //higher difficulties ask for more skill-ups
                doorlockcomplexity_eod = (doorlockcomplexity_eod * diff_setting_Factor_eod) / 100;

                // The offsets avoid a division by zero, and the ratio only chooses the hint. It
                // uses party skill before the solo bonus below, so the hint ignores that bonus.
                diff_ratio_eod = ((float)doorlockcomplexity_eod + 0.0001f) / ((float)partyskill_eod + 0.0001f);

                // Door thresholds are lower than the chest ones: 1.02, 1.06, 1.14, 1.2 and 1.35.
                // The same lock of 70 against skill 60 reads "May be beyond your skills." here.
                if (diff_ratio_eod > 1.02f)
                {
                    diff_text_eod = "This looks tough.";
                    if (diff_ratio_eod > 1.06f)
                    {
                        diff_text_eod = "This looks very tough.";
                        if (diff_ratio_eod > 1.14f)
                        {
                            diff_text_eod = "May be beyond your skills.";
                            if (diff_ratio_eod > 1.2f)
                            {
                                diff_text_eod = "Too tough for you.";
                                if (diff_ratio_eod > 1.35f)
                                {
                                    diff_text_eod = "Way beyond your skills.";
                                }
                            }
                        }
                    }
                }

                // Same percentage spread as for chests: 70 to 129, about 93 on average.
                skillperc_eod = 70 + Random.Range(0, 10) + Random.Range(0, 10) + Random.Range(0, 10) + Random.Range(0, 10) + Random.Range(0, 10) + Mathf.Max(0, Random.Range(1, 100) - 85);

                // Soloing adds 0 to 9 points to party skill (three draws of 0 to 2 and three of 0
                // to 1). This happens before the percentage is applied, so the bonus is scaled
                // with it. Chests get no such bonus.
                if (party.am_I_soloing())
                {
                    partyskill_eod = partyskill_eod + Random.Range(0, 3) + Random.Range(0, 3) + Random.Range(0, 3) + Random.Range(0, 2) + Random.Range(0, 2) + Random.Range(0, 2);
                }
                // Truncating integer math as for chests: skill 60 at 95 percent gives 57.
                skillroll_eod = (partyskill_eod * skillperc_eod) / 100;

                if (unlockspellbenefit > 0)
                {
                    skillroll_eod = skillroll_eod + unlockspellbenefit;
                    used_unlockspell_eod = true;
                    unlockspellbenefit = 0; //and flush out the remaining unlock spell stuff so it won't continue from here, even if the user quits when this is done.
                }

                // As for chests, the floor comes after the spell benefit, so a scaled lock below 2
                // always opens.
                skillroll_eod = Mathf.Max(skillroll_eod, 2); //minimum for level zero non-explorer

                // A roll equal to the scaled lock value fails.
                if (skillroll_eod > doorlockcomplexity_eod)
                {
                    supereasy_eod = true;
                }
            }

            
            // Both a won roll and a thin wall (id 1) land here, so both reach the skill-gain
            // check.
            if (supereasy_eod)
            {
                party.record_a_door_being_unlocked(party.currentmap, doorx_eod, doory_eod);
                Music_mgr.play_world_sound("unlock");
              
                if (!used_unlockspell_eod)
                {
                    MessageText.GetComponent<Text>().text = "\nDoor unlocked!\n";
                    counter_till_message_cleared = 9; //a little higher, so that when landing on a trigger within the next few seconds, this info will still display
                }
                else
                {
                    MessageText.GetComponent<Text>().text = "Door unlocked with some magic boost.";
                    counter_till_message_cleared = 9; //a little higher, so that when landing on a trigger within the next few seconds, this info will still display
                }

                //A gain in skill.
                party.check_for_skillgain_in_combined_skilluse((int)PlayerSkillCat.PICK, difficulty);
            }
            else
            {
                if (!used_unlockspell_eod)
                {
                MessageText.GetComponent<Text>().text = "You failed to pick the lock. " + diff_text_eod;
                counter_till_message_cleared = 9; //a little higher, so that when landing on a trigger within the next few seconds, this info will still display
                }
                else
                {
                MessageText.GetComponent<Text>().text = "You failed to pick the lock, despite magic boost. " + diff_text_eod;
                counter_till_message_cleared = 9; //a little higher, so that when landing on a trigger within the next few seconds, this info will still display
                }

                Music_mgr.play_fail_sound();
            }
           
            check_for_actionable_tiles(false);         
        }
        else
        {
            Debug.LogError("undefined doorid in map " + party.currentmap + ": " + doorid_eod);
        }

    }

    public void abort_multichoice_Btn_click()
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
        MultiChoicePanel.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("walk view");
    }

    public void abort_choosespell_Btn_click()
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
        ChooseMapSpellPanel.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("walk view");
    }

    public void abort_choosespellTarget_Btn_click()
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
        ChooseMapSpellTargetPanel.SetActive(false);
        // Cancelling the target choice returns to the spell cast overview rather than the walk
        // view.
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("map cast overview");
    }

    private void determine_and_show_use_multichoices()
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();

        passively_determine_use_multichoices(); //this sets multichoice_reaction and enables up to eight MultiChoiceBtns
        MultiChoiceInterActHeader.GetComponent<Text>().text = "USE WHAT:";
        MultiChoicePanel.SetActive(true);
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("multichoice view");
    }

    private void passively_determine_use_multichoices()
    {
        //it's meant for when multiple usable tiles are in range.

        //This function determines what directionnal choices are available, and makes the appropriate buttons appear.

        //the buttons reflect the absolute directions taken from the current position (not dependent on the cur. view direction).  They are:

        /*
         * N - 0 - PRESS 8
         * NE - 1 - PRESS 9
         * E - 2- PRESS 6
         * SE - 3 - PRESS 3
         * S - 4 - PRESS 2
         * SW -  5 - PRESS 1
         * W - 6 - PRESS 4
         * NW - 7 - PRESS 7
         * C - 8 - PRESS 5
         * 
         */
        // which means N = x     y+1
        //             NE= x+1   y+1
        //             E = x+1   y
        //             SE= x+1   Y-1
        //             S = x     y-1
        //             SW= x-1   y-1
        //             W = x-1   y
        //             NW= x-1   y+1
        //             C = x     y

        multichoice_reaction = new Dictionary<int, multichoice_reactionClass>();
        // Button index runs clockwise from north (0) to north-west (7), with 8 for the party's own
        // tile; y + 1 is north.
        decide_use_multichoice_for_direction(party.posx, party.posy + 1, 0);
        decide_use_multichoice_for_direction(party.posx + 1, party.posy + 1, 1);
        decide_use_multichoice_for_direction(party.posx + 1, party.posy, 2);
        decide_use_multichoice_for_direction(party.posx + 1, party.posy - 1, 3);
        decide_use_multichoice_for_direction(party.posx, party.posy - 1, 4);
        decide_use_multichoice_for_direction(party.posx - 1, party.posy - 1, 5);
        decide_use_multichoice_for_direction(party.posx - 1, party.posy, 6);
        decide_use_multichoice_for_direction(party.posx - 1, party.posy + 1, 7);
        decide_use_multichoice_for_direction(party.posx, party.posy, 8);

    }

    private void decide_use_multichoice_for_direction(int x, int y, int buttonindex)
    {
        // Each matching entry overwrites the reaction and image for its button, so when two usable
        // tiles share a square the later one in the list wins. The stored i indexes
        // usable_tiles_pos and usable_tiles_info, which must stay unchanged until the button is
        // clicked.
        for (int i = 0; i < usable_tiles_pos.Count; i++)
        {
            NPCx_dum = usable_tiles_pos[i].x;
            NPCy_dum = usable_tiles_pos[i].y;

            if (x == NPCx_dum & y == NPCy_dum)
            {
                multichoice_reaction[buttonindex] = new multichoice_reactionClass("trigger", "use", i);

                // A lever id of -1 has no trigger spec, so it gets the question mark without a
                // lookup.
                if (usable_tiles_info[i].leverid == -1)
                {
                    MultiChoiceImages[buttonindex].GetComponent<Image>().sprite = pic_ref.questionmark;
                }

                else if (map_ref.map_data[party.currentmap].trigger_specs.ContainsKey(usable_tiles_info[i].leverid))
                {
                    // An "open" quest shows the trigger's after-picture, and any other status
                    // shows the before-picture.
                    if (party.what_is_queststatus(map_ref.map_data[party.currentmap].trigger_specs[usable_tiles_info[i].leverid].questid).Equals("open"))
                    {
                        MultiChoiceImages[buttonindex].GetComponent<Image>().sprite = pic_ref.give_trigger_pic(map_ref.map_data[party.currentmap].trigger_specs[usable_tiles_info[i].leverid].picid_after);
                    }
                    else
                    {
                        MultiChoiceImages[buttonindex].GetComponent<Image>().sprite = pic_ref.give_trigger_pic(map_ref.map_data[party.currentmap].trigger_specs[usable_tiles_info[i].leverid].picid_before);
                    }
                }
                else
                {
                    MultiChoiceImages[buttonindex].GetComponent<Image>().sprite = pic_ref.questionmark;
                    Debug.LogWarning("could not get mapdata for trigger " + usable_tiles_info[i].leverid);
                }

                MultiChoiceBtns[buttonindex].SetActive(true);

            }
        }
    }


    private void determine_and_show_talk_multichoices()
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();

        passively_determine_talk_multichoices(); //this sets multichoice_reaction and enables up to eight MultiChoiceBtns
        MultiChoiceInterActHeader.GetComponent<Text>().text = "TALK TO WHOM:";
        MultiChoicePanel.SetActive(true);
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("multichoice view");
    }

    private void passively_determine_talk_multichoices()
    {
        //it's meant for when the user has clicked on the TALK btn and multiple NPCs are in range.

        //This function determines what directionnal choices are available, and makes the appropriate buttons appear.

        //the buttons reflect the absolute directions taken from the current position (not dependent on the cur. view direction).

        multichoice_reaction = new Dictionary<int, multichoice_reactionClass>();
        decide_talk_multichoice_for_direction(party.posx, party.posy + 1, 0);
        decide_talk_multichoice_for_direction(party.posx + 1, party.posy + 1, 1);
        decide_talk_multichoice_for_direction(party.posx + 1, party.posy, 2);
        decide_talk_multichoice_for_direction(party.posx + 1, party.posy - 1, 3);
        decide_talk_multichoice_for_direction(party.posx, party.posy - 1, 4);
        decide_talk_multichoice_for_direction(party.posx - 1, party.posy - 1, 5);
        decide_talk_multichoice_for_direction(party.posx - 1, party.posy, 6);
        decide_talk_multichoice_for_direction(party.posx - 1, party.posy + 1, 7);
        decide_talk_multichoice_for_direction(party.posx, party.posy, 8);

    }

    private void decide_talk_multichoice_for_direction(int x, int y, int buttonindex)
    {
        // As for usable tiles, the last NPC on a square wins the button, and i must still index
        // talkable_NPCs when the click arrives.
        for (int i = 0; i < talkable_NPCs.Count; i++)
        {
            NPCx_dum = talkable_NPCs[i].x;
            NPCy_dum = talkable_NPCs[i].y;

            if (x == NPCx_dum & y == NPCy_dum)
            {
               
                multichoice_reaction[buttonindex] = new multichoice_reactionClass("NPC", "talk", i);
                theNPC_dtm = NPC_ref.give_NPC(party.currentmap, talkable_NPCs[i].id);
                MultiChoiceImages[buttonindex].GetComponent<Image>().sprite = pic_ref.give_npc_pic(theNPC_dtm.NPCpicid);
                MultiChoiceBtns[buttonindex].SetActive(true);
            }
        }
    }

    private void decide_doorchest_multichoice_for_direction(int x, int y, int buttonindex)
    {
        // Doors are scanned first and chests second, so a chest on the same square as a door takes
        // over that button.
        for (int i = 0; i < openable_doors.Count; i++)
        {
            doorx_ddm = openable_doors[i].x;
            doory_ddm = openable_doors[i].y;

            if (x == doorx_ddm & y == doory_ddm)
            {
                multichoice_reaction[buttonindex] = new multichoice_reactionClass("door", "open", i);

                // The door picture is read from tile layer 1. A tile from any set other than 2
                // falls back to the generic door picture.
                door_visual_tile = Tile.GetTile(new Int2(doorx_ddm, doory_ddm), 1);
                if (door_visual_tile.set == 2)
                {
                    MultiChoiceImages[buttonindex].GetComponent<Image>().sprite = pic_ref.set2_pics[door_visual_tile.tile];
                }
                else
                {
                    MultiChoiceImages[buttonindex].GetComponent<Image>().sprite = pic_ref.set2_pics[38]; //door
                }

                MultiChoiceBtns[buttonindex].SetActive(true);

            }
        }


        for (int i = 0; i < openable_chests.Count; i++)
        {
            chestx_ddm = openable_chests[i].x;
            chesty_ddm = openable_chests[i].y;

            if (x == chestx_ddm & y == chesty_ddm)
            {
                multichoice_reaction[buttonindex] = new multichoice_reactionClass("chest", "open", i);
                // The chest picture is read from tile layer 1. A tile from any set other than 4
                // falls back to the standard chest picture.
                chest_visual_tile = Tile.GetTile(new Int2(chestx_ddm, chesty_ddm), 1);
                if (chest_visual_tile.set == 4)
                {
                    MultiChoiceImages[buttonindex].GetComponent<Image>().sprite = pic_ref.set4_pics[chest_visual_tile.tile];
                }
                else
                {
                    MultiChoiceImages[buttonindex].GetComponent<Image>().sprite = pic_ref.set4_pics[2]; //standard chest
                }

                MultiChoiceBtns[buttonindex].SetActive(true);

            }
        }

    }

    private void passively_determine_doorchest_multichoices()
    {
        //it's meant for when the user has clicked on the OPEN btn and multiple openable doors and/or chests are in range.
        //which should be helpful.

        //This function determines what directionnal choices are available, and makes the appropriate buttons appear.

        //the buttons reflect the absolute directions taken from the current position (not dependent on the cur. view direction).  They are:

        /*
         * N - 0 - PRESS 8
         * NE - 1 - PRESS 9
         * E - 2- PRESS 6
         * SE - 3 - PRESS 3
         * S - 4 - PRESS 2
         * SW -  5 - PRESS 1
         * W - 6 - PRESS 4
         * NW - 7 - PRESS 7
         * C - 8 - PRESS 5
         * 
         */
        // which means N = x     y+1
        //             NE= x+1   y+1
        //             E = x+1   y
        //             SE= x+1   Y-1
        //             S = x     y-1
        //             SW= x-1   y-1
        //             W = x-1   y
        //             NW= x-1   y+1
        //             C = x     y

        multichoice_reaction = new Dictionary<int, multichoice_reactionClass>();
        decide_doorchest_multichoice_for_direction(party.posx, party.posy + 1, 0);
        decide_doorchest_multichoice_for_direction(party.posx + 1, party.posy + 1, 1);
        decide_doorchest_multichoice_for_direction(party.posx + 1, party.posy, 2);
        decide_doorchest_multichoice_for_direction(party.posx + 1, party.posy - 1, 3);
        decide_doorchest_multichoice_for_direction(party.posx, party.posy - 1, 4);
        decide_doorchest_multichoice_for_direction(party.posx - 1, party.posy - 1, 5);
        decide_doorchest_multichoice_for_direction(party.posx - 1, party.posy, 6);
        decide_doorchest_multichoice_for_direction(party.posx - 1, party.posy + 1, 7);
        decide_doorchest_multichoice_for_direction(party.posx, party.posy, 8);

    }

    private void determine_and_show_doorchest_multichoices()
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();

        passively_determine_doorchest_multichoices(); //this sets multichoice_reaction and enables up to eight MultiChoiceBtns
        MultiChoiceInterActHeader.GetComponent<Text>().text = "OPEN WHICH OF THESE:";
        MultiChoicePanel.SetActive(true);
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("multichoice view");
    }

    public void multichoiceBtn_clicked(int clockwise_index)
    {

        // multichoice_reaction is rebuilt each time a panel opens, so only buttons enabled for the
        // current panel have an entry.
        if (multichoice_reaction.ContainsKey(clockwise_index))
        {
            if (multichoice_reaction[clockwise_index].action.Equals("open"))
            {
                if (multichoice_reaction[clockwise_index].type.Equals("door"))
                {
                    MultiChoicePanel.SetActive(false);
                    execute_open_door(multichoice_reaction[clockwise_index].index);

                    // execute_open_door rescans only in its lock-picking branch, and this call
                    // also covers the id 8 and id 9 branches. The chest branch needs none here
                    // because execute_open_chest rescans itself when the chest id is known.
                    check_for_actionable_tiles(false); //to update OpenBtn when another openable tile is in 1-step reach afterwards, instead of blocking it.
                }
                else if (multichoice_reaction[clockwise_index].type.Equals("chest"))
                {
                    MultiChoicePanel.SetActive(false);
                    execute_open_chest(multichoice_reaction[clockwise_index].index);

                }
                else
                {
                    Debug.LogWarning("unexpected multi-btn type: " + multichoice_reaction[clockwise_index].type);
                }

            }
            else if (multichoice_reaction[clockwise_index].action.Equals("talk"))
            {
                if (multichoice_reaction[clockwise_index].type.Equals("NPC"))
                {
                    MultiChoicePanel.SetActive(false);

                    // Hands over the NPC id taken from talkable_NPCs, not the button's position in
                    // the list.
                    execute_talk_command(talkable_NPCs[multichoice_reaction[clockwise_index].index].id);

                }
                else
                {
                    Debug.LogWarning("unexpected multi-btn type: " + multichoice_reaction[clockwise_index].type);
                }

            }
            else if (multichoice_reaction[clockwise_index].action.Equals("use"))
            {
                if (multichoice_reaction[clockwise_index].type.Equals("trigger"))
                {
                    MultiChoicePanel.SetActive(false);
                    execute_USE_effect(usable_tiles_info[multichoice_reaction[clockwise_index].index], usable_tiles_pos[multichoice_reaction[clockwise_index].index],true,false); //the last false is that the execution isn't an auto-firing pressplate.

                    check_for_actionable_tiles(false); //to update OpenBtn when another openable tile is in 1-step reach afterwards, instead of blocking it.
                }
                else
                {
                    Debug.LogWarning("unexpected multi-btn type: " + multichoice_reaction[clockwise_index].type);
                }

            }
            else
            {
                Debug.LogWarning("unexpected multi-btn action: " + multichoice_reaction[clockwise_index].action);
            }
        
        }
        else
        {
            Debug.LogError("click on multibtn "+clockwise_index +" occured but no instructions present");
        }
    }

   

    /// <summary>
    /// The determine functions only switch buttons on, so this must run before them or buttons from
    /// an earlier panel stay visible.
    /// </summary>
    private void hide_multibuttons()
    {
        for (int i = 0; i < MultiChoiceBtns.Count; i++)
        {
            MultiChoiceBtns[i].SetActive(false);
        }
    }

    public void OpenBtn_clicked()
    {
        if (accepting_mainBtn_clicks)
        {
            SceneMgr.GetComponent<SceneManagement>().change_key_active("open", false);
            clear_pathfinding_variables();

            // Exactly one openable thing goes straight to the action. Two or more, in any mix of
            // doors and chests, open the choice panel, and none only logs.
            if (openable_chests.Count == 1 & openable_doors.Count == 0)
            {
                execute_open_chest(0);
            }
            else if (openable_doors.Count == 1 & openable_chests.Count == 0)
            {
                execute_open_door(0);
            }
            else if (openable_chests.Count + openable_doors.Count > 1)
            {
                hide_multibuttons();
                SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
                determine_and_show_doorchest_multichoices();
            }
            else
            {
                Debug.LogError("OPEN button clicked but no entries in chest and door lists.  map: " + party.currentmap + " and pos: " + party.posx + " , " + party.posy);
            }

        }
        else
        {
            Debug.LogWarning("click on OPEN detected while mainclicks forbidden.");
        }
        // Saved after any open attempt has run, so a benefit already spent there stays at zero. A
        // benefit still waiting for a panel choice survives the rescan. This also runs when the
        // click was refused.
        keep_unlock_obc = unlockspellbenefit; //because it'll get flushed out by 'check_for_actionable_tiles'
        check_for_actionable_tiles(false);
        unlockspellbenefit = keep_unlock_obc;
    }




    private void execute_talk_command(int index_of_NPC_in_range)
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
        // Any leftover crosshair is removed before switching to the dialogue.
        if (waiting_for_crosshair_removal)
        {
            waiting_for_crosshair_removal = false;
            clear_crosshair();
        }
        
        SceneMgr.GetComponent<SceneManagement>().go_to_NPCdialogue(index_of_NPC_in_range);
                // Hides the placeholder loading panel that TalkBtn_clicked showed, once the
                // dialogue has been requested.
                LoadingPopupPanel.SetActive(false);
       
    }

    public void TalkBtn_clicked()
    {
        if (accepting_mainBtn_clicks)
        {
            SceneMgr.GetComponent<SceneManagement>().change_key_active("talk", false);
            
            // A single NPC is talked to through a timed "talking" sequence 0.1 seconds later, with
            // main clicks locked. With several NPCs the panel opens and main clicks stay enabled.
            if (talkable_NPCs.Count == 1)
            {
                clear_pathfinding_variables();
                accepting_mainBtn_clicks = false;
                SceneMgr.GetComponent<SceneManagement>().set_safety_key_state(); //so user might press key when it's partly faded in?

                LoadingPopupPanel.SetActive(true); //will be cut short by the loadtime popup; acts as place keeper only.
                LoadingPopupHintLabel.GetComponent<Text>().text = System.String.Empty + Wiki_mgr.give_random_hint();
                //it should appear just a little bit delayed, to look nice and have foreseeable behaviour
                going_through_timed_sequence = true;
                sequencetrigger = Time.time + 0.1f;
                sequence_instructions = "talking";
                sequence_detail = 0;



            }
            else if (talkable_NPCs.Count > 1)
            {
                clear_pathfinding_variables();
                SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
                hide_multibuttons();
                SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
                determine_and_show_talk_multichoices();
            }
            else
            {
                Debug.LogError("talk button clicked but no entries in list.  map: " + party.currentmap + " and pos: " + party.posx + " , " + party.posy);
            }

        }
        else
        {
            Debug.LogWarning("click on TALK detected while mainclicks forbidden.");
        }
    }



}
