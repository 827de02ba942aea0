/*
 * Holds the state of a fight component that extends ManagersThatResizeStuff. It declares public
 * references to scene objects (panels, buttons, text, images, particle prefabs, sprites and arena
 * TextAssets), references to helper objects such as calculator, turncode and visualiser, and the
 * counters, flags and lists that describe the running fight. The code is field declarations only.
 * A long run of private fields near the end is grouped by shared name suffixes such as _dtp, _cof,
 * _pa and _sfi. Any field with no initializer takes the C# default of null, 0 or false.
 */
using UnityEngine; 
using UnityEngine.UI; 
using System.Collections.Generic; 
using SpriteTile;
using UnityEngine.SceneManagement;

public partial class FightSceneManagement : ManagersThatResizeStuff {  //Component that takes care of a fight, except the turn-processing code.

    public bool deebug_movedecisions = false;

    private string pre_log_keystate = "";
    /// <summary>
    /// The dictionary is created at construction, so it is not null at start. Add with a key that
    /// is already present throws ArgumentException, while assigning through the indexer overwrites
    /// the old entry, so two reactions can never be stored under one key string.
    /// </summary>
    public Dictionary<string, TileClickReaction> clickable_tiles = new Dictionary<string, TileClickReaction>();  //can happen if there are multiple tiles on one position, for example a monster and a floating item.
    public List<GameObject> FightSpellLabels = new List<GameObject>();
    /// <summary>
    /// Only the empty dictionary is created here. Each key needs its own List&lt;Int2&gt; assigned
    /// before coordinates can be added under it, and reading a key that was never added through the
    /// indexer throws KeyNotFoundException.
    /// </summary>
    public Dictionary<int, List<Int2>> distance_coords = new Dictionary<int, List<Int2>>();  // there's a somewhat-weird setup with that! I use it for really complex spell targetting!

    /// <summary>
    /// Private and without an initializer, so it is false until code in this class sets it.
    /// </summary>
    bool fight_arena_setup = false;

    public GameObject DB_Text;
    bool fightdeath_ch3 = false;
    public List<GameObject> to_be_sized_medium_buttons;
    public List<GameObject> to_be_sized_big_buttons;
    public List<GameObject> to_be_sized_big_buttons_LARGE;  //for the much larger-font GM-only buttons

    public GameObject ParticlePrefab_death;  //can be used by other components as well, tho.

    public GameObject ParticlePrefab_fire_immediate;
    public GameObject ParticlePrefab_fire_halfsecond;

    public GameObject ParticlePrefab_cold_immediate;
    public GameObject ParticlePrefab_cold_halfsecond;

    public GameObject ParticlePrefab_elec_immediate;
    public GameObject ParticlePrefab_elec_halfsecond;

    public GameObject ParticlePrefab_holycross_immediate;
    public GameObject ParticlePrefab_holycross_halfsecond;
    
    public GameObject ParticlePrefab_poison_immediate;
    public GameObject ParticlePrefab_poison_halfsecond;

    public GameObject ParticlePrefab_smoke_immediate;
    public GameObject ParticlePrefab_smoke_halfsecond;

    public GameObject ParticlePrefab_sprint_UP;
    public GameObject ParticlePrefab_sprint_DOWN;
    public GameObject ParticlePrefab_sprint_LEFT;
    public GameObject ParticlePrefab_sprint_RIGHT;

    public GameObject ArenaCenter;

    public int restriction_FightTexts;  //1:World-enemy, 2:Towers, 4:Midgames(except -889)
    public int restriction_FightProjectiles;
    public float exp_balance_factor;
    public bool no_flee;
    public float alternative_HPregeneration_factor_players;  //for powers that affect the speed of natural healing
    public float alternative_HPregeneration_factor_monsters;
    public float MASTER_HPregeneration_factor_all;

    public string fightoutcome;

    /// <summary>
    /// These four fields together hold one waiting state: a flag, a float trigger value, a string
    /// reason and an int actor ID. With no initializers they start as false, 0, null and 0.
    /// </summary>
    public bool waiting_on_timer;
    public float waiting_timertrigger;
    public string waiting_for_what;
    public int waiting_for_actor_ID;
    public bool zomok_asked_already;

    public int auto_actor_inspect;
    public string auto_actor_tactic;

    public int marked_target_monid;
    public bool last_action_was_already_a_mon_action;

