/*
 * Turns rolled candidates into the game's party. accept_person_and_supplement_stats stores each
 * accepted candidate as a player_outline in the first free of six slots, working out the secondary
 * stats from the nimble, physical and psych factors. execute_journey_onward then writes all six
 * outlines into players and zeroes every skill and spell. It adds the default gear, then class
 * skills, then the one or two birth feats, before recomputing stats and refilling hp and sp. Last,
 * it hides the loading popup and passes control to SceneManagement's cinematic choice.
 */
using UnityEngine;

public partial class CharCreationHandler : MonoBehaviour {

    //takes the candidate (new... fields) into the first free party slot and rounds off the stats the roll doesn't give
    private void accept_person_and_supplement_stats() {
        // The lowest slot not yet taken is used: with slots 0 and 1 already set, IndexOf(false)
        // gives 2.
        int slot = player_initiated.IndexOf(false);
        player_outline candidate = new player_outline();
        // A null newname turns into an empty name here.
        candidate.plname = string.Empty + newname;
        candidate.plclass = class_Selected;
        candidate.picindex = classpic_index_selected;
        candidate.is_male = is_male;
        candidate.plchosenfeat = feat_selected;
        // A second feat is stored only when the god_twobirthfeats setting is on and one was
        // picked; 0 means no feat, as the > 0 checks in execute_journey_onward read it.
        if (DM.GetComponent<SaveLoadScript>().god_twobirthfeats && feat2_selected > 0) {
            candidate.plchosenfeat2 = feat2_selected;
        }
        candidate.plhp = newhp;
        candidate.plsp = newsp;
        candidate.plstr = newstr;
        candidate.pldex = newdex;
        //supplements: the nimble factor makes speed, evasion and armor, the physical one the body's resistances, the psych one the mind's
        candidate.plspeed = 90 + nimblefactor / 5;
        candidate.plevade = 90 + nimblefactor / 5;
        candidate.plAC_slice = nimblefactor / 30;
        candidate.plAC_pierce = nimblefactor / 30;
        candidate.plAC_bludg = nimblefactor / 30;
        candidate.plreselec = 2 + physicalfactor / 10;
        candidate.plresfire = 2 + physicalfactor / 10;
        candidate.plrescold = 2 + physicalfactor / 10;
        candidate.plrespoison = 2 + physicalfactor / 10;
        candidate.plresstone = 2 + physicalfactor / 10;
        candidate.plresparal = 2 + physicalfactor / 10;
        candidate.plrescrit = 2 + nimblefactor / 10;
        candidate.plresmagic = 2 + psychfactor / 10;
        candidate.plresdrain = 2 + psychfactor / 10;
        candidate.plressleep = 2 + psychfactor / 10;
        // With nimblefactor 80 this comes to 3.
        candidate.plchancecrit = 1 + nimblefactor / 40;
        candidate.plundeadboost = 0;
        candidate.plgold = 0;
        // The slot is marked only after the outline is stored, so the next IndexOf(false) moves on
        // to the following slot.
        theplayers[slot] = candidate;
        player_initiated[slot] = true;
    }

