using System;
using System.Collections.Generic;
using SpriteTile;
public class NPCclass
{
  public string displayname;
  public string appearance_if_never_spoken_to;
  public int NPCpicid;
  public int happinessdisplayed;
  public int following_which_leader;
  
  public List<topic> topics;
  public string dontknow_topic_text; //the answer to a question that doesn't map to specific topic
  public string dontknow_person_text; // what the NPC says if you asked him for something and he doesn't know that something
  
  public List<quest_impact> quest_impacts_and_triggers; //things that happen after player said something in dialogue
  public List<trainerstats> any_trainer_capabilities;
  public int leader_for_a_guild;

  public shopstats shop_specs;
  public enhancerstats enhance_specs;
  public NPCBookstoreAddon.bookstorestats bookstore_specs;
  public NPCArenaAddon.arenastats arena_specs;

  /// <summary>
  /// Every list and sub-record is created here, so a fresh NPC has no null collections and starts
  /// with every service inactive.
  /// </summary>
  public NPCclass()
  {
    shop_specs = new shopstats();
    arena_specs = new NPCArenaAddon.arenastats();
    enhance_specs = new enhancerstats();
    bookstore_specs = new NPCBookstoreAddon.bookstorestats();
    topics = new List<topic>();
    quest_impacts_and_triggers = new List<quest_impact>();
    any_trainer_capabilities = new List<trainerstats>();
    dontknow_topic_text = string.Empty;
    dontknow_person_text = string.Empty;
    // -1 is the default for leader_for_a_guild, while following_which_leader and NPCpicid are left
    // at 0.
    leader_for_a_guild = -1;
    happinessdisplayed = 1;
    appearance_if_never_spoken_to = string.Empty;
    displayname = "no name";
  }

  /// <summary>
  /// Scans the whole list and returns the index of the last topic whose tag matches, so with
  /// duplicate tags the later one wins. Returns -1 when nothing matches or the list is empty. The
  /// comparison is case-sensitive and ordinal, and a topic whose tag was set to null throws here.
  /// </summary>
  public int index_of_topic(string question)
  {
    int result;
    result = -1;
    for (int i = 0; i< topics.Count ; i++)
    {
      if (topics[i].topictag.Equals(question))
      {
        result = i;        
      }
    }
    return result;
  }

  //TOPIC
  public class topic
  {

    public string topictag; //The key, what the player selects as question that triggers this topic.
    public int category; //Usually higher than 31 for committed topics; and lower than 32 for dead-end things usually combined in lists of prepared text expositions
    public string displaytext; //what the player sees when he selects question

    //TOPIC FOLLOWON
    public List<string> flowon_topic_tags = new List<string>(); //forced topics to be added after this one was read
    public List<int> flowon_topic_category = new List<int>(); //so we can uncheck them later when the topic is resetted - typically between sales, not saying the same thing twice

    public topic()
    {
      // A single space rather than an empty string, so a topic built this way matches a question
      // of exactly one space.
      topictag = " ";
      category = 0;
      displaytext = "text not defined. please tell the developer";

      //TOPIC FOLLOWON
      flowon_topic_tags = new List<string>();
      flowon_topic_category = new List<int>();
    }

    //VARIOUS CONSTRUCTORS WITH ADD JOB - inline default settings
    public topic(string deadend_tag, int deadend_category, bool just_add_JOB, string text)
    {
      // Concatenating with string.Empty turns a null argument into an empty string, so topictag
      // and displaytext never start out null. The same pattern is used throughout this class.
      topictag = string.Empty + deadend_tag;
      category = deadend_category; //intended for higher topics, the ones supposed to do action; or lower topics - standard lists of expositions
      displaytext = string.Empty + text;
      
      
      //TOPIC FOLLOWON
      flowon_topic_tags = new List<string>();
      flowon_topic_category = new List<int>();
      // When requested, "job" with category 0 is always the first follow-on, placed before any
      // explicitly given ones.
      if (just_add_JOB)
                {
        flowon_topic_tags.Add("job"); 
        flowon_topic_category.Add(0);
      }
            
    }

    /// <summary>
    /// With follow_cat omitted, the follow-on gets category 0, the same as the "job" entry.
    /// </summary>
    public topic(string tag_with_one_followon, int its_category, bool just_add_JOB, string text, string follow_tag, int follow_cat = 0)
    {
      topictag = string.Empty + tag_with_one_followon;
      category = its_category; 
      displaytext = string.Empty + text; 

      //TOPIC FOLLOWON
      flowon_topic_tags = new List<string>();
      flowon_topic_category = new List<int>();
      if (just_add_JOB)
      {
        flowon_topic_tags.Add("job");
        flowon_topic_category.Add(0);
      }
      flowon_topic_tags.Add(string.Empty + follow_tag);
      flowon_topic_category.Add(follow_cat);
    }

