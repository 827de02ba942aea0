using UnityEngine;
using UnityEngine.UI;

public partial class InventoryScreenHandler : ManagersThatResizeStuff
{
    private void display_spells()
    {
        clear_spelldetail();
        string spellgroup = spell_ref.give_spellgroup_internal_name(current_spellgroup);
        spellsinthisgroupandtheirID = new System.Collections.Generic.List<int>();
        int num = spell_ref.spells_data.Count;
        for (int i = 1; i < num; i++)
        {
            if (spell_ref.spells_data[i].spellgroup.Equals(spellgroup))
            {
                spellsinthisgroupandtheirID.Add(i);
            }
        }
        for (int i2 = 0; i2 < 8; i2++)
        {
            if (spellsinthisgroupandtheirID.Count > i2)
            {
                SpellSkillslot_image[i2].SetActive(true);
                int num2 = spellsinthisgroupandtheirID[i2];
                party.check_for_spell_prof_although_unknown(num2);
                if (party.is_spell_known(num2))
                {
                    SpellSkillslot_image[i2].SetActive(true);
                    SpellSkillslot_image[i2].GetComponent<Image>().sprite = pic_ref.give_spell_pic(num2);
                    SpellSkillslot_text[i2].GetComponent<Text>().text = spell_ref.spells_data[num2].displayname;
                }
                else
                {
                    SpellSkillslot_image[i2].SetActive(true);
                    SpellSkillslot_image[i2].GetComponent<Image>().sprite = pic_ref.questionmark;
                    SpellSkillslot_text[i2].GetComponent<Text>().text = "UNKNOWN\nSPELL";
                }
            }
            else
            {
                SpellSkillslot_image[i2].SetActive(false);
                SpellSkillslot_text[i2].GetComponent<Text>().text = string.Empty;
            }
        }
    }