    //the org'd party becomes the game's party (players, stats, pictures, names, feats, gear), then the cinematic choice follows
    private void execute_journey_onward() {
        // Used only later, to read the difficulty for the experience needed at level 0.
        SaveLoadScript settings = DM.GetComponent<SaveLoadScript>();
        // The defaults are set first; the solo flag and the fixed-party settings are written after
        // them.
        party.set_party_defaults();
        party.god_singleplayerrun = making_solo_party;
        // A fixedparty_chosen of -1 means no fixed party, and any index outside partyspecials is
        // skipped too; both sides of the non-short-circuit & are checked, which is harmless here.
        if (fixedparty_chosen > -1 & fixedparty_chosen < partyspecials.Count) {
            party.set_fixed_party_settings(partyspecials[fixedparty_chosen].difficulty_fixed, partyspecials[fixedparty_chosen].ach_xp_bonus_cap, partyspecials[fixedparty_chosen].record_name);
        }
        // All six slots are copied, whether or not a candidate filled them.
        for (int pc = 0; pc < 6; pc++) {
            player_outline pl = theplayers[pc];
            // The player's stuff is set up before the copy, so the values written below are not
            // lost to it.
            players[pc].initiate_playerstuff();
            players[pc].playername = string.Empty + pl.plname;
            players[pc].plclass = pl.plclass;
            players[pc].plpic_index = pl.picindex;
            players[pc].is_male = pl.is_male;
            // Current, base and max hp all begin at the rolled value; calculate_playerstats later
            // works out the real max, and the lines after it refill to that max.
            players[pc].plhp = pl.plhp;
            players[pc].plbasehpmax = pl.plhp;
            players[pc].plhpmax = pl.plhp;
            players[pc].plsp = pl.plsp;
            players[pc].plbasespmax = pl.plsp;
            players[pc].plspmax = pl.plsp;
            players[pc].plbaseSTR = pl.plstr;
            players[pc].plrealSTR = pl.plstr;
            players[pc].plbaseDEX = pl.pldex;
            players[pc].plrealDEX = pl.pldex;
            players[pc].plbasespeed = pl.plspeed;
            players[pc].plrealspeed = pl.plspeed;
            players[pc].plbaseevade = pl.plevade;
            players[pc].plrealevade = pl.plevade;
            players[pc].plbasereselec = pl.plreselec;
            players[pc].plbaseresfire = pl.plresfire;
            players[pc].plbaserescold = pl.plrescold;
            players[pc].plbaseresmagic = pl.plresmagic;
            players[pc].plbaserespoison = pl.plrespoison;
            players[pc].plbaseresdrain = pl.plresdrain;
            players[pc].plbaseresstone = pl.plresstone;
            players[pc].plbaserescrit = pl.plrescrit;
            players[pc].plbaseressleep = pl.plressleep;
            players[pc].plbaseresparal = pl.plresparal;
            players[pc].plchancecritbase = pl.plchancecrit;
            players[pc].plchancecritreal = pl.plchancecrit;
            players[pc].plbaseundead_boost = pl.plundeadboost;
            players[pc].plbaseAC_slice = pl.plAC_slice;
            players[pc].plbaseAC_pierce = pl.plAC_pierce;
            players[pc].plbaseAC_bludg = pl.plAC_bludg;
            // Every slot index has its own default starting position in fights.
            players[pc].fightstartposition_relative_x = default_fightpos_x[pc];
            players[pc].fightstartposition_relative_y = default_fightpos_y[pc];
            // Skills are cleared through set_skill_to_zero, while spells below are simply set to
            // 0.
            for (int i = 0, lim = players[pc].plskilllevels.Count; i < lim; i++) { //a new character knows only what his class and feats give him
                set_skill_to_zero(pc, i);
            }
            for (int i = 0, lim = players[pc].plspelllevels.Count; i < lim; i++) {
                players[pc].plspelllevels[i] = 0;
            }
            // The order matters. add_class_skills finds the weapon skill only if the main slot is
            // already "filled" after the default stuff. Feats with raise_known_skills raise only
            // skills and spells above 0, so they build on the class skills: a monk with PROTEGE
            // gets +5 on skills 1 and 13 and on spell 14.
            add_default_playerstuff(pc);
            add_class_skills(pc);
            if (pl.plchosenfeat > 0) {
                apply_feat(pc, pl.plchosenfeat);
            }
            if (pl.plchosenfeat2 > 0) {
                apply_feat(pc, pl.plchosenfeat2);
            }
            // Experience is counted from level 0 at the current difficulty.
            players[pc].plexpfornextlevel = players[pc].what_exp_needed_for_next_level(0, settings.what_is_difficulty());
            // Stats are worked out after every feat change, so the refill below reaches the max hp
            // and sp that include the feats.
            game_data.calculate_playerstats(pc, false);
            party.set_best_quickactions(pc);
            if (players[pc].plhp > 0) { //unused slots of a solo party stay down
                players[pc].plhp = players[pc].plhpmax;
            }
            players[pc].plsp = players[pc].plspmax;
            waction_ref.reset_atwillaction_to_best(pc);
            // accept_person_and_supplement_stats sets plgold to 0, so candidates made there add no
            // gold here.
            party.partygold += pl.plgold;
        }
        // Daily skills are reset once for the whole party, after every slot has been filled.
        party.resetalldailyskills();
        LoadingPopupPanel.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().ask_for_cinematic_choice();
    }

