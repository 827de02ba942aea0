/*
 * Builds and refreshes the shop, loot and inventory/stash panels of the inventory screen: it
 * restocks a shop's saved item list on entry, pages and sorts item lists, shows the details of a
 * clicked equipment slot, and raises base stats with level-up points. Shop stock lives in
 * party.shopitems under a key built from the current map and NPC id; shopitems holds the working
 * list and pass_back_shopitems writes it back under shopprefix. Paging keeps the 1-based index of
 * the first visible item (shop_firstshowing, loot_firstshowing, inv/stash_firstshowing). Handlers
 * clear highlights, change the list, reset paging to 1, validate it, then redraw the page text and
 * slots, in that order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class InventoryScreenHandler : ManagersThatResizeStuff {


#region update display of shop items
    /// <summary>
    /// Fills the 8 shop slots from the current page: slot i shows shopitems[i + shop_firstshowing -
    /// 1], because shop_firstshowing is 1-based.
    /// </summary>
    void update_shop_itemdisplay () {

        clear_highlights_shop ();



        for (int i=0; i<8; i++) {
            // Example: with shop_firstshowing 9 and 12 items, slots 0–3 show indices 8–11 and
            // slots 4–7 are hidden.
            if (shopitems.Count > i+shop_firstshowing-1) {
                shopslot_pics[i].SetActive (true);
                shopslot_pics[i].GetComponent<Image>().sprite = pic_ref.give_item_pic(shopitems[i+shop_firstshowing-1].item_ID);
                List<string> check_equippable = any_reason_this_item_is_not_equippable (shopitems[i+shop_firstshowing-1]);
                // A non-empty list of reasons from any_reason_this_item_is_not_equippable marks
                // the slot red; otherwise the frame is reset to white.
                if (check_equippable.Count>0) {
                    shopslot_frames[i].GetComponent<Image>().color = Color.red;
                }
                else {
                    shopslot_frames[i].GetComponent<Image>().color = Color.white;
                }
            }
            else {
                // Empty slots also get a white frame, so a red frame left from an earlier page
                // does not stay behind.
                shopslot_pics[i].SetActive (false);
                shopslot_frames[i].GetComponent<Image>().color = Color.white;
            }
        }


    }
#endregion


#region update gold and clear panels
    /// <summary>
    /// Resets the dim trader panel to its empty state: gold text, blank item picture and price, buy
    /// button hidden, and the "w/class info" key turned off.
    /// </summary>
    void update_partygold_and_clear_dimtraderitemdisplay () {

        // Negative gold is logged and forced to 1 before it is displayed.
        if (party.partygold < 0) {
            Debug.LogError ("had to set gold to 1 because it was "+party.partygold);
            party.partygold = 1;
        }

        show_playerequipment ();
        ItemNarrativePanel.SetActive (true);
        clear_item_narrative ();

        DimTraderGoldText.GetComponent<Text>().text = "PARTY GOLD: "+party.partygold;
        DimTraderItemImage.GetComponent<Image>().sprite = pic_ref.give_EMPTY_overlaypic ();
        DimTraderPriceText.GetComponent<Text>().text = string.Empty;
        BuyDimTraderBtn.SetActive (false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active ("w/class info",false);

    }
    /// <summary>
    /// Resets the shop detail area after a purchase, sale or deselection: shows the gold and hides
    /// every action button. Each button is hidden together with its matching SceneManagement key,
    /// so the key cannot fire a hidden button.
    /// </summary>
    void update_partygold_and_clear_shopitemdisplay () {

        if (party.partygold < 0) {
            Debug.LogError ("had to set gold to 1 because it was "+party.partygold);
            party.partygold = 1;
        }

        ShopGoldText.GetComponent<Text>().text = "PARTY GOLD: "+party.partygold;
        ShopItemImage.GetComponent<Image>().sprite = pic_ref.give_EMPTY_overlaypic ();
        ShopPriceText.GetComponent<Text>().text = string.Empty;
        CarveText.GetComponent<Text>().text = string.Empty;
        SellBtn.SetActive (false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active ("sell",false);
        BuyBtn.SetActive (false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active ("buy",false);
        HoldItemBtn.SetActive (false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active ("hold",false);
        CarveBtn.SetActive (false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active ("carve",false);
        CompareShopBtn.SetActive (false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active ("compare shop",false);
        IdentifyBtn.SetActive (false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active ("identify",false);
        ShopItemPossibleText.SetActive (false);
        ShopSeeClassBtn.SetActive (false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active ("w/class info",false);
        ShopIdentifyPriceText.GetComponent<Text>().text = string.Empty;
        ShopIdentifyCannotText.GetComponent<Text>().text = string.Empty;

    }
#endregion


#region paging
    /// <summary>
    /// Shows the loot page label and the page arrows for a 12-slot page; loot_firstshowing is the
    /// 1-based index of the first visible item.
    /// </summary>
    void update_loot_pagedisplay () {

        string pagestring = "NO ITEMS";

        int itemslength = lootitems.Count;
        int theslot1 = loot_firstshowing;

        // The plus arrow shows when an item exists past the last slot of this page (position
        // first+12 or later). Example: first 1, 13 items: 13 > 12, so it is shown.
        if (itemslength > (theslot1+11)) {
            LootItemsPlusBtn.SetActive (true);
        }
        else {
            LootItemsPlusBtn.SetActive (false);
        }

        // The minus arrow shows on any page after the first.
        if (theslot1 > 1) {
            LootItemsMinusBtn.SetActive (true);
        }
        else {
            LootItemsMinusBtn.SetActive (false);
        }

        // The page count is count/12 rounded up. Example: 25 items gives 2, and 25 > 24 raises it
        // to 3; first 13 gives page 13/12+1 = 2, so "PAGE 2 / 3". An empty list or a start index
        // of 0 keeps "NO ITEMS".
        if (theslot1 > 0 & itemslength > 0) {
            int divided = itemslength / 12;

            if (itemslength > divided*12) {
                divided++;
            }

            int page  =  (theslot1/12)+1;
            pagestring = "PAGE "+page+" / "+divided;
        }
        LootItemspageText.GetComponent<Text>().text = string.Empty + pagestring;
    }


    /// <summary>
    /// Same paging logic as the loot panel, with 8 slots per page. Example: 17 items and
    /// shop_firstshowing 9 give 17/8 = 2, raised to 3 by the remainder, and page 9/8+1 = 2, so
    /// "PAGE 2 / 3"; the plus arrow shows because 17 &gt; 16.
    /// </summary>
    void update_shop_pagedisplay () {

        string pagestring = "NO ITEMS";

        int itemslength = shopitems.Count;
        int theslot1 = shop_firstshowing;

        if (itemslength > (theslot1+7)) {
            ShopItemsPlusBtn.SetActive (true);
        }
        else {
            ShopItemsPlusBtn.SetActive (false);
        }

        if (theslot1 > 1) {
            ShopItemsMinusBtn.SetActive (true);
        }
        else {
            ShopItemsMinusBtn.SetActive (false);
        }

        if (theslot1 > 0 & itemslength > 0) {
            int divided = itemslength / 8;

            if (itemslength > divided*8) {
                divided++;
            }

            int page  =  (theslot1/8)+1;
                pagestring = "PAGE "+page+" / "+divided;

        }
        ShopItemspageText.GetComponent<Text>().text = string.Empty + pagestring;
    }
#endregion


    /// <summary>
    /// Shows the owner's picture and name from the current shop spec.
    /// </summary>
    void display_clear_shopheaderstuff () {
        ShopOwnerImage.GetComponent<Image>().sprite = pic_ref.give_npc_pic (shop.picid);
        ShopOwnerText.GetComponent<Text>().text = shop.displayname;
        // A carve-only shop hides its specials button and its sort, content and change panels. If
        // the shop is not carve-only, their visibility is left unchanged.
        if (shop.only_carve) {
            ShopSpecialsBtn.SetActive (false);
            ShopSortPanel.SetActive (false);
            ShopContentPanel.SetActive (false);
            ShopChangePanel.SetActive (false);
        }

    }



    /// <summary>
    /// Stores the working shopitems list back into the party dictionary. The "none" prefix means no
    /// shop stock was loaded, so nothing is written.
    /// </summary>
    public void pass_back_shopitems () {
        if (shopprefix.Equals("none")) {
            Debug.LogError ("cannot pass back shopitems because none were read!");
        }
        else {
            // This is required after sorting: the sort methods return a new list and empty the
            // list they were given, which is the one the dictionary still holds.
            party.shopitems[shopprefix] = shopitems;
        }
    }



    /// <summary>
    /// Rebuilds the stock of the NPC shop last entered (remembered_npcid) on the current map from
    /// scratch, then reopens it at page 1.
    /// </summary>
    public void execute_godrestock () {
        shopprefix = string.Empty + (1000+party.currentmap) + "_" + remembered_npcid;

        // Replacing the stored list with an empty one makes prepare_for_shopentry see 0 current
        // items. If the 20% threshold of size_of_shopstock is above 0, that triggers the stronger
        // restock path.
        party.shopitems[shopprefix] = new List<Itemclass>();
        prepare_for_shopentry (remembered_npcid, false, false);
        clear_all_possible_item_highlights ();
        shop_firstshowing = 1;
        check_shopstart_is_valid ();
        update_shop_pagedisplay ();
        update_shop_itemdisplay ();
        Music_mgr.play_turnpage_sound ();
    }



#region preparing shop items
    /// <summary>
    /// Loads or restocks the stock of the given NPC's shop, then records the visit time. For
    /// ordinary shops the stock is aged by the time since the last visit (discarding items and
    /// adding new ones); dim trader and dim taker stock comes from
    /// take_shopitems_data_from_dimension instead.
    /// </summary>
    public void prepare_for_shopentry (int NPCid, bool is_this_dim_trader, bool is_this_dim_taker) {

        remembered_npcid = NPCid;
        shop = NPC_ref.give_NPC (party.currentmap, NPCid).shop_specs;

        // The key is "(1000 + map)_(npc)". Example: map 3, NPC 17 gives "1003_17".
        shopprefix = string.Empty + (1000+party.currentmap) + "_" + NPCid;

        // Ensures a list exists, so the lookups below and pass_back_shopitems never miss the key.
        if (!party.shopitems.ContainsKey (shopprefix)) {
            party.shopitems[shopprefix] = new List<Itemclass>();
        }

        // shopitems refers to the stored list itself, so every RemoveAt and Add below changes the
        // saved stock directly.
        if (!is_this_dim_trader & !is_this_dim_taker) {


            //adjust the number of the items according to when visited last; first, determine the time_gap:
            shopitems = party.shopitems[shopprefix];
            // when_shop_last_visited is read before update_shopvisited_time at the end of this
            // method overwrites it.
            int how_long_since_last_visit = party.totalgametime - party.when_shop_last_visited (party.currentmap, NPCid);
            int max_possible_stock = shop.size_of_shopstock;
            int current_stock = shopitems.Count;

            // Items carrying the "shophold" rune are not counted as removable, so the discard
            // count can never exceed the unheld items.
            int num_of_removable_items_already_at_shop = shopitems.Count;

            foreach (Itemclass testitem in shopitems) {
                if (testitem.runes.Contains("shophold")) {
                    num_of_removable_items_already_at_shop--;
                }
            }


            // One item is discarded per elapsed time_for_one_item_to_disappear, which is the
            // divisor and must be non-zero. The count is capped by the stock size and by the
            // removable items. Example: gap 50, interval 10, max 20, 8 removable gives min(8,
            // min(20, 5)) = 5.
            int how_many_to_discard = Mathf.Min(num_of_removable_items_already_at_shop, Mathf.Min (max_possible_stock, how_long_since_last_visit / shop.time_for_one_item_to_disappear));
            // Each discarded item is replaced, plus 30–60% of the gap to full stock, because the
            // int Random.Range(3,7) returns 3 to 6. Example: max 20, current 10, discard 2 and a
            // roll of 4 give 2 + 10*4/10 = 6.
            int how_many_to_add = how_many_to_discard + ((max_possible_stock - current_stock)*Random.Range(3,7)/10);
            // Below 20% of size_of_shopstock the refill uses 60–70% of the gap (roll 6 or 7).
            // Example: max 20 gives a threshold of 4; current 3 adds discard + 17*6/10 = 10, or 11
            // with a roll of 7.
            if (current_stock < (int)(0.2f*max_possible_stock)) {//stronger restocking if below 20% of shop stock
                how_many_to_add = how_many_to_discard + ((max_possible_stock - current_stock) * Random.Range (6, 8) / 10);
            }

            // When overstocked, a further 20–79% of the smaller of the excess and how_many_to_add
            // is discarded. Because the gap (max - current) is then negative, how_many_to_add can
            // fall to 0 or below, and the add loop then adds nothing.
            if (current_stock > Mathf.Max(0, max_possible_stock) ) {
                how_many_to_discard += (20+Random.Range (0,60)) * Mathf.Min (current_stock-max_possible_stock, how_many_to_add) / 100;
            }


            // The overstock term can push the discard count past the removable items, so it is
            // capped again here.
            how_many_to_discard = Mathf.Min(how_many_to_discard, num_of_removable_items_already_at_shop);

            // Picks random indices until the discard count is used up. Every pass decrements the
            // count, so the loop ends even when it hits held items.
            while (how_many_to_discard > 0) {
                int random = Random.Range (0,shopitems.Count);
                // Hitting a held item uses up one discard and one addition without removing
                // anything, so the stock is not refilled for an item that stayed.
                if (shopitems[random].runes.Contains("shophold")) {
                    Debug.Log ("skipped a held item during shop discard");
                    how_many_to_discard--;
                    how_many_to_add = Mathf.Max (0, how_many_to_add-1);
                }
                else {
                    shopitems.RemoveAt (random);
                    how_many_to_discard--;
                }
            }



            // The sum of the weights of the list in use (item or insignia variants) sets the range
            // for the weighted pick.
            int sumofchances = 0;
            if (!shop.is_this_insignia_shop) {
                for (int i=0; i<shop.itemvariants.Count; i++) {
                    sumofchances += shop.itemvariants[i].chance;
                }
            }
            else {
                for (int i=0; i<shop.insigniavariants.Count; i++) {
                    sumofchances += shop.insigniavariants[i].chance;
                }
            }
            int randompick = 0;

            // With no variants of the relevant kind, variantcount is 0 and the loop adds nothing,
            // even if how_many_to_add is positive.
            int variantcount = shop.itemvariants.Count;
            if (shop.is_this_insignia_shop) {
                variantcount = shop.insigniavariants.Count;
            }

            while (how_many_to_add>0 & variantcount>0) {
                int runner7 = 0;
                if (!shop.is_this_insignia_shop) {
                    Lootclass currentvariant = shop.itemvariants[runner7];
                    // With a single variant, that variant is used every time and no random draw is
                    // made.
                    if (shop.itemvariants.Count < 2) {

                    }
                    else {
                        // Weighted walk: subtract each weight from the draw until a weight is not
                        // below what remains. Example: chances [5,3,2], draw 7: 5 < 7 leaves 2,
                        // then 3 < 2 is false, so variant 1. A draw of 5 stops at variant 0, since
                        // 5 < 5 is false.
                        randompick = Random.Range (0,sumofchances);
                        while (currentvariant.chance<randompick) {
                            randompick -= currentvariant.chance;
                            runner7++;
                            // If the walk runs past the last variant, a new draw is made and the
                            // walk restarts at index 0.
                            if (runner7>=shop.itemvariants.Count) {
                                Debug.Log ("problem: trying to find itemcharacteristics match for shop item, but it left the range. amount over: "+randompick+".  will try again.");
                                randompick = Random.Range (0,sumofchances);
                                runner7 = 0;
                            }
                            currentvariant = shop.itemvariants[runner7];
                        }
                    }
                    // Stock created here is always marked identified.
                    Itemclass newitem = item_creator.give_item (currentvariant, 1, 0);
                    newitem.identified = "YES";
                    shopitems.Add (newitem);
                    how_many_to_add--;
                }
                else {
                    Insignialootclass currentvariant = shop.insigniavariants[runner7];
                    if (shop.insigniavariants.Count < 2) {
                    }
                    else {
                        randompick = Random.Range (0,sumofchances);
                        while (currentvariant.chance<randompick) {
                            randompick -= currentvariant.chance;
                            runner7++;
                            if (runner7>=shop.insigniavariants.Count) {
                                Debug.Log ("problem: trying to find insignia characteristics match for shop item, but it left the range. amount over: "+randompick+".  will try again.");
                                randompick = Random.Range (0,sumofchances);
                                runner7 = 0;
                            }
                            currentvariant = shop.insigniavariants[runner7];
                        }
                    }
                    // Insignia shops create stock through insignia_creator instead of
                    // item_creator, and also mark it identified.
                    Itemclass newitem = insignia_creator.create_insignia (currentvariant, false);
                    newitem.identified = "YES";
                    shopitems.Add (newitem);
                    how_many_to_add--;
                }
            }

        }
        else {
            // Dim trader and dim taker stock is loaded from take_shopitems_data_from_dimension
            // instead of being restocked.
            take_shopitems_data_from_dimension ();
        }

        // Runs for every shop type, so the next restock measures its time gap from now.
        party.update_shopvisited_time (party.currentmap, NPCid);
    }
#endregion




    /// <summary>
    /// Opens the screen in shop mode outside a fight; shop_or_loot_mode decides which of the shop
    /// and loot buttons change_display_to_loot shows later.
    /// </summary>
    public void initiate_shopview () {
        clear_popup ();
        am_I_in_fight = false;
        shop_or_loot_mode = "shop";
        change_display_to_shop ();

    }
    /// <summary>
    /// Switches the screen to the loot view: player equipment, the loot list on page 1, and the
    /// inventory/stash list, with all loot action buttons and their keys off until an item is
    /// picked.
    /// </summary>
    public void change_display_to_loot () {

        displaymode = "loot";
        Music_mgr.play_turnpage_sound ();

        hide_everything_but_playerselectpanel ();
        PersonSelectPanel.SetActive (true);
        EquipmentPanel.SetActive(true);
        select_player (pl, false);
        show_playerequipment ();
        ItemNarrativePanel.SetActive (true);
        clear_all_possible_item_highlights ();
        clear_item_narrative ();


        SceneMgr.GetComponent<SceneManagement>().change_key_state ("inv loot view");


        ItemButtonPanel.SetActive (false);


        InvModeSelectPanel.SetActive (true);
        // Only the button matching shop_or_loot_mode is shown, together with its key. The loot
        // button is tinted cyan to mark it as the active mode.
        ShopBtn.SetActive (shop_or_loot_mode.Equals ("shop"));
        LootBtn.SetActive (shop_or_loot_mode.Equals ("loot"));
        SceneMgr.GetComponent<SceneManagement>().change_key_active ("show shop",shop_or_loot_mode.Equals ("shop"));
        SceneMgr.GetComponent<SceneManagement>().change_key_active ("show loot",shop_or_loot_mode.Equals ("loot"));
        StatsBtn.GetComponent<Image>().color = Color.white;
        AbilitiesBtn.GetComponent<Image>().color = Color.white;
        ShopBtn.GetComponent<Image>().color = Color.white;
        LootBtn.GetComponent<Image>().color = Color.cyan;


        LootChangePanel.SetActive (true);
        LootToInvBtn.SetActive (false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active ("loot to inv",false);
        LootToStashBtn.SetActive (false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active ("loot to stash",false);
        CompareLootBtn.SetActive (false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active ("compare loot",false);
        LootSeeClassBtn.SetActive (false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active ("w/class info",false);
        LootItemPossibleText.SetActive (false);

        // Paging restarts at 1 and is validated before the page text and slots are drawn from it.
        loot_firstshowing = 1;
        check_lootstart_is_valid ();

        update_loot_pagedisplay ();
        update_loot_itemdisplay ();

        LootContentPanel.SetActive (true);
        LootActionPanel.SetActive (true);


        InvStatsModePanel.SetActive (false);
        CharDetailsPanel.SetActive (false);


        InventorySelectPanel.SetActive (true);
        InventorySortPanel.SetActive (true);
        InventoryChangePanel.SetActive (true);
        check_invstashstart_is_valid ();
        update_invstash_pagedisplay ();

        InventoryBigContentPanel.SetActive (true);
        update_invstash_itemdisplay ();


    }





    public void lootBtn_clicked () {
        change_display_to_loot ();
    }

    public void shopBtn_clicked () {
        change_display_to_shop ();
    }


#region invstash and shop sorting
    /// <summary>
    /// The shop sort handlers all follow the same order: sort, store the list back, jump to page 1,
    /// validate, then redraw.
    /// </summary>
    public void sort_shop_by_classfit_Btn_clicked () {

        clear_all_possible_item_highlights ();

        shopitems = sort_by_classfit (shopitems);

        // The sorted list is a new object and the old one was emptied, so it must be written back
        // into the party dictionary.
        pass_back_shopitems ();
        shop_firstshowing = 1;
        check_shopstart_is_valid ();

        update_shop_pagedisplay ();
        update_shop_itemdisplay ();
        Music_mgr.play_turnpage_sound ();


    }
    /// <summary>
    /// Runs the steps that follow a shop sort (store back, page 1, redraw) without sorting or
    /// playing the sound.
    /// </summary>
    public void do_the_advanced_sort_shop_procedures () {
        clear_all_possible_item_highlights ();
        pass_back_shopitems ();
        shop_firstshowing = 1;
        check_shopstart_is_valid ();
        update_shop_pagedisplay ();
        update_shop_itemdisplay ();
    }
    /// <summary>
    /// Post-sort refresh for inventory or stash: resets paging for whichever list
    /// party.invorstashshown names, without playing the sound.
    /// </summary>
    public void do_the_advanced_sort_invstash_procedures () {
        clear_all_possible_item_highlights ();
        if (party.invorstashshown.Equals("inv")) {
            inv_firstshowing = 1;
        }
        else {
            stash_firstshowing = 1;
        }
        check_invstashstart_is_valid ();
        update_invstash_pagedisplay ();
        update_invstash_itemdisplay ();
    }
    public void sort_shop_by_type_Btn_clicked () {

        clear_all_possible_item_highlights ();

        shopitems = sort_by_type (shopitems);

        pass_back_shopitems ();
        shop_firstshowing = 1;
        check_shopstart_is_valid ();

        update_shop_pagedisplay ();
        update_shop_itemdisplay ();
        Music_mgr.play_turnpage_sound ();
    }
    public void sort_shop_by_price_Btn_clicked () {


        clear_all_possible_item_highlights ();

        shopitems = sort_by_price (shopitems, false);

        pass_back_shopitems ();
        shop_firstshowing = 1;
        check_shopstart_is_valid ();

        update_shop_pagedisplay ();
        update_shop_itemdisplay ();
        Music_mgr.play_turnpage_sound ();
    }

    /// <summary>
    /// Inventory and stash sort by price with unidentified items counted as most valuable, so they
    /// end up at the end of the ascending order.
    /// </summary>
    public void sort_invstash_by_value_Btn_clicked () {

        clear_all_possible_item_highlights ();

        if (party.invorstashshown.Equals("inv")) {
            party.partyinvitems = sort_by_price (party.partyinvitems, true);
            inv_firstshowing = 1;
        }
        else {
            party.partystashitems = sort_by_price (party.partystashitems, true);
            stash_firstshowing = 1;
        }
        check_invstashstart_is_valid ();

        update_invstash_pagedisplay ();
        update_invstash_itemdisplay ();
        Music_mgr.play_turnpage_sound ();

    }
    public void sort_invstash_by_type_Btn_clicked () {

        clear_all_possible_item_highlights ();

        if (party.invorstashshown.Equals("inv")) {
            party.partyinvitems = sort_by_type (party.partyinvitems);
            inv_firstshowing = 1;
        }
        else {
            party.partystashitems = sort_by_type (party.partystashitems);
            stash_firstshowing = 1;
        }
        check_invstashstart_is_valid ();

        update_invstash_pagedisplay ();
        update_invstash_itemdisplay ();
        Music_mgr.play_turnpage_sound ();

    }
    public void sort_invstash_by_classfit_Btn_clicked () {

        clear_all_possible_item_highlights ();

        if (party.invorstashshown.Equals("inv")) {
            party.partyinvitems = sort_by_classfit (party.partyinvitems);
            inv_firstshowing = 1;
        }
        else {
            party.partystashitems = sort_by_classfit (party.partystashitems);
            stash_firstshowing = 1;
        }
        check_invstashstart_is_valid ();

        update_invstash_pagedisplay ();
        update_invstash_itemdisplay ();
        Music_mgr.play_turnpage_sound ();

    }



#region the three sort possibilities
    /// <summary>
    /// Stable partition: items with no reason against equipping come first, then the rest, each
    /// group in its original order. The input list is left empty.
    /// </summary>
    List<Itemclass> sort_by_classfit (List<Itemclass> inputlist) {

        List<Itemclass> returnlist = new List<Itemclass>();

            for (int i=0; i<inputlist.Count; i++) {
                if (any_reason_this_item_is_not_equippable(inputlist[i]).Count==0) {
                    returnlist.Add (inputlist[i]);
                    inputlist.RemoveAt(i);
                    i--;
                }
            }
            // The i-- and i++ cancel out, so i stays 0 and the loop moves the front item each time
            // until the list is empty.
            for (int i=0; i<inputlist.Count; i--, i++) {
                returnlist.Add (inputlist[i]);
                inputlist.RemoveAt(i);
            }
        return returnlist;
    }
    /// <summary>
    /// Groups items by item_ID from 0 up to the number of item types, keeping the original order
    /// within each ID. The i2-- after RemoveAt re-checks the item that moved into that index.
    /// </summary>
    List<Itemclass> sort_by_type (List<Itemclass> inputlist) {

        List<Itemclass> returnlist = new List<Itemclass>();

            for (int i=0; i<item_ref.itemtypes.Count; i++) {
                for (int i2=0; i2<inputlist.Count; i2++) {
                    if (inputlist[i2].item_ID == i) {
                        returnlist.Add (inputlist[i2]);
                        inputlist.RemoveAt(i2);
                        i2--;
                    }
                }
            }
            // Any item with an item_ID outside 0..itemtypes.Count-1 is still in inputlist at this
            // point; it is not added to the result and triggers this log.
            if (inputlist.Count > 0) {
                Debug.LogError ("inputlist sorted by type but stuff left at the end, for example itemid "+inputlist[0].item_ID+" with itemclass "+inputlist[0].item_class);
            }
        return returnlist;
    }
    /// <summary>
    /// Insertion sort by ascending price that moves each item out of inputlist into place; i--
    /// keeps i at 0. Equal prices keep their input order because an item is inserted only before a
    /// strictly higher price. Example: prices 5, 2, 5 give [2, 5, 5].
    /// </summary>
    List<Itemclass> sort_by_price (List<Itemclass> inputlist, bool make_unidentified_most_valuable) {

        List<Itemclass> returnlist = new List<Itemclass>();
        List<int> prices = new List<int>();

            for (int i=0; i<inputlist.Count; i++) {

                int checkprice = inputlist[i].price;
                if (make_unidentified_most_valuable) {
                    // With the flag set, a null identified value counts as price 1, and "NO"
                    // counts as 999999999, which places it last.
                    if (inputlist[i].identified == null) {
                        checkprice = 1;
                    }
                    else if (inputlist[i].identified.Equals ("NO")) {
                        checkprice = 999999999;
                    }
                }

                int indextoputin = index_to_put_in_by_price (prices, checkprice);

                if (indextoputin == -1) {
                    prices.Add (checkprice);
                    returnlist.Add (inputlist[i]);
                    inputlist.RemoveAt (i);
                    i--;
                }
                else {
                    prices.Insert (indextoputin, checkprice);
                    returnlist.Insert (indextoputin, inputlist[i]);
                    inputlist.RemoveAt (i);
                    i--;

                }
            }
            if (inputlist.Count > 0) {
                Debug.LogError ("inputlist sorted by price but stuff left at the end, for example itemid "+inputlist[0].item_ID+" with itemclass "+inputlist[0].item_class);
            }
        return returnlist;
    }

    /// <summary>
    /// Returns the index of the first stored price strictly above newprice, or -1 when there is
    /// none (including an empty list), meaning the item is appended.
    /// </summary>
    int index_to_put_in_by_price (List<int> listsofar, int newprice) {

        int indextoreturn = 0;
        bool is_index_found = false;

        while (listsofar.Count>indextoreturn & !is_index_found) {
            if (listsofar[indextoreturn] > newprice) {
                is_index_found = true;
            }
            else {
                indextoreturn++;
            }
        }
        // The loop leaves indextoreturn equal to Count when no larger price was found; that case
        // becomes -1.
        if (listsofar.Count <= indextoreturn) {
            indextoreturn = -1;
        }
        return indextoreturn;
    }
#endregion

#endregion


#region stat raise click
    /// <summary>
    /// Example: stat 14 costs (14-5)/3 = 3 points and stat 20 costs 5; integer division keeps stats
    /// below 11 at the minimum of 2 (stat 10 gives 1, raised to 2).
    /// </summary>
    int TP_needed_to_raise_stat (int statnow) {

        return Mathf.Max(2,(statnow-5)/3);

    }
    /// <summary>
    /// Spends level-up points to raise base STR by one, then recalculates the player's stats.
    /// </summary>
    public void raiseSTR_click () {

        // The button is hidden before the check; update_playerdisplay at the end decides whether
        // it shows again.
        RaiseSTRBtn.SetActive (false);


        int startingstat = players[pl].plbaseSTR;
        int TP_needed = TP_needed_to_raise_stat (startingstat);
        int TP_left = players[pl].plleveluppoints;

        // Not enough points only logs an error, but the stat recalculation and redraw below still
        // run.
        if (TP_needed > TP_left) {
            Debug.LogError ("dangerous click on RaiseSTR Btn despite the TP needed not available ("+TP_left+" vs. "+TP_needed);
        }
        else {

            Music_mgr.play_levelup_sound ();

            TP_left -= TP_needed;
            startingstat++;

            players[pl].plleveluppoints = TP_left;
            players[pl].plbaseSTR = startingstat;
        }

        // The second argument to calculate_playerstats is true when quest 60 has the status
        // "fulfilled" or "rewarded".
        bool dunham_removed_now = party.what_is_queststatus (60).Equals ("fulfilled") | party.what_is_queststatus (60).Equals ("rewarded");

        game_data.calculate_playerstats (pl, dunham_removed_now);
        update_playerdisplay (false);

    }
    /// <summary>
    /// Same flow as raiseSTR_click, applied to base DEX.
    /// </summary>
    public void raiseDEX_click () {

        RaiseDEXBtn.SetActive (false);


        int startingstat = players[pl].plbaseDEX;
        int TP_needed = TP_needed_to_raise_stat (startingstat);
        int TP_left = players[pl].plleveluppoints;

        if (TP_needed > TP_left) {
            Debug.LogError ("dangerous click on RaiseDEX Btn despite the TP needed not available ("+TP_left+" vs. "+TP_needed);
        }
        else {

            Music_mgr.play_levelup_sound ();


            TP_left -= TP_needed;
            startingstat++;

            players[pl].plleveluppoints = TP_left;
            players[pl].plbaseDEX = startingstat;
        }

        bool dunham_removed_now = party.what_is_queststatus (60).Equals ("fulfilled") | party.what_is_queststatus (60).Equals ("rewarded");

        game_data.calculate_playerstats (pl, dunham_removed_now);
        update_playerdisplay (false);
    }
#endregion






#region invstash items
    /// <summary>
    /// Hides each inventory/stash item button and turns off its SceneManagement key. The swap and
    /// use-as-swap buttons share the "swap weapons" key, and "use as swap" is cleared as well.
    /// </summary>
    public void clear_invstash_buttons () {

            IdentifyBtn.SetActive (false);
            SceneMgr.GetComponent<SceneManagement>().change_key_active ("identify",false);
            EquipBtn.SetActive (false);
            SceneMgr.GetComponent<SceneManagement>().change_key_active ("equip item",false);
            RemoveBtn.SetActive (false);
            SceneMgr.GetComponent<SceneManagement>().change_key_active ("remove item",false);
            ItemPossibleText.SetActive (false);
            SwapBtn.SetActive (false);
            EquipAsSecondBtn.SetActive (false);
            SceneMgr.GetComponent<SceneManagement>().change_key_active ("swap weapons",false);
            SceneMgr.GetComponent<SceneManagement>().change_key_active ("use as swap",false);
            ToStashBtn.SetActive (false);
            ToInvBtn.SetActive (false);
            SceneMgr.GetComponent<SceneManagement>().change_key_active ("move item",false);
            SeeClassBtn.SetActive (false);
            SceneMgr.GetComponent<SceneManagement>().change_key_active ("w/class info",false);
            CompareBtn.SetActive (false);
            SceneMgr.GetComponent<SceneManagement>().change_key_active ("compare item",false);


    }



    /// <summary>
    /// Handles a click on equipment slot slot of the selected player. In enhancer mode the item
    /// goes to crafting; otherwise the remove, swap, identify and carve options are shown as they
    /// apply. An empty slot only reacts in enhancer mode.
    /// </summary>
    public void equipmentslot_clicked (int slot) {

        clear_all_possible_item_highlights ();

        activeitemID = slot;

        if (players[pl].playerequipmenttracker[slot].Equals("filled")) {

            // When allow_for_constant_item_renaming is set, the item's full text is rebuilt before
            // display; insignia also get their own text from their boosts and overwritten name.
            if (allow_for_constant_item_renaming) {
                if (players[pl].playerequipment[slot].item_class.Equals("insignia")) {
                    players[pl].playerequipment[slot].remake_my_fulltext (item_ref.itemtypes[players[pl].playerequipment[slot].item_ID].itemname, insignia_creator.give_fulltext_for_insignia (players[pl].playerequipment[slot].item_ID, players[pl].playerequipment[slot].overwritten_name, players[pl].playerequipment[slot].boosts));
                }
                else {
                    players[pl].playerequipment[slot].remake_my_fulltext (item_ref.itemtypes[players[pl].playerequipment[slot].item_ID].itemname, string.Empty);
                }
            }

            if (displaymode.Equals("enhancer")) {
                if (players[pl].playerequipment[slot].identified.Equals("YES")) {
                    set_itemnarrative (players[pl].playerequipment[slot].fulltext, players[pl].playerequipment[slot].res_dontuse2);
                }
                else {
                    set_itemnarrative_big (players[pl].playerequipment[slot].unid_fulltext+"\n", players[pl].playerequipment[slot].res_dontuse2);
                }
                equipment_id_click_to_be_considered_for_crafting (slot);
            }
            else {
                RemoveBtn.SetActive (true);
                SceneMgr.GetComponent<SceneManagement>().change_key_active ("remove item",true);
                ItemButtonPanel.SetActive (true);

                // Weapon swapping is offered only from slots 3 and 5, and only when
                // can_I_execute_weapon_swap returns "yes".
                if (slot == 3 | slot == 5) {
                    SwapBtn.SetActive (players[pl].can_I_execute_weapon_swap().Equals("yes"));
                    SceneMgr.GetComponent<SceneManagement>().change_key_active ("swap weapons",players[pl].can_I_execute_weapon_swap().Equals("yes"));
                }

                Itemclass toinvestigate = players[pl].playerequipment[slot];


                // The frame's current color is stored with the highlight so
                // clear_all_possible_item_highlights can restore it.
                highlights_active.Add (new InventoryScreenHandler.highlight_trackerclass ("equip", slot, equipmentslot_frames[slot].GetComponent<Image>().color));
                equipmentslot_frames[slot].GetComponent<Image>().color = Color.cyan;


                if (toinvestigate.identified.Equals ("YES")) {
                    // Speed penalty for missing STR, with d = str_req - real STR: -3d, then minus
                    // each of d-1 to d-4 that is above 0. Example: d=1 gives -3, d=2 gives -7, d=3
                    // gives -12, d=5 gives -25. The value already carries its minus sign in the
                    // text, e.g. "SPEED-7".
                    if (players[pl].plrealSTR<toinvestigate.str_req) {
                        int delimit = -(3*(toinvestigate.str_req - players[pl].plrealSTR)) - Mathf.Max (0, toinvestigate.str_req-players[pl].plrealSTR-1) - Mathf.Max (0, toinvestigate.str_req-players[pl].plrealSTR-2) - Mathf.Max (0, toinvestigate.str_req-players[pl].plrealSTR-3) - Mathf.Max (0, toinvestigate.str_req-players[pl].plrealSTR-4);

                        if (delimit > -1) {
                            Debug.LogWarning ("thought you get a penalty, but no?  str is "+players[pl].plrealSTR+" and you need "+toinvestigate.str_req);
                        }

                        set_itemnarrative ("ENCUMBRANCE: SPEED"+delimit+"\n"+toinvestigate.fulltext, players[pl].playerequipment[slot].res_dontuse2);
                    }
                    else {
                        set_itemnarrative (toinvestigate.fulltext, players[pl].playerequipment[slot].res_dontuse2);
                    }



                    // Carve-only shops can carve runes into uncarved trinkets or name other items.
                    // does_carve_btn_relate_to_equipment tells the carve button to act on this
                    // equipment slot.
                    if (displaymode.Equals ("shop") && shop.only_carve) {

                        int namingprice = tell_naming_price (toinvestigate);
                        CarveBtn.SetActive (true);
                        SceneMgr.GetComponent<SceneManagement>().change_key_active ("carve",true);
                        does_carve_btn_relate_to_equipment = true;
                        if (item_is_uncarved_trinket (toinvestigate.item_ID)) {
                            CarveText.GetComponent<Text>().text = "Carve runes\ninto this trinket?\n(price varies)";
                        }
                        else {
                            if  (toinvestigate.overwritten_name.Equals (string.Empty)) {
                                CarveText.GetComponent<Text>().text = "Carve a name\ninto this item?\n("+namingprice+" gold)";
                            }
                            else {
                                CarveText.GetComponent<Text>().text = "Alter the name\nof this item?\n("+namingprice+" gold)";
                            }
                        }

                        ShopItemImage.GetComponent<Image>().sprite = pic_ref.give_item_pic (toinvestigate.item_ID);

                    }

                }
                else {
                    set_itemnarrative_big (toinvestigate.unid_fulltext+"\n", players[pl].playerequipment[slot].res_dontuse2);

                    if (displaymode.Equals ("shop")) {



                        // A fee of -1 means this shop cannot identify the item; the identify
                        // button is then hidden and a refusal is shown.
                        int identifyprice = relevant_price_to_id_at_shop_with_item (toinvestigate);
                        ShopItemImage.GetComponent<Image>().sprite = pic_ref.give_item_pic (toinvestigate.item_ID);


                        if (identifyprice == -1) {
                            IdentifyBtn.SetActive (false);
                            SceneMgr.GetComponent<SceneManagement>().change_key_active ("identify",false);
                            ShopIdentifyCannotText.GetComponent<Text>().text = "Not my expertise, cannot identify.";
                            ShopIdentifyPriceText.GetComponent<Text>().text = string.Empty;

                        }
                        else {
                            IdentifyBtn.SetActive (true);
                            SceneMgr.GetComponent<SceneManagement>().change_key_active ("identify",true);
                            does_id_btn_relate_to_equipment = true;
                            ShopIdentifyCannotText.GetComponent<Text>().text = string.Empty;
                            ShopIdentifyPriceText.GetComponent<Text>().text = "ID fee: "+identifyprice;
                        }
                    }

                    if (displaymode.Equals ("shop") && shop.only_carve) {
                        CarveBtn.SetActive (false);
                        SceneMgr.GetComponent<SceneManagement>().change_key_active ("carve",false);
                        CarveText.GetComponent<Text>().text = "Cannot carve into\nor name item.\n(unidentified)";
                    }
                }
            }

            Music_mgr.play_UIbeep_sound ();
        }
        else {
            // In enhancer mode an empty slot still reaches crafting, with a cleared narrative.
            if (displaymode.Equals ("enhancer")) {
                set_itemnarrative (string.Empty, 0);
                equipment_id_click_to_be_considered_for_crafting (slot);
            }

        }

    }



    /// <summary>
    /// Equipment cannot be removed during a fight; a message is shown instead.
    /// </summary>
    public void remove_clicked () {

        if (am_I_in_fight) {
            set_itemnarrative_big ("\nYOU CANNOT CHANGE YOUR EQUIPMENT DURING A FIGHT.\n", 0);
        }
        else {
            execute_remove_clicked (true, true, false);
        }
    }
#endregion


#region from external
    /// <summary>
    /// Deletes the item in a player's equipment slot from outside the inventory screen and
    /// recalculates that player's stats. If the slot is not filled, the call only logs an error,
    /// and then recalculates only when do_playerrecalc_after is set.
    /// </summary>
    public void execute_equipped_item_destruction_from_external (int set_pl, int give_equipmentslotID, bool do_playerrecalc_after) {
        if (players[set_pl].playerequipmenttracker[give_equipmentslotID].Equals ("filled")) {

            // Emptying slot 3 sets plweaponhands to 1 and clears platwillaction_weaponid (-1).
            if (give_equipmentslotID == 3) {
                players[set_pl].plweaponhands = 1;
            }
            players[set_pl].playerequipment[give_equipmentslotID] = new Itemclass ();
            players[set_pl].playerequipmenttracker[give_equipmentslotID] = "free";

            // Losing slot 6 runs check_insignia_removal_impact for the player.
            if (give_equipmentslotID == 6) {
                check_insignia_removal_impact (set_pl);
            }
            else if (give_equipmentslotID == 3) {
                players[set_pl].platwillaction_weaponid = -1;
            }


            // Stats are recalculated before reset_atwillaction_to_best runs.
            bool dunham_removed_now = party.what_is_queststatus (60).Equals ("fulfilled") | party.what_is_queststatus (60).Equals ("rewarded");
            game_data.calculate_playerstats (set_pl, dunham_removed_now);
            waction_ref.reset_atwillaction_to_best (set_pl);

        }
        else {
            Debug.LogError ("invalid destruction request for pl "+set_pl+" and slot "+give_equipmentslotID);
        }

        // When the deletion succeeds and this flag is set, stats are calculated a second time.
        if (do_playerrecalc_after) {
            bool dunham_removed_now = party.what_is_queststatus (60).Equals ("fulfilled") | party.what_is_queststatus (60).Equals ("rewarded");
            game_data.calculate_playerstats (set_pl, dunham_removed_now);

        }
    }
#endregion
}