    private string fightintroautochoice; // for auto-choices of a player: quicktext ("skip"/"fight"/"fightfavourites"),OR dictionary-key (to read stored auto-tactics)
    /// <summary>
    /// This list has no initializer, so it is null until one is assigned; calling Add or Count on
    /// it before then throws NullReferenceException.
    /// </summary>
    private List<bool> start_autochoices; //non-auto, auto
    public GameObject AllOffEnableBtn;
    public GameObject AllOnEnableBtn;
    public GameObject SameAs_EnableBtn;

    public int fightroundcounter;

    public int exp_earned;
    public int gold_earned;
    /// <summary>
    /// Without an initializer this list starts null, while exp_earned and gold_earned above start
    /// at 0.
    /// </summary>
    public List<Itemclass> loot_earned;

    public List<MapClass.spellbook_find_specs> spellbooks_earned;
    public List<Int2> spellbooks_rolled;

    /// <summary>
    /// Both boss counters are set to 0 explicitly, which is the same value the int default would
    /// give.
    /// </summary>
    public int bossmonsters_spawned = 0;
    public int bossmonsters_killed = 0;

    public bool accepting_player_input; //not for the behind-the-scenes actions of turn-processing, but for the screens with action-buttons and the fightfield.
    public int playeracting;
    public int attackrange;
    public int sprintfactor; //+/-
    public bool interruptclicked;

    public List<int> whichplayerisavalidspelltarget;  // will be used to choose a player to be the target of a spell.
    public string targettingtype;
    public int targettingnumber;
    public int targettinglevel;

    bool still_in_fightintromode_when_showing_autotactics;
    public GameObject AutoInProgressLabel;

    /// <summary>
    /// Together these fields describe one pending abort: the player, the type ("spell" or "skill"),
    /// the level, the skill or spell number, and the mana and time costs. Nothing here ties them to
    /// each other, so code that changes one has to keep the others consistent.
    /// </summary>
    public bool abortbutton_showing;
    public int playeraborting;
    public string aborting_type;//"spell", "skill"
    public int aborting_level;
    public int aborting_skillspellnumber;
    public int aborting_manacost;
    public int aborting_timecost;

    public GameObject TheCamera;
    public GameObject DM;

    /// <summary>
    /// HideInInspector keeps a public field out of Unity's Inspector, so this reference cannot be
    /// wired there and has to be assigned in code before use.
    /// </summary>
    [HideInInspector] public TileParameters tile_parameters;
    [HideInInspector] private Gamedata game_data;

    public FightCalculationsClass calculator;
    public fightnonplayeractionclass nonplayerscript;
    public FightTurnCode turncode;
    public FightVisualClass visualiser;
    public FightArenaManagerClass arenaMgr;
    private FightPlayerAutoAttackClass plauto_script;
    public FightQuickActionClass QA_script;

    public GameObject WorldMgr;
    /// <summary>
    /// Every field in this block carries HideInInspector, so none of them can be set in the
    /// Inspector. Each one stays null until code assigns it.
    /// </summary>
    [HideInInspector] public MusicMgr Music_mgr;
    [HideInInspector] public ImageReferencer pic_ref;
    [HideInInspector] public SkillReferencer skill_ref;
    [HideInInspector] public ItemCreator item_creator;
    [HideInInspector] public InsigniaCreator insignia_creator;
    [HideInInspector] public SpellReferencer spell_ref;
    [HideInInspector] public MonsterReferencer mon_ref;
    [HideInInspector] public WeaponactionsReferencer waction_ref;

    public GameObject SceneMgr;

    /// <summary>
    /// Like the referencer block above, these two are hidden from the Inspector and start null.
    /// Code that reads players before it is assigned throws NullReferenceException.
    /// </summary>
    [HideInInspector] public Partyclass party;
    [HideInInspector] public List<Playerclass> players;

    public GameObject ArenaClickCatcher;
    public float arena_min_width;
    public float arena_min_height;
    public int arenasize_x;
    public int arenasize_y;


    private float pixelspertile;

    /// <summary>
    /// Each object list here is paired with the int below it, which starts at 0. If that int serves
    /// as an index into the list, it must stay between 0 and Count minus 1, for example 0 to 9 for
    /// ten objects.
    /// </summary>
    public List<GameObject> FightTextObjects;
    public int next_to_use_fighttextobject;

    public List<GameObject> FightProjectileObjects;
    public int next_to_use_fightprojectileobject;

