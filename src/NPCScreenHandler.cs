/*
 * Runs the screen shown while the party talks to one NPC. It has a dialogue view with four topic
 * categories, nine paged topic buttons and up to four follow-on buttons, plus trainer, guild and
 * arena views that replace it, and hand-offs to shop, crafting and bookstore scenes.
 * initiate_my_stuff must run first to fetch the referencers, the party and the player list from
 * the DM object; initiate_dialoguescreen_and_show_welcome then loads the NPC and greets the party.
 * Asking a topic goes through show_npc_response, which finds the answer, applies matching quest
 * impacts to party and players, and registers follow-on topics before the list is redrawn. State
 * such as the NPC, category, page, trainee, guild candidate and arena challenge is kept in fields
 * shared by these views.
 */
using System.Collections.Generic;
using SpriteTile;
using UnityEngine;
using UnityEngine.UI;

public class NPCScreenHandler : MonoBehaviour
{
    /// <summary>
    /// Index of the NPC on the current map. It is paired with party.currentmap as the key for NPC
    /// lookup, topic registration, arena progress, trainer unlocks and the category 0 topic tag.
    /// </summary>
    private int NPCid;
    /// <summary>
    /// NPC record loaded by initiate_dialoguescreen_and_show_welcome. The topic, trainer, guild and
    /// arena code all read its specs, so these views need that call to have run first.
    /// </summary>
    private NPCclass theNPC;

    /// <summary>
    /// The only value this private field is given is "dialogue", set on entry. backBtn_clicked
    /// leaves the screen only while it holds that value.
    /// </summary>
    private string NPC_display;
    /// <summary>
    /// Parallel lists rebuilt on each show_npc_response. Entry i of the topic list goes with entry
    /// i of the category list, and followon_question_clicked uses a button index into both.
    /// </summary>
    private List<string> followontopics_displayed;
    private List<int> followontopics_categories;

    /// <summary>
    /// Index into party.conversationtopics and into the four CategoryBtns. Category 0 also gets the
    /// fixed "hello" entry and is filtered to this NPC's tagged topics.
    /// </summary>
    private int topic_category_displayed;

    /// <summary>
    /// Zero-based index of the topic shown on the first of the nine question buttons. It moves in
    /// steps of 9 and is reset to 0 whenever the list is rebuilt.
    /// </summary>
    private int first_topic_shown;
    /// <summary>
    /// Both setters assign "when heard". update_topicsdisplay builds the list for any value other
    /// than "last used".
    /// </summary>
    private string topic_sorting;
    /// <summary>
    /// Topic strings for the current category in display order. It is rebuilt by
    /// update_topicsdisplay and paged nine at a time.
    /// </summary>
    private List<string> topics_displayable;

    /// <summary>
    /// choose_button_sizes gives every object in these three lists a button sprite from pic_ref.
    /// Medium buttons get one sprite; big buttons get sized_big_button(false), and the LARGE list
    /// gets sized_big_button(true).
    /// </summary>
    public List<GameObject> to_be_sized_medium_buttons;
    public List<GameObject> to_be_sized_big_buttons;
    public List<GameObject> to_be_sized_big_buttons_LARGE;
    public GameObject DialogueLeftPanel;
    public GameObject NPCNameText;
    public GameObject NPCImage;
    public GameObject NPCSmileyImage;
    public GameObject NPCAnswerText;

    public GameObject FollowonTopicsPanel;
    /// <summary>
    /// Four follow-on buttons and their text objects, matched by index. display_followon_buttons
    /// fills them from followontopics_displayed.
    /// </summary>
    public List<GameObject> FollowonBtns;
    public List<GameObject> FollowonBtnTexts;

    public GameObject TrainBtn;
    public GameObject ShopBtn;
    public GameObject CraftBtn;
    public GameObject CraftSecondaryBtn;
    public GameObject CraftTertiaryBtn;
    public GameObject BooksBtn;
    public GameObject BooksSecondaryBtn;
    public GameObject BooksTertiaryBtn;

    public GameObject GuildBtn;
    public GameObject ArenaBtn;
    public GameObject DialogueRightPanel;
    /// <summary>
    /// Four category buttons. update_category_buttons tints the selected one cyan and the rest
    /// white.
    /// </summary>
    public List<GameObject> CategoryBtns;
    /// <summary>
    /// Nine topic buttons and their text objects, matched by index. display_cat_topics fills them
    /// from topics_displayable starting at first_topic_shown.
    /// </summary>
    public List<GameObject> QuestionBtns;
    public List<GameObject> QuestionBtnTexts;

    public GameObject TopicCounterText;
    public GameObject TopicsPlusBtn;
    public GameObject TopicsMinusBtn;

    public GameObject TrainLeftPanel;
    public GameObject TrainerNameText;
    public GameObject TrainerImage;
    public GameObject TrainerSmileyImage;

    public GameObject TrainedSkillNameText;
    public List<GameObject> TrainedSkillImages;
    public GameObject TrainedSkillUpBtn;
    public GameObject TrainedSkillDownBtn;
    public GameObject TrainedSkillCounterText;
    public GameObject TrainedSkillDescriptionText;

    public GameObject TrainRightPanel;
    public List<GameObject> playerpics;
    public List<GameObject> playeroverlaypics;
    public GameObject TalentpointText;
    public GameObject TalentpointGreentick;
    public GameObject TalentpointRedcross;
    public GameObject CurrentProficiencyText;
    public GameObject ClassmaxText;
    public GameObject ClassmaxGreentick;
    public GameObject ClassmaxRedcross;
    public GameObject TrainermaxText;
    public GameObject TrainerGreentick;
    public GameObject TrainerRedcross;
    public GameObject GoldText;
    public GameObject GoldGreentick;
    public GameObject GoldRedcross;
    public GameObject TrainImpactText;
    public GameObject TrainNowBtn;
    public GameObject TrainDenyText;

    /// <summary>
    /// Party slot (0-5) of the player being trained. TrainBtn_clicked resets it to 0, and
    /// player_clicked_for_training sets it.
    /// </summary>
    public int player_getting_trained;
    /// <summary>
    /// Index into theNPC.any_trainer_capabilities. The up/down buttons change it without bounds
    /// checks; display_current_trainerskill hides the arrow at either end so it stays in range.
    /// </summary>
    public int trainer_skill_chosen;
    /// <summary>
    /// goldcost and skillgain are computed by display_current_trainerskill and spent by
    /// TrainNowBtn_clicked. The train button is only activated by that display, so the values match
    /// what the player saw.
    /// </summary>
    public int goldcost;
    public int skillgain;
    /// <summary>
    /// Skill id of the selected trainer capability, copied from it at the start of
    /// display_current_trainerskill.
    /// </summary>
    public int trainer_skillid;

    public GameObject GuildLeftPanel;
    public GameObject GuildRightPanel;
    public GameObject GuildNameText;
    public GameObject GuildLeaderPic;
    public GameObject GuildLeaderNameText;
    public GameObject GuildInfoViewBtn;
    public GameObject GuildInfoText;
    public GameObject GuildClassChangeViewBtn;
    public GameObject GuildClassChangePanel;
    public GameObject GuildChangeDetailText;
    public GameObject GuildChangerImage;
    public GameObject GuildChangerIntroText;
    public GameObject GuildChangerPlusBtn;
    public GameObject GuildChangerMinusBtn;
    public GameObject GuildChangeExecuteBtn;
    public GameObject GuildEntryViewBtn;
    public GameObject GuildQuestPanel;
    public GameObject GuildQuestDescription;
    public GameObject GuildQuestImage;
    public GameObject GuildQuestOUTSTANDINGLabel;
    public GameObject GuildQuestGIVENLabel;
    public GameObject GuildQuestDONELabel;
    public GameObject GuildCongratulationsPanel;
    public GameObject GuildNewMemberImage;
    public GameObject GuildNewMemberStatsText;
    public GameObject GuildNewMemberMessage;
    /// <summary>
    /// Object holding the shared data components: Gamedata, SaveLoadScript, the referencers and
    /// ItemReferencer.
    /// </summary>
    public GameObject DM;
    /// <summary>
    /// Object holding SceneManagement, PopupManager, MusicMgr and InventoryScreenHandler. Scene
    /// changes and popups go through it.
    /// </summary>
    public GameObject SceneMgr;

    /// <summary>
    /// Object holding WorldInput, used for map light and quest-triggered map changes.
    /// </summary>
    public GameObject WorldViewMgr;
    [HideInInspector] private ImageReferencer pic_ref;
    [HideInInspector] private NPCReferencer NPC_ref;
    [HideInInspector] private NameReferencer name_ref;
    [HideInInspector] private SkillReferencer skill_ref;
    [HideInInspector] private SpellReferencer spell_ref;
    [HideInInspector] private QuestReferencer quest_ref;
    /// <summary>
    /// Party data taken from Gamedata in initiate_my_stuff. Quest status, gold, inventory, topics
    /// and map position are read and written through it.
    /// </summary>
    [HideInInspector] public Partyclass party;
    /// <summary>
    /// Player list from Gamedata. Loops in this class treat it as six slots, 0 to 5.
    /// </summary>
    [HideInInspector] private List<Playerclass> players;
    [HideInInspector] private MusicMgr Music_mgr;

    [HideInInspector] private WeaponactionsReferencer waction_ref;

    /// <summary>
    /// Guild record of the current NPC, set by prepare_guild_view. The guild view methods read it
    /// afterwards.
    /// </summary>
    private guildclass guild;
    /// <summary>
    /// Party slots allowed to join the current guild, as built by calculate_eligible_guild_players.
    /// </summary>
    private List<int> guild_eligible_players;
    /// <summary>
    /// Index into guild_eligible_players of the candidate shown in the class-change panel. It is
    /// reset to 0 whenever eligibility is recomputed.
    /// </summary>
    private int displayed_eligible_guildplayer;
    public GameObject ArenaPanel;
    public GameObject ArenaOwnerImage;
    public GameObject ArenaNameText;
    public GameObject ArenaChallengeName;
    public GameObject ArenaChallengeCounterText;
    public GameObject ArenaChallengeImage;
    public GameObject ArenaChallengePlusBtn;
    public GameObject ArenaChallengeMinusBtn;
    public GameObject ArenaChallengeText;
    public GameObject ArenaChallengeFightBtn;

    public GameObject ArenaChallengeSelectPlayerPanel;
    public GameObject ArenaChallengeSelectPlayerImage;
    public GameObject ArenaChallengeSelectPlayerPlusBtn;
    public GameObject ArenaChallengeSelectPlayerMinusBtn;
    public GameObject ArenaChallengeSelectPlayerNameText;
    public GameObject ArenaChallengeUnavailableReasonText;
    /// <summary>
    /// Party slots that may enter the selected challenge, and the slots actually sent to the fight.
    /// Both are rebuilt by display_arenachallenge.
    /// </summary>
    private List<int> eligible_arena_players = new List<int>();
    private List<int> chosen_arena_players = new List<int>();
    /// <summary>
    /// Selected participant as a party slot, and its position in eligible_arena_players. Both are
    /// -1 when nobody is selected.
    /// </summary>
    private int player_chosen_for_arena_challenge = -1;
    private int player_chosen_INDEX = -1;
    /// <summary>
    /// Index into theNPC.arena_specs.the_challenges. prepare_arena_view sets it to 0, and the
    /// plus/minus handlers move it.
    /// </summary>
    private int arenachallenge_selected = -1;
    /// <summary>
    /// Set to 1 when the selected challenge is titled "Endless battle", otherwise -1. The value is
    /// passed on to the arena fight.
    /// </summary>
    private int godly_arenachallenge = -1;
    public GameObject BookstorePanel;
    /// <summary>
    /// Text returned by the achievement check after training. A popup is shown when it is not
    /// empty.
    /// </summary>
    private string ach_check_skill = string.Empty;


    /// <summary>
    /// Passes the NPC, its arena specs, the challenge index, the chosen participants and the
    /// endless-battle flag to the scene manager. The participant list stays empty for six-player
    /// challenges, because display_arenachallenge does not fill it in that case.
    /// </summary>
    public void start_arenafight()
    {
        SceneMgr.GetComponent<SceneManagement>().go_to_arenafight_from_NPC(NPCid, theNPC.arena_specs,
            arenachallenge_selected, chosen_arena_players, godly_arenachallenge);
    }

