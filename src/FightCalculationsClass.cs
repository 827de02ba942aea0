/*
 * Holds the shared state of one fight (players, allies, monsters, active spells, arena tiles,
 * activity logs) plus many private scratch fields, each tagged with a short suffix shared by one
 * calculation so that routine reuses fields instead of locals. Combatants are addressed by one
 * index: values below 6 select a party member in players and fight_playerdata, while 6 and above
 * select all_allies[index - 6]. The heal and restore methods follow that split: they read current
 * and maximum HP, roll and clamp a heal amount, ease bleed, poison and stun on the target's
 * record, then hand the amount and a message to f_scene and refresh the matching display.
 * clear_ally_data replaces both ally lists with empty ones.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SpriteTile;

public partial class FightCalculationsClass
{
    /// <summary>
    /// Created empty with the object, so code reading it before any spell is added sees a count of
    /// zero rather than null.
    /// </summary>
    public List<fightspellClass> active_fightspells = new List<fightspellClass>();
    public fightspellresultcalcclass fscalculator;
    public List<fightmonsterclass> all_monsters;
    public List<int> active_monsters_and_their_ID;
    /// <summary>
    /// Per-fight condition record for each party member, indexed by the same player index (0 to 5)
    /// as players; the heal methods read and lower its bleedeffect, poisonticker and stunticker
    /// counters.
    /// </summary>
    public List<fightplayerclass> fight_playerdata;
    /// <summary>
    /// Allies occupy combatant indexes from 6 upward, so combatant index pl maps to all_allies[pl -
    /// 6]; for example index 7 is all_allies[1]. Null until clear_ally_data or other code assigns
    /// it.
    /// </summary>
    public List<fightallyclass> all_allies;
    /// <summary>
    /// Reset together with all_allies by clear_ally_data, so the two lists start each use empty at
    /// the same time.
    /// </summary>
    public List<int> active_allies_and_their_ID;
    public Dictionary<int, int> in_fight_spawn_counts_by_mclass;
    public int minions_killed;
    /// <summary>
    /// A list of coordinate lists, created empty; ball_layers_initiated is its companion flag.
    /// </summary>
    public List<List<Int2>> ball_layers = new List<List<Int2>>();
    /// <summary>
    /// Coordinates of arena tiles, created empty; arenatiles_initiated is its companion flag.
    /// </summary>
    private List<Int2> arena_tiles = new List<Int2>();

    /// <summary>
    /// Outer list of activity entries, created empty; it sits alongside playerdamagetaken and
    /// playerspellskilldamagedealt as per-fight tallies.
    /// </summary>
    public List<List<playeractivityinstance>> playeractivitylog = new List<List<playeractivityinstance>>();
    public List<int> playerdamagetaken = new List<int>();
    public List<int> playerspellskilldamagedealt = new List<int>();
    public bool is_this_a_reportable_fightresult;
    public string to_be_reported_as_headerresult;
    public string to_be_reported_as_bodyresult;
    public int arenasize_x;
    public int arenasize_y;
    private int loot_gold_bonus_from_achievements;
    private int closest_los_monID;
    private int closest_los_distance;
    private int closest_every_monID;
    private int closest_every_distance;
    private bool closest_los_non_linear;
    private bool closest_every_non_linear;
    private bool ball_layers_initiated;
    private bool arenatiles_initiated;

    //UnityEngine
    public GameObject DM;
    public GameObject SceneMgr;
    public GameObject WorldMgr;
    public int difficulty;
    /// <summary>
    /// Receives every heal result: the amount to apply and show, the combat message, and the calls
    /// that redraw player or ally status.
    /// </summary>
    public FightSceneManagement f_scene;

    //HideInInspector
    [HideInInspector] public SkillReferencer skill_ref;
    [HideInInspector] public SpellReferencer spell_ref;
    [HideInInspector] public ItemReferencer item_ref;
    [HideInInspector] public WeaponactionsReferencer waction_ref;

    [HideInInspector] public Partyclass party;
    /// <summary>
    /// Party member data indexed 0 to 5; heal messages always name players[caster], so caster must
    /// be a valid index here even when the target is an ally.
    /// </summary>
    [HideInInspector] public List<Playerclass> players;
    [HideInInspector] public TileParameters tile_parameters;

    /// <summary>
    /// From here on, fields sharing a suffix serve as working variables for one calculation; their
    /// values carry over between calls and are overwritten on the next use.
    /// </summary>
    private List<ability_raises> skillraises_earned;
    private List<ability_raises> spellraises_earned;
    private int distance_dtmm = -1;
    private int mid_dtmm = -1;
    /// <summary>
    /// The _shp group is the shared workspace of both heal methods below: current HP, maximum HP,
    /// rolled percentage, minimum heal, cap, final amount, skill modifier and the bleed, poison and
    /// stun counters read from the target.
    /// </summary>
    private int hp_shp;
    private int hpmax_shp;
    private int percentageheal_shp;
    private int minheal_shp;
    private int maxheal_shp;
    private int healimpact_shp;
    private int modifier_shp;
    private int bc_shp;
    private int pc_shp;
    private int sc_shp;
    private int x_dtmm;
    private int y_dtmm;
    private int calc_dtmm;
    private int xb_dtmm;
    private int yb_dtmm;
    private int lineofsight_dtmm;
    private int prof_wist;
    private int timeittakes_wist;
    private int plspeed_wist;
    private int timecost_iptfs;
    private int effective_Range_wtsbe;
    private int mid_x_wtsbe;
    private int mid_y_wtsbe;
    private int mcount_wtsbe;
    private Int2 centre_of_players_wtsbe;
    private int dist_x_wtsbe;
    private int dist_y_wtsbe;
    private int dcount_wtsbe;
    private int avg_dist_pl_to_centre_wtsbe;
    private bool foundone_wtsbe;
    private int dist_wtsbe;
    private int aid_wtsbe;
    private List<cluster> clusters_wtsbe = new List<cluster>();
    private List<int> rating_wtsbe = new List<int>();
    private List<Int2> places_to_check_wtsbe;
    private int spot_x_wtsbe;
    private int spot_y_wtsbe;
    private int cumulativerating_wtsbe;
    private List<int> who_wtsbe;
    private int chance_wtsbe;
    private int indexchosen_wtsbe;
    private int chosenrarity_wtsbe;
    private List<int> playertargets_wtsbe = new List<int>();
    private int pl_chosen_wtsbe;
    public bool anyone_not_visible_left = true;
    private List<int> result_mtargets_aroundcentre;

    private int index_in_allmon_pmtac;
    private int dist_pmtac;
    private int effective_Range_wtsbefa;
    private int mid_x_wtsbefa;
    private int mid_y_wtsbefa;
    private int mcount_wtsbefa;
    private int mid_wtsbefa;
    private Int2 centre_of_monsters_wtsbefa;
    private int dist_x_wtsbefa;
    private int dist_y_wtsbefa;
    private int dcount_wtsbefa;
    private int avg_dist_mon_to_centre_wtsbefa;
    private bool foundone_wtsbefa;
    private int dist_wtsbefa;
    private List<cluster> clusters_wtsbefa = new List<cluster>();
    private List<Int2> places_to_check_wtsbefa;
    private int spot_x_wtsbefa;
    private int spot_y_wtsbefa;
    private List<int> rating_wtsbefa;
    private int cumulativerating_wtsbefa;
    private List<int> monstertargets_wtsbefa = new List<int>();
    private List<int> who_wtsbefa;
    private int chance_wtsbefa;
    private int indexchosen_wtsbefa;
    private int chosenrarity_wtsbefa;
    private int mon_chosen_wtsbefa;
    List<Int2> result_rth ;
    List<Int2> result_pirrth;
    List<int> result_pilrac;
    private int thex_pilrac;
    private int they_pilrac;
    private bool allowed_pilrac;
    private int aid_pilrac;
    private List<int> result_pirac;
    private int dist_pirac;
    private int aid_pirac;
    private int lineofsight_pirac;
    List<int> result_milrac;
    private List<Int2> rel_tiles_hit_milrac;
    private int thex_milrac;
    private int they_milrac;
    private int mid_milrac;
    private bool allowed_milrac;
    private List<int> result_milot;
    private List<int> result_pilot;
    private List<Int2> result_tibac;
    private List<int> result_mirac;
    private int mid_mirac;
    private int dist_mirac;

    private ItemCreator item_creator;
    private InsigniaCreator insignia_creator;
    private int perceptionimpact_al;
    private int maxitems_yettoroll_al;
    private int numtoadd_yettoroll_al;
    private bool luckends_al;
    private int numtoadd_al;
    private int rartotal_al;
    private int chosenrarity_al;
    private int typechosen_al;
    private Lootclass rolled_lootclass_al;
    private int mingold_al;
    private int maxgold_al;
    private int goldroll_al;
    private int numofbooks_al;
    public bool lootbonuscalculated;

    private int monskilled_gefk;
    private int adjustedexp_gefk;
    private float factor_gefk;
    private int partylevels_gefk;
    private float floor_gefk;
    private int difffactor_gefk;

    private bool any_died_pref;
    private bool any_cold_pref;
    private bool any_fire_pref;
    private bool any_magic_pref;
    private bool any_undeaddam_pref;
    private int mid_pref;
    private bool this_one_dead_pref;
    private int bc_pref;
    private int pc_pref;
    private int cc_pref;
    private int resfactor_pref;
    private int chance_pref;
    private int reduceby_pref;
    private int pres_pref;
    private int pdam_pref;
    private bool deadly_pref;
    private int newcoldeff_pref;
    private int dam_pref;
    private int rawdam_pref;
    private int leftdamage_pref;
    private int ongdrainmin_pref;
    private int ongdrainmax_pref;
    private int ongfiremin_pref;
    private int ongfiremax_pref;
    private int ongcoldmin_pref;
    private int ongcoldmax_pref;
    private int ongcoldfreeze_pref;
    private int ongmagicmin_pref;
    private int ongmagicmax_pref;
    private int ongundeadmin_pref;
    private int ongundeadmax_pref;
    private int resfactordrain_pref;
    private int resfactorfire_pref;
    private int resfactorcold_pref;
    private int resfactormagic_pref;
    private string newmess_pref = string.Empty;
    private int aid_pref = -1;
    private string ach_check2_pref = string.Empty;
    private string ach_check3_pref = string.Empty;
    private fightspellClass fs_new;
    private bool ally_died_td;
    private bool monster_died_pref;
    private int index_rm = -1;
    private int newcount_rm = -1;
    private int pl_rm = -1;
    private int x_cav;
    private int y_cav;

    private bool at_least_one_player_still_alive_ppe;
    private bool any_fire_ppe;
    private bool any_magic_ppe;
    private int bc_ppe;
    private int pc_ppe;
    private int cc_ppe;
    private int resfactor_ppe;
    private int chance_ppe;
    private int reduceby_ppe;
    private int pres_ppe;
    private int pdam_ppe;
    private bool deadly_ppe;
    private int ongdrainmin_ppe;
    private int ongdrainmax_ppe;
    private int ongfiremin_ppe;
    private int ongfiremax_ppe;
    private int ongmagicmin_ppe;
    private int ongmagicmax_ppe;
    private int ongundeadmin_ppe;
    private int ongundeadmax_ppe;
    private int resfactordrain_ppe;
    private int resfactorfire_ppe;
    private int resfactormagic_ppe;
    private int dam_ppe;
    private int rawdam_ppe;
    private int leftdamage_ppe;
    private string newmess_ppe = string.Empty;

    private int maxbook_rgs;
    private int thebook_rgs;
    private int spellid_rgs;
    private Int2 result_rgs;

    private int plid_nwdka;
    private int monID_nwdka;
    private bool poisonhit_nwdka;
    private bool coldhit_nwdka;
    private int dam_nwdka;
    private int rawdam_nwdka;
    private int physicalrawdam_nwdka;
    private int leftdamage_nwdka;
    private float acfactor_nwdka;
    private int resfactor_nwdka;
    private int stunchance_nwdka;
    private int monspeed_nwdka;
    private monsteraction advanceaction_nwdka;
    private int movetime_nwdka;
    private int phys_multi_nwdka;
    private int ACboost_nwdka;
    private int total_undead_factor_nwdka;
    private int slice_max_nwdka;
    private int slice_min_nwdka;
    private int pierce_max_nwdka;
    private int pierce_min_nwdka;
    private int bleedratio_nwdka;
    private int bleedchance_nwdka;
    private int bludg_max_nwdka;
    private int bludg_min_nwdka;
    private int minimumforundeads_nwdka;
    private int elec_max_nwdka;
    private int elec_min_nwdka;
    private int fire_max_nwdka;
    private int fire_min_nwdka;
    private int drain_max_nwdka;
    private int drain_min_nwdka;
    private int cold_max_nwdka;
    private int cold_min_nwdka;
    private int coldeff_nwdka;
    private int magic_max_nwdka;
    private int magic_min_nwdka;
    private int poison_max_nwdka;
    private int poison_min_nwdka;
    private int p_boost_nwdka;
    private int rawparachance_nwdka;
    private int rawparastr_nwdka;
    private int parares_nwdka;
    private int realchance_nwdka;
    private int realstr_nwdka;
    private int damage_nwdka;
    private bool deadly_nwdka;
    private string stunhit_nwdka = string.Empty;
    private string message_nwdka = string.Empty;
    private fightspellClass newfs;

    private bool anyimpact_pkb;
    private int hp_pkb;
    private int hpmax_pkb;
    private int healimpact_pkb;
    private int sp_pkb;
    private int spmax_pkb;

    private int precursor_diff_factor_rhsfp;
    private int diff_factor_rhsfp;
    private int hpgain_rhsfp;
    private int spgain_rhsfp;
    private bool is_ok_rhsfp;
    private int aid_rhsfa;
    private int impact_rhsfa;
    private int hpgain_rhsfa;
    private int spgain_rhsfa;
    private int mid_rhsfm;
    private int impact_rhsfm;
    private int hpgain_rhsfm;
    private int spgain_rhsfm;

    private string[] resultarray_ssgt;
    private int raisesshown_ssgt;
    private string textleft_ssgt = string.Empty;
    private string textright_ssgt = string.Empty;
    private bool use_left_ssgt = true;

    private bool skillcheck_rmlg;
    private int how_many_already_rmlg;
    private int barrier_to_raise_rmlg;
    private int itemID_rwu;
    private int skillID_rwu;
    private string weaponclass_rwu = string.Empty;
    private bool check_rsu;
    private int how_many_already_rsu;
    private int barrier_to_raise_rsu;

    private int count_mntp;
    private int x_mntp;
    private int y_mntp;
    private int mid_mntp;
    private int mx_mntp;
    private int my_mntp;

    private string key_cls = string.Empty;
    private List<int> relx_cls = new List<int>();
    private List<int> rely_cls = new List<int>();
    private List<Int2> relative_dependents_cls = new List<Int2>();
    private int tx_cls = -1;
    private int ty_cls = -1;
    private int xdist_cls;
    private int ydist_cls;
    private int lineofsight_cls;
    private TileInfo testbg_tile_cls;
    private TileInfo testfg_tile_cls;
    private TileInfo testentity_tile_cls;
    private int backvis_cls;
    private int forevis_cls;
    private int x_cmid;
    private int y_cmid;
    private int mc_cmid;
    private int xb_cmid;
    private int yb_cmid;
    private int calc_cmid;

    int flankimpact_cfi;

    private int factor_dvc;
    private int theroll_tbd;
    private int plresult_cpfc;
    private int distance_cpfc;
    private int xb_cpfc;
    private int yb_cpfc;
    private int calc_cpfc;
    private int aid_cpfc;
    private int x_cpn;
    private int y_cpn;
    private int plresult_cpn = -1;
    private int result_dptm;
    private int result_sdtam;
    private int index_in_allmon_sdtam;
    private int dist_sdtam;
    private int shortest_sdtp;
    private int dist_sdtp;
    private int aid_sdtp;
    private int ratio_pr;
    private int result_rpt = -1;
    private int checkcount_rpt;
    private int test_rpt;
    private int aid_rpt;
    private int dist_rpt;
    private int result_hpt = -1;
    private int stat_to_beat_hpt;
    private int checkcount_hpt;
    private int test_hpt;
    private int dist_hpt;
    private int newratio_hpt;

    private int rangefactor_srf;
    private int hittries_gfsd;
    private int hitsuccesses_gfsd;
    private int totaldam_gfsd;
    private int kills_gfsd;
    private int spells_gfsd;
    private int skills_gfsd;
    private int hitrate_gfsd;
    private int avgdam_gfsd;
    private List<List<int>> result_gfsd = new List<List<int>>();

    private bool onefound_wtr;
    private int tries_wtr;
    private int tryx_wtr;
    private int tryy_wtr;
    private Int2 result_wtr = new Int2(0, 0);

    private bool onefound_wtmr;
    private int tries_wtmr;
    private int tryx_wtmr;
    private int tryy_wtmr;
    private Int2 result_wtmr = new Int2(0, 0);

    private bool onefound_wtj;
    private int tries_wtj;
    private int testdist_wtj;
    private int threatdist_wtj;
    private int tryx_wtj;
    private int tryy_wtj;
    private int dist_wtj;
    private int distance_to_threats_wtj = 100;
    private int distance_from_start_wtj = 100;
    private Int2 testpos_wtj = new Int2(-1, -1);
    private Int2 result_wtj = new Int2(0, 0);

    private Int2 result_hta = new Int2(0, 0);
    private int distx_hta;
    private int disty_hta;
    private int tryx_hta;
    private int tryy_hta;
    private int xstep_hta;
    private int ystep_hta;
    private int rate_hta = -1;
    private List<Int2> themoves_hta = new List<Int2>();
    private List<int> theratings_hta = new List<int>();

    private int checkcount_upt;
    private int test_upt;
    private int aid_upt;
    private int dist_upt;
    private int result_upt = -1;
    private int mid_umt = -1;
    private int dist_umt = -1;
    private int xx_umt = -1;
    private int yy_umt = -1;
    private int result_umt;

    private int pl_uptirm = -1;
    private int aid_uptirm = -1;
    private int dist_uptirm = -1;
    private int result_uptirm;

    private int result_fpt;

    private int result_mfpt;

    private int result_fmt;

    List<int> result_pirhhh = new List<int>();
    private int dist_pirhhh = -1;
    private Int2 casterpos_pirhhh = new Int2(-1, -1);

    List<int> result_mirhhh = new List<int>();
    private int mid_mirhhh = -1;
    private int dist_mirhhh = -1;

    private int pl_fpt = -1;
    private int aid_fpt = -1;
    private int dist_fpt = -1;

    private int pl_mfpt = -1;
    private int aid_mfpt = -1;
    private int dist_mfpt = -1;

    private int mid_fmt = -1;
    private int dist_fmt = -1;

    private FightSceneManagement.outcome_playerattack_on_monster outcome_cwd;
    private bool shoulder_bash_cwd;
    private bool shield_bash_cwd;
    private int dam_cwd;
    private int rawdam_cwd;
    private int leftdamage_cwd;
    private int acfactor_cwd;
    private int resfactor_cwd;
    private int physicalrawdam_cwd;
    private string aname_cwd = string.Empty;
    private int aindex_cwd;
    private int actiondamfactor_cwd;
    private int actioncritfactor_cwd;
    private int actionstunfactor_cwd;
    private int actionbleedfactor_cwd;
    private int stunchance_cwd;
    private int monspeed_cwd;
    private int movetime_cwd;
    private int critchance_cwd;
    private int critresfactor_cwd;
    private monsteraction advanceaction_cwd;
    private int modifier_cwd;
    private int phys_multi_cwd;
    private int ACboost_cwd;
    private int undead_fs_bonus_cwd;
    private int slice_max_cwd;
    private int slice_min_cwd;
    private int pierce_max_cwd;
    private int pierce_min_cwd;
    private int bleedratio_cwd;
    private int bleedchance_cwd;
    private int bludg_max_cwd;
    private int bludg_min_cwd;
    private int und_boost_cwd;
    private int minimumforundeads_cwd;
    private int elec_max_cwd;
    private int elec_min_cwd;
    private int fire_max_cwd;
    private int fire_min_cwd;
    private int f_boost_cwd;
    private int drain_max_cwd;
    private int drain_min_cwd;
    private int d_boost_cwd;
    private int cold_max_cwd;
    private int cold_min_cwd;
    private int coldeff_cwd;
    private int magic_max_cwd;
    private int magic_min_cwd;
    private int poison_max_cwd;
    private int poison_min_cwd;
    private int p_boost_cwd;
    private int stunbase_cwd;
    private int maxdam_cwd;
    private int stealvalue_cwd;
    private int maxsteal_cwd;
    private int action_fireboost_cwd;
    private int action_coldboost_cwd;
    private int action_coldfreezeboost_cwd;
    private int action_elecboost_cwd;
    private int action_magicboost_cwd;
    private int action_poisonboost_cwd;
    private int action_drainboost_cwd;
    private int action_lifestealboost_cwd;
    List<int> result_cil = new List<int>();

    private bool result_aa;

    List<Int2> resultcoords_fnt = new List<Int2>();

    private int checkx_cfstm;
    private int checky_cfstm;
    private Int2 result_cfstm = new Int2(-1, -1);
    private List<Int2> resultcoords_cfstm = new List<Int2>();

    List<string> wrong_ones_rfs = new List<string>();

    private int cx_cesfm;
    private int cy_cesfm;
    private Int2 result_cesfm = new Int2(-1, -1);
    List<Int2> resultcoords_cesfm = new List<Int2>();

    private int cx_aesfm;
    private int cy_aesfm;
    private Int2 result_aesfm = new Int2(-1, -1);
    List<Int2> resultcoords_aesfm = new List<Int2>();

    private int checkx_ascp;
    private int checky_ascp;
    private Int2 result_ascp = new Int2(-1, -1);
    List<Int2> resultcoords_ascp = new List<Int2>();

    private int checkx_ascm;
    private int checky_ascm;
    private Int2 result_ascm = new Int2(-1, -1);
    List<Int2> resultcoords_ascm = new List<Int2>();

    private bool result_ish;
    private int index_in_allmon_ish;

    private bool result_iph;
    private int index_in_all_allies_array_daua;
    private int index_in_all_monster_array_dmua;

    private int result_hmgaa;
    private int aid_hmgaa = -1;
    private int result_hmdaa;
    private int aid_hmdaa = -1;

    private int hp_tadap;
    private int hpmax_tadap;
    private int mtype_tadap;
    private int aid_tadap = -1;
    private Int2 mpos_tadap = new Int2(-1, -1);
    private int px_ualc;
    private int py_ualc;
    private int x_umhb;
    private int y_umhb;
    private bool onlygrey_umhb;
    private int hpratio_umhb;
    private int dist_umhb;
    private int loreskill_umhb;
    private int impactatthisdistance_umhb;
    private int mtype_umhb;
    private int complexitytobeat_umhb;
    private int monskilled_umhb;
    private float factor_umhb;
    private int realcomplexity_umhb;
    private int pic_umhb;
    private bool emptybar_umhb = true;
    private TileInfo bg_tile;
    private TileInfo fg_tile;
    private int extra_if_not_arenafight_fmp = 1;
    private bool result_fmp = true;

    private int px_umc;
    private int py_umc;
    private List<Int2> result_crl = new List<Int2>();
    private bool doing_first_crl = true;
    private int first_crl;
    List<string> result_cl;

    private int result_dpp;
    private int xa_dpp;
    private int ya_dpp;
    private int xb_dpp;
    private int yb_dpp;

    private int addoncharge_rarsu;

    private damageparametersClass thedam_ma;

    /// <summary>
    /// Empty constructor; lists without initialisers (all_monsters, all_allies, players and others)
    /// stay null until assigned from outside or by clear_ally_data.
    /// </summary>
    public FightCalculationsClass() { }

    /// <summary>
    /// Gives the ally lists fresh empty instances rather than clearing the old ones, so any other
    /// holder of the previous lists keeps its old contents.
    /// </summary>
    public void clear_ally_data() {
        all_allies = new List<fightallyclass>();
        active_allies_and_their_ID = new List<int>();
    }

    /// <summary>
    /// Heals a party member (pl below 6) or an ally (pl 6 and above) with a formula that scales
    /// with heallevel and the missing HP. It lowers bleeding by heallevel, then passes the amount
    /// and a message to f_scene and refreshes the display. Party members receive a reduced base
    /// roll adjusted by the caster's skill 37; allies receive the full roll with no caster
    /// adjustment.
    /// </summary>
    public void spellheal_player_and_showtext_and_updatedisplay(int caster, int pl, int heallevel)
    {
        // Indexes 0 to 5 are party members; anything higher is routed to the ally list at pl - 6.
        if (pl < 6)
        {
            //PlayerHeal
            hp_shp = players[pl].plhp;
            hpmax_shp = players[pl].plhpmax;
            // Unity's integer Random.Range excludes its upper bound, so the roll runs from 1 to
            // heallevel. Example with heallevel 4 and roll 2: (4 + 2) * 0.75 = 4.5, truncated to
            // 4, giving a percentage of 8.
            percentageheal_shp = 4 + ((int)((heallevel + UnityEngine.Random.Range(1, heallevel + 1)) * 0.75f) );
            // Flat part of the heal, also scaled by 0.75 and truncated. Example with heallevel 4
            // and roll 8 (range 1 to 16): (52 + 8) * 0.75 = 45, giving a minimum of 97.
            minheal_shp = 52 + (int)(( 13 * heallevel + UnityEngine.Random.Range(1, (4 * heallevel + 1)))  * 0.75f);
            // Cap on the rolled heal before the caster adjustment. It grows by 15 per heal level,
            // so heallevel 4 gives 310.
            maxheal_shp = 250 + (15 * heallevel);

            // Takes the percentage of missing HP plus the flat part, then caps it. Example at 100
            // of 400 HP with the numbers above: 300 * 8 / 100 = 24, plus 97 = 121, below the cap
            // of 310, so the heal is 121.
            healimpact_shp = UnityEngine.Mathf.Min(maxheal_shp, ((hpmax_shp - hp_shp) * percentageheal_shp / 100) + minheal_shp);

            // The caster's proficiency in skill 37 shifts the heal from -30 percent upward at 1.5
            // points per proficiency point. Proficiency 20 breaks even at 0; proficiency 40 gives
            // +30.
            modifier_shp = -30 + ((int)(1.5f * players[caster].what_is_skill_prof(37, true)));
            // Applied after the cap, so a large modifier can push the heal above maxheal_shp.
            // Example: 121 * 130 / 100 = 157; at proficiency 0 the heal becomes 121 * 70 / 100 =
            // 84. The following line then limits the amount to the missing HP, so 157 at 100 of
            // 400 HP is kept in full.
            healimpact_shp = healimpact_shp * (100 + modifier_shp) / 100;
            //Any condition improvement?
            if (hp_shp + healimpact_shp > hpmax_shp) { healimpact_shp = hpmax_shp - hp_shp; }
            // After that clamp, the amount never exceeds the HP still missing, so the number shown
            // in the message matches what the target actually gains.
            hp_shp = hp_shp + healimpact_shp;
            bc_shp = fight_playerdata[pl].bleedeffect;
            // Bleeding is eased only when present. It falls by heallevel but never below 0; for
            // example bleedeffect 3 with heallevel 4 becomes 0.
            if (bc_shp > 0)
            {
                fight_playerdata[pl].bleedeffect = UnityEngine.Mathf.Max(bc_shp - heallevel, 0);
            }
            //end player heal
            f_scene.heal_playerhp_and_show_healtext(pl, healimpact_shp);
            // The heal is applied and shown before the message and display refresh, so the redraw
            // that follows reflects the healed state.
            f_scene.show_message_short_retainer(players[caster].playername + " magically heals " + players[pl].playername + " for " + healimpact_shp + " points.");
            f_scene.update_playerdisplay(pl);
            f_scene.update_playerconditions(pl);
        }
        else
        {
            //AllyHeal
            hp_shp = all_allies[pl - 6].hp;
            // The ally branch uses the same structure without the 0.75 scaling and without the
            // caster's skill modifier, so allies receive larger raw heals.
            hpmax_shp = all_allies[pl - 6].hpmax;
            // Example with heallevel 4 and roll 2: 4 + 4 + 2 = 10 percent of missing HP.
            percentageheal_shp = 4 + heallevel + UnityEngine.Random.Range(1, heallevel + 1);
            // Example with heallevel 4 and roll 8: 52 + 60 + 8 = 120 as the flat minimum, against
            // 97 for a party member with the same rolls.
            minheal_shp = 52 + (15 * heallevel) + UnityEngine.Random.Range(1, (4 * heallevel + 1));
            maxheal_shp = 250 + (15 * heallevel);
            // Same cap as the player branch. Example at 100 of 400 HP: 300 * 10 / 100 + 120 = 150,
            // under the 310 cap.
            healimpact_shp = UnityEngine.Mathf.Min(maxheal_shp, (((hpmax_shp - hp_shp) * percentageheal_shp) / 100) + minheal_shp);
            //Any condition improvement?
            if (hp_shp + healimpact_shp > hpmax_shp) { healimpact_shp = hpmax_shp - hp_shp; }
            hp_shp = hp_shp + healimpact_shp;
            bc_shp = all_allies[pl - 6].bleedeffect;
            if (bc_shp > 0)
            {
                all_allies[pl - 6].bleedeffect = UnityEngine.Mathf.Max(bc_shp - heallevel, 0);
            }
            //end ally heal
            f_scene.heal_playerhp_and_show_healtext(pl, healimpact_shp);
            // Ally messages name the monster type through mc.mon_name rather than a personal name,
            // and the redraw goes through the ally index pl - 6 instead of the combatant index.
            f_scene.show_message_short_retainer(players[caster].playername + " magically heals your " + all_allies[pl - 6].mc.mon_name + " ally for " + healimpact_shp + " points.");
            f_scene.calculator.update_ally_hpbar(pl - 6);
            f_scene.calculator.update_allyconditions(pl - 6);
        }
    }

    /// <summary>
    /// A stronger restoration for a party member or ally. The heal has no upper cap, bleeding is
    /// removed entirely, and poison and stun counters are cut both by a fraction and by a fixed
    /// amount. Party members again get the caster's skill 37 adjustment; allies do not.
    /// </summary>
    public void spellrestore_player_and_showtext_and_updatedisplay(int caster, int pl, int heallevel)
    {
        // Same index split as the heal method: below 6 is a party member, otherwise all_allies[pl
        // - 6].
        if (pl < 6)
        {
            hp_shp = players[pl].plhp;
            hpmax_shp = players[pl].plhpmax;
            // Example with heallevel 4 and roll 3: 15 + 8 + 3 = 26 percent of missing HP.
            percentageheal_shp = 15 + (heallevel * 2) + UnityEngine.Random.Range(1, heallevel + 1);
            // The random part runs from 100 up to 45 * heallevel + 99, because the upper bound is
            // exclusive. With heallevel 4 the flat minimum is 350 plus 100 to 279, so 450 to 629.
            minheal_shp = 250 + (25 * heallevel) + UnityEngine.Random.Range(100, (45 * heallevel) + 100);
            // Unlike the plain heal, there is no Min against a maximum here, so the amount before
            // clamping can be large. Example at 100 of 400 HP with percentage 26 and minimum 500:
            // 300 * 26 / 100 = 78, plus 500 = 578.
            healimpact_shp = ((hpmax_shp - hp_shp) * percentageheal_shp / 100) + minheal_shp;

            // Same caster modifier as the plain heal: -30 at proficiency 0, break-even at 20, and
            // +1.5 percent per point above that.
            modifier_shp = -30 + ((int)(1.5f * players[caster].what_is_skill_prof(37, true)));
            healimpact_shp = healimpact_shp * (100 + modifier_shp) / 100;

            // Restoration usually exceeds the missing HP, so this clamp often decides the final
            // amount. In the example, 578 is cut to 300, restoring the target to full.
            if (hp_shp + healimpact_shp > hpmax_shp) { healimpact_shp = hpmax_shp - hp_shp; }
            hp_shp = hp_shp + healimpact_shp;
            bc_shp = fight_playerdata[pl].bleedeffect;

            if (bc_shp > 0)
            {
                // Restoration clears bleeding outright instead of reducing it by heallevel.
                fight_playerdata[pl].bleedeffect = 0;
            }
            pc_shp = fight_playerdata[pl].poisonticker;

            if (pc_shp > 0)
            {
                // Poison keeps (8 - heallevel/2) tenths of its value, then drops by 5 + heallevel,
                // floored at 0. Example with heallevel 4: poison 50 becomes 50 * 6 / 10 - 9 = 21.
                // From heallevel 16 the kept fraction reaches zero, so poison is always cleared.
                fight_playerdata[pl].poisonticker= UnityEngine.Mathf.Max(0, ((pc_shp * (8 - (int)(heallevel * 0.5f))) / 10) - (5 + heallevel));
            }

            //end full player restoration
            f_scene.heal_playerhp_and_show_healtext(pl, healimpact_shp);
            // In this branch the heal is applied before the stun counter is adjusted. The ally
            // branch adjusts stun first.
            sc_shp = fight_playerdata[pl].stunticker;

            if (sc_shp > 0)
            {
                // Stun keeps (7 - heallevel/2) tenths of its value, then drops by 35 + 3 *
                // heallevel, floored at 0. Example with heallevel 4: stun 200 becomes 200 * 5 / 10
                // - 47 = 53, and any stun of 94 or less is cleared.
                fight_playerdata[pl].stunticker= UnityEngine.Mathf.Max(0, ((sc_shp * (7 - (int)(heallevel * 0.5f))) / 10) - (35 + 3 * heallevel));
            }

            // The message reports the clamped amount, which may be far smaller than the roll when
            // the target was nearly at full HP.
            f_scene.show_message_short_retainer(players[caster].playername + " magically restores the health of " + players[pl].playername + " for " + healimpact_shp + " points, and improves conditions.");
            f_scene.update_playerdisplay(pl);
            f_scene.update_playerconditions(pl);
        }
        else
        {
            // Ally restoration uses the same percentage and flat rolls as for party members but
            // skips the caster modifier, so the raw value depends only on heallevel and the
            // missing HP.
            hp_shp = all_allies[pl - 6].hp;
            hpmax_shp = all_allies[pl - 6].hpmax;
            percentageheal_shp = 15 + (heallevel * 2) + UnityEngine.Random.Range(1, heallevel + 1);
            minheal_shp = 250 + (25 * heallevel) + UnityEngine.Random.Range(100, (45 * heallevel) + 100);
            // There is no cap here either. Example at 50 of 300 HP with percentage 26 and minimum
            // 500: 250 * 26 / 100 = 65, plus 500 = 565, which the clamp below cuts to 250.
            healimpact_shp = ((hpmax_shp - hp_shp) * percentageheal_shp / 100) + minheal_shp;

            //Any condition improvement?
            if (hp_shp + healimpact_shp > hpmax_shp) { healimpact_shp = hpmax_shp - hp_shp; }
            // By this point the amount has already been limited to hpmax_shp - hp_shp by the clamp
            // just above.
            hp_shp = hp_shp + healimpact_shp;
            bc_shp = all_allies[pl - 6].bleedeffect;

            if (bc_shp > 0)
            {
                // As for party members, restoration removes ally bleeding completely.
                all_allies[pl - 6].bleedeffect = 0;
            }

            pc_shp = all_allies[pl - 6].poisonticker;

            if (pc_shp > 0)
            {
                // Same poison formula as the player branch. Example with heallevel 2: the kept
                // fraction is 8 - 1 = 7 tenths, minus 7, so poison 30 becomes 21 - 7 = 14.
                all_allies[pl - 6].poisonticker = UnityEngine.Mathf.Max(0, ((pc_shp * (8 - (int)(heallevel * 0.5f))) / 10) - (5 + heallevel));
            }

            sc_shp = all_allies[pl - 6].stunticker;

            if (sc_shp > 0)
            {
                // Same stun formula as the player branch. Example with heallevel 2: stun 100
                // becomes 100 * 6 / 10 - 41 = 19.
                all_allies[pl - 6].stunticker= UnityEngine.Mathf.Max(0, ((sc_shp * (7 - (int)(heallevel * 0.5f))) / 10) - (35 + 3 * heallevel));
            }

            //end ally restoration
            f_scene.heal_playerhp_and_show_healtext(pl, healimpact_shp);

            // Ally heal text and redraws go through f_scene; ally HP bar and condition icons are
            // refreshed by the ally index pl - 6, after all three counters have been updated.
            f_scene.show_message_short_retainer(players[caster].playername + " magically restores the health of your " + all_allies[pl - 6].mc.mon_name + " ally for " + healimpact_shp + " points, and improves conditions.");
            f_scene.calculator.update_ally_hpbar(pl - 6);
            f_scene.calculator.update_allyconditions(pl - 6);
        }
    }
}