    private void display_skills()
    {
        clear_skilldetail();
        string group = skill_ref.skillgroupnames[current_skillgroup];
        skillsinthisgroupandtheirID = new System.Collections.Generic.List<int>();
        int num = skill_ref.skills_data.Count;
        for (int i = 1; i < num; i++)
        {
            if (skill_ref.skills_data[i].skillgroup.Equals(group))
            {
                skillsinthisgroupandtheirID.Add(i);
            }
        }
        for (int i2 = 0; i2 < 8; i2++)
        {
            if (skillsinthisgroupandtheirID.Count > i2)
            {
                SpellSkillslot_image[i2].SetActive(true);
                int num2 = skillsinthisgroupandtheirID[i2];
                party.check_for_skill_prof_although_unknown(num2);
                if (party.is_skill_known(num2))
                {
                    SpellSkillslot_image[i2].SetActive(true);
                    SpellSkillslot_image[i2].GetComponent<Image>().sprite = pic_ref.skill_pics[num2];
                    SpellSkillslot_text[i2].GetComponent<Text>().text = skill_ref.skills_data[num2].displayname;
                }
                else
                {
                    SpellSkillslot_image[i2].SetActive(true);
                    SpellSkillslot_image[i2].GetComponent<Image>().sprite = pic_ref.questionmark;
                    SpellSkillslot_text[i2].GetComponent<Text>().text = "UNKNOWN\nSKILL";
                }
            }
            else
            {
                SpellSkillslot_image[i2].SetActive(false);
                SpellSkillslot_text[i2].GetComponent<Text>().text = string.Empty;
            }
        }
    }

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
        skillgroup_selected(0);
        SpellNarrativePanel.SetActive(false);
        SpellGroupSelectPanel.SetActive(false);
        WeaponDetailPanel.SetActive(false);
        WeaponActionChoicePanel.SetActive(false);
        SpellsSkillsPanel.SetActive(true);
        RaiseSpellInfoPanel.SetActive(false);
        RaiseSkillInfoPanel.SetActive(true);
    }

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
        show_pl_charstats();
        AttackDetailsPanel.SetActive(false);
        ResistDetailsPanel.SetActive(false);
        InventorySelectPanel.SetActive(true);
        InventorySortPanel.SetActive(true);
        InventoryChangePanel.SetActive(true);
        check_invstashstart_is_valid();
        update_invstash_pagedisplay();
        InventoryBigContentPanel.SetActive(true);
        update_invstash_itemdisplay();
    }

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

    public void exit_levelupscreen()
    {
        change_player_and_update_display(pl, false);
        LevelUpPanel.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().change_key_state("inv char view");
    }

    public void execute_levelup(int ONEforCHEAT)
    {
        SceneMgr.GetComponent<SceneManagement>().change_key_state("inv levelup");
        Music_mgr.play_levelup_sound();
        players[pl].pllevel += 1;
        players[pl].plclasslevel += 1;
        if (ONEforCHEAT == 0)
        {
            players[pl].pllevelups = Mathf.Max(0, players[pl].pllevelups - 1);
        }
        int num = players[pl].what_tp_gained_on_levelup();
        players[pl].plleveluppoints += num;
        int num2 = (Random.Range(90, 110) + Random.Range(-5, 6) + Random.Range(-5, 6)) * players[pl].what_hp_gained_on_levelup() / 100;
        int num3 = DM.GetComponent<SaveLoadScript>().what_is_difficulty();
        if (num3 > 5)
        {
            int num4 = num3 - 5;
            num2 = num2 * 100 / (100 + num4 * 15);
        }
        num2 = Mathf.Max(1, num2);
        players[pl].plhpmax += num2;
        players[pl].plbasehpmax += num2;
        if (players[pl].plhp > 0 & !am_I_in_fight)
        {
            players[pl].plhp += num2;
        }
        int num5 = (Random.Range(90, 110) + Random.Range(-5, 6) + Random.Range(-5, 6)) * players[pl].what_sp_gained_on_levelup() / 100;
        if (num3 > 5)
        {
            int num4 = num3 - 5;
            num5 = num5 * 100 / (100 + num4 * 15);
        }
        num5 = Mathf.Max(Random.Range(0, 13) / 10, num5);
        players[pl].plspmax += num5;
        players[pl].plbasespmax += num5;
        if (!am_I_in_fight)
        {
            players[pl].plsp += num5;
        }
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
        if (players[pl].what_is_skill_prof(64, false) < 151 && players[pl].plclass == 20 && players[pl].plclasslevel % 2 == 0)
        {
            players[pl].increase_skilllevel(64, 1);
        }
        string text = "HE";
        if (!players[pl].is_male)
        {
            text = "SHE";
        }
        LevelUpHeaderText.GetComponent<Text>().text = players[pl].playername.ToUpper() + " HAS ADVANCED A LEVEL!";
        LevelUpLevelText.GetComponent<Text>().text = text + " IS NOW OVERALL LEVEL " + players[pl].pllevel + ",";
        LevelUpClasslevelText.GetComponent<Text>().text = "AND A LEVEL " + players[pl].plclasslevel + " " + name_ref.give_classname(players[pl].plclass).ToUpper() + ".";
        LevelUpHPText.GetComponent<Text>().text = "HEALTH + " + num2;
        LevelUpSPText.GetComponent<Text>().text = "MANA + " + num5;
        LevelUpTPText.GetComponent<Text>().text = "TALENTPOINTS +" + num;
        LevelUpExtraImage.GetComponent<Image>().sprite = pic_ref.give_playerclass_pic(players[pl].plclass, players[pl].plpic_index);
        LevelUpExtraText.GetComponent<Text>().text = string.Empty;
        string text2 = players[pl].what_extra_gained_on_levelup(false);
        string text3 = string.Empty;
        if (text2.Equals("hp"))
        {
            num2 = Mathf.Max(num2 + 1, (Random.Range(100, 110) + Random.Range(0, 11) + Random.Range(0, 11)) * num2 / 100);
            players[pl].plhpmax += num2;
            players[pl].plbasehpmax += num2;
            if (players[pl].plhp > 0)
            {
                players[pl].plhp += num2;
            }
            text3 = "BONUS: HEALTH + " + num2;
        }
        else if (text2.Equals("sp"))
        {
            num5 = Mathf.Max(num5 + 1, (Random.Range(100, 110) + Random.Range(0, 11) + Random.Range(0, 11)) * num5 / 100);
            players[pl].plspmax += num5;
            players[pl].plbasespmax += num5;
            players[pl].plsp += num5;
            text3 = "BONUS: MANA + " + num5;
        }
        else if (text2.Equals("str"))
        {
            players[pl].plbaseSTR = 1 + players[pl].plbaseSTR;
            text3 = "BONUS: STRENGTH + 1";
        }
        else if (text2.Equals("dex"))
        {
            players[pl].plbaseDEX = 1 + players[pl].plbaseDEX;
            text3 = "BONUS: DEXTERITY + 1";
        }
        else if (text2.Contains("acc +"))
        {
            int num6 = 3;
            if (!int.TryParse(text2[5] + string.Empty, out num6))
            {
                Debug.LogError("invalid levelup bonus: " + text2);
                num6 = 3;
            }
            players[pl].plbasetohit = num6 + players[pl].plbasetohit;
            text3 = "BONUS: ACCURACY + " + num6;
        }
        else if (text2.Contains("evade +"))
        {
            int num7 = 3;
            if (!int.TryParse(text2[7] + string.Empty, out num7))
            {
                Debug.LogError("invalid levelup bonus: " + text2);
                num7 = 3;
            }
            players[pl].plbaseevade = num7 + players[pl].plbaseevade;
            text3 = "BONUS: EVASION + " + num7;
        }
        else if (text2.Contains("armor +"))
        {
            int num8 = 5;
            if (!int.TryParse(text2[7] + string.Empty, out num8))
            {
                Debug.LogError("invalid levelup bonus: " + text2);
                num8 = 5;
            }
            players[pl].plbaseAC_bludg = num8 + players[pl].plbaseAC_bludg;
            players[pl].plbaseAC_pierce = num8 + players[pl].plbaseAC_pierce;
            players[pl].plbaseAC_slice = num8 + players[pl].plbaseAC_slice;
            text3 = "BONUS: ARMOR CLASS + " + num8 + "/" + num8 + "/" + num8;
        }
        else if (text2.Contains("resist elem +"))
        {
            int num9 = 3;
            if (!int.TryParse(text2[13] + string.Empty, out num9))
            {
                Debug.LogError("invalid levelup bonus: " + text2);
                num9 = 3;
            }
            players[pl].plbaserescold = num9 + players[pl].plbaserescold;
            players[pl].plbasereselec = num9 + players[pl].plbasereselec;
            players[pl].plbaseresfire = num9 + players[pl].plbaseresfire;
            players[pl].plbaserespoison = num9 + players[pl].plbaserespoison;
            text3 = "BONUS: RESIST CO/FI/LI/PO + " + num9;
        }
        else if (text2.Contains("speed +"))
        {
            int num10 = 2;
            if (!int.TryParse(text2[7] + string.Empty, out num10))
            {
                Debug.LogError("invalid levelup bonus: " + text2);
                num10 = 2;
            }
            players[pl].plbasespeed = num10 + players[pl].plbasespeed;
            text3 = "BONUS: SPEED + " + num10;
        }
        else if (text2.Contains("crit +"))
        {
            int num11 = 1;
            if (!int.TryParse(text2[6] + string.Empty, out num11))
            {
                Debug.LogError("invalid levelup bonus: " + text2);
                num11 = 1;
            }
            players[pl].plchancecritbase += num11;
            text3 = "BONUS: CRITICAL HITS +" + num11 + "%";
        }
        else if (text2.Contains("vs undead +"))
        {
            int num12 = 5;
            string text4 = string.Empty + text2[11] + text2[12] + string.Empty;
            if (!int.TryParse(text4, out num12))
            {
                Debug.LogError("invalid levelup bonus: " + text2);
                num12 = 5;
            }
            players[pl].plbaseundead_boost = num12 + players[pl].plbaseundead_boost;
            text3 = "BONUS: DAM VS UNDEAD +" + num12 + "%";
        }
        else if (text2.Contains("tp +"))
        {
            int num13 = 1;
            if (!int.TryParse(text2[4] + string.Empty, out num13))
            {
                Debug.LogError("invalid levelup bonus: " + text2);
                num13 = 1;
            }
            players[pl].plleveluppoints += num13;
            text3 = "BONUS: TALENTPOINTS + " + num13;
        }
        else
        {
            Debug.LogError("invalid levelup bonus: " + text2);
            players[pl].plbaseSTR = 1 + players[pl].plbaseSTR;
            text3 = "BONUS: STRENGTH + 1";
        }
        if (players[pl].playerfeats.Contains("FOUL ONE"))
        {
            bool flag3 = false;
            bool flag4 = false;
            if (players[pl].what_is_skill_prof(67, false) < 99)
            {
                players[pl].increase_skilllevel(67, 1);
                flag3 = true;
            }
            if (players[pl].what_is_skill_prof(68, false) < 99 && players[pl].pllevel > 14)
            {
                players[pl].increase_skilllevel(68, 1);
                flag4 = true;
            }
            if (flag3 && flag4)
            {
                text3 += ", UNDEAD SKILLS+";
            }
            else if (flag3 | flag4)
            {
                text3 += ", UNDEAD SKILL+";
            }
        }
        if (players[pl].playerfeats.Contains("EMITTER"))
        {
            bool flag5 = false;
            bool flag6 = false;
            if (players[pl].what_is_skill_prof(69, false) < 99)
            {
                players[pl].increase_skilllevel(69, 1);
                flag5 = true;
            }
            if (players[pl].what_is_skill_prof(70, false) < 99 && players[pl].pllevel > 7)
            {
                players[pl].increase_skilllevel(70, 1);
                flag6 = true;
            }
            if (flag5 && flag6)
            {
                text3 += ", EMITTER SKILLS+";
            }
            else if (flag5 | flag6)
            {
                text3 += ", EMITTER SKILL+";
            }
        }
        LevelUpExtraText.GetComponent<Text>().text = string.Empty + text3;
        bool quest60fulfil = party.what_is_queststatus(60).Equals("fulfilled") | party.what_is_queststatus(60).Equals("rewarded");
        game_data.calculate_playerstats(pl, quest60fulfil);
        string text5 = give_levelup_class_hints(players[pl].plclass);
        LevelUpHelpText.GetComponent<Text>().text = string.Empty + text5;
        LevelUpPanel.SetActive(true);
        party.check_all_quickactions__for_updates(pl);
    }

    public string give_levelup_class_hints(int plclass)
    {
        if (leveluphelptexts.Count > plclass & plclass > -1)
        {
            return string.Empty + leveluphelptexts[plclass];
        }
        return "INTERNAL ERROR. NO CLASS HELP TEXT FOR CLASS " + plclass + ". PLEASE TELL THE DEVELOPER.";
    }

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

    public void god_extragold()
    {
        Music_mgr.play_gold_sound();
        int num = Mathf.Min(1000000, Mathf.Max(50000, party.partygold / 2));
        if (party.partygold > 1000000000)
        {
            num = 0;
        }
        party.partygold += num;
        if (party.partygold < 0)
        {
            party.partygold = 0;
        }
        show_pl_charstats();
    }

    private void show_pl_charstats()
    {
        Char_GodGoldBtn.SetActive(DM.GetComponent<SaveLoadScript>().god_gold == true);
        bool quest60fulfil = party.what_is_queststatus(60).Equals("fulfilled") | party.what_is_queststatus(60).Equals("rewarded");
        game_data.calculate_playerstats(pl, quest60fulfil);
        show_god_invisible_status();
        GodLevelUpBtn.SetActive(DM.GetComponent<SaveLoadScript>().god_freelvlups == true);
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
                Debug.LogWarning("too many birth feats. [2] is " + players[pl].playerfeats[2].ToUpper());
                FeatText.GetComponent<Text>().text = "BIRTH FEATS:\n" + players[pl].playerfeats[0].ToUpper() + ",  " + players[pl].playerfeats[1].ToUpper();
            }
            else
            {
                FeatText.GetComponent<Text>().text = "BIRTH FEAT:\nNONE";
            }
        }
        string text = string.Empty;
        if (players[pl].pllevelups > 0)
        {
            text = "+ !!";
        }
        string text2 = players[pl].playername + " ( Level " + players[pl].pllevel + text + " )";
        string text3 = name_ref.give_classname(players[pl].plclass) + " ( Class Level " + players[pl].plclasslevel + " )";
        string text4 = "Next: " + players[pl].plexpfornextlevel + " XP";
        Char_classtext.GetComponent<Text>().text = text2 + ". " + text4 + "\n" + text3;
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