    /// <summary>
    /// Redraws the arena panel for arenachallenge_selected. It builds the description text, checks
    /// the access gates and picks a default participant, and the fight button is shown only if
    /// every gate passes.
    /// </summary>
    private void display_arenachallenge()
    {
        // The flag is reset before the title test so it does not carry over from the previously
        // shown challenge.
        godly_arenachallenge = -1;
        // Guards the index. When it is out of range, only an error is logged and the panel keeps
        // its old content.
        if (theNPC.arena_specs.the_challenges.Count > arenachallenge_selected)
        {
            // Clears the previous participant so the first eligible player becomes the default
            // further down.
            player_chosen_for_arena_challenge = -1;
            player_chosen_INDEX = -1;

            // Exact, case-sensitive title comparison.
            if (theNPC.arena_specs.the_challenges[arenachallenge_selected].thetitle.Equals("Endless battle"))
            {
                godly_arenachallenge = 1;
            }

            ArenaChallengeName.GetComponent<Text>().text = theNPC.arena_specs.the_challenges[arenachallenge_selected]
                .thetitle.ToUpper();
            // The counter is 1-based: index 0 of 3 challenges reads "CHALLENGE  1 OF 3".
            ArenaChallengeCounterText.GetComponent<Text>().text = "CHALLENGE  " + (arenachallenge_selected + 1) +
                                                                  " OF " + theNPC.arena_specs.the_challenges.Count;
            ArenaChallengeImage.GetComponent<Image>().sprite =
                pic_ref.give_arenachallenge_pic(
                    theNPC.arena_specs.the_challenges[arenachallenge_selected].imageID);
            // Plus is visible while a later challenge exists. With 3 challenges, index 1 shows it
            // (2 > 1) and index 2 hides it; minus shows for any index above 0.
            ArenaChallengePlusBtn.SetActive(theNPC.arena_specs.the_challenges.Count - 1 >
                                            arenachallenge_selected);
            ArenaChallengeMinusBtn.SetActive(arenachallenge_selected > 0);
            var TEXT = "YOU FACE: " + theNPC.arena_specs.the_challenges[arenachallenge_selected].thetext_what_you_face
                .ToUpper();
            // Hindrances are upper-cased and joined with "; ". An empty list prints NONE.
            if (theNPC.arena_specs.the_challenges[arenachallenge_selected].hindrances.Count == 0)
            {
                TEXT += "\nHINDRANCES: NONE";
            }
            else
            {
                TEXT += "\nHINDRANCES: " +
                        theNPC.arena_specs.the_challenges[arenachallenge_selected].hindrances[0].ToUpper();
                for (var i = 1; i < theNPC.arena_specs.the_challenges[arenachallenge_selected].hindrances.Count; i++)
                {
                    TEXT += "; " +
                            theNPC.arena_specs.the_challenges[arenachallenge_selected].hindrances[i]
                                .ToUpper();
                }
            }

            // The player count is followed by a class note. No allowed classes prints "(OF ANY
            // CLASS)", one class prints its full name, and several print Gamedata short names
            // joined by commas.
            TEXT += "\nPLAYERS: " + theNPC.arena_specs.the_challenges[arenachallenge_selected].how_many_players;

            if (theNPC.arena_specs.the_challenges[arenachallenge_selected].classes_allowed.Count == 0)
            {
                TEXT += " (OF ANY CLASS)";
            }
            else
            {
                if (theNPC.arena_specs.the_challenges[arenachallenge_selected].classes_allowed.Count == 1)
                {
                    TEXT += " (ALLOWED CLASSES: " + name_ref
                               .give_classname(theNPC.arena_specs.the_challenges[arenachallenge_selected]
                                   .classes_allowed[0]).ToUpper().ToUpper();
                }
                else
                {
                    // Short class names are looked up in Gamedata.shortnames_for_playerclasses,
                    // indexed by class id.
                    TEXT += " (ALLOWED CLASSES: " + DM.GetComponent<Gamedata>()
                               .shortnames_for_playerclasses[
                                   theNPC.arena_specs.the_challenges[arenachallenge_selected].classes_allowed[0]]
                               .ToUpper();
                    for (var i = 1;
                         i < theNPC.arena_specs.the_challenges[arenachallenge_selected].classes_allowed.Count;
                         i++)
                    {
                        TEXT += "," + DM.GetComponent<Gamedata>()
                                    .shortnames_for_playerclasses[
                                        theNPC.arena_specs.the_challenges[arenachallenge_selected].classes_allowed[
                                            i]].ToUpper();
                    }
                }

                TEXT += ")";
            }

            // An empty allies_text prints NONE; any other value is shown as given.
            if (!theNPC.arena_specs.the_challenges[arenachallenge_selected].allies_text.Equals(string.Empty))
            {
                TEXT += "\nADDED ALLIES: " + theNPC.arena_specs.the_challenges[arenachallenge_selected].allies_text;
            }
            else
            {
                TEXT += "\nADDED ALLIES: NONE";
            }

            // PROGRESS is -1 for a challenge never attempted, otherwise the number of waves
            // beaten. With 3 waves, 2 gives "2 OUT OF 3 WAVES COMPLETED" and 3 gives "ALL (3)
            // WAVES COMPLETED !". A single-wave challenge at 0 reads FAILED, and at 1 reads
            // CHALLENGE COMPLETED.
            var PROGRESS =
                party.how_many_waves_beat_in_arenachallenge(party.currentmap, NPCid, arenachallenge_selected);
            if (PROGRESS == -1)
            {
                TEXT += "\nRESULTS TO DATE: NOT ATTEMPTED";
            }
            else if (PROGRESS == 0 &
                     theNPC.arena_specs.the_challenges[arenachallenge_selected].waves.Count == 1)
            {
                TEXT += "\nRESULTS TO DATE: FAILED";
            }
            else if (PROGRESS == 0 &
                     theNPC.arena_specs.the_challenges[arenachallenge_selected].waves.Count > 1)
            {
                TEXT += "\nRESULTS TO DATE: FAILED AT FIRST WAVE";
            }
            else if (PROGRESS == theNPC.arena_specs.the_challenges[arenachallenge_selected].waves.Count)
            {
                if (PROGRESS > 1)
                {
                    TEXT += "\nRESULTS TO DATE: ALL (" + PROGRESS + ") WAVES COMPLETED !";
                }
                else
                {
                    TEXT += "\nRESULT TO DATE: CHALLENGE COMPLETED !";
                }
            }
            else if (PROGRESS > 0)
            {
                TEXT += "\nRESULTS TO DATE: " + PROGRESS + " OUT OF " +
                        theNPC.arena_specs.the_challenges[arenachallenge_selected].waves.Count + " WAVES COMPLETED";
            }

            // The reward line ends up as special text, then the dragon-blood note, then exp and
            // gold. For example: special "X", exp 50, gold 100 gives "X, 50 EXP PER PARTICIPANT,
            // AND 100 GOLD". Gold is omitted when gold_reward is 0 or less.
            var REWARD = string.Empty;

            if (theNPC.arena_specs.the_challenges[arenachallenge_selected].special_rewards
                .Contains("10_summondragon_for_dragonblood"))
            {
                REWARD += "DRAGON BLOOD PLAYERS RECEIVE SKILL+, ";
            }

            if (theNPC.arena_specs.the_challenges[arenachallenge_selected].gold_reward > 0)
            {
                REWARD += theNPC.arena_specs.the_challenges[arenachallenge_selected].exp_reward +
                          " EXP PER PARTICIPANT, AND " +
                          theNPC.arena_specs.the_challenges[arenachallenge_selected].gold_reward +
                          " GOLD";
            }
            else
            {
                REWARD += theNPC.arena_specs.the_challenges[arenachallenge_selected].exp_reward +
                          " EXP PER PARTICIPANT";
            }

            if (!theNPC.arena_specs.the_challenges[arenachallenge_selected].special_reward_text.Equals(string.Empty))
            {
                REWARD = theNPC.arena_specs.the_challenges[arenachallenge_selected].special_reward_text + ", " +
                         REWARD;
            }

            TEXT += "\nREWARD: " + REWARD;
            ArenaChallengeText.GetComponent<Text>().text = TEXT;

            // Starts true. Each failing gate clears it and writes the reason text, so when several
            // gates fail the last reason written is the one shown.
            var challenge_can_be_fought = true;

            // Both lists are cleared before the gates run, so a blocked challenge never keeps
            // participants from the previous one.
            eligible_arena_players = new List<int>();
            chosen_arena_players = new List<int>();

            // A requirement of 0 means no gate. Otherwise the previous challenge must have at
            // least that many waves beaten: a requirement of 2 with previous progress 1 (or -1 if
            // never tried) blocks with "NEEDS 2 WAVES DONE IN PREVIOUS". Challenge 0 with a
            // non-zero requirement has no previous challenge, so it is logged and blocked.
            if (theNPC.arena_specs.the_challenges[arenachallenge_selected]
                    .requires_previous_wavecount_to_be_accessible == 0)
            {
            }
            else if (arenachallenge_selected > 0)
            {
                PROGRESS =
                    party.how_many_waves_beat_in_arenachallenge(party.currentmap, NPCid, arenachallenge_selected - 1);
                if (theNPC.arena_specs.the_challenges[arenachallenge_selected]
                        .requires_previous_wavecount_to_be_accessible > PROGRESS)
                {
                    if (theNPC.arena_specs.the_challenges[arenachallenge_selected]
                            .requires_previous_wavecount_to_be_accessible > 1)
                    {
                        ArenaChallengeUnavailableReasonText.GetComponent<Text>().text = "NEEDS " +
                                                                                        theNPC.arena_specs
                                                                                            .the_challenges[
                                                                                                arenachallenge_selected]
                                                                                            .requires_previous_wavecount_to_be_accessible +
                                                                                        " WAVES DONE IN PREVIOUS";
                    }
                    else
                    {
                        ArenaChallengeUnavailableReasonText.GetComponent<Text>().text = "NEEDS " +
                                                                                        theNPC.arena_specs
                                                                                            .the_challenges[
                                                                                                arenachallenge_selected]
                                                                                            .requires_previous_wavecount_to_be_accessible +
                                                                                        " WAVE DONE IN PREVIOUS";
                    }

                    challenge_can_be_fought = false;
                }
            }
            else
            {
                Debug.LogError("challenge " + arenachallenge_selected + " is not supposed to check previous ...");
                challenge_can_be_fought = false;
            }

            // Every listed quest must be "open" for the challenge to be offered.
            foreach (var whichquest in theNPC.arena_specs.the_challenges[arenachallenge_selected]
                .quests_required_to_be_open)
            {
                if (!party.what_is_queststatus(whichquest).Equals("open"))
                {
                    challenge_can_be_fought = false;
                    ArenaChallengeUnavailableReasonText.GetComponent<Text>().text = "NOT CURRENTLY OFFERED TO YOU";
                }
            }

            foreach (var whichquest in theNPC.arena_specs.the_challenges[arenachallenge_selected]
                .quests_required_to_be_completed_or_rewarded)
            {
                // Every listed quest must be "rewarded" or "fulfilled".
                if (!party.what_is_queststatus(whichquest).Equals("rewarded") &
                    !party.what_is_queststatus(whichquest).Equals("fulfilled"))
                {
                    challenge_can_be_fought = false;
                    ArenaChallengeUnavailableReasonText.GetComponent<Text>().text = "NOT CURRENTLY OFFERED TO YOU";
                }
            }

            // A six-player challenge takes the whole party, so the participant selector is hidden
            // and no eligibility check runs.
            if (theNPC.arena_specs.the_challenges[arenachallenge_selected].how_many_players == 6)
            {
                ArenaChallengeSelectPlayerPanel.SetActive(false);
            }
            else
            {
                // For smaller challenges the eligible slots are computed and the first one is
                // pre-selected. If no living player has an allowed class, the fight is blocked
                // with the class reason.
                determine_eligible_players_for_arena();
                chosen_arena_players = new List<int>();

                if (eligible_arena_players.Count > 0)
                {
                    ArenaChallengeSelectPlayerPanel.SetActive(true);

                    if (player_chosen_for_arena_challenge == -1)
                    {
                        player_chosen_for_arena_challenge = eligible_arena_players[0];
                        player_chosen_INDEX = 0;
                        chosen_arena_players.Add(eligible_arena_players[0]);
                    }

                    display_eligible_player_panel_content();
                }
                else
                {
                    player_chosen_for_arena_challenge = -1;
                    player_chosen_INDEX = -1;
                    ArenaChallengeSelectPlayerPanel.SetActive(false);
                    challenge_can_be_fought = false;
                    ArenaChallengeUnavailableReasonText.GetComponent<Text>().text =
                        "NONE OF YOUR PLAYERS IS THE RIGHT CLASS (AND ALIVE)";
                }
            }

            // The fight button is shown only if no gate above cleared the flag.
            ArenaChallengeFightBtn.SetActive(challenge_can_be_fought == true);
        }
        else
        {
            Debug.LogError("challenge counter of " + arenachallenge_selected + " not valid with challenges.count of " +
                           theNPC.arena_specs.the_challenges.Count);
        }
    }

    /// <summary>
    /// Moves to the next eligible participant. If the index leaves the list, it logs an error and
    /// falls back to the first entry. The chosen list is replaced with only the selected slot.
    /// </summary>
    public void next_arenaparticipant()
    {
        player_chosen_INDEX++;
        if (player_chosen_INDEX < 0 | player_chosen_INDEX >= eligible_arena_players.Count)
        {
            Debug.LogError("invalid player chosen index: " + player_chosen_INDEX);
            player_chosen_INDEX = 0;
        }

        player_chosen_for_arena_challenge = eligible_arena_players[player_chosen_INDEX];
        chosen_arena_players = new List<int>();
        chosen_arena_players.Add(player_chosen_for_arena_challenge);

        display_eligible_player_panel_content();
    }

    /// <summary>
    /// Mirror of next_arenaparticipant. It steps back, and an out-of-range index also falls back to
    /// 0.
    /// </summary>
    public void prev_arenaparticipant()
    {
        player_chosen_INDEX--;
        if (player_chosen_INDEX < 0 | player_chosen_INDEX >= eligible_arena_players.Count)
        {
            Debug.LogError("invalid player chosen index: " + player_chosen_INDEX);
            player_chosen_INDEX = 0;
        }

        player_chosen_for_arena_challenge = eligible_arena_players[player_chosen_INDEX];
        chosen_arena_players = new List<int>();
        chosen_arena_players.Add(player_chosen_for_arena_challenge);

        display_eligible_player_panel_content();
    }

    /// <summary>
    /// Shows the selected participant's portrait and name. Plus and minus are shown from the index
    /// position: with 3 eligible players, index 2 hides plus and shows minus.
    /// </summary>
    private void display_eligible_player_panel_content()
    {
        ArenaChallengeSelectPlayerImage.GetComponent<Image>().sprite = pic_ref.give_playerclass_pic(
            players[player_chosen_for_arena_challenge].plclass,
            players[player_chosen_for_arena_challenge].plpic_index);
        ArenaChallengeSelectPlayerNameText.GetComponent<Text>().text =
            string.Empty + players[player_chosen_for_arena_challenge].playername.ToUpper();
        ArenaChallengeSelectPlayerPlusBtn.SetActive(player_chosen_INDEX < eligible_arena_players.Count - 1);
        ArenaChallengeSelectPlayerMinusBtn.SetActive(player_chosen_INDEX > 0);
    }

    /// <summary>
    /// A slot is eligible when the player has hp above 0 and the challenge allows any class (empty
    /// list) or lists the player's class. All six slots are checked in order, so the list is sorted
    /// by slot.
    /// </summary>
    private void determine_eligible_players_for_arena()
    {
        eligible_arena_players = new List<int>();
        for (var i = 0; i < 6; i++)
        {
            if (players[i].plhp > 0 && (theNPC.arena_specs.the_challenges[arenachallenge_selected].classes_allowed
                    .Count == 0 || theNPC.arena_specs.the_challenges[arenachallenge_selected].classes_allowed
                    .Contains(players[i].plclass)))
            {
                eligible_arena_players.Add(i);
            }
        }
    }

    /// <summary>
    /// Steps to the previous challenge only when one exists. The page sound plays after the redraw,
    /// and a click at index 0 is only logged.
    /// </summary>
    public void challenge_minus_clicked()
    {
        if (arenachallenge_selected > 0)
        {
            arenachallenge_selected--;
            display_arenachallenge();
            Music_mgr.play_turnpage_sound();
        }
        else
        {
            Debug.LogError("challenge MINUS btn should not have been clickable with challenge counter of " +
                           arenachallenge_selected + " and challenges.count of " +
                           theNPC.arena_specs.the_challenges.Count);
        }
    }

    /// <summary>
    /// Steps to the next challenge only while a later one exists; otherwise the click is only
    /// logged.
    /// </summary>
    public void challenge_plus_clicked()
    {
        if (theNPC.arena_specs.the_challenges.Count - 1 > arenachallenge_selected)
        {
            arenachallenge_selected++;
            display_arenachallenge();
            Music_mgr.play_turnpage_sound();
        }
        else
        {
            Debug.LogError("challenge PLUS btn should not have been clickable with challenge counter of " +
                           arenachallenge_selected + " and challenges.count of " +
                           theNPC.arena_specs.the_challenges.Count);
        }
    }

    /// <summary>
    /// Opening the arena starts at the first challenge with no participant, then fills in the owner
    /// picture and arena name before drawing the challenge.
    /// </summary>
    private void prepare_arena_view()
    {
        player_chosen_for_arena_challenge = -1;
        arenachallenge_selected = 0;
        ArenaOwnerImage.GetComponent<Image>().sprite = pic_ref.give_npc_pic(theNPC.NPCpicid);
        ArenaNameText.GetComponent<Text>().text = theNPC.arena_specs.arena_name.ToUpper();
        display_arenachallenge();
        ArenaPanel.SetActive(true);
    }

    /// <summary>
    /// Loads the NPC's guild from NPC_ref.guild_data and sets up the tab buttons. The quest step is
    /// skipped when the guild flag no_quest_needed_if_chapter3 is set and quest 60 is fulfilled or
    /// rewarded. In that case the entry tab is hidden and class change is offered directly;
    /// otherwise the guild quest decides whether the class-change tab appears.
    /// </summary>
    private void prepare_guild_view()
    {
        var guild_id = theNPC.leader_for_a_guild;
        if (NPC_ref.guild_data.ContainsKey(guild_id))
        {
            guild = NPC_ref.guild_data[guild_id];

            if (!guild.no_quest_needed_if_chapter3 |
                !(party.what_is_queststatus(60).Equals("fulfilled") | party.what_is_queststatus(60).Equals("rewarded"))
            )
            {
                GuildEntryViewBtn.SetActive(true);

                // Returns -1 for a quest name the quest referencer does not know. That case only
                // logs, leaving the header, eligibility and info text unset.
                var questid = quest_ref.what_is_index_of_questname(guild.questname);

                if (questid == -1)
                {
                    Debug.LogError("unknown guild quest name: " + guild.questname);
                }
                else
                {
                    // A guild quest found fulfilled is turned into rewarded on opening the view,
                    // paying its gold and exp at the current difficulty. The check just below then
                    // sees "rewarded" in the same call and opens the class-change tab.
                    if (party.what_is_queststatus(questid).Equals("fulfilled"))
                    {
                        var gold_exp_reward = quest_ref.what_is_gold_and_exp_gain_from_quest_reward(questid);
                        party.update_partyquest_as_rewarded(questid, gold_exp_reward[0], gold_exp_reward[1],
                            DM.GetComponent<SaveLoadScript>().what_is_difficulty());
                    }

                    if (party.what_is_queststatus(questid).Equals("rewarded"))
                    {
                        GuildClassChangeViewBtn.SetActive(true);
                    }
                    else
                    {
                        GuildClassChangeViewBtn.SetActive(false);
                    }

                    GuildNameText.GetComponent<Text>().text = guild.guildheader + string.Empty;
                    GuildLeaderNameText.GetComponent<Text>().text = theNPC.displayname + string.Empty;
                    GuildLeaderPic.GetComponent<Image>().sprite = pic_ref.give_npc_pic(theNPC.NPCpicid);
                    // Eligibility is computed before the info tab is shown, so the class-change
                    // tab has a current list when it is clicked.
                    calculate_eligible_guild_players();
                    show_guild_info();
                }
            }
            else
            {
                GuildEntryViewBtn.SetActive(false);
                GuildClassChangeViewBtn.SetActive(true);

                GuildNameText.GetComponent<Text>().text = guild.guildheader + string.Empty;
                GuildLeaderNameText.GetComponent<Text>().text = theNPC.displayname + string.Empty;
                GuildLeaderPic.GetComponent<Image>().sprite = pic_ref.give_npc_pic(theNPC.NPCpicid);
                calculate_eligible_guild_players();
                show_guild_info();
            }
        }
        else
        {
            // An unknown guild id hides all guild sub-panels and writes an error message into the
            // info text instead.
            Debug.LogError("invalid guild id: " + guild_id);
            GuildCongratulationsPanel.SetActive(false);
            GuildQuestPanel.SetActive(false);
            GuildClassChangePanel.SetActive(false);
            GuildInfoText.GetComponent<Text>().text = "Error. invalid guild: #" + guild_id +
                                                      ".\n\nPlease report this to the developer.\nYour savegame is not impacted as yet, but please leave the guild view now.";
        }
    }