    public topic(string tag_with_two_followons, int its_category, bool just_add_JOB, string text, string follow_tag1, int follow_cat1, string follow_tag2, int follow_cat2)
    {
      topictag = string.Empty + tag_with_two_followons;
      category = its_category;
      displaytext = string.Empty + text; 

      //TOPIC FOLLOWON
      flowon_topic_tags = new List<string>();
      flowon_topic_category = new List<int>();
      if (just_add_JOB)
      {
        flowon_topic_tags.Add("job");
        flowon_topic_category.Add(0);
      }
      flowon_topic_tags.Add(string.Empty + follow_tag1);
      flowon_topic_category.Add(follow_cat1);
      flowon_topic_tags.Add(string.Empty + follow_tag2);
      flowon_topic_category.Add(follow_cat2);
    }

    /// <summary>
    /// Despite the parameter name, this overload takes three follow-ons. With just_add_JOB set it
    /// ends with four entries: job, 1, 2, 3.
    /// </summary>
    public topic(string tag_with_two_followons, int its_category, bool just_add_JOB, string text, string follow_tag1, int follow_cat1, string follow_tag2, int follow_cat2, string follow_tag3, int follow_cat3)
    {
      topictag = string.Empty + tag_with_two_followons;
      category = its_category;
      displaytext = string.Empty + text; 

      //TOPIC FOLLOWON
      flowon_topic_tags = new List<string>();
      flowon_topic_category = new List<int>();
      if (just_add_JOB)
      {
        flowon_topic_tags.Add("job"); 
        flowon_topic_category.Add(0);
      }
      flowon_topic_tags.Add(string.Empty + follow_tag1);
      flowon_topic_category.Add(follow_cat1);
      flowon_topic_tags.Add(string.Empty + follow_tag2);
      flowon_topic_category.Add(follow_cat2);
      flowon_topic_tags.Add(string.Empty + follow_tag3);
      flowon_topic_category.Add(follow_cat3);
    }

    //add one more followon after creation
    public void add_followon(string thetag, int thecategory)
    {
      flowon_topic_tags.Add(string.Empty + thetag);
      flowon_topic_category.Add(thecategory);
    }

    public void add_two_followons(string thetag1, int thecategory1, string thetag2, int thecategory2)
    {
      flowon_topic_tags.Add(string.Empty + thetag1);
      flowon_topic_category.Add(thecategory1);
      flowon_topic_tags.Add(string.Empty + thetag2);
      flowon_topic_category.Add(thecategory2);
    }

    public void add_three_followons(string thetag1, int thecategory1, string thetag2, int thecategory2, string thetag3, int thecategory3)
    {
      flowon_topic_tags.Add(string.Empty + thetag1);
      flowon_topic_category.Add(thecategory1);
      flowon_topic_tags.Add(string.Empty + thetag2);
      flowon_topic_category.Add(thecategory2);
      flowon_topic_tags.Add(string.Empty + thetag3);
      flowon_topic_category.Add(thecategory3);
    }
  }//class topic

  public class quest_impact
  {
    //WHAT TO DO TO THE WORLD
    public string triggerquestion;
    public bool gives_a_key;
    public string keydata;

    //NPC locks changing behavior
    public bool changes_door_locks_without_keys; //true will replace mapposition locks: mapid; x,y; (new LockList) if will equal these; otherwise NPC does nothing
    public List<string> doorchanges;
    //empty if no changes; is in semicolon style for ease of reading in files: "mapid; x,y; (new LockList) if will equal these; otherwise NPC does nothing"

    //TILE CHANGES LIKE SMASHING AN WALL IN
    public bool must_retrigger_mapentry_tilechanges;

    public List<string> extra_topics_proposed; //mainly for paid services not to list on all occasions-> stronger than normal list, overridingly
    public List<int> extra_topics_categories;
    public List<int> quests_that_are_requirements_to_be_ungiven;
    public List<int> quests_that_are_requirements_to_be_open;
    public List<int> quests_that_are_requirements_to_be_completed_but_unrewarded;
    public List<int> quests_that_are_requirements_to_be_rewarded;
    public List<int> quests_that_are_requirements_to_be_UNrewarded;
    public List<int> quests_that_are_requirements_to_be_completed_or_rewarded;
    public List<int> quests_that_are_requirements_to_be_NOT_completed_or_rewarded;        
    public List<int> quests_this_starts;
    public List<int> quests_this_completes;
    public List<int> quests_this_rewards;
    public bool needs_rdmfind_looted;
    public bool needs_rdmfind_NOT_looted;
    public int rdmfind_map;
    public int rdmfind_x;
    public int rdmfind_y;
    public List<int> quests_this_resets_to_ungiven;
    

