/*
 * Runs the inventory screen's bookstore panel, its quick-action assignment panel, the spell and
 * skill group page arrows, and the font sizing of the item narrative box. Bookstore state (spell
 * group, spell index, selected book slot, swap-point balance) is changed by click handlers, and
 * each handler then calls show_bookstore_result to redraw. A trade saves the new balance to the
 * party's store record, calls define_bookstore_data, and then redraws. prepare_for_bookstore must
 * run before show_bookstore_panels_and_kickoff, because the latter reads bookstore_specs. For
 * quick actions, change_QAChoice_playerselection fills three parallel lists (type, id,
 * proficiency) for one player, display_QAchoices shows them six per page,
 * SpellSkill_QA_choice_click marks one as pending, and QAslot_clicked writes it into the player's
 * chosen slot.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public partial class InventoryScreenHandler : ManagersThatResizeStuff {

    /// <summary>
    /// Redraws the bookstore for the spell at bookstore_spellgroup/bookstore_spell. When
    /// just_book_selection_change is true, the header (swap points, group and spell name and
    /// picture) is left as it is, since only book_selected moved. The result area, trade buttons
    /// and all nine slot pairs are rebuilt on every call.
    /// </summary>
    private void show_bookstore_result(bool just_book_selection_change) {

        bool booktest;
        bool party_wants;
        bool owner_contains;
        bool party_contains;

        // Both indices must stay inside the nested collection; the navigation handlers below wrap
        // them so that they do.
        int thespellid = spellids_by_group_and_order[bookstore_spellgroup][bookstore_spell];
        if (! just_book_selection_change)
        {
            BookStoreSwapPointsText.GetComponent<Text>().text = string.Empty + bookstore_karmabalance;
            BookStoreSpellgroupText.GetComponent<Text>().text = spell_ref.give_spellgroup_display_name(bookstore_spellgroup);
            BookStoreSpellgroupImage.GetComponent<Image>().sprite = pic_ref.give_spellgroup_pic(bookstore_spellgroup);
            // The spell's name and picture are shown only if the store holds some book of it or
            // the party knows the spell; otherwise "UNKNOWN" and the question-mark picture are
            // shown.
            if (bookstore_specs.does_store_have_any_books_for_this_spell(thespellid) == true | party.is_spell_known(thespellid) == true)
            {
                BookStoreSpellText.GetComponent<Text>().text = string.Empty + spell_ref.spells_data[thespellid].displayname_nobreak;
                BookStoreSpellImage.GetComponent<Image>().sprite = pic_ref.give_spell_pic(thespellid);
            }
            else
            {
                BookStoreSpellText.GetComponent<Text>().text = "UNKNOWN";
                BookStoreSpellImage.GetComponent<Image>().sprite = pic_ref.questionmark;
            }
        }

        // the buttons for next wanted / next needed choices.  these only show if needed
        BookStoreMoveToNextWantedBtn.SetActive(next_store_wants_unfulfilled.Count > 0);
        BookStoreMoveToNextNeededBtn.SetActive(next_party_needs.Count > 0);

        // initialize the extra results text locations in the result area
        BookStoreResultYouHaveAlready.SetActive(false);
        BookStoreResultNeitherHas.SetActive(false);
        BookStoreResultNotInterested.SetActive(false);
        BookStoreResultPartyHasntText.GetComponent<Text>().text = string.Empty;
        BookStoreResultNotEnoughGoldText.GetComponent<Text>().text = string.Empty;
        BookStoreResultNotEnoughPointsText.GetComponent<Text>().text = string.Empty;
        BookStoreResultGoldOKText.GetComponent<Text>().text = string.Empty;
        BookStoreResultPointsOKText.GetComponent<Text>().text = string.Empty;
        BookStoreResultYouCanGetPointsText.GetComponent<Text>().text = string.Empty;
        // Both trade buttons start hidden and are switched on only by the branches below that
        // allow a trade.
        BookStoreExecuteTakeBtn.SetActive(false);
        BookStoreExecuteGiveBtn.SetActive(false);

        // highlight spellbook slots with a question, exclamation, check or nothing as needed
        for (int i = 1; i < 10; i++)
        {
            // Slots are numbered 1 to 9 by book strength, while the UI arrays are zero-based,
            // hence every i - 1 index.
            owner_contains = bookstore_specs.do_I_contain_this_owned_book(thespellid, i);
            if (! owner_contains)
            {
                party_wants = bookstore_specs.do_I_want_this_book(thespellid, i);
            }
            else
            {
                // A store never "wants" a book it already owns, so party_wants is forced false
                // here and no exclamation mark shows over an owned book.
                party_wants = false;
            }
            // booktest flags a want that has already been fulfilled. It outranks party_wants both
            // in the result text and in the tick/exclamation markers below.
            booktest = has_this_WANT_been_fulfilled(thespellid, i);
            party_contains = party.is_spellbook_owned(thespellid, i);

            // highlight selected card, and show text based on result
            if (book_selected == i)
            {
                BookStoreOwnerBookframes[i - 1].GetComponent<Image>().color = Color.cyan;
                BookStorePartyBookframes[i - 1].GetComponent<Image>().color = Color.cyan;
                // For the selected slot the result text is chosen in this order: the store owns a
                // copy, the want is fulfilled, the store wants it, the party has it, neither has
                // it.
                if (owner_contains)
                {
                    if (party_contains)
                    {
                        BookStoreResultYouHaveAlready.SetActive(true);
                    }
                    else
                    {
                        // Kept in a field so that execute_bookstore_make_copy can later charge
                        // this offer's price.
                        thebookoffered = bookstore_specs.give_offer_details(thespellid, book_selected);
                        // Gold is checked first, and swap points only when the gold suffices.
                        // Example: price 50 gold with 40 in the party gives only the gold message
                        // and no take button.
                        if (thebookoffered.gold_price > party.partygold)
                        {
                            BookStoreResultNotEnoughGoldText.GetComponent<Text>().text = "YOU CANNOT AFFORD THE " + thebookoffered.gold_price
                                + " GOLD REQUESTED BY THE OWNER.  YOU ONLY HAVE " + party.partygold + ".";
                        }
                        else
                        {
                            // Example: karma_price 3 with a balance of 1 prints "YOU HAVE 1.";
                            // with a balance of 0 it prints "YOU HAVE NONE." The balance > 0 test
                            // only picks the wording.
                            if (thebookoffered.karma_price > bookstore_karmabalance)
                            {
                                if (bookstore_karmabalance > 0)
                                {
                                    BookStoreResultNotEnoughPointsText.GetComponent<Text>().text = "THE OWNER REQUIRES THAT YOU HAVE EARNED " + thebookoffered.karma_price
                                        + " UNUSED SWAP POINTS.  YOU HAVE " + bookstore_karmabalance + ".";
                                }
                                else
                                {
                                    BookStoreResultNotEnoughPointsText.GetComponent<Text>().text = "THE OWNER REQUIRES THAT YOU HAVE EARNED " + thebookoffered.karma_price
                                        + " UNUSED SWAP POINTS.  YOU HAVE NONE.";
                                }
                            }
                            else
                            {
                                // A positive karma_price means the offer is paid in swap points,
                                // otherwise in gold. execute_bookstore_make_copy makes the same
                                // split when charging.
                                if (thebookoffered.karma_price > 0)
                                {
                                    BookStoreResultPointsOKText.GetComponent<Text>().text = "YOU CAN SPEND THE " + thebookoffered.karma_price
                                        + " SWAP POINTS REQUESTED (YOU HAVE " + bookstore_karmabalance + ").";
                                }
                                else
                                {
                                    BookStoreResultGoldOKText.GetComponent<Text>().text = "YOU CAN AFFORD THE " + thebookoffered.gold_price
                                        + " GOLD REQUESTED (YOU HAVE " + party.partygold + ").";
                                }
                                // Reached only when the party lacks the book and both the gold and
                                // the swap-point tests pass.
                                BookStoreExecuteTakeBtn.SetActive(true);
                            }
                        }
                    }
                }
                else if (booktest)
                {
                    BookStoreResultYouHaveAlready.SetActive(true);
                }
                else if (party_wants)
                {
                    // Kept in a field so that execute_bookstore_give_copy can credit this want's
                    // karma_price.
                    thebookwanted = bookstore_specs.give_wanted_details(thespellid, book_selected);
                    if (!party_contains)
                    {
                        BookStoreResultPartyHasntText.GetComponent<Text>().text = "THE STORE IS LOOKING FOR A COPY, BUT YOU DON'T HAVE ONE YET.  THE STORE WOULD CREDIT YOU "
                            + thebookwanted.karma_price + " SWAP POINTS YOU CAN USE TO GET COPIES OF ITS BOOKS.";
                    }
                    else
                    {
                        BookStoreResultYouCanGetPointsText.GetComponent<Text>().text = "YOU CAN LET THE STORE TAKE A COPY OF YOURS, GRANTING YOU "
                            + thebookwanted.karma_price + " SWAP POINTS.";
                        // The give button appears only when the party actually owns a copy of the
                        // wanted book.
                        BookStoreExecuteGiveBtn.SetActive(true);
                    }
                } else if (party_contains)
                {
                    BookStoreResultNotInterested.SetActive(true);
                }
                else
                {
                    BookStoreResultNeitherHas.SetActive(true);
                }
            }
            else
            {
                // Unselected slots are reset to white so a previous selection's cyan does not
                // linger.
                BookStoreOwnerBookframes[i - 1].GetComponent<Image>().color = Color.white;
                BookStorePartyBookframes[i - 1].GetComponent<Image>().color = Color.white;
            }

            // show the spellbooks as needed
            BookStoreOwnerBookImages[i - 1].SetActive(owner_contains);
            // A tick for a fulfilled want takes priority over the exclamation for an open want;
            // only one of the two markers is shown at a time.
            if (booktest)
            {
                BookStoreOwnerExclamations[i - 1].SetActive(false);
                BookStoreOwnerTicks[i - 1].SetActive(true);
            }
            else if (party_wants)
            {
                BookStoreOwnerExclamations[i - 1].SetActive(true);
                BookStoreOwnerTicks[i - 1].SetActive(false);
            }
            else
            {
                BookStoreOwnerExclamations[i - 1].SetActive(false);
                BookStoreOwnerTicks[i - 1].SetActive(false);
            }

            BookStorePartyBookImages[i - 1].SetActive(party_contains);
            // The party-side exclamation marks a book the store owns and the party lacks, i.e. one
            // the party could acquire here.
            BookStorePartyExclamations[i - 1].SetActive(party_contains == false & owner_contains == true);
        }

        // show book name at bottom AND "other"
        if (book_selected > 0 & ((bookstore_specs.does_store_have_any_books_for_this_spell(thespellid) == true) | (party.is_spell_known(thespellid) == true)))
        {
            BookStoreBookSelectedText.GetComponent<Text>().text = give_spellbook_name(thespellid, book_selected);
        }
        else
        {
            BookStoreBookSelectedText.GetComponent<Text>().text = string.Empty;
        }
    }

    /// <summary>
    /// Used at bookstore opening: if the party has any open needs, the view jumps to one of them
    /// instead of staying on group 0, spell 0.
    /// </summary>
    private void check_for_better_bookstore_item()
    {
        if (next_party_needs.Count > 0)
        {
            execute_bookstore_move_to_next_needed();
        }
    }

    /// <summary>
    /// Reverse lookup from a spell ID to its (group, order) pair by scanning every entry. The scan
    /// does not stop at a match, so with duplicate IDs the last match wins. When the ID is absent,
    /// it logs the whole table and returns (0, 0), so the caller lands on the first spell of the
    /// first group.
    /// </summary>
    private SpriteTile.Int2 transform_spellID_to_group_and_spell(int spellID)
    {
        SpriteTile.Int2 converted = new SpriteTile.Int2(0, 0);
        bool found_it = false;
        int group_count = spellids_by_group_and_order.Count;
        for (int i = 0; i < group_count; i++)
        {
            for (int j = 0; j < spellids_by_group_and_order[i].Count; j++)
            {
                if (spellids_by_group_and_order[i][j] == spellID)
                {
                    converted = new SpriteTile.Int2(i, j);
                    found_it = true;
                }
            }
        }
        if (!found_it)
        {
            Debug.LogError("reported spellID " + spellID + " does NOT exist in transform array. plotting: ");
            // Builds one long line listing group, index and spell ID for every entry, for the
            // error log.
            string resultstring = string.Empty;
            int spellgroup_count;
            for (int i = 0; i < group_count; i ++)
            {
                spellgroup_count = spellids_by_group_and_order[i].Count;
                for (int j = 0; j < spellgroup_count; j++)
                {
                    resultstring += " gr " + i + " ind " + j + " spellid is " + spellids_by_group_and_order[i][j];
                }
            }
            Debug.LogError(resultstring);
        }
        return converted;
    }

    /// <summary>
    /// Give a copy to the store: credits the karma_price of the want chosen by the last
    /// show_bookstore_result, saves the result, then runs define_bookstore_data and a full redraw
    /// (false, so the swap-point total in the header updates).
    /// </summary>
    public void execute_bookstore_give_copy()
    {
        Music_mgr.play_inv_sound_for_itemslot(2);
        bookstore_karmabalance += thebookwanted.karma_price;
        // The pair is (spell ID, book strength), the same layout the next-wanted and next-needed
        // handlers read from their lists as .x and .y.
        bookstore_books_already_given.Add(new SpriteTile.Int2(spellids_by_group_and_order[bookstore_spellgroup][bookstore_spell], book_selected));
        // Saves the balance and the given list under the current map and this owner's ID.
        party.update_bookstore_record(party.currentmap, bookstore_ownerID, bookstore_karmabalance, bookstore_books_already_given);
        define_bookstore_data();
        show_bookstore_result(false);
    }

    /// <summary>
    /// Take a copy from the store: records the book for the party, then charges either swap points
    /// or gold, never both, matching the text shown for thebookoffered. Afterwards it saves,
    /// rebuilds and fully redraws, like the give path.
    /// </summary>
    public void execute_bookstore_make_copy()
    {
        Music_mgr.play_inv_sound_for_itemslot(2);
        party.record_new_spellbook(spellids_by_group_and_order[bookstore_spellgroup][bookstore_spell], book_selected);
        if (thebookoffered.karma_price > 0)
        {
            bookstore_karmabalance -= thebookoffered.karma_price;
        }
        else
        {
            party.partygold -= thebookoffered.gold_price;
        }
        party.update_bookstore_record(party.currentmap, bookstore_ownerID, bookstore_karmabalance, bookstore_books_already_given);
        define_bookstore_data();
        show_bookstore_result(false);
    }

    /// <summary>
    /// Cycles through the store's unfulfilled wants. The index is advanced first and then wrapped,
    /// e.g. Count 3 with index 2 goes to 3 and then to 0. The entry's spell ID is turned back into
    /// group and order, its book strength becomes the selected slot, and the view is fully redrawn.
    /// </summary>
    public void execute_bookstore_move_to_next_wanted()
    {
        if (next_store_wants_unfulfilled.Count == 0)
        {
            // An empty list only logs; show_bookstore_result normally hides this button when the
            // list is empty.
            Debug.LogWarning("should not allow next_store_wanted button to be pressed.  array has 0 count");
        }
        else
        {
            index_of_next_store_wants ++;
            if (next_store_wants_unfulfilled.Count <= index_of_next_store_wants)
            {
                index_of_next_store_wants = 0;
            }
            SpriteTile.Int2 duoforspell = transform_spellID_to_group_and_spell(next_store_wants_unfulfilled[index_of_next_store_wants].x);
            bookstore_spellgroup = duoforspell.x;
            bookstore_spell = duoforspell.y;
            book_selected = next_store_wants_unfulfilled[index_of_next_store_wants].y;
            show_bookstore_result(false);
        }
    }

    /// <summary>
    /// Same cycling as the wanted list, over next_party_needs with its own index.
    /// </summary>
    public void execute_bookstore_move_to_next_needed()
    {
        if (next_party_needs.Count == 0)
        {
            Debug.LogWarning("should not allow next_party_needs button to be pressed.  array has 0 count");
        }
        else
        {
            index_of_next_party_needs++;
            if (next_party_needs.Count <= index_of_next_party_needs)
            {
                index_of_next_party_needs = 0;
            }
            SpriteTile.Int2 duoforspell = transform_spellID_to_group_and_spell(next_party_needs[index_of_next_party_needs].x);
            bookstore_spellgroup = duoforspell.x;
            bookstore_spell = duoforspell.y;
            book_selected = next_party_needs[index_of_next_party_needs].y;
            show_bookstore_result(false);
        }
    }
    /// <summary>
    /// Steps to the next spell in the current group, wrapping to 0 after the last. Clearing
    /// book_selected to -1 leaves no slot highlighted and no result text.
    /// </summary>
    public void next_bookstore_spell_click()
    {
        bookstore_spell += 1;
        if (bookstore_spell >= spellids_by_group_and_order[bookstore_spellgroup].Count)
        {
            bookstore_spell = 0;
        }
        book_selected = -1;
        show_bookstore_result(false);
    }

    /// <summary>
    /// Steps back, wrapping to the group's last spell below 0.
    /// </summary>
    public void prev_bookstore_spell_click()
    {
        bookstore_spell -= 1;
        if (bookstore_spell < 0)
        {
            bookstore_spell = spellids_by_group_and_order[bookstore_spellgroup].Count - 1;
        }
        book_selected = -1;
        show_bookstore_result(false);
    }

    /// <summary>
    /// Changing group resets the spell to 0, because the old spell index may not exist in a group
    /// of a different size.
    /// </summary>
    public void next_bookstore_spellgroup_click()
    {
        bookstore_spellgroup += 1;
        if (bookstore_spellgroup >= spellids_by_group_and_order.Count)
        {
            bookstore_spellgroup = 0;
        }
        bookstore_spell = 0;
        book_selected = -1;
        show_bookstore_result(false);
    }

    public void prev_bookstore_spellgroup_click()
    {
        bookstore_spellgroup -= 1;
        if (bookstore_spellgroup < 0)
        {
            bookstore_spellgroup = spellids_by_group_and_order.Count - 1;
        }
        bookstore_spell = 0;
        book_selected = -1;
        show_bookstore_result(false);
    }

    /// <summary>
    /// A slot click passes true, so only the slot area and result text are rebuilt; bookid is
    /// expected to be 1 to 9, matching the slot loop.
    /// </summary>
    public void bookstore_spellbook_clicked(int bookid)
    {
        book_selected = bookid;
        show_bookstore_result(true);
    }


    /// <summary>
    /// Opens the bookstore: clears popups, switches display modes, hides the other panels and
    /// starts at the first spell of the first group with no book selected. It relies on
    /// bookstore_specs set by prepare_for_bookstore. The data is defined before the jump to a
    /// needed book, and the redraw comes last.
    /// </summary>
    public void show_bookstore_panels_and_kickoff()
    {
        clear_popup();
        am_I_in_fight = false;
        displaymode = "bookstore";
        shop_or_loot_mode = "bookstore";
        subdisplaymode_abilities = string.Empty;
        hide_everything_but_playerselectpanel();
        PersonSelectPanel.SetActive(false);
        BookStorePanel.SetActive(true);
        bookstore_spellgroup = 0;
        bookstore_spell = 0;
        book_selected = -1;

        // get proper picture
        BookStoreOwnerImage.GetComponent<Image>().sprite = pic_ref.give_bookstore_pic(bookstore_specs.picid);

        // get proper name
        BookStoreNameText.GetComponent<Text>().text = string.Empty + bookstore_specs.displayname;

        // set records based on gets
        define_bookstore_data();
        check_for_better_bookstore_item();
        show_bookstore_result(false);

    }

    /// <summary>
    /// Builds a book label by prefixing the strength name from spellbooknames when that index
    /// exists. Otherwise it returns only the spell name. No separator is added between prefix and
    /// name here.
    /// </summary>
    private string give_spellbook_name(int the_spellID, int bookstrength)
    {
        string results = string.Empty;
        if (bookstrength < spell_ref.spellbooknames.Count)
        {
            results = spell_ref.spellbooknames[bookstrength];
        }
        results += spell_ref.spells_data[the_spellID].displayname_nobreak;
        return results;
    }


    /// <summary>
    /// Must run before show_bookstore_panels_and_kickoff. It fetches the NPC's bookstore data for
    /// the current map and keeps the NPC ID, which later saves use as the owner key.
    /// </summary>
    public void prepare_for_bookstore(int NPCid)
    {
        bookstore_specs = NPC_ref.give_NPC(party.currentmap, NPCid).bookstore_specs;
        bookstore_ownerID = NPCid;
    }

    /// <summary>
    /// Selecting a skill group clears the skill detail, stores the group, redraws its header,
    /// arrows and skills, and plays the page sound. The Next/Prev handlers pass current ± 1 and
    /// rely on the arrows and keys being disabled at the ends to stay in range.
    /// </summary>
    public void skillgroup_selected(int skillgroup)
    {
        clear_skilldetail();
        current_skillgroup = skillgroup;
        display_skillgroupdetails_and_buttons();
        display_skills();
        Music_mgr.play_turnpage_sound();
    }
    public void SkillGroup_NextBtn_clicked()
    {
        skillgroup_selected(current_skillgroup + 1);
    }
    public void SkillGroup_PrevBtn_clicked()
    {
        skillgroup_selected(current_skillgroup - 1);
    }


    private void display_skillgroupdetails_and_buttons()
    {
        SkillGroupNameText.GetComponent<Text>().text = skill_ref.give_skillgroup_displayname(current_skillgroup);

        // handle skillgrouparrows
        SkillGroupPrevBtn.SetActive(current_skillgroup > 0);
        // Valid groups run from 0 to skillgroup_pics.Count - 1. Each arrow and its matching key
        // ("skillgroup-", "skillgroup+") is enabled only when a group exists in that direction.
        SkillGroupNextBtn.SetActive(current_skillgroup < pic_ref.skillgroup_pics.Count - 1);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("skillgroup-", current_skillgroup > 0);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("skillgroup+", current_skillgroup < pic_ref.skillgroup_pics.Count - 1);

        // handle skillgroup pic
        SkillGroupImage.GetComponent<Image>().sprite = pic_ref.give_skillgroup_pic(current_skillgroup);
    }

    /// <summary>
    /// Same flow as skillgroup_selected, for spell groups.
    /// </summary>
    public void spellgroup_selected(int spellgroup)
    {
        clear_spelldetail();
        current_spellgroup = spellgroup;
        display_spellgroupdetails_and_buttons();
        display_spells();
        Music_mgr.play_turnpage_sound();
    }

    public void SpellGroup_NextBtn_clicked()
    {
        spellgroup_selected(current_spellgroup + 1);
    }
    public void SpellGroup_PrevBtn_clicked()
    {
        spellgroup_selected(current_spellgroup - 1);
    }

    private void display_spellgroupdetails_and_buttons()
    {
        SpellGroupNameText.GetComponent<Text>().text = spell_ref.give_spellgroup_display_name(current_spellgroup);

        //now handle spellgrouparrows
        SpellGroupPrevBtn.SetActive(current_spellgroup > 0);
        // Spell groups are bounded by the number of spell-group pictures, as skill groups are by
        // theirs.
        SpellGroupNextBtn.SetActive(current_spellgroup < pic_ref.spellgroup_pics.Count - 1);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("spellgroup-", current_spellgroup > 0);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("spellgroup+", current_spellgroup < pic_ref.spellgroup_pics.Count - 1);

        //now handle spellgroup pic
        SpellGroupImage.GetComponent<Image>().sprite = pic_ref.give_spellgroup_pic(current_spellgroup);
    }


    /// <summary>
    /// Shows narrative text at the big font size, without the length-based shrinking that
    /// set_itemnarrative does.
    /// </summary>
    private void set_itemnarrative_big(string newtext, int enhancecount = 0)
    {
        ItemNarrativePanel.SetActive(true);

        // Recomputes the sizes if they were never set or the normal size came out as 0. If it is
        // still 0, fixed fallbacks of 24 and 30 are used so the text stays visible.
        if (!fontsizes_set | normal_fontsize_for_item == 0)
        {
            calc_fontsizes();  // this should be unnecessary.  put here for error trapping
            if (normal_fontsize_for_item == 0)
            {
                Debug.LogWarning("could not compute fontsize for items");
                normal_fontsize_for_item = 24;
                big_fontsize_for_item = 30;
            }
        }
        ItemNarrativeText.GetComponent<Text>().fontSize = big_fontsize_for_item;
        ItemNarrativeText.GetComponent<Text>().text = string.Empty + newtext;
    }

    /// <summary>
    /// Shows narrative text at the normal font size, shrunk when the text is long.
    /// </summary>
    private void set_itemnarrative(string newtext, int enhancecount)
    {
        bool fontsizes_constrain_by_width = true;
        ItemNarrativePanel.SetActive(true);

        if (!fontsizes_set | normal_fontsize_for_item == 0)
        {
            calc_fontsizes();  // this should be unnecessary.  put here for error trapping
            if (normal_fontsize_for_item == 0)
            {
                Debug.LogWarning("could not compute fontsize for items");
                normal_fontsize_for_item = 24;
                big_fontsize_for_item = 30;
            }
        }

        // determine which item description is longest.  shrink fonts if needed. 
        int fontsize = normal_fontsize_for_item;
        // Length score: 3 per line, plus 2 for each long line (over 32 characters, or over 25 when
        // fonts are width-restricted), then integer division by 3. Example: 6 lines with 4 long
        // gives (18 + 8) / 3 = 8, so no shrink; 7 long lines give 35 / 3 = 11.
        string[] sectionarray = newtext.Split('\n');
        int longest_section = sectionarray.Length * 3;
        foreach (string mysection in sectionarray){
            if (mysection.Length > 32 | mysection.Length > 25 & fonts_are_widthrestricted == fontsizes_constrain_by_width){
                longest_section += 2;
            }
        }
        longest_section /= 3;        
        if (longest_section > 8)
        {
            // Only scores of 9 and above shrink. Example: score 11 gives 1 - 7×0.015 - 1×0.015 =
            // 0.88; with a normal size of 24 that is 21. The result is always at least 1 below
            // normal and never under 6.
            float dropmult = 1.0f - Mathf.Max(0, longest_section - 4) * 0.015f - Mathf.Max(0, longest_section - 10) * 0.015f - Mathf.Max(0, longest_section - 12) * 0.025f;
            fontsize = Mathf.Max(6, Mathf.Min((int)(normal_fontsize_for_item * dropmult), normal_fontsize_for_item - 1));
        }

        ItemNarrativeText.GetComponent<Text>().fontSize = fontsize;
        ItemNarrativeText.GetComponent<Text>().text = string.Empty + newtext;
    }

    /// <summary>
    /// Empties the narrative text and hides its panel.
    /// </summary>
    private void clear_item_narrative()
    {
        ItemNarrativeText.GetComponent<Text>().text = string.Empty;
        ItemNarrativePanel.SetActive(false);
    }

    /// <summary>
    /// Derives item font sizes from the screen. The box is 28% of the width plus 4 and 37.5% of 98%
    /// of the height plus 2, with a 98% inset minus 8. Normal size is the inner height / 10, capped
    /// by the inner width / 12; big is 1.2 times normal. Example at 1920×1080: height gives 38 and
    /// width gives 43, so normal is 38, big is 45, and the fonts are not width-restricted.
    /// </summary>
    private void calc_fontsizes()
    {
        float descrippanelwidth = 0.28f * Screen.width + 4;
        float screenwidth = (descrippanelwidth * 0.98f) - 8;
        float descrippanelheight = 0.98f * Screen.height * 0.375f + 2;
        float screenheight = (descrippanelheight * 0.98f) - 8;
        normal_fontsize_for_item = (int)(screenheight / 10.0f);
        int vertical_fontsize = (int)(screenwidth / 12.0f);
        fonts_are_widthrestricted = vertical_fontsize < normal_fontsize_for_item;
        normal_fontsize_for_item = Mathf.Min(normal_fontsize_for_item, vertical_fontsize);
        big_fontsize_for_item = (int)(normal_fontsize_for_item * 1.2f);

        fontsizes_set = true;
    }

    /// <summary>
    /// Writes the pending choice into quick-action slot qac of player QApl. It does nothing when no
    /// choice is pending (-1) or the index is past the list. The stored name gets the Roman numeral
    /// of the highest level the player's proficiency allows.
    /// </summary>
    public void QAslot_clicked(int qac)
    {
        if (newQAchosen < 0)
            return;
        if (newQAchosen > QAChoice_id.Count - 1)
            return;
        Music_mgr.play_UIbeep_sound();

        if (QAChoice_type[newQAchosen].Equals("spell"))
            {
            int id = QAChoice_id[newQAchosen];
            int prof = players[QApl].what_is_spell_prof(id, true); 
            int sp_level = spell_ref.max_spelllevel_at_prof(id, prof);
            SpellReferencer.SpellClass sp_av = spell_ref.spells_data[id];
            players[QApl].plquickactions[qac].actionname = sp_av.displayname_nobreak + " " + skill_ref.what_is_roman_number(sp_level);
            players[QApl].plquickactions[qac].actiontype = QAChoice_type[newQAchosen];
            players[QApl].plquickactions[qac].skillspellnumber = id;
            players[QApl].plquickactions[qac].skillspelllevel = sp_level;
        }
        else if (QAChoice_type[newQAchosen].Equals("cooldown") | QAChoice_type[newQAchosen].Equals("daily"))
        {
            int id = QAChoice_id[newQAchosen];
            int prof = players[QApl].what_is_skill_prof(id, true);
            int sk_level = skill_ref.max_skilllevel_at_prof(id, prof);
            SkillReferencer.SkillClass sk_av = skill_ref.skills_data[id];
            players[QApl].plquickactions[qac].actionname = sk_av.displayname_nobreak + " " + skill_ref.what_is_roman_number(sk_level);
            players[QApl].plquickactions[qac].actiontype = QAChoice_type[newQAchosen];
            players[QApl].plquickactions[qac].skillspellnumber = id;
            players[QApl].plquickactions[qac].skillspelllevel = sk_level;
        }
        else
            Debug.LogError("unsupported quickaction type in QA choice on QA click: " + QAChoice_type[newQAchosen]);
        // The choice is cleared after assignment, so another slot click does nothing until a new
        // choice is picked.
        reset_QAchoice_selected();
        show_current_QAs();
    }


    /// <summary>
    /// newQAchosen = -1 is the "nothing pending" marker that QAslot_clicked checks. This also
    /// restores the "CURRENT:" label and removes all six selection overlays.
    /// </summary>
    private void reset_QAchoice_selected()
    { 
        newQAchosen = -1;
        CurrentQAText.GetComponent<Text>().text = "CURRENT:";
        WhichQASlotGlowText.GetComponent<Text>().text = string.Empty;
        for (int i = 0; i < 6; i ++)
        {
            QAChoiceSpellSkillImageSelectOverlay[i].SetActive(false);
        }
    }

    public void SpellSkill_QA_choice_click(int slot)
    {
        Music_mgr.play_UIbeep_sound();
        reset_QAchoice_selected();        
        WhichQASlotGlowText.GetComponent<Text>().text = "WHICH:";
        CurrentQAText.GetComponent<Text>().text = string.Empty;
        QAChoiceSpellSkillImageSelectOverlay[slot].SetActive(true);
        // slot is the on-screen position 0 to 5; adding the page start turns it into an index into
        // the full lists. Example: page start 6, slot 2 gives index 8.
        newQAchosen = slot + QAChoice_displaystart;
    }

    /// <summary>
    /// Pages forward by six only when entries exist beyond the current page. Example: Count 13 and
    /// start 6 gives 13 &gt; 12, so start becomes 12 and the page shows entry 13 alone.
    /// </summary>
    public void QAChoicePlusBtn_click()
    {
        Music_mgr.play_turnpage_sound();
        if (QAChoice_id.Count > QAChoice_displaystart + 6)
        {
            QAChoice_displaystart += 6;
            display_QAchoices();
        }
        else
        {
            Debug.LogWarning("QA choice plus btn active when no effect. first is " + QAChoice_displaystart + " and arraycount is "+ QAChoice_id.Count);
        }
    }

    public void QAChoiceMinusBtn_click()
    {
        Music_mgr.play_turnpage_sound();
        if (QAChoice_displaystart > 0)
        {
            // Pages back by six, clamped at 0.
            QAChoice_displaystart = Mathf.Max(0, QAChoice_displaystart - 6);
            display_QAchoices();
        }
        else
        {
            Debug.LogWarning("QA choice minus btn active when no effect. first is " + QAChoice_displaystart);
        }
    }

    /// <summary>
    /// Logs the experience needed for class 0 at levels 1 to 69, computed by players[0].
    /// </summary>
    private void test_xp_needs()
    {
        int stclass = 0;
        for (int i = 1; i < 70; i ++)
        {
            Debug.Log("for class " + stclass + ", level " + i + " gives xp need of " + players[0].manual_calc_exp_needed(stclass, i, 0, 3));
        }       
    }

    /// <summary>
    /// Redraws one page of choices. The selection is reset first because the overlays belong to
    /// panel positions, not to entries. The range label is 1-based: start 6 with Count 10 reads "7
    /// - 10 OF 10".
    /// </summary>
    private void display_QAchoices()
    {
        reset_QAchoice_selected();
        QAChoicePlusBtn.SetActive(QAChoice_id.Count > QAChoice_displaystart + 6);
        QAChoiceMinusBtn.SetActive(QAChoice_displaystart > 0);
        int first_sk_av = QAChoice_displaystart + 1;
        int last_sk_av = Mathf.Min(QAChoice_id.Count, QAChoice_displaystart + 6);
        QAChoiceIndexText.GetComponent<Text>().text = "SPELLS/SKILLS " + first_sk_av + " - " + last_sk_av + " OF " + QAChoice_id.Count;

        // display each of the available skills
        for (int i = 0; i < 6; i++)
        {
            int chosen_index = i + QAChoice_displaystart;
            // Panels past the end of the list are hidden.
            if (QAChoice_id.Count > chosen_index)
            {
                QAChoicePanels[i].SetActive(true);
                if (QAChoice_type[chosen_index].Equals("spell"))
                {
                    // spell badge
                    QAChoiceSpellSkillImage[i].GetComponent<Image>().sprite = pic_ref.spell_pics[QAChoice_id[chosen_index]];
                    // Both the level and its mana cost come from the proficiency stored with the
                    // choice, not from a fresh lookup.
                    int level = spell_ref.max_spelllevel_at_prof(QAChoice_id[chosen_index], QAChoice_prof[chosen_index]);
                    int the_spell_cost = spell_ref.manacost_by_level(QAChoice_id[chosen_index], level);
                    string ziggy = skill_ref.what_is_roman_number(level);

                    QAChoiceNameText[i].GetComponent<Text>().text = spell_ref.spells_data[QAChoice_id[chosen_index]].displayname_nobreak 
                        + " " + ziggy + "\n(MANA COST: " + the_spell_cost + ")";
                    QAChoiceDescriptionText[i].GetComponent<Text>().text = spell_ref.spells_data[QAChoice_id[chosen_index]].spellshortdescription;
                }
                else if (QAChoice_type[chosen_index].Equals("cooldown") | QAChoice_type[chosen_index].Equals("daily"))
                {
                    // skill badge
                    QAChoiceSpellSkillImage[i].GetComponent<Image>().sprite = pic_ref.skill_pics[QAChoice_id[chosen_index]];
                    int level = skill_ref.max_skilllevel_at_prof(QAChoice_id[chosen_index], QAChoice_prof[chosen_index]);
                    string ziggy = skill_ref.what_is_roman_number(level);
                    QAChoiceDescriptionText[i].GetComponent<Text>().text = skill_ref.skills_data[QAChoice_id[chosen_index]].skillshortdescription;

                    if (QAChoice_type[chosen_index].Equals("cooldown"))
                    {
                        QAChoiceNameText[i].GetComponent<Text>().text = skill_ref.skills_data[QAChoice_id[chosen_index]].displayname_nobreak 
                            + " " + ziggy + "\n(COOLDOWN)";
                    }                        
                    else
                    {
                        // Daily skills show how many uses per day their proficiency gives;
                        // cooldown skills show only "(COOLDOWN)".
                        int timesperday = skill_ref.cooldailynumber_for_skillprof(QAChoice_id[chosen_index], QAChoice_prof[chosen_index]);
                        QAChoiceNameText[i].GetComponent<Text>().text = skill_ref.skills_data[QAChoice_id[chosen_index]].displayname_nobreak
                             + " " + ziggy + "\n(" + timesperday + "x PER DAY)";
                    }
                        
                }
                else
                {
                    Debug.LogError("unsupported quickaction type in QA choice: " + QAChoice_type[chosen_index]);
                }
            }
            else
            {
                QAChoicePanels[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Redraws the nine quick-action slots of player QApl. The type "--free--" marks an empty slot
    /// and gets the empty overlay picture.
    /// </summary>
    private void show_current_QAs()
    {
        // now cycle through the quickactions
        for (int i = 0; i < 9; i++)
        {
            quickaction mspl = players[QApl].plquickactions[i];
            if (mspl.actiontype.Equals("--free--"))
            {
                QABtnImages[i].GetComponent<Image>().sprite = pic_ref.give_EMPTY_overlaypic();
            }
            else if (mspl.actiontype.Equals("spell"))
            {
                QABtnImages[i].GetComponent<Image>().sprite = pic_ref.spell_pics[mspl.skillspellnumber];
            }
            else if (mspl.actiontype.Equals("cooldown") | mspl.actiontype.Equals("daily"))
            {
                QABtnImages[i].GetComponent<Image>().sprite = pic_ref.skill_pics[mspl.skillspellnumber];
            }
            else
                Debug.LogError("unsupported existing quickaction type in QA slelection view: " + mspl.actiontype);

        }
    }

    private void highlight_QA_player()
    {
        // Six player portraits; only QApl's overlay is switched on.
        for (int i = 0; i < 6; i++)
        {
            QAplayeroverlaypics[i].SetActive(QApl == i);
        }
    }

    /// <summary>
    /// Switches the quick-action view to player thepl. The choice lists are rebuilt from scratch:
    /// spells the player has a level in that are usable in a fight, then cooldown and daily skills
    /// with a proficiency above 0. Paging is reset to 0 and the key state is set to "inv QA view".
    /// </summary>
    public void change_QAChoice_playerselection(int thepl)
    {
        QApl = thepl;
        Music_mgr.play_turnpage_sound();
        highlight_QA_player();
        show_current_QAs();
        QADetailsHeader.GetComponent<Text>().text = players[QApl].playername.ToUpper() + "'S FIGHT SKILLS AND SPELLS:\n(SELECT ONE, THEN A BUTTON ABOVE)";
        reset_QAchoice_selected();

        // The three lists are parallel and must stay aligned index by index; add_QA_choice inserts
        // into all three at the same position.
        QAChoice_type = new List<string>();
        QAChoice_prof = new List<int>();
        QAChoice_id = new List<int>();
        int arraylen = players[QApl].plspelllevels.Count;
        for (int i = 0; i< arraylen; i ++)
        {
            if (players[QApl].plspelllevels[i] > 0)
            {
                if (spell_ref.spells_data[i].spell_usable_in_fight)
                {
                    add_QA_choice("spell", i, players[QApl].what_is_spell_prof(i, true));
                }
            }
        }
        // now handle available skills in fight
        arraylen = players[QApl].plskilllevels.Count;
        for (int i = 0; i < arraylen; i++)
        {
            if (players[QApl].what_is_skill_prof(i, true) > 0)
            {
                if (skill_ref.skills_data[i].skilltype.Equals("cooldown") | skill_ref.skills_data[i].skilltype.Equals("daily"))
                {
                    add_QA_choice(skill_ref.skills_data[i].skilltype, i, players[QApl].what_is_skill_prof(i, true));
                }
            }
        }
        QAChoice_displaystart = 0;
        display_QAchoices();
        SceneMgr.GetComponent<SceneManagement>().change_key_state("inv QA view");
    }

    /// <summary>
    /// Saves the current key state for leave_quickactionschoice to restore. "*** transition" holds
    /// until change_QAChoice_playerselection sets "inv QA view". The view opens on the current
    /// player pl.
    /// </summary>
    public void quickactionsBtn_clicked()
    {
        QuickActionsPanel.SetActive(true);
        pre_specials_state = string.Empty + SceneMgr.GetComponent<SceneManagement>().key_state;
        SceneMgr.GetComponent<SceneManagement>().change_key_state("*** transition");
        show_QAplayerrange();
        Music_mgr.play_turnpage_sound();
        change_QAChoice_playerselection(pl);
    }

    private void show_QAplayerrange()
    {
        for (int i = 0; i < 6; i++)
        {
            // Shows each of the six players' class portraits in the player selector.
            QAplayerpics[i].GetComponent<Image>().sprite = pic_ref.give_playerclass_pic(players[i].plclass, players[i].plpic_index);
        }
    }

    /// <summary>
    /// Inserts a choice so the lists stay in descending proficiency order.
    /// </summary>
    private void add_QA_choice(string type, int spellskillid, int prof)
    {
        int put_in_at = index_to_put_in_by_value(QAChoice_prof, prof);
        QAChoice_type.Insert(put_in_at, type);
        QAChoice_id.Insert(put_in_at, spellskillid);
        QAChoice_prof.Insert(put_in_at, prof);
    }

    /// <summary>
    /// Scans from the end past every value not greater than newint and returns the slot just after
    /// the last larger one. Example: [5, 3, 3] with 3 gives 1, so a newer entry goes ahead of
    /// existing equals. An empty list returns 0.
    /// </summary>
    private int index_to_put_in_by_value(List<int> listsofar, int newint)
    { 
        int runner = listsofar.Count - 1;
        bool found = false;
        while (runner > -1 & ! found)
        {
            if (listsofar[runner] > newint)
            {
                found = true;                 
            }
            else
            {
                runner--;
            }
        }
        runner++;

        return runner;
    }
    public void leave_quickactionschoice()
    {
        // Hides the panel and restores the key state saved by quickactionsBtn_clicked.
        QuickActionsPanel.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().change_key_state(pre_specials_state);
    }
}