    /// <summary>
    /// Rebuilds the list of party slots that may take the guild's class and resets the shown
    /// candidate to the first one. Under fixed party settings named "THE FURIOUS SIX", only a guild
    /// with class id 20 accepts anyone, namely slots whose class id is below 9. Other fixed
    /// settings use the guild's class list. Without fixed settings, the god option also admits
    /// anyone not already of this class. Hit points are not checked here; show_guildchanger handles
    /// dead players.
    /// </summary>
    private void calculate_eligible_guild_players()
    {
        guild_eligible_players = new List<int>();
        for (var i = 0; i < 6; i++)
        {
            if (party.are_there_fixed_partysettings())
            {
                if (party.what_is_partysetting_challengename().Equals("THE FURIOUS SIX"))
                {
                    if (guild.classid == 20)
                    {
                        if (players[i].plclass < 9)
                        {
                            guild_eligible_players.Add(i);
                        }
                    }
                }
                else
                {
                    if (guild.classes_that_can_change.Contains(players[i].plclass))
                    {
                        guild_eligible_players.Add(i);
                    }
                }
            }
            else
            {
                // Operator precedence makes this (class listed) | ((god flag == true) & class
                // differs from the guild's), so the god option only widens the list.
                if (guild.classes_that_can_change.Contains(players[i].plclass) |
                    DM.GetComponent<SaveLoadScript>().god_noguildrestrictions ==
                    true & !(guild.classid == players[i].plclass))
                {
                    guild_eligible_players.Add(i);
                }
            }
        }

        displayed_eligible_guildplayer = 0;
    }

    /// <summary>
    /// Switches to the info tab: it tints that tab cyan, hides the quest, class-change and
    /// congratulations panels, and shows the guild text.
    /// </summary>
    public void show_guild_info()
    {
        Music_mgr.play_turnpage_sound();
        GuildInfoViewBtn.GetComponent<Image>().color = Color.cyan;
        GuildEntryViewBtn.GetComponent<Image>().color = Color.white;
        GuildClassChangeViewBtn.GetComponent<Image>().color = Color.white;
        GuildCongratulationsPanel.SetActive(false);
        GuildQuestPanel.SetActive(false);
        GuildClassChangePanel.SetActive(false);
        GuildInfoText.GetComponent<Text>().text = guild.guildinfotext + string.Empty;
        GuildInfoText.SetActive(true);
    }

