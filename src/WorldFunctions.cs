/*
 * Runs the party side of the overworld map view for a six-member party. It covers the power node
 * prompts, the map spell and daily skill menu with its target step, HP/SP regeneration, the party
 * icon, multi-entry dungeon entrances, and monster movement, spotting and despawning. Almost all
 * state lives on the WorldInput scene object (w_scene), its party object and the players list,
 * which these methods read and change. The mapspell_* fields are the exception, and they link the
 * two steps of a cast: react_to_MapSpellClicked stores caster, id, level and difficulty there, and
 * for targeted effects PlayerSpellTarget_clicked later reads them back to apply the effect and
 * charge the cost. Most loops assume players has six entries, and the monster methods rely on the
 * party's per-group lists staying parallel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using SpriteTile;

/// <summary>
/// Plain class with no base type, so its public fields must be assigned by whatever creates it
/// before any method runs; nearly every method dereferences w_scene, players or DM.
/// </summary>
public class WorldFunctions {

/// <summary>
/// Object carrying the SaveLoadScript component, read here for the difficulty setting.
/// </summary>
public GameObject DM;
public WorldInput w_scene;

/// <summary>
/// Party members by slot; most loops index 0 to 5, so the list needs six entries, and slot 0 is the
/// only allowed target in a solo run.
/// </summary>
[HideInInspector] public List<Playerclass> players;

/// <summary>
/// Set by react_to_MapSpellClicked to 'spell' or 'skill'; it chooses which switch
/// PlayerSpellTarget_clicked runs.
/// </summary>
private string mapspell_target_type;
/// <summary>
/// Party slot of the caster, kept between the spell click and the target click.
/// </summary>
private int mapspell_caster;
/// <summary>
/// Spell or skill id of the pending action.
/// </summary>
private int mapspell_id;
/// <summary>
/// Effective level of the pending action, which is the highest level the caster's proficiency
/// allows, as built in passively_determine_mapspell_multichoices.
/// </summary>
private int mapspell_level;
/// <summary>
/// Difficulty passed in with the spell click; it shifts revival odds, healing aura amounts and
/// skill gain checks.
/// </summary>
private int mapspell_difficulty;


/// <summary>
/// Resets the three power node options to their unavailable text with hidden buttons, then enables
/// manipulate only for the map and quest pairs that node_manipulate_Btn_clicked also accepts.
/// </summary>
public void prepare_powernode_view () {
	w_scene.PowerNodeTopStatementText.GetComponent <Text> ().text = "YOU STAND BEFORE A FLOATING, PULSATING BALL OF RAW ENERGY. YOU HAVE NEVER FELT ANYTHING MORE POWERFUL.";
	w_scene.PowerNodeTakeText.GetComponent <Text> ().text = "YOU DO NOT KNOW HOW TO TAKE IT";
	w_scene.PowerNodeTakeBtn.SetActive (false);
	w_scene.PowerNodeManipulateText.GetComponent <Text> ().text = "YOU DO NOT KNOW HOW TO MANIPULATE IT";
	w_scene.PowerNodeManipulateBtn.SetActive (false);
	w_scene.PowerNodeDestroyText.GetComponent <Text> ().text = "YOU DO NOT KNOW HOW TO DESTROY IT";
	w_scene.PowerNodeDestroyBtn.SetActive (false);
	
	// Quest status is compared as a string. Only 'open' offers the manipulation, while a finished
	// quest on map 75 shows the already-done text with the button hidden; any other map keeps the
	// defaults set above.
	if (w_scene.party.currentmap == 75 & w_scene.party.what_is_queststatus(129).Equals("open")) {
		w_scene.PowerNodeManipulateText.GetComponent <Text> ().text = "TOUCH IT WITH THE DEMON EGG";
		w_scene.PowerNodeManipulateBtn.SetActive (true);
	} else if (w_scene.party.currentmap == 90 & w_scene.party.what_is_queststatus(132).Equals("open")) {
		w_scene.PowerNodeManipulateText.GetComponent <Text> ().text = "TOUCH IT WITH THE DEMON EGG";
		w_scene.PowerNodeManipulateBtn.SetActive (true);
	} else if (w_scene.party.currentmap == 75 & (w_scene.party.what_is_queststatus(129).Equals("fulfilled") | w_scene.party.what_is_queststatus(129).Equals("rewarded")) ) {
		w_scene.PowerNodeManipulateText.GetComponent <Text> ().text = "YOU ALREADY CORRUPTED THIS POWER NODE";
		w_scene.PowerNodeManipulateBtn.SetActive (false);
	}
}

/// <summary>
/// Must see the same map and quest state that prepare_powernode_view showed. It swaps the node
/// tile, closes the panel and hands over to the matching scene transition; any other state only
/// logs an error.
/// </summary>
public void node_manipulate_Btn_clicked () {
		if (w_scene.party.currentmap == 75 & w_scene.party.what_is_queststatus(129).Equals("open")) {
			// Writes tile 131 at this node's fixed coordinates before the panel closes and the
			// scene transition starts.
			Tile.SetTile (new Int2 (157, 120), 1, 2,  131);
			w_scene.PowerNodeManipulateBtn.SetActive (false);
			w_scene.PowerNodePanel.SetActive(false);
			w_scene.SceneMgr.GetComponent<SceneManagement>().go_to_first_node_corruption();
		} else if (w_scene.party.currentmap == 90 & w_scene.party.what_is_queststatus(132).Equals("open")) {
			Tile.SetTile (new Int2 (190, 175), 1, 2,  131);
			w_scene.PowerNodeManipulateBtn.SetActive (false);
			w_scene.PowerNodePanel.SetActive(false);
			w_scene.SceneMgr.GetComponent<SceneManagement>().go_to_second_node_corruption();
		} else {
			Debug.LogError ("node manipulation btn not supposed to be clicked.  map is " + w_scene.party.currentmap + " and quest 129: " + w_scene.party.what_is_queststatus(129) + " and quest 132: " + w_scene.party.what_is_queststatus(132));
		}
}

#region map spells

	/// <summary>
	/// Entry point for the map spell menu. It rebuilds the choice lists first, because
	/// display_mapspells reads them and the scroll offsets they reset, then draws all six rows and
	/// opens the chooser with the target panel closed.
	/// </summary>
	public void determine_and_show_mapspell_multichoices () {

		passively_determine_mapspell_multichoices ();
		for (int pl = 0; pl < 6; pl++) {
			display_mapspells (pl);
		}

		w_scene.SpellChoiceWarningLabel.GetComponent<Text>().text = string.Empty;
		w_scene.SpellChoiceTargetWarningLabel.GetComponent<Text>().text = string.Empty;
		w_scene.ChooseMapSpellTargetPanel.SetActive(false);
		w_scene.ChooseMapSpellPanel.SetActive(true);

	}

	/// <summary>
	/// Builds five lists indexed by party slot. Each inner list holds one entry per usable action
	/// in the same order, so index i of the type, id, level and executable lists always describes
	/// the same action. A dead member still gets empty inner lists, so the outer index keeps
	/// matching the party slot.
	/// </summary>
	public void passively_determine_mapspell_multichoices () {

		w_scene.ChoosableSpellSkillType = new List <List<string>>();
		w_scene.ChoosableSpellSkillId = new List <List<int>>();
		w_scene.ChoosableSpellSkillLevels = new List <List<int>>();
		w_scene.ChoosableSpellSkillExecutable = new List <List<bool>>();
		w_scene.ChoosableSpellSkill_firstshown = new List <int>();

		for (int pl = 0; pl < 6; pl++) {
			w_scene.ChooseMapSpellPlayerpics[pl].GetComponent<Image>().sprite = w_scene.pic_ref.give_playerclass_pic(players[pl].plclass, players[pl].plpic_index);

			List <string> typelist = new List <string>();
			List <int> idlist = new List<int>();
			List <int> levellist = new List<int>();
			List <bool> enoughresourceslist = new List <bool>();
			
			if (players[pl].plhp > 0) {
				w_scene.ChooseMapSpellPlayerdeathoverlay[pl].SetActive(false);
				w_scene.ChooseMapSpellPlayerdeathoverlay2[pl].SetActive(false);

				
				// Spell ids start at 1. A spell is listed only when proficiency is above 0 and its
				// map-view flag is set, at the highest level that proficiency allows. It counts as
				// executable when that level's mana cost fits current SP, so cost 12 with 10 SP
				// lists it but marks it not executable.
				for (int sp = 1, skillcount = players[pl].plspelllevels.Count; sp < skillcount; sp++) {
					int currentprof = players[pl].what_is_spell_prof(sp, true);
					int currentmaxlevel = w_scene.spell_ref.max_spelllevel_at_prof(sp, currentprof);

					if (currentprof > 0 && w_scene.spell_ref.spells_data[sp].spell_usable_in_mapview) {
						typelist.Add ("spell");
						idlist.Add(sp);
						levellist.Add(currentmaxlevel);
						int resourcecost = w_scene.spell_ref.manacost_by_level (sp, currentmaxlevel);
						enoughresourceslist.Add(resourcecost <= players[pl].plsp);
					}
				}


				//iterate through regular skills to add applicable ones
				for (int sk = 1, skillcount = players[pl].plskilllevels.Count; sk < skillcount; sk++) {
					int currentprof = players[pl].what_is_skill_prof(sk, true);
					int currentmaxlevel = w_scene.skill_ref.max_skilllevel_at_prof(sk, currentprof);
					
					// Only daily skills usable in map view are listed; executable means the
					// skill's tracker still holds more than 0 charges.
					if (currentprof > 0 && w_scene.skill_ref.skills_data[sk].skilltype.Equals("daily") & w_scene.skill_ref.skills_data[sk].skill_usable_in_mapview == true) {
						typelist.Add("skill");
						idlist.Add(sk);
						levellist.Add(currentmaxlevel);
						enoughresourceslist.Add(players[pl].what_is_tracker(sk) > 0);
					}
				}
			} else {
				w_scene.ChooseMapSpellPlayerdeathoverlay[pl].SetActive(true);
				w_scene.ChooseMapSpellPlayerdeathoverlay2[pl].SetActive(true);
			}
			w_scene.ChoosableSpellSkillType.Add (typelist);
			w_scene.ChoosableSpellSkillId.Add (idlist);
			w_scene.ChoosableSpellSkillLevels.Add(levellist);
			w_scene.ChoosableSpellSkillExecutable.Add(enoughresourceslist);
			// This member's scroll offset starts at the top of the list.
			w_scene.ChoosableSpellSkill_firstshown.Add(0);
		}
	}
	

	
	/// <summary>
	/// Draws one member's row of six slots, starting at that member's scroll offset, and hides
	/// slots past the end of the list. The up arrow shows when the offset is above 0. The down
	/// arrow shows only when entries remain past the six visible ones: 8 entries at offset 0 show
	/// it, but at offset 2 they do not, since 8 &gt; 8 is false.
	/// </summary>
	public void display_mapspells (int pl) {
		
		for (int i = 0; i < 6; i++) {
			int itemindex = w_scene.ChoosableSpellSkill_firstshown[pl] + i; //the actual index of the spell/skill in the relevant arrays
			
			//show that slot
			if (itemindex < w_scene.ChoosableSpellSkillType[pl].Count & itemindex < w_scene.ChoosableSpellSkillId[pl].Count) {
				string type = w_scene.ChoosableSpellSkillType[pl][itemindex];
				int level = w_scene.ChoosableSpellSkillLevels[pl][itemindex];
				w_scene.ChooseMapSpellLevel[pl][i].GetComponent<Image>().sprite  = w_scene.pic_ref.give_romannumber_overlay (level);
				if (type.Equals("spell")) {
					int thespellid = w_scene.ChoosableSpellSkillId[pl][itemindex];
					int manacost = w_scene.spell_ref.manacost_by_level(thespellid, level);
					// Charges shown for a spell are how many casts current SP pays for, e.g. 45 SP
					// at cost 10 gives 4; Max(1, ...) keeps a zero cost from dividing by zero.
					int spchargesleft = ( (players[pl].plsp) / Mathf.Max(1, manacost) );
					
					w_scene.ChooseMapSpellPics[pl][i].GetComponent<Image>().sprite  = w_scene.pic_ref.give_spell_pic (thespellid);
					w_scene.ChooseMapSpellCharges[pl][i].GetComponent<Image>().sprite  = w_scene.pic_ref.give_charges_overlay (spchargesleft);
				} else if (type.Equals("skill")) {
					int theskillid = w_scene.ChoosableSpellSkillId[pl][itemindex];
					// Skills show their remaining daily charges from the tracker instead.
					int skillcharges = players[pl].what_is_tracker(theskillid);
					w_scene.ChooseMapSpellPics[pl][i].GetComponent<Image>().sprite  = w_scene.pic_ref.give_skill_pic (theskillid);
					w_scene.ChooseMapSpellCharges[pl][i].GetComponent<Image>().sprite  = w_scene.pic_ref.give_charges_overlay (skillcharges);
				} else {
					Debug.LogError ("unknown spellskill type for a map action: " + type);
				}
				w_scene.ChooseMapSpellBtns[pl][i].SetActive(true);
			} else {
				//deactivate/hide this at this location
				w_scene.ChooseMapSpellBtns[pl][i].SetActive(false);
			}
		}

		//deactivate arrows if needed
		//up arrow
		w_scene.ChooseMapSpellMinusBtns[pl].SetActive( w_scene.ChoosableSpellSkill_firstshown[pl] > 0 );
		//down arrow
		w_scene.ChooseMapSpellPlusBtns[pl].SetActive( w_scene.ChoosableSpellSkillType[pl].Count > (w_scene.ChoosableSpellSkill_firstshown[pl] + 6) );
		
	}
	
	/// <summary>
	/// Second step of a targeted cast, run when a party portrait is picked; it relies entirely on
	/// the mapspell_* fields left by the last react_to_MapSpellClicked. On success it charges the
	/// cost, closes the chooser and refreshes the bars. A refusal only shows a warning and leaves
	/// the target panel open.
	/// </summary>
	public void PlayerSpellTarget_clicked (int pltarget) {

		int diff = mapspell_difficulty;

		int pl = mapspell_caster;
		int level = mapspell_level;

		// In a solo run only slot 0 may be targeted; any other slot is refused before any spell
		// logic runs.
		if (pltarget > 0 & w_scene.party.god_singleplayerrun == true) {
			w_scene.SpellChoiceTargetWarningLabel.GetComponent<TextFade>().show_text("You are playing solo, remember?");
		} else if (mapspell_target_type.Equals ("spell")) {
			int spellid = mapspell_id;
			bool spellwascast = false;
	
			switch (spellid) {
			case 48: //resurrect
				// Resurrect refuses a living target, so nothing is charged.
				if (players[pltarget].plhp > 0) {
					w_scene.SpellChoiceTargetWarningLabel.GetComponent<TextFade>().show_text(players[pltarget].playername.ToUpper() + " is not dead.");
				} else {
					spellwascast = true;
					execute_ressurect (pl, pltarget, level);
					w_scene.Music_mgr.play_spell_sound("blessing");
					w_scene.MessageText.GetComponent <Text>().text = players[pltarget].playername.ToUpper() + " WAS REVIVED!";
				}
				break;
			case 49: //major healing
				// Marked as cast before the outcome is known, so a failed revival still spends the
				// mana.
				spellwascast = true;
				if (players[pltarget].plhp > 0) {
					w_scene.Music_mgr.play_spell_sound ("blessing");
					execute_restore (pl, pltarget, level);
					w_scene.MessageText.GetComponent <Text>().text = players[pltarget].playername.ToUpper() + " RECEIVED MAJOR HEALING.";
				} else {
					// Reviving with major healing succeeds when the 0-99 roll is at most 36 minus
					// difficulty: at difficulty 2, rolls 0-34 succeed, 35 in 100.
					int roll_for_failure = Random.Range(0, 100);
					if (roll_for_failure > (36 - diff) ) {
						// failure case.  no improvement of success
						w_scene.MessageText.GetComponent <Text>().text = "YOU FAILED TO REVIVE " + players[pltarget].playername.ToUpper();
						w_scene.Music_mgr.play_spell_sound ("playerdeath");
					} else {
						int adjusted_effective_level = Mathf.Min(-1, level - 10 - (roll_for_failure/20));
						execute_ressurect (pl, pltarget, adjusted_effective_level);
						w_scene.Music_mgr.play_spell_sound ("blessing");
						string hsh = "HE";
						if (! players[pltarget].is_male) {
							hsh = "SHE";
						}
						w_scene.MessageText.GetComponent <Text>().text = "YOU MANAGED TO CRUDELY REVIVE " + players[pltarget].playername.ToUpper() + ". " + hsh + " LOST SOME EXP.";
					}
				}
				break;
			case 14: //minor healing
				spellwascast = true;
				if (players[pltarget].plhp > 0) {
					w_scene.Music_mgr.play_spell_sound ("blessing");
					execute_heal (pl, pltarget, level);
					w_scene.MessageText.GetComponent <Text>().text = players[pltarget].playername.ToUpper() + " RECEIVED HEALING.";
				} else {
					int roll_for_failure = Random.Range(0, 100);
					// Same revival attempt as major healing but with threshold 16: at difficulty
					// 2, rolls 0-14 succeed, 15 in 100.
					if (roll_for_failure > (16 - diff) ) {
						// failure case.  no improvement of success
						w_scene.MessageText.GetComponent <Text>().text = "YOU FAILED TO REVIVE " + players[pltarget].playername.ToUpper();
						w_scene.Music_mgr.play_spell_sound ("playerdeath");
					} else {
						int adjusted_effective_level = Mathf.Min(-1, level - 10 - (roll_for_failure/20));
						execute_ressurect (pl, pltarget, adjusted_effective_level);
						w_scene.Music_mgr.play_spell_sound ("blessing");
						string hsh = "HE";
						if (! players[pltarget].is_male) {
							hsh = "SHE";
						}
						w_scene.MessageText.GetComponent <Text>().text = "YOU MANAGED TO CRUDELY REVIVE " + players[pltarget].playername.ToUpper() + ". " + hsh + " LOST SOME EXP.";
					}
				}
				break;
			default:
				Debug.LogError ("spell " + spellid + " not expected in mapspell target click");
				break;
			}
			
			// Cost and possible proficiency gain apply only when spellwascast was set, which
			// includes failed revival attempts.
			if (spellwascast) {
				record_spelluse (pl, spellid, level, diff);
				w_scene.abort_choosespell_Btn_click();
				update_hpspdisplay ();
			}
		} else if (mapspell_target_type.Equals ("skill")) {
			int skillid = mapspell_id;
			bool spellwascast = false;

			switch (skillid) {
			case 28: //divine healing
				// This skill cannot revive; it heals a living target through execute_heal at one
				// level above the skill's level.
				if (players[pltarget].plhp > 0) {
					spellwascast = true;
					w_scene.Music_mgr.play_spell_sound ("blessing");
					execute_heal (pl, pltarget, (level + 1) );
					w_scene.MessageText.GetComponent <Text>().text = players[pltarget].playername.ToUpper() + " RECEIVED HEALING.";
				} else {

					w_scene.SpellChoiceTargetWarningLabel.GetComponent<TextFade>().show_text(players[pltarget].playername.ToUpper() + " is beyond your healing hand's power.");

				}
				break;
			default:
				Debug.LogError ("skill " + skillid + " not expected in mapspell target click");
				break;
			}
			
			if (spellwascast) {
				// Skills spend one daily charge instead of mana.
				record_daily_skilluse (pl, skillid, level, diff);
				w_scene.abort_choosespell_Btn_click ();
				update_hpspdisplay ();
			}
		} else {
			Debug.LogError ("invalivid type to be clicking target for: " + mapspell_target_type);
		}
	}


	/// <summary>
	/// Opens the target picker for a pending targeted spell or skill, showing each member's
	/// portrait with a health percentage or a dead marker. The key state is switched to 'map cast
	/// target' only after the panel is shown.
	/// </summary>
	void show_targetchoice_screen () {
		w_scene.SceneMgr.GetComponent<SceneManagement> ().set_safety_key_state ();

		for (int pl = 0; pl < 6; pl++) {
			w_scene.ChoosableMapSpellTargetPlayerPic[pl].GetComponent<Image>().sprite = w_scene.pic_ref.give_playerclass_pic(players[pl].plclass, players[pl].plpic_index);

			if (players[pl].plhp > 0) {
				w_scene.ChoosableMapSpellTargetPlayerdeathoverlay[pl].SetActive(false);
				w_scene.ChoosableMapSpellTargetPlayerdeathoverlay2[pl].SetActive(false);
				// Integer percentage rounded down, with Max(1, ...) guarding a zero maximum. 995
				// of 1000 HP gives 99 and still reads 'ON 99% HEALTH'; only 100 or more reads
				// fully healed.
				int hp_percentage = (100 * players[pl].plhp) / Mathf.Max(1, players[pl].plhpmax);
				string theirhealthtext = "ON " + hp_percentage + "% HEALTH";
				if (hp_percentage > 99) {
					theirhealthtext = "FULLY HEALED";
				}
				w_scene.ChoosableMapSpellTargetPlayerText[pl].GetComponent<Text>().text = players[pl].playername.ToUpper() + "\n" + theirhealthtext;
			} else {
				w_scene.ChoosableMapSpellTargetPlayerdeathoverlay[pl].SetActive(true);
				w_scene.ChoosableMapSpellTargetPlayerdeathoverlay2[pl].SetActive(true);
				w_scene.ChoosableMapSpellTargetPlayerText[pl].GetComponent<Text>().text = players[pl].playername.ToUpper() + "\n@@DEAD@@";
			}
		}
		
		w_scene.ChooseMapSpellTargetPanel.SetActive(true);
		w_scene.SceneMgr.GetComponent<SceneManagement> ().slow_change_key_state ("map cast target");
	}

	/// <summary>
	/// Major healing on a living target: heals a percentage of missing HP plus a flat amount,
	/// capped at maximum HP. A dead target is left untouched.
	/// </summary>
	void execute_restore (int pl, int pltarget, int level) {
		
		if (players[pltarget].plhp > 0) {
			int currenthp = players[pltarget].plhp;
			int totalhp = players[pltarget].plhpmax;
			
			int rdmroll = Random.Range(1, level + 1);
			int percentile_heal = 15 + (level * 2) + rdmroll;
			int flat_heal = 250 + (25 * level) + (Random.Range(100, (45 * level) + 100) );
			// Example at level 3 with 400 of 1000 HP: the percentage is 22-24, so 23 percent of
			// the 600 missing gives 138 in integer maths. Adding a flat 425-559 pushes the total
			// past 1000, so the cap applies.
			int total_heal = (totalhp - currenthp) * percentile_heal/100 + flat_heal;
			players[pltarget].plhp = Mathf.Min(players[pltarget].plhpmax, total_heal + players[pltarget].plhp);
			
		}
	}

	/// <summary>
	/// Minor heal for a living target, with the same shape as execute_restore but smaller numbers;
	/// dead targets are skipped.
	/// </summary>
	void execute_heal (int pl, int pltarget, int level) {
		
		if (players[pltarget].plhp > 0) {
			int currenthp = players[pltarget].plhp;
			int totalhp = players[pltarget].plhpmax;
			
			int rdmroll = Random.Range(1, level + 1);
			int percentile_heal = 4 + level + rdmroll;
			int flat_heal = 52 + 15 * level + Random.Range(1, (4 * level) + 1);
			// At level 2 this heals 7-8 percent of missing HP plus a flat 83-90. With 500 of 1000
			// HP and 8 percent, that is 40 + 85 = 125 healed.
			int total_heal = (totalhp - currenthp) * percentile_heal/100 + flat_heal;
			players[pltarget].plhp = Mathf.Min(players[pltarget].plhpmax, total_heal + players[pltarget].plhp);
			
		}
	}

	/// <summary>
	/// Brings a dead member back with part of their HP, a random slice of SP and an experience
	/// penalty; higher levels restore more and cost less. A living target only logs an error.
	/// </summary>
	void execute_ressurect (int pl, int pltarget, int level) {
		if (players[pltarget].plhp < 1) {
			// The HP percentage is 35 + 4 per level, held to 0-100. Level 5 gives 55, so 800 max
			// HP becomes 1 + 440 = 441. Level 17 or more gives 100, and the outer Min caps the
			// result at max HP. The leading 1 keeps at least 1 HP.
			players[pltarget].plhp = Mathf.Min(1 + players[pltarget].plhpmax * Mathf.Min(100, 35 + Mathf.Max(-35, level * 4) ) / 100, players[pltarget].plhpmax );
			// SP becomes max SP divided by a random 8-19, so 190 max SP gives 10 to 23.
			players[pltarget].plsp = players[pltarget].plspmax / Random.Range(8, 20);
			
			int exp_nec = players[pltarget].what_exp_needed_for_next_level( 0, DM.GetComponent <SaveLoadScript>().what_is_difficulty() );
			// The loss is a percentage of the experience needed for the next level: 35 minus 2 per
			// level, at least 2. Level 5 loses 25 percent, level 16 loses 3, and negative levels
			// lose more than 35.
			int exp_loss = exp_nec * Mathf.Max(2, (35 - level * 2)) / 100;

			players[pltarget].lose_exp (exp_loss);
		} else {
			Debug.LogError ("player " + pltarget + " targetted for ressurect but he is not dead.");
		}
	}
	
	/// <summary>
	/// Trades the caster's own HP for SP one to one and returns the message text. The transfer is
	/// capped by this level's share of max SP, by the SP still missing, and by leaving the caster
	/// at least 1 HP.
	/// </summary>
	string execute_mapspell_dark_channeling (int pl, int qlevel) {
		
		string toptext = string.Empty;
		
		int health = players[pl].plhp;
		int maxhealth = players[pl].plhpmax;
		int char_sp = players[pl].plsp;
		int max_sp = players[pl].plspmax;
		
		int desired_transfer_percentage = 38 + qlevel * 7;
		int health_to_cast_ratio = 32 + qlevel * 6;
		
		int max_convertible_amount = Mathf.Min (( desired_transfer_percentage * max_sp ) / 100, max_sp - char_sp); 
		int converted_HP = Mathf.Min (( health_to_cast_ratio * maxhealth ) / 100, health - 1  ); 
		
		// Example at qlevel 3 with 200 max SP, 50 SP, 300 max HP and 200 HP: the SP cap is
		// min(118, 150) = 118 and the HP cap is min(150, 199) = 150, so 118 HP become 118 SP.
		converted_HP = Mathf.Min(converted_HP, max_convertible_amount);
		
		// Below 10 convertible HP, for instance at 1 HP or with SP already full, nothing is taken
		// from HP and SP is simply set up to its maximum.
		if (converted_HP < 10) {
			converted_HP = 0;
			max_convertible_amount = max_sp - char_sp;
		}
		
		if (converted_HP == 0) {
			toptext = players[pl].playername + " caresses the handle of death's door, gaining full mana while losing no health!";
		} else {
			string hisher = "his"; if (! players[pl].is_male) {hisher = "her"; }
			toptext = players[pl].playername + " channels " + hisher + " life force to regain mana!";
		}
		
		players[pl].plhp = players[pl].plhp - converted_HP;
		players[pl].plsp = players[pl].plsp + max_convertible_amount;
		
		return toptext;
	}

	/// <summary>
	/// Duration and strength take the larger of the new value and whatever is still active, so
	/// recasting never weakens the effect, and the initial duration is reset to the result. Level 2
	/// gives duration 140 and strength 14.
	/// </summary>
	void execute_mapspell_wizardeye (int pl, int qlevel) {
		w_scene.party.wizardeyespellduration = Mathf.Max( ( 80 + 30 * qlevel), w_scene.party.wizardeyespellduration);
		w_scene.party.wizardeyespellduration_initial = w_scene.party.wizardeyespellduration;
		w_scene.party.wizardeyespellstrength = Mathf.Max( ( 8 + 3 * qlevel), w_scene.party.wizardeyespellstrength);
		w_scene.reset_mapspell_pics ();
	}

	/// <summary>
	/// Same stacking rule as wizard's eye: level 2 gives duration 60 and strength 28 unless a
	/// stronger cast is still running. monstermoves reads this strength when monsters try to spot
	/// the party.
	/// </summary>
	void execute_mapspell_invisibility (int pl, int qlevel) {
		w_scene.party.invisibilityspellduration = Mathf.Max((40 + 10 * qlevel), w_scene.party.invisibilityspellduration);
		w_scene.party.invisibilityspellduration_initial = w_scene.party.invisibilityspellduration;
		w_scene.party.invisibilityspellstrength = Mathf.Max((20 + 4 * qlevel), w_scene.party.invisibilityspellstrength);
		w_scene.reset_mapspell_pics ();
	}
	
	/// <summary>
	/// Public and takes no caster index. Level 2 gives duration 380 and strength 145, again never
	/// lowering an active cast.
	/// </summary>
	public void execute_mapspell_light (int qlevel) {
		w_scene.party.lightspellduration = Mathf.Max((280 + 50 * qlevel), w_scene.party.lightspellduration);
		w_scene.party.lightspellduration_initial = w_scene.party.lightspellduration;
		w_scene.party.lightspellstrength = Mathf.Max((105 + 20 * qlevel), w_scene.party.lightspellstrength);
		w_scene.reset_mapspell_pics ();
	}

	/// <summary>
	/// Heals every living member by the same amount, capped at each one's maximum HP; dead members
	/// are skipped.
	/// </summary>
	void execute_mapspell_healingaura (int pl, int qlevel) {
		
		for (int tplayer = 0; tplayer < 6; tplayer ++) {
			if (players[tplayer].plhp > 0) {

				int fromdifficultystuff = (17 - qlevel + mapspell_difficulty) * (10 + (10 * Mathf.Max(0, 3)) + (10 * Mathf.Max(0, 2)) + (10 * Mathf.Max(0, 1)) ) / 10;
				int baseamount = (200 + qlevel * (40 - 2 * mapspell_difficulty) - mapspell_difficulty * 10); 
				
				if (qlevel > 4) {
					baseamount = baseamount + (30 * (qlevel - 4));
				}
				
				// Example at qlevel 5, difficulty 2: base is 200 + 5 * 36 - 20 = 360, plus 30 for
				// the one level above 4, giving 390. The multiplier evaluates to 14 * 70 / 10 =
				// 98, so the heal is 390 * 98 / 100 = 382.
				int exp_newheal = baseamount * fromdifficultystuff / 100;
				
				
				players[tplayer].plhp = Mathf.Min( players[tplayer].plhpmax, exp_newheal + players[tplayer].plhp );
			}
		}
	}

	
	/// <summary>
	/// Deducts the mana cost of the level actually cast, then lets the player record the use. When
	/// that reports a gain, the spell level rises by one and the spell's quick action is checked
	/// for the new level.
	/// </summary>
	void record_spelluse (int pl, int spellid, int level, int difficulty) {
		int manacost = w_scene.spell_ref.manacost_by_level(spellid, level);
		players[pl].plsp = players[pl].plsp - manacost;

		bool possible_gain = players[pl].record_spelluse (spellid, w_scene.spell_ref.spells_data[spellid].spellrepeatstoadvance, difficulty, w_scene.spell_ref.spells_data[spellid].maxlevel_by_playerclass[players[pl].plclass], w_scene.party.how_many_spellbooksfound(spellid));
		
		if (possible_gain) {
			players[pl].raise_spelllevel_safely_by(spellid, 1);
			w_scene.party.check_whether_spellquickaction_needs_new_level(pl, spellid);
			Debug.Log ("spell increase in map view!");
		}
	}
	
	/// <summary>
	/// Spends one daily charge, then hands gain checking to the party, passing false as the first
	/// argument.
	/// </summary>
	void record_daily_skilluse (int pl, int skillid, int level, int difficulty) {
		
		players[pl].add_to_tracker(skillid, -1);
		
		//check for gain stuff
		w_scene.party.check_for_skillgain_and_record_gain_and_quickactionupdate (false, pl, skillid, difficulty);
	}
	
	/// <summary>
	/// First step of casting from the menu. It decodes the clicked slot, checks that the slot
	/// exists and is executable, and stores the pending action in the mapspell_* fields. It then
	/// either applies an untargeted effect at once or opens the target picker. Actions whose data
	/// says they need no target are charged here; the rest are charged in
	/// PlayerSpellTarget_clicked.
	/// </summary>
	public void react_to_MapSpellClicked (int raster_id, int difficulty) {
		//raster_id = caster_index * 100 + slotindex  <<<0-599, 600-799 reserved for rowdy items, 800-999 for baggage items!
		
		int caster_index = raster_id / 100; //will be an interger
		// Example: raster 203 with a scroll offset of 4 for member 2 means caster 2, slot 3 on
		// screen, entry 7 in the lists.
		int spellskillslot = raster_id - (100 * caster_index) + w_scene.ChoosableSpellSkill_firstshown[caster_index];  //to cover scrolled items
		// These checks catch lists not yet built for this member or slot; a failure only logs an
		// error.
		if (w_scene.ChoosableSpellSkillExecutable.Count > caster_index & w_scene.ChoosableSpellSkillType.Count > caster_index & w_scene.ChoosableSpellSkillLevels.Count > caster_index & w_scene.ChoosableSpellSkillId.Count > caster_index) {

			if (w_scene.ChoosableSpellSkillExecutable[caster_index].Count > spellskillslot & w_scene.ChoosableSpellSkillType[caster_index].Count > spellskillslot & w_scene.ChoosableSpellSkillLevels[caster_index].Count > spellskillslot & w_scene.ChoosableSpellSkillId[caster_index].Count > spellskillslot) {

				// Not executable means not enough mana or no daily charges left; it only shows a
				// warning.
				if (w_scene.ChoosableSpellSkillExecutable [caster_index] [spellskillslot]) {

					if (w_scene.ChoosableSpellSkillType [caster_index] [spellskillslot].Equals ("spell")) {
						int spellid = w_scene.ChoosableSpellSkillId [caster_index] [spellskillslot];
						bool spellchoice_warnings_handled = false;

						mapspell_id = spellid;
						mapspell_level = w_scene.ChoosableSpellSkillLevels[caster_index][spellskillslot];
						mapspell_caster = caster_index;
						mapspell_target_type = "spell";
						mapspell_difficulty = difficulty;

						switch (spellid) {
						case 47: // healing aura
							w_scene.Music_mgr.play_spell_sound ("blessing");
							execute_mapspell_healingaura (caster_index, mapspell_level);
							w_scene.MessageText.GetComponent <Text>().text = "EVERYONE RECEIVED HEALING.";
							break;
						case 48: // resurrect
							show_targetchoice_screen ();
							break;
						case 49: //major healing
							show_targetchoice_screen ();
							break;
						case 50: // gate
							break;
						case 51: // summon healer
							break;
						case 52:// road to druid shrine
							break;
						case 53: // identify
							break;
						case 54:// druidshrine
							w_scene.SceneMgr.GetComponent<SceneManagement> ().go_to_druid_shrine ();
							break;
						case 55: // weather change
							break;
						case 56:
							w_scene.Music_mgr.play_spell_sound ("blessing");
							execute_mapspell_invisibility (caster_index, mapspell_level);
							w_scene.MessageText.GetComponent <Text>().text = "\nYOU CAST DISGUISE."; //to keep early places with only one text box aligned at the bottom
							break;
						case 10: // unlock

							// Unlock handles its own warning and charge, so the generic charge
							// after the switch is skipped for it.
							spellchoice_warnings_handled = true;

							if (w_scene.number_of_openable_things() > 0) {
								// At level 5: 5 + 15 = 20, plus 2 for each level above 3, giving
								// 24.
								w_scene.unlockspellbenefit = 5 + mapspell_level * 3; //quick reference
								if (mapspell_level > 3) {w_scene.unlockspellbenefit = w_scene.unlockspellbenefit + (mapspell_level - 3) * 2;}

								// Charged only when something can be opened; with nothing nearby,
								// only the warning appears and no mana is spent.
								record_spelluse (caster_index, spellid, mapspell_level, difficulty);
								update_hpspdisplay ();
								w_scene.abort_choosespell_Btn_click();
								w_scene.OpenBtn_clicked();

							} else {
								w_scene.SpellChoiceWarningLabel.GetComponent<TextFade>().show_text("There is no locked door or chest near you.");
							}


							break;
						case 13: //light
							w_scene.Music_mgr.play_spell_sound ("blessing");
							execute_mapspell_light (mapspell_level);
							w_scene.MessageText.GetComponent <Text>().text = "\nYOU CAST LIGHT.";
							// Lighting is refreshed after the light values change.
							w_scene.try_and_reset_lighting_after_change();
							break;
						case 14: //minor healing
							show_targetchoice_screen ();
							break;
						case 18: //wizards eye
							w_scene.Music_mgr.play_spell_sound ("blessing");
							execute_mapspell_wizardeye (caster_index, mapspell_level);
							w_scene.MessageText.GetComponent <Text>().text = "\nYOU CAST WIZARD'S EYE."; //to keep early places with only one text box aligned at the bottom
							break;
						default:
							Debug.LogError("spell " + spellid + " not expected in mapspell click");
							break;
						}

						// Charges immediately only when the spell's data says it needs no target;
						// targeted spells wait for PlayerSpellTarget_clicked. The flag comes from
						// spell data, not from the switch above.
						if (! w_scene.spell_ref.spells_data[spellid].spell_needs_target_in_mapview & ! spellchoice_warnings_handled) {
							record_spelluse (caster_index, spellid, mapspell_level, difficulty);
							w_scene.abort_choosespell_Btn_click ();
							update_hpspdisplay ();
						}

					} else if (w_scene.ChoosableSpellSkillType [caster_index] [spellskillslot].Equals ("skill")) {
						int skillid = w_scene.ChoosableSpellSkillId [caster_index] [spellskillslot];

						mapspell_id = skillid;
						mapspell_level = w_scene.ChoosableSpellSkillLevels[caster_index][spellskillslot];
						mapspell_caster = caster_index;
						mapspell_target_type = "skill";
						mapspell_difficulty = difficulty;
						
						switch (skillid) {
						case 17: //divine healing
							// First revives every dead member at level 16, which restores 99
							// percent HP and costs 3 percent experience. It then runs the healing
							// aura at level 16 over everyone now alive, including the revived.
							for (int pl = 0; pl < 6; pl++) {
								if (players[pl].plhp < 1) {
									execute_ressurect (caster_index, pl, 16);
								}
							}
							execute_mapspell_healingaura (caster_index, 16);
							w_scene.Music_mgr.play_spell_sound ("blessing");
							w_scene.MessageText.GetComponent <Text>().text = "EVERYONE RECEIVED DIVINE HEALING.";
							break;
						case 21: // dark channeling
							w_scene.Music_mgr.play_spell_sound ("undead spell");
							// Returns the message to show instead of setting it itself.
							string special_text_for_missing_sp = execute_mapspell_dark_channeling (caster_index, mapspell_level);
							w_scene.MessageText.GetComponent <Text>().text = string.Empty + special_text_for_missing_sp;
							break;
						case 28: //divine healing
							show_targetchoice_screen ();
							break;
						default:
							Debug.LogError("skill " + skillid + " not expected in mapspell click");
							break;
						}

						// Same charging rule as for spells, read from skill data.
						if (! w_scene.skill_ref.skills_data[skillid].skill_needs_target_in_mapview) {
							record_daily_skilluse (caster_index, skillid, mapspell_level, difficulty);
							w_scene.abort_choosespell_Btn_click ();
							update_hpspdisplay ();
						}
					} else {
						Debug.LogWarning ("unsupported mapspell type: " + w_scene.ChoosableSpellSkillType [caster_index] [spellskillslot]);
					}
				} else {

					if (w_scene.ChoosableSpellSkillType [caster_index] [spellskillslot].Equals ("spell")) {
						w_scene.SpellChoiceWarningLabel.GetComponent<TextFade>().show_text("Not enough mana to cast this spell");
					} else {
						w_scene.SpellChoiceWarningLabel.GetComponent<TextFade>().show_text("No charges left for this skill today");
					}
				}
			} else {
				Debug.LogError ("mapspell click for player " + caster_index + " and pos " + spellskillslot + " but pos arrays not defined!");
			}
		} else {
			Debug.LogError ("mapspell click for player " + caster_index + " but arrays not defined!");
		}


	}
#endregion
	

/// <summary>
/// Redraws the party marker at its tile, then updates the cartograph map. It uses a fixed tile
/// while quest 60 is open, otherwise one chosen by the saved icon setting.
/// </summary>
public void draw_party () {
	// Position and pre-draw steps run before any tile is written.
	w_scene.set_tileposition (w_scene.party.posx, w_scene.party.posy, true);
	w_scene.perform_pre_partydraw_functions();
	
	if ( w_scene.party.what_is_queststatus (60).Equals ("open") ) {
		Tile.SetTile (new Int2 (w_scene.party.posx, w_scene.party.posy), 2, 9,  70);
	} else if (w_scene.DM.GetComponent <SaveLoadScript>().iconchoice.Equals ("topalive") ) {
		int topperson_index = 0;
		// Counting down from 5 leaves the lowest-index living member; if everyone is dead the
		// index stays 0.
		for (int v = 5; v > -1; v--) {
			if (players[v].plhp > 0) {topperson_index = v;}
		}
		
		int tempnr_class = players[topperson_index].plclass;
		// Portrait index 0 uses the class number as the tile. Indexes 1-6 use class + 120 + 40 per
		// index, so class 3 with portrait 2 gives 203. Index 7 and up use class + 200 + 40 per
		// index above 7, with 2 instead of 9 as the third argument.
		if (players[topperson_index].plpic_index > 0) {
			if (players[topperson_index].plpic_index < 7) {
				tempnr_class = tempnr_class + 120;
				tempnr_class = tempnr_class + 40 * players[topperson_index].plpic_index;
				
				Tile.SetTile (new Int2 (w_scene.party.posx, w_scene.party.posy), 2, 9, tempnr_class);  // 2D 'draw upon a canvas'
			} else {
				tempnr_class = tempnr_class + 200;
				tempnr_class = tempnr_class + 40 * (players[topperson_index].plpic_index - 7);
				Tile.SetTile (new Int2 (w_scene.party.posx, w_scene.party.posy), 2, 2, tempnr_class);  // 2D 'draw upon a canvas'
			}
		} else {
			Tile.SetTile (new Int2 (w_scene.party.posx, w_scene.party.posy), 2, 9, tempnr_class);  // 2D 'draw upon a canvas'
		}
	} else if ( w_scene.DM.GetComponent <SaveLoadScript>().iconchoice.Equals ("top") ) {
		// Same tile arithmetic as above, but always for slot 0, alive or not.
		int tempnr_class = players[0].plclass;
		if (players[0].plpic_index > 0) {
			if (players[0].plpic_index < 7) {
				tempnr_class = tempnr_class + 120;
				tempnr_class = tempnr_class + 40 * players[0].plpic_index;
				Tile.SetTile (new Int2 (w_scene.party.posx, w_scene.party.posy), 2, 9, tempnr_class);  // 2D 'draw upon a canvas'
			} else {
				tempnr_class = tempnr_class + 200;
				tempnr_class = tempnr_class + 40 * (players[0].plpic_index - 7);
				Tile.SetTile (new Int2 (w_scene.party.posx, w_scene.party.posy), 2, 2, tempnr_class);  // 2D 'draw upon a canvas'
			}
		} else {
			Tile.SetTile (new Int2 (w_scene.party.posx, w_scene.party.posy), 2, 9, tempnr_class);  // 2D 'draw upon a canvas'
		}
		
	} else if ( w_scene.DM.GetComponent <SaveLoadScript>().iconchoice.Equals ("bunny") ) {
		Tile.SetTile (new Int2 (w_scene.party.posx, w_scene.party.posy), 2, 6, 154);  // 2D 'draw upon a canvas' 
	} else {
		Tile.SetTile (new Int2 (w_scene.party.posx, w_scene.party.posy), 2, 13,  0);
	}
	
	w_scene.cartographmap();
}

/// <summary>
/// Per-tick regeneration for living members. HP and SP build up in small counters and turn into
/// whole points at 50000 and 25000 units, so slow regeneration still adds up. Rest mode multiplies
/// the gain, and the best two resting proficiencies raise that multiplier.
/// </summary>
public void party_timepasses () {
	
	int halfdelay_due_to_wizardeye = (10 + w_scene.themap.maptimescale) / 2;		//should go from 10 to 1, and never 0

	// Higher difficulty slows regeneration, capped at difficulty 5: difficulty 3 gives 2000, and 5
	// or more gives 2300.
	int divider = 1550 + (Mathf.Min (5, DM.GetComponent <SaveLoadScript>().what_is_difficulty() ) * (150) );

	int topresting = 0;
	int second_resting = 0;
	int thisrestingperson = 0;
	// Tracks the top two skill 74 proficiencies among living members.
	for (int pl = 0; pl < 6; pl++) {
		if (players[pl].plhp > 0) {
			thisrestingperson = players[pl].what_is_skill_prof (74, true);
			if (thisrestingperson > topresting) {
				second_resting = topresting;
				topresting = thisrestingperson;
			} else if (thisrestingperson > second_resting) {
				second_resting = thisrestingperson;
			}
		}
	}

	int timeofrestbonus = 0;
	// The top value counts fully and the second by half: 30 and 20 give 40, so the bonus is 2 + 4
	// = 6 and resting multiplies gains by 18.
	int questminipointbonus_fromrest = (topresting + second_resting / 2);
	if (questminipointbonus_fromrest > 0) {
		timeofrestbonus += 2 + questminipointbonus_fromrest / 10;
	}
	
	for (int pl = 0; pl < 6; pl++) {
		if (players[pl].plhp > 0) {
			if (players[pl].plhp < players[pl].plhpmax) {
				// Example with regen 100, 1000 max HP, divider 2000 and a time factor of 10: 4 *
				// 50 * 10 = 2000 units a tick, so 25 ticks per HP outside rest.
				int add_toaccumulated_regenvalue = 4 * (players[pl].plhpregen * players[pl].plhpmax / divider) * halfdelay_due_to_wizardeye;
				// Above 2000 max HP the order changes: regen is divided by 100 before multiplying,
				// with 400 instead of 4 outside.
				if (players[pl].plhpmax > 2000) {
					add_toaccumulated_regenvalue = 400 * ( (players[pl].plhpregen / 100) * players[pl].plhpmax / divider) * halfdelay_due_to_wizardeye;
				}

				if (w_scene.in_rest_mode) {
					add_toaccumulated_regenvalue *= (12 + timeofrestbonus);
				}
				players[pl].plhpsmallcount = players[pl].plhpsmallcount + add_toaccumulated_regenvalue;
				// Strictly above 50000, the counter keeps the remainder: 120000 adds 2 HP and
				// leaves 20000, while exactly 50000 waits for the next tick.
				if (players[pl].plhpsmallcount > 50000) {
					int hp_to_add = players[pl].plhpsmallcount / 50000;
					players[pl].plhpsmallcount = players[pl].plhpsmallcount - hp_to_add * 50000;
					players[pl].plhp = Mathf.Min(players[pl].plhpmax, players[pl].plhp + hp_to_add);
				}
			}
			
			// SP regenerates only where the map allows it; in the formula, regen counts as at
			// least 1000 and max SP as at least 60.
			if (players[pl].plsp < players[pl].plspmax & w_scene.themap.map_allows_for_sp_regen == true) {
				int add_toaccumulated_regenvalue = (Mathf.Max(1000, players[pl].plspregen) * Mathf.Max(players[pl].plspmax, 60) / divider) * halfdelay_due_to_wizardeye;
				// Above 3000 max SP, max SP is divided by 50 inside the formula and the result
				// multiplied by 50 afterwards.
				if (players[pl].plspmax > 3000) {
					add_toaccumulated_regenvalue = ( Mathf.Max(1000, players[pl].plspregen) * Mathf.Max(players[pl].plspmax / 50, 60) / divider) * halfdelay_due_to_wizardeye * 50;
				}

				if (w_scene.in_rest_mode) {
					add_toaccumulated_regenvalue *= (12 + timeofrestbonus);
				}
				players[pl].plspsmallcount = players[pl].plspsmallcount + add_toaccumulated_regenvalue;
				// Same conversion as for HP, with 25000 units per SP point.
				if (players[pl].plspsmallcount > 25000) {
					int rounded_down_add_toalpha = players[pl].plspsmallcount / 25000;
					players[pl].plspsmallcount = players[pl].plspsmallcount - rounded_down_add_toalpha * 25000;
					players[pl].plsp = Mathf.Min (players[pl].plspmax, players[pl].plsp + rounded_down_add_toalpha);
				}
			}
		}
	}
	update_hpspdisplay ();
}


/// <summary>
/// Refreshes portraits, HP and SP bars and status overlays for all six slots. While quest 60 is
/// open, all bars are emptied and the soul picture replaces every portrait.
/// </summary>
public void update_hpspdisplay () {
	int hp = 0;
	int mp = 0;
	int maxhp = 0;
	int maxmp = 0;
	float linger = 0.0f;
	
	if (w_scene.party.what_is_queststatus (60).Equals ("open") ) {
		for (int i = 0; i < 6; i++) {
			w_scene.playerpicsBtn[i].GetComponent<Image>().sprite = w_scene.pic_ref.Soulpic;
			w_scene.playerhpbar[i].transform.GetComponent<RectTransform>().anchorMax = new Vector2 (0.0f, w_scene.playerhpbar[i].transform.GetComponent<RectTransform>().anchorMax.y);
			w_scene.playerspbar[i].transform.GetComponent<RectTransform>().anchorMax = new Vector2 (0.0f, w_scene.playerspbar[i].transform.GetComponent<RectTransform>().anchorMax.y);
			
			w_scene.playeroverlaypics[i].GetComponent<Image>().sprite  = w_scene.EMPTY_sprite; 
			w_scene.playeroverlaypics2[i].GetComponent<Image>().sprite  = w_scene.EMPTY_sprite; 
		}
	} else {
		for (int i = 0; i < 6; i++) {
			// Portraits are reassigned only when flagged, and the flag is cleared at the end in
			// either branch.
			if (w_scene.playerpics_need_to_be_set) {
				w_scene.playerpicsBtn[i].GetComponent<Image>().sprite = w_scene.pic_ref.give_playerclass_pic(players[i].plclass, players[i].plpic_index);
			}
			
			hp = players[i].plhp;
			maxhp = players[i].plhpmax;
			
			if (maxhp < 1) {
				linger = 0.0f;
			} else {
				// Fill fraction used as the bar's anchorMax x. The clamp keeps it within 0-1 even
				// if HP exceeds max or is negative, so 250 of 1000 gives 0.25.
				linger = Mathf.Clamp ( (0.0001f + hp) / (0.0001f + maxhp) , 0, 1);
			}
			w_scene.playerhpbar[i].transform.GetComponent<RectTransform>().anchorMax = new Vector2 (linger, w_scene.playerhpbar[i].transform.GetComponent<RectTransform>().anchorMax.y);
			
			mp = players[i].plsp;
			maxmp = players[i].plspmax;
			
			if (maxmp < 1) {
				linger = 0.0f;
			} else {
				linger = Mathf.Clamp ( (0.0001f + mp) / (0.0001f + maxmp) , 0, 1);
			}
			w_scene.playerspbar[i].transform.GetComponent<RectTransform>().anchorMax = new Vector2 (linger, w_scene.playerspbar[i].transform.GetComponent<RectTransform>().anchorMax.y);
			
			
			// The death overlay takes priority over the level-up marker.
			if (hp < 1) {
				w_scene.playeroverlaypics[i].GetComponent<Image>().sprite  = w_scene.DEATH_sprite; 
				w_scene.playeroverlaypics2[i].GetComponent<Image>().sprite  = w_scene.DEATH_sprite;  
			} else if (players[i].pllevelups > 0) {
				w_scene.playeroverlaypics[i].GetComponent<Image>().sprite  = w_scene.LEVELUP_sprite; 
				w_scene.playeroverlaypics2[i].GetComponent<Image>().sprite  = w_scene.EMPTY_sprite; 
			} else {
				w_scene.playeroverlaypics[i].GetComponent<Image>().sprite  = w_scene.EMPTY_sprite; 
				w_scene.playeroverlaypics2[i].GetComponent<Image>().sprite  = w_scene.EMPTY_sprite; 
			}
		}
	}
	w_scene.playerpics_need_to_be_set = false;
}

/// <summary>
/// For each multi-entry destination defined on this map, keeps its entrance tile and teleport point
/// in step with the party's records. An active entrance is redrawn until its visited lifetime runs
/// out, and an expired one is removed and forgotten. A missing one respawns at a random allowed
/// position once enough time has passed.
/// </summary>
public void execute_multimap_entry_checks () {
	int tdest = 0;
	SpriteTile.Int2 mappos;
	int listcount = w_scene.themap.multispawn_info_sets.Count;
	for (int i = 0; i < listcount; i++) {
		tdest = w_scene.themap.multispawn_info_sets[i].destination_mapid;
		mappos = w_scene.party.what_is_multientry_map_pos (tdest);
		// An x of -1 marks a destination with no entrance placed.
		if (mappos.x > -1) {
			// The entrance is still live while last visit plus the visited lifetime exceeds total
			// game time.
			if (w_scene.party.what_is_multientry_last_visit(tdest) + w_scene.themap.multispawn_info_sets[i].time_required_till_visited_map_disappears > w_scene.party.totalgametime) {
				SpriteTile.Tile.SetTile (mappos, 1, w_scene.themap.multispawn_info_sets[i].entrance_tile_image.x, w_scene.themap.multispawn_info_sets[i].entrance_tile_image.y);
				int TPlistcount = w_scene.themap.teleportpoints.Count;
				// Walks backwards so RemoveAt does not skip entries. Old teleport points to this
				// destination are replaced by one at the current entrance, so repeated calls do
				// not pile up duplicates.
				for (int y = TPlistcount - 1; y > -1; y--) {
					if (w_scene.themap.teleportpoints[y].targetmap == tdest) {
						w_scene.themap.teleportpoints.RemoveAt( y );
					}
				}
				w_scene.themap.teleportpoints.Add (new TeleportpointClass (mappos.x, mappos.y, true, "ENTER", -1, -1, tdest));
			} else {
				int TPlistcount = w_scene.themap.teleportpoints.Count;
				for (int y = TPlistcount - 1; y > -1; y--) {
					if (w_scene.themap.teleportpoints[y].targetmap == tdest) {
						w_scene.themap.teleportpoints.RemoveAt(y);
						Debug.Log ("removing TP due to it matching multispawn targetmap, and it expired.");
					}
				}
				// Expired: the position is reset to -1 and map knowledge cleared, which lets the
				// respawn check below run in the same call.
				w_scene.party.set_new_multientry_map_pos (tdest, new SpriteTile.Int2 (-1, -1));
				w_scene.party.clear_any_map_knowledge_or_traces (tdest, true);
			}
		}
		// Re-read because the branch above may have just cleared it.
		mappos = w_scene.party.what_is_multientry_map_pos (tdest);

		if (mappos.x == -1 && w_scene.party.what_is_multientry_last_visit(tdest) + w_scene.themap.multispawn_info_sets[i].time_required_till_disappeared_map_spawns_new < w_scene.party.totalgametime) {
				// Random.Range with ints excludes the upper bound, so any index of
				// possible_positions can come out; the list needs at least one entry.
				mappos = w_scene.themap.multispawn_info_sets[i].possible_positions[Random.Range(0, w_scene.themap.multispawn_info_sets[i].possible_positions.Count)];
			w_scene.party.set_new_multientry_map_pos (tdest, mappos);
			SpriteTile.Tile.SetTile (mappos, 1, w_scene.themap.multispawn_info_sets[i].entrance_tile_image.x, w_scene.themap.multispawn_info_sets[i].entrance_tile_image.y);
			w_scene.themap.teleportpoints.Add (new TeleportpointClass (mappos.x, mappos.y, true, "ENTER", -1, -1, tdest));
			// Stores now plus the gap between the unvisited and visited lifetimes: now 1000,
			// unvisited 300 and visited 100 give 1200.
			int sp_expiryTime = w_scene.party.totalgametime + w_scene.themap.multispawn_info_sets[i].time_required_till_unvisited_map_disappears - w_scene.themap.multispawn_info_sets[i].time_required_till_visited_map_disappears;
			w_scene.party.record_multientry_specific_expiry (tdest, sp_expiryTime);
		}
	}
}

/// <summary>
/// Moves each monster group at most one tile per call, either pursuing a party it is aware of or
/// wandering. A group that steps next to the party queues a fight and ends the call at once, so
/// later groups do not move and checkmonstersinvicinity is not reached that time.
/// </summary>
public void monstermoves () {
	int nextx = 0;
	int nexty = 0;
	
	int count = w_scene.party.mgrposx.Count;
	int mgr_index = count - 1;
	for ( ; mgr_index > -1; mgr_index--) {
		int x = w_scene.party.mgrposx[mgr_index];
		int y = w_scene.party.mgrposy[mgr_index];
		
		if ( Mathf.Abs(w_scene.party.posx - x) + Mathf.Abs(w_scene.party.posy - y) == 1) {
			continue;
			//dont move if already in fight distance
		}
		
		bool movetoken = false;
		int randomroll = Random.Range (0,1000);
		
		int dif_posx = w_scene.party.posx - x;
		int dif_posy = w_scene.party.posy - y;
		
		// Pursue chance, range and random-move chance come from the group's type data.
		int this_monstergroups_typeindex = w_scene.mon_ref.give_monstergrouptype_index( w_scene.party.mgrTypename[mgr_index] );//this only works when monsters are moving on the same map that mgrType corresponds to!
		int overridden_pursue_chance = w_scene.mon_ref.monstergroups[this_monstergroups_typeindex].pursuechance_if_noticed;
		int overridden_dist = w_scene.mon_ref.monstergroups[this_monstergroups_typeindex].pursuerange;
		int overridden_random_chance = w_scene.mon_ref.monstergroups[this_monstergroups_typeindex].randommove_chance;

		// The range is a square: both axis distances must be within pursuerange, so range 5
		// accepts (5, 5) but not (6, 0).
		bool in_potential_range = Mathf.Abs(dif_posx) < 1 + overridden_dist & Mathf.Abs(dif_posy) < 1 + overridden_dist;
		bool is_aware_of_party = false;

		// Leaving the range clears both spotting flags, so a later approach repeats the perception
		// roll.
		if (! in_potential_range) {
			w_scene.party.mgrspottedparty[mgr_index] = false;
			w_scene.party.mgrspotted_by_party[mgr_index] = false;
		} else if (w_scene.party.mgrspottedparty[mgr_index] ) {
				is_aware_of_party = true;
				if (! w_scene.party.mgrspotted_by_party [mgr_index]) {
					w_scene.party.mgrspotted_by_party [mgr_index] = true;
					w_scene.MessageText.GetComponent<Text>().text = "You think monsters have noticed you!";
					w_scene.counter_till_message_cleared = 0;
				}
			} else {
				//see if party was spotted
				SpriteTile.Int2 party_pos_value_max = w_scene.party.partyskill_highestpl_and_aggregate_rating (11);
				int party_perception = (int)( 1.0f * party_pos_value_max.y);

				int dif_value = DM.GetComponent <SaveLoadScript>().what_is_difficulty();
				
				int overridden_perception = w_scene.mon_ref.monstergroups[this_monstergroups_typeindex].perception;
				// Invisibility strength and distance add to the party's side, making detection
				// harder.
				int difficulty_malus = (w_scene.party.invisibilityspellstrength * 3 + (Mathf.Abs(dif_posx) + Mathf.Abs(dif_posy) )) / 6;
				int practical_party_perception = (party_perception * Random.Range(75 - dif_value, 130 - dif_value) / 100 ) + Random.Range(-10, 11) + Mathf.Max(0, difficulty_malus);
				int pure_practical_party_perception = practical_party_perception - Mathf.Max (0, difficulty_malus);
				
				int practical_mon_perception = overridden_perception * Random.Range(40+4*dif_value, 120) / 100;
				
				// Example at difficulty 2 with party perception 50: a 100 percent roll and 0 noise
				// give 50, and invisibility 20 at distance 6 adds (60 + 6) / 6 = 11, for 61.
				// Monster perception 60 with an 80 percent roll gives 48, so the party is not
				// spotted, and since 48 is below the bare 50 the perception skill gain check runs.
				if (practical_party_perception < practical_mon_perception) {
					w_scene.party.mgrspottedparty[mgr_index] = true;
					is_aware_of_party = true;
					// The notice message needs the group's tile to be visible by line of sight;
					// awareness itself does not.
					if ( w_scene.LOS_script.is_this_tile_visible( new SpriteTile.Int2 (x, y))) {
						if (! w_scene.party.mgrspotted_by_party [mgr_index]) {
							w_scene.party.mgrspotted_by_party [mgr_index] = true;
							w_scene.MessageText.GetComponent<Text>().text = "You think monsters have noticed you!";
							w_scene.counter_till_message_cleared = 0;
						}
					}
				} else if (practical_mon_perception < pure_practical_party_perception ) {
					w_scene.party.check_for_skillgain_in_combined_skilluse (11, dif_value);
				}
			}
		
		// Rolls out of 1000 against the pursue chance; an unaware group never pursues.
		if (randomroll < overridden_pursue_chance & is_aware_of_party == true) {
			
			int tpminx = 0; 
			int tpminy = 0;

			int screwuppersore = -1;
			SpriteTile.Int2 mappos_to_consider = new SpriteTile.Int2 (tpminx, tpminy);

			bool tpminexsts = false;
			List<int> availablex = new List<int>();
			List<int> availabley = new List<int>();
			List<int> availableScrewupvalue = new List<int>();
			
			
			
			// Each of the four neighbours that can be entered gets a score: 2 if it closes the
			// distance on its axis, 0 if it widens it while the other axis is already aligned, 1
			// otherwise.
			tpminx = x - 1; tpminy = y; mappos_to_consider = new SpriteTile.Int2 (tpminx, tpminy);
			tpminexsts = w_scene.movementpossible (mappos_to_consider);
			if (tpminexsts) {
				if ( Mathf.Abs (dif_posx) > Mathf.Abs(w_scene.party.posx - tpminx) ) {
					screwuppersore = 2;
				} else if ( Mathf.Abs (dif_posx) < Mathf.Abs(w_scene.party.posx - tpminx) & Mathf.Abs (dif_posy) == 0  ) {
					screwuppersore = 0;
				} else {
					screwuppersore = 1;
				}       
				
				availablex.Add ( tpminx );  availabley.Add ( tpminy ); availableScrewupvalue.Add (screwuppersore ); 
			} 
			tpminx = x + 1; tpminy = y; mappos_to_consider = new SpriteTile.Int2 (tpminx, tpminy);
			tpminexsts = w_scene.movementpossible (mappos_to_consider);
			if (tpminexsts) {
				if ( Mathf.Abs (dif_posx) > Mathf.Abs(w_scene.party.posx - tpminx) ) {
					screwuppersore = 2;
				} else if ( Mathf.Abs (dif_posx) < Mathf.Abs(w_scene.party.posx - tpminx) & Mathf.Abs (dif_posy) == 0  ) {
					screwuppersore = 0;
				} else {
					screwuppersore = 1;
				}       
				availablex.Add ( tpminx );  availabley.Add ( tpminy ); availableScrewupvalue.Add (screwuppersore );  
			} 
			tpminx = x; tpminy = y - 1; mappos_to_consider = new SpriteTile.Int2 (tpminx, tpminy);
			tpminexsts = w_scene.movementpossible (mappos_to_consider);
			if (tpminexsts) {
				if ( Mathf.Abs (dif_posy) > Mathf.Abs(w_scene.party.posy - tpminy) ) {
					screwuppersore = 2;
				} else if ( Mathf.Abs (dif_posy) < Mathf.Abs(w_scene.party.posy - tpminy) & Mathf.Abs (dif_posx) == 0  ) {
					screwuppersore = 0;
				} else {
					screwuppersore = 1;
				}       
				availablex.Add ( tpminx );  availabley.Add ( tpminy ); availableScrewupvalue.Add (screwuppersore );  
			} 
			tpminx = x; tpminy = y + 1; mappos_to_consider = new SpriteTile.Int2 (tpminx, tpminy);
			tpminexsts = w_scene.movementpossible (mappos_to_consider);
			if (tpminexsts) {
				if ( Mathf.Abs (dif_posy) > Mathf.Abs(w_scene.party.posy - tpminy) ) {
					screwuppersore = 2;
				} else if ( Mathf.Abs (dif_posy) < Mathf.Abs(w_scene.party.posy - tpminy) & Mathf.Abs (dif_posx) == 0  ) {
					screwuppersore = 0;
				} else {
					screwuppersore = 1;
				}       
				availablex.Add ( tpminx );  availabley.Add ( tpminy ); availableScrewupvalue.Add (screwuppersore );  
			} 
			
			
			// Example: with the monster at (5, 5) and the party at (8, 5), left scores 0, right 2,
			// and up and down 1, so it steps right.
			if (availablex.Count > 0) {
				movetoken = true;
				int highestscrewupvalue = 0;
				
				if (availableScrewupvalue.Contains (2)) {
					highestscrewupvalue = 2;
				} else if (availableScrewupvalue.Contains (1)) {
					highestscrewupvalue = 1;
				}
				
				int indexofchosenchoice = -1;
				// Draws random candidates until one has the best score. Every score is 0, 1 or 2
				// and the best one present is chosen, so a match always exists and the loop ends.
				while (indexofchosenchoice < 0) {
					int stepperrandomindex = Mathf.Max(0, Mathf.Min (availablex.Count - 1, Random.Range (0, availablex.Count*10000)/10000 )  );
					if (availableScrewupvalue[stepperrandomindex] == highestscrewupvalue ) {
						indexofchosenchoice = stepperrandomindex;
					}
				}
				nextx = availablex[indexofchosenchoice];
				nexty = availabley[indexofchosenchoice];
			} else {
				movetoken = false;
			}
		} else {
			//make the monster walk randomly through the mapz, for some reason...
			int rndchance = Random.Range (0,1000);
			
			// Wandering happens only within 30 tiles on each axis and 45 in total; the chance roll
			// is out of 1000.
			if (rndchance < overridden_random_chance & ! (Mathf.Abs (dif_posx) > 30 | Mathf.Abs (dif_posy) > 30 | (Mathf.Abs (dif_posy) + Mathf.Abs (dif_posx) > 45) )) {
				movetoken = true;
				if ( Random.Range(0, 2) == 1) {
					if (Random.Range(0, 2) == 1) {
						nextx = 1 + x;
						nexty = y;
					} else {
						nextx = -1 + x;
						nexty = y;
					}
				} else {
					if (Random.Range(0, 2) == 1) {
						nextx = x;
						nexty = 1 + y;
					} else {
						nextx = x;
						nexty = -1 + y;
					}
				}
			} else {
				movetoken = false;      
			}
		}
		
		
		if (movetoken) {
			SpriteTile.Int2 nextplekje = new SpriteTile.Int2 (nextx, nexty);
			// Checked again because wandering steps were not tested beforehand.
			bool petestringsigns = w_scene.movementpossible (nextplekje);
			if (petestringsigns) {
				w_scene.undraw_monstergroup (mgr_index);
				w_scene.party.mgrposx[mgr_index] = nextx;
				w_scene.party.mgrposy[mgr_index] = nexty;
				w_scene.draw_monstergroup (mgr_index);
				
				dif_posx = w_scene.party.posx - nextx;
				dif_posy = w_scene.party.posy - nexty;
				
				if ( (dif_posx == 0 & Mathf.Abs (dif_posy) == 1) | (dif_posy == 0 & Mathf.Abs (dif_posx) == 1) ) {
					int finaldiffercence_x = Mathf.Abs(w_scene.party.posx - w_scene.party.mgrposx[mgr_index]);
					int finaldiffercence_y = Mathf.Abs(w_scene.party.posy - w_scene.party.mgrposy[mgr_index]);
					if (finaldiffercence_x + finaldiffercence_y == 1) {
						
						// Main button clicks are turned off once a fight is triggered.
						w_scene.accepting_mainBtn_clicks = false;
						
						// A group already queued is not queued twice.
						if (w_scene.index_of_mgroups_to_remove_and_undraw.Contains (mgr_index) ) {
							Debug.LogWarning ("prevented duplicate mgroup fight entry");
						} else {
							w_scene.fights++;
							w_scene.fightparticipants_mgrouptypeindex.Add( w_scene.mon_ref.give_monstergrouptype_index(w_scene.party.mgrTypename[mgr_index]) );
							w_scene.fightparticipants_spawnerorigin.Add (w_scene.party.mgrspawneroriginID[mgr_index]);
							// Records the tile under the group for the fight, then returns without
							// moving the remaining groups.
							w_scene.fightlocation_tiles.Add ( Tile.GetTile (new SpriteTile.Int2 (w_scene.party.mgrposx[mgr_index], w_scene.party.mgrposy[mgr_index]), 1 ) );
							w_scene.index_of_mgroups_to_remove_and_undraw.Add (mgr_index);
							return;
						}
					}
				}
			}
		}
	}

	w_scene.checkmonstersinvicinity();
}

/// <summary>
/// Removes one group from the party's parallel per-group lists, so later indexes shift down by one
/// and callers looping by index need to walk backwards. It also drops the id from the recently-seen
/// list.
/// </summary>
public void remove_mgroup (int mgr_ID) {
	
	// Proceeds only when these five lists are long enough; otherwise it logs and changes nothing.
	if (w_scene.party.mgrposx.Count > mgr_ID & w_scene.party.mgrposy.Count > mgr_ID & w_scene.party.mgrspawneroriginID.Count > mgr_ID & w_scene.party.mgrTypename.Count > mgr_ID & w_scene.party.mgrspawnermapID.Count > mgr_ID) {
		w_scene.party.mgrposx.RemoveAt (mgr_ID);
		w_scene.party.mgrposy.RemoveAt (mgr_ID);
		w_scene.party.mgrspottedparty.RemoveAt(mgr_ID);
		w_scene.party.mgrspotted_by_party.RemoveAt(mgr_ID);
		w_scene.party.mgrspawneroriginID.RemoveAt (mgr_ID);
		w_scene.party.mgrspawnermapID.RemoveAt (mgr_ID);
		w_scene.party.mgrTypename.RemoveAt(mgr_ID);
		
		if (w_scene.monstersrecentlyseennexttoparty.Contains( mgr_ID ) ) {
			w_scene.monstersrecentlyseennexttoparty.RemoveAt ( w_scene.monstersrecentlyseennexttoparty.IndexOf( mgr_ID ) );
		}
	} else {
		Debug.LogError ("cannot process monstergroup[" + mgr_ID + "] removal, not all arrays have enough data");
	}
}


/// <summary>
/// Gives each monster group a chance per call to despawn when both it and its spawner are far from
/// the party, with separate day and night chances. Groups whose spawner id is past this map's
/// spawner list are removed outright.
/// </summary>
public void despawnmonsters ()
{
	// Day cycle of 280 time units, with 136 to 264 counting as night; time 700 gives 140, which is
	// night.
	int despawn_zeitgeber = w_scene.party.totalgametime % 280;
	bool nighttime = false;
	if (despawn_zeitgeber > 135 & despawn_zeitgeber < 265) {
		nighttime = true;
	}
	
	int containercount = w_scene.party.mgrposx.Count;
	// Backwards, so remove_mgroup shifting later entries does not skip any group.
	for (int i = containercount - 1; i > -1; i--) {
		int spawner_id = w_scene.party.mgrspawneroriginID[i];
		
		if (w_scene.party.mgrspawnermapID[i] != w_scene.party.currentmap) {
			Debug.LogWarning ("monster group " + i + " is not from this map ! but just doing despawn distance check...");
		}
		if (w_scene.themap.monsterspawners.Count > spawner_id) {
			
			MonsterSpawnerClass manspawn = w_scene.themap.monsterspawners[spawner_id];
			
			
			int overridden_despawn_action_distance = manspawn.despawn_min_distance_party_to_spawn;
			int overridden_despawn_action_distance2 = manspawn.despawn_min_distance_party_to_mgroup;
			int overridden_despawn_action_chance = manspawn.despawn_DAY_chance;
			
			if (nighttime) {
				overridden_despawn_action_chance = manspawn.despawn_NIGHT_chance;
			}
			
			
			
			int monx = w_scene.party.mgrposx[i];
			int mony = w_scene.party.mgrposy[i];
			
			int randomchance = Random.Range (0,1000);
			int temp = Mathf.Abs(w_scene.party.posx - monx);
			int temp2 = Mathf.Abs(w_scene.party.posy - mony);
			int temp3 = Mathf.Abs(w_scene.party.posx - manspawn.posx);
			int temp4 = Mathf.Abs(w_scene.party.posy - manspawn.posy);
			
			// Despawns when the roll out of 1000 is below the chance and both Manhattan distances,
			// party to group and party to spawner, are strictly greater than their minimums.
			if (randomchance < overridden_despawn_action_chance & (temp + temp2 > overridden_despawn_action_distance2) & (temp3 + temp4 > overridden_despawn_action_distance)) {
				
				w_scene.undraw_monstergroup(i);
				remove_mgroup (i);
				
			}
				
		} else {
			Debug.LogError ("could not try and despawn active monstergroup associated with spawnerId " + spawner_id + "as that spawner ID is >= spawner.Count of " + w_scene.themap.monsterspawners.Count + ". DESPAWN NOW. Not all arrays have enough data?  posx: " + w_scene.party.mgrposx.Count + ". posy: " + w_scene.party.mgrposy.Count + ". spotted: " + w_scene.party.mgrspottedparty.Count + ". beenspotted: " + w_scene.party.mgrspotted_by_party.Count + ". spawnerorigin: " + w_scene.party.mgrspawneroriginID.Count + ". typename: " + w_scene.party.mgrTypename.Count + ". spawnermaps: " + w_scene.party.mgrspawnermapID.Count);
			w_scene.undraw_monstergroup (i);
			remove_mgroup (i);
		}
	}
}

}
