/*
 * Moves items between a player's equipment slots and the party's inventory and stash lists, and
 * fills the spell detail panel, including its talent-point raise. The shared fields pl and
 * activeitemID choose the player and the slot or list index, so callers set them before each
 * execute_ method runs. Equipping takes the item out of its list, puts it in a slot and marks the
 * slot "filled". Any item it displaces goes to the inventory or stash, following the unequip
 * setting in SaveLoadScript. Player stats are then recomputed and, if asked, the screen is
 * redrawn. display_spelldetail stores activespellorskill_ID and raisespelleffect, which
 * RaiseSpellBtn_clicked later reads.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;

public partial class InventoryScreenHandler : ManagersThatResizeStuff
{
    /// <summary>
    /// Unequips the item in slot activeitemID for player pl. The item goes to the inventory when
    /// the unequip setting is "INVENTORY", or "WHAT IS OPEN" while the inventory is shown;
    /// otherwise it goes to the stash. The slot then gets an empty Itemclass and the tracker value
    /// "free". update_inventoryscreen redraws the whole screen. from_crafting redraws only the
    /// equipment and narrative. from_button_so_check_for_need_to_swap lets a main-weapon removal
    /// bring the second weapon forward first.
    /// </summary>
    void execute_remove_clicked(bool update_inventoryscreen, bool from_button_so_check_for_need_to_swap, bool from_crafting)
    {

        // The tracker holds "filled" or "free" per slot; only a filled slot has an item worth
        // moving out, else the warning below is logged.
        if (players[pl].playerequipmenttracker[activeitemID].Equals("filled"))
        {
            // Slot 3 is handled here as the main weapon. If a swap is possible, the two weapons
            // trade places first, and activeitemID then moves to slot 5. The code below therefore
            // removes the weapon that was main and now sits in slot 5, so the former second weapon
            // stays in hand as main.
            if (from_button_so_check_for_need_to_swap
                && activeitemID == 3 && players[pl].can_I_execute_weapon_swap().Equals("yes"))
            {
                execute_weapon_swap(update_inventoryscreen);

                //make sure to reset the atwill attack to best
                waction_ref.reset_atwillaction_to_best(pl);
                // Switching to slot 5 also skips the slot-3 hand reset below, since the main slot
                // still holds a weapon after the swap.
                activeitemID = 5;
            }
            // With the main weapon gone, the hand count drops to one so that a shield or offhand
            // equipped next is not treated as conflicting with a two-handed weapon.
            if (activeitemID == 3)
            {
                //reset hands from default 2 in case us removing weapons to zero, or gaining unarmed... 
                players[pl].plweaponhands = 1;
            }

            // The class is read before the slot is cleared below, because the empty Itemclass put
            // in its place has no class to look up.
            string item_class = players[pl].playerequipment[activeitemID].item_class;
            int theslot = itemslot_for_itemclass[item_class];

            if (update_inventoryscreen)
            {
                Music_mgr.play_inv_sound_for_itemslot(theslot);
            }

            // This same inventory-or-stash test is repeated wherever an item leaves a slot, so
            // unequipped items always follow the player's setting.
            if (DM.GetComponent<SaveLoadScript>().whereto_itemsunequipped.Equals("INVENTORY")
                || (DM.GetComponent<SaveLoadScript>().whereto_itemsunequipped.Equals("WHAT IS OPEN") && party.invorstashshown.Equals("inv")))
            {
                add_item_to_inv(players[pl].playerequipment[activeitemID]);
            }else{
                add_item_to_stash(players[pl].playerequipment[activeitemID]);
              }

            // Replacing with a fresh Itemclass, together with the "free" tracker, is what the rest
            // of the code takes as an empty slot.
            players[pl].playerequipment[activeitemID] = new Itemclass();
            
            players[pl].playerequipmenttracker[activeitemID] = "free";

            //quick update the atwillaction in case we removed a weapon
            if (activeitemID == 6) {
                //for insignias, the active atwill action need not reset - we just need to check the impact of the removal on the quickactions

                check_insignia_removal_impact(pl);
            }
            else if (activeitemID == 3) {
                // Clearing the weapon id first means the at-will action no longer points at the
                // removed weapon. Stats are recomputed before reset_atwillaction_to_best so the
                // best action is picked from the new values.
                players[pl].platwillaction_weaponid = -1;
                //update skills and quickactions due to losing a skill boosting weapon
                bool include_bond_bonus = party.what_is_queststatus(60).Equals("fulfilled") || party.what_is_queststatus(60).Equals("rewarded");
                game_data.calculate_playerstats(pl, include_bond_bonus);

                waction_ref.reset_atwillaction_to_best(pl);
            }


            if (update_inventoryscreen)
            {
                // The list start is checked before the page and item displays are rebuilt, because
                // the list has just grown and the page position may need correcting.
                check_invstashstart_is_valid();
                update_invstash_pagedisplay();
                update_invstash_itemdisplay();
                update_playerdisplay(false);

                show_playerequipment();
            }
            else if (from_crafting) {
                //in this case 'from crafting' means 'dont update invslots(wont exist), but update crafting playeqspace'
                show_playerequipment();
                // Clearing the narrative keeps the boosts of an insignia that was just removed
                // from staying on screen.
                clear_item_narrative(); //just to make sure the narrative doesnt still show a given insignias boosts, although no longer equipped
            }
        }
        else {
            // Reached when the chosen slot is not "filled"; nothing moves, but highlights are
            // still cleared below in screen mode.
            Debug.LogWarning ("executed remove click with NO activeID poiting to real slot! pl: "+
                pl+", slot: "+activeitemID);
        }

        if (update_inventoryscreen){
            clear_all_possible_item_highlights();
        }
    }


    /// <summary>
    /// Shows the character stats page; the true flag is passed through to the display method.
    /// </summary>
    public void CharBtn_clicked()
    {
        change_display_to_charstats(true);
    }

    public void AttackBtn_clicked()
    {
        change_display_to_attackstats(true);
    }

    public void ResistBtn_clicked()
    {
        change_display_to_resiststats(true);
    }



    /// <summary>
    /// Same page as CharBtn_clicked but with false, and it adds the page-turn sound.
    /// </summary>
    public void statsBtn_clicked()
    {
        change_display_to_charstats(false);
        Music_mgr.play_turnpage_sound();
    }

    /// <summary>
    /// Both abilities and skills buttons open the same skill abilities page.
    /// </summary>
    public void abilitiesBtn_clicked()
    {
        change_display_to_skill_abilities();
    }

    public void SkillsBtn_clicked()
    {
        change_display_to_skill_abilities();
    }

    public void SpellsBtn_clicked()
    {
        change_display_to_spell_abilities();
    }

    public void WeaponBtn_clicked()
    {

        change_display_to_weapon_abilities();
        Music_mgr.play_turnpage_sound();
    }



    /// <summary>
    /// Equipment is locked in a fight; outside one, the item at activeitemID in the shown list is
    /// equipped with a full screen update.
    /// </summary>
    public void equip_clicked()
    {
        if(am_I_in_fight){
//show notice that weapons not swappable during fights.
            set_itemnarrative_big("\nYOU CANNOT CHANGE YOUR EQUIPMENT DURING A FIGHT.\n", 0);
        }else{
            execute_equip_clicked(true, false);
        }
    }


    /// <summary>
    /// The out-of-fight swap button. After the swap it recomputes stats, redraws the player display
    /// and picks the best at-will action for the new main weapon.
    /// </summary>
    public void weapon_swap_Btn_click(){
        if (am_I_in_fight) {
            set_itemnarrative_big("\nYOU NEED TO USE YOUR WEAPON SWAP SKILL DURING A FIGHT.\n", 0);
        }else {
            execute_weapon_swap(true);

            //update playerstats
            bool include_bond_bonus = party.what_is_queststatus(60).Equals("fulfilled") || party.what_is_queststatus(60).Equals("rewarded");
            game_data.calculate_playerstats(pl, include_bond_bonus);

            //update playerdisplay
            update_playerdisplay(false);
            waction_ref.reset_atwillaction_to_best(pl);
        }
    }

    /// <summary>
    /// Fight code calls this with its own player index. The index overwrites the shared pl field,
    /// and the screen is not redrawn because the inventory panel is not in use.
    /// </summary>
    public void call_to_weapon_swap_from_fight(int fightpl){
        pl = fightpl;
        execute_weapon_swap(false);

        //update playerstats
        bool include_bond_bonus = party.what_is_queststatus(60).Equals("fulfilled") || party.what_is_queststatus(60).Equals("rewarded");
        game_data.calculate_playerstats(pl, include_bond_bonus);
        waction_ref.reset_atwillaction_to_best(pl);
    }


    /// <summary>
    /// Removes slot 3, then slot 5; both items are appended to the end of the same list, main
    /// first. The last entry, the old second weapon, is then equipped as main. Equipping deletes it
    /// from the list, so the last entry becomes the old main weapon, which goes to slot 5. Example:
    /// an inventory of 4 items grows to 6, index 5 is equipped as main, then index 4 is equipped as
    /// second.
    /// </summary>
    void execute_weapon_swap(bool update_inventoryscreen){
        //remove current main and secondary weapon and equip what is next as primary and second weapon, 
        //so this whole action needs little input from the player - once a clear weapon set up with two, then easy swapping.
        activeitemID = 3;
        execute_remove_clicked(update_inventoryscreen, false, false);

        activeitemID = 5;
        execute_remove_clicked(update_inventoryscreen, false, false);


        // The source list must match where execute_remove_clicked just put the items, so the same
        // setting test picks it.
        if(DM.GetComponent<SaveLoadScript>().whereto_itemsunequipped.Equals("INVENTORY")
            || (DM.GetComponent<SaveLoadScript>().whereto_itemsunequipped.Equals("WHAT IS OPEN") && party.invorstashshown.Equals("inv")))
        {
            // Count - 1 is the most recently appended item, the one removed from slot 5 just
            // above.
            activeitemID = party.partyinvitems.Count -1;
        }else{
            activeitemID = party.partystashitems.Count -1;
        }

        // The true flag makes the equip read from the list chosen by the unequip setting, not from
        // the list currently shown.
        execute_equip_clicked(update_inventoryscreen, true);

        if(DM.GetComponent<SaveLoadScript>().whereto_itemsunequipped.Equals("INVENTORY")
            || (DM.GetComponent<SaveLoadScript>().whereto_itemsunequipped.Equals("WHAT IS OPEN") && party.invorstashshown.Equals("inv")))
        {
            // Recomputed because the equip above removed one entry; the last index now points at
            // the old main weapon.
            activeitemID = party.partyinvitems.Count -1;
        }else{
            activeitemID = party.partystashitems.Count -1;
        }

        //and put it to right hand/weapon2 
        execute_equip_as_second_clicked(update_inventoryscreen, true);
    }


    /// <summary>
    /// In a fight no change is allowed. The message depends on whether two weapons are readied, so
    /// the player learns whether the swap skill can be used instead.
    /// </summary>
    public void equip_as_second_Btn_clicked()
    {
        if(am_I_in_fight){
            if(players[pl].can_I_execute_weapon_swap().Equals("yes")){
                set_itemnarrative_big("\nYOU CANNOT CHANGE YOUR EQUIPMENT DURING A FIGHT. YOU CAN SWAP BETWEEN YOUR TWO WEAPONS USING THE SWAP SKILL THOUGH.\n", 0);
            }else{
                set_itemnarrative_big("\nYOU CANNOT CHANGE YOUR EQUIPMENT DURING A FIGHT. YOU HAVE NOT READIED TWO WEAPONS TO SWAP BETWEEN BEFORE THE FIGHT, SO CAN'T SWAP ANY.\n", 0);
            }
        }else{
            execute_equip_as_second_clicked(true, false);
        }
    }



    /// <summary>
    /// Puts the chosen item straight into the off slot. Its class is not checked against hands or
    /// weapon type; only a missing or unknown class stops it. Any item already there goes to the
    /// inventory or stash first. The item is then removed from its source list, and stats are
    /// recomputed before any redraw.
    /// </summary>
    void execute_equip_as_second_clicked(bool update_inventoryscreen, bool swap_so_use_removetarget_as_source)
    {
        Itemclass itemtoequip;
        // In a swap the item sits in the list that received unequipped items; otherwise it comes
        // from the list shown on screen.
        if (swap_so_use_removetarget_as_source)
        {
            if(DM.GetComponent<SaveLoadScript>().whereto_itemsunequipped.Equals("INVENTORY")
                || (DM.GetComponent<SaveLoadScript>().whereto_itemsunequipped.Equals("WHAT IS OPEN") && party.invorstashshown.Equals("inv")))
            {
                itemtoequip = party.partyinvitems[activeitemID];
            }else{
                itemtoequip = party.partystashitems[activeitemID];
            }
        }else{
        
            if (party.invorstashshown.Equals("inv"))
            {
                itemtoequip = party.partyinvitems[activeitemID];
            }else{
                itemtoequip = party.partystashitems[activeitemID];
            }
        }

        // A null class or one missing from itemslot_for_itemclass would break the slot lookup. The
        // item is left in its list, and in screen mode its text is replaced with a notice to sell
        // it.
        if (itemtoequip.item_class == null || !itemslot_for_itemclass.ContainsKey(itemtoequip.item_class))
        {
            Debug.LogWarning ("cannot equip corrupted item.  no item_class string");
            if (update_inventoryscreen)
            {
                itemtoequip.fulltext = "\n\ncorrupted item,\nplease sell it.\nDon't try to equip it.";
                set_itemnarrative(itemtoequip.fulltext, itemtoequip.res_dontuse2);
            }
        }else{
            //equip that item into weapon 2 slot 5 without any checks of what was equipped 
            //if weapon 2 equipped already: need to add old equipment to the right inventory
            if (players[pl].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.off].Equals("filled"))
            {
                if(DM.GetComponent<SaveLoadScript>().whereto_itemsunequipped.Equals("INVENTORY")
                    || (DM.GetComponent<SaveLoadScript>().whereto_itemsunequipped.Equals("WHAT IS OPEN") && party.invorstashshown.Equals("inv")))
                {
                    add_item_to_inv(players[pl].playerequipment[(int)Gamedata.Equipslots_Enum.off]);
                }else{
                    add_item_to_stash(players[pl].playerequipment[(int)Gamedata.Equipslots_Enum.off]);
                }

                players[pl].playerequipment[(int)Gamedata.Equipslots_Enum.off] = new Itemclass();
                players[pl].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.off] = "free";
            }

            //weapon 2 free now: need to add item to weapon 2
            players[pl].playerequipment[(int)Gamedata.Equipslots_Enum.off] = itemtoequip;
            players[pl].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.off] = "filled";



            //remove item from inventory
            if (swap_so_use_removetarget_as_source)
            {
                if(DM.GetComponent<SaveLoadScript>().whereto_itemsunequipped.Equals("INVENTORY")
                    || (DM.GetComponent<SaveLoadScript>().whereto_itemsunequipped.Equals("WHAT IS OPEN") && party.invorstashshown.Equals("inv")))
                {
                    // The item now lives in the slot, so it is deleted from the list it came from.
                    // The index is unchanged, as any displaced item was appended after it.
                    party.partyinvitems.RemoveAt(activeitemID);
                }else{
                    party.partystashitems.RemoveAt(activeitemID);
                }

            }else{
                if (party.invorstashshown.Equals("inv"))
                {
                    party.partyinvitems.RemoveAt(activeitemID);
                }else{
                    party.partystashitems.RemoveAt(activeitemID);
                }
            }
            bool include_bond_bonus = party.what_is_queststatus(60).Equals("fulfilled") || party.what_is_queststatus(60).Equals("rewarded");
            game_data.calculate_playerstats(pl, include_bond_bonus);

            // Always plays the sound for item slot 2 here, whatever the class of the item just
            // placed.
            if (update_inventoryscreen)
            {
                //play the clack sound!
                Music_mgr.play_inv_sound_for_itemslot(2);

                check_invstashstart_is_valid();

                //update item lists in inventory
                update_invstash_pagedisplay();
                update_invstash_itemdisplay();

                //update playerstats
                update_playerdisplay(false);

                //update playereqippment visuals
                show_playerequipment ();
                clear_all_possible_item_highlights();
            }
        }

    }




    /// <summary>
    /// Equips the item at activeitemID into the slot mapped from its item class, with some rules
    /// applied first. A ring may go to the second ring slot. A two-handed weapon may push the
    /// second weapon out. A shield or offhand may push a two-handed main weapon out. Displaced
    /// items go to the inventory or stash, and the equipped item is removed from its source list.
    /// Stats are then recomputed. reset_atwill is set when the main weapon changed, and the at-will
    /// action is re-picked last, after stats and display.
    /// </summary>
    void execute_equip_clicked(bool update_inventoryscreen, bool swap_so_use_removetarget_as_source)
    {
        bool reset_atwill = false;
        Itemclass itemtoequip;
        if (swap_so_use_removetarget_as_source)
        {
            if(DM.GetComponent<SaveLoadScript>().whereto_itemsunequipped.Equals("INVENTORY")
                || (DM.GetComponent<SaveLoadScript>().whereto_itemsunequipped.Equals("WHAT IS OPEN") && party.invorstashshown.Equals("inv")))
            {
                itemtoequip = party.partyinvitems[activeitemID];
            }else{
                itemtoequip = party.partystashitems[activeitemID];
            }


        }else{
            if (party.invorstashshown.Equals("inv"))
            {
                itemtoequip = party.partyinvitems[activeitemID];
            }else{
                itemtoequip = party.partystashitems[activeitemID];
            }
        }

                    
        if (itemtoequip.item_class == null || !itemslot_for_itemclass.ContainsKey(itemtoequip.item_class))
        {
            Debug.LogWarning ("cannot equip corrupted item.  no item_class string");
            if (update_inventoryscreen)
            {
                itemtoequip.fulltext = "\n\ncorrupted item,\nplease sell it.\nDon't try to equip it.";
                set_itemnarrative(itemtoequip.fulltext, itemtoequip.res_dontuse2);
            }
        }else{        
            int invslot, i, max_skill_boost_by_item;
            string ach_mes;
            // Insignias that allow the "bd" class get an achievement check. Only boosts of type
            // "skill" whose skill is a bard song count. Example: boosts of 30 and 60 give a
            // maximum of 60, which passes the check for more than 50.
            if(itemtoequip.item_class.Equals("insignia")
                && item_ref.itemtypes[itemtoequip.item_ID].itemclassesallowed.Contains("bd"))
            {

                // for this instrument as an insignia, check what the boost impact is, 
                // and save that in a variable.
                max_skill_boost_by_item = 0;
                for (i = 0; i < itemtoequip.boosts.Count; i++) {
                    if (itemtoequip.boosts[i].boost_type.Equals("skill")
                        && skill_ref.bardsong_skill_or_not(itemtoequip.boosts[i].boost_ID)) {

                        max_skill_boost_by_item = Mathf.Max(max_skill_boost_by_item, itemtoequip.boosts[i].boost_impact);
                    }
                }


                //check for achievment
                if (max_skill_boost_by_item > 50)
                {
                    // The popup shows only when SaveLoadScript returns a non-empty achievement
                    // text and popups are not hidden.
                    ach_check_skill = DM.GetComponent<SaveLoadScript>().check_after_instrument_equip(max_skill_boost_by_item);
                    if (!ach_check_skill.Equals(string.Empty) && !(DM.GetComponent<SaveLoadScript>().hide_all_popups)) {
                        ach_mes = "ACHIEVEMENT MET:\n" + ach_check_skill;
                        Popup_Mgr.popup_MapMood(ach_mes, false, "gold");
                    }
                }
            }

                
                
            // The item class is both the key for the slot index and the value tested by every rule
            // below.
            string playerslot = itemtoequip.item_class;

            invslot = itemslot_for_itemclass[playerslot];

            //exclude off hand if a 2h weapon is equipped
            bool equip_allowed = true;

            //a ring goes to the second ring slot if the first one is taken and the second is free
            if (playerslot.Equals("ring")){
                // A ring moves to slot 11 only when that slot is free and the first ring slot is
                // filled, and not for a player with the "DARK LORD" feat. Otherwise it stays on
                // the mapped slot and replaces what is there.
                if (players[pl].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.ring2].Equals("free")
                    && players[pl].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.ring1].Equals("filled")
                    && !players[pl].playerfeats.Contains("DARK LORD")) {

                    equip_allowed = true;
                    invslot = 11;
                }
            }
            else if (playerslot.Equals("2h blade") || playerslot.Equals("2h axe") || playerslot.Equals("2h blunt") 
                || playerslot.Equals("ranged") || playerslot.Equals("staff"))
            {
                // A two-handed, ranged or staff weapon clears the off slot into the inventory or
                // stash. The exception is a ranged weapon while a swap is possible, where the
                // second weapon stays for swapping.
                if(players[pl].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.off].Equals("filled")){
                    //no reason to discard weapon 2 when just about to swap
                   if(!(players[pl].can_I_execute_weapon_swap().Equals("yes") && playerslot.Equals("ranged"))){
                        if(DM.GetComponent<SaveLoadScript>().whereto_itemsunequipped.Equals("INVENTORY")
                            || (DM.GetComponent<SaveLoadScript>().whereto_itemsunequipped.Equals("WHAT IS OPEN") && party.invorstashshown.Equals("inv")))
                        {
                            add_item_to_inv(players[pl].playerequipment[(int)Gamedata.Equipslots_Enum.off]);
                        }else{
                            add_item_to_stash(players[pl].playerequipment[(int)Gamedata.Equipslots_Enum.off]);
                        }                    
                        
                        players[pl].playerequipment[(int)Gamedata.Equipslots_Enum.off] = new Itemclass();
                        players[pl].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.off] = "free";                        
                    }
                    
                }
                equip_allowed = true;
            }

            if (playerslot.Equals("shield") || playerslot.Equals("offhand"))
            {
                // plweaponhands above 1 means the main weapon uses both hands, so a shield or
                // offhand must evict it. The at-will weapon id is cleared because it would point
                // at a weapon no longer worn.
                if(players[pl].plweaponhands > 1 ) {
                    
                    if(players[pl].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main].Equals("filled")){
                        reset_atwill = true;

                        players[pl].platwillaction_weaponid = -1;//reset to avoid reference to non-present weapon
                        Debug.Log("due to shield/offhand over 2h weapon, atwillaction now " + players[pl].platwillaction_weaponid);

                        if(DM.GetComponent<SaveLoadScript>().whereto_itemsunequipped.Equals("INVENTORY")
                            || (DM.GetComponent<SaveLoadScript>().whereto_itemsunequipped.Equals("WHAT IS OPEN") && party.invorstashshown.Equals("inv")))
                        {
                            add_item_to_inv(players[pl].playerequipment[(int)Gamedata.Equipslots_Enum.main]);
                        }else{
                            add_item_to_stash(players[pl].playerequipment[(int)Gamedata.Equipslots_Enum.main]);
                        }                    
                        
                        players[pl].playerequipment[(int)Gamedata.Equipslots_Enum.main] = new Itemclass();
                        players[pl].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main] = "free";
                    }
                equip_allowed = true;
                }
            }
                
                
            // Filled only when an insignia is equipped, and shown after the screen refresh.
            string play_insignia_impact_note = string.Empty;
            if (equip_allowed)
            {
                // A free slot needs no preparation; a filled one first sends its item out; any
                // other tracker text is logged and the slot is overwritten anyway.
                if (players[pl].playerequipmenttracker[invslot].Equals("free")) {                            
                }
                else if (players[pl].playerequipmenttracker[invslot].Equals("filled")) {
                    if(DM.GetComponent<SaveLoadScript>().whereto_itemsunequipped.Equals("INVENTORY")
                        || (DM.GetComponent<SaveLoadScript>().whereto_itemsunequipped.Equals("WHAT IS OPEN") && party.invorstashshown.Equals("inv")))
                    {
                        add_item_to_inv(players[pl].playerequipment[invslot]);
                    }else{
                        add_item_to_stash(players[pl].playerequipment[invslot]);
                    }
                    
                    // The old insignia's slot is emptied before check_insignia_removal_impact
                    // runs, so that check runs with no insignia in the slot.
                    // check_insignia_equip_impact runs after the new one is placed.
                    if (invslot == 6) {

                        //clear out by making a completely new itemclass, then check the impact on the quickactions
                        players[pl].playerequipment[invslot] = new Itemclass();
                        check_insignia_removal_impact(pl);
                    }
                }
                else {
                    Debug.LogWarning("invalid equ_tracker: "+players[pl].playerequipmenttracker[invslot]);
                }

                players[pl].playerequipment[invslot] = itemtoequip;

                players[pl].playerequipmenttracker[invslot] = "filled";
                
                if (invslot == 6) {
                    check_insignia_equip_impact(pl);

                    play_insignia_impact_note = "\nYour quickactions got updated for any insignia boost applicable.";
                }

                if (update_inventoryscreen)
                {
                    //play the clack sound!
                    Music_mgr.play_inv_sound_for_itemslot(invslot);
                }

                // The hand count follows the class now in the main slot: 2 for two-handed, ranged
                // and staff, 1 for 1h blade, shield, 1h blunt and unarmed. Any other class leaves
                // the previous value.
                if (invslot == 3) {
                    if (playerslot.Equals("2h blade") || playerslot.Equals("2h axe") || playerslot.Equals("2h blunt") 
                        || playerslot.Equals("ranged") || playerslot.Equals("staff")) {

                        players[pl].plweaponhands = 2;
                    }
                    else if (playerslot.Equals("1h blade")  || playerslot.Equals("shield")  || playerslot.Equals("1h blunt")  || playerslot.Equals("unarmed")) {
                        players[pl].plweaponhands = 1;
                    }

                    reset_atwill = true;
                }
            }


            //remove item from inventory
            if (swap_so_use_removetarget_as_source)
            {
                // Removal comes after all displaced items were appended, which leaves the index of
                // the equipped item unchanged.
                if(DM.GetComponent<SaveLoadScript>().whereto_itemsunequipped.Equals("INVENTORY")
                    || (DM.GetComponent<SaveLoadScript>().whereto_itemsunequipped.Equals("WHAT IS OPEN") && party.invorstashshown.Equals("inv")))
                {
                    party.partyinvitems.RemoveAt(activeitemID);
                }else{
                    party.partystashitems.RemoveAt(activeitemID);
                }
            }else{  
                if (party.invorstashshown.Equals("inv"))
                {
                    party.partyinvitems.RemoveAt(activeitemID);
                }else{
                    party.partystashitems.RemoveAt(activeitemID);
                }
            }
            

            bool include_bond_bonus = party.what_is_queststatus(60).Equals("fulfilled") || party.what_is_queststatus(60).Equals("rewarded");
            game_data.calculate_playerstats(pl, include_bond_bonus);

            if (update_inventoryscreen)
            {
                //update item lists in inventory
                check_invstashstart_is_valid();
                update_invstash_pagedisplay();
                update_invstash_itemdisplay();

                //update playerstats
                update_playerdisplay(false);

                //update playerequippment visuals
                show_playerequipment ();
                if (!play_insignia_impact_note.Equals(string.Empty)) {
                    set_itemnarrative_big("\n" + play_insignia_impact_note +"\n", 0);
                }
                clear_all_possible_item_highlights();
            }


            // Runs after the stats recalculation so the best at-will action is chosen from the
            // updated stats.
            if (reset_atwill)
            {
                waction_ref.reset_atwillaction_to_best(pl);
            }

        }
    }


    //check the quickaction impacts, including whether the used weapon attack style should be downgraded due to the insignia removal
    void check_insignia_removal_impact(int pl){
    
        //the removed insignia might have had some boosts that are currently used in quickactions, so update those
        party.check_all_quickactions__for_updates(pl);

        //then update the weapon action that is used
        int preferredweaponaction = waction_ref.max_weaponaction_for_pl(pl, players[pl].platwillaction_weaponid);
        // Only lowers the at-will action id when it exceeds what the current weapon now allows; a
        // lower id is left alone. Example: an id of 4 with an allowed maximum of 2 drops to 2.
        if(players[pl].platwillaction_actionid > preferredweaponaction){
            players[pl].platwillaction_actionid = preferredweaponaction;
            Debug.Log ("downgraded weapon attack style due to insignia removal");
        }
    }


    /// <summary>
    /// Reads whatever sits in the insignia slot, so callers place the item first. Each spell boost
    /// with proficiency below 1 raises the spell by 1 and records it as discovered. Each skill
    /// boost with proficiency below 1 is recorded and its quickaction level checked, but bard-song
    /// skills and skill 64 are not raised. Any other boost type is logged as an error. All
    /// quickactions are refreshed at the end.
    /// </summary>
    void check_insignia_equip_impact(int pl){
         Itemclass itemeqpt = players[pl].playerequipment[(int)Gamedata.Equipslots_Enum.insignia];
        for (int i = 0; i < itemeqpt.boosts.Count; i++) {
            Itemclass.insignia_boosts gb = itemeqpt.boosts[i];
            
            if(gb.boost_type.Equals("spell")){
                if(players[pl].what_is_spell_prof(gb.boost_ID, false) < 1){
                    players[pl].raise_spelllevel_safely_by(gb.boost_ID, 1);
                    party.record_new_spell_discovered(gb.boost_ID);
                }
            }
            else if(itemeqpt.boosts[i].boost_type.Equals("skill")){
                if(players[pl].what_is_skill_prof(gb.boost_ID, false) < 1){
                     if(!skill_ref.bardsong_skill_or_not(gb.boost_ID)
                        && !gb.boost_ID.Equals(64)){

                        players[pl].increase_skilllevel(gb.boost_ID, 1);
                    }
                    party.record_new_skill_discovered(gb.boost_ID);
                    party.check_whether_skillquickaction_needs_new_level(pl, gb.boost_ID);
                }
            }else{
                Debug.LogError("invalivd boost type in equipped item: "+itemeqpt.boosts[i].boost_type);
            }
        }
        
        //then update the changed player skills in quickactions
        party.check_all_quickactions__for_updates(pl);
                     
    }






    /// <summary>
    /// Both helpers append at the end of the list, which the index handling in the equip methods
    /// relies on.
    /// </summary>
    public void add_item_to_inv(Itemclass theitem){
        party.partyinvitems.Add(theitem);
    }
    public void add_item_to_stash(Itemclass theitem){
        party.partystashitems.Add(theitem);
    }


    /// <summary>
    /// Moves the selected item to whichever list is not currently shown.
    /// </summary>
    public void move_item_clicked(){
        if (party.invorstashshown.Equals("inv"))
        {
            move_item_to_stash();
        }else{
            move_item_to_inv();
        }
    }

    /// <summary>
    /// The sound plays only when the class is in itemslot_for_itemclass, so an item with an unknown
    /// class still moves, just silently. The item is added to the stash before its inventory entry
    /// is removed. The list start is then checked, since the page may now point past the shorter
    /// list.
    /// </summary>
    public void move_item_to_stash(){

        //play the standard clack sound
        if (itemslot_for_itemclass.ContainsKey(party.partyinvitems[activeitemID].item_class)) {
            Music_mgr.play_inv_sound_for_itemslot(itemslot_for_itemclass[party.partyinvitems[activeitemID].item_class]);
        }


        party.partystashitems.Add(party.partyinvitems[activeitemID]);

        //remove item from inventory
        party.partyinvitems.RemoveAt(activeitemID);


        //update visuals
        clear_all_possible_item_highlights();
        check_invstashstart_is_valid();
        update_invstash_pagedisplay();
        update_invstash_itemdisplay();
    }

    /// <summary>
    /// Mirror of move_item_to_stash: the sound only for a known class, add to the inventory, remove
    /// from the stash, then fix the list start and redraw.
    /// </summary>
    public void move_item_to_inv(){

        //play the standard clack sound
        if (itemslot_for_itemclass.ContainsKey(party.partystashitems[activeitemID].item_class)) {
            Music_mgr.play_inv_sound_for_itemslot(itemslot_for_itemclass[party.partystashitems[activeitemID].item_class]);
        }


        party.partyinvitems.Add(party.partystashitems[activeitemID]);

        //remove item from stash
        party.partystashitems.RemoveAt(activeitemID);


        //update visuals
        clear_all_possible_item_highlights();
        check_invstashstart_is_valid();
        update_invstash_pagedisplay();
        update_invstash_itemdisplay();

    }


    /// <summary>
    /// Shows a fading label made of the book name and the spell's display name, only for owned
    /// books. Without a name entry for bookid, the label falls back to "Book of".
    /// </summary>
    public void spellbook_clicked(int bookid) {
        if (party.is_spellbook_owned(activespellorskill_ID, bookid)) {
            string booknameresfilename = "Book of";
            if (bookid < spell_ref.spellbooknames.Count) {
                booknameresfilename = spell_ref.spellbooknames[bookid];
            }
            string spellnameresfilename = string.Empty + spell_ref.spells_data[activespellorskill_ID].displayname_nobreak;
            SpellBookNameLabel.GetComponent<TextFade>().show_text(booknameresfilename + string.Empty + spellnameresfilename);
        }
    }

    /// <summary>
    /// Fills the spell detail panel for spellID and stores it in activespellorskill_ID. A known
    /// spell shows its art, cost, proficiency, advancement, spell level, magic lore and book count.
    /// The raise button appears when talent points, class cap and magic lore allow it outside a
    /// fight, and its effect is kept in raisespelleffect for RaiseSpellBtn_clicked. An unknown
    /// spell shows only a question mark.
    /// </summary>
    private void display_spelldetail(int spellID) {
        
        activespellorskill_ID = spellID;
        Music_mgr.play_UIbeep_sound();

        party.check_for_spell_prof_although_unknown(spellID);


        SpellBookNameLabel.GetComponent<TextFade>().clear_texts();

        if (party.is_spell_known(spellID)) {
            SpellNarrativeImage.SetActive(true);
            SpellNarrativeImage.GetComponent<Image>().sprite = pic_ref.spell_pics[spellID];
            SpellNarrativeNameText.GetComponent<Text>().text = spell_ref.spells_data[spellID].displayname;
            SpellNarrativeBodyText.GetComponent<Text>().text = spell_ref.spells_data[spellID].spellshortdescription;

            // The two proficiency reads differ by their boolean argument. When they differ, the
            // text below shows the second value plus the difference, not the first value alone.
            int thespellprof = players[pl].what_is_spell_prof(spellID, true);
            int playerprof = players[pl].what_is_spell_prof(spellID, false);
            int classmaxspellprof = spell_ref.spells_data[spellID].maxlevel_by_playerclass[players[pl].plclass];
            int max_spelllevel_for_thisprof = spell_ref.max_spelllevel_at_prof(spellID, thespellprof);
            int next_spelllevel_for_thisprof = spell_ref.next_spelllevel_at_prof(spellID, thespellprof);

            // The class cap shown and used for the raise check becomes 99 when the spell helper
            // reports it so, given the player's feats and the no-caps setting.
            if (spell_ref.does_spellcap_get_raised_to_99(spellID, players[pl].playerfeats, DM.GetComponent<SaveLoadScript>().god_noskillspellcaps))
            {
                classmaxspellprof = 99;
            }

            // A per-level cost of -1 or below uses the second layout, with the negative per-level
            // part after the flat cost, for example "10 -1*spell level".
            if (spell_ref.spells_data[spellID].manacostperlevel > -1) {
                SpellNarrativeCostText.GetComponent<Text>().text = "Mana Cost:\n" + spell_ref.spells_data[spellID].manacostperlevel
                    + "*spell level + " + spell_ref.spells_data[spellID].manacostflat;
            } else {
                SpellNarrativeCostText.GetComponent<Text>().text = "Mana Cost:\n" + spell_ref.spells_data[spellID].manacostflat + " "+ spell_ref.spells_data[spellID].manacostperlevel + "*spell level";
            }


            string basenextlevel = string.Empty;
            // -1 from max_spelllevel_at_prof gives "N/A"; a next level of 999 means no further
            // level, so "(maxed)" is shown.
            if (max_spelllevel_for_thisprof == -1) {
                basenextlevel = "N/A";
            }
            else {
                if (next_spelllevel_for_thisprof == 999) {
                    basenextlevel = string.Empty + max_spelllevel_for_thisprof + " (maxed)";
                }
                else {
                    basenextlevel = string.Empty + max_spelllevel_for_thisprof + " (next at pr. " + next_spelllevel_for_thisprof + ")";
                }
            }


            int magicloreskill = players[pl].what_is_skill_prof(29, true);//moved from 15



            //show adv/repetition towards next spell level
            int howfaradvanced = players[pl].how_advanced_is_spell(spellID, spell_ref.spells_data[spellID].spellrepeatstoadvance,
                DM.GetComponent<SaveLoadScript>().what_is_difficulty(), spell_ref.spells_data[spellID].maxlevel_by_playerclass[players[pl].plclass]);
            string str_howfaradvanced = "spell never used";
            // -1 means the spell was never used; other values are capped at 99 so the text never
            // reads 100% before proficiency rises.
            if (howfaradvanced > -1) {
                howfaradvanced = Mathf.Min(howfaradvanced, 99);
                //for spells, the points are banked until a certain advancement;
                str_howfaradvanced = string.Empty + howfaradvanced + "% to next prof.";
            }



            if (thespellprof == playerprof) {
                RaiseSpellCurrentText.GetComponent<Text>().text = string.Empty + thespellprof + " (class cap:" + classmaxspellprof + ")\n" + str_howfaradvanced + "\n" + basenextlevel
                    + ("\n\n" + magicloreskill
                        + "\n" + party.how_many_spellbooksfound(spellID));
            } else {
                int onbooksplus = thespellprof - playerprof;
                RaiseSpellCurrentText.GetComponent<Text>().text = string.Empty + playerprof + "+" + onbooksplus + " (cl/cap:" + classmaxspellprof + ")\n" + str_howfaradvanced + "\n" + basenextlevel
                    + ("\n\n" + magicloreskill
                        + "\n" + party.how_many_spellbooksfound(spellID));
            }
                
            RaiseSpellCurrentLabel.GetComponent<Text>().text = "Proficiency:\nAdvancement:\nSpell level:\n\nMagic Lore skill:\nSpell books:";
            RaiseSpellImage.SetActive(true);
            RaiseSpellImage.GetComponent<Image>().sprite = pic_ref.spell_pics[spellID];


            bool enough_talentpoints = players[pl].plleveluppoints > 0;
            // A raise needs the base proficiency below both the class cap and the magic lore
            // skill. With lore 40 and proficiency 40, the raise is refused.
            bool can_class_support_the_raise = playerprof < classmaxspellprof;
            bool can_magiclore_support_the_raise = playerprof < magicloreskill;

            bool can_raise_this_spell = enough_talentpoints && can_class_support_the_raise && can_magiclore_support_the_raise;

            int bookspellbooksowned = 0;
            int spellbookavaralsosum = 0;
            // Book ids run 1 to 9 and map to slots 0 to 8. bookspellbooksowned takes the highest
            // owned index. An owned index that does not exceed it goes into spellbookavaralsosum.
            // Because i only rises, index 0 is the only one that can add to the sum, and it adds
            // 0.
            for (int i = 0; i < 9; i++) {
                if (party.is_spellbook_owned(spellID, i + 1)) {
                    SpellBooks[i].SetActive(true);
                    if (bookspellbooksowned < i) {
                        bookspellbooksowned = i;
                    }else{
                        spellbookavaralsosum += i;
                    }
                }
            }

            if (am_I_in_fight) {
                can_raise_this_spell = false;
            }
            if (can_raise_this_spell) {
                int thecost = 1;

                //the bookspellbooksowned (so index of the book with highest level) has a weight of 1.5;
                //books with lower levels that are part of the sum are weighted with 1/5 each
                float bookimpact = (bookspellbooksowned + 1.334f) * 1.5f + (spellbookavaralsosum + 0.0001f) / 5.001f;

                float raisefactor = 4.01f * bookimpact * ((magicloreskill + 50f) / 150.001f);


                //the higher the current prof, the lower the impact
                float espellimpactonmagicsnow = (130.01f-thespellprof)/130.01f;

                //build a ratio between book level and player prof for the spell, with a square root
                float raise_ratio = 1 + Mathf.Pow(raisefactor * espellimpactonmagicsnow, 0.5f);

                //mix the difficulty into the raise amount value
                float raise_multiplier = 123f - 7f*DM.GetComponent<SaveLoadScript>().what_is_difficulty();
                raise_ratio = raise_ratio * raise_multiplier / 100f;

                // The cast truncates, and the result is capped at 5 spell proficiency points per
                // talent point.
                raisespelleffect = Mathf.Min(5,(int)raise_ratio);

                RaiseSpellText.GetComponent<Text>().text = thecost + " TALENT POINT RAISES" + "\n" + "SPELL PROFICIENCY BY " + raisespelleffect;
                RaiseSpellBtn.SetActive(true);
            }
            else {
                RaiseSpellBtn.SetActive(false);
                // The reasons are checked in this order: fight, talent points, class cap, then
                // magic lore, so only the first failing reason is shown.
                if (am_I_in_fight) {
                    RaiseSpellText.GetComponent<Text>().text = "YOU CANNOT RAISE THIS\nDURING A FIGHT.";
                }
                else {
                    if (!enough_talentpoints) {
                        RaiseSpellText.GetComponent<Text>().text = "YOU LACK THE TALENTPOINTS" +"\n" + "TO RAISE SPELLS";
                    }
                    else {
                        if (!can_class_support_the_raise) {
                            RaiseSpellText.GetComponent<Text>().text = "YOU REACHED CLASS MAX," +"\n" +
                            "ONLY RAISE IS VIA USE";
                        }
                        else{
                            RaiseSpellText.GetComponent<Text>().text = "MAGIC LORE IS TOO LOW" +"\n" + "TO IMPROVE SPELL";
                        }
                    }
                }
            }
        } else {
            clear_spelldetail();
            SpellNarrativeImage.SetActive(true);
            SpellNarrativeImage.GetComponent<Image>().sprite = pic_ref.questionmark;
            SpellNarrativeNameText.GetComponent<Text>().text = "UNKNOWN SPELL";
        }
    }

    /// <summary>
    /// Spends one talent point and raises the active spell by raisespelleffect, both set by
    /// display_spelldetail. Talent points are not checked here; the button is shown only when that
    /// method found the raise allowed.
    /// </summary>
    public void RaiseSpellBtn_clicked(){
        //decrease talent by cost
        players[pl].plleveluppoints = players[pl].plleveluppoints - 1;

        //raise spell-levels!                
        players[pl]. raise_spelllevel_safely_by(activespellorskill_ID, raisespelleffect);
                
        Music_mgr.play_levelup_sound();
        //check for magiclore skillgains and update also quickactions
        int si;
        // Repeats the skill-gain check for skill 29, the one shown as Magic Lore, 25 minus twice
        // the difficulty times. Difficulty 3 gives 19 checks.
        for (si=0; si<25- DM.GetComponent<SaveLoadScript>().what_is_difficulty()*2; si++){
            party.check_for_skillgain_and_record_gain_and_quickactionupdate(false, pl, 29, DM.GetComponent<SaveLoadScript>().what_is_difficulty());
        }
                
        party.check_whether_spellquickaction_needs_new_level(pl, activespellorskill_ID);

        update_playerdisplay(false);

    }



    /// <summary>
    /// Chooses the hint on how a skill is raised. The checks run in order, so ids 82 through 97 get
    /// the instrument text and unlisted ids get the general trainer-or-use text.
    /// </summary>
    void set_raising_skill_text(int the_skill_id) {
        if (the_skill_id == 37 || the_skill_id == 62 || the_skill_id == 67 || the_skill_id == 68 || the_skill_id == 69 || the_skill_id == 70) {
            RaiseSkillLabel.GetComponent<Text>().text = "THIS SKILL DOES NOT IMPROVE WITH USE.";
        }else if (the_skill_id == 64) { 
            RaiseSkillLabel.GetComponent<Text>().text = "THIS SKILL ONLY INCREASES WITH EVERY SECOND BARD LEVEL.";
        }else if (the_skill_id > 81 && the_skill_id < 98) {
            RaiseSkillLabel.GetComponent<Text>().text = "COMES FROM INSTRUMENTS, NO TRAINERS OR INCREASE BY USE.";
        }   
        else if (the_skill_id == 61 || the_skill_id == 15) { 
            RaiseSkillLabel.GetComponent<Text>().text = "TO RAISE THIS SKILL, VISIT A TRAINER.";
        }else if (the_skill_id == 54) { 
            RaiseSkillLabel.GetComponent<Text>().text = "TO RAISE THIS SKILL, USE IT A LOT.";
        }
        else {
            RaiseSkillLabel.GetComponent<Text>().text = "TO RAISE THIS SKILL, VISIT A TRAINER OR USE IT A LOT";
        }

    }






}
