/*
 * Holds the inventory screen's shared state as one part of a partial class. Most of it is
 * inspector-wired scene objects for each sub-view: inventory and stash, stats, abilities, shop and
 * specials, loot, bookstore, enhancer, trainers, item comparison, sorting, quick actions and
 * level-up. The rest are referencer helpers plus the private indices and lists those views read
 * and write between calls. Methods in other parts of the class read and write these fields, so one
 * index (such as pl) can be moved by several views. define_bookstore_data recomputes the current
 * bookstore's offers, given books, karma balance, unfulfilled wants and the party's needs.
 * has_this_WANT_been_fulfilled checks against the given-books list that define_bookstore_data
 * loaded last, so it must follow that call.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SpriteTile;

public partial class InventoryScreenHandler : ManagersThatResizeStuff {

	public InvFunctions inv_functions;
	public bool allow_for_constant_item_renaming;


    public List<GameObject> to_be_sized_medium_buttons;
    public List<GameObject> to_be_sized_big_buttons;
    public List<GameObject> to_be_sized_big_buttons_LARGE;

	public bool am_I_in_fight;
	public bool waiting_on_timer;
	public float waiting_timertrigger;
	public string waiting_for_what;

    public GameObject LoadingPopupPanel;
    public GameObject LoadingPopupHintLabel;
    public GameObject GodRestockBtn;

	public string displaymode;
	public string subdisplaymode_stats;
	public string subdisplaymode_abilities;
	public string shop_or_loot_mode;
	private int inv_firstshowing;
	private int stash_firstshowing;
	/// <summary>
	/// Index into players for the character whose data is being drawn. The enhancement view sets it
	/// from enhancing_activeplayer before drawing.
	/// </summary>
	private int pl;
	private int activeitemID;
	private bool does_id_btn_relate_to_equipment;
	private bool does_carve_btn_relate_to_equipment;

	private NPCclass.shopstats shop;
	private string shopprefix;
	private int shop_firstshowing;
	private int shop_activeitemID;
	private int loot_firstshowing;
	private int loot_activeitemID;
	private string pre_specials_state;
	private List<string> leveluphelptexts;
	private int seeclass_itemID;
	private int spellbookshown_index;
	public GameObject Loot_bookheader;
	public GameObject Loot_bookPlusBtn;
	public GameObject Loot_bookMinusBtn;
	public GameObject Loot_bookpic;
	public GameObject Loot_booktitle;

	[HideInInspector] private Gamedata game_data;
	[HideInInspector] private PopupManager Popup_Mgr;

	[HideInInspector] private ItemReferencer item_ref;
	/// <summary>
	/// The enhancement view calls this to decide whether an item's class is allowed for the
	/// selected enhancement.
	/// </summary>
	[HideInInspector] public ItemCreator item_creator;
	[HideInInspector] public InsigniaCreator insignia_creator;
	[HideInInspector] private ImageReferencer pic_ref;
	[HideInInspector] private NameReferencer name_ref;
	[HideInInspector] private MapData map_ref;
	[HideInInspector] private NPCReferencer NPC_ref;
	[HideInInspector] private SkillReferencer skill_ref;
	[HideInInspector] private SpellReferencer spell_ref;
	[HideInInspector] private WeaponactionsReferencer waction_ref;
	[HideInInspector] private MusicMgr Music_mgr;
	[HideInInspector] private WikiManager Wiki_mgr;

	/// <summary>
	/// The party holds the shared gold that enhancement costs are checked against, plus the map and
	/// per-bookstore history read by define_bookstore_data.
	/// </summary>
	[HideInInspector] private Partyclass party;
	/// <summary>
	/// Party members. The enhancement view accepts indices 0 to 5 into this list.
	/// </summary>
	[HideInInspector] private List<Playerclass> players;
	private List<int> spellsinthisgroupandtheirID;
	private List<int> skillsinthisgroupandtheirID;
	private int activespellorskill_ID;
	private int spellskillgrouparray_lastID;
	private int raisespelleffect;

	public List<GameObject> playerpics;
	public List<GameObject> playeroverlaypics;
	public List<GameObject> equipmentslot_pics;
	public List<GameObject> equipmentslot_blankpics;
	public List<GameObject> equipmentslot_frames;
	public GameObject InventorySelectPanel;
	public GameObject InvViewBtn;
	public GameObject StashViewBtn;
	public GameObject InventorySortPanel;
	public GameObject InventoryChangePanel;
	public GameObject PartyItemsPlusBtn;
	public GameObject PartyItemsMinusBtn;
	public GameObject PartyItemsText;
	public GameObject PartyItemsEndBtn;
	public GameObject PersonSelectPanel;
	public GameObject InventoryBigContentPanel;
	public List<GameObject> invstash_slot_pics;
	public List<GameObject> invstash_frame_pics;
	public GameObject TalentpointPanel;
	public GameObject TPOwnerImage;
	public GameObject TPOwnerText;
	public GameObject RaiseSTRText;
	public GameObject RaiseSTRBtn;
	public GameObject RaiseDEXText;
	public GameObject RaiseDEXBtn;
	
	public GameObject BookStorePanel;
	public GameObject BookStoreOwnerImage;
	public GameObject BookStoreNameText;
	public GameObject BookStoreSwapPointsText;
	public GameObject BookStoreSpellgroupText;
	public GameObject BookStoreSpellgroupImage;
	public GameObject BookStoreSpellText;
	public GameObject BookStoreSpellImage;
	public List<GameObject> BookStoreOwnerBookframes;
	public List<GameObject> BookStoreOwnerBookImages;
	public List<GameObject> BookStoreOwnerExclamations;
	public List<GameObject> BookStoreOwnerTicks;
	public GameObject BookStoreMoveToNextWantedBtn;
	public List<GameObject> BookStorePartyBookframes;
	public List<GameObject> BookStorePartyBookImages;
	public List<GameObject> BookStorePartyExclamations;
	public GameObject BookStoreMoveToNextNeededBtn;
	public GameObject BookStoreBookSelectedText;
	public GameObject BookStoreResultYouHaveAlready;
	public GameObject BookStoreResultNeitherHas;
	public GameObject BookStoreResultPartyHasntText;
	public GameObject BookStoreResultNotInterested;
	public GameObject BookStoreResultNotEnoughGoldText;
	public GameObject BookStoreResultNotEnoughPointsText;
	public GameObject BookStoreResultGoldOKText;
	public GameObject BookStoreResultPointsOKText;
	public GameObject BookStoreResultYouCanGetPointsText;
	public GameObject BookStoreExecuteTakeBtn;
	public GameObject BookStoreExecuteGiveBtn;

	private NPCBookstoreAddon.bookstorestats bookstore_specs;
	private NPCBookstoreAddon.book_wanted_details thebookwanted;
	private NPCBookstoreAddon.book_offered_details thebookoffered;
	/// <summary>
	/// Offers of the current bookstore, taken from bookstore_specs.simple_list_of_offers. It is
	/// passed to the party to work out which of them it still needs.
	/// </summary>
	private List<Int2> books_offered;
	private List<bool> bookoffered_is_unlocked;
	private int bookstore_ownerID;
	private int bookstore_karmabalance;
	private int bookstore_spellgroup;
	private int bookstore_spell;
	private int book_selected;
	/// <summary>
	/// Offered books the party still needs, walked through using index_of_next_party_needs.
	/// </summary>
	private List<Int2> next_party_needs;
	/// <summary>
	/// Starts at the last entry of next_party_needs, or at -1 when the list is empty.
	/// </summary>
	private int index_of_next_party_needs;
	/// <summary>
	/// Wants of the current bookstore not yet met by the books already given, walked through using
	/// index_of_next_store_wants.
	/// </summary>
	private List<Int2> next_store_wants_unfulfilled;
	/// <summary>
	/// Starts at the last entry of next_store_wants_unfulfilled, or at -1 when the list is empty.
	/// </summary>
	private int index_of_next_store_wants;
	/// <summary>
	/// Books already handed to this bookstore on the current map. has_this_WANT_been_fulfilled
	/// compares x as the spell id and y as the level.
	/// </summary>
	private List<Int2> bookstore_books_already_given;
	private List<System.Collections.Generic.List<int>> spellids_by_group_and_order;



	/// <summary>
	/// The enhancer whose enhancements list is indexed by enhancing_selected_enhancement.
	/// </summary>
	private NPCclass.enhancerstats enhancer_specs;
	/// <summary>
	/// The enhancement that show_current_enhancement last read. show_enhancing_right_side uses it
	/// for the cap, class check and costs, so it is only current after that call.
	/// </summary>
	private NPCclass.enhancement enhancement_specs;
	/// <summary>
	/// Lock state per enhancement, read at the same index as enhancer_specs.enhancements, so both
	/// lists must have matching order.
	/// </summary>
	private List<bool> enhancing_is_unlocked;
	/// <summary>
	/// Party index of the character being enhanced. Only 0 to 5 is accepted by the enhancement
	/// view.
	/// </summary>
	private int enhancing_activeplayer;
	/// <summary>
	/// Equipment slot index of the item chosen for enhancement, or -1 when no item is chosen.
	/// </summary>
	private int enhancing_activeitem;
	/// <summary>
	/// Zero-based position in enhancer_specs.enhancements; the counter label shows it plus one.
	/// </summary>
	private int enhancing_selected_enhancement;
	/// <summary>
	/// Set during the right-side redraw to whether the new strength/dexterity requirements exceed
	/// the character's real stats. It is false whenever that row is not computed.
	/// </summary>
	private bool enhancing_will_it_unequip;
	public GameObject DimTraderHeaderPanel;
	public GameObject DimTraderOwnerImage;
	public GameObject DimTraderOwnerText;
	public GameObject DimTraderGoldText;
	public GameObject DimTraderItemImage;
	public GameObject DimTraderPriceText;
	public GameObject BuyDimTraderBtn;

	public GameObject DimTakerHeaderPanel;
	public GameObject DimTakerOwnerImage;
	public GameObject DimTakerOwnerText;
	public GameObject DimTakerTPText;
	public GameObject DimTakerItemImage;
	public GameObject DimTakerHandoverBtn;
	public GameObject DimTakerResultText;
	public GameObject EnhancerPanel;
	public GameObject EnhancerImage;
	public GameObject EnhancerNameText;
	public GameObject EnhancementsCounterText;
	public GameObject EnhancementNextBtn;
	public GameObject EnhancementNameText;
	public GameObject EnhancementMaxLevelText;
	public GameObject EnhancementItemtypeText;
	public GameObject EnhancementReqEffectsText;
	public GameObject EnhancementEffectsText;
	public GameObject EnhancementNotUnlockedText;
	public GameObject EnhancementCostPanel;
	public GameObject EnhancementGoldCostText;
	public GameObject EnhancementTPCostText;
	public GameObject EnhancementExtraCostText;
	public GameObject EnhancingInfoPanel;
	public GameObject EnhanceActionsPanel;
	public GameObject EnhItemImage;
	public GameObject EnhItemNameText;
	public GameObject EnhItemPickOneLabel;
	public GameObject EnhItemNotUnlockedLabel;
	public GameObject EnhanceDetailsPanel;
	public GameObject EnhItemEnhCountText;
	public GameObject EnhItemTooManyWarningText;
	public GameObject EnhItemWrongTypeWarningText;
	public GameObject EnhItemGoldPanel;
	public GameObject EnhItemGoldText;
	public GameObject EnhItemGoldGreenStatementText;
	public GameObject EnhItemGoldRedStatementText;
	public GameObject EnhItemTPPanel;
	public GameObject EnhItemTPText;
	public GameObject EnhItemTPGreenStatementText;
	public GameObject EnhItemTPRedStatementText;
	public GameObject EnhItemHPPanel;
	public GameObject EnhItemHPText;
	public GameObject EnhItemHPGreenStatementText;
	public GameObject EnhItemHPRedStatementText;
	public GameObject EnhItemSPPanel;
	public GameObject EnhItemSPText;
	public GameObject EnhItemSPGreenStatementText;
	public GameObject EnhItemSPRedStatementText;
	public GameObject EnhItemStrDexPanel;
	public GameObject EnhItemNewStrDexText;
	public GameObject EnhItemNewStrDexGreenStatementText;
	public GameObject EnhItemNewStrDexYellowStatementText;
	public GameObject EnhanceExecuteButton;

	public GameObject RaiseSpellInfoPanel;
	public GameObject RaiseSpellImage;
	public GameObject RaiseSpellText;
	public GameObject RaiseSpellBtn;
	public GameObject RaiseSpellCurrentText;
	public GameObject RaiseSpellCurrentLabel;
	public List<GameObject> SpellBooks;

	public GameObject RaiseSkillInfoPanel;
	public GameObject RaiseSkillImage;
	public GameObject RaiseSkillCurrentText;
	public GameObject RaiseSkillLabel;
	public GameObject RaiseSkillCurrentLabel;
	public GameObject SkillTrainerLabel;
	public GameObject TrainerImage;
	public GameObject TrainerPlusBtn;
	public GameObject TrainerMinusBtn;
	public GameObject TrainerText;
	private int currenttrainer;

	private List<npctrainerdata> trainerdata;

	/// <summary>
	/// Created empty with the object, so it is never null before first use.
	/// </summary>
	private List<highlight_trackerclass> highlights_active = new List<highlight_trackerclass>();


	public GameObject WeaponDetailPanel;
	public GameObject WeaponImage;
	public GameObject WeaponText;
	public GameObject WeaponSkillTypeText;
	public GameObject WeaponSkillText;
	public GameObject WeaponActionOutlookText;

	public GameObject EquipmentPanel;
	public GameObject ItemNarrativePanel;
	public GameObject ItemNarrativeText;
	private int normal_fontsize_for_item;
	private int big_fontsize_for_item;
	private bool fontsizes_set;
	private bool fonts_are_widthrestricted;
	public GameObject ItemButtonPanel;
	public GameObject EquipBtn;
	public GameObject RemoveBtn;
	public GameObject ToStashBtn;
	public GameObject SeeClassBtn;
	public GameObject ToInvBtn;
	public GameObject CompareBtn;
	public GameObject ItemPossibleText;
	public GameObject SwapBtn;
	public GameObject EquipAsSecondBtn;
	public GameObject SpellNarrativePanel;
	public GameObject SpellNarrativeImage;
	public GameObject SpellNarrativeNameText;
	public GameObject SpellNarrativeBodyText;
	public GameObject SpellNarrativeCostText;
	public GameObject SpellBookNameLabel;
	public GameObject SkillNarrativePanel;
	public GameObject SkillNarrativeImage;
	public GameObject SkillNarrativeNameText;
	public GameObject SkillNarrativeBodyText;
	public GameObject SkillNarrativeChargingText;
	public GameObject InvModeSelectPanel;
	public GameObject StatsBtn;
	public GameObject AbilitiesBtn;
	public GameObject ShopBtn;
	public GameObject LootBtn;
	public GameObject AbilitiesModeSelectPanel;
	public GameObject SkillsBtn;
	public GameObject WeaponBtn;
	public GameObject SpellsBtn;
	private string ach_check_skill = "";

	public GameObject ShopHeaderPanel;
	public GameObject ShopOwnerImage;
	public GameObject ShopOwnerText;
	public GameObject ShopSpecialsBtn;
	public GameObject ShopGoldText;
	public GameObject ShopItemImage;
	public GameObject ShopPriceText;
	public GameObject IdentifyBtn;
	public GameObject ShopIdentifyPriceText;
	public GameObject ShopIdentifyCannotText;
	public GameObject BuyBtn;
	public GameObject SellBtn;
	public GameObject CompareShopBtn;
	public GameObject ShopSeeClassBtn;
	public GameObject ShopItemPossibleText;
	public GameObject CarveBtn;
	public GameObject CarveText;
	public GameObject NameItBtn;
	public GameObject CarveItBtn;
	public GameObject CancelNameItBtn;
	public GameObject HoldItemBtn;
	public GameObject HoldItemBtnText;
	public GameObject ItemNamingAndCarvingPanel;
	public GameObject ItemNamingSubPanel;
	public GameObject ItemProposedNameEntryField;
	private string item_proposed_name;
	public GameObject NamingCostLabel;
	public GameObject ItemCarvingSubPanel;
	public GameObject CarvingCarverImage;
	public GameObject CarvingCarverText;
	public GameObject CarvingCarverLevelsText;
	public GameObject CarvingTrinketText;
	public GameObject CarvingTrinketLevelsText;
	public GameObject CarvingCostLabel;
	public GameObject CarvingCostText;
	public List<GameObject> RuneImages;
	public GameObject CarvingCombinationsText;
	public GameObject CarvingCombinationsNextBtn;
	public GameObject CarvingCombinationsSetBtn;
	public GameObject CarvingCurrentComboText;
	public GameObject CarvingCurrentLevelText;
	private int CarvingComboLevel;
	public GameObject CarvingCurrentLevelPlusBtn;
	public GameObject CarvingCurrentLevelMinusBtn;
	private List<int> known_rune_recipes;
	private List<int> current_rune_combination;
	private int rune_recipe_showing;
	public GameObject ShopContentPanel;
	public List<GameObject> shopslot_pics;
	public List<GameObject> shopslot_frames;
	public GameObject ShopSortPanel;
	public GameObject ShopChangePanel;
	public GameObject ShopItemspageText;
	public GameObject ShopItemsPlusBtn;
	public GameObject ShopItemsMinusBtn;
	public List<Itemclass> shopitems;

	public GameObject InvStatsModePanel;
	public GameObject StatsModeSelectPanel;
	public GameObject CharBtn;
	public GameObject AttackBtn;
	public GameObject ResistancesBtn;

	public GameObject CharDetailsPanel;
	public GameObject Char_GodGoldBtn;
	public GameObject Char_classtext;
	public GameObject Char_God_Invisible_Tickedbox;
	public GameObject Char_hptext;
	public GameObject Char_sptext;
	public GameObject Char_goldtext;
	public GameObject Char_strtext;
	public GameObject Char_dextext;
	public GameObject Char_speedtext;
	public GameObject Char_evadetext;
	public GameObject Char_ACslicetext;
	public GameObject Char_ACpiercetext;
	public GameObject Char_ACforcetext;
	public GameObject LevelUpBtn;
	public GameObject GodLevelUpBtn;
	public GameObject FeatText;

	public GameObject AttackDetailsPanel;
	public GameObject AttacktimeText;
	public GameObject AccuracyText;
	public GameObject SliceText;
	public GameObject PierceText;
	public GameObject ForceText;
	public GameObject UndeadText;
	public GameObject ElecText;
	public GameObject FireText;
	public GameObject ColdText;
	public GameObject PoisonText;
	public GameObject MagicText;
	public GameObject DrainText;
	public GameObject LifeStealText;
	public GameObject StoneText;
	public GameObject CriticalText;
	public GameObject BleedText;
	public GameObject StunText;
	public GameObject ParalyseText;
	public GameObject BonusHPText;
	public GameObject BonusSPText;
	public GameObject BonusSpeedText;

	public GameObject ResistDetailsPanel;
	public GameObject ResElecText;
	public GameObject ResFireText;
	public GameObject ResColdText;
	public GameObject ResPoisonText;
	public GameObject ResMagicText;
	public GameObject ResDrainText;
	public GameObject ResStoneText;
	public GameObject ResCritText;
	public GameObject ResSleepText;
	public GameObject ResParaText;

	public GameObject LootChangePanel;
	public GameObject LootItemspageText;
	public GameObject LootItemsPlusBtn;
	public GameObject LootItemsMinusBtn;
	public GameObject LootTakeAllBtn;
	public GameObject LootContentPanel;
	public List<GameObject> lootslot_pics;
	public List<GameObject> lootslot_frames;
	public List<Itemclass> lootitems;
	public int lootgoldgain;
	public List<Int2> loot_spellbooks;
	public GameObject LootActionPanel;
	public GameObject LootToInvBtn;
	public GameObject LootToStashBtn;
	public GameObject CompareLootBtn;
	public GameObject LootSeeClassBtn;
	public GameObject LootItemPossibleText;

	public GameObject SpellGroupSelectPanel;
	public GameObject SpellGroupNameText;
	public GameObject SpellGroupImage;
	public GameObject SpellGroupNextBtn;
	public GameObject SpellGroupPrevBtn;
	private int current_spellgroup;

	public GameObject SkillGroupSelectPanel;
	public GameObject SkillGroupNameText;
	public GameObject SkillGroupImage;
	public GameObject SkillGroupNextBtn;
	public GameObject SkillGroupPrevBtn;
	private int current_skillgroup;

	public GameObject SpellsSkillsPanel;
	public List<GameObject> SpellSkillslot_image;
	public List<GameObject> SpellSkillslot_text;

	public GameObject QuickactionsBtn;
	public GameObject WeaponActionChoicePanel;
	public List<GameObject> WeaponActionPanels;
	public List<GameObject> WeaponActionNames;
	public List<GameObject> WeaponActionChoiceBtns;
	public List<GameObject> WeaponActionTickedImages;
	public List<GameObject> WeaponActionRedcrossImages;
	public List<GameObject> WeaponActionTexts;

	public GameObject ComparisonPanel;
	public GameObject CompareLeftHeader;
	public GameObject CompareLeftitemText;
	public GameObject CompareRightitemText;
	public GameObject CompareLeftitemImage;
	public GameObject CompareRightitemImage;
	public List<GameObject> CompareLeftTexts;
	public List<GameObject> CompareRightTexts;
	public List<GameObject> CompareResultPanels;
	public List<GameObject> CompareLeftPlusses;
	public List<GameObject> CompareEquals;
	public List<GameObject> CompareRightPlusses;
	/// <summary>
	/// The comparison view starts on the left ring and the left swap weapon.
	/// </summary>
	private string ring_compared = "left";
	private string swapweapon_compared = "left";
	private Itemclass leftitem;
	private Itemclass rightitem;

	public GameObject CompareOtherRingBtn;
	public GameObject CompareOtherWeaponBtn;

	public GameObject SortingPanel;
	public GameObject SortNowBtn;
	public GameObject SortReverseTick;
	public List<GameObject> SortPrimaryTick;
	public List<GameObject> SortSecondaryTick;
	public GameObject SortTargetName;

	public GameObject LootIntroPanel;
	public GameObject LootItemsfoundText;
	public GameObject LootGoldfoundText;
	public GameObject LootNoSpellbooksText;

	public GameObject ShopSpecialsPanel;
	public GameObject SpecialShopOwnerImage;
	public GameObject SellStashChoiceBtn;
	public GameObject SellStashSelectedImage;
	public GameObject SellInvChoiceBtn;
	public GameObject SellInvSelectedImage;
	public GameObject IdAllChoiceBtn;
	public GameObject IdAllSelectedImage;
	public GameObject SellBlandChoiceBtn;
	public GameObject SellBlandSelectedImage;
	public GameObject SellCursedChoiceBtn;
	public GameObject SellCursedSelectedImage;
	public GameObject SpecialPleaseselectText;
	public GameObject SpecialOutcomeText;
	public GameObject SpecialDoItBtn;
	public GameObject SpecialPartygoldText;
	public GameObject Particles_gold_shopspecial;
	private string SpecialsChoiceSelected;

	public GameObject ShopItemHoldingPanel;
	public GameObject ShopItemHoldingCostText;
	public GameObject ShopItemHoldingForfeitText;
	public GameObject ShopItemHoldingForfeitItemText;
	public GameObject ShopItemHoldingGoldText;
	public GameObject ShopItemHoldingShopOwnerImage;
	public GameObject Particles_gold_fromshop_to_party;
	public GameObject Particles_gold_fromparty_to_shop;
	public GameObject LootWarningPanel;

	public GameObject LevelUpPanel;
	public GameObject LevelUpHeaderText;
	public GameObject LevelUpLevelText;
	public GameObject LevelUpClasslevelText;
	public GameObject LevelUpHPText;
	public GameObject LevelUpSPText;
	public GameObject LevelUpTPText;
	public GameObject LevelUpHelpText;
	public GameObject LevelUpExtraImage;
	public GameObject LevelUpExtraText;

	public GameObject QuickActionsPanel;
	[HideInInspector] private List<string> QAChoice_type;
	[HideInInspector] private List<int> QAChoice_id;
	[HideInInspector] private List<int> QAChoice_prof;
	private int QApl;
	private int newQAchosen;
	private int QAChoice_displaystart;
	public List<GameObject> QAplayerpics;
	public List<GameObject> QAplayeroverlaypics;
	public GameObject CurrentQAText;
	public GameObject WhichQASlotGlowText;
	public List<GameObject> QABtns;
	public List<GameObject> QABtnImages;
	public GameObject QADetailsHeader;
	public List<GameObject> QAChoicePanels;
	public List<GameObject> QAChoiceSpellSkillImage;
	public List<GameObject> QAChoiceSpellSkillImageSelectOverlay;
	public List<GameObject> QAChoiceNameText;
	public List<GameObject> QAChoiceDescriptionText;
	public GameObject QAChoiceIndexText;
	public GameObject QAChoicePlusBtn;
	public GameObject QAChoiceMinusBtn;


	public GameObject DM;
	public GameObject SceneMgr;

	/// <summary>
	/// Created empty with the object; nothing here fills it.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, string> enhancement_itemclasses_text = new Dictionary<string, string>();

	[HideInInspector] public Dictionary<string, int> itemslot_for_itemclass;

	private int remembered_npcid;
	/// <summary>
	/// The dim trade cost starts at 1 unless another part of the class changes it.
	/// </summary>
	private int dim_trade_cost = 1;


	/// <summary>
	/// Does nothing itself; the field initializers above run before its body.
	/// </summary>
	public InventoryScreenHandler() {

	}


	/// <summary>
	/// Reloads all bookstore lists for bookstore_ownerID on the party's current map. The
	/// given-books list must be loaded before asking which wants remain, and the offers must be
	/// loaded before asking what the party needs, which is why these steps run in this order.
	/// </summary>
	private void define_bookstore_data() {
		books_offered = bookstore_specs.simple_list_of_offers();

		// Given books and karma are looked up per map and per owner, so the same owner id on
		// another map has separate history.
		bookstore_books_already_given = party.what_books_wanted_already_given(party.currentmap, bookstore_ownerID);
		bookstore_karmabalance = party.what_karma_balance_in_bookstore(party.currentmap, bookstore_ownerID);

		// what does this bookstore want that it doesn't have yet? (It may have some but not in required quantity)
		next_store_wants_unfulfilled = bookstore_specs.what_wants_remain(bookstore_books_already_given);

		next_party_needs = party.what_spellbooks_of_these_I_still_need(books_offered);
		// Both browsing indices start at the last entry. For a list of four wants the index starts
		// at 3, and an empty list gives -1.
		index_of_next_store_wants = next_store_wants_unfulfilled.Count-1;
		index_of_next_party_needs = next_party_needs.Count-1;
	}

	/// <summary>
	/// Returns true when a given-books entry matches both the spell id and the level. An empty list
	/// gives false.
	/// </summary>
	private bool has_this_WANT_been_fulfilled(int spellid, int level) {
		bool answer = false;
		// The whole list is scanned without stopping early, so duplicates do not change the
		// answer. For example, with entries (7,2) and (9,1), asking for (7,2) is true and asking
		// for (7,1) is false.
		foreach(Int2 seeing_this in bookstore_books_already_given) {
			if (seeing_this.x == spellid && seeing_this.y == level) {
				answer = true;
			}
		}
		return answer;
	}
}