    //NPC SAYS DIFFERENT ON SPEAKING THAT
    public string overriding_text_to_show; //if empty, normal answer as predefined

    //POWER ENHANCEMENT
    public bool grants_spelllevel;
    public List<string> spelllevel_granted; //will be sorted in formally
    public bool grants_skilllevel;
    public List<string> skilllevel_granted; //will be sorted in formally

    public bool learns_existence_of_skills;
    public List<int> learns_existence_of_skills_ids; //array is indices/skill id; not proficiency or max level

    public bool trainskills_unlocked;
    public List<string> trainskills_to_unlock;
    
    public bool gives_spellbooks;
    public List<string> spellbooks_to_give;

    public bool drawn_map_given;
    public int drawn_map_id_given;

    //PURELY SILLY HAPPENINGS
    public bool heals_hp;
    public bool resurrects_dead;
    public int resurrect_penalty_xp_perc;
    public List<string> special_impact;
    public bool forget_NPCknown;
    public List<string> NPCs_to_forget = new List<string>();

    public bool item_required;
    public int item_ID; //only one for now
    public bool item_to_be_removed; //via dialogue
    public bool item_rewarded;
    public Lootclass item_reward_specs;

    public bool triggers_cinematics; //it's the other reason to give a key instead of description text to reward player like "opening the dungeon doors"
    public string cinematic_type;

    public bool triggers_fight;
    public string monstergroup;


    /// <summary>
    /// Every list starts empty and every flag starts false, so an impact only does what is set on
    /// it afterwards. The only behaviour fixed at construction is the retrigger flag.
    /// </summary>
    public quest_impact(string trigger, bool tilechanges_recompute_needed = false)
    {
      // A null trigger becomes an empty string.
      triggerquestion = string.Empty + trigger;
      gives_a_key = false;
      keydata = string.Empty;

      changes_door_locks_without_keys = false;
      doorchanges = new List<string>();

      extra_topics_proposed = new List<string>();
      extra_topics_categories = new List<int>();

      must_retrigger_mapentry_tilechanges = tilechanges_recompute_needed;

      quests_that_are_requirements_to_be_ungiven = new List<int>();
      quests_that_are_requirements_to_be_open = new List<int>();
      quests_that_are_requirements_to_be_completed_but_unrewarded = new List<int>();
      quests_that_are_requirements_to_be_rewarded = new List<int>();
      quests_that_are_requirements_to_be_UNrewarded = new List<int>();
      quests_that_are_requirements_to_be_completed_or_rewarded = new List<int>();
      quests_that_are_requirements_to_be_NOT_completed_or_rewarded = new List<int>();
      quests_this_starts = new List<int>();
      quests_this_completes = new List<int>();
      quests_this_rewards = new List<int>();
      quests_this_resets_to_ungiven = new List<int>();

      overriding_text_to_show = string.Empty;

      gives_spellbooks = false;
      spellbooks_to_give = new List<string>();

      drawn_map_given = false;
      // -1 as the default id, paired with drawn_map_given being false.
      drawn_map_id_given = -1;

      trainskills_unlocked = false;
      trainskills_to_unlock = new List<string>();

      grants_spelllevel = false;
      spelllevel_granted = new List<string>();
      grants_skilllevel = false;
      skilllevel_granted = new List<string>();
      learns_existence_of_skills = false;
      learns_existence_of_skills_ids = new List<int>();

      heals_hp = false;
      resurrects_dead = false;
      resurrect_penalty_xp_perc = 0;
      special_impact = new List<string>();
      forget_NPCknown = false;

      NPCs_to_forget = new List<string>();

      item_required = false;
      item_ID = -1;
      item_to_be_removed = false;
      item_rewarded = false;
      // Stays null unless assigned, so read it only when item_rewarded has been set.
      item_reward_specs = null;

      triggers_cinematics = false;
      cinematic_type = string.Empty;

      triggers_fight = false;
      monstergroup = string.Empty;

      needs_rdmfind_looted = false;
      needs_rdmfind_NOT_looted = false;
      rdmfind_map = 0;
      rdmfind_x = 250;
      rdmfind_y = 250;
    }

  }//class quest_impact