    public GameObject FightSpeedLabel;
    public GameObject WAITactionBtn;
    public GameObject FLEEactionBtn;
    public GameObject FightLogBtn;
    public GameObject SetAutoTacticsBtn;
    public GameObject SurrenderBtn;
    public GameObject GodFXBtn;

    //FightLog
    public GameObject FightLogPopPanel;
    public GameObject FightLogScrolltext;
    /// <summary>
    /// With no initializer, fightlogtext is null until a list is assigned, and fightlog_start and
    /// fighttext_delay start at 0.
    /// </summary>
    private List<string> fightlogtext;
    private int fightlog_start;
    private float fighttext_delay; //for appearing, in seconds

    public GameObject FightLogPlusBtn;
    public GameObject FightLogMinusBtn;
    public GameObject FightLog10PlusBtn;
    public GameObject FightLog10MinusBtn;
    public GameObject FightLogPagesText;

    public GameObject FightSurrenderPanel;

    public GameObject FightmessageChoice_TopText;
    public GameObject FightmessageChoice_BottomText;
    public string messagetext;  // for choice (step 1) and choicedetail (step 2) panels (also ResultPanel)
    public bool message_at_top;

    public string multipletargetmessage;

    public bool map_allows_for_sp_regen;


    private bool overlaypanelspanelsized;

    /// <summary>
    /// Both ID lists are private and uninitialized, so they are null until assigned. They are
    /// separate lists, and nothing here keeps their lengths equal.
    /// </summary>
    private List<int> encounter_monstergroupIDs;
    private List<int> encounter_spawnerIDs;



    /// <summary>
    /// One TextAsset is held on its own and the rest sit in a list, so code picks either the single
    /// asset or an element of special_arenas by index.
    /// </summary>
    public TextAsset plain_fightarena;
    public List<TextAsset> special_arenas;
    public bool this_is_MIN_based_specialarena;  //for limited choice of actions
    public bool this_challenge_was_already_complete; //for limited Quit or Choice
    public bool this_is_endfight;  //for end-effects on the fightpic

    //fightintro related
    public GameObject FightIntroPanel;
    public GameObject AllyPanel;
    public List<GameObject> AllyPics;

    public List<GameObject> MontypePanels;
    public List<GameObject> MontypePanelPics;
    public List<GameObject> MontypePanelCount;
    public List<GameObject> MontypePanelNames;
    public List<GameObject> MontypePanelKnowledgeText;

    /// <summary>
    /// The three thresholds cover every count without a gap: 0 and 1 fall under green, 2 under
    /// neutral, and 3, 4 or more under red. The _HIGH set below repeats the same split.
    /// </summary>
    public GameObject FightIntroWarningTextGreen;  //1 or fewer threats
    public GameObject FightIntroWarningTextNeutral; //2 threats
    public GameObject FightIntroWarningTextRed; //3 or more means avoid fight on multi-player or tough one-player stuff
    public GameObject FightIntroWarningTextGreen_HIGH;  //1 or fewer threats  (challenge levels and the like)
    public GameObject FightIntroWarningTextNeutral_HIGH; //2 threats
    public GameObject FightIntroWarningTextRed_HIGH; //3 or more means avoid fight on multi-player or tough one-player stuff


    // for menu choices
    public GameObject ArenaWaveIntroPanel;
    public GameObject ArenaWaveAnnouncementPanel;
    public GameObject Arena_AllOffEnableBtn;
    public GameObject Arena_AllOnEnableBtn;
    public GameObject Arena_SameAsEnableBtn;
    public GameObject ArenaWaveIntro_ChallengeNameText;
    public GameObject ArenaWaveIntro_WaveCounterText;
    public GameObject ArenaWaveIntro_WaveShorttext;
    public GameObject ArenaWaveSuccessText;
    public GameObject ArenaChallengeDonePanel;
    public GameObject ArenaChallengePriceText;
    public GameObject ArenaChallengeItemFrame;
    public GameObject ArenaChallengeItemImage;
    public GameObject ArenaChallengeFailedPanel;
    public GameObject ArenaChallengeFailedText;
    public GameObject ArenaResultFightLogBtn;