    /// <summary>
    /// Switches to the quest tab, using the same skip rule as prepare_guild_view; when the quest
    /// step is skipped, the click does nothing. Quest trackers are refreshed before the status is
    /// read. An "unknown" quest is registered here, together with the guild's drawn map if its id
    /// is above -1.
    /// </summary>
    public void show_guild_quest()
    {
        if (!guild.no_quest_needed_if_chapter3 |
            !(party.what_is_queststatus(60).Equals("fulfilled") | party.what_is_queststatus(60).Equals("rewarded")))
        {
            Music_mgr.play_turnpage_sound();
            GuildInfoViewBtn.GetComponent<Image>().color = Color.white;
            GuildEntryViewBtn.GetComponent<Image>().color = Color.cyan;
            GuildClassChangeViewBtn.GetComponent<Image>().color = Color.white;
            GuildCongratulationsPanel.SetActive(false);
            GuildClassChangePanel.SetActive(false);
            GuildInfoText.SetActive(false);

            var questid = quest_ref.what_is_index_of_questname(guild.questname);

            party.check_common_questtrackers(DM.GetComponent<SaveLoadScript>().what_is_difficulty());

            if (questid == -1)
            {
                Debug.LogError("unknown guild quest name: " + guild.questname);
            }
            else
            {
                var was_given_right_now = false;

                if (party.what_is_queststatus(questid).Equals("unknown"))
                {
                    party.register_new_quest_and_timestamp(questid);
                    party.check_common_questtrackers(DM.GetComponent<SaveLoadScript>().what_is_difficulty());
                    was_given_right_now = true;
                    if (guild.quest_drawnmap_given > -1)
                    {
                        party.give_drawn_map(guild.quest_drawnmap_given);
                    }
                }

                // Label choice: "open" and registered in this call shows GIVEN, "open" from before
                // shows OUTSTANDING, and any other status shows DONE and enables the class-change
                // tab.
                if (party.what_is_queststatus(questid).Equals("open"))
                {
                    if (was_given_right_now)
                    {
                        GuildQuestOUTSTANDINGLabel.SetActive(false);
                        GuildQuestGIVENLabel.SetActive(true);
                        GuildQuestDONELabel.SetActive(false);
                    }
                    else
                    {
                        GuildQuestOUTSTANDINGLabel.SetActive(true);
                        GuildQuestGIVENLabel.SetActive(false);
                        GuildQuestDONELabel.SetActive(false);
                    }
                }
                else
                {
                    GuildQuestOUTSTANDINGLabel.SetActive(false);
                    GuildQuestGIVENLabel.SetActive(false);
                    GuildQuestDONELabel.SetActive(true);
                    // make change class possible
                    GuildClassChangeViewBtn.SetActive(true);
                }

                GuildQuestDescription.GetComponent<Text>().text = guild.questinfotext + string.Empty;
            }

            GuildQuestImage.GetComponent<Image>().sprite = pic_ref.give_guildquest_pic(guild.guildquest_picid);
            GuildQuestPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Switches to the class-change tab. With candidates, it writes the intro line and shows the
    /// current candidate. Without candidates, it hides the arrows and the execute button and lists
    /// which classes may join.
    /// </summary>
    public void show_guild_classchange()
    {
        Music_mgr.play_turnpage_sound();
        GuildCongratulationsPanel.SetActive(false);
        GuildInfoText.SetActive(false);
        GuildQuestPanel.SetActive(false);
        GuildInfoViewBtn.GetComponent<Image>().color = Color.white;
        GuildEntryViewBtn.GetComponent<Image>().color = Color.white;
        GuildClassChangeViewBtn.GetComponent<Image>().color = Color.cyan;

        if (guild_eligible_players.Count > 0)
        {
            // Guild class ids 21, 14 and 16 take "AN" in the sentence; other ids take "A".
            if (guild.classid == 21 | guild.classid == 14 | guild.classid == 16)
            {
                GuildChangerIntroText.GetComponent<Text>().text = "THE FOLLOWING CHARACTER CAN BECOME AN " +
                                                                  name_ref.give_classname(guild.classid)
                                                                      .ToUpper() + ":";
            }
            else
            {
                GuildChangerIntroText.GetComponent<Text>().text = "THE FOLLOWING CHARACTER CAN BECOME A " +
                                                                  name_ref.give_classname(guild.classid)
                                                                      .ToUpper() + ":";
            }

            show_guildchanger();
        }
        else
        {
            if (guild.classid == 21 | guild.classid == 14 | guild.classid == 16)
            {
                GuildChangerIntroText.GetComponent<Text>().text = "NONE OF YOUR CHARACTERS CAN BECOME AN " +
                                                                  name_ref.give_classname(guild.classid)
                                                                      .ToUpper() + ".";
            }
            else
            {
                GuildChangerIntroText.GetComponent<Text>().text = "NONE OF YOUR CHARACTERS CAN BECOME A " +
                                                                  name_ref.give_classname(guild.classid)
                                                                      .ToUpper() + ".";
            }

            GuildChangerImage.GetComponent<Image>().sprite = pic_ref.give_EMPTY_overlaypic();
            GuildChangerMinusBtn.SetActive(false);
            GuildChangerPlusBtn.SetActive(false);
            GuildChangeExecuteBtn.SetActive(false);
            // Eligible class list layout. With more than 4 classes, names go three per line: i % 3
            // == 0 starts a new line and the others are indented with spaces, so 5 classes give
            // lines "A B C" and "D E". With 4 or fewer, each name is on its own line, and a single
            // class gets a trailing empty line so at least two lines are used.
            var TEXT = "ELIGIBLE CLASSES ARE:\n";
            if (DM.GetComponent<SaveLoadScript>().god_noguildrestrictions)
            {
                TEXT += "\nANYONE THAT ISN'T ALREADY THIS CLASS (GOD OPTION ACTIVE)";
            }
            else
            {
                var extra_line = guild.classes_that_can_change.Count > 4;
                for (var i = 0; i < Mathf.Max(2, guild.classes_that_can_change.Count); i++)
                {
                    if (guild.classes_that_can_change.Count > i)
                    {
                        if (!extra_line | i % 3 == 0)
                        {
                            TEXT += "\n" + name_ref.give_classname(guild.classes_that_can_change[i]).ToUpper();
                        }
                        else
                        {
                            TEXT += "            " + name_ref.give_classname(guild.classes_that_can_change[i])
                                        .ToUpper();
                        }
                    }
                    else if (!extra_line)
                    {
                        TEXT += "\n";
                    }
                }
            }

            GuildChangeDetailText.GetComponent<Text>().text = TEXT + string.Empty;
        }

        GuildClassChangePanel.SetActive(true);
    }

    /// <summary>
    /// Draws the current guild candidate, with arrows shown by position in the list. A living
    /// candidate gets the irreversible-change question and the execute button. A candidate with hp
    /// 0 or below gets an explanation instead, and the button is hidden.
    /// </summary>
    private void show_guildchanger()
    {
        if (displayed_eligible_guildplayer > -1 & displayed_eligible_guildplayer < guild_eligible_players.Count)
        {
            var player_id = guild_eligible_players[displayed_eligible_guildplayer];
            GuildChangerImage.GetComponent<Image>().sprite =
                pic_ref.give_playerclass_pic(players[player_id].plclass, players[player_id].plpic_index);
            GuildChangerMinusBtn.SetActive(displayed_eligible_guildplayer > 0);
            GuildChangerPlusBtn.SetActive(displayed_eligible_guildplayer <
                                          guild_eligible_players.Count - 1);
            if (players[player_id].plhp > 0)
            {
                // The pronoun comes from is_male: HIS for true, HER for false.
                var HEorSHE = "HIS";
                if (!players[player_id].is_male)
                {
                    HEorSHE = "HER";
                }

                GuildChangeDetailText.GetComponent<Text>().text = "THIS IS NOT REVERSABLE.  DO YOU WANT " +
                                                                  players[player_id].playername.ToUpper() +
                                                                  " TO CHANGE " + HEorSHE + " CLASS FROM " +
                                                                  name_ref
                                                                      .give_classname(players[player_id]
                                                                          .plclass).ToUpper() +
                                                                  " TO " +
                                                                  name_ref.give_classname(guild.classid)
                                                                      .ToUpper() + " NOW?";
                GuildChangeExecuteBtn.SetActive(true);
            }
            else
            {
                GuildChangeDetailText.GetComponent<Text>().text = players[player_id].playername.ToUpper() +
                                                                  " IS CURRENTLY NOT IN A CONDITION TO CHANGE CLASSES (BEING DEAD THAT IS).";
                GuildChangeExecuteBtn.SetActive(false);
            }
        }
        else
        {
            Debug.LogError("invalid index for eligible players in guild: " + displayed_eligible_guildplayer);
        }
    }

    /// <summary>
    /// Advances to the next guild candidate when one exists; otherwise the click is only logged.
    /// </summary>
    public void next_eligible_guildplayer()
    {
        if (displayed_eligible_guildplayer < guild_eligible_players.Count - 1)
        {
            displayed_eligible_guildplayer++;
            show_guildchanger();
        }
        else
        {
            Debug.LogError("invalid click on PLUS for eligible players in guild with previous index: " +
                           displayed_eligible_guildplayer + " and array.Count of " + guild_eligible_players.Count);
        }
    }

    /// <summary>
    /// Steps back to the previous guild candidate when the index is above 0; otherwise the click is
    /// only logged.
    /// </summary>
    public void prev_eligible_guildplayer()
    {
        if (displayed_eligible_guildplayer > 0)
        {
            displayed_eligible_guildplayer--;
            show_guildchanger();
        }
        else
        {
            Debug.LogError("invalid click on MINUS for eligible players in guild with previous index: " +
                           displayed_eligible_guildplayer + " and array.Count of " + guild_eligible_players.Count);
        }
    }

    /// <summary>
    /// The class change must run before the congratulations, because the congratulations read the
    /// new class and then recompute eligibility.
    /// </summary>
    public void execute_classchange_Btn_clicked()
    {
        execute_guildchange();
        show_guild_congratulations();
    }

    /// <summary>
    /// Turns the shown candidate into the guild's class at class level 1. The guild's skill and
    /// spell gains are applied only the first time this player joins this class, as recorded in
    /// guildgifts. Worn equipment is then checked against the new class.
    /// </summary>
    private void execute_guildchange()
    {
        if (displayed_eligible_guildplayer > -1 & displayed_eligible_guildplayer < guild_eligible_players.Count)
        {
            var player_id = guild_eligible_players[displayed_eligible_guildplayer];

            players[player_id].plclasslevel = 1;
            players[player_id].plclass = guild.classid;

            if (players[player_id].guildgifts.Contains(guild.classid))
            {
                // already done before
            }
            else
            {
                // Each gain pair holds the skill or spell id in x and the amount in y. The party
                // records the id as discovered, and quick actions are updated to the new level.
                players[player_id].guildgifts.Add(guild.classid);
                for (var i = 0; i < guild.skillgains_on_join.Count; i++)
                {
                    var sk = guild.skillgains_on_join[i];
                    players[player_id].raise_skilllevel_by(sk.x, sk.y);
                    party.record_new_skill_discovered(sk.x);
                    party.check_whether_skillquickaction_needs_new_level(player_id, sk.x);
                }

                for (var i = 0; i < guild.spellgains_on_join.Count; i++)
                {
                    var sp = guild.spellgains_on_join[i];
                    players[player_id].raise_spelllevel_safely_by(sp.x, sp.y);
                    party.record_new_spell_discovered(sp.x);
                    party.check_whether_spellquickaction_needs_new_level(player_id, sp.x);
                }
            }

            check_for_unsuitable_equipment(player_id);
        }
        else
        {
            Debug.LogError("invalid index for eligible players in guild: " + displayed_eligible_guildplayer);
        }
    }

    /// <summary>
    /// Moves worn items the player can no longer use into the party inventory. An item is removed
    /// when the player's real DEX or STR is below its requirement, or when its item type does not
    /// list the player's class short name. Nothing is checked when the god item option is on, and
    /// slot 6 is skipped. A single popup reports that something was moved.
    /// </summary>
    private void check_for_unsuitable_equipment(int pc)
    {
        bool equipment_has_been_unequipped = false;
        for (int i = 0; i < 12; i++)
        {
            if (!DM.GetComponent<SaveLoadScript>().god_noitemrestrictions &
                !(i == 6) &&
                players[pc].playerequipmenttracker[i].Equals("filled"))
            {
                Itemclass So = players[pc].playerequipment[i];

                if (players[pc].plrealDEX < So.dex_req | players[pc].plrealSTR < So.str_req |
                    !DM.GetComponent<ItemReferencer>().itemtypes[So.item_ID].itemclassesallowed
                        .Contains(DM.GetComponent<Gamedata>().shortnames_for_playerclasses
                            [players[pc].plclass]))
                {
                    // The slot gets a new empty Itemclass and its tracker is set to "free".
                    // Removing from slot 3 also resets the player's at-will action to the best one
                    // left.
                    party.partyinvitems.Add(So);
                    players[pc].playerequipment[i] = new Itemclass();
                    players[pc].playerequipmenttracker[i] = "free";
                    if (i == 3)
                    {
                        waction_ref.reset_atwillaction_to_best(pc);
                    }

                    if (i == 6)
                    {
                        party.check_all_quickactions__for_updates(pc);
                    }

                    equipment_has_been_unequipped = true;
                }
            }
        }

        if (equipment_has_been_unequipped)
        {
            SceneMgr.GetComponent<PopupManager>().popup_MapMood(
                "\nSome equipment you wore is no longer suitable, and has been unequipped.\n\n", false, string.Empty);
        }
    }

    /// <summary>
    /// Shows the result of a class change for the candidate just changed. It plays the level-up
    /// sound and shows the new class and class level, with "+ !!" when level-ups are pending, plus
    /// the talent points per level. Then it hands out the guild's starting gear and recomputes
    /// eligibility.
    /// </summary>
    private void show_guild_congratulations()
    {
        if (displayed_eligible_guildplayer > -1 & displayed_eligible_guildplayer < guild_eligible_players.Count)
        {
            var player_id = guild_eligible_players[displayed_eligible_guildplayer];
            Music_mgr.play_levelup_sound();
            GuildClassChangePanel.SetActive(false);
            GuildInfoText.SetActive(false);
            GuildQuestPanel.SetActive(false);
            var extraplus = string.Empty;
            if (players[player_id].pllevelups > 0)
            {
                extraplus = "+ !!";
            }

            var tp = players[player_id].what_tp_gained_on_levelup();
            GuildNewMemberImage.GetComponent<Image>().sprite = pic_ref.give_playerclass_pic(
                players[player_id].plclass,
                players[player_id].plpic_index);
            GuildNewMemberStatsText.GetComponent<Text>().text = players[player_id].playername + " ( level " +
                                                                players[player_id].pllevel + extraplus + " )\n" +
                                                                name_ref.give_classname(players[player_id].plclass) +
                                                                " ( class level " +
                                                                players[player_id].plclasslevel +
                                                                " )";

            // With item_given, both the guild item and the insignia are created, marked identified
            // and added to the inventory. Without it, only the insignia is given, except for class
            // id 20, which gets a message and no items.
            if (guild.item_given)
            {
                if (guild.classid == 21 | guild.classid == 14 | guild.classid == 16)
                {
                    GuildNewMemberMessage.GetComponent<Text>().text = "CONGRATULATIONS, " +
                                                                      players[player_id].playername.ToUpper() +
                                                                      " IS NOW AN " +
                                                                      name_ref.give_classname(guild.classid)
                                                                          .ToUpper() +
                                                                      "!\nHERE ARE SEVERAL ITEMS TO START YOUR NEW PATH (ADDED TO INVENTORY), AND YOU NOW HAVE NEW SKILL AND/OR SPELL ABILITIES.\nYOU WILL EARN " +
                                                                      tp +
                                                                      " TALENT POINTS (TP) PER LEVEL. " +
                                                                      SceneMgr.GetComponent<InventoryScreenHandler>()
                                                                          .give_levelup_class_hints(players[player_id]
                                                                              .plclass);
                }
                else
                {
                    GuildNewMemberMessage.GetComponent<Text>().text = "CONGRATULATIONS, " +
                                                                      players[player_id].playername.ToUpper() +
                                                                      " IS NOW A " +
                                                                      name_ref.give_classname(guild.classid)
                                                                          .ToUpper() +
                                                                      "!\nHERE ARE SEVERAL ITEMS TO START YOUR NEW PATH (ADDED TO INVENTORY), AND YOU NOW HAVE NEW SKILL AND/OR SPELL ABILITIES.\nYOU WILL EARN " +
                                                                      tp +
                                                                      " TALENT POINTS (TP) PER LEVEL. " +
                                                                      SceneMgr.GetComponent<InventoryScreenHandler>()
                                                                          .give_levelup_class_hints(
                                                                              players[player_id].plclass);
                }

                var newitem = SceneMgr.GetComponent<InventoryScreenHandler>()
                    .item_creator.give_item(guild.itemspecs, 1, 0);
                newitem.identified = "YES";
                party.partyinvitems.Add(newitem);
                var newinsignia = SceneMgr.GetComponent<InventoryScreenHandler>()
                    .insignia_creator.create_insignia(guild.insignia_given, false);
                newinsignia.identified = "YES";
                party.partyinvitems.Add(newinsignia);
            }
            else
            {
                if (guild.classid == 21 | guild.classid == 14 | guild.classid == 16)
                {
                    GuildNewMemberMessage.GetComponent<Text>().text = "CONGRATULATIONS, " +
                                                                      players[player_id].playername.ToUpper() +
                                                                      " IS NOW AN " +
                                                                      name_ref.give_classname(guild.classid)
                                                                          .ToUpper() +
                                                                      "!\nHERE IS AN INSIGNIA ITEM TO START YOUR NEW PATH (ADDED TO INVENTORY), AND YOU NOW HAVE NEW SKILL AND/OR SPELL ABILITIES.\nYOU WILL EARN " +
                                                                      tp +
                                                                      " TALENT POINTS (TP) PER LEVEL. " +
                                                                      SceneMgr.GetComponent<InventoryScreenHandler>()
                                                                          .give_levelup_class_hints(players[player_id]
                                                                              .plclass);
                    var newinsignia = SceneMgr.GetComponent<InventoryScreenHandler>()
                        .insignia_creator.create_insignia(guild.insignia_given, false);
                    newinsignia.identified = "YES";
                    party.partyinvitems.Add(newinsignia);
                }
                else
                {
                    if (guild.classid == 20) //bard
                    {
                        GuildNewMemberMessage.GetComponent<Text>().text = "CONGRATULATIONS, " +
                                                                          players[player_id].playername.ToUpper() +
                                                                          " IS NOW A " +
                                                                          name_ref.give_classname(guild.classid)
                                                                              .ToUpper() +
                                                                          "!\nYOU NOW HAVE NEW SKILL ABILITIES AND CAN FIND YOURSELF SOME NIFTY INSTRUMENTS TO USE.\nYOU WILL EARN " +
                                                                          tp +
                                                                          " TALENT POINTS (TP) PER LEVEL. " +
                                                                          SceneMgr
                                                                              .GetComponent<InventoryScreenHandler>()
                                                                              .give_levelup_class_hints(players[
                                                                                      player_id]
                                                                                  .plclass);
                    }
                    else
                    {
                        GuildNewMemberMessage.GetComponent<Text>().text = "CONGRATULATIONS, " +
                                                                          players[player_id].playername.ToUpper() +
                                                                          " IS NOW A " +
                                                                          name_ref.give_classname(guild.classid)
                                                                              .ToUpper() +
                                                                          "!\nHERE IS AN INSIGNIA ITEM TO START YOUR NEW PATH (ADDED TO INVENTORY), AND YOU NOW HAVE NEW SKILL AND/OR SPELL ABILITIES.\nYOU WILL EARN " +
                                                                          tp +
                                                                          " TALENT POINTS (TP) PER LEVEL. " +
                                                                          SceneMgr
                                                                              .GetComponent<InventoryScreenHandler>()
                                                                              .give_levelup_class_hints(
                                                                                  players[player_id].plclass);
                        var newinsignia = SceneMgr.GetComponent<InventoryScreenHandler>()
                            .insignia_creator.create_insignia(guild.insignia_given, false);
                        newinsignia.identified = "YES";
                        party.partyinvitems.Add(newinsignia);
                    }
                }
            }
        }
        else
        {
            Debug.LogError("invalid index for eligible players in guild: " + displayed_eligible_guildplayer);
        }

        // The panel is shown and the list recomputed even when the index check failed. Recomputing
        // resets the candidate index to 0.
        GuildCongratulationsPanel.SetActive(true);
        calculate_eligible_guild_players();
    }

    /// <summary>
    /// Sets every dialogue, training, guild and arena object listed here to the given state, unless
    /// the scene manager's avoid_visual_flipping is set. initiate_my_stuff calls it with true then
    /// false, so they end inactive.
    /// </summary>
    private void flip_all_setactives(bool value)
    {
        if (!SceneMgr.GetComponent<SceneManagement>().avoid_visual_flipping)
        {
            DialogueLeftPanel.SetActive(value);
            FollowonTopicsPanel.SetActive(value);
            for (int i = 0; i < 4; i++)
            {
                FollowonBtns[i].SetActive(value);
            }

            TrainBtn.SetActive(value);
            ShopBtn.SetActive(value);
            CraftBtn.SetActive(value);
            CraftSecondaryBtn.SetActive(value);
            CraftTertiaryBtn.SetActive(value);
            BooksBtn.SetActive(value);
            BooksSecondaryBtn.SetActive(value);
            BooksTertiaryBtn.SetActive(value);
            GuildBtn.SetActive(value);
            ArenaBtn.SetActive(value);
            DialogueRightPanel.SetActive(value);
            for (int i = 0; i < 9; i++)
            {
                QuestionBtns[i].SetActive(value);
            }

            TopicsMinusBtn.SetActive(value);
            TopicsPlusBtn.SetActive(value);

            TrainRightPanel.SetActive(value);
            TrainLeftPanel.SetActive(value);
            TalentpointRedcross.SetActive(value);
            TalentpointGreentick.SetActive(value);
            ClassmaxRedcross.SetActive(value);
            ClassmaxGreentick.SetActive(value);
            TrainerRedcross.SetActive(value);
            TrainerGreentick.SetActive(value);
            GoldRedcross.SetActive(value);
            GoldGreentick.SetActive(value);
            ClassmaxRedcross.SetActive(value);
            ClassmaxGreentick.SetActive(value);
            TrainNowBtn.SetActive(value);
            TrainDenyText.SetActive(value);
            TrainImpactText.SetActive(value);

            GuildLeftPanel.SetActive(value);
            GuildRightPanel.SetActive(value);

            ArenaPanel.SetActive(value);

            for (int i = 0; i < 6; i++)
            {
                playeroverlaypics[i].SetActive(value);
            }
        }
    }

    /// <summary>
    /// Spends one talent point and goldcost gold to raise the selected skill by skillgain, using
    /// the values computed by the last display_current_trainerskill. A "daily" skill trained from
    /// proficiency 0 also gets its daily use reset. The achievement check gets the new proficiency,
    /// and the redraw then shows the cost and gain for the next step.
    /// </summary>
    public void TrainNowBtn_clicked()
    {
        var no_talentneeded = false;
        var skill_ref_local = skill_ref.skills_data[trainer_skillid];

        if (skill_ref_local.skilltype.Equals("daily") &&
            players[player_getting_trained].what_is_skill_prof(trainer_skillid, false) == 0)
        {
            no_talentneeded = true;
        }

        players[player_getting_trained].raise_skilllevel_by(trainer_skillid, skillgain);
        party.check_whether_skillquickaction_needs_new_level(player_getting_trained, trainer_skillid);

        players[player_getting_trained].plleveluppoints =
            players[player_getting_trained].plleveluppoints - 1;
        party.partygold = party.partygold - goldcost;

        Music_mgr.play_gold_sound();
        Music_mgr.play_levelup_sound();

        if (no_talentneeded)
        {
            party.reset_one_daily_skill(player_getting_trained, trainer_skillid);
        }

        ach_check_skill =
            DM.GetComponent<SaveLoadScript>().check_after_skillincrease(trainer_skillid,
                players[player_getting_trained]
                    .what_is_skill_prof(trainer_skillid, false));
        if (!ach_check_skill.Equals(string.Empty) && !DM.GetComponent<SaveLoadScript>().hide_all_popups)
        {
            SceneMgr.GetComponent<PopupManager>()
                .popup_MapMood("ACHIEVEMENT MET:\n" + ach_check_skill, false, "gold");
        }

        display_current_trainerskill();
    }

    /// <summary>
    /// Step to the next trainer skill. No bounds are checked here, because the display hides the
    /// arrow at the last skill.
    /// </summary>
    public void TrainSkillUpBtn_clicked()
    {
        Music_mgr.play_turnpage_sound();
        trainer_skill_chosen++;
        display_current_trainerskill();
    }

    /// <summary>
    /// Step to the previous trainer skill. The down arrow is hidden at the first skill.
    /// </summary>
    public void TrainSkillDownBtn_clicked()
    {
        Music_mgr.play_turnpage_sound();
        trainer_skill_chosen--;
        display_current_trainerskill();
    }

    /// <summary>
    /// The safety key state is set before the panels change, and the arena key state is applied
    /// after the view is prepared.
    /// </summary>
    public void ArenaBtn_clicked()
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
        DialogueLeftPanel.SetActive(false);
        DialogueRightPanel.SetActive(false);
        GuildLeftPanel.SetActive(false);
        GuildRightPanel.SetActive(false);
        ArenaPanel.SetActive(true);
        Music_mgr.play_turnpage_sound();
        prepare_arena_view();

        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("arena main view");
    }

    /// <summary>
    /// Same order as the arena button: key safety state, panel swap, guild setup, then the guild
    /// key state.
    /// </summary>
    public void GuildBtn_clicked()
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
        DialogueLeftPanel.SetActive(false);
        DialogueRightPanel.SetActive(false);
        GuildLeftPanel.SetActive(true);
        GuildRightPanel.SetActive(true);
        ArenaPanel.SetActive(false);
        Music_mgr.play_turnpage_sound();
        prepare_guild_view();

        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("guild main view");
    }