    private void add_class_skills(int pc) {
        // item_class doubles as a skill name. A class that isn't in quick_skillnamelookup gives -1
        // and no skill is raised.
        if (players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main].Equals("filled")) { //the weapon's skill (item class = skill name)
            int weaponskill = DM.GetComponent<SkillReferencer>().quick_skillnamelookup.IndexOf(players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.main].item_class);
            if (weaponskill > -1) {
                increase_skill(pc, weaponskill, 10);
            }
        }
        // Classes 0 to 8 each get a fixed set of skill and spell raises; any other class value
        // gets only the weapon skill above.
        switch (players[pc].plclass) { //the skills and spells each class's level-up help names
            case 0: //fighter
                increase_skill(pc, 13, 5);
                increase_skill(pc, 27, 5);
                break;
            case 1: //barbarian
                increase_skill(pc, 12, 5);
                increase_skill(pc, 27, 5);
                increase_skill(pc, 19, 5);
                break;
            case 2: //ranger
            case 3: //archer
                increase_skill(pc, 13, 5);
                break;
            case 4: //rogue
                increase_skill(pc, 10, 5);
                increase_skill(pc, 14, 5);
                increase_skill(pc, 24, 5);
                break;
            case 5: //monk
                increase_skill(pc, 1, 10);
                increase_skill(pc, 13, 5);
                increase_spell(pc, 14, 5);
                break;
            case 6: //cleric
                increase_spell(pc, 14, 10);
                break;
            case 7: //mage
                increase_skill(pc, 29, 5);
                increase_spell(pc, 11, 5);
                increase_spell(pc, 12, 5);
                break;
            case 8: //druid
                increase_spell(pc, 15, 10);
                break;
        }
    }

    //raises what the player already knows (feats with SKILLS+ / SPELLS+)
    private void raise_known_skills(int pc, int howmuch, bool spells_too) {
        // Both loops begin at index 1, so skill and spell 0 are never raised. A level of 0 counts
        // as not known and stays at 0.
        for (int i = 1, lim = players[pc].plskilllevels.Count; i < lim; i++) {
            if (players[pc].plskilllevels[i] > 0) {
                increase_skill(pc, i, howmuch);
            }
        }
        if (spells_too) {
            for (int i = 1, lim = players[pc].plspelllevels.Count; i < lim; i++) {
                if (players[pc].plspelllevels[i] > 0) {
                    increase_spell(pc, i, howmuch);
                }
            }
        }
    }

    /// <summary>
    /// The item is made for the player's class short name, with the given item class, condition and
    /// maxprice. It goes into the party's inventory, not to the player.
    /// </summary>
    private void add_feat_item(int pc, string itemclass, string condition, int maxprice) {
        string myshortname = game_data.shortnames_for_playerclasses[players[pc].plclass];
        party.partyinvitems.Add(item_creator.give_identified_item(new Lootclass(-1, itemclass, myshortname, condition, "random", "random", "all", 1, maxprice)));
    }

    //the feat's name goes to the player (the game reads it there), its specs' stat changes happen here. one + is one step; hp/sp follow the level-up factors of the feat
    private void apply_feat(int pc, int featid) {
        // featid is an index into feat_data, and the switch works on the title. A title with no
        // case still goes into playerfeats but changes no stats.
        string title = feat_data[featid].title;
        players[pc].playerfeats.Add(title);
        switch (title) {
            case "ELVEN ANCESTRY":
                change_dex(pc, 1); change_speed(pc, 4); change_evade(pc, 5);
                change_sp(pc, 1.15f, 0); change_hp(pc, 0.88f, 0);
                break;
            case "DWARVISH ANCESTRY":
                change_str(pc, 1); change_hp(pc, 1.2f, 0); change_all_resists(pc, 8);
                change_speed(pc, -4); change_sp(pc, 0.75f, 0);
                add_gold(pc, 1500); add_feat_item(pc, "all armor", "good", 2000); raise_known_skills(pc, 3, false);
                break;
            case "ORCISH ANCESTRY":
                change_str(pc, 1); change_hp(pc, 1.22f, 0); change_all_resists(pc, 16);
                change_sp(pc, 0.3f, 0); raise_known_skills(pc, 3, false);
                break;
            case "NOBLE ORIGIN":
                add_gold(pc, 4500); add_feat_item(pc, "random", "good", 5000);
                break;
            case "INHERITANCE I":
                add_feat_item(pc, "all armor", "very good", 8000);
                break;
            case "INHERITANCE II":
                add_feat_item(pc, "jewelry", "very good", 8000);
                break;
            case "RIGHTEOUSNESS":
                change_undead(pc, 10);
                // Only classes 5 and 6 (monk and cleric, by add_class_skills' case comments) get
                // the two skill raises; the | checks both sides, which is harmless here.
                if (players[pc].plclass == 5 | players[pc].plclass == 6) {
                    increase_skill(pc, 18, 5); increase_skill(pc, 37, 5);
                }
                break;
            case "PHYSIQUE":
                change_str(pc, 1); change_dex(pc, 1); change_hp(pc, 1.17f, 0);
                break;
            case "INTELLECT":
                change_sp(pc, 1.25f, 0); increase_skill(pc, 10, 5); increase_skill(pc, 9, 5);
                break;
            case "TOUGHNESS":
                change_resfire(pc, 16); change_rescold(pc, 16); change_reselec(pc, 16);
                break;
            case "ANTINODE":
                // A factor of 0 is passed for sp, unlike the other feats' sp factors, which are
                // all above 0.
                change_sp(pc, 0f, 0); change_resmagic(pc, 24);
                break;
            case "SWIFTNESS":
                change_speed(pc, 8); change_evade(pc, 5);
                break;
            case "PROTEGE":
                raise_known_skills(pc, 5, true);
                break;
            case "BATTLEHARDY":
                // This repeats add_class_skills' weapon step: with a matching weapon in the main
                // slot, that skill ends up 20 higher in total.
                if (players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main].Equals("filled")) {
                    int weaponskill = DM.GetComponent<SkillReferencer>().quick_skillnamelookup.IndexOf(players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.main].item_class);
                    if (weaponskill > -1) {
                        increase_skill(pc, weaponskill, 10);
                    }
                }
                break;
            case "SUREHANDED":
                change_critchance(pc, 6);
                break;
            case "MENACE":
                increase_skill(pc, 12, 10);
                break;
            case "BLACK SHEEP":
                increase_skill(pc, 14, 10);
                break;
            case "IMMUNITY":
                change_respoison(pc, 32);
                break;
            case "BODYCONTROL":
                change_ressleep(pc, 32); change_resparal(pc, 32);
                break;
            case "NODEMASTER":
                change_spregen(pc, 0.8f, 0); change_speed(pc, -4); change_evade(pc, -5);
                break;
            case "TROLL ANCESTRY":
                change_str(pc, 3); change_hp(pc, 1.37f, 0); change_hpregen(pc, 0.7f, 0);
                change_sp(pc, 0.25f, 0); change_speed(pc, -8); change_evade(pc, -10); change_dex(pc, -2);
                break;
            case "CARRIE":
                change_sp(pc, 1.1f, 0); change_speed(pc, -16);
                break;
            case "NERD":
                increase_skill(pc, 9, 20); change_str(pc, -1); change_evade(pc, -5);
                break;
            case "HALFLING ANCESTRY":
                raise_known_skills(pc, 10, false); change_hp(pc, 0.83f, 0); change_str(pc, -2);
                change_dex(pc, 1); change_evade(pc, 5);
                break;
            case "GNOME ANCESTRY":
                raise_known_skills(pc, 15, false); change_hp(pc, 0.69f, 0); change_str(pc, -3);
                change_dex(pc, 2); change_speed(pc, 8); change_evade(pc, 10);
                break;
            case "STONE SKIN":
                increase_armor(pc, 4, 4, 4); change_speed(pc, -4); change_evade(pc, -10);
                break;
            case "PRESIDENTIAL CANDIDATE":
                change_evade(pc, 10); change_accuracy(pc, -16);
                break;
            case "FROST HANDS":
                change_dex(pc, -2); change_resfire(pc, -24); change_rescold(pc, 24);
                break;
            case "TREE HUGGER":
                increase_skill(pc, 53, 10);
                break;
            case "BLOOD LUST":
                change_resdrain(pc, 8); change_evade(pc, -15);
                break;
            case "DRAGON BLOOD":
                increase_skill(pc, 54, 5); change_hp(pc, 1.27f, 0); change_hpregen(pc, 0.9f, 0);
                break;
            case "FAMOUS CHAMPION":
                change_evade(pc, -15);
                break;
            case "JUGGERNAUGHT":
                change_str(pc, 4); change_hp(pc, 1.37f, 0);
                increase_skill(pc, 19, 10); increase_skill(pc, 12, 10); increase_skill(pc, 34, 10);
                break;
            case "DISPLACED":
                increase_skill(pc, 14, 5); increase_skill(pc, 24, 10); increase_skill(pc, 22, 10);
                change_hp(pc, 0.69f, 0); change_dex(pc, 2); change_evade(pc, 15);
                break;
            case "GIFTED":
                change_hp(pc, 1.1f, 0); change_sp(pc, 1.1f, 0);
                break;
            case "DARK LORD":
                increase_skill(pc, 21, 5); change_sp(pc, 1.05f, 0); change_dex(pc, -2);
                break;
            case "BOOKWORM":
                increase_skill(pc, 29, 15); increase_skill(pc, 32, 15);
                change_str(pc, -2); change_dex(pc, -2); change_evade(pc, -10);
                break;
            case "APOTHECARY":
                change_hp(pc, 0.85f, 0);
                break;
            case "OBSESSED DWARF":
                change_str(pc, 1); change_hp(pc, 1.15f, 0);
                break;
            case "AEDUI SENATOR":
                increase_skill(pc, 53, 10); change_sp(pc, 1.1f, 0);
                break;
            case "SYMBIANT":
                change_sp(pc, 0.8f, 0); change_hp(pc, 0.88f, 0);
                break;
            case "FOUL ONE":
                increase_skill(pc, 67, 5); change_hp(pc, 0.88f, 0);
                break;
            case "ZOMOK APPRENTICE":
                increase_skill(pc, 54, 15); increase_skill(pc, 14, 10);
                break;
            case "EMITTER":
                increase_skill(pc, 69, 5);
                break;
        }
    }

    /// <summary>
    /// Covers nine resistances, leaving crit resistance alone: a dwarf's +8 goes to each of the
    /// nine.
    /// </summary>
    private void change_all_resists(int pc, int howmuch) {
        change_reselec(pc, howmuch);
        change_resfire(pc, howmuch);
        change_rescold(pc, howmuch);
        change_resmagic(pc, howmuch);
        change_respoison(pc, howmuch);
        change_resdrain(pc, howmuch);
        change_resstone(pc, howmuch);
        change_ressleep(pc, howmuch);
        change_resparal(pc, howmuch);
    }
}