    //Quickaction related
    public GameObject QuickActionsPanel;
    /// <summary>
    /// These four lists are separate Inspector-assigned lists. Code that indexes them with one
    /// shared index needs each of them to hold at least that many elements.
    /// </summary>
    public List<GameObject> QuickActionButtons;
    public List<GameObject> QuickActionImages;
    public List<GameObject> QuickActionLeveloverlays;
    public List<GameObject> QuickActionRechargeoverlays;

    public GameObject SelectOrAbortPanel;
    public GameObject ChooseTargetTypeText;
    
    

    //ProgressPanel Stuff
    public int fightspeedstep;  

    /// <summary>
    /// Two separate lists hold the on and off signs. Nothing in these declarations keeps them the
    /// same length as the hpbar, spbar and picture lists that follow.
    /// </summary>
    public List<GameObject> pl_auto_ON_sign;
    public List<GameObject> pl_auto_OFF_sign;

    public List<GameObject> hpbar_players;
    public List<GameObject> spbar_players;
    public List<GameObject> playerpics;

    public List<GameObject> overlay_poison;
    public List<GameObject> overlay_cold;
    public List<GameObject> overlay_bleeding;

    public List<GameObject> overlay_sleep;
    public List<GameObject> overlay_stun;
    public List<GameObject> overlay_paralyse;
    public List<GameObject> overlay_death;
    public List<GameObject> overlay_deathdouble; //for when they have been revived with GOD and another death-trigger comes
    
    public List<GameObject> overlaytexts;
    public List<GameObject> overlay_highlight; //for last sprite/player
    public List<GameObject> overlay_fledtext;


    //Results Panel
    public GameObject FightResultPanel;
    public GameObject FightResultsGraphicsPanel;
    public GameObject FightResultContentPanel;

    public GameObject FightResultTopText;
    public GameObject FightResultLootText;

    public List<GameObject> FightResult_playerpics;
    public List<GameObject> FightResult_exptext;
    public List<GameObject> FightResult_leveltext;
    public List<GameObject> FightResult_gainedleveltext;
    public List<GameObject> FightResult_gainedspellskilltext;

    public GameObject FightResult_bookheader;
    public GameObject FightResult_bookPlusBtn;
    public GameObject FightResult_bookMinusBtn;
    public GameObject FightResult_bookpic;
    public GameObject FightResult_booktitle;

    public GameObject FightResult_LeaveFightNoItemsBtn;
    public GameObject FightResult_LeaveFightGetLootBtn;
    public GameObject FightResult_JustTakeEnableBtn;
    public GameObject FightResult_JustTakeDisableBtn;
    public GameObject FightResult_LeaveFight_items_btn_text;

    public GameObject FightEndfightDefeatPanel;


    //Help Panel
    public GameObject FightHelpPanel;
    public GameObject FightHelpHeaderText;
    public List<GameObject> FightHelpQAImages;
    public List<GameObject> FightHelpQANames;
    public List<GameObject> FightHelpQAShortDescriptions;

    //God FX Panel
    public GameObject FightGodFXPanel;
    public GameObject FightGodReviveAllBtn;

    public GameObject FightGodSummoningPanel;
    public GameObject FightGodSummoningIsAllyTick;
    public GameObject FightGodSummoningIsEnemyTick;
    public GameObject FightGodSummoningMonPic;
    public GameObject FightGodSummoningMonNameText;
    public GameObject FightGodSummoningMonCountText;
    public GameObject FightGodSummoningPlusBtn;
    public GameObject FightGodSummoningMinusBtn;
    public GameObject FightGodSummonNowBtn;

    /// <summary>
    /// These are two Sprite references, one for the ally side and one for the enemy side, beside
    /// the ally and enemy tick objects above.
    /// </summary>
    public Sprite FightGodFrameAlly;
    public Sprite FightGodFrameEnemy;


    //Stats Panel
    public GameObject FightStatsPanel;
    public List<GameObject> PlayerStatsImages;
    public List<GameObject> PlayerStatsHitTries;
    public List<GameObject> PlayerStatsHitSuccess;
    public List<GameObject> PlayerStatsAvgDam;
    public List<GameObject> PlayerStatsDirectKills;
    public List<GameObject> PlayerStatsSpellsCast;
    public List<GameObject> PlayerStatsSkillsUsed;
    public List<GameObject> PlayerStatsTotalDam;
    public List<GameObject> PlayerStatsDamTaken;

    //Spellbook Gain Panel
    public GameObject SpellSkillGainTextLeft;
    public GameObject SpellSkillGainTextRight;
    /// <summary>
    /// Starts at 0, the first index of any list it is used with.
    /// </summary>
    public int spellbookshown_index;