    /// <summary>
    /// Opening training selects party slot 0 and the first trainer skill, fills in the trainer
    /// header, and draws the panel before showing it.
    /// </summary>
    public void TrainBtn_clicked()
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
        DialogueLeftPanel.SetActive(false);
        DialogueRightPanel.SetActive(false);
        Music_mgr.play_turnpage_sound();
        TrainerImage.GetComponent<Image>().sprite = pic_ref.give_npc_pic(theNPC.NPCpicid);
        TrainerNameText.GetComponent<Text>().text = theNPC.displayname;
        TrainerSmileyImage.GetComponent<Image>().sprite = pic_ref.mood_pics[theNPC.happinessdisplayed];
        player_getting_trained = 0;
        trainer_skill_chosen = 0;
        change_trainedplayerdisplay();
        display_current_trainerskill();
        TrainRightPanel.SetActive(true);
        TrainLeftPanel.SetActive(true);

        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("train main view");
    }

    /// <summary>
    /// Draws the selected trainer skill for the current trainee and decides whether training is
    /// allowed. Four gates are checked: talent points, class cap, trainer cap and gold. When all
    /// pass, the train button shows the gain; otherwise the first reason in a fixed order is shown.
    /// </summary>
    private void display_current_trainerskill()
    {
        var miss_reasons = new List<string>();
        var all_is_well = true;
        trainer_skillid = theNPC.any_trainer_capabilities[trainer_skill_chosen].skillid;
        var counter = trainer_skill_chosen + 1;
        var count = theNPC.any_trainer_capabilities.Count;
        // The counter is 1-based: index 2 of 3 capabilities reads "SKILL 3/3" and hides the up
        // arrow.
        TrainedSkillCounterText.GetComponent<Text>().text = "SKILL " + counter + "/" + count;
        TrainedSkillUpBtn.SetActive(counter < count);
        TrainedSkillDownBtn.SetActive(counter > 1);

        // A capability marked locked_until_eligible counts as known once the party has unlocked
        // that training at this map and NPC. The skill is then also recorded as discovered.
        var known_skill = !theNPC.any_trainer_capabilities[trainer_skill_chosen].locked_until_eligible;
        if (!known_skill && party.have_I_unlocked_a_skilltraining_here(party.currentmap, NPCid, trainer_skillid))
        {
            known_skill = true;
            party.record_new_skill_discovered(trainer_skillid);
        }

        all_is_well = known_skill;
        // The flag-false proficiency is used for the checks and the cost; the flag-true value is
        // only shown. With 10 and 13 the line reads "CURRENT PROF'Y: 10 +3 (insignia)".
        var Currentproficiency =
            players[player_getting_trained].what_is_skill_prof(trainer_skillid, false);
        var real_proficiency = players[player_getting_trained].what_is_skill_prof(trainer_skillid, true);
        var theTrainersmax = theNPC.any_trainer_capabilities[trainer_skill_chosen].max_proficiencylevel;
        if (known_skill)
        {
            for (int i = 0; i < TrainedSkillImages.Count; i++)
            {
                TrainedSkillImages[i].GetComponent<Image>().sprite = pic_ref.give_skill_pic(trainer_skillid);
            }

            if (!party.is_skill_known(trainer_skillid))
            {
                party.record_new_skill_discovered(trainer_skillid);
            }

            TrainedSkillNameText.GetComponent<Text>().text = skill_ref.quick_skillnamelookup[trainer_skillid].ToUpper();
            TrainedSkillDescriptionText.GetComponent<Text>().text =
                skill_ref.skills_data[trainer_skillid].skilldescription;

            TalentpointText.GetComponent<Text>().text =
                "TALENT POINTS: " + players[player_getting_trained].plleveluppoints + "  (NEEDED: 1)";
            if (players[player_getting_trained].plleveluppoints < 1)
            {
                TalentpointRedcross.SetActive(true);
                TalentpointGreentick.SetActive(false);
                all_is_well = false;
                miss_reasons.Add("talentpoints needed");
            }
            else
            {
                TalentpointRedcross.SetActive(false);
                TalentpointGreentick.SetActive(true);
            }

            if (Currentproficiency == real_proficiency)
            {
                CurrentProficiencyText.GetComponent<Text>().text =
                    "CURRENT PROFICIENCY: " + Currentproficiency;
            }
            else
            {
                var difference = real_proficiency - Currentproficiency;
                CurrentProficiencyText.GetComponent<Text>().text = "CURRENT PROF'Y: " + Currentproficiency +
                                                                   " +" + difference + " (insignia)";
            }

            // The class cap comes from the skill's per-class table and can be raised to 99 by
            // feats or the god option. The zero check runs after that, so lowering to 0 wins over
            // raising.
            var classmax = skill_ref.skills_data[trainer_skillid].maxlevel_by_playerclass[
                players[player_getting_trained].plclass];
            if (skill_ref.does_skillcap_get_raised_to_99(trainer_skillid,
                players[player_getting_trained].playerfeats,
                DM.GetComponent<SaveLoadScript>().god_noskillspellcaps))
            {
                classmax = 99;
            }

            if (skill_ref.does_skillcap_get_lowered_to_zero(trainer_skillid,
                players[player_getting_trained].playerfeats))
            {
                classmax = 0;
            }

            ClassmaxText.GetComponent<Text>().text = "CLASS PRE-TRAIN MAX: " + classmax;
            // Training is refused when the cap is below the current proficiency or below 1. A
            // player at exactly the cap may still train: proficiency 20 with cap 20 passes, which
            // matches the PRE-TRAIN MAX label.
            if (classmax < Currentproficiency | classmax < 1)
            {
                ClassmaxRedcross.SetActive(true);
                ClassmaxGreentick.SetActive(false);
                all_is_well = false;
                miss_reasons.Add("classmax");
            }
            else
            {
                ClassmaxRedcross.SetActive(false);
                ClassmaxGreentick.SetActive(true);
            }

            TrainermaxText.GetComponent<Text>().text = "TRAINER PRE-TRAIN MAX: " + theTrainersmax;
            if (theTrainersmax < Currentproficiency | theTrainersmax < 1)
            {
                TrainerRedcross.SetActive(true);
                TrainerGreentick.SetActive(false);
                all_is_well = false;
                miss_reasons.Add("trainermax");
            }
            else
            {
                TrainerRedcross.SetActive(false);
                TrainerGreentick.SetActive(true);
            }

            // goldcost
            var costvalue = theNPC.any_trainer_capabilities[trainer_skill_chosen].goldcost;
            // The EMITTER feat multiplies the base price by 20.
            if (players[player_getting_trained].playerfeats.Contains("EMITTER"))
            {
                costvalue *= 20;
            }

            // The cost grows with the square root of the next level and is truncated: base 50 at
            // proficiency 8 gives sqrt(9) × 50 = 150, and at proficiency 0 gives 50.
            goldcost = (int) (Mathf.Pow(Currentproficiency + 1, 0.5f) * costvalue);
            GoldText.GetComponent<Text>().text = "GOLD: " + party.partygold + "  (cost: " + goldcost + ")";

            if (party.partygold < goldcost)
            {
                GoldRedcross.SetActive(true);
                GoldGreentick.SetActive(false);
                all_is_well = false;
                miss_reasons.Add("gold");
            }
            else
            {
                GoldRedcross.SetActive(false);
                GoldGreentick.SetActive(true);
            }
        }
        else
        {
            // An unknown skill hides the name and numbers and marks every gate red; all_is_well is
            // already false because known_skill is false.
            miss_reasons.Add("unlock it");
            for (int i = 0; i < TrainedSkillImages.Count; i++)
            {
                TrainedSkillImages[i].GetComponent<Image>().sprite = pic_ref.questionmark;
            }

            TrainedSkillNameText.GetComponent<Text>().text = "UNKNOWN SKILL";
            TrainedSkillDescriptionText.GetComponent<Text>().text =
                "\n\nYOU THINK THERE ARE MORE SKILLS YOU CAN GET TRAINED IN, ONCE THE TRAINER IS WILLING TO DO SO.\n\n\n";

            TalentpointText.GetComponent<Text>().text =
                "TALENT POINTS: " + players[player_getting_trained].plleveluppoints + "  (NEEDED: ?)";
            TalentpointRedcross.SetActive(true);
            TalentpointGreentick.SetActive(false);

            CurrentProficiencyText.GetComponent<Text>().text = "CURRENT PROFICIENCY: ??";

            ClassmaxText.GetComponent<Text>().text = "CLASS PRE-TRAIN MAX: ??";
            ClassmaxRedcross.SetActive(true);
            ClassmaxGreentick.SetActive(false);

            TrainermaxText.GetComponent<Text>().text = "TRAINER PRE-TRAIN MAX: ??";
            TrainerRedcross.SetActive(true);
            TrainerGreentick.SetActive(false);

            GoldText.GetComponent<Text>().text = "GOLD: " + party.partygold + "  (cost: ??)";
            GoldRedcross.SetActive(true);
            GoldGreentick.SetActive(false);
        }

        // The six party portraits are refreshed on every redraw.
        for (int i = 0; i < 6; i++)
        {
            playerpics[i].GetComponent<Image>().sprite =
                pic_ref.give_playerclass_pic(players[i].plclass, players[i].plpic_index);
        }

        if (all_is_well)
        {
            // The gain depends on how much of the trainer's cap is still unused, using integer
            // percent. With cap 20: proficiency 4 gives 80 and +4, proficiency 8 gives 60 and +3,
            // proficiency 12 gives 40 and +2. The cap is at least 1 here because the trainer gate
            // passed, so the division has a non-zero divisor.
            var perc_of_trainer_skill = (theTrainersmax - Currentproficiency) * 100 / theTrainersmax;

            if (perc_of_trainer_skill > 75)
            {
                skillgain = 4;
            }
            else if (perc_of_trainer_skill > 50)
            {
                skillgain = 3;
            }
            else
            {
                skillgain = 2;
            }

            TrainNowBtn.SetActive(true);
            TrainDenyText.SetActive(false);
            TrainImpactText.SetActive(true);
            TrainImpactText.GetComponent<Text>().text = "SKILL IMPACT:  +" + skillgain + "\nTRAIN ?";
        }
        else
        {
            TrainNowBtn.SetActive(false);
            TrainDenyText.SetActive(true);
            TrainImpactText.SetActive(false);
            // Only one reason is shown, checked in this order: locked skill, class cap, trainer
            // cap, talent points, gold.
            if (miss_reasons.Contains("unlock it"))
            {
                TrainDenyText.GetComponent<Text>().text = "YOU CAN'T TRAIN\nUNTIL TRAINER IS WILLING.";
            }
            else if (miss_reasons.Contains("classmax"))
            {
                TrainDenyText.GetComponent<Text>().text = "YOU CAN'T TRAIN,\nCLASS MAX REACHED.";
            }
            else if (miss_reasons.Contains("trainermax"))
            {
                TrainDenyText.GetComponent<Text>().text = "YOU CAN'T TRAIN,\nTRAINER MAX REACHED.";
            }
            else if (miss_reasons.Contains("talentpoints needed"))
            {
                TrainDenyText.GetComponent<Text>().text = "YOU CAN'T TRAIN,\nYOU LACK TALENTPOINTS.";
            }
            else if (miss_reasons.Contains("gold"))
            {
                TrainDenyText.GetComponent<Text>().text = "YOU CAN'T TRAIN,\nYOU LACK THE GOLD.";
            }
            else
            {
                Debug.LogWarning("unknown train deny reason. reason count: " + miss_reasons.Count);
                foreach (var thereason in miss_reasons)
                {
                    Debug.LogWarning("reason: " + thereason);
                }
            }
        }
    }

    /// <summary>
    /// Selects the trainee from a portrait button (slot 0-5) and redraws the selection overlay and
    /// the skill panel for that player.
    /// </summary>
    public void player_clicked_for_training(int pl)
    {
        Music_mgr.play_turnpage_sound();
        player_getting_trained = pl;
        change_trainedplayerdisplay();
        display_current_trainerskill();
    }

    /// <summary>
    /// Turns on the overlay for the selected slot only.
    /// </summary>
    private void change_trainedplayerdisplay()
    {
        for (int i = 0; i < 6; i++)
        {
            playeroverlaypics[i].SetActive(player_getting_trained == i);
        }
    }

    public void BooksBtn_clicked()
    {
        SceneMgr.GetComponent<SceneManagement>().go_to_BOOKSTORE_from_Dialogue(NPCid);
    }

    public void CraftBtn_clicked()
    {
        SceneMgr.GetComponent<SceneManagement>().go_to_CRAFT_from_Dialogue(NPCid);
    }

    /// <summary>
    /// A dimension trader takes precedence over a dimension taker; an NPC with neither opens the
    /// normal shop.
    /// </summary>
    public void shopBtn_clicked()
    {
        if (theNPC.shop_specs.is_this_dimtrader)
        {
            SceneMgr.GetComponent<SceneManagement>().go_to_DIM_TRADER_from_Dialogue(NPCid);
        }
        else if (theNPC.shop_specs.is_this_dimtaker)
        {
            SceneMgr.GetComponent<SceneManagement>().go_to_DIM_TAKER_from_Dialogue(NPCid);
        }
        else
        {
            SceneMgr.GetComponent<SceneManagement>().go_to_SHOP_from_Dialogue(NPCid);
        }
    }

    /// <summary>
    /// The button index is relative to the page: with the page starting at 9, button 2 asks topic
    /// 11. Follow-on buttons are hidden before the answer arrives.
    /// </summary>
    public void topic_clicked(int tc)
    {
        var topicslot = first_topic_shown + tc;
        if (topics_displayable.Count > topicslot)
        {
            FollowonTopicsPanel.SetActive(false);
            show_npc_response(topics_displayable[topicslot], topic_category_displayed);
        }
        else
        {
            Debug.LogError("question clicked which's slot is not supported. btn " + tc + " on FIRST of " +
                           first_topic_shown);
        }
    }

    /// <summary>
    /// Steps back one page of 9, clamped at 0.
    /// </summary>
    public void TopicMinusBtn_clicked()
    {
        if (first_topic_shown > 0)
        {
            Music_mgr.play_turnpage_sound();
            first_topic_shown = Mathf.Max(0, first_topic_shown - 9);
            display_cat_topics();
        }
        else
        {
            Debug.LogWarning("topic MINUS button clicked when FIRST is not > 0 prior");
        }
    }

    /// <summary>
    /// Moves forward 9 only when at least one topic exists past the current page.
    /// </summary>
    public void TopicPlusBtn_clicked()
    {
        if (topics_displayable.Count > first_topic_shown + 9)
        {
            Music_mgr.play_turnpage_sound();
            first_topic_shown += 9;
            display_cat_topics();
        }
        else
        {
            Debug.LogWarning("topic PLUS button clicked when COUNT is not > 9 more from first...");
        }
    }

    /// <summary>
    /// Fills the nine topic buttons from first_topic_shown and updates the counter and arrows. With
    /// 20 topics, first 9 reads "TOPICS 10-18 of 20", and first 18 reads "19-20 of 20" and hides
    /// plus. An empty list gives a last value of 0 and "NO KNOWN TOPICS".
    /// </summary>
    private void display_cat_topics()
    {
        int i, topicslot;
        for (i = 0; i < 9; i++)
        {
            topicslot = first_topic_shown + i;
            if (topics_displayable.Count > topicslot)
            {
                QuestionBtnTexts[i].GetComponent<Text>().text = topics_displayable[topicslot];
                QuestionBtns[i].SetActive(true);
            }
            else
            {
                QuestionBtns[i].SetActive(false);
            }
        }

        var first_show_true = first_topic_shown + 1;
        var last_show_true = Mathf.Min(topics_displayable.Count, first_show_true + 8);
        var total_shown = topics_displayable.Count;

        if (last_show_true > 0)
        {
            TopicCounterText.GetComponent<Text>().text =
                "TOPICS " + first_show_true + "-" + last_show_true + " of " + total_shown;
        }
        else
        {
            TopicCounterText.GetComponent<Text>().text = "NO KNOWN TOPICS";
        }

        if (first_show_true > 1)
        {
            TopicsMinusBtn.SetActive(true);
        }
        else
        {
            TopicsMinusBtn.SetActive(false);
        }

        if (total_shown > last_show_true)
        {
            TopicsPlusBtn.SetActive(true);
        }
        else
        {
            TopicsPlusBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Fills the dialogue header and shows the feature buttons, activating the matching keys. Craft
    /// and books share three button positions, and crafting takes precedence: books are only
    /// considered when enhancing is inactive.
    /// </summary>
    private void set_NPCpics_name_and_buttons()
    {
        NPCNameText.GetComponent<Text>().text = theNPC.displayname;
        NPCImage.GetComponent<Image>().sprite = pic_ref.give_npc_pic(theNPC.NPCpicid);
        NPCSmileyImage.GetComponent<Image>().sprite = pic_ref.mood_pics[theNPC.happinessdisplayed];

        NPCAnswerText.GetComponent<Text>().text = string.Empty;
        FollowonTopicsPanel.SetActive(false);

        TrainBtn.SetActive(theNPC.any_trainer_capabilities.Count > 0);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("train", theNPC.any_trainer_capabilities.Count > 0);

        GuildBtn.SetActive(theNPC.leader_for_a_guild > -1);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("guild", theNPC.leader_for_a_guild > -1);
        ArenaBtn.SetActive(theNPC.arena_specs.is_there_an_arena == true);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("arena", theNPC.arena_specs.is_there_an_arena);
        ShopBtn.SetActive(theNPC.shop_specs.shop_active == true);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("shop", theNPC.shop_specs.shop_active);
        CraftBtn.SetActive(false);
        CraftSecondaryBtn.SetActive(false);
        CraftTertiaryBtn.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("craft", false);
        BooksBtn.SetActive(false);
        BooksSecondaryBtn.SetActive(false);
        BooksTertiaryBtn.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("books", false);

        // Position rule for craft (and for books below). With no guild, the primary spot is used.
        // With a guild but neither arena nor shop, the secondary spot is used. With a guild and an
        // arena or shop but no trainer, the tertiary spot is used. When all four are present, no
        // button is placed and an error is logged.
        if (theNPC.enhance_specs.enhancing_active == true)
        {
            SceneMgr.GetComponent<SceneManagement>().change_key_active("craft", true);
            if (theNPC.leader_for_a_guild <= -1)
            {
                CraftBtn.SetActive(true);
                CraftSecondaryBtn.SetActive(false);
                CraftTertiaryBtn.SetActive(false);
            }
            else if (!(theNPC.arena_specs.is_there_an_arena == true) &
                     !(theNPC.shop_specs.shop_active == true))
            {
                CraftBtn.SetActive(false);
                CraftSecondaryBtn.SetActive(true);
                CraftTertiaryBtn.SetActive(false);
            }
            else if (theNPC.any_trainer_capabilities.Count <= 0)
            {
                CraftBtn.SetActive(false);
                CraftSecondaryBtn.SetActive(false);
                CraftTertiaryBtn.SetActive(true);
            }
            else
            {
                Debug.LogError(
                    "NPC that has guild and arena and shop and train, and craft! cannot place craft button middle or left or right");
                CraftBtn.SetActive(false);
                CraftSecondaryBtn.SetActive(false);
                CraftTertiaryBtn.SetActive(false);
            }
        }
        else
        {
            BooksBtn.SetActive(false);
            BooksSecondaryBtn.SetActive(false);
            BooksTertiaryBtn.SetActive(false);
            if (theNPC.bookstore_specs.bookstore_active)
            {
                SceneMgr.GetComponent<SceneManagement>().change_key_active("books", true);
                if (theNPC.leader_for_a_guild <= -1)
                {
                    BooksBtn.SetActive(true);
                    BooksSecondaryBtn.SetActive(false);
                    BooksTertiaryBtn.SetActive(false);
                }
                else if (!(theNPC.arena_specs.is_there_an_arena == true) &
                         !(theNPC.shop_specs.shop_active == true))
                {
                    BooksBtn.SetActive(false);
                    BooksSecondaryBtn.SetActive(true);
                    BooksTertiaryBtn.SetActive(false);
                }
                else if (theNPC.any_trainer_capabilities.Count <= 0)
                {
                    BooksBtn.SetActive(false);
                    BooksSecondaryBtn.SetActive(false);
                    BooksTertiaryBtn.SetActive(true);
                }
                else
                {
                    Debug.LogError(
                        "NPC that has guild and arena and shop and train, and books! cannot place books button middle or left or right");
                    BooksBtn.SetActive(false);
                    BooksSecondaryBtn.SetActive(false);
                    BooksTertiaryBtn.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Switching category clears the answer and follow-ons, highlights the category, and rebuilds
    /// the topic list from its first page.
    /// </summary>
    public void topiccategory_clicked(int category)
    {
        Music_mgr.play_turnpage_sound();
        NPCAnswerText.GetComponent<Text>().text = string.Empty;
        FollowonTopicsPanel.SetActive(false);

        topic_category_displayed = category;
        update_category_buttons();
        topic_sorting = "when heard";
        update_topicsdisplay();
    }

    /// <summary>
    /// The id is the follow-on button index and selects from the lists built by the previous
    /// answer.
    /// </summary>
    public void followon_question_clicked(int followon_id)
    {
        show_npc_response(followontopics_displayed[followon_id], followontopics_categories[followon_id]);
    }

    /// <summary>
    /// Shows up to four follow-on topics and hides unused buttons. Topics beyond the fourth get no
    /// button.
    /// </summary>
    private void display_followon_buttons()
    {
        if (followontopics_displayed.Count < 1)
        {
            FollowonTopicsPanel.SetActive(false);
        }
        else
        {
            FollowonTopicsPanel.SetActive(true);
            for (int i = 0; i < 4; i++)
            {
                if (followontopics_displayed.Count > i)
                {
                    FollowonBtnTexts[i].GetComponent<Text>().text = followontopics_displayed[i];
                    FollowonBtns[i].SetActive(true);
                }
                else
                {
                    FollowonBtns[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Answers one question from the NPC. It falls back to a "don't know" text for unknown topics.
    /// For known ones it registers the use, builds the answer and follow-ons, and runs every quest
    /// impact triggered by this question. The topic list and follow-on buttons are then updated
    /// unless an impact has already left the screen for a cinematic or a fight.
    /// </summary>
    private void show_npc_response(string question, int category)
    {
        // sound effect to indicate NPC has spoken
        Music_mgr.play_hmm_sound(true);

        // Set when an impact switches to a cinematic or fight scene, so the dialogue widgets are
        // not redrawn afterwards.
        var executepopup_shown = false;

        followontopics_displayed = new List<string>();
        followontopics_categories = new List<int>();
        NPCAnswerText.GetComponent<Text>().text = string.Empty;

        NPCclass.topic theresponse;
        // index_of_topic returns -1 when this NPC has no answer for the question.
        var theresponseindex = theNPC.index_of_topic(question);
        var the_text = string.Empty;

        if (theresponseindex == -1)
        {
            // Category 3 questions use the NPC's unknown-person text; the other categories use the
            // unknown-topic text. The question is appended to the chosen text.
            if (category == 3)
            {
                the_text = theNPC.dontknow_person_text + question + string.Empty;
            }
            else
            {
                the_text = theNPC.dontknow_topic_text + question + string.Empty;
            }

            // If a '<' appears among the first three characters, the sentence is closed with ">";
            // otherwise it ends with ".".
            if (the_text[0].Equals('<') | the_text[1].Equals('<') | the_text[2].Equals('<'))
            {
                the_text += ">";
            }
            else
            {
                the_text += ".";
            }

            the_text += "\n\n\n";

            // With shrink_dialogue_text on, two blank lines are added before and after the answer.
            // Every answer written in this method follows that pattern.
            if (DM.GetComponent<SaveLoadScript>().shrink_dialogue_text)
            {
                NPCAnswerText.GetComponent<Text>().text = "\n\n" + the_text + "\n\n";
            }
            else
            {
                NPCAnswerText.GetComponent<Text>().text = the_text;
            }
        }
        else
        {
            theresponse = theNPC.topics[theresponseindex];
            party.register_use_of_topic(question, category, party.currentmap, NPCid);
            // edge cases
            if (party.currentmap == 30 & NPCid == 5 & question.Equals("ages"))
            {
                var deaths = 0;
                for (int i = 0; i < 6; i++)
                {
                    deaths += players[i].facts_deaths;
                }

                if (deaths == 0)
                {
                    the_text = "\n\nNever has the clock been reset.\n\n";
                }
                else if (deaths == 1)
                {
                    the_text = "\n\nOnly once has a clock been reset.\n\n";
                }
                else
                {
                    the_text = "\n\n" + deaths + " times the clock has been reset.\n\n";
                }
            }
            else if (party.currentmap == 30 & NPCid == 5 & question.Equals("buy"))
            {
                if (party.purchasecount == 0)
                {
                    the_text = "\n\nAh, a true tight arse you are!\n\n";
                }
                else if (party.purchasecount == 1)
                {
                    the_text = "\n\nBuy a lot, cry a lot ... no tight arses for you! Once is once too much ...\n\n";
                }
                else
                {
                    the_text = "\n\nBuy a lot, cry a lot ... no tight arses for you! Counting " +
                               party.purchasecount +
                               " times ...\n\n";
                }
            }
            else if (party.currentmap == 94 & NPCid == 5 & question.Equals("ages"))
            {
                var deaths = 0;
                for (int i = 0; i < 6; i++)
                {
                    deaths += players[i].facts_deaths;
                }

                if (deaths == 0)
                {
                    the_text = "\n\nApart from your ghostly stint, never has the clock been reset.\n\n";
                }
                else if (deaths == 1)
                {
                    the_text = "\n\nApart from your ghostly stint, only once has a clock been reset.\n\n";
                }
                else
                {
                    the_text = "\n\nApart from your ghostly stint, " + deaths + " times the clock has been reset.\n\n";
                }
            }
            else
            {
                the_text = theresponse.displaytext;
            }

            if (DM.GetComponent<SaveLoadScript>().shrink_dialogue_text)
            {
                NPCAnswerText.GetComponent<Text>().text = "\n\n" + the_text + "\n\n";
            }
            else
            {
                NPCAnswerText.GetComponent<Text>().text = the_text;
            }

            // A follow-on tag is kept only if it has a category at the same index; surplus tags
            // are dropped.
            for (int i = 0; i < theresponse.flowon_topic_tags.Count; i++)
            {
                if (i < theresponse.flowon_topic_category.Count)
                {
                    followontopics_displayed.Add(string.Empty + theresponse.flowon_topic_tags[i]);
                    followontopics_categories.Add(theresponse.flowon_topic_category[i]);
                }
            }

            // quest monitoring
            if (theNPC.quest_impacts_and_triggers.Count > 0)
            {
                // Each impact whose trigger equals the question is evaluated on its own.
                // Availability starts true, and any failing route, quest or item condition clears
                // it.
                for (int i = 0; i < theNPC.quest_impacts_and_triggers.Count; i++)
                {
                    NPCclass.quest_impact composite_quest =
                        theNPC.quest_impacts_and_triggers[i];
                    bool quest_is_available = true;
                    if (composite_quest.triggerquestion.Equals(question))
                    {
                        // route handling
                        if (composite_quest.needs_rdmfind_NOT_looted)
                        {
                            if (party.have_I_looted_a_rdmfind_here(composite_quest.rdmfind_map,
                                    composite_quest.rdmfind_x, composite_quest.rdmfind_y))
                            {
                                quest_is_available = false;
                            }
                        }

                        if (composite_quest.needs_rdmfind_looted)
                        {
                            if (!party.have_I_looted_a_rdmfind_here(composite_quest.rdmfind_map,
                                    composite_quest.rdmfind_x, composite_quest.rdmfind_y))
                            {
                                quest_is_available = false;
                            }
                        }

                        // quest conditions
                        var reqquests = composite_quest.quests_that_are_requirements_to_be_ungiven;

                        // Quest condition mapping. Ungiven means "unknown"; open means "open";
                        // completed_but_unrewarded means "fulfilled"; rewarded means "rewarded";
                        // UNrewarded means "open" or "fulfilled"; completed_or_rewarded means
                        // "fulfilled" or "rewarded"; NOT_completed_or_rewarded means "open" or
                        // "unknown".
                        for (int q = 0; q < reqquests.Count; q++)
                        {
                            if (!party.what_is_queststatus(
                                    reqquests[q])
                                .Equals("unknown"))
                            {
                                quest_is_available = false;
                            }
                        }

                        reqquests = composite_quest.quests_that_are_requirements_to_be_open;

                        for (int q = 0; q < reqquests.Count; q++)
                        {
                            if (!party.what_is_queststatus(
                                    reqquests[q])
                                .Equals("open"))
                            {
                                quest_is_available = false;
                            }
                        }

                        reqquests = composite_quest.quests_that_are_requirements_to_be_completed_but_unrewarded;
                        for (int q = 0; q < reqquests.Count; q++)
                        {
                            if (!party.what_is_queststatus(
                                    reqquests[q])
                                .Equals("fulfilled"))
                            {
                                quest_is_available = false;
                            }
                        }

                        reqquests = composite_quest.quests_that_are_requirements_to_be_rewarded;

                        for (int q = 0; q < reqquests.Count; q++)
                        {
                            if (!party.what_is_queststatus(
                                    reqquests[q])
                                .Equals("rewarded"))
                            {
                                quest_is_available = false;
                            }
                        }

                        reqquests = composite_quest.quests_that_are_requirements_to_be_UNrewarded;

                        for (int q = 0; q < reqquests.Count; q++)
                        {
                            if (!party.what_is_queststatus(
                                        reqquests[q])
                                    .Equals("open") &
                                !party.what_is_queststatus(
                                        reqquests[q])
                                    .Equals("fulfilled"))
                            {
                                quest_is_available = false;
                            }
                        }

                        reqquests = composite_quest.quests_that_are_requirements_to_be_completed_or_rewarded;
                        for (int q = 0; q < reqquests.Count; q++)
                        {
                            if (!party.what_is_queststatus(
                                        reqquests[q])
                                    .Equals("rewarded") &
                                !party.what_is_queststatus(
                                        reqquests[q])
                                    .Equals("fulfilled"))
                            {
                                quest_is_available = false;
                            }
                        }

                        reqquests = composite_quest.quests_that_are_requirements_to_be_NOT_completed_or_rewarded;
                        for (int q = 0; q < reqquests.Count; q++)
                        {
                            if (!(party.what_is_queststatus(reqquests[q])
                                      .Equals("open") |
                                  party.what_is_queststatus(reqquests[q])
                                      .Equals("unknown")))
                            {
                                quest_is_available = false;
                            }
                        }

                        // item requirements
                        if (quest_is_available)
                        {
                            // Items are checked only after every other condition passed. count
                            // holds the matches in the inventory, and invpos holds the index of
                            // the last match.
                            if (composite_quest.item_required)
                            {
                                int count = 0;
                                var found_loc = "inv";
                                var invpos = -1;
                                var stashpos = -1;

                                var thecount = party.partyinvitems.Count;
                                for (int q = 0; q < thecount; q++)
                                {
                                    if (party.partyinvitems[q].item_ID == composite_quest.item_ID)
                                    {
                                        count++;
                                        invpos = q;
                                    }
                                }

                                // For this item the search falls back to the stash and then to the
                                // equipped slots of all six players. A found item is removed from
                                // wherever it was found when item_to_be_removed is set.
                                if (composite_quest.item_ID == 100) // artifact monkey
                                {
                                    if (count == 0)
                                    {
                                        thecount = party.partystashitems.Count;
                                        for (int q = 0; q < thecount; q++)
                                        {
                                            if (party.partystashitems[q].item_ID ==
                                                composite_quest.item_ID)
                                            {
                                                count++;
                                                invpos = q;
                                                found_loc = "stash";
                                            }
                                        }

                                        if (count == 0)
                                        {
                                            for (int q = 0; q < 6; q++)
                                            {
                                                for (int s = 0; s < 12; s++)
                                                {
                                                    if (players[q].playerequipmenttracker[s].Equals("filled") &&
                                                        players[q].playerequipment[s].item_ID ==
                                                        composite_quest.item_ID)
                                                    {
                                                        count++;
                                                        invpos = s;
                                                        stashpos = q;
                                                        found_loc = "equipment";
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (count == 0)
                                    {
                                        quest_is_available = false;
                                    }
                                    else if (composite_quest.item_to_be_removed)
                                    {
                                        if (found_loc.Equals("inv"))
                                        {
                                            party.partyinvitems.RemoveAt(invpos);
                                        }
                                        else if (found_loc.Equals("stash"))
                                        {
                                            party.partystashitems.RemoveAt(invpos);
                                        }

                                        if (found_loc.Equals("equipment"))
                                        {
                                            SceneMgr.GetComponent<InventoryScreenHandler>()
                                                .execute_equipped_item_destruction_from_external(stashpos, invpos,
                                                    true);
                                        }
                                    }
                                }
                                else if (composite_quest.item_ID == 376) // square crystals
                                {
                                    // Needs exactly one such item in the inventory and quest 54
                                    // fulfilled or rewarded. Then the item is removed and the
                                    // impact proceeds. Every case writes its own answer text, and
                                    // zero items also offers a category 3 follow-on topic.
                                    if (count == 0)
                                    {
                                        the_text =
                                            "\nYou don't have any geomancer crystals in your inventory, so I assume the deal is still off.\n\n";
                                        followontopics_displayed.Add("Daklos");
                                        followontopics_categories.Add(3);
                                        quest_is_available = false;
                                    }
                                    else if (count > 1)
                                    {
                                        the_text =
                                            "You have several geomancer crystals in your inventory, so put some in your stash and leave only the one in inventory that you want to give to me.";
                                        quest_is_available = false;
                                    }
                                    else if (party.what_is_queststatus(54).Equals("fulfilled") |
                                             party.what_is_queststatus(54).Equals("rewarded"))
                                    {
                                        the_text =
                                            "Well, well. You really mean business, do you.So be it.  Thanks for the crystal.  Daklos is free to go, how about you break the news to him, if he won't have run already.";
                                        party.partyinvitems.RemoveAt(invpos);
                                        quest_is_available = true;
                                    }
                                    else
                                    {
                                        the_text =
                                            "You have geomancer crystals in your inventory, however Daklos has not agreed to go peacefully. You need to work something out there, have a talk to him.";
                                        quest_is_available = false;
                                    }

                                    if (DM.GetComponent<SaveLoadScript>().shrink_dialogue_text)
                                    {
                                        NPCAnswerText.GetComponent<Text>().text = "\n\n" + the_text + "\n\n";
                                    }
                                    else
                                    {
                                        NPCAnswerText.GetComponent<Text>().text = the_text;
                                    }
                                }
                                else
                                {
                                    // Any other required item id only logs a warning, and
                                    // availability stays as it was.
                                    Debug.LogWarning("unknown item_requirement for dialogue: item " +
                                                     composite_quest.item_ID);
                                }
                            }
                        }

                        // now let's give out the rewards (or lift the restrictions)
                        if (quest_is_available)
                        {
                            // now special actions.
                            if (composite_quest.gives_a_key)
                            {
                                // Key data is two integers separated by 'x', map then key.
                                // Non-short-circuit & runs both parses, so both out values are
                                // assigned.
                                var keyvalspl = composite_quest.keydata.Split('x');

                                int keymap;
                                int keykey;
                                if (int.TryParse(keyvalspl[0], out keymap) &
                                    int.TryParse(keyvalspl[1], out keykey))
                                {
                                    party.record_a_key_being_given(keymap, keykey);
                                    Music_mgr.play_inv_sound_for_itemslot(11);
                                }
                                else
                                {
                                    Debug.LogError("un-parseable keydata in questimpact: " + composite_quest.keydata);
                                }
                            }

                            if (composite_quest.changes_door_locks_without_keys)
                            {
                                for (int q = 0; q < composite_quest.doorchanges.Count; q++)
                                {
                                    // Door entries have four '@'-separated parts: OPEN or CLOSE
                                    // (any case), then map, x and y.
                                    var doorvalspl = composite_quest.doorchanges[q].Split('@');

                                    int keymap;
                                    int keyx;
                                    int keyy;
                                    if (int.TryParse(doorvalspl[1], out keymap) &
                                        int.TryParse(doorvalspl[2], out keyx) &
                                        int.TryParse(doorvalspl[3], out keyy))
                                    {
                                        if (doorvalspl[0].ToUpper().Equals("OPEN"))
                                        {
                                            party.record_a_door_being_unlocked(keymap, keyx, keyy);
                                        }
                                        else if (doorvalspl[0].ToUpper().Equals("CLOSE"))
                                        {
                                            party.record_a_door_being_RE_locked(keymap, keyx, keyy);
                                        }
                                        else
                                        {
                                            Debug.LogError("un-clear intention for doorchange in questimpact: " +
                                                           composite_quest
                                                               .doorchanges[q]);
                                        }
                                    }
                                    else
                                    {
                                        Debug.LogError("un-parseable doorchange in questimpact: " +
                                                       composite_quest.doorchanges[q]);
                                    }
                                }
                            }

                            // spellbooks
                            if (composite_quest.gives_spellbooks)
                            {
                                foreach (var spellbook in composite_quest.spellbooks_to_give)
                                {
                                    // Spellbook entries are "spellxbook". Only books 0 to 8 are
                                    // accepted; others are logged.
                                    var spbookvalspl = spellbook.Split('x');

                                    int spel;
                                    int spbook;
                                    if (int.TryParse(spbookvalspl[0], out spel) &
                                        int.TryParse(spbookvalspl[1], out spbook))
                                    {
                                        if (spbook > -1 & spbook < 9)
                                        {
                                            party.record_new_spell_discovered(spel);
                                            party.record_new_spellbook(spel, spbook);
                                        }
                                        else
                                        {
                                            Debug.LogError("invalid spellbook gift: " + spellbook);
                                        }
                                    }
                                }
                            }

                            // quests
                            for (int q = 0; q < composite_quest.quests_this_resets_to_ungiven.Count; q++)
                            {
                                // Quest effects run in this order: reset to unknown, reward
                                // (paying gold and exp at the current difficulty), fulfil, then
                                // start with a tracker refresh.
                                party.reset_quest_status_to_unknown(composite_quest.quests_this_resets_to_ungiven[q]);
                            }

                            for (int q = 0; q < composite_quest.quests_this_rewards.Count; q++)
                            {
                                var gold_exp_reward =
                                    quest_ref.what_is_gold_and_exp_gain_from_quest_reward(
                                        composite_quest
                                            .quests_this_rewards[q]);
                                party.update_partyquest_as_rewarded(composite_quest.quests_this_rewards[q],
                                    gold_exp_reward[0],
                                    gold_exp_reward[1],
                                    DM.GetComponent<SaveLoadScript>().what_is_difficulty());
                            }

                            for (int q = 0; q < composite_quest.quests_this_completes.Count; q++)
                            {
                                party.update_quest_as_fulfilled(composite_quest.quests_this_completes[q], false);
                            }

                            for (int q = 0; q < composite_quest.quests_this_starts.Count; q++)
                            {
                                party.register_new_quest_and_timestamp(composite_quest.quests_this_starts[q]);
                                party.check_common_questtrackers(DM.GetComponent<SaveLoadScript>()
                                    .what_is_difficulty());
                            }

                            // spellleveling
                            if (composite_quest.grants_spelllevel)
                            {
                                foreach (var spell in composite_quest.spelllevel_granted)
                                {
                                    // Spell grants are "spellxlevels" and go to living players
                                    // only. The gain is capped: max(prof, min(prof + levels, cap))
                                    // - prof. So prof 5, +3, cap 6 gives 1, and prof 7 above cap 6
                                    // gives 0, never a negative value.
                                    var spellvalsplit = spell.Split('x');

                                    int spel;
                                    int spellev;
                                    if (int.TryParse(spellvalsplit[0], out spel) &
                                        int.TryParse(spellvalsplit[1], out spellev))
                                    {
                                        party.record_new_spell_discovered(spel);

                                        for (int q = 0; q < 6; q++)
                                        {
                                            if (players[q].plhp > 0)
                                            {
                                                var play_prof = players[q]
                                                    .what_is_spell_prof(spel, false);
                                                var max_prof =
                                                    spell_ref.spells_data[spel]
                                                        .maxlevel_by_playerclass[players[q].plclass];
                                                if (spell_ref.does_spellcap_get_raised_to_99(spel,
                                                    players[q].playerfeats,
                                                    DM.GetComponent<SaveLoadScript>()
                                                        .god_noskillspellcaps))
                                                {
                                                    max_prof = 99;
                                                }

                                                var experience_for_capping =
                                                    Mathf.Max(play_prof,
                                                        Mathf.Min(play_prof + spellev, max_prof)) -
                                                    play_prof;

                                                Debug.Log("raising spell tue to NPC, id: " + spel);
                                                players[q].raise_spelllevel_safely_by(spel,
                                                    experience_for_capping);
                                                party.check_all_quickactions__for_updates(q);
                                            }
                                        }
                                    }
                                }
                            }

                            if (composite_quest.grants_skilllevel)
                            {
                                foreach (var skill in composite_quest.skilllevel_granted)
                                {
                                    // Skill grants use the same capping as spells, and a cap
                                    // lowered to 0 by feats leaves the gain at 0.
                                    var skillvalsplit = skill.Split('x');

                                    int skil;
                                    int skillev;
                                    if (int.TryParse(skillvalsplit[0], out skil) &
                                        int.TryParse(skillvalsplit[1], out skillev))
                                    {
                                        party.record_new_skill_discovered(skil);

                                        for (int q = 0; q < 6; q++)
                                        {
                                            if (players[q].plhp > 0)
                                            {
                                                var play_prof = players[q]
                                                    .what_is_skill_prof(skil, false);
                                                var max_prof =
                                                    skill_ref.skills_data[skil]
                                                        .maxlevel_by_playerclass[players[q].plclass];
                                                if (skill_ref.does_skillcap_get_raised_to_99(skil,
                                                    players[q].playerfeats,
                                                    DM.GetComponent<SaveLoadScript>()
                                                        .god_noskillspellcaps))
                                                {
                                                    max_prof = 99;
                                                }

                                                if (skill_ref.does_skillcap_get_lowered_to_zero(skil,
                                                    players[q].playerfeats))
                                                {
                                                    max_prof = 0;
                                                }

                                                var skill_gain_for_capping =
                                                    Mathf.Max(play_prof,
                                                        Mathf.Min(play_prof + skillev, max_prof)) -
                                                    play_prof;

                                                players[q].raise_skilllevel_by(skil, skill_gain_for_capping);
                                                party.check_all_quickactions__for_updates(q);
                                            }
                                        }
                                    }
                                }
                            }

                            if (composite_quest.learns_existence_of_skills)
                            {
                                foreach (var skillid in composite_quest.learns_existence_of_skills_ids)
                                {
                                    party.record_new_skill_discovered(skillid);
                                }
                            }

                            if (composite_quest.trainskills_unlocked)
                            {
                                for (int q = 0; q < composite_quest.trainskills_to_unlock.Count; q++)
                                {
                                    // Training unlocks are three integers separated by 'x' and are
                                    // passed unchanged to record_a_training_being_unlocked.
                                    var trunlockvalspl = composite_quest.trainskills_to_unlock[q].Split('x');

                                    int trun;
                                    int trlev;
                                    int trmax;
                                    if (int.TryParse(trunlockvalspl[0], out trun) &
                                        int.TryParse(trunlockvalspl[1], out trlev) &
                                        int.TryParse(trunlockvalspl[2], out trmax))
                                    {
                                        party.record_a_training_being_unlocked(trun, trlev, trmax);
                                    }
                                    else
                                    {
                                        Debug.LogError("un-parseable trainunlockdata in questimpact: " +
                                                       composite_quest.trainskills_to_unlock[q]);
                                    }
                                }
                            }

                            if (composite_quest.forget_NPCknown)
                            {
                                for (int q = 0; q < composite_quest.NPCs_to_forget.Count; q++)
                                {
                                    // Each entry is two integers separated by 'x' and is passed to
                                    // forget_NPC; unparseable entries are logged.
                                    var forgetvalspl = composite_quest.NPCs_to_forget[q].Split('x');

                                    int thatID;
                                    int thatNPC;
                                    if (int.TryParse(forgetvalspl[0], out thatID) &
                                        int.TryParse(forgetvalspl[1], out thatNPC))
                                    {
                                        party.forget_NPC(thatID, thatNPC);
                                    }
                                    else
                                    {
                                        Debug.LogError("un-parseable NPC to forget: " +
                                                       composite_quest.NPCs_to_forget[q]);
                                    }
                                }
                            }

                            if (composite_quest.resurrects_dead)
                            {
                                for (int q = 0; q < 6; q++)
                                {
                                    // Revives players with hp below 1, limited to slot 0 when the
                                    // single-player god option is on. Hp becomes a quarter of max
                                    // (41 gives 10), and sp becomes max divided by an integer from
                                    // 8 to 19, since Random.Range excludes the upper bound. The
                                    // optional penalty removes that percent of the exp needed for
                                    // the next level.
                                    if (players[q].plhp < 1 & (!party.god_singleplayerrun | q == 0))
                                    {
                                        players[q].plhp = players[q].plhpmax / 4;
                                        players[q].plsp = players[q].plspmax / UnityEngine.Random.Range(8, 20);
                                        if (composite_quest.resurrect_penalty_xp_perc > 0)
                                        {
                                            var losex = players[q]
                                                            .what_exp_needed_for_next_level(0,
                                                                DM.GetComponent<SaveLoadScript>()
                                                                    .what_is_difficulty()) *
                                                        composite_quest.resurrect_penalty_xp_perc / 100;
                                            players[q].lose_exp(losex);
                                        }
                                    }
                                }
                            }

                            if (composite_quest.heals_hp)
                            {
                                for (int q = 0; q < 6; q++)
                                {
                                    // Heals living players to full, with the same single-player
                                    // restriction as the revival.
                                    if (players[q].plhp > 0 & (!party.god_singleplayerrun | q == 0))
                                    {
                                        players[q].plhp = players[q].plhpmax;
                                    }
                                }
                            }

                            if (composite_quest.resurrects_dead == true |
                                composite_quest.heals_hp == true)
                            {
                                Music_mgr.play_fight_sound("blessing");
                            }

                            if (composite_quest.drawn_map_given)
                            {
                                party.give_drawn_map(composite_quest.drawn_map_id_given);
                            }

                            if (composite_quest.item_rewarded)
                            {
                                var newitem = SceneMgr.GetComponent<InventoryScreenHandler>()
                                    .item_creator.give_item(composite_quest.item_reward_specs, 1, 0);
                                newitem.identified = "YES";
                                party.partyinvitems.Add(newitem);
                            }

                            if (composite_quest.special_impact.Count > 0)
                            {
                                for (int q = 0; q < composite_quest.special_impact.Count; q++)
                                {
                                    // Special impacts. "light" casts the map light spell with 8
                                    // and refreshes its icons. VASTNESS, LAIR and DEPTH charge
                                    // 5000, 8000 or 15000 gold; too little gold only gets a
                                    // refusal text. Once paid, quests 56-58 are reopened, one of
                                    // them is marked fulfilled, and one map's knowledge is
                                    // cleared.
                                    var something = composite_quest.special_impact[q] + string.Empty;
                                    the_text = string.Empty;

                                    if (something.Equals("light"))
                                    {
                                        WorldViewMgr.GetComponent<WorldInput>().w_functions.execute_mapspell_light(8);
                                        WorldViewMgr.GetComponent<WorldInput>().reset_mapspell_pics();
                                        Music_mgr.play_fight_sound("blessing");
                                    }
                                    else if (something.Equals("VASTNESS"))
                                    {
                                        if (party.partygold < 5000)
                                        {
                                            the_text =
                                                "\nI need to cover my expenses and risk here. Come back when you have the 5000 gold.\n\n";
                                        }
                                        else
                                        {
                                            party.partygold = party.partygold - 5000;
                                            Music_mgr.play_gold_sound();
                                            the_text =
                                                "Good choice.  I will leave the respective gates open to lead you to a nice vast tunnel system I found.  Please note I can always find you new ones of the same type later, for a new fee of course. Entrance is next to Hybwar as you would expect.";
                                            party.reset_quest_status_to_open(56);
                                            party.reset_quest_status_to_open(57);
                                            party.reset_quest_status_to_open(58);
                                            party.update_quest_as_fulfilled(56,
                                                true); // prevents arena issue
                                            party.clear_any_map_knowledge_or_traces(33,
                                                true); // closed door system info lost ...
                                        }

                                        if (DM.GetComponent<SaveLoadScript>().shrink_dialogue_text)
                                        {
                                            NPCAnswerText.GetComponent<Text>().text = "\n\n" + the_text + "\n\n";
                                        }
                                        else
                                        {
                                            NPCAnswerText.GetComponent<Text>().text = the_text;
                                        }
                                    }
                                    else if (something.Equals("LAIR"))
                                    {
                                        if (party.partygold < 8000)
                                        {
                                            the_text =
                                                "\nI need to cover my expenses and risk here. Come back when you have the 8000 gold.\n\n";
                                        }
                                        else
                                        {
                                            party.partygold = party.partygold - 8000;
                                            Music_mgr.play_gold_sound();
                                            the_text =
                                                "Good choice.  I will leave the respective gates open to lead you to a nice vast tunnel system I found.  Please note I can always find you new ones of the same type later, for a new fee of course. Entrance is next to Hybwar as you would expect.";
                                            party.reset_quest_status_to_open(56);
                                            party.reset_quest_status_to_open(57);
                                            party.reset_quest_status_to_open(58);
                                            party.update_quest_as_fulfilled(57,
                                                true); // prevents arena issue
                                            party.clear_any_map_knowledge_or_traces(34,
                                                true); // closed door system info lost ...
                                        }

                                        if (DM.GetComponent<SaveLoadScript>().shrink_dialogue_text)
                                        {
                                            NPCAnswerText.GetComponent<Text>().text = "\n\n" + the_text + "\n\n";
                                        }
                                        else
                                        {
                                            NPCAnswerText.GetComponent<Text>().text = the_text;
                                        }
                                    }
                                    else if (something.Equals("DEPTH"))
                                    {
                                        if (party.partygold < 15000)
                                        {
                                            the_text =
                                                "\nI need to cover my expenses and risk here. Come back when you have the 15000 gold.\n\n";
                                        }
                                        else
                                        {
                                            party.partygold = party.partygold - 15000;
                                            Music_mgr.play_gold_sound();
                                            the_text =
                                                "Good choice.  I will leave the respective gates open to lead you to a nice vast tunnel system I found.  Please note I can always find you new ones of the same type later, for a new fee of course. Entrance is next to Hybwar as you would expect.";
                                            party.reset_quest_status_to_open(56);
                                            party.reset_quest_status_to_open(57);
                                            party.reset_quest_status_to_open(58);
                                            party.update_quest_as_fulfilled(58,
                                                true); // prevents arena issue
                                            party.clear_any_map_knowledge_or_traces(37,
                                                true); // closed door system info lost ...
                                        }

                                        if (DM.GetComponent<SaveLoadScript>().shrink_dialogue_text)
                                        {
                                            NPCAnswerText.GetComponent<Text>().text = "\n\n" + the_text + "\n\n";
                                        }
                                        else
                                        {
                                            NPCAnswerText.GetComponent<Text>().text = the_text;
                                        }
                                    }
                                    else
                                    {
                                        Debug.LogWarning("unsupported dialogue SPECIAL: " + something);
                                    }
                                }
                            }

                            // Asks the world view to reapply map changes that depend on quests,
                            // after the quest updates above.
                            if (composite_quest.must_retrigger_mapentry_tilechanges)
                            {
                                WorldViewMgr.GetComponent<WorldInput>().execute_questtriggered_mapchanges();
                            }

                            // The override text replaces whatever answer was written before,
                            // including item and special-impact texts.
                            if (!composite_quest.overriding_text_to_show.Equals(string.Empty))
                            {
                                if (DM.GetComponent<SaveLoadScript>().shrink_dialogue_text)
                                {
                                    the_text = "\n\n" + composite_quest.overriding_text_to_show + "\n\n";
                                }
                                else
                                {
                                    the_text = composite_quest.overriding_text_to_show + string.Empty;
                                }

                                if (DM.GetComponent<SaveLoadScript>().shrink_dialogue_text)
                                {
                                    NPCAnswerText.GetComponent<Text>().text = "\n\n" + the_text + "\n\n";
                                }
                                else
                                {
                                    NPCAnswerText.GetComponent<Text>().text = the_text;
                                }
                            }

                            // Extra topics are appended to the follow-ons. One without a matching
                            // category is logged and left out.
                            if (composite_quest.extra_topics_proposed.Count > 0)
                            {
                                for (int q = 0; q < composite_quest.extra_topics_proposed.Count; q++)
                                {
                                    if (q < composite_quest.extra_topics_categories.Count)
                                    {
                                        followontopics_displayed.Add(string.Empty +
                                                                     composite_quest.extra_topics_proposed[q]);
                                        followontopics_categories.Add(composite_quest.extra_topics_categories[q]);
                                    }
                                    else
                                    {
                                        Debug.LogError("quest triggered EXTRA topic " +
                                                       composite_quest.extra_topics_proposed[q] +
                                                       " has no category");
                                    }
                                }
                            }

                            // Cinematic ids are matched as exact strings. Several set the party
                            // map and position before the scene change. All recognised ids set
                            // executepopup_shown so the dialogue is not redrawn.
                            if (composite_quest.triggers_cinematics)
                            {
                                if (composite_quest.cinematic_type.Equals("troll revival JUST END DIALOGUE"))
                                {
                                    party.posx = 189;
                                    party.posy = 135;
                                    Music_mgr.play_fight_sound("blessing");
                                    Music_mgr.play_fight_sound("explode");
                                    executepopup_shown = true;
                                    SceneMgr.GetComponent<SceneManagement>().start_worldscene(true, false);
                                }
                                else if (composite_quest.cinematic_type.Equals("prison breach"))
                                {
                                    party.posx = 104;
                                    party.posy = 96;

                                    SceneMgr.GetComponent<SceneManagement>().go_to_prisonbreak();
                                    executepopup_shown = true;
                                }
                                else if (composite_quest.cinematic_type.Equals("fleeing chaos"))
                                {
                                    party.currentmap = 71;
                                    party.posx = 184;
                                    party.posy = 129;

                                    SceneMgr.GetComponent<SceneManagement>().go_to_fleeingchaos();
                                    executepopup_shown = true;
                                }
                                else if (composite_quest.cinematic_type.Equals("escort to castle"))
                                {
                                    party.currentmap = 76;
                                    party.posx = 123;
                                    party.posy = 106;

                                    SceneMgr.GetComponent<SceneManagement>().go_to_castleescort();
                                    executepopup_shown = true;
                                }
                                else if (composite_quest.cinematic_type.Equals("escort to horse island"))
                                {
                                    party.currentmap = 100;
                                    party.posx = 42;
                                    party.posy = 29;

                                    SceneMgr.GetComponent<SceneManagement>().go_to_horseisland();
                                    executepopup_shown = true;
                                }
                                else if (composite_quest.cinematic_type.Equals("escort back from horse island"))
                                {
                                    party.currentmap = 69;
                                    party.posx = 48;
                                    party.posy = 142;

                                    SceneMgr.GetComponent<SceneManagement>().go_back_from_horseisland();
                                    executepopup_shown = true;
                                }
                                else if (composite_quest.cinematic_type.Equals("druid meets archmage"))
                                {
                                    SceneMgr.GetComponent<SceneManagement>().go_to_druid_meets_archmage();
                                    executepopup_shown = true;
                                }
                                else if (composite_quest.cinematic_type.Equals("end fight"))
                                {
                                    SceneMgr.GetComponent<SceneManagement>().go_to_end_fight();
                                    executepopup_shown = true;
                                }
                                else if (composite_quest.cinematic_type.Equals("arrival at first node"))
                                {
                                    SceneMgr.GetComponent<SceneManagement>().go_to_first_node();
                                    executepopup_shown = true;
                                }
                                else if (composite_quest.cinematic_type.Equals("arrival at second node"))
                                {
                                    SceneMgr.GetComponent<SceneManagement>().go_to_second_node();
                                    executepopup_shown = true;
                                }
                                else if (composite_quest.cinematic_type.Equals("castle to Tartessos"))
                                {
                                    SceneMgr.GetComponent<SceneManagement>().go_to_travel_castle_to_Tartessos();
                                    executepopup_shown = true;
                                }
                                else if (composite_quest.cinematic_type.Equals("Tartessos to Bracya"))
                                {
                                    SceneMgr.GetComponent<SceneManagement>().go_to_travel_Tartessos_to_Bracya();
                                    executepopup_shown = true;
                                }
                                else if (composite_quest.cinematic_type.Equals("Tartessos to castle"))
                                {
                                    SceneMgr.GetComponent<SceneManagement>().go_to_travel_Tartessos_to_castle();
                                    executepopup_shown = true;
                                }
                                else if (composite_quest.cinematic_type.Equals("Tartessos to sandy isles"))
                                {
                                    SceneMgr.GetComponent<SceneManagement>().go_to_travel_Tartessos_to_sandy_isles();
                                    executepopup_shown = true;
                                }
                                else if (composite_quest.cinematic_type.Equals("Sandy isles to Tartessos"))
                                {
                                    SceneMgr.GetComponent<SceneManagement>().go_to_travel_Sandy_isles_to_Tartessos();
                                    executepopup_shown = true;
                                }
                                else if (composite_quest.cinematic_type.Equals("Bracya to Tartessos"))
                                {
                                    SceneMgr.GetComponent<SceneManagement>().go_to_travel_Bracya_to_Tartessos();
                                    executepopup_shown = true;
                                }
                                else if (composite_quest.cinematic_type.Equals("Zalaan monologue"))
                                {
                                    SceneMgr.GetComponent<SceneManagement>().go_to_Zalaan_monologue();
                                    executepopup_shown = true;
                                }
                                else
                                {
                                    Debug.LogError("dialogue jump to cinematics requested, but unknown target: " +
                                                   composite_quest.cinematic_type);
                                }
                            }

                            // A fight needs a monster group name; an empty name is only logged.
                            if (composite_quest.triggers_fight)
                            {
                                if (composite_quest.monstergroup.Equals(string.Empty))
                                {
                                    Debug.LogError("dialogue jump to fight requested, but unknown monstergroup: '" +
                                                   composite_quest.cinematic_type +
                                                   "'");
                                }
                                else
                                {
                                    SceneMgr.GetComponent<SceneManagement>()
                                        .go_to_NPCfight_from_dialogue(composite_quest.monstergroup);
                                    executepopup_shown = true;
                                }
                            }
                        }
                    }
                }
            }

            // register_new_topics reports whether anything new was added. The list is rebuilt only
            // then, and only if the screen was not left.
            var topic_display_update_needed =
                party.register_new_topics(followontopics_displayed, followontopics_categories, party.currentmap,
                    NPCid);

            if (!executepopup_shown)
            {
                if (topic_display_update_needed)
                {
                    update_topicsdisplay();
                }

                display_followon_buttons();
            }
        }
    }

    /// <summary>
    /// Rebuilds topics_displayable for the current category, newest first, and returns to page one.
    /// Categories above 0 show every stored topic. Category 0 starts with "hello" and shows only
    /// entries containing this NPC's tag, with the tag cut off. For map 30 and NPC 5 the tag is
    /// "1030_5_", so "1030_5_ages" shows as "ages".
    /// </summary>
    private void update_topicsdisplay()
    {
        topics_displayable = new List<string>();

        if (topic_sorting.Equals("last used"))
        {
            // this has been deactivated (never used) - saveloadscript would have to be rewritten from scratch to
            // to accept changes / additions to the party.conversationtopics[category lists]
            // so it's been refused
        }
        else
        {
            //category = 0 is always that magical thing "hello" which is neither a topic or impacts a person
            if (topic_category_displayed == 0)
            {
                topics_displayable.Add("hello");
            }

            var localcount = party.conversationtopics[topic_category_displayed].Count;

            for (int i = localcount - 1; i > -1; i--)
            {
                bool topic_displayable = false;
                if (topic_category_displayed > 0)
                {
                    topic_displayable = true;
                }
                else
                {
                    var tamingtag = string.Empty + (1000 + party.currentmap) + "_" + NPCid + "_";
                    if (party.conversationtopics[topic_category_displayed][i].Contains(tamingtag))
                    {
                        var themessage = string.Empty + party.conversationtopics[topic_category_displayed][i];
                        // The cut assumes the tag sits at the start of the stored string, since it
                        // removes exactly the tag's length from the front.
                        var tamedmessage = themessage.Substring(tamingtag.Length,
                            themessage.Length - tamingtag.Length);
                        topics_displayable.Add(tamedmessage);
                    }
                }

                if (topic_displayable)
                {
                    topics_displayable.Add(string.Empty + party.conversationtopics[topic_category_displayed][i]);
                }
            }
        }

        first_topic_shown = 0;
        display_cat_topics();
    }

    /// <summary>
    /// A known NPC answers "hello" and an unknown one "hellonew". The last-talked time is updated
    /// after the answer.
    /// </summary>
    private void show_applicable_hello()
    {
        if (party.is_NPC_known(party.currentmap, NPCid))
        {
            show_npc_response("hello", 0);
        }
        else
        {
            show_npc_response("hellonew", 0);
        }

        party.update_npc_time_last_talked_to(party.currentmap, NPCid,
            DM.GetComponent<SaveLoadScript>()
                .what_is_difficulty());
    }

    /// <summary>
    /// Entry order: load the NPC, show the dialogue panels, fill the header and buttons, select
    /// category 0 sorted "when heard", then greet. The greeting runs last so it draws on a complete
    /// screen.
    /// </summary>
    public void initiate_dialoguescreen_and_show_welcome(int theNPCid)
    {
        NPC_display = "dialogue";

        NPCid = theNPCid;
        theNPC = NPC_ref.give_NPC(party.currentmap, NPCid);

        show_dialoguescreen();
        set_NPCpics_name_and_buttons();
        topic_category_displayed = 0;
        update_category_buttons();
        topic_sorting = "when heard";
        update_topicsdisplay();

        show_applicable_hello();
    }

    /// <summary>
    /// Highlights the selected category in cyan and the other three in white.
    /// </summary>
    private void update_category_buttons()
    {
        for (int i = 0; i < 4; i++)
        {
            if (i == topic_category_displayed)
            {
                CategoryBtns[i].GetComponent<Image>().color = Color.cyan;
            }
            else
            {
                CategoryBtns[i].GetComponent<Image>().color = Color.white;
            }
        }
    }

    /// <summary>
    /// Leaves the NPC screen only while the dialogue view is active.
    /// </summary>
    public void backBtn_clicked()
    {
        if (NPC_display.Equals("dialogue"))
        {
            exit_NPCscreen_altogether();
        }
    }

    private void exit_NPCscreen_altogether()
    {
        SceneMgr.GetComponent<SceneManagement>().return_from_NPCdialogue();
    }

    /// <summary>
    /// Shows the two dialogue panels and hides the training, guild and arena panels.
    /// </summary>
    private void show_dialoguescreen()
    {
        DialogueLeftPanel.SetActive(true);
        DialogueRightPanel.SetActive(true);

        TrainLeftPanel.SetActive(false);
        TrainRightPanel.SetActive(false);
        GuildLeftPanel.SetActive(false);
        GuildRightPanel.SetActive(false);
        ArenaPanel.SetActive(false);
    }

    /// <summary>
    /// Shows the two training panels and hides the dialogue, guild and arena panels.
    /// </summary>
    private void show_trainingscreen()
    {
        DialogueLeftPanel.SetActive(false);
        DialogueRightPanel.SetActive(false);

        TrainLeftPanel.SetActive(true);
        TrainRightPanel.SetActive(true);
        GuildLeftPanel.SetActive(false);
        GuildRightPanel.SetActive(false);
        ArenaPanel.SetActive(false);
    }

    /// <summary>
    /// Applies the referencer's button sprites to the three configured lists.
    /// </summary>
    private void choose_button_sizes()
    {
        for (int i = 0; i < to_be_sized_medium_buttons.Count; i++)
        {
            to_be_sized_medium_buttons[i].GetComponent<Image>().sprite = pic_ref.sized_medium_button();
        }

        for (int i = 0; i < to_be_sized_big_buttons.Count; i++)
        {
            to_be_sized_big_buttons[i].GetComponent<Image>().sprite = pic_ref.sized_big_button(false);
        }

        for (int i = 0; i < to_be_sized_big_buttons_LARGE.Count; i++)
        {
            to_be_sized_big_buttons_LARGE[i].GetComponent<Image>().sprite = pic_ref.sized_big_button(true);
        }
    }

    /// <summary>
    /// Must run before any other method, because it fetches every referencer, the party, the
    /// players and the music manager. It then toggles all panels on and off, leaving them inactive,
    /// and sets button sprites.
    /// </summary>
    public void initiate_my_stuff()
    {
        pic_ref = DM.GetComponent<ImageReferencer>();
        name_ref = DM.GetComponent<NameReferencer>();
        NPC_ref = DM.GetComponent<NPCReferencer>();
        skill_ref = DM.GetComponent<SkillReferencer>();
        spell_ref = DM.GetComponent<SpellReferencer>();
        quest_ref = DM.GetComponent<QuestReferencer>();
        party = DM.GetComponent<Gamedata>().party_data;
        players = DM.GetComponent<Gamedata>().player_data;
        Music_mgr = SceneMgr.GetComponent<MusicMgr>();
        waction_ref = DM.GetComponent<WeaponactionsReferencer>();

        flip_all_setactives(true);
        flip_all_setactives(false);
        choose_button_sizes();
    }

    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