  //NPC can also offer enhancements
  public class enhancerstats
  {
    public bool enhancing_active;
    public int picid;
    public string displayname;
    public List<enhancement> enhancements;
    public string description;

    public enhancerstats()
    {
      enhancing_active = false;
      picid = 0;
      displayname = "UNNAMED CRAFTER";
      enhancements = new List<enhancement>();
      description = "Offers enhancements";

    }//constructor enhancerstats

  }//class enhancerstats


  //enhancements to be learned by player
  public class enhancement
  {
    public string enh_name;
    public int enh_maxlevel;
    public string enh_itemclasses;
    public int str_req_inc;
    public int dex_req_inc;

    
    public List<string> effects;
    
    public int cost_gold;
    public int cost_TP;
    public Int2 cost_hp_perc_min;
    public Int2 cost_sp_perc_min;
          
    public int quest_to_unlock; //-1 is always & public

    /// <summary>
    /// The argument order is long and positional: check that gold comes before TP, and that each
    /// percentage comes before its minimum.
    /// </summary>
    public enhancement(string e_name, int e_maxlevel, string which_items, int str_req_add, int dex_req_add, int questid, int gold, int TP, int hp_perc, int hp_min, int sp_perc, int sp_min, List<string> the_effects)
		{
      enh_name = e_name;
			enh_maxlevel = e_maxlevel;
			enh_itemclasses = which_items;
			str_req_inc = str_req_add;
			dex_req_inc = dex_req_add;

      // Stores the caller's list itself, not a copy. Later changes to that list show up in this
      // enhancement, and one list passed to several enhancements is shared by all of them.
      effects = the_effects;

			cost_gold = gold;
			cost_TP = TP;
			// Packs the percentage into the first component and the minimum into the second. The
			// same layout is used for SP on the next line.
			cost_hp_perc_min = new Int2(hp_perc, hp_min);
			cost_sp_perc_min = new Int2(sp_perc, sp_min);

      quest_to_unlock = questid;
		}//constructor enhancement

  }//class enhancement

  //NPC can also be a sales shop
  public class shopstats
  {

    public bool shop_active;
    public bool is_this_dimtrader;
    public bool is_this_dimtaker;
    public int picid; //bluepic
    public string displayname;
    public string description;
    public string alignment;
    public int time_for_one_item_to_disappear;
    public int size_of_shopstock;
    public int general_sale_pricelevel;
    public int general_buy_pricelevel;
    public int junk_buy_pricelevel;
    public int premium_buy_pricelevel;
    public bool prohibit_buy;
    public bool prohibit_sell;
    public bool only_carve;

    public List<string> notjunk_itemclasses;
    public List<string> premium_conditions;
    public List<string> premium_prefix;
    public List<string> premium_suffix;

    public bool is_this_insignia_shop;
    public List<Lootclass> itemvariants;
    public List<Insignialootclass> insigniavariants;

    public string message_out_of_money;
    public string message_thankyou_for_purchase;
    public string message_accepting_sale_to_him;

    public string message_when_identifying;
    public int unid_pricelevel;
    public int cursed_pricelevel;
    public int to_id_pricelevel;
    public List<string> id_able_itemclasses;

    /// <summary>
    /// Only the flags are set here. The strings and lists (item classes, variants, messages) stay
    /// null, and the ints stay 0, until assigned, so they must be filled before they are enumerated
    /// or shown.
    /// </summary>
    public shopstats()
    {
      shop_active = false;
      is_this_dimtrader = false;
      is_this_dimtaker = false;
      prohibit_buy = false;
      prohibit_sell = false;
      only_carve = false;

    }//constructor shopstats

  }//class shopstats

  

  //NPC can act as a trainer to learn spells/skills
  public class trainerstats
  {
    public int skillid;

    //standard toggles
    public bool locked_until_eligible; //i.e. NPC not to be seen until you know the requirementlist //proper label to not confuse with topicpreconditions.hide_flag 
    public int max_proficiencylevel;
    public int goldcost;

    /// <summary>
    /// The locked parameter sets locked_until_eligible. Nothing here checks maxprof or cost, so any
    /// value is stored as given.
    /// </summary>
    public trainerstats(int skill_id, bool locked, int maxprof, int cost)
    {
      skillid = skill_id;

      //standard toggles
      locked_until_eligible = locked;
      max_proficiencylevel = maxprof;

      goldcost = cost;

    }//constructor trainerstats
  }//class trainerstats


}//NPCclass
