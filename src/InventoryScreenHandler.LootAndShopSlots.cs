/*
 * Handles the shop and loot side of the inventory screen: picking a slot, paging, buying, holding
 * a shop item, moving loot to inventory or stash, and starting the carve or naming flow. A slot
 * click turns a 1-based UI slot and the current page start into a list index, stores it as the
 * active index, tints the frame cyan and records the frame's earlier colour in highlights_active.
 * clear_all_possible_item_highlights puts those colours back and resets the active indices, and
 * most actions call it before anything else. Actions that shrink a list re-check the page start
 * before they redraw the page and item displays. The naming and holding panels are opened and
 * closed between set_safety_key_state and slow_change_key_state on the SceneManagement component.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class InventoryScreenHandler : ManagersThatResizeStuff {

/// <summary>
/// Takes the selected item from equipment when does_carve_btn_relate_to_equipment is set, otherwise
/// from the inventory or stash list that is shown. A trinket, carved or not, goes to the carving
/// view; any other item opens the naming panel, but only when party gold covers tell_naming_price.
/// No gold is taken here.
/// </summary>
public void CarveBtn_clicked() {
 Itemclass one_item = new Itemclass();
 bool proceed = false;
 if (does_carve_btn_relate_to_equipment) {
  // The equipment slot counts only when its tracker entry is exactly "filled"; anything else
  // leaves proceed false.
  if (players[pl].playerequipmenttracker[activeitemID].Equals("filled")) {
   one_item = players[pl].playerequipment[activeitemID];
   proceed = true;
  }
 } else if (activeitemID > -1 && ((activeitemID < party.partyinvitems.Count && party.invorstashshown.Equals("inv")) ||
            (activeitemID < party.partystashitems.Count && party.invorstashshown.Equals("stash")))) {
  if (party.invorstashshown.Equals("inv")) {
   one_item = party.partyinvitems[activeitemID];
   proceed = true;
  } else {
   one_item = party.partystashitems[activeitemID];
   proceed = true;
  }
 } else { 
  UnityEngine.Debug.LogError("cannot accept carve click because carve_equ says FALSE but activeitemid is " + activeitemID + 
   " which is outside invstash array");
 }
 
 if (proceed) {
  if (item_is_carved_or_uncarved_trinket(one_item.item_ID)) {
   UnityEngine.Debug.Log("got a trinket of ANY sort"); 
   switch_to_carving();
  } else {
   // The cost label is written before the gold check, so it shows the price even when the party
   // cannot pay.
   int how_much = tell_naming_price(one_item);
                NamingCostLabel.GetComponent<Text>().text = "GOLD COST:  " + how_much;
   if (party.partygold < how_much) {
    Music_mgr.play_fail_sound();
    clear_all_possible_item_highlights();
    set_itemnarrative_big("\n" + shop.message_out_of_money + "\n", 0);
   } else {
    // The safety key state is set before the naming panel opens, and the "carve naming interface"
    // key state is set only after the switch to naming.
    SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
                item_proposed_name = "my new item name";
    NameItBtn.SetActive(false);
                // The input field starts with the placeholder name while NameItBtn is hidden.
                ItemProposedNameEntryField.GetComponent<InputField>().text = "" + item_proposed_name;
    ItemNamingAndCarvingPanel.SetActive(true);
    switch_to_naming();
    SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("carve naming interface");
   }
  }
 } else {
  UnityEngine.Debug.LogWarning("allowed carve btn to be clicked but no item selected!");
 }
}
 
 
/// <summary>
/// Confirms a hold from the holding panel. The fee is paid first. Then the first "shophold" rune is
/// removed from each shop item and the selected item is tagged, so the hold moves to this item
/// instead of piling up.
/// </summary>
public void execute_holditem() { 
 if (shop_activeitemID > -1 && shop_activeitemID < shopitems.Count) {
  int how_much = what_is_holding_fee();
  Itemclass one_item = shopitems[shop_activeitemID];
  if (how_much > party.partygold) {
   Music_mgr.play_fail_sound();
   // The panel is closed on failure too, so the player goes back to the shop view after the
   // out-of-money message.
   cancel_itemholding();
   set_itemnarrative_big("\n" + shop.message_out_of_money + "\n", 0);
  } else {
   party.partygold = party.partygold - how_much;
   Music_mgr.play_gold_sound();
   foreach (Itemclass each in shopitems) {
    if (each.runes.Contains("shophold")) {
     int which = each.runes.IndexOf("shophold");
     each.runes.RemoveAt(which);
    }
   }
   // The loop above has already removed this item's tag, since it is in shopitems. The else branch
   // is reached only if the item carried two tags.
   if (!one_item.runes.Contains("shophold")) {
    one_item.runes.Add("shophold");
   } else {
    UnityEngine.Debug.LogError("almost added a SECOND shophold to item.runes data");
   }
   Particles_gold_fromparty_to_shop.GetComponent<ParticleSystem>().Play();
   // The panel is closed before highlights are cleared. Clearing resets shop_activeitemID to -1,
   // so nothing after this may use it.
   cancel_itemholding();
   clear_all_possible_item_highlights();
  }
 } else {
  UnityEngine.Debug.LogError("invalid HOLD btn click: activeitemID is " + shop_activeitemID + " and items.count is " + shopitems.Count);
 }
}  
 

/// <summary>
/// Opens the holding confirmation panel without charging anything; execute_holditem does the
/// charge. The panel names the item that holds a tag now, so the player can see which hold would be
/// given up.
/// </summary>
public void HoldItemBtn_clicked() {
 if (shop_activeitemID > -1 && shop_activeitemID < shopitems.Count) {
  int how_much = what_is_holding_fee();
  Itemclass one_item = shopitems[shop_activeitemID];
  if (how_much > party.partygold) {
   Music_mgr.play_fail_sound();
   clear_all_possible_item_highlights();
   set_itemnarrative_big("\n" + shop.message_out_of_money + "\n", 0);
  } else {
   SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
                ShopItemHoldingShopOwnerImage.GetComponent<Image>().sprite = ShopOwnerImage.GetComponent<Image>().sprite;
                ShopItemHoldingGoldText.GetComponent<Text>().text = "PARTY GOLD: " + party.partygold;
   string item_is_whom = string.Empty;
   // If several items carry the tag, the last one in the list wins. The overwritten name is used
   // unless it is empty.
   foreach (Itemclass each in shopitems) {
    if (each.runes.Contains("shophold")) {
     if (each.overwritten_name.Equals(string.Empty)) {
      item_is_whom = string.Empty + each.fullname;
     } else {
      item_is_whom = string.Empty + each.overwritten_name;
     }
    }
   }
                // The fee is 10% of the selected item's buy price, worked out again here for the
                // text.
                ShopItemHoldingCostText.GetComponent<Text>().text = "It will cost you " + what_is_holding_fee() + " gold right now.  I will hold it for a year max.";
   // An empty name means no item is held yet.
   if (item_is_whom.Equals(string.Empty)) {
                    ShopItemHoldingForfeitText.GetComponent<Text>().text = "I only hold one item at a time. Choose another? No fee back.";
     ShopItemHoldingForfeitItemText.GetComponent<Text>().text = string.Empty;
   } else {
    ShopItemHoldingForfeitText.GetComponent<Text>().text = "This removes the holding status and forfeits the fee paid for this item:";
     ShopItemHoldingForfeitItemText.GetComponent<Text>().text = string.Empty + item_is_whom.ToUpper();
   }
   ShopItemHoldingPanel.SetActive(true);
   SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("item holding interface");
  }
 } else {
  UnityEngine.Debug.LogError("invalid HOLD btn click: activeitemID is " + shop_activeitemID + " and items.count is " + shopitems.Count);
 }
}


public void cancel_itemholding() {
 SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
 ShopItemHoldingPanel.SetActive(false);
 SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("inv shop view");
}


/// <summary>
/// Buys the selected shop item. It checks the price against party gold, takes the gold, counts the
/// purchase, moves the item to inventory or stash and removes it from the shop list.
/// </summary>
public void BuyBtn_clicked() {
 if (shop_activeitemID > -1 && shop_activeitemID < shopitems.Count) {
  int how_much = relevant_price_to_buy_from_shop();
  Itemclass one_item = shopitems[shop_activeitemID];
  if (how_much > party.partygold) {
   Music_mgr.play_fail_sound();
   clear_all_possible_item_highlights();
   set_itemnarrative_big("\n" + shop.message_out_of_money + "\n", 0); 
  } else {
   // A price below 1 is charged as 1 gold, so a free item still costs one.
   if (how_much < 1 || party.partygold - how_much < 0) {
    how_much = 1;
   }
    party.partygold = party.partygold - how_much;
    party.purchasecount = party.purchasecount + 1;
    Particles_gold_fromparty_to_shop.GetComponent<ParticleSystem>().Play();
    Music_mgr.play_gold_sound();
    // The destination comes from the save settings: "INVENTORY", or "WHAT IS OPEN" while inventory
    // is shown, sends the item to inventory. Any other value sends it to the stash.
    if (DM.GetComponent<SaveLoadScript>().whereto_itemsbought.Equals("INVENTORY")||
       (DM.GetComponent<SaveLoadScript>().whereto_itemsbought.Equals("WHAT IS OPEN") && party.invorstashshown.Equals("inv"))) {
    add_item_to_inv(one_item);
   } else {
    add_item_to_stash(one_item);
   }
   // In dim_trader mode the dimension copy is removed with the same index and the shop list is
   // then reloaded from the dimension. This must happen before clear_all_possible_item_highlights
   // resets shop_activeitemID.
   shopitems.RemoveAt(shop_activeitemID);
   if (shop_or_loot_mode.Equals("dim_trader")) {
    DM.GetComponent<SaveLoadScript>().remove_item_from_dimension_and_flag_for_next_dimsave_data(shop_activeitemID);
    take_shopitems_data_from_dimension();
   }
   clear_all_possible_item_highlights();
   // The list has just shrunk, so the page start is checked before redraw. Example: buying the
   // only item on the last page leaves that page empty.
   check_shopstart_is_valid();
   update_shop_pagedisplay();
   update_shop_itemdisplay();
   update_invstash_pagedisplay();
   update_invstash_itemdisplay();
   set_itemnarrative_big("\n" + shop.message_thankyou_for_purchase + "\n", 0); 
  }
 } else {
  UnityEngine.Debug.LogError("invalid BUY btn click: activeitemID is " + shop_activeitemID + " and items.count is " + shopitems.Count);
 }
}


/// <summary>
/// Takes all loot and then leaves the inventory screen. The safety key state is set first.
/// </summary>
public void Forgot_TakeAllLoot_then_leave_Btn_click() {
 SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
 LootTakeAllBtn_clicked();
 SceneMgr.GetComponent<SceneManagement>().return_from_inventory();
}


/// <summary>
/// Moves every loot item to inventory or stash, following the whereto_loottakeall setting in the
/// same way buying does.
/// </summary>
public void LootTakeAllBtn_clicked() {
 int orgcount = lootitems.Count; 
 if (orgcount > 0) {
  // The loop runs backwards so that RemoveAt(w) never shifts an index not yet visited. With 3
  // items, w goes 2, 1, 0. This also means items arrive at their destination in reverse loot
  // order.
  for (int w=orgcount-1; w>-1; w--) { 
   Itemclass one_item = lootitems[w];
      if (DM.GetComponent<SaveLoadScript>().whereto_loottakeall.Equals("INVENTORY") ||
         (DM.GetComponent<SaveLoadScript>().whereto_loottakeall.Equals("WHAT IS OPEN") && party.invorstashshown.Equals("inv"))) {
    add_item_to_inv(one_item);
   } else {
    add_item_to_stash(one_item);
   }
   lootitems.RemoveAt(w);
   // The loot page and slots are redrawn after each item; inventory and stash are redrawn once
   // after the loop.
   check_lootstart_is_valid();
   update_loot_pagedisplay();
   update_loot_itemdisplay();
  }
  Music_mgr.play_inv_sound_for_itemslot(2);
   update_invstash_pagedisplay();
   update_invstash_itemdisplay();
 }
 // The highlight records are dropped without restoring their frame colours. This runs even when
 // there was no loot.
 highlights_active = new List<highlight_trackerclass>();
}


/// <summary>
/// Moves the selected loot item to inventory. Clearing highlights first is safe because it resets
/// activeitemID and shop_activeitemID but leaves loot_activeitemID untouched.
/// </summary>
public void LootToInvBtn_clicked() {
 if (loot_activeitemID > -1 && loot_activeitemID < lootitems.Count) {
  clear_all_possible_item_highlights();
  Itemclass one_item = lootitems[loot_activeitemID]; 
  add_item_to_inv(one_item);
  lootitems.RemoveAt(loot_activeitemID);
  check_lootstart_is_valid();
  update_loot_pagedisplay();
  update_loot_itemdisplay();
  update_invstash_pagedisplay();
  update_invstash_itemdisplay();
  // The sound depends on the item's slot, looked up from its item_class. An item_class missing
  // from itemslot_for_itemclass would throw here, after the item has already moved.
  int itemslotID = itemslot_for_itemclass[one_item.item_class]; 
  Music_mgr.play_inv_sound_for_itemslot(itemslotID);
 } else {
  UnityEngine.Debug.LogError("invalid LOOT TO INV btn click: activeitemID is " + loot_activeitemID + " and items.count is " + lootitems.Count);
 }
}


/// <summary>
/// Same as LootToInvBtn_clicked, but the item goes to the stash.
/// </summary>
public void LootToStashBtn_clicked() {
 if (loot_activeitemID > -1 && loot_activeitemID < lootitems.Count) {
  clear_all_possible_item_highlights();
  Itemclass one_item = lootitems[loot_activeitemID]; 
  add_item_to_stash(one_item);
  lootitems.RemoveAt(loot_activeitemID);
  check_lootstart_is_valid();
  update_loot_pagedisplay();
  update_loot_itemdisplay();
  update_invstash_pagedisplay();
  update_invstash_itemdisplay();
  int itemslotID = itemslot_for_itemclass[one_item.item_class]; 
  Music_mgr.play_inv_sound_for_itemslot(itemslotID);
 } else {
  UnityEngine.Debug.LogError("invalid LOOT TO STASH btn click: activeitemID is " + loot_activeitemID + " and items.count is " + lootitems.Count);
 }
}


/// <summary>
/// Selects a dim trader slot. slot is 1-based and shop_firstshowing is 1-based, so slot 3 with
/// first 9 gives list index 10 and frame index 2. Only the upper bound is checked; an empty slot
/// leaves shop_activeitemID at -1.
/// </summary>
public void dim_trader_slot_clicked(int slot) {
 clear_all_possible_item_highlights();
 int wherearray = slot - 2 + shop_firstshowing; 
 int whereslot = slot - 1; 
 if (shopitems.Count > wherearray) {
  shop_activeitemID = wherearray;
    Itemclass one_item = shopitems[wherearray];
  DimTraderItemImage.GetComponent<Image>().sprite = pic_ref.give_item_pic(one_item.item_ID);
  highlights_active.Add(new highlight_trackerclass("shop", whereslot, shopslot_frames[whereslot].GetComponent<Image>().color));
    shopslot_frames[whereslot].GetComponent<Image>().color = Color.cyan; 
     BuyDimTraderBtn.SetActive(true);
     DimTraderPriceText.GetComponent<Text>().text = "offer: " + relevant_price_to_buy_from_shop();
     // When constant renaming is on, the description text is rebuilt from the item type's name.
     // Insignias get extra text built from their overwritten name and boosts.
     if (allow_for_constant_item_renaming) {
      if (one_item.item_class.Equals("insignia")) {
       one_item.remake_my_fulltext(item_ref.itemtypes[one_item.item_ID].itemname, insignia_creator.give_fulltext_for_insignia(one_item.item_ID,
                                   one_item.overwritten_name, one_item.boosts));
      } else {
       one_item.remake_my_fulltext(item_ref.itemtypes[one_item.item_ID].itemname, "");
      }
     }
     // Only the exact string "YES" counts as identified; any other value shows the unidentified
     // text in the large narrative.
     if (one_item.identified.Equals("YES")) {
      set_itemnarrative(one_item.fulltext, 0);
     } else { 
      set_itemnarrative_big(one_item.unid_fulltext + "\n", 0);
     }
     Music_mgr.play_UIbeep_sound();
 } else {
     shop_activeitemID = -1; 
 }
}

/// <summary>
/// Selects a dim taker slot with the same index mapping as the trader. It sets the shop price text
/// and shows the compare button when the item fits an occupied slot.
/// </summary>
public void dim_taker_slot_clicked(int slot) {
 clear_all_possible_item_highlights();
 int wherearray = slot - 2 + shop_firstshowing; 
 int whereslot = slot - 1; 
 if (shopitems.Count > wherearray) {
  shop_activeitemID = wherearray;
    Itemclass one_item = shopitems[wherearray];
  DimTakerItemImage.GetComponent<Image>().sprite = pic_ref.give_item_pic(one_item.item_ID);
  highlights_active.Add(new highlight_trackerclass("shop", whereslot, shopslot_frames[whereslot].GetComponent<Image>().color));
    shopslot_frames[whereslot].GetComponent<Image>().color = Color.cyan; 
     ShopPriceText.GetComponent<Text>().text = "\nprice: " + relevant_price_to_buy_from_shop() + "\n";
     if (allow_for_constant_item_renaming) {
      if (one_item.item_class.Equals("insignia")) {
       one_item.remake_my_fulltext(item_ref.itemtypes[one_item.item_ID].itemname, insignia_creator.give_fulltext_for_insignia(one_item.item_ID,
                                   one_item.overwritten_name, one_item.boosts));
      } else {
       one_item.remake_my_fulltext(item_ref.itemtypes[one_item.item_ID].itemname, "");
      }
     }
     if (one_item.identified.Equals("YES")) {
      set_itemnarrative(one_item.fulltext, 0);
     } else { 
      set_itemnarrative_big(one_item.unid_fulltext + "\n", 0);
     }
           BuyDimTraderBtn.SetActive(true);
     if (is_this_slot_occupied(one_item) > -1) {
      CompareShopBtn.SetActive(true);
      SceneMgr.GetComponent<SceneManagement>().change_key_active("compare shop", true);
     } else {
      CompareShopBtn.SetActive(false);
      SceneMgr.GetComponent<SceneManagement>().change_key_active("compare shop", false);
     }
     Music_mgr.play_UIbeep_sound();
 } else {
     shop_activeitemID = -1; 
 }
}


/// <summary>
/// Integer division truncates: a price of 95 gives a fee of 9, and any price under 10 gives a fee
/// of 0.
/// </summary>
private int what_is_holding_fee() {
 return relevant_price_to_buy_from_shop() / 10; //holding cost is 10% of full price
}


/// <summary>
/// Sends the click on by shop_or_loot_mode. "dim_trader" and "dim_taker" have their own handlers,
/// and every other mode is treated as a normal shop.
/// </summary>
public void shopslot_clicked(int slot) {
    if (shop_or_loot_mode.Equals("dim_trader")) {
     dim_trader_slot_clicked(slot);
    } else if (shop_or_loot_mode.Equals("dim_taker")) {
     dim_taker_slot_clicked(slot);
    } else {
 clear_all_possible_item_highlights();
 int wherearray = slot - 2 + shop_firstshowing; 
 int whereslot = slot - 1; 
 if (shopitems.Count > wherearray) {
  shop_activeitemID = wherearray;
    Itemclass one_item = shopitems[wherearray];
  ShopItemImage.GetComponent<Image>().sprite = pic_ref.give_item_pic(one_item.item_ID);
  highlights_active.Add(new highlight_trackerclass("shop", whereslot, shopslot_frames[whereslot].GetComponent<Image>().color));
    shopslot_frames[whereslot].GetComponent<Image>().color = Color.cyan; 
    // A held item shows "(ITEM HELD)" and its hold button and key are turned off. Otherwise the
    // button shows the current fee.
    if (one_item.runes.Contains("shophold")) {
     ShopPriceText.GetComponent<Text>().text = "\nprice: " + relevant_price_to_buy_from_shop() + "\n(ITEM HELD)\n";
     HoldItemBtn.SetActive(false);
     SceneMgr.GetComponent<SceneManagement>().change_key_active("hold", false);  
    } else {
     ShopPriceText.GetComponent<Text>().text = "\nprice: " + relevant_price_to_buy_from_shop() + "\n";
     HoldItemBtn.SetActive(true);
     SceneMgr.GetComponent<SceneManagement>().change_key_active("hold", true);        
     HoldItemBtnText.GetComponent<Text>().text = "HOLD ITEM\nFEE: " + what_is_holding_fee(); 
    }
    if (allow_for_constant_item_renaming) {
     if (one_item.item_class.Equals("insignia")) {
      one_item.remake_my_fulltext(item_ref.itemtypes[one_item.item_ID].itemname, insignia_creator.give_fulltext_for_insignia(one_item.item_ID,
                                  one_item.overwritten_name, one_item.boosts));
     } else {
      one_item.remake_my_fulltext(item_ref.itemtypes[one_item.item_ID].itemname, "");
     }
    }
    if (one_item.identified.Equals("YES")) {
     set_itemnarrative(one_item.fulltext, 0);
    } else { 
     set_itemnarrative_big(one_item.unid_fulltext + "\n", 0);
    }
    // In the shop view only buying is offered: sell and identify are turned off and their price
    // text is cleared.
    SellBtn.SetActive(false);
    SceneMgr.GetComponent<SceneManagement>().change_key_active("sell", false); 
    BuyBtn.SetActive(true);
    SceneMgr.GetComponent<SceneManagement>().change_key_active("buy", true); 
    IdentifyBtn.SetActive(false);
    SceneMgr.GetComponent<SceneManagement>().change_key_active("identify", false); 
    ShopIdentifyPriceText.GetComponent<Text>().text = string.Empty; 
    ShopIdentifyCannotText.GetComponent<Text>().text = string.Empty;
   // "wrong class" wins over every other reason and shows the class info button for this item.
   // Other reasons are checked in a fixed order, with missing STR and DEX together shown as "LACK
   // STR+DEX".
   List<string> canequip_answer = any_reason_this_item_is_not_equippable(one_item);
   if (canequip_answer.Count > 0) { 
    ShopItemPossibleText.SetActive(true);
     if (canequip_answer.Contains("wrong class")) {
      ShopItemPossibleText.GetComponent<Text>().text = string.Empty;
      ShopSeeClassBtn.SetActive(true);
      SceneMgr.GetComponent<SceneManagement>().change_key_active("w/class info", true); 
      seeclass_itemID = one_item.item_ID;
     } else {
      ShopSeeClassBtn.SetActive(false);
      SceneMgr.GetComponent<SceneManagement>().change_key_active("w/class info", false); 
      if (canequip_answer.Contains("lack DEX") && canequip_answer.Contains("lack STR")) {
       ShopItemPossibleText.GetComponent<Text>().text = "LACK STR+DEX"; 
      } else if (canequip_answer.Contains("lack DEX")) {
       ShopItemPossibleText.GetComponent<Text>().text = "LACK DEX"; 
      } else if (canequip_answer.Contains("lack STR")) {
       ShopItemPossibleText.GetComponent<Text>().text = "LACK STR"; 
      } else if (canequip_answer.Contains("no jewelry")) {
       ShopItemPossibleText.GetComponent<Text>().text = "NO JEWELRY"; 
      } else if (canequip_answer.Contains("no shoes")) {
       ShopItemPossibleText.GetComponent<Text>().text = "NO SHOES"; 
      } else if (canequip_answer.Contains("no gloves")) {
       ShopItemPossibleText.GetComponent<Text>().text = "NO GLOVES"; 
      } else {   
       UnityEngine.Debug.LogWarning("unexpected item restriction: " + canequip_answer[0]);
       ShopItemPossibleText.GetComponent<Text>().text = string.Empty; 
      }
     }
    } else {
     ShopItemPossibleText.SetActive(false);
     ShopSeeClassBtn.SetActive(false);
     SceneMgr.GetComponent<SceneManagement>().change_key_active("w/class info", false); 
    }
    // The compare button appears when is_this_slot_occupied returns 0 or more.
    if (is_this_slot_occupied(one_item) > -1) {
     CompareShopBtn.SetActive(true);
     SceneMgr.GetComponent<SceneManagement>().change_key_active("compare shop", true); 
    } else {
     CompareShopBtn.SetActive(false);
     SceneMgr.GetComponent<SceneManagement>().change_key_active("compare shop", false); 
    }
    Music_mgr.play_UIbeep_sound();
 } else {
     shop_activeitemID = -1; 
 }
    }
}

/// <summary>
/// Selects a loot slot with the same mapping as the shop, using loot_firstshowing. The frame is
/// recorded under mode "loot" so clearing can restore it.
/// </summary>
public void lootslot_clicked(int slot) {
 clear_all_possible_item_highlights();
 int wherearray = slot - 2 + loot_firstshowing; 
 int whereslot = slot - 1; 
 if (lootitems.Count > wherearray) {
  loot_activeitemID = wherearray;
    Itemclass one_item = lootitems[wherearray];
  highlights_active.Add(new highlight_trackerclass("loot", whereslot, lootslot_frames[whereslot].GetComponent<Image>().color));
    lootslot_frames[whereslot].GetComponent<Image>().color = Color.cyan; 
    if (allow_for_constant_item_renaming) {
     if (one_item.item_class.Equals("insignia")) {
      one_item.remake_my_fulltext(item_ref.itemtypes[one_item.item_ID].itemname, insignia_creator.give_fulltext_for_insignia(one_item.item_ID,
                                  one_item.overwritten_name, one_item.boosts));
     } else {
      one_item.remake_my_fulltext(item_ref.itemtypes[one_item.item_ID].itemname, "");
     }
    }
    if (one_item.identified.Equals("YES")) {
     set_itemnarrative(one_item.fulltext, 0);
    } else { 
     set_itemnarrative_big(one_item.unid_fulltext + "\n", 0);
    }
   // Both move buttons and their keys are turned on whenever a filled slot is picked.
   LootToInvBtn.SetActive(true);
    LootToStashBtn.SetActive(true);
    SceneMgr.GetComponent<SceneManagement>().change_key_active("loot to inv", true); 
    SceneMgr.GetComponent<SceneManagement>().change_key_active("loot to stash", true);  
   // Same restriction display as the shop, written to the loot label and loot class button.
   List<string> canequip = any_reason_this_item_is_not_equippable(one_item);
   if (canequip.Count > 0) { 
    LootItemPossibleText.SetActive(true);
     if (canequip.Contains("wrong class")) {
      LootItemPossibleText.GetComponent<Text>().text = string.Empty;
      LootSeeClassBtn.SetActive(true);
      SceneMgr.GetComponent<SceneManagement>().change_key_active("w/class info", true); 
      seeclass_itemID = one_item.item_ID;
     } else {
      LootSeeClassBtn.SetActive(false);
      SceneMgr.GetComponent<SceneManagement>().change_key_active("w/class info", false); 
      if (canequip.Contains("lack DEX") && canequip.Contains("lack STR")) {
       LootItemPossibleText.GetComponent<Text>().text = "LACK STR+DEX"; 
      } else if (canequip.Contains("lack DEX")) {
       LootItemPossibleText.GetComponent<Text>().text = "LACK DEX"; 
      } else if (canequip.Contains("lack STR")) {
       LootItemPossibleText.GetComponent<Text>().text = "LACK STR"; 
      } else if (canequip.Contains("no jewelry")) {
       LootItemPossibleText.GetComponent<Text>().text = "NO JEWELRY"; 
      } else if (canequip.Contains("no shoes")) {
       LootItemPossibleText.GetComponent<Text>().text = "NO SHOES"; 
      } else if (canequip.Contains("no gloves")) {
       LootItemPossibleText.GetComponent<Text>().text = "NO GLOVES"; 
      } else {   
       UnityEngine.Debug.LogWarning("unexpected item restriction: " + canequip[0]);
       LootItemPossibleText.GetComponent<Text>().text = string.Empty; 
      }
     }
    } else {
     LootItemPossibleText.SetActive(false);
     LootSeeClassBtn.SetActive(false);
     SceneMgr.GetComponent<SceneManagement>().change_key_active("w/class info", false); 
    }
    // The loot compare button follows the same occupied-slot test as the shop one.
    if (is_this_slot_occupied(one_item) > -1) {
     CompareLootBtn.SetActive(true);
     SceneMgr.GetComponent<SceneManagement>().change_key_active("compare loot", true); 
    } else {
     CompareLootBtn.SetActive(false);
     SceneMgr.GetComponent<SceneManagement>().change_key_active("compare loot", false); 
    }
    Music_mgr.play_UIbeep_sound();
 } else {
     // Clicking an empty loot slot leaves no loot item selected.
     loot_activeitemID = -1; 
 }
}



/// <summary>
/// Restores each recorded frame to its earlier colour, picking the frame array by the record's
/// mode, and then empties the record list. After that it clears the other highlight areas and
/// resets activeitemID and shop_activeitemID to -1; loot_activeitemID is not reset.
/// </summary>
private void clear_all_possible_item_highlights() {
 clear_invstash_buttons();
 foreach (highlight_trackerclass each in highlights_active) {
  if (each.mode.Equals("shop")) {
   shopslot_frames[each.slot].GetComponent<Image>().color = each.previouscolor;
  } else if (each.mode.Equals("loot")) {
   lootslot_frames[each.slot].GetComponent<Image>().color = each.previouscolor;
  } else if (each.mode.Equals("equip")) {
   equipmentslot_frames[each.slot].GetComponent<Image>().color = each.previouscolor;
  } else if (each.mode.Equals("invstash")) {
   invstash_frame_pics[each.slot].GetComponent<Image>().color = each.previouscolor;
  } else {
   UnityEngine.Debug.LogWarning("unknown mode for highlight reversal: " + each.mode);
  }
 }
 // A fresh list replaces the old one only after every colour has been restored, so no record is
 // lost before its frame is reset.
 highlights_active = new List<highlight_trackerclass>();
 
 //next, highlight-free area gets updated
 update_partygold_and_clear_shopitemdisplay();
    clear_highlights_invstashitems();
    clear_highlights_equipment();
    clear_highlights_shop();
 clear_highlights_dimtrader();
 clear_highlights_dimtaker();
 clear_highlights_loot();
 activeitemID = -1;
 shop_activeitemID = -1;
}


/// <summary>
/// Loot pages hold 12 slots. Paging forward is allowed only when items lie past the current page:
/// first 1 with 13 items moves first to 13.
/// </summary>
public void lootitemsPlusBtn_clicked() {
 if (lootitems.Count > loot_firstshowing + 11) {
  clear_all_possible_item_highlights();
  loot_firstshowing = loot_firstshowing + 12;
  check_lootstart_is_valid();
  update_loot_pagedisplay();
  update_loot_itemdisplay();
  Music_mgr.play_turnpage_sound();
 } else {
  UnityEngine.Debug.LogWarning("loot plus btn active when no effect. first is " + loot_firstshowing + " and arraycount is " + lootitems.Count);
 }
}


public void lootitemsMinusBtn_clicked() {
 if (loot_firstshowing > 1) {
  clear_all_possible_item_highlights();
  // Paging back never goes below 1: first 7 goes to 1, not -5.
  loot_firstshowing = Mathf.Max(1, loot_firstshowing - 12);
  check_lootstart_is_valid();
  update_loot_pagedisplay();
  update_loot_itemdisplay();
  Music_mgr.play_turnpage_sound();
 } else {
  UnityEngine.Debug.LogWarning("loot minus btn active when no effect. first is " + loot_firstshowing + " and arraycount is " + lootitems.Count);
 }
}


/// <summary>
/// Shop pages hold 8 slots: first 1 with 9 items moves first to 9, and with exactly 8 items the
/// click is refused.
/// </summary>
public void shopitemsPlusBtn_clicked() {
 if (shopitems.Count > shop_firstshowing + 7) {
  clear_all_possible_item_highlights();
  shop_firstshowing = shop_firstshowing + 8;
  check_shopstart_is_valid();
  update_shop_pagedisplay();
  update_shop_itemdisplay();
  Music_mgr.play_turnpage_sound();
 } else {
  UnityEngine.Debug.LogWarning("shop plus btn active when no effect. first is " + shop_firstshowing + " and arraycount is " + shopitems.Count);
 }
}


public void shopitemsMinusBtn_clicked() {
 if (shop_firstshowing > 1) {
  clear_all_possible_item_highlights();
  // Shop paging back is also held at 1.
  shop_firstshowing = Mathf.Max(1, shop_firstshowing - 8);
  check_shopstart_is_valid();
  update_shop_pagedisplay();
  update_shop_itemdisplay();
  Music_mgr.play_turnpage_sound();
 } else {
  UnityEngine.Debug.LogWarning("shop minus btn active when no effect. first is " + shop_firstshowing + " and arraycount is " + shopitems.Count);
 }
}


/// <summary>
/// Switches the screen to the shop view. It redraws the selected player's equipment, clears
/// highlights and narrative, shows the shop or loot tab for the current mode, starts the shop list
/// at page 1 and redraws inventory and stash.
/// </summary>
public void change_display_to_shop() {
 displaymode = "shop";
 Music_mgr.play_turnpage_sound();
 hide_everything_but_playerselectpanel();
 PersonSelectPanel.SetActive(true);
 EquipmentPanel.SetActive(true); 
 select_player(pl, false);
 show_playerequipment();
 ItemNarrativePanel.SetActive(true);
 clear_all_possible_item_highlights();
 clear_item_narrative(); 
 SceneMgr.GetComponent<SceneManagement>().change_key_state("inv shop view");
 ItemButtonPanel.SetActive(false);
 ShopSeeClassBtn.SetActive(false); 
  SceneMgr.GetComponent<SceneManagement>().change_key_active("w/class info", false); 
 ShopItemPossibleText.SetActive(false); 
 InvModeSelectPanel.SetActive(true);
 // Only the tab that matches shop_or_loot_mode is shown, and its key follows it; the shop tab is
 // marked cyan.
 ShopBtn.SetActive(shop_or_loot_mode.Equals("shop"));
 LootBtn.SetActive(shop_or_loot_mode.Equals("loot"));
 SceneMgr.GetComponent<SceneManagement>().change_key_active("show shop", shop_or_loot_mode.Equals("shop")); 
 SceneMgr.GetComponent<SceneManagement>().change_key_active("show loot", shop_or_loot_mode.Equals("loot")); 
 StatsBtn.GetComponent<Image>().color = Color.white;
 AbilitiesBtn.GetComponent<Image>().color = Color.white;
 ShopBtn.GetComponent<Image>().color = Color.cyan;
 LootBtn.GetComponent<Image>().color = Color.white;
 ShopHeaderPanel.SetActive(true);
 update_partygold_and_clear_shopitemdisplay();
 ShopContentPanel.SetActive(true);
 shop_firstshowing = 1;
 check_shopstart_is_valid();
 update_shop_pagedisplay();
 update_shop_itemdisplay();
 ShopSortPanel.SetActive(true);
 ShopChangePanel.SetActive(true);
 ShopSpecialsBtn.SetActive(true);
 display_clear_shopheaderstuff();
 InvStatsModePanel.SetActive(false);
 CharDetailsPanel.SetActive(false);
 InventorySelectPanel.SetActive(true);
 InventorySortPanel.SetActive(true);
 InventoryChangePanel.SetActive(true);
 check_invstashstart_is_valid();
 update_invstash_pagedisplay();
 InventoryBigContentPanel.SetActive(true);
 update_invstash_itemdisplay();
}


/// <summary>
/// Draws the 12 loot slots. Slot w shows item w + loot_firstshowing - 1, so with first 13, slot 0
/// shows index 12. An item with any equip restriction gets a red frame; an empty slot is hidden and
/// framed white.
/// </summary>
private void update_loot_itemdisplay() {
 clear_highlights_loot();
 for (int w=0; w<12; w++) {
  if (lootitems.Count > w + loot_firstshowing - 1) { 
   lootslot_pics[w].SetActive(true);
          lootslot_pics[w].GetComponent<Image>().sprite = pic_ref.give_item_pic(lootitems[w + loot_firstshowing - 1].item_ID);
   List<string> canequip = any_reason_this_item_is_not_equippable(lootitems[w + loot_firstshowing - 1]);
   if (canequip.Count > 0) { 
    lootslot_frames[w].GetComponent<Image>().color = Color.red;
   } else {
    lootslot_frames[w].GetComponent<Image>().color = Color.white;
   }
  } else {
   lootslot_pics[w].SetActive(false);
   lootslot_frames[w].GetComponent<Image>().color = Color.white;
  }
 }
 // Take all and its key are available only while loot remains.
 LootTakeAllBtn.SetActive(lootitems.Count > 0);
 SceneMgr.GetComponent<SceneManagement>().change_key_active("take all", lootitems.Count > 0); 
}

}
