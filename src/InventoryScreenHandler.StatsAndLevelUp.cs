/*
 * Drives the stats, abilities and level-up views of the inventory screen for the selected party
 * member, whose index is held in pl. The change_display_to_ methods set the displaymode strings,
 * hide everything except the person selector, turn back on the panels their view needs, mark the
 * active tab cyan and switch the SceneManagement key state, then call the show_ or display_ helper
 * that fills the view. execute_levelup raises one character's level, rolls health and mana gains,
 * applies a class bonus string, recalculates stats and opens the level-up panel;
 * exit_levelupscreen closes it and redraws. The god_ methods change gold or an invisibility flag
 * and redraw the affected view.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class InventoryScreenHandler : ManagersThatResizeStuff
{
    /// <summary>
    /// Fills the eight spell slots with the spells of current_spellgroup in ascending id order,
    /// starting from id 1 so entry 0 of spells_data is never listed; a group with more than eight
    /// spells shows only its first eight.
    /// </summary>
    private void display_spells()
    {
        // Clears the detail area so details from an earlier selection are not left showing next to
        // the new list.
        clear_spelldetail();
        string spellgroup = spell_ref.give_spellgroup_internal_name(current_spellgroup);
        // Rebuilt on every call, so slot n always maps to spellsinthisgroupandtheirID[n], which
        // code elsewhere can use to turn a clicked slot back into a spell id.
        spellsinthisgroupandtheirID = new System.Collections.Generic.List<int>();
        for (int i = 1; i < spell_ref.spells_data.Count; i++)
        {
            if (spell_ref.spells_data[i].spellgroup.Equals(spellgroup))
            {
                spellsinthisgroupandtheirID.Add(i);
            }
        }
        for (int slot = 0; slot < 8; slot++)
        {
            if (spellsinthisgroupandtheirID.Count > slot)
            {
                SpellSkillslot_image[slot].SetActive(true);
                int spellID = spellsinthisgroupandtheirID[slot];
                // Runs for each shown spell id before the known test below, whether or not the
                // party knows that spell.
                party.check_for_spell_prof_although_unknown(spellID);
                if (party.is_spell_known(spellID))
                {
                    SpellSkillslot_image[slot].SetActive(true);
                    SpellSkillslot_image[slot].GetComponent<Image>().sprite = pic_ref.give_spell_pic(spellID);
                    SpellSkillslot_text[slot].GetComponent<Text>().text = spell_ref.spells_data[spellID].displayname;
                }
                else
                {
                    // Unknown spells still take up their slot, showing the question-mark picture,
                    // so the slot positions and the list indices stay aligned.
                    SpellSkillslot_image[slot].SetActive(true);
                    SpellSkillslot_image[slot].GetComponent<Image>().sprite = pic_ref.questionmark;
                    SpellSkillslot_text[slot].GetComponent<Text>().text = "UNKNOWN\nSPELL";
                }
            }
            else
            {
                // Slots past the end of the group are hidden and their text emptied, so a short
                // group does not leave entries from a longer one on screen.
                SpellSkillslot_image[slot].SetActive(false);
                SpellSkillslot_text[slot].GetComponent<Text>().text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Same eight-slot fill as display_spells, but for skills. The group name comes straight from
    /// skillgroupnames[current_skillgroup], skill pictures are read directly from
    /// pic_ref.skill_pics by id, and the slot widgets are the same ones the spell view uses.
    /// </summary>
    private void display_skills()
    {
        clear_skilldetail();
        string group = skill_ref.skillgroupnames[current_skillgroup];
        skillsinthisgroupandtheirID = new System.Collections.Generic.List<int>();
        for (int i = 1; i < skill_ref.skills_data.Count; i++)
        {
            if (skill_ref.skills_data[i].skillgroup.Equals(group))
            {
                skillsinthisgroupandtheirID.Add(i);
            }
        }
        for (int slot = 0; slot < 8; slot++)
        {
            if (skillsinthisgroupandtheirID.Count > slot)
            {
                SpellSkillslot_image[slot].SetActive(true);
                int skillID = skillsinthisgroupandtheirID[slot];
                party.check_for_skill_prof_although_unknown(skillID);
                if (party.is_skill_known(skillID))
                {
                    SpellSkillslot_image[slot].SetActive(true);
                    SpellSkillslot_image[slot].GetComponent<Image>().sprite = pic_ref.skill_pics[skillID];
                    SpellSkillslot_text[slot].GetComponent<Text>().text = skill_ref.skills_data[skillID].displayname;
                }
                else
                {
                    SpellSkillslot_image[slot].SetActive(true);
                    SpellSkillslot_image[slot].GetComponent<Image>().sprite = pic_ref.questionmark;
                    SpellSkillslot_text[slot].GetComponent<Text>().text = "UNKNOWN\nSKILL";
                }
            }
            else
            {
                SpellSkillslot_image[slot].SetActive(false);
                SpellSkillslot_text[slot].GetComponent<Text>().text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Switches to the skills part of the abilities tab. Unlike the stats views, it does not show
    /// or hide the shop and loot buttons and only recolors them.
    /// </summary>
    public void change_display_to_skill_abilities()
    {
        displaymode = "abilities";
        subdisplaymode_abilities = "skills";
        hide_everything_but_playerselectpanel();
        SceneMgr.GetComponent<SceneManagement>().change_key_state("inv skill view");
        PersonSelectPanel.SetActive(true);
        InvModeSelectPanel.SetActive(true);
        StatsBtn.GetComponent<Image>().color = Color.white;
        AbilitiesBtn.GetComponent<Image>().color = Color.cyan;
        ShopBtn.GetComponent<Image>().color = Color.white;
        LootBtn.GetComponent<Image>().color = Color.white;
        AbilitiesModeSelectPanel.SetActive(true);
        SkillsBtn.GetComponent<Image>().color = Color.cyan;
        WeaponBtn.GetComponent<Image>().color = Color.white;
        SpellsBtn.GetComponent<Image>().color = Color.white;
        EnhancerPanel.SetActive(false);
        DimTraderHeaderPanel.SetActive(false);
        DimTakerHeaderPanel.SetActive(false);
        BookStorePanel.SetActive(false);
        TalentpointPanel.SetActive(true);
        show_playerdetails_in_talentpointheader();
        SkillNarrativePanel.SetActive(true);
        SkillGroupSelectPanel.SetActive(true);
        // Selecting group 0 fills the slots through the group selection, so the skills view always
        // opens on the first group.
        skillgroup_selected(0);
        SpellNarrativePanel.SetActive(false);
        SpellGroupSelectPanel.SetActive(false);
        WeaponDetailPanel.SetActive(false);
        WeaponActionChoicePanel.SetActive(false);
        SpellsSkillsPanel.SetActive(true);
        RaiseSpellInfoPanel.SetActive(false);
        // The skill raise panel is shown and the spell one hidden, so the talent point area
        // matches the skills view.
        RaiseSkillInfoPanel.SetActive(true);
    }

    /// <summary>
    /// Shows the character sub-view of the stats tab: equipment, the inventory stash and the
    /// character sheet. When playturnpage is true, a page-turn sound plays first.
    /// </summary>
    public void change_display_to_charstats(bool playturnpage)
    {
        if (playturnpage)
        {
            Music_mgr.play_turnpage_sound();
        }
        displaymode = "stats";
        subdisplaymode_stats = "char";
        hide_everything_but_playerselectpanel();
        PersonSelectPanel.SetActive(true);
        EquipmentPanel.SetActive(true);
        show_playerequipment();
        ItemNarrativePanel.SetActive(true);
        clear_item_narrative();
        SceneMgr.GetComponent<SceneManagement>().change_key_state("inv char view");
        ItemButtonPanel.SetActive(false);
        InvModeSelectPanel.SetActive(true);
        // The shop and loot tab buttons and their key bindings follow shop_or_loot_mode, so at
        // most one of the two is reachable, and neither is when the mode is neither string.
        ShopBtn.SetActive(shop_or_loot_mode.Equals("shop"));
        LootBtn.SetActive(shop_or_loot_mode.Equals("loot"));
        SceneMgr.GetComponent<SceneManagement>().change_key_active("show shop", shop_or_loot_mode.Equals("shop"));
        SceneMgr.GetComponent<SceneManagement>().change_key_active("show loot", shop_or_loot_mode.Equals("loot"));
        StatsBtn.GetComponent<Image>().color = Color.cyan;
        AbilitiesBtn.GetComponent<Image>().color = Color.white;
        ShopBtn.GetComponent<Image>().color = Color.white;
        LootBtn.GetComponent<Image>().color = Color.white;
        InvStatsModePanel.SetActive(true);
        StatsModeSelectPanel.SetActive(true);
        CharBtn.GetComponent<Image>().color = Color.cyan;
        AttackBtn.GetComponent<Image>().color = Color.white;
        ResistancesBtn.GetComponent<Image>().color = Color.white;
        CharDetailsPanel.SetActive(true);
        // Runs after CharDetailsPanel is activated; show_pl_charstats also recalculates the
        // player's stats before writing any values.
        show_pl_charstats();
        AttackDetailsPanel.SetActive(false);
        ResistDetailsPanel.SetActive(false);
        InventorySelectPanel.SetActive(true);
        InventorySortPanel.SetActive(true);
        InventoryChangePanel.SetActive(true);
        // The stash start position is checked before the page display and item display read it, so
        // the page and item lists are drawn from a valid position.
        check_invstashstart_is_valid();
        update_invstash_pagedisplay();
        InventoryBigContentPanel.SetActive(true);
        update_invstash_itemdisplay();
    }

    /// <summary>
    /// Same layout as change_display_to_charstats, but the attack details panel replaces the
    /// character sheet and the attack tab is highlighted.
    /// </summary>
    public void change_display_to_attackstats(bool playturnpage)
    {
        if (playturnpage)
        {
            Music_mgr.play_turnpage_sound();
        }
        displaymode = "stats";
        subdisplaymode_stats = "attack";
        hide_everything_but_playerselectpanel();
        PersonSelectPanel.SetActive(true);
        EquipmentPanel.SetActive(true);
        show_playerequipment();
        ItemNarrativePanel.SetActive(true);
        clear_item_narrative();
        SceneMgr.GetComponent<SceneManagement>().change_key_state("inv attack view");
        ItemButtonPanel.SetActive(false);
        InvModeSelectPanel.SetActive(true);
        ShopBtn.SetActive(shop_or_loot_mode.Equals("shop"));
        LootBtn.SetActive(shop_or_loot_mode.Equals("loot"));
        SceneMgr.GetComponent<SceneManagement>().change_key_active("show shop", shop_or_loot_mode.Equals("shop"));
        SceneMgr.GetComponent<SceneManagement>().change_key_active("show loot", shop_or_loot_mode.Equals("loot"));
        StatsBtn.GetComponent<Image>().color = Color.cyan;
        AbilitiesBtn.GetComponent<Image>().color = Color.white;
        ShopBtn.GetComponent<Image>().color = Color.white;
        LootBtn.GetComponent<Image>().color = Color.white;
        InvStatsModePanel.SetActive(true);
        StatsModeSelectPanel.SetActive(true);
        CharBtn.GetComponent<Image>().color = Color.white;
        AttackBtn.GetComponent<Image>().color = Color.cyan;
        ResistancesBtn.GetComponent<Image>().color = Color.white;
        CharDetailsPanel.SetActive(false);
        AttackDetailsPanel.SetActive(true);
        show_pl_attackstats();
        ResistDetailsPanel.SetActive(false);
        InventorySelectPanel.SetActive(true);
        InventorySortPanel.SetActive(true);
        InventoryChangePanel.SetActive(true);
        check_invstashstart_is_valid();
        update_invstash_pagedisplay();
        InventoryBigContentPanel.SetActive(true);
        update_invstash_itemdisplay();
    }

    /// <summary>
    /// Leaves the level-up panel. It reloads the current player's views first, so they show the new
    /// values, then returns the key state to the character view.
    /// </summary>
    public void exit_levelupscreen()
    {
        change_player_and_update_display(pl, false);
        LevelUpPanel.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().change_key_state("inv char view");
    }

    /// <summary>
    /// Advances player pl by one overall level and one class level. A nonzero ONEforCHEAT leaves
    /// the pending level-up count unchanged; zero uses up one pending level-up.
    /// </summary>
    public void execute_levelup(int ONEforCHEAT)
    {
        SceneMgr.GetComponent<SceneManagement>().change_key_state("inv levelup");
        Music_mgr.play_levelup_sound();
        players[pl].pllevel += 1;
        players[pl].plclasslevel += 1;
        if (ONEforCHEAT == 0)
        {
            // Mathf.Max keeps the pending count from going below zero when a level-up runs with
            // none pending.
            players[pl].pllevelups = Mathf.Max(0, players[pl].pllevelups - 1);
        }
        int tpgain = players[pl].what_tp_gained_on_levelup();
        players[pl].plleveluppoints += tpgain;
        // Unity's integer Random.Range excludes its upper bound, so the three rolls add up to a
        // factor of 80 to 119 percent of the class gain. Example: a class gain of 10 with rolls
        // 100, 3 and -1 gives 102 * 10 / 100 = 10 after integer division.
        int hpgain = (Random.Range(90, 110) + Random.Range(-5, 6) + Random.Range(-5, 6)) * players[pl].what_hp_gained_on_levelup() / 100;
        int difficulty = DM.GetComponent<SaveLoadScript>().what_is_difficulty();
        // Above difficulty 5, each extra step cuts the gain by a factor of 100 / (100 + 15 per
        // step). Example: difficulty 7 turns 13 into 13 * 100 / 130 = 10.
        if (difficulty > 5)
        {
            int difficulty_above_5 = difficulty - 5;
            hpgain = hpgain * 100 / (100 + difficulty_above_5 * 15);
        }
        // After scaling, the health gain is at least 1.
        hpgain = Mathf.Max(1, hpgain);
        players[pl].plhpmax += hpgain;
        players[pl].plbasehpmax += hpgain;
        // Current health rises with the maximum only if the character is alive and no fight is in
        // progress; otherwise only the maximum and the base maximum grow.
        if (players[pl].plhp > 0 & !am_I_in_fight)
        {
            players[pl].plhp += hpgain;
        }
        int spgain = (Random.Range(90, 110) + Random.Range(-5, 6) + Random.Range(-5, 6)) * players[pl].what_sp_gained_on_levelup() / 100;
        if (difficulty > 5)
        {
            int difficulty_above_5 = difficulty - 5;
            spgain = spgain * 100 / (100 + difficulty_above_5 * 15);
        }
        // Random.Range(0, 13) / 10 is integer division, so it gives 1 for rolls 10 to 12 and 0 for
        // the rest. A mana gain scaled down to 0 therefore becomes 1 about three times in
        // thirteen; otherwise it stays 0.
        spgain = Mathf.Max(Random.Range(0, 13) / 10, spgain);
        players[pl].plspmax += spgain;
        players[pl].plbasespmax += spgain;
        // Outside a fight, current mana rises with the maximum, including for a character at zero
        // health.
        if (!am_I_in_fight)
        {
            players[pl].plsp += spgain;
        }
        // While skill 62 is below 100, classes 3 and 13 gain one level in it on every level-up,
        // class 2 only when the new class level is a multiple of 4 (4, 8, 12), and class 11 only
        // on multiples of 3.
        if (players[pl].what_is_skill_prof(62, false) < 100)
        {
            if (players[pl].plclass == 3 || players[pl].plclass == 13)
            {
                players[pl].increase_skilllevel(62, 1);
            }
            else if (players[pl].plclass == 2)
            {
                if (players[pl].plclasslevel % 4 == 0)
                {
                    players[pl].increase_skilllevel(62, 1);
                }
            }
            else if (players[pl].plclass == 11 && players[pl].plclasslevel % 3 == 0)
            {
                players[pl].increase_skilllevel(62, 1);
            }
        }
        // Class 20 gains skill 64 on even class levels while that skill is below 151.
        if (players[pl].what_is_skill_prof(64, false) < 151 && players[pl].plclass == 20 && players[pl].plclasslevel % 2 == 0)
        {
            players[pl].increase_skilllevel(64, 1);
        }
        string heshe = "HE";
        if (!players[pl].is_male)
        {
            heshe = "SHE";
        }
        LevelUpHeaderText.GetComponent<Text>().text = players[pl].playername.ToUpper() + " HAS ADVANCED A LEVEL!";
        LevelUpLevelText.GetComponent<Text>().text = heshe + " IS NOW OVERALL LEVEL " + players[pl].pllevel + ",";
        LevelUpClasslevelText.GetComponent<Text>().text = "AND A LEVEL " + players[pl].plclasslevel + " " + name_ref.give_classname(players[pl].plclass).ToUpper() + ".";
        LevelUpHPText.GetComponent<Text>().text = "HEALTH + " + hpgain;
        LevelUpSPText.GetComponent<Text>().text = "MANA + " + spgain;
        LevelUpTPText.GetComponent<Text>().text = "TALENTPOINTS +" + tpgain;
        // The extra text is cleared here and written again further down, after the class bonus and
        // feat checks have built it.
        LevelUpExtraImage.GetComponent<Image>().sprite = pic_ref.give_playerclass_pic(players[pl].plclass, players[pl].plpic_index);
        LevelUpExtraText.GetComponent<Text>().text = string.Empty;
        // what_extra_gained_on_levelup returns a keyword string; the branches below turn it into
        // one permanent bonus and a line of text. Numeric bonuses are read from fixed character
        // positions right after the matched prefix.
        string levelupbonus = players[pl].what_extra_gained_on_levelup(false);
        string bonustext = string.Empty;
        if (levelupbonus.Equals("hp"))
        {
            // The bonus health is 100 to 129 percent of the health gain already rolled, and always
            // at least one more than it. Example: a gain of 10 with a factor of 120 adds 12 more.
            hpgain = Mathf.Max(hpgain + 1, (Random.Range(100, 110) + Random.Range(0, 11) + Random.Range(0, 11)) * hpgain / 100);
            players[pl].plhpmax += hpgain;
            players[pl].plbasehpmax += hpgain;
            if (players[pl].plhp > 0)
            {
                players[pl].plhp += hpgain;
            }
            bonustext = "BONUS: HEALTH + " + hpgain;
        }
        else if (levelupbonus.Equals("sp"))
        {
            spgain = Mathf.Max(spgain + 1, (Random.Range(100, 110) + Random.Range(0, 11) + Random.Range(0, 11)) * spgain / 100);
            players[pl].plspmax += spgain;
            players[pl].plbasespmax += spgain;
            players[pl].plsp += spgain;
            bonustext = "BONUS: MANA + " + spgain;
        }
        else if (levelupbonus.Equals("str"))
        {
            players[pl].plbaseSTR = 1 + players[pl].plbaseSTR;
            bonustext = "BONUS: STRENGTH + 1";
        }
        else if (levelupbonus.Equals("dex"))
        {
            players[pl].plbaseDEX = 1 + players[pl].plbaseDEX;
            bonustext = "BONUS: DEXTERITY + 1";
        }
        else if (levelupbonus.Contains("acc +"))
        {
            int bonus = 3;
            // Reads the one character at index 5, which is the digit right after "acc +" when the
            // string starts with that prefix. If the parse fails, TryParse sets bonus to 0, so it
            // is put back to the default of 3.
            if (!int.TryParse(levelupbonus[5] + string.Empty, out bonus))
            {
                Debug.LogError("invalid levelup bonus: " + levelupbonus);
                bonus = 3;
            }
            players[pl].plbasetohit = bonus + players[pl].plbasetohit;
            bonustext = "BONUS: ACCURACY + " + bonus;
        }
        else if (levelupbonus.Contains("evade +"))
        {
            int bonus = 3;
            if (!int.TryParse(levelupbonus[7] + string.Empty, out bonus))
            {
                Debug.LogError("invalid levelup bonus: " + levelupbonus);
                bonus = 3;
            }
            players[pl].plbaseevade = bonus + players[pl].plbaseevade;
            bonustext = "BONUS: EVASION + " + bonus;
        }
        else if (levelupbonus.Contains("armor +"))
        {
            // One parsed digit raises all three armor values, bludgeon, pierce and slice, by the
            // same amount.
            int bonus = 5;
            if (!int.TryParse(levelupbonus[7] + string.Empty, out bonus))
            {
                Debug.LogError("invalid levelup bonus: " + levelupbonus);
                bonus = 5;
            }
            players[pl].plbaseAC_bludg = bonus + players[pl].plbaseAC_bludg;
            players[pl].plbaseAC_pierce = bonus + players[pl].plbaseAC_pierce;
            players[pl].plbaseAC_slice = bonus + players[pl].plbaseAC_slice;
            bonustext = "BONUS: ARMOR CLASS + " + bonus + "/" + bonus + "/" + bonus;
        }
        else if (levelupbonus.Contains("resist elem +"))
        {
            int bonus = 3;
            // Index 13 is the character right after the 13-character prefix "resist elem +"; the
            // value raises the cold, electric, fire and poison resistances together.
            if (!int.TryParse(levelupbonus[13] + string.Empty, out bonus))
            {
                Debug.LogError("invalid levelup bonus: " + levelupbonus);
                bonus = 3;
            }
            players[pl].plbaserescold = bonus + players[pl].plbaserescold;
            players[pl].plbasereselec = bonus + players[pl].plbasereselec;
            players[pl].plbaseresfire = bonus + players[pl].plbaseresfire;
            players[pl].plbaserespoison = bonus + players[pl].plbaserespoison;
            bonustext = "BONUS: RESIST CO/FI/LI/PO + " + bonus;
        }
        else if (levelupbonus.Contains("speed +"))
        {
            int bonus = 2;
            if (!int.TryParse(levelupbonus[7] + string.Empty, out bonus))
            {
                Debug.LogError("invalid levelup bonus: " + levelupbonus);
                bonus = 2;
            }
            players[pl].plbasespeed = bonus + players[pl].plbasespeed;
            bonustext = "BONUS: SPEED + " + bonus;
        }
        else if (levelupbonus.Contains("crit +"))
        {
            int bonus = 1;
            if (!int.TryParse(levelupbonus[6] + string.Empty, out bonus))
            {
                Debug.LogError("invalid levelup bonus: " + levelupbonus);
                bonus = 1;
            }
            players[pl].plchancecritbase += bonus;
            bonustext = "BONUS: CRITICAL HITS +" + bonus + "%";
        }
        else if (levelupbonus.Contains("vs undead +"))
        {
            int bonus = 5;
            // The undead bonus is the only one read as two digits, from the two characters after
            // the 11-character prefix "vs undead +", so "vs undead +10" gives 10. A one-digit
            // value fails to parse and falls back to 5.
            string undeadbonus_digits = string.Empty + levelupbonus[11] + levelupbonus[12];
            if (!int.TryParse(undeadbonus_digits, out bonus))
            {
                Debug.LogError("invalid levelup bonus: " + levelupbonus);
                bonus = 5;
            }
            players[pl].plbaseundead_boost = bonus + players[pl].plbaseundead_boost;
            bonustext = "BONUS: DAM VS UNDEAD +" + bonus + "%";
        }
        else if (levelupbonus.Contains("tp +"))
        {
            int bonus = 1;
            if (!int.TryParse(levelupbonus[4] + string.Empty, out bonus))
            {
                Debug.LogError("invalid levelup bonus: " + levelupbonus);
                bonus = 1;
            }
            // Talent points from this bonus are added on top of the tpgain already granted above,
            // but the TP line on the panel shows only tpgain; the extra amount appears in the
            // bonus text.
            players[pl].plleveluppoints += bonus;
            bonustext = "BONUS: TALENTPOINTS + " + bonus;
        }
        else
        {
            // An unrecognised bonus string is logged and handled as strength + 1, so each level-up
            // still grants some bonus.
            Debug.LogError("invalid levelup bonus: " + levelupbonus);
            players[pl].plbaseSTR = 1 + players[pl].plbaseSTR;
            bonustext = "BONUS: STRENGTH + 1";
        }
        // A character with this feat gains skill 67 on each level-up while it is below 99, and
        // skill 68 only once the overall level is above 14. The suffix uses the plural form only
        // when both were raised.
        if (players[pl].playerfeats.Contains("FOUL ONE"))
        {
            bool undeadskill1_raised = false;
            bool undeadskill2_raised = false;
            if (players[pl].what_is_skill_prof(67, false) < 99)
            {
                players[pl].increase_skilllevel(67, 1);
                undeadskill1_raised = true;
            }
            if (players[pl].what_is_skill_prof(68, false) < 99 && players[pl].pllevel > 14)
            {
                players[pl].increase_skilllevel(68, 1);
                undeadskill2_raised = true;
            }
            if (undeadskill1_raised && undeadskill2_raised)
            {
                bonustext += ", UNDEAD SKILLS+";
            }
            else if (undeadskill1_raised | undeadskill2_raised)
            {
                bonustext += ", UNDEAD SKILL+";
            }
        }
        // Same pattern as the feat above, for skills 69 and 70; the second skill starts rising
        // once the overall level is above 7.
        if (players[pl].playerfeats.Contains("EMITTER"))
        {
            bool emitterskill1_raised = false;
            bool emitterskill2_raised = false;
            if (players[pl].what_is_skill_prof(69, false) < 99)
            {
                players[pl].increase_skilllevel(69, 1);
                emitterskill1_raised = true;
            }
            if (players[pl].what_is_skill_prof(70, false) < 99 && players[pl].pllevel > 7)
            {
                players[pl].increase_skilllevel(70, 1);
                emitterskill2_raised = true;
            }
            if (emitterskill1_raised && emitterskill2_raised)
            {
                bonustext += ", EMITTER SKILLS+";
            }
            else if (emitterskill1_raised | emitterskill2_raised)
            {
                bonustext += ", EMITTER SKILL+";
            }
        }
        LevelUpExtraText.GetComponent<Text>().text = string.Empty + bonustext;
        bool quest60fulfil = party.what_is_queststatus(60).Equals("fulfilled") | party.what_is_queststatus(60).Equals("rewarded");
        // Stats are recalculated after all base values have changed, so derived values such as the
        // real attributes match the new level. The second argument reports whether quest 60 is
        // fulfilled or rewarded.
        game_data.calculate_playerstats(pl, quest60fulfil);
        string classhints = give_levelup_class_hints(players[pl].plclass);
        LevelUpHelpText.GetComponent<Text>().text = string.Empty + classhints;
        LevelUpPanel.SetActive(true);
        // Runs last, after the panel is shown, so the quick-action check sees the recalculated
        // stats and raised skills.
        party.check_all_quickactions__for_updates(pl);
    }

    /// <summary>
    /// Returns the help text stored for class plclass, or an error message for any index outside
    /// leveluphelptexts, including negative values.
    /// </summary>
    public string give_levelup_class_hints(int plclass)
    {
        if (leveluphelptexts.Count > plclass & plclass > -1)
        {
            return string.Empty + leveluphelptexts[plclass];
        }
        return "INTERNAL ERROR. NO CLASS HELP TEXT FOR CLASS " + plclass + ". PLEASE TELL THE DEVELOPER.";
    }

    /// <summary>
    /// Same layout as change_display_to_charstats, but the resistances panel replaces the character
    /// sheet and the resistances tab is highlighted.
    /// </summary>
    public void change_display_to_resiststats(bool playturnpage)
    {
        if (playturnpage)
        {
            Music_mgr.play_turnpage_sound();
        }
        displaymode = "stats";
        subdisplaymode_stats = "resist";
        hide_everything_but_playerselectpanel();
        PersonSelectPanel.SetActive(true);
        EquipmentPanel.SetActive(true);
        show_playerequipment();
        ItemNarrativePanel.SetActive(true);
        clear_item_narrative();
        SceneMgr.GetComponent<SceneManagement>().change_key_state("inv resist view");
        ItemButtonPanel.SetActive(false);
        InvModeSelectPanel.SetActive(true);
        ShopBtn.SetActive(shop_or_loot_mode.Equals("shop"));
        LootBtn.SetActive(shop_or_loot_mode.Equals("loot"));
        SceneMgr.GetComponent<SceneManagement>().change_key_active("show shop", shop_or_loot_mode.Equals("shop"));
        SceneMgr.GetComponent<SceneManagement>().change_key_active("show loot", shop_or_loot_mode.Equals("loot"));
        StatsBtn.GetComponent<Image>().color = Color.cyan;
        AbilitiesBtn.GetComponent<Image>().color = Color.white;
        ShopBtn.GetComponent<Image>().color = Color.white;
        LootBtn.GetComponent<Image>().color = Color.white;
        InvStatsModePanel.SetActive(true);
        StatsModeSelectPanel.SetActive(true);
        CharBtn.GetComponent<Image>().color = Color.white;
        AttackBtn.GetComponent<Image>().color = Color.white;
        ResistancesBtn.GetComponent<Image>().color = Color.cyan;
        CharDetailsPanel.SetActive(false);
        AttackDetailsPanel.SetActive(false);
        ResistDetailsPanel.SetActive(true);
        show_pl_resiststats();
        InventorySelectPanel.SetActive(true);
        InventorySortPanel.SetActive(true);
        InventoryChangePanel.SetActive(true);
        check_invstashstart_is_valid();
        update_invstash_pagedisplay();
        InventoryBigContentPanel.SetActive(true);
        update_invstash_itemdisplay();
    }

    /// <summary>
    /// The tick box is shown only while player pl has god_invisible set.
    /// </summary>
    private void show_god_invisible_status()
    {
        Char_God_Invisible_Tickedbox.SetActive(players[pl].god_invisible == true);
    }

    public void activate_god_playerinvisible()
    {
        players[pl].god_invisible = true;
        show_god_invisible_status();
    }

    public void deactivate_god_playerinvisible()
    {
        players[pl].god_invisible = false;
        show_god_invisible_status();
    }

    /// <summary>
    /// Adds half of the party gold, clamped to the range 50,000 to 1,000,000. Example: 300,000 gold
    /// gains 150,000, and 10,000 gold gains 50,000. Nothing is added once the party holds more than
    /// 1,000,000,000.
    /// </summary>
    public void god_extragold()
    {
        Music_mgr.play_gold_sound();
        int goldgain = Mathf.Min(1000000, Mathf.Max(50000, party.partygold / 2));
        if (party.partygold > 1000000000)
        {
            goldgain = 0;
        }
        party.partygold += goldgain;
        // After the addition, gold is never left below zero.
        if (party.partygold < 0)
        {
            party.partygold = 0;
        }
        // Only the character sheet is redrawn, since the gold total is shown there.
        show_pl_charstats();
    }

    /// <summary>
    /// Writes the character sheet for player pl. It recalculates stats first so that the real
    /// values read below are current, then sets the god buttons, the level-up button and the feat
    /// text before filling the text fields.
    /// </summary>
    private void show_pl_charstats()
    {
        Char_GodGoldBtn.SetActive(DM.GetComponent<SaveLoadScript>().god_gold == true);
        bool quest60fulfil = party.what_is_queststatus(60).Equals("fulfilled") | party.what_is_queststatus(60).Equals("rewarded");
        game_data.calculate_playerstats(pl, quest60fulfil);
        show_god_invisible_status();
        GodLevelUpBtn.SetActive(DM.GetComponent<SaveLoadScript>().god_freelvlups == true);
        // Pending level-ups take priority: the level-up button and its key are enabled and the
        // feat text is left blank until no level-ups remain.
        if (players[pl].pllevelups > 0)
        {
            LevelUpBtn.SetActive(true);
            SceneMgr.GetComponent<SceneManagement>().change_key_active("level up", true);
            FeatText.GetComponent<Text>().text = string.Empty;
        }
        else
        {
            LevelUpBtn.SetActive(false);
            SceneMgr.GetComponent<SceneManagement>().change_key_active("level up", false);
            if (players[pl].playerfeats.Count == 1)
            {
                FeatText.GetComponent<Text>().text = "BIRTH FEAT:\n" + players[pl].playerfeats[0].ToUpper();
            }
            else if (players[pl].playerfeats.Count == 2)
            {
                FeatText.GetComponent<Text>().text = "BIRTH FEATS:\n" + players[pl].playerfeats[0].ToUpper() + ",  " + players[pl].playerfeats[1].ToUpper();
            }
            else if (players[pl].playerfeats.Count > 2)
            {
                // Only two feats fit on the sheet, so any beyond the second are left out after a
                // warning is logged.
                Debug.LogWarning("too many birth feats. [2] is " + players[pl].playerfeats[2].ToUpper());
                FeatText.GetComponent<Text>().text = "BIRTH FEATS:\n" + players[pl].playerfeats[0].ToUpper() + ",  " + players[pl].playerfeats[1].ToUpper();
            }
            else
            {
                FeatText.GetComponent<Text>().text = "BIRTH FEAT:\nNONE";
            }
        }
        string extraplus = string.Empty;
        if (players[pl].pllevelups > 0)
        {
            // The marker is added to the level shown in the name line whenever level-ups are still
            // pending.
            extraplus = "+ !!";
        }
        string nameline = players[pl].playername + " ( Level " + players[pl].pllevel + extraplus + " )";
        string classline = name_ref.give_classname(players[pl].plclass) + " ( Class Level " + players[pl].plclasslevel + " )";
        string nextline = "Next: " + players[pl].plexpfornextlevel + " XP";
        // Name, level and XP for the next level share the first line, and the class and class
        // level go on the second.
        Char_classtext.GetComponent<Text>().text = nameline + ". " + nextline + "\n" + classline;
        Char_hptext.GetComponent<Text>().text = players[pl].plhp + " / " + players[pl].plhpmax;
        Char_sptext.GetComponent<Text>().text = players[pl].plsp + " / " + players[pl].plspmax;
        Char_goldtext.GetComponent<Text>().text = string.Empty + party.partygold;
        Char_strtext.GetComponent<Text>().text = string.Empty + players[pl].plrealSTR;
        Char_dextext.GetComponent<Text>().text = string.Empty + players[pl].plrealDEX;
        Char_speedtext.GetComponent<Text>().text = string.Empty + players[pl].plrealspeed;
        Char_evadetext.GetComponent<Text>().text = string.Empty + players[pl].plrealevade;
        Char_ACslicetext.GetComponent<Text>().text = string.Empty + players[pl].plAC_slice;
        Char_ACpiercetext.GetComponent<Text>().text = string.Empty + players[pl].plAC_pierce;
        Char_ACforcetext.GetComponent<Text>().text = string.Empty + players[pl].plAC_bludg;
    }
}
