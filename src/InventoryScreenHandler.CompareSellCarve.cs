/*
 * Handles the shop-side actions of the inventory screen: comparing a selected loot, shop,
 * inventory or stash item with the equipped item it would replace, pricing sales, identifications
 * and purchases, carrying out sales and identifications, and the item naming and rune-carving
 * panel. The selected item is found through activeitemID together with party.invorstashshown, or
 * through an equipment slot of players[pl] when the equipment flags are set, while loot and shop
 * selections use their own indices. Comparisons store the two items in leftitem and rightitem and
 * draw them with set_comparison_up, whose compare-other buttons swap rightitem and redraw.
 * pre_specials_state holds the key state to restore when the specials or comparison panels close,
 * and screen changes go through the SceneManagement key states. Prices scale an item's base price
 * by a percentage level taken from the shop, dividing before multiplying for large prices.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using Random = UnityEngine.Random;




public partial class InventoryScreenHandler : ManagersThatResizeStuff
{
    /// <summary>
    /// Prepares the specials panel each time it opens: any previous choice is cleared, the regular
    /// shop owner's portrait is reused and the current party gold is shown. The last step switches
    /// the key state to "inv specials view", which replaces the "*** transition" state set by
    /// SpecialsBtn_clicked.
    /// </summary>
    private void initialise_specials_panel()
    {
        unselect_all_specials();

        SpecialShopOwnerImage.GetComponent<Image>().sprite = ShopOwnerImage.GetComponent<Image>().sprite;
        SpecialPartygoldText.GetComponent<Text>().text = "PARTY GOLD: " + party.partygold;

        SceneMgr.GetComponent<SceneManagement>().change_key_state("inv specials view");
    }

    /// <summary>
    /// Returns every special choice to its unselected look. The choice string becomes "none", each
    /// of the five choice buttons is shown with its selected image hidden, the prompt text is
    /// shown, the outcome text is cleared and the do-it button is hidden, so nothing can run until
    /// a choice is made again.
    /// </summary>
    private void unselect_all_specials()
    {
        SpecialsChoiceSelected = "none";
        SellStashChoiceBtn.SetActive(true);
        SellStashSelectedImage.SetActive(false);
        SellInvChoiceBtn.SetActive(true);
        SellInvSelectedImage.SetActive(false);
        IdAllChoiceBtn.SetActive(true);
        IdAllSelectedImage.SetActive(false);
        SellCursedChoiceBtn.SetActive(true);
        SellCursedSelectedImage.SetActive(false);
        SellBlandChoiceBtn.SetActive(true);
        SellBlandSelectedImage.SetActive(false);
        SpecialPleaseselectText.SetActive(true);
        SpecialOutcomeText.GetComponent<Text>().text = string.Empty;
        SpecialDoItBtn.SetActive(false);
    }

    public void SpecialsBtn_clicked()
    {
        // Remembers the key state in force before the panel opened, so BackFromSpecialsBtn_clicked
        // can restore it; the compare screens reuse the same field for their own return state.
        pre_specials_state = "" + SceneMgr.GetComponent<SceneManagement>().key_state; ;
        // A transition state is held while the panel is built; initialise_specials_panel, called
        // below, ends by setting the real specials state.
        SceneMgr.GetComponent<SceneManagement>().change_key_state("*** transition");

        clear_all_possible_item_highlights();
        initialise_specials_panel();
        Music_mgr.play_turnpage_sound();
        ShopSpecialsPanel.SetActive(true);
    }

    /// <summary>
    /// Closes the specials panel and redraws the inventory or stash page, since a special action
    /// may have changed the item lists. The transition state is held during the redraw, and the
    /// state saved in pre_specials_state is restored only at the end.
    /// </summary>
    public void BackFromSpecialsBtn_clicked()
    {
        SceneMgr.GetComponent<SceneManagement>().change_key_state("*** transition");
        ShopSpecialsPanel.SetActive(false);
        clear_all_possible_item_highlights();
        check_invstashstart_is_valid();
        update_invstash_pagedisplay();
        update_invstash_itemdisplay();
        Music_mgr.play_turnpage_sound();
        SceneMgr.GetComponent<SceneManagement>().change_key_state(pre_specials_state);
    }

    /// <summary>
    /// Fills the comparison panel for leftitem against rightitem, both of which the caller must set
    /// first; slot_compared is the equipment slot rightitem came from. Before drawing, it decides
    /// whether a second candidate exists: the opposite ring slot when it is filled, or, for an item
    /// whose class maps to slot 3 while the player can weapon-swap, the other weapon slot.
    /// ring_compared and swapweapon_compared record which one, or "N/A", for the two compare-other
    /// buttons.
    /// </summary>
    private void set_comparison_up(int slot_compared)
    {//this is for the concept of comparing some item, in some slot, to the item in the slot that would need to be equipped.
        // Both extra buttons start hidden and both markers are reset, so a previous comparison
        // cannot leave a stale option behind.
        CompareOtherRingBtn.SetActive(false);
        CompareOtherWeaponBtn.SetActive(false);
        ring_compared = "N/A";
        swapweapon_compared = "N/A";

        // Slots 11 and 9 are the two values is_this_slot_occupied returns for rings, and each
        // branch tests the opposite ring's tracker entry. Trace: comparing against 9 with ring2
        // filled sets "left"; clicking then loads ring2 and calls back with 11, which tests ring1
        // and sets "right", so the button flips between the two rings.
        if (slot_compared == 11)//left ring will be swapped to
        {
            if (players[pl].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.ring1] == "filled")
            {
                CompareOtherRingBtn.SetActive(true);
                ring_compared = "right";
                
            }
        }
        else if (slot_compared == 9)//right ring will be swapped to
        {
            if (players[pl].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.ring2] == "filled")
            {
                CompareOtherRingBtn.SetActive(true);
                ring_compared = "left";
            }
        }
        else if (itemslot_for_itemclass[leftitem.item_class] == 3 && players[pl].can_I_execute_weapon_swap().Equals("yes"))//an above torso item. left only done.
        {
            if (slot_compared == 3) //right weapon will be swapped to
            {
                swapweapon_compared = "left";
                CompareOtherWeaponBtn.SetActive(true);
            }
            else if (slot_compared == 5) //left weapon will be swapped to
            {
                swapweapon_compared = "right";
                CompareOtherWeaponBtn.SetActive(true);
            }
            else
            {
                CompareOtherWeaponBtn.SetActive(false);
                Debug.LogWarning("not a valid slot to expect a swap weapon: " + slot_compared);
            }
        }

        CompareLeftitemImage.GetComponent<Image>().sprite = pic_ref.give_item_pic(leftitem.item_ID);
        CompareRightitemImage.GetComponent<Image>().sprite = pic_ref.give_item_pic(rightitem.item_ID);
        CompareLeftitemText.GetComponent<Text>().text = leftitem.fullname;
        CompareRightitemText.GetComponent<Text>().text = rightitem.fullname;

        // The comparison object is built from the two items and given the spell and skill
        // references before run_comparison is called for the current player. results, leftstats
        // and rightstats are read afterwards, and the stat lists are expected to hold at least as
        // many entries as results.
        ItemcomparisonClass comporig = new ItemcomparisonClass(leftitem, rightitem);
        comporig.spell_ref = spell_ref;
        comporig.skill_ref = skill_ref;
        comporig.run_comparison(players[pl]);
        // The panel has ten rows. Row i is shown only when results holds more than i entries; with
        // 4 results, rows 0 to 3 get stats and a marker while rows 4 to 9 are blanked and hidden.
        // "left" marks the left item as better, "right" the right one, and any other value shows
        // the equals sign.
        for (int i = 0; i < 10; i++)
        {
            if (comporig.results.Count > i)
            {
                CompareLeftTexts[i].GetComponent<Text>().text = comporig.leftstats[i];
                CompareRightTexts[i].GetComponent<Text>().text = comporig.rightstats[i];
                CompareResultPanels[i].SetActive(true);
                if (comporig.results[i] == "left")
                {
                    CompareLeftPlusses[i].SetActive(true);
                    CompareRightPlusses[i].SetActive(false);
                    CompareEquals[i].SetActive(false);
                }
                else if (comporig.results[i] == "right")
                {
                    CompareLeftPlusses[i].SetActive(false);
                    CompareRightPlusses[i].SetActive(true);
                    CompareEquals[i].SetActive(false);
                }
                else
                {
                    CompareLeftPlusses[i].SetActive(false);
                    CompareRightPlusses[i].SetActive(false);
                    CompareEquals[i].SetActive(true);
                }
            }
            else
            {
                CompareLeftTexts[i].GetComponent<Text>().text = string.Empty;
                CompareRightTexts[i].GetComponent<Text>().text = string.Empty;
                CompareResultPanels[i].SetActive(false);
            }
        }//end of for through 10 comparison items


    }

    /// <summary>
    /// Switches the right-hand item to the other weapon chosen by set_comparison_up and redraws.
    /// Passing 5 or 3 back in makes the next redraw offer the opposite weapon, so repeated clicks
    /// alternate between main and off-hand while leftitem stays the same.
    /// </summary>
    public void compareOtherWeaponBtn_clicked()
    {
        if (swapweapon_compared == "left")
        {
            rightitem = players[pl].playerequipment[(int)Gamedata.Equipslots_Enum.off];
            set_comparison_up(5);
            Music_mgr.play_turnpage_sound();
        }
        else if (swapweapon_compared == "right")
        {
            rightitem = players[pl].playerequipment[(int)Gamedata.Equipslots_Enum.main];
            set_comparison_up(3);
            Music_mgr.play_turnpage_sound();
        }
        else
        {
            Debug.LogWarning("invalid swpa weapon start: " + swapweapon_compared);
        }
        
    }

    /// <summary>
    /// Switches the right-hand item to the other ring recorded in ring_compared: "left" loads ring2
    /// and redraws as slot 11, "right" loads ring1 and redraws as slot 9. Any other value means no
    /// second ring was offered, and only a warning is logged.
    /// </summary>
    public void compareOtherRingBtn_clicked()
    {
        if (ring_compared == "left")
        {
            rightitem = players[pl].playerequipment[(int)Gamedata.Equipslots_Enum.ring2];
            set_comparison_up(11);
            Music_mgr.play_turnpage_sound();
        }
        else if (ring_compared == "right")
        {
            rightitem = players[pl].playerequipment[(int)Gamedata.Equipslots_Enum.ring1];
            set_comparison_up(9);
            Music_mgr.play_turnpage_sound();
        }
        else
        {
            Debug.LogWarning("invalid ring start: " + ring_compared);
        }

    }

    public void compareBackBtn_clicked()
    {
        ComparisonPanel.SetActive(false);
        // Returns to the key state saved in pre_specials_state when the comparison was opened.
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state(pre_specials_state);
        Music_mgr.play_turnpage_sound();
    }

    /// <summary>
    /// Opens a comparison for the selected loot item. It needs a valid loot index, an occupied
    /// equipment slot for the item's class as reported by is_this_slot_occupied, and both items
    /// identified; otherwise a message is shown or a warning logged and the panel stays closed. The
    /// panel is drawn before the current key state is saved and switched to "inv compare".
    /// </summary>
    public void compare_lootitem_clicked()
    {

        if (loot_activeitemID > -1 & loot_activeitemID < lootitems.Count)
        {
            string headertext = "LOOT";
            leftitem = lootitems[loot_activeitemID];
            int target_slot_occupied = is_this_slot_occupied(leftitem);
            if (target_slot_occupied > -1)
            {
                rightitem = players[pl].playerequipment[target_slot_occupied];
                // The non-short-circuit | evaluates both identified flags, and either one being
                // "NO" blocks the comparison.
                if (leftitem.identified == "NO" | rightitem.identified == "NO")
                {
                    set_itemnarrative_big("\nBoth items need to be identified.\n");
                }
                else
                {
                    CompareLeftHeader.GetComponent<Text>().text = headertext;
                    set_comparison_up(target_slot_occupied);
                    ComparisonPanel.SetActive(true);
                    pre_specials_state = "" + SceneMgr.GetComponent<SceneManagement>().key_state; ;
                    SceneMgr.GetComponent<SceneManagement>().change_key_state("inv compare");
                    Music_mgr.play_turnpage_sound();
                }
            }
            else
            {
                Debug.LogWarning("compare Btn clicked button clicked but no item in the respective target equip slot: " + target_slot_occupied);
            }
        }
        else
        {
            Debug.LogWarning("compare loot Btn clicked button clicked but no loot item at index " + loot_activeitemID);
        }

    }

    /// <summary>
    /// Follows the same steps as compare_lootitem_clicked for the selected shop item, using "SHOP"
    /// as the left header and its own message when an item is unidentified.
    /// </summary>
    public void compare_shopitem_clicked()
    {

        if (shop_activeitemID > -1 & shop_activeitemID < shopitems.Count)
        {
            string headertext = "SHOP";
            leftitem = shopitems[shop_activeitemID];
            int target_slot_occupied = is_this_slot_occupied(leftitem);
            if (target_slot_occupied > -1)
            {
                rightitem = players[pl].playerequipment[target_slot_occupied];
                if (leftitem.identified == "NO" | rightitem.identified == "NO")
                {
                    set_itemnarrative_big("\nYou need to identify your equipped item first.\n");
                }
                else
                {
                    CompareLeftHeader.GetComponent<Text>().text = headertext;
                    set_comparison_up(target_slot_occupied);
                    ComparisonPanel.SetActive(true);
                    pre_specials_state = "" + SceneMgr.GetComponent<SceneManagement>().key_state; ;
                    SceneMgr.GetComponent<SceneManagement>().change_key_state("inv compare");
                    Music_mgr.play_turnpage_sound();
                }
            }
            else
            {
                Debug.LogWarning("compare Btn clicked button clicked but no item in the respective target equip slot: " + target_slot_occupied);
            }
        }
        else
        {
            Debug.LogWarning("compare shop Btn clicked button clicked but no shop item at index " + shop_activeitemID);
        }

    }

    public void compare_clicked()
    {
        //this will take the highlighted item, and if it is comparable AND the target equip slot is occupied right now,
        //allow the compare system to be activated.
        //comparison system will need to know a side string of "INVENTORY" or "STASH" to put in as header and itemclass

        bool special_item_comparison_allowed = false;
        string nameforcompareheader = string.Empty;
        // The left item comes from the inventory list when party.invorstashshown is "inv" and from
        // the stash list when it is "stash"; any other value logs a warning and leaves the
        // comparison disallowed.
        if (party.invorstashshown.Equals("inv"))
        {
            if (party.partyinvitems.Count > activeitemID)
            {
                leftitem = party.partyinvitems[activeitemID];
                special_item_comparison_allowed = true;
                nameforcompareheader = "INVENTORY";
            }
        }
        else if (party.invorstashshown.Equals("stash"))
        {
            if (party.partystashitems.Count > activeitemID)
            {
                leftitem = party.partystashitems[activeitemID];
                special_item_comparison_allowed = true;
                nameforcompareheader = "STASH";
            }
        }
        else
        {
            Debug.LogWarning("unknown compare category based off party left side display choice: " + party.invorstashshown);
        }



        if (special_item_comparison_allowed)
        {
            int target_slot_occupied = is_this_slot_occupied(leftitem);
            if (target_slot_occupied > -1)
            {
                rightitem = players[pl].playerequipment[target_slot_occupied];

                if (leftitem.identified == "NO" | rightitem.identified == "NO")
                {
                    set_itemnarrative_big("\nYou need to identify both items first.\n");
                }
                else
                {
                    // The header names the list the left item came from; the remaining steps match
                    // the loot and shop versions.
                    CompareLeftHeader.GetComponent<Text>().text = nameforcompareheader;
                    set_comparison_up(target_slot_occupied);
                    ComparisonPanel.SetActive(true);
                    pre_specials_state = "" + SceneMgr.GetComponent<SceneManagement>().key_state; ;
                    SceneMgr.GetComponent<SceneManagement>().change_key_state("inv compare");
                    Music_mgr.play_turnpage_sound();
                }

            }
            else
            {
                Debug.LogWarning("compare Btn clicked button clicked but no item in the respective target equip slot: " + target_slot_occupied);
            }

        }
        else
        {
            Debug.LogWarning("compare Btn clicked button clicked but no item in inv/stash array at index " + activeitemID);
        }

    }

    /// <summary>
    /// Returns the equipment slot index whose current item the given item would replace, or -1 when
    /// there is nothing to compare against. A ring gives 9 if ring1 is filled, else 11 if ring2 is
    /// filled, else -1, because a free ring slot needs no replacing. Other classes look up their
    /// slot in itemslot_for_itemclass and return it unless that tracker entry is "free"; an unknown
    /// class logs a warning and returns -1.
    /// </summary>
    private int is_this_slot_occupied(Itemclass theitem)
    {
        string itemclass_of_item = theitem.item_class;
        if (itemclass_of_item.Equals("ring"))
        {
            if (players[pl].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.ring1].Equals("filled"))
            {
                return 9;
            }
            else if (players[pl].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.ring2].Equals("filled"))
            {
                return 11;
            }
            else { return -1; } //ring is free so does not need 'replaced by this'
        }
        else if (itemslot_for_itemclass.ContainsKey(itemclass_of_item))
        {//note that now accounts for both itemclasses that usually have different slots AND the ability to go into these slots
            int slot_needed_for_itemclass = itemslot_for_itemclass[itemclass_of_item];
            if (players[pl].playerequipmenttracker[slot_needed_for_itemclass].Equals("free"))
            {
                return -1;
            }//returning the slot needed for this item class, IS the index of the slot already occupied by the item IN the equipment system.
            else { return slot_needed_for_itemclass; }
        }
        else
        {
            Debug.LogWarning("invalid itemclass: " + itemclass_of_item);
            return -1; //stops the compare from even being able to happen which is the required result.
        }
    }


    /// <summary>
    /// Sale price the shop pays for the selected inventory or stash item; the stash list is used
    /// for any value of party.invorstashshown other than "inv". With no selection the result is 1.
    /// Otherwise the item price is scaled by one percentage level, chosen in this priority:
    /// unidentified, cursed, premium non-junk, ordinary non-junk, then junk. The result is raised
    /// to at least 1.
    /// </summary>
    private int relevant_price_to_sell_to_shop()
    {
        int moneybacktoparty = 1;
        if (activeitemID > -1)//has an item actually been clicked
        {
            Itemclass sellitem = new Itemclass();
            if (party.invorstashshown.Equals("inv")){
                sellitem = party.partyinvitems[activeitemID];
            }
            else
            {
                sellitem = party.partystashitems[activeitemID];
            }
            // An item missing its class, its identified flag or its fulltext, or whose class has
            // no slot mapping, is priced at 1 before any scaling.
            if (sellitem.item_class == null | !itemslot_for_itemclass.ContainsKey(sellitem.item_class) | sellitem.identified == null | sellitem.fulltext == null)
            {
                Debug.LogWarning("corrupted item. sell price proposed as 1");
                return 1; //it is corrupt if the code details above are corrupt.
            }
            moneybacktoparty = sellitem.price;
            if (sellitem.identified == null)
            {
                moneybacktoparty = 50;
            }
            else if (sellitem.identified == "NO")
            {
                // Prices under 100000 are multiplied first, which keeps precision: 250 at level 40
                // gives 250*40/100 = 100. Larger prices are divided first so the product stays in
                // range: 123456 at level 40 gives 1234*40 = 49360 rather than 49382. The same
                // split appears in every price calculation below.
                if (moneybacktoparty < 100000)
                {//integer overflow check
                    moneybacktoparty = moneybacktoparty * shop.unid_pricelevel / 100;
                }
                else
                {
                    moneybacktoparty = moneybacktoparty / 100 * shop.unid_pricelevel;
                }
            }
            else if (sellitem.curse > -1)//curse is an int of -1 only for an item without a curse
            {
                if (moneybacktoparty < 100000)
                {//integer overflow check
                    moneybacktoparty = moneybacktoparty * shop.cursed_pricelevel / 100;
                }
                else
                {
                    moneybacktoparty = moneybacktoparty / 100 * shop.cursed_pricelevel;
                }
            }//below if is for items that are NOT cursed or unid
            else if (shop.notjunk_itemclasses.Contains(sellitem.item_class))
            {
                // Premium pricing applies when any one of condition, prefix or suffix appears in
                // the shop's matching premium list; all three lists are tested.
                if (shop.premium_conditions.Contains(sellitem.condition) | shop.premium_prefix.Contains(sellitem.prefix) | shop.premium_suffix.Contains(sellitem.suffix))
                {
                    if (moneybacktoparty < 100000)
                    {//integer overflow check
                        moneybacktoparty = moneybacktoparty * shop.premium_buy_pricelevel / 100;
                    }
                    else
                    {
                        moneybacktoparty = moneybacktoparty / 100 * shop.premium_buy_pricelevel;
                    }
                }
                else
                {
                    if (moneybacktoparty < 100000)
                    {//integer overflow check
                        moneybacktoparty = moneybacktoparty * shop.general_buy_pricelevel / 100;
                    }
                    else
                    {
                        moneybacktoparty = moneybacktoparty / 100 * shop.general_buy_pricelevel;
                    }
                }
            }
            else
            {//junk item that is not cursed or unid
                if (moneybacktoparty < 100000)
                {//integer overflow check
                    moneybacktoparty = moneybacktoparty * shop.junk_buy_pricelevel / 100;
                }
                else
                {
                    moneybacktoparty = moneybacktoparty / 100 * shop.junk_buy_pricelevel;
                }

            }
            // A price of 1 at level 50 gives 1*50/100 = 0, which is raised to 1 here.
            moneybacktoparty = Mathf.Max(1, moneybacktoparty); //if resulting calc ends up with sell price at less than 1 then it is made 1 gold.
        }
        return moneybacktoparty;
    }

    /// <summary>
    /// Identification cost for a given item, used for equipped items. It is the item price scaled
    /// by shop.to_id_pricelevel with the same overflow split, or -1 when the shop's
    /// id_able_itemclasses lacks the item's class. Example: price 800 at level 25 costs 200.
    /// </summary>
    private int relevant_price_to_id_at_shop_with_item(Itemclass theitem)
    {
        int idpricefull = theitem.price;
        if (idpricefull < 100000)
        {//integer overflow check
            idpricefull = idpricefull * shop.to_id_pricelevel / 100;
        }
        else
        {
            idpricefull = idpricefull / 100 * shop.to_id_pricelevel;
        }
        if (shop.id_able_itemclasses.Contains(theitem.item_class))
        {
            return idpricefull;
        }
        else { return -1; }
    }

    /// <summary>
    /// Performs the same calculation as relevant_price_to_id_at_shop_with_item for the selected
    /// inventory or stash item, using the stash for any value other than "inv". It returns -1 when
    /// nothing is selected or the shop does not identify that class.
    /// </summary>
    private int relevant_price_to_id_at_shop()
    {
        int idpricefull = 1;
        if (activeitemID > -1)//has an item actually been clicked
        {
            Itemclass sellitem = new Itemclass();
            if (party.invorstashshown.Equals("inv"))
            {
                sellitem = party.partyinvitems[activeitemID];
            }
            else
            {
                sellitem = party.partystashitems[activeitemID];
            }
            idpricefull = sellitem.price;
            if (idpricefull < 100000)
            {//integer overflow check
                idpricefull = idpricefull * shop.to_id_pricelevel / 100;
            }
            else
            {
                idpricefull = idpricefull / 100 * shop.to_id_pricelevel;
            }
            if (shop.id_able_itemclasses.Contains(sellitem.item_class))
            {
                return idpricefull;
            }
            return -1;
        }
        return -1;
    }

    /// <summary>
    /// Price the party pays for the selected shop item: its base price scaled by
    /// shop.general_sale_pricelevel, adjusted when any of the first six players has the "FAMOUS
    /// CHAMPION" feat. An invalid selection logs an error and returns 1. The loop reads players 0
    /// to 5, so players must hold at least six entries.
    /// </summary>
    private int relevant_price_to_buy_from_shop()
    {
        int thecost = 1;
        if (shop_activeitemID > -1 & shop_activeitemID < shopitems.Count)
        {//has an item actually been conceptually selected for purchase at shop
            Itemclass buyitem = shopitems[shop_activeitemID];
            thecost = buyitem.price;

            int sale_ofthissession = shop.general_sale_pricelevel;
            bool discount_of_champions = false;
            for (int i = 0; i < 6; i++)
            {
                if (players[i].playerfeats.Contains("FAMOUS CHAMPION"))
                {
                    discount_of_champions = true;
                }
            }
            // The discount moves the level halfway toward 100, once when it is above 200 and twice
            // otherwise, with integer division. Examples: 300 becomes 200; 160 becomes 130 and
            // then 115.
            if (discount_of_champions)
            {
                if (sale_ofthissession > 200)
                {
                    sale_ofthissession = (sale_ofthissession + 100) / 2;
                }
                else
                {
                    sale_ofthissession = (sale_ofthissession + 100) / 2;
                    sale_ofthissession = (sale_ofthissession + 100) / 2;
                }
                Debug.Log("shop pricelevel was " + shop.general_sale_pricelevel + " but due to discount now is " + sale_ofthissession);
            }


            if (thecost < 100000)
            {//integer overflow check
                thecost = thecost * sale_ofthissession / 100;
            }
            else
            {
                thecost = thecost / 100 * sale_ofthissession;
            }
            
        }
        else
        {
            Debug.LogError("invalid BUY price calc request: activeitemID is " + shop_activeitemID + " and items.count is " + shopitems.Count);
        }
        return thecost;
    }


    /// <summary>
    /// Sells the selected inventory or stash item. The price is computed before removal, because
    /// relevant_price_to_sell_to_shop reads the item at activeitemID, and after RemoveAt that index
    /// points to another item or past the end. An item with an overwritten name is kept when the
    /// save settings prevent selling named items.
    /// </summary>
    public void SellBtn_clicked()
    {

        // The index must be non-negative and inside whichever list is currently shown.
        if (activeitemID > -1 &
            (activeitemID < party.partyinvitems.Count & party.invorstashshown.Equals("inv")
            | activeitemID < party.partystashitems.Count & party.invorstashshown.Equals("stash"))
            )
        {
            bool shop_is_prevented_from_selling = true;
            int moneybacktoparty = relevant_price_to_sell_to_shop();
            bool do_not_sell_named_items = DM.GetComponent<SaveLoadScript>().prevent_selling_named_items;

            if (party.invorstashshown.Equals("inv"))
            {
                // An empty overwritten_name means the item carries no custom name; either that or
                // the option being off allows the sale.
                if (party.partyinvitems[activeitemID].overwritten_name.Equals(string.Empty) | !do_not_sell_named_items)
                {
                    party.partyinvitems.RemoveAt(activeitemID);
                    shop_is_prevented_from_selling = false;
                }
            }
            else
            {
                if (party.partystashitems[activeitemID].overwritten_name.Equals(string.Empty) | !do_not_sell_named_items)
                {
                    party.partystashitems.RemoveAt(activeitemID);
                    shop_is_prevented_from_selling = false;
                }
            }

            if (shop_is_prevented_from_selling)
            {
                set_itemnarrative_big("\nThis item has been given a unique name, and your options settings prevent it from being sold.  Change the options (page 4) to allow it to be sold.\n");
            }
            else
            {
                // Gold is added only after the item has left its list. A price below 1, or a sum
                // that wraps past int.MaxValue into a negative number, is replaced by 1 gold.
                if (moneybacktoparty < 1 | (party.partygold + moneybacktoparty) < 0)
                {//safety valves if integer cycles combined with illogical sell price set
                    moneybacktoparty = 1;
                }
                party.partygold = party.partygold + moneybacktoparty;

                Particles_gold_fromshop_to_party.GetComponent<ParticleSystem>().Play();
                Music_mgr.play_gold_sound();

                // The list has shrunk, so highlights are cleared and the page start and page count
                // are rechecked before the items are redrawn.
                clear_all_possible_item_highlights();
                check_invstashstart_is_valid();
                update_invstash_pagedisplay();
                update_invstash_itemdisplay();
            }


        }
        else
        {
            Debug.LogError("activeitemID is -1 or outside array but SELL button was able to be clicked...: " + activeitemID);
        }

    }


    /// <summary>
    /// Identifies an item for gold. When does_id_btn_relate_to_equipment is set, activeitemID is an
    /// equipment slot index of the current player; otherwise it indexes the shown inventory or
    /// stash list. If the price exceeds party gold, the shop's out-of-money message is shown and
    /// nothing changes. On success the item is marked "YES", its fulltext is rebuilt from the item
    /// type name, gold is deducted, and the new text is shown with the item's res_dontuse2 value.
    /// </summary>
    public void IdentifyBtn_clicked()
    {
        if (does_id_btn_relate_to_equipment)
        {
            // The equipment path needs a filled tracker entry at that slot; otherwise only an
            // error is logged.
            if (players[pl].playerequipmenttracker[activeitemID] == "filled")
            {
                int idpricefull = relevant_price_to_id_at_shop_with_item(players[pl].playerequipment[activeitemID]);
                if (idpricefull > party.partygold)
                {
                    Music_mgr.play_fail_sound();
                    clear_all_possible_item_highlights();
                    set_itemnarrative_big("\n" + shop.message_out_of_money + "\n");
                }
                else
                {

                    // The equipment path rebuilds fulltext with an empty extra text for every
                    // class, without the insignia case used in the list path below.
                    players[pl].playerequipment[activeitemID].identified = "YES";
                    players[pl].playerequipment[activeitemID].remake_my_fulltext(
                       item_ref.itemtypes[players[pl].playerequipment[activeitemID].item_ID].itemname, string.Empty);

                    string id_text_to_look_at = players[pl].playerequipment[activeitemID].fulltext + "";
                    int useful_resource = players[pl].playerequipment[activeitemID].res_dontuse2;

                    // A price of -1 means the shop does not list the class as identifiable. -1
                    // passes the gold check and is turned into 0 here, so identification is then
                    // free: -1 with 50 gold charges 0 and gold stays 50.
                    if (idpricefull < 0 | party.partygold - idpricefull < 0) { idpricefull = 0; }// safeguard against cyclical int issue here and make free not -1 value worth.
                    party.partygold = party.partygold - idpricefull;

                    Particles_gold_fromparty_to_shop.GetComponent<ParticleSystem>().Play();
                    Music_mgr.play_gold_sound();

                    clear_all_possible_item_highlights();
                    set_itemnarrative(id_text_to_look_at, useful_resource);
                }//end of enough money check
            }
            else
            {
                Debug.LogError("cannot execute identify on EQUIPMENT item because activeitemid is " + activeitemID + " but tracker says " + players[pl].playerequipmenttracker[activeitemID]);
            }
        }
        else if (activeitemID > -1 &
            (activeitemID < party.partyinvitems.Count & party.invorstashshown.Equals("inv")
            | activeitemID < party.partystashitems.Count & party.invorstashshown.Equals("stash"))
            )
        {

            int idpricefull = relevant_price_to_id_at_shop();

            if (idpricefull > party.partygold)
            {
                Music_mgr.play_fail_sound();
                clear_all_possible_item_highlights();
                set_itemnarrative_big("\n" + shop.message_out_of_money + "\n");
            }
            else
            {
                string id_text_to_look_at;
                int useful_resource = 0;
                if (party.invorstashshown.Equals("inv"))
                {
                    party.partyinvitems[activeitemID].identified = "YES";
                    // An insignia gets its fulltext rebuilt with extra text from insignia_creator,
                    // built from the item ID, its overwritten name and its boosts; other classes
                    // pass an empty extra text.
                    if (party.partyinvitems[activeitemID].item_class.Equals("insignia"))
                    {//create a separate display in this circumstance because if there are boosts inside the insignia then this text is needed.
                        party.partyinvitems[activeitemID].remake_my_fulltext(
                            item_ref.itemtypes[party.partyinvitems[activeitemID].item_ID].itemname,
                            insignia_creator.give_fulltext_for_insignia(party.partyinvitems[activeitemID].item_ID,
                            party.partyinvitems[activeitemID].overwritten_name,
                            party.partyinvitems[activeitemID].boosts)
                            );
                    }
                    else
                    {
                        party.partyinvitems[activeitemID].remake_my_fulltext(
                       item_ref.itemtypes[party.partyinvitems[activeitemID].item_ID].itemname, string.Empty);
                    }
                    
                    // The text and res_dontuse2 value are captured here and passed to
                    // set_itemnarrative last, after the highlights are cleared and the page is
                    // redrawn.
                    id_text_to_look_at = party.partyinvitems[activeitemID].fulltext + "";
                    useful_resource = party.partyinvitems[activeitemID].res_dontuse2;
                }
                else
                {
                    party.partystashitems[activeitemID].identified = "YES";
                    if (party.partystashitems[activeitemID].item_class.Equals("insignia"))
                    {//create a separate display in this circumstance because if there are boosts inside the insignia then this text is needed.
                        party.partystashitems[activeitemID].remake_my_fulltext(
                            item_ref.itemtypes[party.partystashitems[activeitemID].item_ID].itemname,
                            insignia_creator.give_fulltext_for_insignia(party.partystashitems[activeitemID].item_ID,
                            party.partystashitems[activeitemID].overwritten_name,
                            party.partystashitems[activeitemID].boosts)
                            );
                    }
                    else
                    {
                        party.partystashitems[activeitemID].remake_my_fulltext(
                        item_ref.itemtypes[party.partystashitems[activeitemID].item_ID].itemname, string.Empty);
                    }
                    
                    id_text_to_look_at = party.partystashitems[activeitemID].fulltext + "";
                    useful_resource = party.partystashitems[activeitemID].res_dontuse2;
                }
                
                if (idpricefull < 0 | party.partygold - idpricefull < 0) { idpricefull = 0; }// safeguard against cyclical int issue here and make free not -1 value worth.
                party.partygold = party.partygold - idpricefull;

                Particles_gold_fromparty_to_shop.GetComponent<ParticleSystem>().Play();
                Music_mgr.play_gold_sound();

                clear_all_possible_item_highlights();
                // Unlike the equipment path, the inventory or stash page is redrawn so the newly
                // identified name appears in the list.
                check_invstashstart_is_valid();
                update_invstash_pagedisplay();
                update_invstash_itemdisplay();
                set_itemnarrative(id_text_to_look_at, useful_resource);

            }//end of enough money check
        }
        else
        {
            Debug.LogError("activeitemID is -1 or outside array but ID button was able to be clicked...: " + activeitemID);
        }

    }


    /// <summary>
    /// Runs on edits of the name field. Everything other than letters, digits, spaces and commas is
    /// removed, the rest is uppercased and written back to the field, so "Sword-of Fire!" becomes
    /// "SWORDOF FIRE". The name button appears only for names of at least two characters that do
    /// not begin with two spaces: " A" passes while "  A" does not. execute_item_naming applies the
    /// same test again before charging.
    /// </summary>
    public void process_itemnamefield_change()
    {
        item_proposed_name = Regex.Replace(ItemProposedNameEntryField.GetComponent<InputField>().text, "[^a-zA-Z0-9 ,]", string.Empty).ToUpper();
        ItemProposedNameEntryField.GetComponent<InputField>().text = item_proposed_name + string.Empty;

        NameItBtn.SetActive(false);

        if (item_proposed_name.Length > 1)
        {

            if (!item_proposed_name[0].Equals(' ') | !item_proposed_name[1].Equals(' '))
            {//item has to not start with a space
                NameItBtn.SetActive(true);
            }
        }
    }

    public void inc_rune(int runeslot)
    {
        change_rune(1, runeslot);
    }

    public void dec_rune(int runeslot)
    {
        change_rune(-1, runeslot);
    }

    /// <summary>
    /// Steps one rune slot by change and wraps the value within 0 to 33, so 33 plus 1 becomes 0 and
    /// 0 minus 1 becomes 33. A slot index beyond the current combination is ignored. After each
    /// change the images are redrawn and check_for_recipe_hit is called.
    /// </summary>
    private void change_rune(int change, int runeslot)
    {
        if (current_rune_combination.Count > runeslot)
        {
            current_rune_combination[runeslot] = current_rune_combination[runeslot] + change;
            if (current_rune_combination[runeslot] > 33)
            {
                current_rune_combination[runeslot] = 0;
            }
            if (current_rune_combination[runeslot] < 0)
            {
                current_rune_combination[runeslot] = 33;
            }
            set_rune_pictures();
            check_for_recipe_hit();
        }
    }

    private void check_for_recipe_hit()
    {
    }

    /// <summary>
    /// Moves to the next known recipe and wraps to the first after the last; with zero or one known
    /// recipe it does nothing. CarvingComboLevel goes back to 1 on each switch, before the recipe
    /// and price are shown.
    /// </summary>
    public void pick_next_recipe()
    {
        if (known_rune_recipes.Count > 1)
        {
            rune_recipe_showing += 1;
            if (known_rune_recipes.Count <= rune_recipe_showing)
            {
                rune_recipe_showing = 0;
            }
            CarvingComboLevel = 1; //always reset the carving level to normal whenever a combination is switched to.
            show_rune_recipe_and_price();
        }
    }


    /// <summary>
    /// Loads the IDs of recipes the party knows; switch_to_carving calls this before choosing what
    /// to show.
    /// </summary>
    private void determine_known_rune_recipes()
    {
        known_rune_recipes = party.give_list_of_known_recipeIDs();
        Debug.Log("found " + known_rune_recipes.Count + " known rune recipes");
    }


    /// <summary>
    /// Each rune image shows the rune at the same index of current_rune_combination, or the picture
    /// for -1 when the combination is shorter than the row of images.
    /// </summary>
    private void set_rune_pictures()
    {
        for (int i = 0; i < RuneImages.Count; i++)
        {
            if (current_rune_combination.Count > i)
            {
                RuneImages[i].GetComponent<Image>().sprite = pic_ref.give_runes_pic(current_rune_combination[i]);
            }
            else
            {
                RuneImages[i].GetComponent<Image>().sprite = pic_ref.give_runes_pic(-1);
            }
            

        }
        
    }

    /// <summary>
    /// When rune_recipe_showing indexes a known recipe, the combination is replaced with that
    /// recipe's runes. Otherwise the index is set to -1 and the current combination, such as the
    /// random one made in switch_to_carving, is kept. The cost shown is fixed at 100000, and the
    /// carve button is shown only when party gold is at least that amount.
    /// </summary>
    private void show_rune_recipe_and_price()
    {
        int recipeID;
        if (rune_recipe_showing > -1 & known_rune_recipes.Count > rune_recipe_showing)
        {
            //set the rune images based on the recipe ID and rune carving recipe list:
            recipeID = known_rune_recipes[rune_recipe_showing];
            current_rune_combination = party.give_runes_in_recipe(recipeID);
        }
        else
        {
            rune_recipe_showing = -1;
        }

        set_rune_pictures();

        //in the event that there are no known recipes then the active recipe array is set to a random 6 rune number and will basically always fail

        int recipeprice = 100000;
        CarvingCostLabel.GetComponent<Text>().text = "GOLD COST:\n(YOU HAVE:  " + party.partygold + ")";
        if (recipeprice > party.partygold)
        {
            CarvingCostText.GetComponent<Text>().text = "" + recipeprice + "\n(TOO MUCH)";
            CarveItBtn.SetActive(false);
        }
        else
        {
            CarvingCostText.GetComponent<Text>().text = "" + recipeprice;
            CarveItBtn.SetActive(true);
        }
    }



    /// <summary>
    /// Opens the carving sub-panel for the selected item. The item comes from an equipment slot
    /// when does_carve_btn_relate_to_equipment is set, and from the shown inventory or stash list
    /// otherwise. Already carved trinkets and items that are not trinkets are refused with a fail
    /// sound and a popup. For a blank trinket the known recipes are loaded and the first is shown.
    /// </summary>
    public void switch_to_carving()
    {
        Itemclass theitem = new Itemclass();
        bool actions_needed = false;
        if (does_carve_btn_relate_to_equipment)
        {
            if (players[pl].playerequipmenttracker[activeitemID] == "filled")
            {
                theitem = players[pl].playerequipment[activeitemID];
                actions_needed = true;
            }
        }
        else if (activeitemID > -1 &
            (activeitemID < party.partyinvitems.Count & party.invorstashshown.Equals("inv")
            | activeitemID < party.partystashitems.Count & party.invorstashshown.Equals("stash"))
            )
        {
            if (party.invorstashshown.Equals("inv"))
            {
                theitem = party.partyinvitems[activeitemID];
                actions_needed = true;
            }
            else
            {
                theitem = party.partystashitems[activeitemID];
                actions_needed = true;
            }
        }
        else
        {
            Debug.LogError("cannot accept switch_to_carve click because carve_equ says FALSE but activeitemid is " + activeitemID + " which is outside invstash array");
        }
        if (actions_needed)
        {
            if (item_is_carved_trinket(theitem.item_ID))
            {
                Music_mgr.play_fail_sound();
                SceneMgr.GetComponent<PopupManager>().popup_MapMood("This rune trinket already has runes carved into it.  You need a blank one. As rare as they are, they are worth searching for...", false, string.Empty);
            }
            else if (!item_is_uncarved_trinket(theitem.item_ID))
            {
                Music_mgr.play_fail_sound();
                SceneMgr.GetComponent<PopupManager>().popup_MapMood("\nAncient runes only work on rune trinkets, not on any other items.\nRune trinkets don't exist in the game yet.\n", false, string.Empty);
            }
            else
            {
                determine_known_rune_recipes();
                rune_recipe_showing = 0; //overall wrap you around if you click next enough times
                // With no known recipes, a random combination with one rune per image is built
                // instead. Random.Range with int arguments excludes the upper bound, so each value
                // falls in 0 to 33, the same range change_rune keeps.
                if (known_rune_recipes.Count < 1) {
                    rune_recipe_showing = -1;

                    //figure out a random 6 rune string
                    current_rune_combination = new List<int>();
                    for (int i = 0; i < RuneImages.Count; i++)
                    {
                        int rune_to_add = Random.Range(0, 34);
                        current_rune_combination.Add(rune_to_add);
                        check_for_recipe_hit();
                    }
                }
                
                show_rune_recipe_and_price();
                ItemNamingAndCarvingPanel.SetActive(true);
                ItemNamingSubPanel.SetActive(false);
                ItemCarvingSubPanel.SetActive(true);
                SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("rune carve interface");
            }
        }
        else
        {
            Debug.LogWarning("allowed switch to carving but no item selected!");
        }
    }

    /// <summary>
    /// set_safety_key_state is called before the panel is hidden and the key state moves back to
    /// "inv shop view"; execute_item_naming also finishes through this method after a successful
    /// rename.
    /// </summary>
    public void cancel_carve()
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
        ItemNamingAndCarvingPanel.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("inv shop view");
    }

    /// <summary>
    /// Renaming cost is 10000, plus a quarter of the item price, plus 2000 per point of
    /// res_dontuse2, multiplied by 2.5 when the item already carries a name; the casts truncate.
    /// Example: price 4000 with res_dontuse2 of 3 gives 10000 + 1000 + 6000 = 17000, or 42500 for a
    /// rename.
    /// </summary>
    private int tell_naming_price(Itemclass theitem)
    {
        int naming_price = 10000 + (int)(theitem.price * 0.25f) + 2000 * theitem.res_dontuse2; //does not consider how many times already named.
        if (!theitem.overwritten_name.Equals(string.Empty))
        {
            naming_price = (int)(2.5f * naming_price);
        }
        return naming_price;
    }

        /// <summary>
        /// Applies item_proposed_name to the selected item, which is found the same way as in
        /// switch_to_carving. If the party cannot pay tell_naming_price, the panel is closed and
        /// the shop view restored without charging. Otherwise the name must pass the same length
        /// and leading-space test as process_itemnamefield_change; if it fails, nothing happens and
        /// the panel stays open.
        /// </summary>
        public void execute_item_naming()
    {

        Itemclass theitem = new Itemclass();
        bool actions_needed = false;
        if (does_carve_btn_relate_to_equipment)
        {
            if (players[pl].playerequipmenttracker[activeitemID] == "filled")
            {
                theitem = players[pl].playerequipment[activeitemID];
                actions_needed = true;
            }
        }
        else if (activeitemID > -1 &
            (activeitemID < party.partyinvitems.Count & party.invorstashshown.Equals("inv")
            | activeitemID < party.partystashitems.Count & party.invorstashshown.Equals("stash"))
            )
        {
            if (party.invorstashshown.Equals("inv"))
            {
                theitem = party.partyinvitems[activeitemID];
                actions_needed = true;
            }
            else
            {
                theitem = party.partystashitems[activeitemID];
                actions_needed = true;
            }
        }
        else
        {
            Debug.LogError("cannot accept carve click because carve_equ says FALSE but activeitemid is " + activeitemID + " which is outside invstash array");
        }
        if (actions_needed)
        {
            int price = tell_naming_price(theitem);
            if (party.partygold < price)
            {//play safe
                ItemNamingAndCarvingPanel.SetActive(false);
                SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("inv shop view");
            }
            else
            {//can proceed to try and rename
                if (item_proposed_name.Length > 1)
                {
                    if (!item_proposed_name[0].Equals(' ') | !item_proposed_name[1].Equals(' '))
                    {//item has to not start with a space
                        // Gold is taken and the name stored before fulltext is rebuilt, so the
                        // rebuilt text, including the insignia text that reads overwritten_name,
                        // carries the new name.
                        party.partygold = party.partygold - price;
                        Music_mgr.play_gold_sound();
                        theitem.overwritten_name = "" + item_proposed_name;
                        if (theitem.item_class.Equals("insignia"))
                        {//create a separate display in this circumstance because if there are boosts inside the insignia then this text is needed.
                            theitem.remake_my_fulltext(
                                item_ref.itemtypes[theitem.item_ID].itemname,
                                insignia_creator.give_fulltext_for_insignia(theitem.item_ID,
                                theitem.overwritten_name,
                                theitem.boosts)
                                );
                        }
                        else
                        {
                            theitem.remake_my_fulltext(item_ref.itemtypes[theitem.item_ID].itemname, string.Empty);
                        }
                        

                        Particles_gold_fromparty_to_shop.GetComponent<ParticleSystem>().Play();
                        cancel_carve();
                        clear_all_possible_item_highlights();
                    }
                }
            }
        }
        else
        {//no item was selected
            Debug.LogWarning("allowed carve btn to be clicked but no item selected!");
        }
    }

    /// <summary>
    /// Opens the naming sub-panel for the selected item, which is found the same way as in
    /// switch_to_carving. Blank rune trinkets are refused because they must be carved before they
    /// can be named.
    /// </summary>
    public void switch_to_naming()
    {
        Itemclass theitem = new Itemclass();
        bool actions_needed = false;
        if (does_carve_btn_relate_to_equipment)
        {
            if (players[pl].playerequipmenttracker[activeitemID] == "filled")
            {
                theitem = players[pl].playerequipment[activeitemID];
                actions_needed = true;
            }
        }
        else if (activeitemID > -1 &
            (activeitemID < party.partyinvitems.Count & party.invorstashshown.Equals("inv")
            | activeitemID < party.partystashitems.Count & party.invorstashshown.Equals("stash"))
            )
        {
            if (party.invorstashshown.Equals("inv"))
            {
                theitem = party.partyinvitems[activeitemID];
                actions_needed = true;
            }
            else
            {
                theitem = party.partystashitems[activeitemID];
                actions_needed = true;
            }
        }
        else
        {
            Debug.LogError("cannot accept switch_to_carve click because carve_equ says FALSE but activeitemid is " + activeitemID + " which is outside invstash array");
        }
        if (actions_needed)
        {
            if (item_is_uncarved_trinket(theitem.item_ID))
            {
                Music_mgr.play_fail_sound();
                SceneMgr.GetComponent<PopupManager>().popup_MapMood("\nBlank rune trinkets need to be carved with runes, not with a mundane name.\nOnce they have runes on them (and become alive), you could then name them.\n", false, string.Empty);
            }
            else
            {
                // The safety key state is set before the field is preset to "my new item name" and
                // the name button is hidden; the key state then moves to "carve naming interface"
                // once the sub-panel is shown.
                SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
                item_proposed_name = "my new item name";
                NameItBtn.SetActive(false);
                ItemProposedNameEntryField.GetComponent<InputField>().text = item_proposed_name + string.Empty;


                ItemNamingAndCarvingPanel.SetActive(true);
                ItemNamingSubPanel.SetActive(true);
                ItemCarvingSubPanel.SetActive(false);


                SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("carve naming interface");
            }

        }
        else
        {
            Debug.LogWarning("allowed switch to naming but no item selected!");
        }
    }
}