    //Auto Tactics Panel
    public GameObject AutoTacticsPanel;
    public GameObject AutoTacticsGraphicsPanel;
    public List<GameObject> AutoTactics_playerhighlights;
    public List<GameObject> AutoTactics_playerimages;


    public GameObject auto_attackchoiceBtn;
    public GameObject auto_attackchoiceTick;

    public GameObject auto_passivechoiceBtn;
    public GameObject auto_passivechoiceTick;

    public GameObject auto_manafunnelchoiceBtn;
    public GameObject auto_manafunnelchoiceTick;
    public GameObject auto_manafunnelchoiceRedcross;

    public GameObject auto_magicattackchoiceBtn;
    public GameObject auto_magicattackchoiceTick;
    public GameObject auto_magicattackchoiceRedcross;
    public GameObject auto_magicattackSpellImage;
    public GameObject auto_magicattackSpellLevelImage;
    public GameObject auto_magicattackSpellPlusBtn;
    public GameObject auto_magicattackSpellNameText;
    public GameObject auto_magicthresholdText;
    public GameObject auto_magicthresholdPlusBtn;
    public GameObject auto_magicthresholdMinusBtn;

    public GameObject auto_cooldownchoiceBtn;
    public GameObject auto_cooldownchoiceTick;

    public GameObject auto_sprintchoiceBtn;
    public GameObject auto_sprintchoiceTick;

    public GameObject auto_QArestrictionchoiceBtn;  //for restricting the player to only cast spells.
    public GameObject auto_QArestrictionchoiceTick;

    public GameObject auto_healchoiceBtn;
    public GameObject auto_healchoiceTick;
    public GameObject auto_healchoiceRedcross;

    public GameObject auto_OwnHPchoiceBtn;
    public GameObject auto_OwnHPchoiceTick;

    public GameObject auto_AnyHPchoiceBtn;
    public GameObject auto_AnyHPchoiceTick;

    public GameObject auto_HPText;

    public int autochoice_playershown;  //used in two panels


    //Loading Popup
    public GameObject LoadingPopupPanel;
    
    


    public bool fight_messages_wanted;
    private float fight_messages_fadetime;

    public int difficulty;



    string newfightmessage = "";

