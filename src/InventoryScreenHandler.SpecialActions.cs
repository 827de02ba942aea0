/*
 * Drives the inventory screen's UI. It can show or hide every panel in one call, run the loot
 * intro overlay with its spellbook browser, leave the inventory, and preview and carry out the
 * shop's bulk "special" actions. Each special has a preview method and an execute step. The
 * preview records its choice in SpecialsChoiceSelected and shows a count and a price.
 * special_execute_Btn_clicked later reads that choice and performs the action. Item prices come
 * from helpers that take no argument, so both steps first point activeitemID and
 * party.invorstashshown at each item, then put invorstashshown back. Key bindings change through
 * SceneManagement by view name as panels appear and disappear.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;
using SpriteTile;//it's needed to avoid confusion with struct "Direction" !! Gah !
 
public partial class InventoryScreenHandler : ManagersThatResizeStuff {
 

 
 /// <summary>
 /// Sets every inventory, shop, loot, stats, spell and skill widget to the same active state in one
 /// pass. It does nothing at all while the scene's avoid_visual_flipping flag is set.
 /// </summary>
 private void flip_all_setactives(bool value){
	// This guard wraps the whole body. When avoid_visual_flipping is true, no widget changes,
	// whatever value is passed.
	if (!SceneMgr.GetComponent<SceneManagement>().avoid_visual_flipping){

	InventorySelectPanel.SetActive(value);
	InventorySortPanel.SetActive(value);
	InventoryChangePanel.SetActive(value);
	InventoryBigContentPanel.SetActive(value);
	PartyItemsPlusBtn.SetActive(value);
	PartyItemsEndBtn.SetActive(value);
	PartyItemsMinusBtn.SetActive(value);

	// Fixed counts: the loops touch 16 inventory/stash slots, 9 spellbooks, 12 equipment slots, 8
	// shop slots, 12 loot slots, 8 spell/skill boxes, 8 weapon-action rows and 10 comparison rows.
	// Each array needs at least that many elements or the loop throws.
	for (int loop = 0; loop < 16; ++loop) {
		invstash_slot_pics [loop].SetActive (value);
	}
	


    ItemButtonPanel.SetActive(value);


	EquipBtn.SetActive(value);
	RemoveBtn.SetActive(value);
	ToStashBtn.SetActive(value);
	SeeClassBtn.SetActive(value);
	ToInvBtn.SetActive(value);
	CompareBtn.SetActive(value);
	SwapBtn.SetActive(value);
	EquipAsSecondBtn.SetActive(value);

//raising attirbutes:
	TalentpointPanel.SetActive(value);
	RaiseSTRBtn.SetActive(value);
	RaiseDEXBtn.SetActive(value);

	RaiseSpellInfoPanel.SetActive(value);
	RaiseSpellImage.SetActive(value);
	

	for (int loop = 0; loop < 9; ++loop) {
		SpellBooks [loop].SetActive (value);
	}
	RaiseSpellBtn.SetActive(value);

	DimTraderHeaderPanel.SetActive(value);
	DimTakerHeaderPanel.SetActive(value);
	EnhancerPanel.SetActive(value);
	EnhanceActionsPanel.SetActive(value);
	BookStorePanel.SetActive(value);

	RaiseSkillInfoPanel.SetActive(value);
	RaiseSkillImage.SetActive(value);

	TrainerMinusBtn.SetActive(value);
	TrainerPlusBtn.SetActive(value);
	TrainerImage.SetActive(value);


	WeaponDetailPanel.SetActive(value);

	EquipmentPanel.SetActive(value);

	// Each equipment slot has a picture and a blank picture, and both get the same state here.
	for (int loop = 0; loop < 12; ++loop) {
		equipmentslot_pics[loop].SetActive(value);
		equipmentslot_blankpics[loop].SetActive(value);
	}


 
    	
  
  

  ItemNarrativePanel.SetActive(value);
  SpellNarrativePanel.SetActive(value);
  SpellNarrativeImage.SetActive(value);
  SkillNarrativePanel.SetActive(value);
  SkillNarrativeImage.SetActive(value);


  InvModeSelectPanel.SetActive(value);
  ShopBtn.SetActive(value);
  LootBtn.SetActive(value);

  AbilitiesModeSelectPanel.SetActive(value);

  ShopHeaderPanel.SetActive(value);
  BuyBtn.SetActive(value); 
  SellBtn.SetActive(value);
  CompareShopBtn.SetActive(value);
  IdentifyBtn.SetActive(value);
  CarveBtn.SetActive(value);
  HoldItemBtn.SetActive(value);


  ShopContentPanel.SetActive(value);
  
  for (int loop = 0; loop < 8; ++loop) {
		shopslot_pics [loop].SetActive (value);
  }
  
  ShopSortPanel.SetActive(value);
  ShopChangePanel.SetActive(value);
  ShopItemsPlusBtn.SetActive(value);
  ShopItemsMinusBtn.SetActive(value);
  ShopSeeClassBtn.SetActive(value);

// StatsMode, 
  InvStatsModePanel.SetActive(value);
  CharDetailsPanel.SetActive(value);
  LevelUpBtn.SetActive(value);
  GodLevelUpBtn.SetActive(value);




  AttackDetailsPanel.SetActive(value);
  ResistDetailsPanel.SetActive(value);




  LootChangePanel.SetActive(value);
  LootItemsPlusBtn.SetActive(value);
  LootItemsMinusBtn.SetActive(value);
  LootSeeClassBtn.SetActive(value);

  LootContentPanel.SetActive(value);

  for (int loop = 0; loop < 12; ++loop) {
		lootslot_pics [loop].SetActive (value);
  }


  LootActionPanel.SetActive(value);
  LootTakeAllBtn.SetActive(value);
  LootToInvBtn.SetActive(value);
  LootToStashBtn.SetActive(value);
  CompareLootBtn.SetActive(value);

SpellGroupSelectPanel.SetActive(value);
SkillGroupSelectPanel.SetActive(value);

SpellsSkillsPanel.SetActive(true);


for (int loop = 0; loop < 8; ++loop) {
		SpellSkillslot_image[loop].SetActive (value);
		SpellSkillslot_image[loop].SetActive (value);
//these are spell and skill mini boxes  
 }


WeaponActionChoicePanel.SetActive(value);

for (int loop = 0; loop < 8; ++loop) {
		WeaponActionPanels [loop].SetActive (value);
		WeaponActionTickedImages [loop].SetActive (value);
		WeaponActionChoiceBtns [loop].SetActive (value);
		WeaponActionRedcrossImages [loop].SetActive (value);
}





ComparisonPanel.SetActive(value);


for (int loop = 0; loop < 10; ++loop) {
		CompareResultPanels [loop].SetActive (value);
		CompareLeftPlusses [loop].SetActive (value);
		CompareRightPlusses [loop].SetActive (value);
		CompareEquals [loop].SetActive (value);
	}
 

  ItemNamingAndCarvingPanel.SetActive(value);



  SortingPanel.SetActive(value);

  ShopSpecialsPanel.SetActive(value);

  SpecialPleaseselectText.SetActive(value);
  SellStashChoiceBtn.SetActive(value);
  SellStashSelectedImage.SetActive(value);
  SellInvChoiceBtn.SetActive(value);
  SellInvSelectedImage.SetActive(value);
  IdAllChoiceBtn.SetActive(value);
  IdAllSelectedImage.SetActive(value);
  SellCursedChoiceBtn.SetActive(value);
  SellCursedSelectedImage.SetActive(value);
  SellBlandChoiceBtn.SetActive(value);
  SellBlandSelectedImage.SetActive(value);
  SpecialDoItBtn.SetActive(value);

  ShopItemHoldingPanel.SetActive(value);




  LootIntroPanel.SetActive(value);
  LootNoSpellbooksText.SetActive(value);
  Loot_bookpic.SetActive(value);
  Loot_bookPlusBtn.SetActive(value);
  Loot_bookMinusBtn.SetActive(value);
  LootWarningPanel.SetActive(value);
  
  
  LoadingPopupPanel.SetActive(value);
  LevelUpPanel.SetActive(value);
  QuickActionsPanel.SetActive(value);



}//avoid visual flipping   
}

/// <summary>
/// Closes the loot warning. The safety key state is set before the panel is hidden, and only then
/// are the keys switched to the "inv loot view" set, so the view returns to normal loot browsing.
/// </summary>
public void hide_warningscreen(){
 SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
LootWarningPanel.SetActive(false);
 SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("inv loot view");

}

/// <summary>
/// Called when the player asks to leave the inventory. In loot mode with items still on the ground,
/// it shows a warning instead of leaving. In every other case it shows a loading popup with a
/// random hint and defers the actual return.
/// </summary>
public void check_for_return_from_inventory(){


if (shop_or_loot_mode.Equals("loot")){

  // Any loot item left over triggers the warning. For example, 3 items left shows the warning and
  // switches to the "inv loot warning view" keys, while 0 items falls through to the deferred
  // return.
  if (lootitems.Count > 0){

	
	SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
	//activate appropriate keys
	LootWarningPanel.SetActive(true);
	SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("inv loot warning view");

  } else {

	// The popup is shown and the hint text is filled in before the timer is armed, so the popup is
	// already visible when the return happens.
	LoadingPopupPanel.SetActive(true);
	LoadingPopupHintLabel.GetComponent<Text>().text= "" + Wiki_mgr.give_random_hint();
	waiting_on_timer = true;
	// The return is not done here. The trigger time is set 0.05 s ahead and tagged
	// "return_from_inv" in waiting_for_what.
	waiting_timertrigger = Time.time + 0.05f;
	waiting_for_what = "return_from_inv";
  }
}else{
LoadingPopupPanel.SetActive(true);
LoadingPopupHintLabel.GetComponent<Text>().text= "" + Wiki_mgr.give_random_hint();
waiting_on_timer = true;
waiting_timertrigger = Time.time + 0.05f;
waiting_for_what = "return_from_inv";
}

}




/// <summary>
/// Closes the loot intro overlay. It follows the same key sequence as hide_warningscreen and also
/// starts the loot music before the panel is hidden.
/// </summary>
public void hide_lootintroscreen(){
	SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
	//activate appropriate keys
	Music_mgr.play_function_music(2,1.1f);
	LootIntroPanel.SetActive(false);
	SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("inv loot view");
}
 
 
/// <summary>
/// Fills the loot intro overlay with the item count, the gold found and the first spellbook found,
/// then shows it.
/// </summary>
private void display_lootoverlay(){

  // Singular and plural wording: 0 gives "NO ITEMS", 1 gives "1 ITEM", and 5 gives "5 ITEMS".
  if (lootitems.Count < 1){
	 LootItemsfoundText.GetComponent<Text>().text= "NO ITEMS";
  }else if (lootitems.Count == 1){
	 LootItemsfoundText.GetComponent<Text>().text= "1 ITEM" ;
  } else {
	 LootItemsfoundText.GetComponent<Text>().text= ""+ lootitems.Count + " ITEMS" ;
  }
  // Any gold amount below 1, negatives included, shows "NO GOLD".
  if (lootgoldgain < 1){
	LootGoldfoundText.GetComponent<Text>().text= "NO GOLD" ;
  }else {
	LootGoldfoundText.GetComponent<Text>().text= ""+ lootgoldgain + " GOLD" ;
  }
  
  // One book and several books take the same path. The browser restarts at index 0, and
  // show_spellbook_found works out the header and the visibility of the prev/next buttons from the
  // count.
  if (loot_spellbooks.Count > 1){

		LootNoSpellbooksText.SetActive(false);
		
		spellbookshown_index = 0;
		show_spellbook_found();
  
  } else if (loot_spellbooks.Count == 1){
 
	LootNoSpellbooksText.SetActive(false);
	spellbookshown_index = 0;
	show_spellbook_found();
	
  }else {
	  // With no books, the header, title, picture and both arrow buttons are cleared or hidden.
	  LootNoSpellbooksText.SetActive(true);
	  Loot_bookheader.GetComponent<Text>().text= "";	
		Loot_booktitle.GetComponent<Text>().text= "";
		Loot_bookpic.SetActive(false);
		Loot_bookPlusBtn.SetActive(false);
		Loot_bookMinusBtn.SetActive(false);
		// The prev/next keyboard keys are turned off as well as the buttons, so neither can be
		// used while there is no book.
		SceneMgr.GetComponent<SceneManagement>().change_key_active("lootintro prev book",false);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("lootintro next book",false);
  }

  
   LootIntroPanel.SetActive(true);
}



/// <summary>
/// Moves to the next found spellbook. show_spellbook_found only enables this button and its key
/// while a next book exists, so the error branch logs a click that should not be possible.
/// </summary>
public void next_spellbook(){
//is called from "next book" button

	if (loot_spellbooks.Count > spellbookshown_index + 1){
		//no disabling needed because calculated at paint
	spellbookshown_index = spellbookshown_index + 1;
	show_spellbook_found(); 
	Music_mgr.play_turnpage_sound();

	} else {
	Debug.LogError("spellbook + should not have been visible, yet click occured");
	}
}
 

 
/// <summary>
/// Moves back to the previous spellbook. Like the next button, it is only enabled when
/// spellbookshown_index is above 0.
/// </summary>
public void prev_spellbook(){
	if (spellbookshown_index > 0){
		//no disabling needed because calculated at paint


		spellbookshown_index = spellbookshown_index - 1;
		show_spellbook_found(); 
		Music_mgr.play_turnpage_sound();
	} else {

		Debug.LogError("spellbook - should not have been visible, yet click occured");

	}
}

/// <summary>
/// Paints the spellbook at spellbookshown_index: its header, title and picture, plus the state of
/// the prev/next buttons and keys. An index outside the list is logged and nothing is drawn.
/// </summary>
private void show_spellbook_found(){
	
	if (loot_spellbooks.Count > spellbookshown_index){
	

		// strnum is the 1-based position shown to the player. For example, index 1 in a list of 3
		// gives "SPELLBOOKS FOUND 2/3:".
		int strnum = spellbookshown_index + 1;
		int i = loot_spellbooks.Count;
		if (loot_spellbooks.Count == 1){
			Loot_bookheader.GetComponent<Text>().text= "SPELLBOOK FOUND:";	
		} else {

			Loot_bookheader.GetComponent<Text>().text= "SPELLBOOKS FOUND "+ strnum + "/"+ i +":";	
		}


		//possibly next
		Loot_bookPlusBtn.SetActive((loot_spellbooks.Count > spellbookshown_index + 1));
		//possibly prev
		Loot_bookMinusBtn.SetActive((spellbookshown_index > 0));

		// The key bindings follow the same rules as the two arrow buttons. With 3 books at index
		// 2, next is off and prev is on. At index 0, next is on and prev is off.
		SceneMgr.GetComponent<SceneManagement>().change_key_active("lootintro next book",(loot_spellbooks.Count > spellbookshown_index + 1));
		SceneMgr.GetComponent<SceneManagement>().change_key_active("lootintro prev book",(spellbookshown_index > 0));

	
		int bkindex, spellindexofbook;
		// Each found-book entry holds two values: x is passed as the book index, and y is the
		// spell index used for both the title and the picture.
		bkindex=loot_spellbooks[spellbookshown_index].x;
		
		spellindexofbook=loot_spellbooks[spellbookshown_index].y;//the spell index of workable spells
		
		Loot_booktitle.GetComponent<Text>().text= give_spellbook_name(bkindex,spellindexofbook);

		Loot_bookpic.GetComponent<Image>().sprite = pic_ref.give_spellbook_pic(spellindexofbook);
	
		Loot_bookpic.SetActive(true);

	} else { 
		Debug.LogError("not a valid book index: " + spellbookshown_index);
	}
}
 



/// <summary>
/// Previews "sell all stash". It marks this choice as selected, adds up the count and sale price of
/// the stash items that qualify, and shows the result. Nothing is sold here.
/// </summary>
public void sell_all_stash_special_selected(){

unselect_all_specials();
SpecialsChoiceSelected= "sell_all_stash";
// When this save setting is on, items with an overwritten name are left out of the sale.
bool willspareitems = DM.GetComponent<SaveLoadScript>().prevent_selling_named_items;
SellStashChoiceBtn.SetActive(false);
SellStashSelectedImage.SetActive(true);

// The price helper takes no item argument and works on the tab and the activeitemID set here. The
// tab is saved first so it can be restored once the loop is done.
string oldinvstashvalue = "" + party.invorstashshown;
party.invorstashshown = "stash";
int priceyielded = 0,sellablecount=0;
// The loop runs backwards to match the execute step, where items are removed during the loop.
for (int iindex = party.partystashitems.Count - 1; iindex > -1; iindex--){

//ableto set this value without worry dashes_or_item_cost already managing the tab used
activeitemID = iindex;

	// An item qualifies if it has no overwritten name or if named items are not protected. For
	// example, a renamed sword counts only when prevent_selling_named_items is false.
	if (party.partystashitems[iindex].overwritten_name.Equals("") |(!willspareitems)){
	priceyielded = priceyielded +  relevant_price_to_sell_to_shop();
	sellablecount = sellablecount + 1;
	}
}
// Restores the tab that was visible before the preview.
party.invorstashshown = "" + oldinvstashvalue;

SpecialPleaseselectText.SetActive(false);
// A shop that refuses to buy overrides everything else. The DO IT button stays hidden whatever the
// count is.
if (shop.prohibit_sell){
 SpecialOutcomeText.GetComponent<Text>().text= "The shopowner does not buy items.";
  SpecialDoItBtn.SetActive(false);
}else if (sellablecount > 1){
	if (willspareitems){
	SpecialOutcomeText.GetComponent<Text>().text= ""+ sellablecount + " unnamed items affected.\nPrice: "+priceyielded;
	} else {
	SpecialOutcomeText.GetComponent<Text>().text= ""+ sellablecount + " items affected.\nPrice: "+priceyielded;
	}
SpecialDoItBtn.SetActive(true);
} else if (sellablecount == 1){
	if (willspareitems){
	SpecialOutcomeText.GetComponent<Text>().text= ""+ sellablecount + " unnamed item affected.\nPrice: "+priceyielded;
	} else {
	SpecialOutcomeText.GetComponent<Text>().text= ""+ sellablecount + " item affected.\nPrice: "+priceyielded;
	}
SpecialDoItBtn.SetActive(true);
}else{

	// "No UNNAMED stash items" appears only when protection is on and the stash is not empty,
	// which means every stash item is named. An empty stash always shows "No stash items".
	if ((willspareitems == true) & (party.partystashitems.Count > 0)){
	SpecialOutcomeText.GetComponent<Text>().text= "No UNNAMED stash items.";
	} else {
	SpecialOutcomeText.GetComponent<Text>().text= "No stash items.";
	}

SpecialDoItBtn.SetActive(false);

}



}

/// <summary>
/// Inventory twin of sell_all_stash_special_selected. It has the same counting, protection rule and
/// messages, but runs over partyinvitems with the tab set to "inv".
/// </summary>
public void sell_all_inv_special_selected(){

unselect_all_specials();
SpecialsChoiceSelected= "sell_all_inv";
bool willspareitems = DM.GetComponent<SaveLoadScript>().prevent_selling_named_items;
SellInvChoiceBtn.SetActive(false);
SellInvSelectedImage.SetActive(true);


string oldinvstashvalue = "" + party.invorstashshown;
party.invorstashshown = "inv";
int priceyielded = 0,sellablecount=0;
for (int iindex = party.partyinvitems.Count-1; iindex > -1; iindex--){

//ableto set this value without worry dashes_or_item_cost already managing the tab used
activeitemID = iindex;

	// The same qualifying rule as the stash preview: unnamed, or named items not protected.
	if (party.partyinvitems[iindex].overwritten_name.Equals("") |(!willspareitems)){
	priceyielded = priceyielded +  relevant_price_to_sell_to_shop();
	sellablecount = sellablecount + 1;
	}
}
party.invorstashshown = "" + oldinvstashvalue;

SpecialPleaseselectText.SetActive(false);
if (shop.prohibit_sell){
 SpecialOutcomeText.GetComponent<Text>().text= "The shopowner does not buy items.";
  SpecialDoItBtn.SetActive(false);
}else if (sellablecount > 1){
	if (willspareitems){
	SpecialOutcomeText.GetComponent<Text>().text= ""+ sellablecount + " unnamed items affected.\nPrice: "+priceyielded;
	} else {
	SpecialOutcomeText.GetComponent<Text>().text= ""+ sellablecount + " items affected.\nPrice: "+priceyielded;
	}
SpecialDoItBtn.SetActive(true);
} else if (sellablecount == 1){
	if (willspareitems){
	SpecialOutcomeText.GetComponent<Text>().text= ""+ sellablecount + " unnamed item affected.\nPrice: "+priceyielded;
	} else {
	SpecialOutcomeText.GetComponent<Text>().text= ""+ sellablecount + " item affected.\nPrice: "+priceyielded;
	}
SpecialDoItBtn.SetActive(true);
}else{

	if ((willspareitems == true) & (party.partyinvitems.Count > 0)){
	SpecialOutcomeText.GetComponent<Text>().text= "No UNNAMED inventory items.";
	} else {
	SpecialOutcomeText.GetComponent<Text>().text= "No inventory items.";
	}
SpecialDoItBtn.SetActive(false);

}


}



 
/// <summary>
/// Previews "identify all". It counts every item the shop can identify in the inventory, the stash
/// and all six characters' equipment, and adds up the cost. DO IT is only offered if the party can
/// pay.
/// </summary>
public void id_all_special_selected(){

unselect_all_specials();
SpecialsChoiceSelected= "id_all";
IdAllChoiceBtn.SetActive(false);
IdAllSelectedImage.SetActive(true);


string oldinvstashvalue = "" + party.invorstashshown;
int priceyielded = 0,sellablecount=0;
 
party.invorstashshown = "inv";
        for (int iindex = party.partyinvitems.Count-1; iindex > -1; iindex--){



	// Items whose identified field is null are skipped. Testing for null first also keeps Equals
	// from being called on a null string.
	if (party.partyinvitems[iindex].identified == null){

        } else if (party.partyinvitems[iindex].identified.Equals("NO") & shop.id_able_itemclasses.Contains(party.partyinvitems[iindex].item_class)){
		//ableto set this value without worry dashes_or_item_cost already managing the tab used
		activeitemID = iindex;
	
	
		priceyielded = priceyielded +  relevant_price_to_id_at_shop();
		sellablecount = sellablecount + 1;

		}
	}


// The stash pass reuses the tab trick with "stash", so the price helper reads partystashitems at
// the same activeitemID.
party.invorstashshown = "stash";
        for (int iindex = party.partystashitems.Count-1; iindex > -1; iindex--){



	if (party.partystashitems[iindex].identified == null){

        } else if (party.partystashitems[iindex].identified.Equals("NO") & shop.id_able_itemclasses.Contains(party.partystashitems[iindex].item_class)){
		//ableto set this value without worry dashes_or_item_cost already managing the tab used
		activeitemID = iindex;
	
	
		priceyielded = priceyielded +  relevant_price_to_id_at_shop();
		sellablecount = sellablecount + 1;

		}
	}







// The tab is restored before the equipment pass, because that pass passes each item to the price
// helper directly and does not need the tab.
party.invorstashshown = "" + oldinvstashvalue;



		

// Goes through 6 characters with 12 equipment slots each. A slot counts only if its tracker says
// "filled", the item is unidentified, and its class is in the shop's id_able_itemclasses.
for (int h = 0; h < 6; ++h)
	{
		for (int y = 0; y < 12; ++y)
		{
			// Because && short-circuits, the equipment item is only read when its tracker says
			// "filled".
			if ((players[h].playerequipmenttracker[y].Equals("filled")) && (players[h].playerequipment[y].identified.Equals("NO") & shop.id_able_itemclasses.Contains(players[h].playerequipment[y].item_class))) 
			{
				priceyielded = priceyielded +  relevant_price_to_id_at_shop_with_item(players[h].playerequipment[y]);
				sellablecount = sellablecount + 1;

			}
		}
	}






SpecialPleaseselectText.SetActive(false);
// The cost is checked against the party's gold. For example, a cost of 120 with 100 gold hides DO
// IT and adds "(TOO MUCH !)" to the text, while a cost of 80 with 100 gold shows DO IT.
if (sellablecount > 1){
	SpecialOutcomeText.GetComponent<Text>().text= ""+ sellablecount + " items affected.\nPrice: ";
	SpecialOutcomeText.GetComponent<Text>().text+= ""+priceyielded;
	if (party.partygold < priceyielded){
	SpecialDoItBtn.SetActive(false);
	SpecialOutcomeText.GetComponent<Text>().text= ""+ sellablecount + " items affected.\nPrice: "+priceyielded+" (TOO MUCH !)";
	} else {
	SpecialDoItBtn.SetActive(true);
	}
} else if (sellablecount == 1){
	SpecialOutcomeText.GetComponent<Text>().text= ""+ sellablecount + " item affected.\nPrice: "+priceyielded;

	if (party.partygold < priceyielded){
	SpecialDoItBtn.SetActive(false);
	SpecialOutcomeText.GetComponent<Text>().text= ""+ sellablecount + " item affected.\nPrice: "+priceyielded+" (TOO MUCH !)";
	} else {
	SpecialDoItBtn.SetActive(true);
	}
}else{
SpecialOutcomeText.GetComponent<Text>().text= "No unidentified items\nthe owner can ID.";
SpecialDoItBtn.SetActive(false);

}



}



/// <summary>
/// Previews "sell all cursed". An item counts if it is identified as "YES", has a curse value of 0
/// or more, and passes the named-item rule. Inventory and stash are both scanned.
/// </summary>
public void sell_all_cursed_special_selected(){

unselect_all_specials();
SpecialsChoiceSelected= "sell_all_cursed";
bool willspareitems = DM.GetComponent<SaveLoadScript>().prevent_selling_named_items;
SellCursedChoiceBtn.SetActive(false);
SellCursedSelectedImage.SetActive(true);


string oldinvstashvalue = "" + party.invorstashshown;
int priceyielded = 0,sellablecount=0;

    party.invorstashshown = "inv";
        for (int iindex = party.partyinvitems.Count-1; iindex > -1; iindex--){
     // A curse of -1 or below counts as not cursed. An item that is cursed but not identified is
     // never counted, so a curse the player has not seen cannot be sold.
     if (party.partyinvitems[iindex].identified == null){

        }else if (party.partyinvitems[iindex].curse > -1 ){
	if (party.partyinvitems[iindex].identified.Equals("YES")){
		//ableto set this value without worry dashes_or_item_cost already managing the tab used
		activeitemID = iindex;
	// activeitemID was just set to iindex, so this looks at the same item that passed the curse
	// checks.
	if (party.partyinvitems[activeitemID].overwritten_name.Equals("") |(!willspareitems)){
	
		priceyielded = priceyielded +  relevant_price_to_sell_to_shop();
		sellablecount = sellablecount + 1;
	}

		}
		}
	}

    party.invorstashshown = "stash";
        for (int iindex = party.partystashitems.Count-1; iindex > -1; iindex--){
     if (party.partystashitems[iindex].identified == null){

        }else if (party.partystashitems[iindex].curse > -1 ){
	if (party.partystashitems[iindex].identified.Equals("YES")){
		//ableto set this value without worry dashes_or_item_cost already managing the tab used
		activeitemID = iindex;
	if (party.partystashitems[activeitemID].overwritten_name.Equals("") |(!willspareitems)){
	
		priceyielded = priceyielded +  relevant_price_to_sell_to_shop();
		sellablecount = sellablecount + 1;
	}

		}
		}
	}


party.invorstashshown = "" + oldinvstashvalue;

SpecialPleaseselectText.SetActive(false);
if (shop.prohibit_sell){
 SpecialOutcomeText.GetComponent<Text>().text= "The shopowner does not buy items.";
  SpecialDoItBtn.SetActive(false);
}else if (sellablecount > 1){
	if (willspareitems){
	SpecialOutcomeText.GetComponent<Text>().text= ""+ sellablecount + " unnamed items affected.\nPrice: "+priceyielded;
	} else {
	SpecialOutcomeText.GetComponent<Text>().text= ""+ sellablecount + " items affected.\nPrice: "+priceyielded;
	}
SpecialDoItBtn.SetActive(true);
} else if (sellablecount == 1){
	if (willspareitems){
	SpecialOutcomeText.GetComponent<Text>().text= ""+ sellablecount + " unnamed item affected.\nPrice: "+priceyielded;
	} else {
	SpecialOutcomeText.GetComponent<Text>().text= ""+ sellablecount + " item affected.\nPrice: "+priceyielded;
	}
SpecialDoItBtn.SetActive(true);
}else{
// The empty message is shown both when nothing is cursed and when every cursed item is protected
// by its name.
SpecialOutcomeText.GetComponent<Text>().text= "No cursed\nitems.";
SpecialDoItBtn.SetActive(false);

}


}
 

/// <summary>
/// Previews "sell all bland". Items from both inventory and stash count when is_this_item_bland
/// accepts them and they pass the named-item rule.
/// </summary>
public void sell_all_bland_special_selected(){

unselect_all_specials();
SpecialsChoiceSelected= "sell_all_bland";
bool willspareitems = DM.GetComponent<SaveLoadScript>().prevent_selling_named_items;
SellBlandChoiceBtn.SetActive(false);
SellBlandSelectedImage.SetActive(true);


string oldinvstashvalue = "" + party.invorstashshown;
int priceyielded = 0,sellablecount=0;
 
    party.invorstashshown = "inv";
        for (int iindex = party.partyinvitems.Count-1; iindex > -1; iindex--){
	

	
		// The bland test runs first, and the named-item rule is only checked for items that pass
		// it.
		if (is_this_item_bland(party.partyinvitems[iindex])){
			//ableto set this value without worry dashes_or_item_cost already managing the tab used
			activeitemID = iindex;
			if (party.partyinvitems[activeitemID].overwritten_name.Equals("") |(!willspareitems)){
			priceyielded = priceyielded +  relevant_price_to_sell_to_shop();
			sellablecount = sellablecount + 1;
		}

		}

	}
    party.invorstashshown = "stash";
        for (int iindex = party.partystashitems.Count-1; iindex > -1; iindex--){
	

	
		if (is_this_item_bland(party.partystashitems[iindex])){
			//ableto set this value without worry dashes_or_item_cost already managing the tab used
			activeitemID = iindex;
			if (party.partystashitems[activeitemID].overwritten_name.Equals("") |(!willspareitems)){
			priceyielded = priceyielded +  relevant_price_to_sell_to_shop();
			sellablecount = sellablecount + 1;
		}

		}

	}


party.invorstashshown = "" + oldinvstashvalue;

SpecialPleaseselectText.SetActive(false);
if (shop.prohibit_sell){
 SpecialOutcomeText.GetComponent<Text>().text= "The shopowner does not buy items.";
  SpecialDoItBtn.SetActive(false);
}else if (sellablecount > 1){
	if (willspareitems){
	SpecialOutcomeText.GetComponent<Text>().text= ""+ sellablecount + " unnamed items affected.\nPrice: "+priceyielded;
	} else {
	SpecialOutcomeText.GetComponent<Text>().text= ""+ sellablecount + " items affected.\nPrice: "+priceyielded;
	}
SpecialDoItBtn.SetActive(true);
} else if (sellablecount == 1){
	if (willspareitems){
	SpecialOutcomeText.GetComponent<Text>().text= ""+ sellablecount + " unnamed item affected.\nPrice: "+priceyielded;
	} else {
	SpecialOutcomeText.GetComponent<Text>().text= ""+ sellablecount + " item affected.\nPrice: "+priceyielded;
	}
SpecialDoItBtn.SetActive(true);
}else{
SpecialOutcomeText.GetComponent<Text>().text= "No bland\nitems.";
SpecialDoItBtn.SetActive(false);

}





}



 
 /// <summary>
 /// Decides whether an item counts as bland for bulk selling. The item must have no prefix and no
 /// suffix, and its condition index must be below 4. Insignia never count, and neither does an
 /// unknown condition.
 /// </summary>
 private bool is_this_item_bland(Itemclass theitem){


		// Insignia are excluded whatever their affixes or condition.
		if (theitem.item_class.Equals("insignia")){
			return false;
		}


		// An unrecognised condition returns -1. The item is then logged and treated as not bland,
		// so it is never sold by mistake.
		int condindex = item_creator.index_of_cond(theitem.condition);
		if (condindex == -1){
		Debug.LogError ("unsupported item condition: " + theitem.condition);
		return false;
		}


		//conditions worse than poor_cond don't count as bland, neither do prefixed or suffixed items.
		if ((theitem.suffix.Equals("<blank>")) & (theitem.prefix.Equals("<blank>")) & (condindex < 4)){
		return true;
		}else{
		return false;
		}




}
 



/// <summary>
/// Carries out the special picked by the last preview. Each branch works out its own item set and
/// price again instead of reusing the preview's numbers. It then removes or identifies the items,
/// adjusts gold, restores the tab and rebuilds the specials panel.
/// </summary>
public void special_execute_Btn_clicked(){
 
bool willspareitems = DM.GetComponent<SaveLoadScript>().prevent_selling_named_items;
   // The branches match the SpecialsChoiceSelected strings set by the five preview methods.
   if (SpecialsChoiceSelected.Equals("sell_all_stash")){
	//sells all stash objects, the butonn is available if any items exist
	//copy of sell stash mode
	string oldinvstashvalue = "" + party.invorstashshown;
	party.invorstashshown = "stash";
	int priceyielded = 0;
        // The loop runs backwards so that RemoveAt only shifts items already handled. Counting
        // forwards would skip the item that moves into the freed index.
        for (int iindex = party.partystashitems.Count-1; iindex > -1; iindex--){
		activeitemID = iindex;
		if (party.partystashitems[activeitemID].overwritten_name.Equals("") |(!willspareitems)){
		priceyielded = priceyielded +  relevant_price_to_sell_to_shop();


		// The price is added before the item is removed, because the helper reads the item at
		// activeitemID.
		party.partystashitems.RemoveAt(activeitemID );

			}
		}



	// The payout is never below 1 gold. For example, if every stash item is protected, the total
	// is 0 and the party still gets 1. The same happens if adding the total to partygold overflows
	// int and turns negative.
	if ((priceyielded < 1)||((party.partygold + priceyielded) < 0))
	{
		//can still sell bedsheet
		priceyielded = 1;

	}
		party.partygold = party.partygold + priceyielded;

		Music_mgr.play_gold_sound();
		party.invorstashshown = "" + oldinvstashvalue;

		initialise_specials_panel();

	} else if (SpecialsChoiceSelected.Equals("sell_all_inv")){
	//sells all inv objects, the butonn is available if any items exist

	string oldinvstashvalue = "" + party.invorstashshown;
	party.invorstashshown = "inv";
	int priceyielded = 0;
        for (int iindex = party.partyinvitems.Count-1; iindex > -1; iindex--){
		activeitemID = iindex;
		if (party.partyinvitems[activeitemID].overwritten_name.Equals("") |(!willspareitems)){
		priceyielded = priceyielded +  relevant_price_to_sell_to_shop();


		
		party.partyinvitems.RemoveAt(activeitemID );

			}
		}



	// The same payout floor as the stash branch: a total below 1, or a sum that overflows, becomes
	// 1.
	if ((priceyielded < 1)||((party.partygold + priceyielded) < 0))
	{
		//can still sell bedsheet
		priceyielded = 1;

	}
		party.partygold = party.partygold + priceyielded;

		Music_mgr.play_gold_sound();
		party.invorstashshown = "" + oldinvstashvalue;

		initialise_specials_panel();
	

	} else if (SpecialsChoiceSelected.Equals("id_all")){

	// Identify all: sets identified to "YES" on every qualifying item in the inventory, the stash
	// and worn equipment, and charges the summed cost.
	string oldinvstashvalue = "" + party.invorstashshown;
	int priceyielded = 0;
 
	party.invorstashshown = "inv";
		
		
		for (int iindex = party.partyinvitems.Count-1; iindex > -1; iindex--){
		


		
		if (party.partyinvitems[iindex].identified == null){
			priceyielded = priceyielded + 50;
        	} else if (party.partyinvitems[iindex].identified.Equals("NO") & shop.id_able_itemclasses.Contains(party.partyinvitems[iindex].item_class)){
			//ableto set this value without worry dashes_or_item_cost already managing the tab used
			activeitemID = iindex;
		
		
			priceyielded = priceyielded +  relevant_price_to_id_at_shop();

		
			// The cost is read before the flag is set to "YES", while the item still counts as
			// unidentified for the price helper.
			party.partyinvitems[iindex].identified = "YES";
			}
		}
		party.invorstashshown = "stash";
		
		
		for (int iindex = party.partystashitems.Count-1; iindex > -1; iindex--){
		


		
		if (party.partystashitems[iindex].identified == null){

        	} else if (party.partystashitems[iindex].identified.Equals("NO") & shop.id_able_itemclasses.Contains(party.partystashitems[iindex].item_class)){
			//ableto set this value without worry dashes_or_item_cost already managing the tab used
			activeitemID = iindex;
		
		
			priceyielded = priceyielded +  relevant_price_to_id_at_shop();

		
			
			party.partystashitems[iindex].identified = "YES";
			}
		}


		
	

// The equipment pass uses the same slot rule as the preview and charges through the helper that
// takes the item directly.
for (int h = 0; h < 6; ++h)
	{
		for (int y = 0; y < 12; ++y)
		{
			if ((players[h].playerequipmenttracker[y].Equals("filled")) && (players[h].playerequipment[y].identified.Equals("NO") & shop.id_able_itemclasses.Contains(players[h].playerequipment[y].item_class))) 
			{
				priceyielded = priceyielded +  relevant_price_to_id_at_shop_with_item(players[h].playerequipment[y]);
				players[h].playerequipment[y].identified = "YES";

			}
		}
	}




		// If the total is negative or more than the party's gold, the charge becomes 0. The items
		// above stay identified either way. For example, a cost of 50 with 80 gold leaves 30, and
		// a cost of 120 with 100 gold leaves the gold at 100.
		if ((priceyielded < 0)|((party.partygold - priceyielded) < 0))
		{
		priceyielded = 0;

		}
		party.partygold = party.partygold - priceyielded;

		Music_mgr.play_gold_sound();
		party.invorstashshown = "" + oldinvstashvalue;

		initialise_specials_panel();

	} else if (SpecialsChoiceSelected.Equals("sell_all_cursed")){

	// Sell all cursed: the same filters as its preview (identified "YES", curse of 0 or more,
	// named-item rule), this time removing the items.
	string oldinvstashvalue = "" + party.invorstashshown;
	int priceyielded = 0;

     	party.invorstashshown = "inv";
        for (int iindex = party.partyinvitems.Count-1; iindex > -1; iindex--){
     if (party.partyinvitems[iindex].identified == null){

        }else if (party.partyinvitems[iindex].curse > -1 ){
	if (party.partyinvitems[iindex].identified.Equals("YES")){
		activeitemID = iindex;
		if (party.partyinvitems[activeitemID].overwritten_name.Equals("") |(!willspareitems)){

		priceyielded = priceyielded +  relevant_price_to_sell_to_shop();


		
		party.partyinvitems.RemoveAt(activeitemID );

			}
		}
		}
	}









     party.invorstashshown = "stash";
        for (int iindex = party.partystashitems.Count-1; iindex > -1; iindex--){
     if (party.partystashitems[iindex].identified == null){

        }else if (party.partystashitems[iindex].curse > -1 ){
	if (party.partystashitems[iindex].identified.Equals("YES")){
		activeitemID = iindex;
		if (party.partystashitems[activeitemID].overwritten_name.Equals("") |(!willspareitems)){

		priceyielded = priceyielded +  relevant_price_to_sell_to_shop();


		
		party.partystashitems.RemoveAt(activeitemID );

			}
		}
		}
	}



	// The same minimum payout of 1 gold as the other sell branches, including when nothing
	// qualified.
	if ((priceyielded < 1)||((party.partygold + priceyielded) < 0))
	{
		//can still sell bedsheet
		priceyielded = 1;

	}
		party.partygold = party.partygold + priceyielded;

		Music_mgr.play_gold_sound();
		party.invorstashshown = "" + oldinvstashvalue;

	initialise_specials_panel();

	} else if (SpecialsChoiceSelected.Equals("sell_all_bland")){

	// Sell all bland: removes the items from both lists that is_this_item_bland accepts and that
	// pass the named-item rule.
	string oldinvstashvalue = "" + party.invorstashshown;
	int priceyielded = 0;
		party.invorstashshown = "inv";
        for (int iindex = party.partyinvitems.Count-1; iindex > -1; iindex--){
	
	
		if (is_this_item_bland(party.partyinvitems[iindex])){
			//ableto set this value without worry dashes_or_item_cost already managing the tab used
			activeitemID = iindex;

			if (party.partyinvitems[activeitemID].overwritten_name.Equals("") |(!willspareitems)){
			priceyielded = priceyielded +  relevant_price_to_sell_to_shop();


		
		party.partyinvitems.RemoveAt(activeitemID );

			}

		}
	}










     party.invorstashshown = "stash";
        for (int iindex = party.partystashitems.Count-1; iindex > -1; iindex--){
	
	
		if (is_this_item_bland(party.partystashitems[iindex])){
			//ableto set this value without worry dashes_or_item_cost already managing the tab used
			activeitemID = iindex;
			if (party.partystashitems[activeitemID].overwritten_name.Equals("") |(!willspareitems)){
			priceyielded = priceyielded +  relevant_price_to_sell_to_shop();


		
		party.partystashitems.RemoveAt(activeitemID );

			}
		}
	
	}


	// The bland sale also pays at least 1 gold, and a sum that overflows falls back to 1.
	if ((priceyielded < 1)||((party.partygold + priceyielded) < 0))
	{
		//can still sell bedsheet
		priceyielded = 1;

	}
		party.partygold = party.partygold + priceyielded;

		Music_mgr.play_gold_sound();
		party.invorstashshown = "" + oldinvstashvalue;

		initialise_specials_panel();

	}else {
	// Reached when no known special is selected. Nothing changes in gold or items here.
	Debug.LogError ("with a specialchoiceselect of " + SpecialsChoiceSelected + " the DO IT button should not have been active!");
	}


	// The gold particle effect sits outside the branches, so it plays after every click, including
	// the logged fallback.
	Particles_gold_shopspecial.GetComponent<ParticleSystem>().Play();


}
 

}
