/*
 * Ends a fight in one of three ways (victory, flight or defeat), adds monsters and allies to the
 * fight, and handles player deaths and whose turn it is. Each outcome method opens the result
 * panel, switches the key state to "fight result view" and fills six player rows. Victory also
 * splits experience, rolls spellbooks, applies the gold bonus and picks the leave buttons.
 * Monsters and allies are appended to the calculator's lists, and their list positions become the
 * IDs in the matching active lists. playeracting, accepting_player_input, interruptclicked and
 * spellbookshown_index are shared between the turn methods and the result and spellbook buttons.
 */
using UnityEngine;
using SpriteTile;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class FightSceneManagement : ManagersThatResizeStuff
{

private void execute_victory(){//really a victory

  SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
  Music_mgr.stop_music();
  Music_mgr.play_fanfare_sound();

  // True when quest 60 is "fulfilled" or "rewarded". It is passed to calculate_playerstats for any
  // player who levels up.
  bool need_skip_check = (party.what_is_queststatus(60) == "fulfilled") || (party.what_is_queststatus(60) == "rewarded");

  // The end fight returns here and goes straight to the aftermath, so none of the experience, book
  // or loot steps below run for it.
  if( this_is_endfight ) {
    Debug.LogWarning("end fight won !!");
    LoadingPopupPanel.SetActive(true);
    // is_endboss_achievement_triggered(true) is called inside the log string, so deleting this log
    // line also removes that call.
    Debug.Log("check for endboss ach said (set to TRUE after if it said false): "+DM.GetComponent<SaveLoadScript>().is_endboss_achievement_triggered(true));
    SceneMgr.GetComponent<SceneManagement>().go_to_aftermath();
    return;
  }

  // The special arena only records the wave and returns, so no spawner kills, experience or loot
  // are handled for it.
  if( this_is_MIN_based_specialarena ) {
    arenaMgr.record_wave_success();
    return;
  }

// Each spawner group in the encounter is recorded as killed. This happens before the panels open
// and only on a normal victory.
for(int i=0;i<this.encounter_spawnerIDs.Count;i++){
  party.record_spawnergroupkill( this.encounter_spawnerIDs[i] );
}

FightResultPanel.SetActive(true);
FightResultContentPanel.SetActive(true);
FightStatsPanel.SetActive(false);

SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("fight result view");

//==== justice for all the living and fled

int divisor = 0;
// Builds weighted shares: each living player counts 10 and each fled player counts 2. Four alive,
// one fled and one dead give 4*10 + 2 = 42. If nobody is alive or fled the divisor stays 0, but
// then neither experience branch below runs, so it is never divided by.
for(int i=0;i<6;i++){
  if( calculator.fight_playerdata[i].status.Equals("alive") ){
    divisor = divisor + 10;
  } else if( calculator.fight_playerdata[i].status.Equals("fled") ){
    divisor = divisor + 2;
  }
}

int numberoflevels = 0;

for(int i=0;i<6;i++){
  int expgained = 0;
  numberoflevels = 0;

  //give exp
  if( calculator.fight_playerdata[i].status.Equals("alive") ){
    // A living player gets 10 shares, with a floor of 2. With exp_earned 420 and divisor 42 that
    // is 420*10/42 = 100, and a fled player gets 420*2/42 = 20, with a floor of 1.
    expgained = Mathf.Max( 2, exp_earned * 10 / divisor );

    // The third argument turns the caps on unless god_nofightcaps is set. The returned x is taken
    // as levels gained, and y replaces expgained with the amount actually granted.
    Int2 giveback = players[i].gain_exp( expgained, difficulty, !DM.GetComponent<SaveLoadScript>().god_nofightcaps );
    numberoflevels = giveback.x;
    expgained = giveback.y;


  } else if( calculator.fight_playerdata[i].status.Equals("fled") ){
    expgained = Mathf.Max( 1, exp_earned * 2 / divisor );
    Int2 giveback = players[i].gain_exp( expgained, difficulty, !DM.GetComponent<SaveLoadScript>().god_nofightcaps );
    numberoflevels = giveback.x;
    expgained = giveback.y;
  }


  FightResult_playerpics[i].GetComponent<Image>().sprite = pic_ref.give_playerclass_pic( players[i].plclass, players[i].plpic_index );

  // Zero covers dead players and any gain that came back as 0. A player at under 1 HP is labelled
  // DEAD; anyone else is shown the remaining experience needed.
  if( expgained == 0 ){
    FightResult_exptext[i].GetComponent<Text>().text = "NO XP";
    if( players[i].plhp < 1 ){
      FightResult_leveltext[i].GetComponent<Text>().text = "(DEAD)";
    } else {
      FightResult_leveltext[i].GetComponent<Text>().text = "(" + players[i].plexpfornextlevel + " MORE TILL NEXT LEVEL)";
    } //eo if dead, not dead
    FightResult_gainedleveltext[i].GetComponent<Text>().text = string.Empty;

  } else { //xp was gained, player alive or fled

    if( !DM.GetComponent<SaveLoadScript>().god_nofightcaps ){
      // This only limits the number shown. gain_exp has already applied the experience, and
      // expgained is not used afterwards except in the text.
      if( expgained > players[i].what_would_xp_cap_be_for_two_levels(difficulty) ){
        expgained = players[i].what_would_xp_cap_be_for_two_levels(difficulty);
      }
    }

    FightResult_exptext[i].GetComponent<Text>().text = "+" + expgained + " XP";
    // Stats are recalculated only when at least one level was gained. Both the one-level and
    // multi-level branches do it.
    if( numberoflevels == 1 ){
      FightResult_leveltext[i].GetComponent<Text>().text = string.Empty;
      FightResult_gainedleveltext[i].GetComponent<Text>().text = "( GAINED A LEVEL ! )";

      game_data.calculate_playerstats(i,need_skip_check );
    } else if( numberoflevels > 1 ){
      FightResult_leveltext[i].GetComponent<Text>().text = string.Empty;
      FightResult_gainedleveltext[i].GetComponent<Text>().text = "( GAINED " + numberoflevels + " LEVELS !! )";

      game_data.calculate_playerstats(i,need_skip_check );
    } else {
      FightResult_leveltext[i].GetComponent<Text>().text = "(" + players[i].plexpfornextlevel + " MORE TILL NEXT LEVEL)";
      FightResult_gainedleveltext[i].GetComponent<Text>().text = string.Empty;
    }
  }

} //eo adding xp

//================ books//
spellbookshown_index = -1;
// Book widgets and their next/prev keys are cleared first, so nothing from a previous result stays
// on screen if no book is found.
FightResult_bookheader.GetComponent<Text>().text = string.Empty;
FightResult_booktitle.GetComponent<Text>().text = string.Empty;
FightResult_bookpic.SetActive(false);
FightResult_bookPlusBtn.SetActive(false);
FightResult_bookMinusBtn.SetActive(false);
SceneMgr.GetComponent<SceneManagement>().change_key_active("fight result next book",false);
SceneMgr.GetComponent<SceneManagement>().change_key_active("fight result prev book",false);

//==== minor spellbook chance found- from monstergroups
List<int> minorspellbookchance_list = new List<int>();
// One chance value per monster group, in encounter order, taken from that group's minor spellbook
// field.
for(int i=0; i<encounter_monstergroupIDs.Count; i++ ){
  minorspellbookchance_list.Add( mon_ref.monstergroups[ encounter_monstergroupIDs[i] ].in_tenthousand_chance_for_minor_spellbookfind );
}

calculator.add_minor_spellbooks( minorspellbookchance_list );

//================ 

FightResult_bookheader.GetComponent<Text>().color = Color.white;
FightResult_booktitle.GetComponent<Text>().color = Color.white;

// A reportable result takes the book area and shows header and body in cyan capitals. In that case
// the earned spellbooks are not rolled at all.
if( calculator.is_this_a_reportable_fightresult ){
  
FightResult_bookheader.GetComponent<Text>().text = string.Empty + calculator.to_be_reported_as_headerresult.ToUpper();
  FightResult_bookheader.GetComponent<Text>().color = Color.cyan;

  FightResult_booktitle.GetComponent<Text>().text = string.Empty + calculator.to_be_reported_as_bodyresult.ToUpper();
  FightResult_booktitle.GetComponent<Text>().color = Color.cyan;

} else if( spellbooks_earned.Count > 0 ){ //so books are earned

  // The index is set to 0 before rolling so that show_spellbook_found displays the first rolled
  // book. next_spellbook and prev_spellbook then move from there.
  spellbookshown_index = 0;

  calculator.roll_and_give_all_spellbooks_found();

  // Earned books can still produce an empty rolled list, in which case the book area stays blank.
  if( spellbooks_rolled.Count > 0 ){
    visualiser.show_spellbook_found(); //shows the first one of the potentially multiple crafted ones
  }
} //eo look at book result

//================ battle won top block
bool isdropbear = false;
// Only the first monster group is checked. The Count guard keeps an encounter with no groups from
// indexing an empty list.
if( (encounter_monstergroupIDs.Count > 0) && (encounter_monstergroupIDs[0] == mon_ref.give_monstergrouptype_index("drop bear")) ){
isdropbear = true;
}

if(!isdropbear){
  FightResultTopText.GetComponent<Text>().text = "YOU ARE VICTORIOUS !";
} else {
  FightResultTopText.GetComponent<Text>().text = "BLOODY OATH !";
}

if( gold_earned > 0 ){
  int alivecount = party.how_many_players_are_alive_and_obsessed_dwarves();

  // The bonus list is indexed by the count of living players returned here, so it needs more
  // entries than that count. A count of 0 or above 6 leaves the gold unchanged.
  if( alivecount > 0 & alivecount < 7 && obsessed_dwarf_gold_bonus.Count > alivecount ){
    
    // Below a million, multiplying first keeps the full percentage, e.g. 500 gold at 120 gives
    // 600. From a million up, dividing first keeps the intermediate product inside int range, at
    // the cost of dropping the last two digits before scaling.
    if( gold_earned < 1000000 ){
      gold_earned = ( gold_earned * obsessed_dwarf_gold_bonus[ alivecount ] ) / 100;
    } else {
      gold_earned = ( gold_earned / 100 ) * obsessed_dwarf_gold_bonus[ alivecount ];
    }
  }
}

//================ battle won lower block

if( loot_earned.Count > 0 ){

  // With items found, the loot button and the take-all toggle key are enabled and the no-items
  // button is hidden. The gold-only and empty cases below do the reverse.
  FightResultLootText.GetComponent<Text>().text = "YOU FIND " + gold_earned + " GOLD AND " + loot_earned.Count + " ITEMS.";

  FightResult_LeaveFightNoItemsBtn.SetActive(false);
  SceneMgr.GetComponent<SceneManagement>().change_key_active("leave fight no items",false);
  FightResult_LeaveFightGetLootBtn.SetActive(true);
  SceneMgr.GetComponent<SceneManagement>().change_key_active("leave fight get items",true);
  SceneMgr.GetComponent<SceneManagement>().change_key_active("take all toggle",true);

  // Sets the loot button text and the toggle buttons to match the party's current take-all
  // setting.
  set_justtake_visuals();

} else if( gold_earned > 0 ) {
  FightResultLootText.GetComponent<Text>().text =  "YOU FIND " + gold_earned + " GOLD BUT NO ITEMS.";
  FightResult_LeaveFightNoItemsBtn.SetActive(true);
  SceneMgr.GetComponent<SceneManagement>().change_key_active("leave fight no items",true);
  FightResult_LeaveFightGetLootBtn.SetActive(false);
  SceneMgr.GetComponent<SceneManagement>().change_key_active("leave fight get items",false);
  SceneMgr.GetComponent<SceneManagement>().change_key_active("take all toggle",false);

} else {
  FightResultLootText.GetComponent<Text>().text =  "YOU FOUND NEITHER GOLD NOR ITEMS.";
  FightResult_LeaveFightNoItemsBtn.SetActive(true);
  SceneMgr.GetComponent<SceneManagement>().change_key_active("leave fight no items",true);
  FightResult_LeaveFightGetLootBtn.SetActive(false);
  SceneMgr.GetComponent<SceneManagement>().change_key_active("leave fight get items",false);
  SceneMgr.GetComponent<SceneManagement>().change_key_active("take all toggle",false);
}

//================ end battle: spell/skill gain reporting text
List<string> spellskilltexts = calculator.provide_spellskillgainPlusTexts();
// The calculator's list is read at indices 0 to 5, one text per player row.
for(int i=0; i<6;i++){
  FightResult_gainedspellskilltext[i].GetComponent<Text>().text = spellskilltexts[i];
}

}//end victory

/// <summary>
/// Exactly one of the enable and disable buttons is left active. toggle_takeall relies on that to
/// tell the current setting.
/// </summary>
private void set_justtake_visuals(){
  if( party.just_take_items_after_fight ){
    FightResult_LeaveFight_items_btn_text.GetComponent<Text>().text = "TAKE ALL AND LEAVE";
    FightResult_JustTakeDisableBtn.SetActive( true );
    FightResult_JustTakeEnableBtn.SetActive( false );
  } else {
    FightResult_LeaveFight_items_btn_text.GetComponent<Text>().text = "CHECK ITEMS";
    FightResult_JustTakeDisableBtn.SetActive( false );
    FightResult_JustTakeEnableBtn.SetActive( true );
  }
}

public void toggle_takeall(){
// If the disable button is showing, take-all is currently on and gets switched off; the enable
// button means the reverse. If neither is active nothing changes except the warning.
if( FightResult_JustTakeDisableBtn.activeSelf ) {
      JustTake_disable_click();
} else if( FightResult_JustTakeEnableBtn.activeSelf ) {
      JustTake_enable_click();
} else {
Debug.LogWarning("just take toogle should not be accepted");
}
}

//ON GAME
//change to enable rule
public void JustTake_enable_click(){
  // Sets the party flag, then refreshes the button text and toggle buttons from it.
  party.just_take_items_after_fight = true;
  set_justtake_visuals();
}

//change to disable rule
public void JustTake_disable_click(){
  // Clears the party flag, then refreshes the button text and toggle buttons from it.
  party.just_take_items_after_fight = false;
  set_justtake_visuals();
}

//==============================

private void execute_fled(){

  // Flight grants no experience and no loot. Only the no-items leave button and its key stay
  // enabled.
  SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
  Music_mgr.stop_music();

  FightResultPanel.SetActive(true);
  FightResultContentPanel.SetActive(true);
  FightStatsPanel.SetActive(false);

  SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("fight result view");

  for(int i=0;i<6;i++){
    FightResult_playerpics[i].GetComponent<Image>().sprite = pic_ref.give_playerclass_pic( players[i].plclass, players[i].plpic_index );
    FightResult_gainedleveltext[i].GetComponent<Text>().text = string.Empty;

    // Every player whose status is not "fled" is labelled DEAD here, whatever their status
    // actually is.
    if( calculator.fight_playerdata[i].status.Equals("fled") ){
      FightResult_exptext[i].GetComponent<Text>().text = "NO XP";
      FightResult_leveltext[i].GetComponent<Text>().text = "(FLED)";
    } else {
      FightResult_exptext[i].GetComponent<Text>().text = "NO XP";
      FightResult_leveltext[i].GetComponent<Text>().text = "(DEAD)";
    }
  }

  //================ books
  spellbookshown_index = -1;
  FightResult_bookheader.GetComponent<Text>().text = string.Empty;
  FightResult_booktitle.GetComponent<Text>().text = string.Empty;
  FightResult_bookpic.SetActive(false);
  FightResult_bookPlusBtn.SetActive(false);
  FightResult_bookMinusBtn.SetActive(false);
  SceneMgr.GetComponent<SceneManagement>().change_key_active("fight result next book",false);
  SceneMgr.GetComponent<SceneManagement>().change_key_active("fight result prev book",false);


  FightResultTopText.GetComponent<Text>().text = "YOU FLED THE BATTLE. SMALL EXPERIENCE LOSS.";
  
  FightResultLootText.GetComponent<Text>().text = string.Empty;
  FightResult_LeaveFightNoItemsBtn.SetActive(true);
  FightResult_LeaveFightGetLootBtn.SetActive(false);
  SceneMgr.GetComponent<SceneManagement>().change_key_active("leave fight no items",true);
  SceneMgr.GetComponent<SceneManagement>().change_key_active("leave fight get items",false);
  SceneMgr.GetComponent<SceneManagement>().change_key_active("take all toggle",false);

List<string> spellskilltexts = calculator.provide_spellskillgainPlusTexts();
  for(int i=0; i<6;i++){
  FightResult_gainedspellskilltext[i].GetComponent<Text>().text = spellskilltexts[i];
}

  // The game-over sound is played last, after all text is set.
  Music_mgr.play_gameover_sound();

}


/// <summary>
/// There are three paths. The arena restores party stats and shows its fail screen without the
/// result panel. The end fight shows its own defeat panel and returns. Every other fight fills the
/// normal result panel.
/// </summary>
private void execute_defeat(){

  SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();

  if( this_is_MIN_based_specialarena ) {
    arenaMgr.return_party_stats_after_whatever_result();
    arenaMgr.show_challenge_fail_screen();
  } else if( this_is_endfight ) {

    Music_mgr.stop_music();
    Music_mgr.play_gameover_sound();
    FightEndfightDefeatPanel.SetActive(true);
    return;
  } else {


  Music_mgr.stop_music();

  FightResultPanel.SetActive(true);
  FightResultContentPanel.SetActive(true);
  FightStatsPanel.SetActive(false);

  SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("fight result view");

  for(int i=0;i<6;i++){
    FightResult_playerpics[i].GetComponent<Image>().sprite = pic_ref.give_playerclass_pic( players[i].plclass, players[i].plpic_index );
    FightResult_gainedleveltext[i].GetComponent<Text>().text = string.Empty;

    if( calculator.fight_playerdata[i].status.Equals("fled") ){
      FightResult_exptext[i].GetComponent<Text>().text = "NO XP";
      FightResult_leveltext[i].GetComponent<Text>().text = "(FLED)";
    } else {
      FightResult_exptext[i].GetComponent<Text>().text = "NO XP";
      FightResult_leveltext[i].GetComponent<Text>().text = "(DEAD)";
    }
  }

  

  spellbookshown_index = -1;
  FightResult_bookheader.GetComponent<Text>().text = string.Empty;
  FightResult_booktitle.GetComponent<Text>().text = string.Empty;
  FightResult_bookpic.SetActive(false);
  FightResult_bookPlusBtn.SetActive(false);
  FightResult_bookMinusBtn.SetActive(false);
  SceneMgr.GetComponent<SceneManagement>().change_key_active("fight result next book",false);
  SceneMgr.GetComponent<SceneManagement>().change_key_active("fight result prev book",false);


  FightResultTopText.GetComponent<Text>().text = "YOU WERE DEFEATED. YOU LOST SOME EXPERIENCE.";
  
  FightResultLootText.GetComponent<Text>().text = "YOUR CONSCIOUSNESS FADES...";
  FightResult_LeaveFightNoItemsBtn.SetActive(true);
  FightResult_LeaveFightGetLootBtn.SetActive(false);
  SceneMgr.GetComponent<SceneManagement>().change_key_active("leave fight no items",true);
  SceneMgr.GetComponent<SceneManagement>().change_key_active("leave fight get items",false);
  SceneMgr.GetComponent<SceneManagement>().change_key_active("take all toggle",false);

  Music_mgr.play_gameover_sound();

  // This must run before the check below, because it is what sets fightdeath_ch3 on one of its
  // paths.
  remember_circumstances_of_death();

  if(fightdeath_ch3){
    // This replaces the "consciousness fades" line set above.
    FightResultLootText.GetComponent<Text>().text = "YOU FEEL AS IF THE GROUND OPENS AND YOU SINK...";
  }

List<string> spellskilltexts = calculator.provide_spellskillgainPlusTexts();
  for(int i=0; i<6;i++){
  FightResult_gainedspellskilltext[i].GetComponent<Text>().text = spellskilltexts[i];
}


}//end if arena check

}//end defeat

/// <summary>
/// Chooses between two ways of handling the party's death, using the same quest 60 test as victory.
/// </summary>
private void remember_circumstances_of_death(){
  bool need_skip_check = (party.what_is_queststatus(60) == "fulfilled") || (party.what_is_queststatus(60) == "rewarded");
  if( need_skip_check ) {
    // A fulfilled quest 131 is first marked rewarded. If that leaves it "rewarded", the next check
    // skips it; any other status is marked fulfilled.
    if( party.what_is_queststatus(131) == "fulfilled" ) {
      party.update_partyquest_as_rewarded(131,0,0,DM.GetComponent<SaveLoadScript>().what_is_difficulty());
    }
    if( party.what_is_queststatus(131) == "rewarded" ) {
      //already has line jumper
    } else {
      party.update_quest_as_fulfilled(131, true);
    }
    fightdeath_ch3 = true;

  } else { //normal gameover
    // The two flags report whether the death happened on map 20 or map 27. After the death
    // message, the party is placed on map 2 at 92,112 with the place name SHELTER.
    party.register_circumstances_of_partydeath(party.currentmap == 20,party.currentmap == 27,false);
  WorldMgr.GetComponent<WorldInput>().display_death_message();

    party.posx = 92;
    party.posy = 112;
    party.currentmap = 2;
    party.placename = "SHELTER";
  }

}

//==============================

public void next_spellbook(){
  // Moves forward only while another rolled book exists past the current index. A click beyond the
  // end is logged as an error.
  if( spellbooks_rolled.Count > (spellbookshown_index+1) ){
    spellbookshown_index++;
    visualiser.show_spellbook_found();
  } else {
    Debug.LogError("spellbook + should not have been visible, yet click occured");
  }
}

public void prev_spellbook(){
  // Moves back only from an index above 0, so it cannot go below the first book.
  if( spellbookshown_index > 0 ){
    spellbookshown_index--;
    visualiser.show_spellbook_found();
  } else {
    Debug.LogError("spellbook - should not have been visible, yet click occured");
  }
}

//==============================

public void add_message_just_to_fightlog(string message){
  // Only adds to the fight log; nothing is shown on screen.
  fightlogtext.Add(message);
}

/// <summary>
/// The message is always stored and logged. It is only flashed on screen when fight messages are
/// wanted, at the top or bottom position set by message_at_top.
/// </summary>
public void show_message_short_retainer(string message) {
  messagetext = message;
  fightlogtext.Add(message);

  if(fight_messages_wanted){
    
    if( message_at_top ){
      FightmessageChoice_TopText.GetComponent<TextFlashing>().show_text_and_start_fading(message, fight_messages_fadetime);
    } else {
      FightmessageChoice_BottomText.GetComponent<TextFlashing>().show_text_and_start_fading(message, fight_messages_fadetime);
    }
  }
}



public void show_fire_hit_to_player(int pl) {

  // Indices 0 to 5 are party members; anything higher is an ally at all_allies[pl - 6], so pl 7
  // reads all_allies[1].
  if( pl < 6 ){
    visualiser.show_particles_fire_immediate( calculator.fight_playerdata[ pl ].posx, calculator.fight_playerdata[ pl ].posy );
  } else {
    visualiser.show_particles_fire_immediate( calculator.all_allies[ pl - 6 ].posx, calculator.all_allies[ pl - 6 ].posy );
  }
}

public void show_magic_hit_to_player(int pl) {
}



public void show_cold_hit_to_monster(int mid) {
  // mid indexes all_monsters directly; the position is read from that entry.
  visualiser.show_particles_cold_immediate( calculator.all_monsters[ mid ].posx, calculator.all_monsters[ mid ].posy );
}

public void show_fire_hit_to_monster(int mid) {
  visualiser.show_particles_fire_immediate( calculator.all_monsters[ mid ].posx, calculator.all_monsters[ mid ].posy );
}

public void show_magic_hit_to_monster(int mid) {
}

//======================================================

public void process_playerdeath(int pl) {
  // Status, HP and SP are zeroed first. Deaths are not counted in the special arena.
  calculator.fight_playerdata[pl].status = "dead";
  players[pl].plhp = 0;
  players[pl].plsp = 0;

  if(!this_is_MIN_based_specialarena){
    players[pl].facts_deaths = players[pl].facts_deaths + 1;
  }  

  visualiser.show_particles_death( calculator.fight_playerdata[ pl ].posx, calculator.fight_playerdata[ pl ].posy );
  remove_player( pl );
  Music_mgr.play_fight_sound("playerdeath");  
  calculator.update_all_monsterhpbars(); //in case the player was the target of the monster, his name has to go
}

/// <summary>
/// Takes the player off the board and ends every active spell aimed at them, along with their own
/// self-cast wind effect. The list is walked backward so that removing spell i does not shift the
/// entries still to be visited.
/// </summary>
private void remove_player(int pl) {

  undraw_player(pl);
  update_playerdisplay(pl);
  bool rework_display = false;


  int count = calculator.active_fightspells.Count;
  for(int i = count - 1 ; i > -1 ; i--) { 
    fightspellClass curspell = calculator.active_fightspells[i];

    if( curspell.targetgroup.Equals("player") &
      (curspell.targetID == pl) ){

      if( (curspell.origin_ID == 55) & (curspell.origin_spellskill.Equals("skill")) ){ //wind of death ALWAYS special case the caster still takes 1/3 dmg
          // The fraction is 0.3 minus 0.01 per spell level, times the caster's current HP. At
          // level 5 with 200 HP that is 0.25*200 = 50 damage.
          int selfdamage = (int)( (0.3f - (0.01f*curspell.thelevel) ) * players[ curspell.caster_id ].plhp );

          bool just_killed_him = take_damage_and_show_damagetext_and_vibrate( curspell.caster_id, selfdamage, "damage" );
          // The pronoun must be set before either message below uses it.
          gender_cof = "his";
          if(!players[curspell.caster_id].is_male) {
            gender_cof = "her";              
          }
          if( just_killed_him ){

            show_message_short_retainer(players[curspell.caster_id].playername + " dies from the death penalty of " + gender_cof + " oath!");

            // The caster's death goes through the full death path, including its own remove_player
            // pass.
            process_playerdeath( curspell.caster_id );

            Debug.LogWarning("technically impossible, but 1/3 of hp gone and player "+ curspell.caster_id +" is dead ..."); //yet ok, this is not a warning either- as it is just fight-end chaos
          } else {
            show_message_short_retainer(players[curspell.caster_id].playername + " suffers " + selfdamage + " damage as " + players[pl].playername + " has died under "+gender_cof+" watch!");
          }
      }


      // Setting the timer to -1 marks the spell as expired before it is removed.
      calculator.active_fightspells[i].timeleft = -1;
      remove_fightspell( i );
      rework_display = true;
      

    } else if( curspell.origin_ID == 55 & curspell.origin_spellskill.Equals("skill") & curspell.caster_id == pl ) {
//as it is a nonchannel cast ( on self ), there will be no target, yet the effect should be ended
      
      calculator.active_fightspells[i].timeleft = -1;
      remove_fightspell( i );
      rework_display = true;
    }
  }

  // The spell display is refreshed once after the loop, and only if at least one spell was
  // removed.
  if( rework_display ) {
      update_fightspelldisplay();
  }

}//end remove_plater






private void clear_playervisuals(int pl) {
  // Deletes the player's tile on layers 2 through 9 at their fight position.
  int posx = calculator.fight_playerdata[pl].posx;
  int posy = calculator.fight_playerdata[pl].posy;
  for(int i=2;i<10;i++) {
    Tile.DeleteTile(new Int2(posx,posy),i);
  }
}

//==============================

private void register_new_monster(int monsterclassID, bool is_this_a_real_boss, bool is_it_just_immune_to_flee_like_a_boss, int location_x, int location_y, bool minion_less_XP, bool was_ally_so_no_xp) {

  // Builds a fight monster from its class and adds it to all_monsters. Its index in that list is
  // recorded in the active list, and that index is the ID used elsewhere.
  monsterclass mcl = mon_ref.monstertypes[ monsterclassID ];

  fightmonsterclass newmonster = new fightmonsterclass();
  newmonster.still_active = true;

  newmonster.is_a_real_boss = is_this_a_real_boss;
  newmonster.is_immune_to_bossdeath_as_if_a_boss = is_it_just_immune_to_flee_like_a_boss;

  newmonster.posx = location_x;
  newmonster.posy = location_y;
  newmonster.picid = mcl.picture_id;
  newmonster.monstertype = monsterclassID;
  newmonster.minion_for_XP = minion_less_XP;
  newmonster.used_to_be_ally = was_ally_so_no_xp;
  newmonster.last_player_to_hurt_him = -1; //special case - no-one

  int frames = mcl.initial_fightstartdelay;
  // Random.Range with ints excludes the maximum. For frames 100 the start timer falls between 30
  // and 187.
  newmonster.monstertimer = Random.Range( (int)(frames * 0.3f), (int)(frames * 1.7f) + 18 );
     if(deebug_movedecisions){
       Debug.Log("start time for mon set to "+ frames);
     }



  newmonster.effectsscheduler = Random.Range(1,46); //just has to be random, with a very broad range and take 1 away in the start (or check if 1)
  
  newmonster.stunticker = 0;
  newmonster.stuntype = "none";
  newmonster.poisonticker = 0;
  newmonster.bleedeffect = 0;
  newmonster.coldeffect = 0;
  newmonster.preferredtarget = -1; //-1 means none, so random one is chosen for no aggro
  
  newmonster.mc = mcl;
  
  // Adding 1 makes hp_max itself reachable, because the integer Random.Range excludes its maximum.
  newmonster.hpmax = Random.Range(mcl.hp_min, mcl.hp_max+1);

  int shift;
  // For class 136 each player adds a sixth of their level plus level-ups, plus a further sixth of
  // anything above 150. Six players at 60 give 6*10 = 60, so HP becomes max(hp*60, hp*120) =
  // hp*120; one player at 180 alone adds 30 + 5 = 35.
  if( monsterclassID == 136 ) { //ch3
    shift = 0;
    for(int i=0;i<6;i++) {
      shift += (players[i].pllevel+players[i].pllevelups)/6;
      if( (players[i].pllevel+players[i].pllevelups) > 150){
        shift += ((players[i].pllevel+players[i].pllevelups)-150) / 6;
      }
    }
    newmonster.hpmax = Mathf.Max(newmonster.hpmax*shift, newmonster.hpmax * 120);
  } else if( difficulty > 5) {
    // Each difficulty step above 5 adds 15%, so difficulty 7 gives 130% HP. Below 3 each step
    // removes 15%, so difficulty 1 gives 70%.
    newmonster.hpmax = (newmonster.hpmax*(100+(15*(difficulty-5))))/100;    
  } else if( difficulty < 3) {
    newmonster.hpmax = (newmonster.hpmax*(100-(15*(3-difficulty))))/100;
  }

  // The percentage factor from the save script is applied after the difficulty scaling; 100 leaves
  // HP unchanged.
  int gendef = (newmonster.hpmax * DM.GetComponent<SaveLoadScript>().god_monpowerfactor) / 100;
  newmonster.hpmax = gendef;

newmonster.hp = newmonster.hpmax;
newmonster.hpregen = mcl.hp_regen;
newmonster.hpsmallcount = 0; //starts cut off (breakes if only 40%); if counter is for 50 points, 4 means 40 hp pooled and 1 means 10 hp 


newmonster.spmax = Random.Range(mcl.sp_min, mcl.sp_max+1);
newmonster.sp = newmonster.spmax;
newmonster.spregen = mcl.sp_regen;
newmonster.spsmallcount = 0;

// One recharge timer per action, in the same order as mcl.actions. Each starts at a random value
// from the action's min up to, but not including, its max.
newmonster.action_rechargetimers = new List<int>();
for(int i=0,count=mcl.actions.Count;i<count;i++){
newmonster.action_rechargetimers.Add( Random.Range( newmonster.mc.actions[i].recharge_start_at_fightcommence_min, newmonster.mc.actions[i].recharge_start_at_fightcommence_max ) );
}

    calculator.all_monsters.Add(newmonster);
    calculator.active_monsters_and_their_ID.Add( calculator.all_monsters.Count-1 );
}


public void register_new_ally(int monsterclassID, int location_x, int location_y)
{

  // Builds an ally the same way as a monster, but without boss flags, experience flags or the
  // power factor. Allies get weaker at high difficulty, not stronger.
  monsterclass mcl = mon_ref.monstertypes[ monsterclassID ];
  fightallyclass newally = new fightallyclass();

  newally.status = "alive";
  newally.posx = location_x;
  newally.posy = location_y;
  newally.picid = mcl.picture_id;
  newally.monstertype = monsterclassID;

  int frames = mcl.initial_fightstartdelay;
  newally.monstertimer = Random.Range( (int)(frames * 0.3f), (int)(frames * 1.7f) + 18 );

  newally.effectsscheduler = Random.Range(1,46); //just has to be random, with a very broad range and take 1 away in the start (or check if 1)
  
  newally.stunticker = 0;
  newally.stuntype = "none";
  newally.poisonticker = 0;
  newally.bleedeffect = 0;
  newally.coldeffect = 0;
  newally.last_monster_target = -1;
  newally.mc = mcl;
  
  newally.hpmax = Random.Range(mcl.hp_min, mcl.hp_max+1);

  if( difficulty > 5) {
    // Each difficulty step above 5 removes 10% of ally HP, so difficulty 7 gives 80%. Below 6
    // nothing changes.
    newally.hpmax = (newally.hpmax*(100-(10*(difficulty-5))))/100;    
  }

  newally.hp = newally.hpmax;
  newally.hpregen = mcl.hp_regen;
  newally.hpsmallcount = 0; //starts cut off (breakes if only 40%); if counter is for 50 points, 4 means 40 hp pooled and 1 means 10 hp 


  newally.spmax = Random.Range(mcl.sp_min, mcl.sp_max+1);
  newally.sp = newally.spmax;
  newally.spregen = mcl.sp_regen;
  newally.spsmallcount = 0;

  newally.action_rechargetimers = new List<int>();
  for(int i=0,count=mcl.actions.Count;i<count;i++){
    newally.action_rechargetimers.Add( Random.Range( newally.mc.actions[i].recharge_start_at_fightcommence_min, newally.mc.actions[i].recharge_start_at_fightcommence_max ) );
  }

  calculator.all_allies.Add(newally);


    // Recorded the same way as monsters: the index into all_allies is the ally's ID.
    calculator.active_allies_and_their_ID.Add( calculator.all_allies.Count-1 );


}


//=====abilities, players

private void set_player_acting(int pl){
  // -1 means no player is acting. Any other value means the previous turn was not cleared, which
  // is only logged before being overwritten.
  if( playeracting> -1) {
    Debug.LogWarning("setting playeracting to "+pl+" but it was oddly not -1 before, but "+playeracting);
  }
    playeracting = pl;
}


/// <summary>
/// Only the flag and button change; a waiting turn keeps waiting for input.
/// </summary>
public void auto_Btn_turningOFF(int pl) {
  players[ pl ].plautoactivated = false;
  update_auto_Btn( pl );
}


public void auto_Btn_turningON(int pl) {
  bool moving_along = true;

  players[ pl ].plautoactivated = true;
  update_auto_Btn( pl );

    // If the player switched to auto is the one waiting for input, the wait ends, playeracting is
    // cleared and the fight turn runs on without a manual choice.
    if( (pl == playeracting) & ( accepting_player_input == moving_along ) ){
      accepting_player_input = false;
      playeracting = -1;
      turncode.fightturn();
    }   
}

/// <summary>
/// Decides whether this player's turn is manual or automatic. A manual tactic, a pending auto-abort
/// click or auto switched off all mean manual. Otherwise the abort rule is checked against HP
/// percentages.
/// </summary>
private void pl_acts(int pl) {

bool moving_along = true;

// Must be set before the action choices are shown, since targeting reads playeracting.
set_player_acting( pl ); //used when cursor in move is defined


	AutoInProgressLabel.GetComponent<Text>().text = string.Empty;

	pltactic = players[pl].plautomatic_main_tactic;
	plautointerrupt = players[pl].plautomaticinterrupt;
	plonauto = true;
	plneedtointerrupt = false;
	targettingtype = "normal";
	targettingnumber = -1;
	targettinglevel = -1;


//CHECK IF PLAYER SHOULD BE ON AUTO
	if(     ( pltactic.Equals("manual") ) 
    || ( interruptclicked == moving_along)
          || ( ! players[pl].plautoactivated ) 
                  ) {
        // The abort click is used up on this turn and also switches the player's auto off for
        // later turns.
        if( interruptclicked ) { //auto abort was clicked on this young - so we turn off autoop
          interruptclicked = false;
          players[ pl ].plautoactivated = false;
          update_auto_Btn( pl );
        }
        plonauto = false;
	} else if( ! ( plautointerrupt.Equals("any never") | plautointerrupt.Equals("own never") ) ) {
//CHECK IF INTERRUPT OF PLAYER'S AUTO IS NEEDED

	int pl_hp_perc = calculator.playerhpratio(pl);
	int min_hp_perc = calculator.lowest_plhpratio();

	    // There are four rules: the player's own HP or the lowest party HP, below 50% or 25%. "any
	    // never" and "own never" skip this check altogether.
	    if( (plautointerrupt.Equals("own HP < 50%") & (pl_hp_perc < 50) ) | ( plautointerrupt.Equals("own HP < 25%") & (pl_hp_perc < 25) ) | ( plautointerrupt.Equals("any HP < 50%") & (min_hp_perc < 50)) | ( plautointerrupt.Equals("any HP < 25%") & (min_hp_perc < 25) ) ) {
	      plneedtointerrupt = true;
        newfightmessage = players[pl].playername + "'s auto abort rule was triggered: " + plautointerrupt;      
        show_message_short_retainer(newfightmessage);
	      update_playerdisplay( pl );
	    }
	  } //turn accord to automatic or not and playeraction can be selected

	// A triggered rule turns auto off both for this turn and for later ones.
	if(plneedtointerrupt) {
	  players[ pl ].plautoactivated = false;
	  update_auto_Btn( pl );
	  plonauto = false;
	}

//EO COMAB FOR INTERRUPT

	set_playeraction_start_details( pl );

	// A manual turn highlights the player, shows choices and opens input. An automatic turn hands
	// the player straight to the auto script.
	if ( ! plonauto ) {

		interruptclicked = false;

		setactinghighlight(pl);
		show_playeractionchoices_and_targets( pl );
		accepting_player_input = true;

	} else {

		plauto_script.pl_acts_automatically( pl );
	}

//EO WHETHER PLAYER WILL ACT MANUALLY OR AUTO
} //eo player acts

public void safe_key_force_single_auto_behaviour(){
  bool moving_along = true;
  // Forces one automatic action only while the game is waiting for input from a valid player;
  // otherwise it just logs a warning.
  if( accepting_player_input == moving_along & playeracting > -1){
    plauto_script.pl_acts_automatically( playeracting );
  } else {
    Debug.LogWarning("unacceptable key request for single auto action, as accepting_player_input is "+accepting_player_input+" and playeracting is "+playeracting);
  }
}


//tranform to integers for not having floats there 
public int overclock_manacost_modifier(int level){
// Returns a percentage to avoid floats: level 0 gives 380, level 2 gives 480, i.e. 4.8 times the
// mana cost.
return 380 + (level*50);
}

public int overclock_timing_modifier(int level){
// Also a percentage: level 0 gives 180 and each level adds 10.
return 180 + (level*10);  
}

/// <summary>
/// Finds the cheapest overclocked cost among damage spells in the nine quick-action slots. A spell
/// costing 20 at level 1 costs 430*20/100 = 86. With no damage spell the cost stays at 1,000,000,
/// so the result is true only if the player has at least that much SP.
/// </summary>
public bool any_QAdamagespell_castable_with_overclock_cost(int pl, int level){

  int calced_sp_cost = 1000000;

  for(int i=0; i<9; i++){
    if( (players[pl].plquickactions[i].actiontype.Equals("spell")) && ( spell_ref.is_spell_a_damage_spell(players[pl].plquickactions[i].skillspellnumber) ) ) {

      calced_sp_cost = Mathf.Min(calced_sp_cost, ( overclock_manacost_modifier(level) * spell_ref.manacost_by_level( players[pl].plquickactions[i].skillspellnumber, players[pl].plquickactions[i].skillspelllevel ) / 100) );

    }
  }

return players[pl].plsp >= calced_sp_cost;
} //allows all once one is castable - is the right implementation

} //eo class