    /// <summary>
    /// From here down to result_cl, no private field has an initializer, so ints and floats start
    /// at 0, bools at false, and lists, arrays, strings and class-typed fields at null. The _dtp
    /// group is split: its bools and acfactor_dtp sit in this run with default values, while its
    /// ints and strings further down get initializers.
    /// </summary>
    private int chosen_mobid;
    private int chosen_mobcount;
    private bool chosen_type_is_ally;
    private int lastfightlogpage;
    private int firstfightlogpage;
    private bool plonauto;
    private bool plneedtointerrupt;
    private bool eligibleplayertargets;
    private bool reimburse_for_abort;
    private bool still_ok_on_qa;
    private bool poisonhit_dtp;
    private bool coldhit_dtp;
    private bool crithit_dtp;
    private float acfactor_dtp;
    private bool showphysicalparticles_dtp;
    private bool elem_particleswanted_dtp;
    private bool elem_soundwanted_dtp;
    private bool phys_soundwanted_dtp;
    private bool berserkerresist_dtp;
    private bool bodycontrolresist_dtp;
    private bool killedhim_dtp;
    private int safetycounter_am;
    private int spot_x_am;
    private int spot_y_am;
    private bool foundit_am;
    /// <summary>
    /// Unlike stats_sfs further down, which starts as an empty list, this array has no initializer
    /// and is null until assigned.
    /// </summary>
    private string[] gainresult_sfs;
    private float timecapture_fight_start;
    private float timecapture_fight_end;
    private float realtimecapture_fight_start;
    private float realtimecapture_fight_end;
    private bool killedhim_tk;
    private int hp_upd;
    private int hpmax_upd;
    private float ratio_upd;
    private int sp_upd;
    private int spmax_upd;
    private int px_upc;
    private int py_upc;
    private int spawn_x_rs;
    private int spawn_y_rs;
    private int picid_dp;
    /// <summary>
    /// These four int lists have no initializer and are null until assigned, and nothing here ties
    /// their lengths together.
    /// </summary>
    private List<int> allyquests;
    private List<int> allyNPCpic;
    private List<int> allymonid;
    private List<int> allyforwardX;
    private int expcount_sfi;
    private int montype_sfi;
    private int allycount_sfi;
    private int mtype_sfi;
    private int strcount_sfi;
    private int weakcount_sfi;
    private int kills_sfi;
    private int lowest_killcount_sfi;
    private bool high_sfw;
    private int plspeed_epm;
    private int timer_epm;
    private float timedelay_dft;
    private Int2 thetilepos_pre_cof;
    private TileClickReaction tcr_cof;
    private int aindex_cof;
    private WeaponactionsReferencer.Weaponactionclass waction_cof;
    private bool any_died_cof;
    private damageparametersClass damp_cof;
    private bool deadly_cof;
    private bool extradelay_cof;
    private int targetpl_cof;
    private int spelllevel_cof;
    private int spellid_cof;
    private int skilllevel_cof;
    private int skillid_cof;
    private int dist_cof;
    private int targetx_cof;
    private int targety_cof;
    private int varx_cof;
    private int absx_cof;
    private int vary_cof;
    private int absy_cof;
    private int aindex_pa;
    private WeaponactionsReferencer.Weaponactionclass waction_pa;
    private int speed_alt_pa;
    private int alt_2_timeittakes_pa;
    private int timeittakes_pa;
    private int accuracy_pa;
    private int evade_pa;
    private int evadefactor_pa;
    private int flankers_pa;
    private int flankimpact_pa;
    private int noescapeskilllevel_pa;
    private int ne_bonus_pa;
    private int playeractualdistance_pa;
    private int malus_pa;
    private int chance_pa;
    private int roll_pa;
    private bool extradelay_pa;
    private outcome_playerattack_on_monster outcome_pa;
    private bool deadly_pa;
    private mgroupclass mgr_cmgr;
    private int prim_roll_cmgr;
    private int sec_roll_cmgr;
    private int spawn_x_cmgr;
    private int spawn_y_cmgr;
    private int spawn_x_sefa;
    private int spawn_y_sefa;
    private bool found_sefa;
    private int counter_sefa;
    private int targetx_sefa;
    private int targety_sefa;
    private int mroll_sa;
    private bool anysuccess_sa;
    private string[] summondetail_sa;
    private bool posthere_sa;
    private Int2 pos_sa;
    private int dist_ida;
    /// <summary>
    /// This field shares its suffix with result_crl and doing_first_crl further down. Those two
    /// have initializers (an empty list and true), while first_crl starts at the int default of 0
    /// and result_cl starts null.
    /// </summary>
    private int first_crl;
    private List<string> result_cl;

    /// <summary>
    /// From here to the end every field has an initializer. The lists and the dictionary exist from
    /// construction, and almost every int starts at -1 rather than 0, so a field read before it is
    /// ever written gives -1.
    /// </summary>
    private List<int> obsessed_dwarf_gold_bonus = new List<int>();
    private string fightlogdisplaytext = "";
    private string previous_key_state = "";
    private string pltactic = "";
    private string plautointerrupt = "";
    private string positionstring = "";
    private int mid_playertargets = -1;
    private int posxplayertargets = -1;
    private int posyplayertargets = -1;
    private int distplayertargets = -1;
    private int rangeplayertargets = -1;
    private int rangefactorplayertargets = -1;
    private int calcfactorplayertargets = -1;
    private int mon_xb = -1;
    private int mon_yb = -1;
    private int los_playertargets = -1;
    private int aid_playertargets = -1;
    private List<Int2> spaces_in_range_playertargets = new List<Int2>();
    private int overclocklevel_qadisplay = -1;
    /// <summary>
    /// A new quickaction() is created here and another at theqa_on_qa below, so these two fields
    /// start non-null and each has its own value.
    /// </summary>
    private quickaction qa_displayed = new quickaction();
    private int casts_possible_qadisplay = -1;
    private int fullcharge_possible_qadisplay = -1;
    private int pl_acting_on_qa = -1;
    private int spellid_on_qa = -1;
    private int skillid_on_qa = -1;
    private int level_on_qa = -1;
    private int manacost_on_qa = -1;
    private quickaction theqa_on_qa = new quickaction();
    private int ol_on_qa = -1;
    private int range_on_qa = -1;
    private string aname_for_actiondetails = "";
    private int aindex_for_actiondetails = -1;
    private int actionrangefactor_for_actiondetails = -1;
    private int xb_dist_mon = -1;
    private int yb_dist_mon = -1;
    private int monx_dist_to_pl = -1;
    private int mony_dist_to_pl = -1;
    private int aid_dist_to_pl = -1;
    private int pl_dtp = -1;
    private int monID_dtp = -1;
    private string stunhit_dtp = "";
    private int lifestealresult_dtp = -1;
    private string message_dtp = "";
    private int dam_dtp = -1;
    private int rawdam_dtp = -1;
    private int physicalrawdam_dtp = -1;
    private int leftdam_dtp = -1;
    private int resfactor_dtp = -1;
    private int stunchance_dtp = -1;
    private int critchance_dtp = -1;
    /// <summary>
    /// This is the only float in this block, and it also starts at -1 (written -1f).
    /// </summary>
    private float critresfactor_dtp = -1f;
    private int phys_multi_dtp = -1;
    private int ACboost_dtp = -1;
    private int total_undead_factor_dtp = -1;
    private int slice_max_dtp = -1;
    private int slice_min_dtp = -1;
    private int pierce_max_dtp = -1;
    private int pierce_min_dtp = -1;
    private int bleedratio_dtp = -1;
    private int bleedchance_dtp = -1;
    private int bludg_max_dtp = -1;
    private int bludg_min_dtp = -1;
    private int diff_factor_dtp = -1;
    private int minimumforundeads_dtp = -1;
    private int elec_max_dtp = -1;
    private int elec_min_dtp = -1;
    private int fire_max_dtp = -1;
    private int fire_min_dtp = -1;
    private int cold_max_dtp = -1;
    private int cold_min_dtp = -1;
    private int cold_freeze_dtp = -1;
    private int magic_max_dtp = -1;
    private int magic_min_dtp = -1;
    private int poison_max_dtp = -1;
    private int poison_min_dtp = -1;
    private int drain_max_dtp = -1;
    private int drain_min_dtp = -1;
    private int ber_will_dtp = -1;
    private int plspeed_dtp = -1;
    private int movetime_dtp = -1;
    private int strengthforstuncalc_dtp = -1;
    private int factor_dtp = -1;
    private int rawparachance_dtp = -1;
    private int rawparastr_dtp = -1;
    private int parares_dtp = -1;
    private int realchance_dtp = -1;
    private int realstr_dtp = -1;
    private int maxdam_dtp = -1;
    private int stealvalue_dtp = -1;
    private int maxsteal_dtp = -1;
    private string gender_dtp = "";
    private string critmess_dtp = "";
    private List<string> labels_fsd = new List<string>();
    private string displaytext_fsd = "";
    /// <summary>
    /// Only the outer list is created here. Each inner List&lt;int&gt; must be created before
    /// values go into it, and stats_sfs[i] throws ArgumentOutOfRangeException while the outer list
    /// is still empty.
    /// </summary>
    private List<List<int>> stats_sfs = new List<List<int>>();
    private string mon_special_obstacles_sfa = "";
    /// <summary>
    /// Starts empty. Reading a key that was never added through the indexer throws
    /// KeyNotFoundException, while TryGetValue or ContainsKey check for the key without throwing.
    /// </summary>
    private Dictionary<int, int> moncount_by_monstertypeid_sfi = new Dictionary<int, int>();
    private int panel_to_use_sfi = -1;
    private string str_text_sfi = "";
    private string weak_text_sfi = "";
    private string newt_sfi = "";
    private string newmess_flee = "";
    private string aname_cof = "";
    private string newmess_cof = "";
    private string gender_cof = "";
    private List<int> mtargets_pma = new List<int>();
    private int mid_pma = -1;
    private string aname_pa = "";
    private string verb_pa = "";
    /// <summary>
    /// Starts at 1, the only int in this block that is not initialized to -1.
    /// </summary>
    private int stunfactor_pa = 1;
    private string message_pa = "";
    private string crittext_pa = "";
    private List<Int2> result_crl = new List<Int2>();
    /// <summary>
    /// Starts true, and it is the only bool in this block. first_crl, which shares its suffix,
    /// starts at 0.
    /// </summary>
    private bool doing_first_crl = true;
    /// <summary>
    /// Like result_crl above it, this list is created empty at construction, so Add can be called
    /// on it without first assigning a list.
    /// </summary>
    private List<int> result_cil = new List<int>();

}
