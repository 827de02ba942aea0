// === PopupManager.cs ===

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each popup runs its own small state machine. waiting_on_timer says whether Update polls it,
/// waiting_timertrigger is the Time.time after which the next step runs, and waiting_for_what is
/// "move_in", "move_out" or "stop". Panels advance independently, so several can be on screen at
/// once.
/// </summary>
public class PopupManager : ManagersThatResizeStuff 
{
	
	//#### POPUP PANEL REFS
	public GameObject QuestReceivedPanel; // THIS QUEST HAS BEEN RECEIVED...
	public GameObject QuestReceived_Nametext; // ...[QUEST NAME TEXT]
	private float y_visible_QuestReceivedPanel;
	private float y_current_QuestReceivedPanel;
	public bool waiting_on_timer_QReceived; // used just by coroutine as yet, to track existing waiters
	public float waiting_timertrigger_QReceived; // used just by coroutine as yet
	public string waiting_for_what_QReceived; // used just by coroutine as yet
	private Color myColor;
	
	public GameObject DailyResetPanel; // QUEST LOG ... RESET FOR TODAY
	public GameObject DailyResetText;
	private float y_visible_DailyResetPanel;
	private float y_current_DailyResetPanel;
	public bool waiting_on_timer_DailyReset; // used just by coroutine as yet, to track existing waiters
	public float waiting_timertrigger_DailyReset; // used just by coroutine as yet
	public string waiting_for_what_DailyReset; // used just by coroutine as yet
	
	public GameObject QuestCompletedPanel; // QUEST [QUEST NAME] HAS BEEN COMPLETED
	public GameObject QuestCompleted_Nametext;
	private float y_visible_QuestCompletedPanel;
	private float y_current_QuestCompletedPanel;
	public bool waiting_on_timer_QCompleted; // used just by coroutine as yet, to track existing waiters
	public float waiting_timertrigger_QCompleted; // used just by coroutine as yet
	public string waiting_for_what_QCompleted; // used just by coroutine as yet
	
	public GameObject QuestRewardPanel; // FOR COMPLETING QUEST...
	public GameObject QuestReward_Nametext; // ...[QUEST NAME TEXT]
	public GameObject QuestReward_Bountytext;
	private float y_visible_QuestRewardPanel;
	private float y_current_QuestRewardPanel;
	public bool waiting_on_timer_QReward; // used just by coroutine as yet, to track existing waiters
	public float waiting_timertrigger_QReward; // used just by coroutine as yet
	public string waiting_for_what_QReward; // used just by coroutine as yet
	
	public GameObject PlayerStatsRecapPanel; // <candidate>'s STATS (BEFORE FEAT IMPACT)
	public GameObject CandidateNameTextField;
	public GameObject CandidateHPText;
	public GameObject CandidateSPText;
	public GameObject CandidateSTRText;
	public GameObject CandidateDEXText;
	public GameObject CandidateEVADESPEEDText;
	public GameObject CandidateARMORText;
	public GameObject CandidateFeatHeaderText;
	public GameObject CandidateFeatDetailText;
	private float y_visible_StatsPanel;
	private float y_current_StatsPanel;
	public bool waiting_on_timer_Stats; // used just by coroutine as yet, to track existing waiters
	public float waiting_timertrigger_Stats; // used just by coroutine as yet
	public string waiting_for_what_Stats; // used just by coroutine as yet
	
	public GameObject MapMoodPanel; // this is the map flavour text which appears
	public GameObject MapMoodTextField;  // at bottom of screen upon every entering new map
	private float y_visible_MapMoodPanel; // i.e. that which displays the map's walk messages
	private float y_current_MapMoodPanel;
	public bool waiting_on_timer_MapMood; // used just by coroutine as yet, to track existing waiters
	public float waiting_timertrigger_MapMood; // used just by coroutine as yet
	public string waiting_for_what_MapMood; // used just by coroutine as yet
	
	/// <summary>
	/// Set by request_mapmood_hide and cleared at each slide-in. While it is set, the slide-out
	/// step is three times larger.
	/// </summary>
	private bool MapMoodHideRequested;
	
	public GameObject ClassAllowedPanel; // this is to display what classes can use a particular item
	public GameObject ClassAllowedYesText;
	public GameObject ClassAllowedNoText;
	public GameObject ClassAllowedItemnameText;
	private float x_visible_ClassAllowedPanel;
	private float x_current_ClassAllowedPanel;
	public bool waiting_on_timer_ClassAllowed; // used just by coroutine as yet, to track existing waiters
	public float waiting_timertrigger_ClassAllowed; // used just by coroutine as yet
	public string waiting_for_what_ClassAllowed; // used just by coroutine as yet

	public GameObject KeyBindingsDisplayPanel; // this is to display all key controls available
	public GameObject KeyFunctionsText;
	public GameObject KeysText;
	private float x_visible_KeyBindingsDisplayPanel;
	private float x_current_KeyBindingsDisplayPanel;
	public bool waiting_on_timer_KeyBindings; // used just by coroutine as yet, to track existing waiters
	public float waiting_timertrigger_KeyBindings; // used just by coroutine as yet
	public string waiting_for_what_KeyBindings; // used just by coroutine as yet

	private bool panels_sized; // to avoid resizing a resized panel

	public GameObject DM;
	
	[HideInInspector] private MapData map_ref;
	
	// ########## HELPERS ##########
	
	public PopupManager()
	{
	}
	
	/// <summary>
	/// True from popup_KeyBindings through the slide-in, the 6 s hold and the slide-out, until the
	/// panel is back at 1.1 or hidden.
	/// </summary>
	public bool are_keybindings_showing()
	{
		return waiting_on_timer_KeyBindings;
	}
	
	//#### KEYBINDING POPUP MOVERS
	private void move_in_KeyBindings() //  to screen middle right, from just off-screen right
	{
		// Steps 0.025 every 0.04 s, so going from 1.1 to 0.60 takes about 20 steps, roughly 0.8 s.
		// On arrival the panel holds for 6 s before sliding out.
		x_current_KeyBindingsDisplayPanel -= 0.025f;
		if ( x_current_KeyBindingsDisplayPanel < x_visible_KeyBindingsDisplayPanel )
		{
			x_current_KeyBindingsDisplayPanel = x_visible_KeyBindingsDisplayPanel;
			waiting_timertrigger_KeyBindings = Time.time + 6f;
			waiting_on_timer_KeyBindings = true;
			waiting_for_what_KeyBindings = "move_out";
		}
		else
			waiting_timertrigger_KeyBindings = Time.time + 0.04f; // frequency of the following moves
		set_KeyBindings_pos();
	}
	private void move_out_KeyBindings() // from middle right, to just off-screen right
	{
		// Slide-out moves 0.015 every 0.02 s, about 34 steps from 0.60, so roughly 0.7 s unless
		// frames come slower.
		x_current_KeyBindingsDisplayPanel += 0.015f;
		if ( x_current_KeyBindingsDisplayPanel > 1.1f )
		{
			x_current_KeyBindingsDisplayPanel = 1.1f;
			waiting_timertrigger_KeyBindings = 0.0f; // 'false'
			// Clearing the flag ends polling, so from here on are_keybindings_showing reports
			// false.
			waiting_on_timer_KeyBindings = false;
		}
		else
			waiting_timertrigger_KeyBindings = Time.time + 0.02f; // frequency of the following moves
		set_KeyBindings_pos();
	}
	
	//#### CLASSALLOWED POPUP MOVERS
	private void move_in_ClassAllowed() //  to screen middle right, from just off-screen right
	{
		x_current_ClassAllowedPanel -= 0.025f;
		if ( x_current_ClassAllowedPanel < x_visible_ClassAllowedPanel )
		{
			x_current_ClassAllowedPanel = x_visible_ClassAllowedPanel;
			waiting_timertrigger_ClassAllowed = Time.time + 4f;
			waiting_on_timer_ClassAllowed = true;
			waiting_for_what_ClassAllowed = "move_out";
		}
		else
			waiting_timertrigger_ClassAllowed = Time.time + 0.04f; // frequency of the following moves
		set_ClassAllowed_pos();
	}
	private void move_out_ClassAllowed() // from middle right, to just off-screen right
	{
		x_current_ClassAllowedPanel += 0.015f;
		if ( x_current_ClassAllowedPanel > 1.1f )
		{
			x_current_ClassAllowedPanel = 1.1f;
			waiting_timertrigger_ClassAllowed = 0.0f; // 'false'
			waiting_on_timer_ClassAllowed = false;
		}
		else
			waiting_timertrigger_ClassAllowed = Time.time + 0.02f; // frequency of the following moves
		set_ClassAllowed_pos();
	}

	//#### MAPMOOD POPUP MOVERS
	private void move_in_MapMood() //  to screen middle bottom, from just off-screen bottom slowly
	{
		// Starting a slide-in clears any pending hide request, so a new message is not rushed out
		// by an old request.
		MapMoodHideRequested = false;
		y_current_MapMoodPanel += 0.035f;
		if ( y_current_MapMoodPanel > 0.0f )
		{
			y_current_MapMoodPanel = 0.0f;
			// Map text rests 60 s before slipping away, unless request_mapmood_hide cuts it short.
			waiting_timertrigger_MapMood = Time.time + 60f;
			waiting_on_timer_MapMood = true;
			waiting_for_what_MapMood = "move_out";
		}
		else
			waiting_timertrigger_MapMood = Time.time + 0.04f; // frequency of the following moves
		set_MapMood_pos();
	}
	private void move_out_MapMood() // to offscreen bottom, from middle bottom fastish
	{
		// A normal exit moves 0.015 per 0.04 s, about 24 steps from 0 to -0.35, so close to 1 s. A
		// hide request triples the step, cutting it to about 8 steps.
		if ( MapMoodHideRequested )
			y_current_MapMoodPanel -= 0.045f; // OBEY HIDE REQUEST ASAP
		else
			y_current_MapMoodPanel -= 0.015f;

		// This stop point works out to -0.35 for a height of 0.30, which matches the parking spot
		// in hide_all_panels and leaves a 0.05 gap below the bottom edge.
		if ( y_current_MapMoodPanel < -y_visible_MapMoodPanel - 0.05f )
		{
			y_current_MapMoodPanel = -y_visible_MapMoodPanel - 0.05f;
			waiting_timertrigger_MapMood = 0.0f; // 'false'
			waiting_on_timer_MapMood = false;
		}
		else
			waiting_timertrigger_MapMood = Time.time + 0.04f; // frequency of the following moves
		set_MapMood_pos();
	}
	public void request_mapmood_hide()
	{
		// Forces the move_out state even in the middle of a slide-in. If the panel is already
		// hidden, the next step just clamps at the bottom stop and clears the flag.
		MapMoodHideRequested = true;
		waiting_timertrigger_MapMood = Time.time + 0.02f;
		waiting_on_timer_MapMood = true;
		waiting_for_what_MapMood = "move_out";
	}
	//#### STATS POPUP MOVERS
	private void move_in_Stats() //  to screen middle top, from just off-screen top
	{
		y_current_StatsPanel -= 0.025f;
		if ( y_current_StatsPanel < y_visible_StatsPanel )
		{
			y_current_StatsPanel = y_visible_StatsPanel;
			waiting_timertrigger_Stats = Time.time + 4f;
			waiting_on_timer_Stats = true;
			waiting_for_what_Stats = "move_out";
		}
		else
			waiting_timertrigger_Stats = Time.time + 0.04f; // frequency of the following moves
		set_Stats_pos();
	}
	private void move_out_Stats() // from middle top, to just off-screen top
	{
		y_current_StatsPanel += 0.015f;
		if ( y_current_StatsPanel > 1.1f )
		{
			y_current_StatsPanel = 1.1f;
			waiting_timertrigger_Stats = 0.0f; // 'false'
			waiting_on_timer_Stats = false;
		}
		else
			waiting_timertrigger_Stats = Time.time + 0.04f; // frequency of the following moves
		set_Stats_pos();
	}
	
	//#### QUEST RECEIVED POPUP MOVERS
	private void move_in_QReceived() //  to screen middle top, from just off-screen top
	{
		// Quest popups creep 0.01 per 0.04 s. From the hidden 1.1 to 0.8 is about 30 steps,
		// roughly 1.2 s.
		y_current_QuestReceivedPanel -= 0.01f;
		if ( y_current_QuestReceivedPanel < y_visible_QuestReceivedPanel )
		{
			// A popup call while this panel already rests here clamps on the first step and
			// restarts the 4 s hold. A call during slide-out reverses the panel from wherever it
			// is.
			y_current_QuestReceivedPanel = y_visible_QuestReceivedPanel;
			waiting_timertrigger_QReceived = Time.time + 4f;
			waiting_on_timer_QReceived = true;
			waiting_for_what_QReceived = "move_out";
		}
		else
			waiting_timertrigger_QReceived = Time.time + 0.04f; // frequency of the following moves
		set_QReceived_pos();
	}
	private void move_out_QReceived() // from middle top, to just off-screen top
	{
		y_current_QuestReceivedPanel += 0.01f;
		if ( y_current_QuestReceivedPanel > 1.1f )
		{
			y_current_QuestReceivedPanel = 1.1f;
			waiting_timertrigger_QReceived = 0.0f; // 'false'
			waiting_on_timer_QReceived = false;
		}
		else
			waiting_timertrigger_QReceived = Time.time + 0.04f; // frequency of the following moves
		set_QReceived_pos();
	}
	
	//#### DAILY RESET POPUP MOVERS
	private void move_in_DailyReset() //  to screen middle top, from just off-screen top
	{
		y_current_DailyResetPanel -= 0.01f;
		if ( y_current_DailyResetPanel < y_visible_DailyResetPanel )
		{
			y_current_DailyResetPanel = y_visible_DailyResetPanel;
			// The daily reset note rests only 2 s, half as long as the other quest popups.
			waiting_timertrigger_DailyReset = Time.time + 2f;
			waiting_on_timer_DailyReset = true;
			waiting_for_what_DailyReset = "move_out";
		}
		else
			waiting_timertrigger_DailyReset = Time.time + 0.04f; // frequency of the following moves
		set_DailyReset_pos();
	}
	private void move_out_DailyReset() // from middle top, to just off-screen top
	{
		y_current_DailyResetPanel += 0.01f;
		if ( y_current_DailyResetPanel > 1.1f )
		{
			y_current_DailyResetPanel = 1.1f;
			waiting_timertrigger_DailyReset = 0.0f; // 'false'
			waiting_on_timer_DailyReset = false;
		}
		else
			waiting_timertrigger_DailyReset = Time.time + 0.04f; // frequency of the following moves
		set_DailyReset_pos();
	}
	
	//#### QUEST REWARD POPUP MOVERS
	private void move_in_QReward() //  to screen middle top, from just off-screen top
	{
		y_current_QuestRewardPanel -= 0.01f;
		if ( y_current_QuestRewardPanel < y_visible_QuestRewardPanel )
		{
			// The reward panel rests lower, at 0.7, so it is 0.3 tall against 0.2 for the other
			// quest panels.
			y_current_QuestRewardPanel = y_visible_QuestRewardPanel;
			waiting_timertrigger_QReward = Time.time + 4f;
			waiting_on_timer_QReward = true;
			waiting_for_what_QReward = "move_out";
		}
		else
			waiting_timertrigger_QReward = Time.time + 0.04f; // frequency of the following moves
		set_QReward_pos();
	}
	private void move_out_QReward() // from middle top, to just off-screen top
	{
		y_current_QuestRewardPanel += 0.01f;
		if ( y_current_QuestRewardPanel > 1.1f )
		{
			y_current_QuestRewardPanel = 1.1f;
			waiting_timertrigger_QReward = 0.0f; // 'false'
			waiting_on_timer_QReward = false;
		}
		else
			waiting_timertrigger_QReward = Time.time + 0.04f; // frequency of the following moves
		set_QReward_pos();
	}
	
	//#### QUEST COMPLETED POPUP MOVERS
	private void move_in_QCompleted() //  to screen middle top, from just off-screen top
	{
		y_current_QuestCompletedPanel -= 0.01f;
		if ( y_current_QuestCompletedPanel < y_visible_QuestCompletedPanel )
		{
			y_current_QuestCompletedPanel = y_visible_QuestCompletedPanel;
			waiting_timertrigger_QCompleted = Time.time + 4f;
			waiting_on_timer_QCompleted = true;
			waiting_for_what_QCompleted = "move_out";
		}
		else
			waiting_timertrigger_QCompleted = Time.time + 0.04f; // frequency of the following moves
		set_QCompleted_pos();
	}
	private void move_out_QCompleted() // from middle top, to just off-screen top
	{
		y_current_QuestCompletedPanel += 0.01f;
		if ( y_current_QuestCompletedPanel > 1.1f )
		{
			y_current_QuestCompletedPanel = 1.1f;
			waiting_timertrigger_QCompleted = 0.0f; // 'false'
			waiting_on_timer_QCompleted = false;
		}
		else
			waiting_timertrigger_QCompleted = Time.time + 0.04f; // frequency of the following moves
		set_QCompleted_pos();
	}
	
	//#### ACTUAL POSITIONING OF THE PANEL POPUPS, BY SLIDING THEIR TOP/BOTTOM TOGETHER
	private void set_MapMood_pos()
	{
		// Unlike the top panels, y_visible_MapMoodPanel acts as the panel height here. A current
		// of 0 spans 0 to 0.30, and -0.35 spans -0.35 to -0.05, below the screen.
		float interlocked_y = y_current_MapMoodPanel + y_visible_MapMoodPanel;
		RectTransform MapMood_trans = MapMoodPanel.transform.GetComponent<RectTransform>();
		MapMood_trans.anchorMax = new Vector2(MapMood_trans.anchorMax.x, interlocked_y);
		MapMood_trans.anchorMin = new Vector2(MapMood_trans.anchorMin.x, y_current_MapMoodPanel);
	}
	private void set_Stats_pos()
	{
		// The panel spans anchors current to current+(1-visible), so its height stays fixed while
		// it slides. With visible 0.74, a current of 0.74 gives 0.74 to 1.0, and a current of 1.1
		// gives 1.1 to 1.36, wholly above the screen.
		float interlocked_y = y_current_StatsPanel - ( y_visible_StatsPanel - 1.0f );
		RectTransform Stats_trans = PlayerStatsRecapPanel.transform.GetComponent<RectTransform>();
		Stats_trans.anchorMax = new Vector2(Stats_trans.anchorMax.x, interlocked_y);
		Stats_trans.anchorMin = new Vector2(Stats_trans.anchorMin.x, y_current_StatsPanel);
	}
	private void set_KeyBindings_pos()
	{
		// Same fixed-size scheme sideways: the width is 1-visible. With visible 0.60 the panel
		// spans 0.60 to 1.0 at rest, and at 1.1 it sits wholly right of the screen.
		float interlocked_x = x_current_KeyBindingsDisplayPanel - ( x_visible_KeyBindingsDisplayPanel - 1.0f );
		RectTransform KeyBindings_trans = KeyBindingsDisplayPanel.transform.GetComponent<RectTransform>();
		KeyBindings_trans.anchorMax = new Vector2(interlocked_x, KeyBindings_trans.anchorMax.y);
		KeyBindings_trans.anchorMin = new Vector2(x_current_KeyBindingsDisplayPanel, KeyBindings_trans.anchorMin.y);
	}
	private void set_ClassAllowed_pos()
	{
		float interlocked_x = x_current_ClassAllowedPanel - ( x_visible_ClassAllowedPanel - 1.0f );
		RectTransform ClassAllowed_trans = ClassAllowedPanel.transform.GetComponent<RectTransform>();
		ClassAllowed_trans.anchorMax = new Vector2(interlocked_x, ClassAllowed_trans.anchorMax.y);
		ClassAllowed_trans.anchorMin = new Vector2(x_current_ClassAllowedPanel, ClassAllowed_trans.anchorMin.y);
	}
	private void set_QReceived_pos()
	{
		float interlocked_y = y_current_QuestReceivedPanel - ( y_visible_QuestReceivedPanel - 1.0f );
		RectTransform QReceived_trans = QuestReceivedPanel.transform.GetComponent<RectTransform>();
		QReceived_trans.anchorMax = new Vector2(QReceived_trans.anchorMax.x, interlocked_y);
		QReceived_trans.anchorMin = new Vector2(QReceived_trans.anchorMin.x, y_current_QuestReceivedPanel);
	}
	private void set_DailyReset_pos()
	{
		float interlocked_y = y_current_DailyResetPanel - ( y_visible_DailyResetPanel - 1.0f );
		RectTransform DailyReset_trans = DailyResetPanel.transform.GetComponent<RectTransform>();
		DailyReset_trans.anchorMax = new Vector2(DailyReset_trans.anchorMax.x, interlocked_y);
		DailyReset_trans.anchorMin = new Vector2(DailyReset_trans.anchorMin.x, y_current_DailyResetPanel);
	}
	private void set_QCompleted_pos()
	{
		float interlocked_y = y_current_QuestCompletedPanel - ( y_visible_QuestCompletedPanel - 1.0f );
		RectTransform QCompleted_trans = QuestCompletedPanel.transform.GetComponent<RectTransform>();
		QCompleted_trans.anchorMax = new Vector2(QCompleted_trans.anchorMax.x, interlocked_y);
		QCompleted_trans.anchorMin = new Vector2(QCompleted_trans.anchorMin.x, y_current_QuestCompletedPanel);
	}
	private void set_QReward_pos()
	{
		float interlocked_y = y_current_QuestRewardPanel - ( y_visible_QuestRewardPanel - 1.0f );
		RectTransform QReward_trans = QuestRewardPanel.transform.GetComponent<RectTransform>();
		QReward_trans.anchorMax = new Vector2(QReward_trans.anchorMax.x, interlocked_y);
		QReward_trans.anchorMin = new Vector2(QReward_trans.anchorMin.x, y_current_QuestRewardPanel);
	}

	private void hide_reward_panel()
	{ // INDIVIDUAL PANEL HIDING METHODS
		// reset flags
		waiting_on_timer_QReward = false;
		// set positions to off-screen
		y_current_QuestRewardPanel = 1.1f;
		// Only the flag and position are reset. waiting_for_what keeps its old value, but Update
		// ignores it while the flag is false.
		set_QReward_pos();
	}
	public void hide_keybindings_panel()
	{ // INDIVIDUAL PANEL HIDING METHODS
		// reset flags
		waiting_on_timer_KeyBindings = false;
		// set positions to off-screen
		x_current_KeyBindingsDisplayPanel = 1.1f;
		set_KeyBindings_pos();
	}

	public void hide_all_panels()
	{ // INDIVIDUAL PANEL HIDING METHODS
		// reset flags
		waiting_on_timer_QCompleted = false;
		waiting_on_timer_QReceived = false;
		waiting_on_timer_DailyReset = false;
		waiting_on_timer_QReward = false;
		waiting_on_timer_Stats = false;
		waiting_on_timer_MapMood = false;
		waiting_on_timer_ClassAllowed = false;
		waiting_on_timer_KeyBindings = false;
		// set positions to off-screen
		y_current_QuestReceivedPanel = 1.1f;
		set_QReceived_pos();
		y_current_DailyResetPanel = 1.1f;
		set_DailyReset_pos();
		y_current_QuestCompletedPanel = 1.1f;
		set_QCompleted_pos();
		y_current_QuestRewardPanel = 1.1f;
		set_QReward_pos();
		y_current_StatsPanel = 1.1f;
		set_Stats_pos();
		x_current_ClassAllowedPanel = 1.1f;
		set_ClassAllowed_pos();
		x_current_KeyBindingsDisplayPanel = 1.1f;
		set_KeyBindings_pos();
		// Map mood parks below the screen at -0.35, the same point where move_out_MapMood stops.
		// The other panels park at 1.1, beyond the top or right edge.
		y_current_MapMoodPanel = -0.35f;
		set_MapMood_pos(); // maps call popup_MapMood_by_mapid later so not here
	}
	
	//#### PUBLIC METHODS
	public void popup_MapMood_by_mapid( int mapid, bool delayed )
	{
		// Needs map_ref, which only initiate_my_stuff sets; calling this earlier throws.
		popup_MapMood( map_ref.give_mapwalkmessage( mapid ), delayed, string.Empty );
	}
	public void popup_MapMood( string mapmoodtext, bool delayed, string specialcolour )
	{
		// Concatenating onto string.Empty turns a null message into empty text.
		MapMoodTextField.GetComponent<Text>().text = string.Empty + mapmoodtext;
		// specialcolour must not be null, since Equals is called on it. Only an exact,
		// case-sensitive "gold" changes the colour; anything else resets it to white.
		if ( specialcolour.Equals("gold") )
		{
			ColorUtility.TryParseHtmlString("#FFE944", out myColor); // gold
			MapMoodTextField.GetComponent<Text>().color = myColor;
		}
		else
		{ // leaving populate text 'normal white'
			MapMoodTextField.GetComponent<Text>().color = Color.white;
		}
		waiting_timertrigger_MapMood = Time.time + 0.15f; // variable - set below; when to trigger a coroutine state, reset continuously
		// A delayed start adds 2.5 s, so the slide begins about 2.65 s after the call instead of
		// 0.15 s.
		if ( delayed )
			waiting_timertrigger_MapMood += 2.5f;
		waiting_on_timer_MapMood = true;
		waiting_for_what_MapMood = "move_in";
	}

	public void popup_Stats( string plname, int hp, int sp, int str, int dex, int evade, int speed, int force, int pierce, int slice, string featname, string featdetail )
	{
		// plname must not be null, because ToUpper is called on it.
		CandidateNameTextField.GetComponent<Text>().text = string.Empty + plname.ToUpper() + "'S STATS (BEFORE FEAT IMPACT)";
		CandidateDEXText.GetComponent<Text>().text = string.Empty + dex;
		CandidateHPText.GetComponent<Text>().text = string.Empty + hp;
		CandidateSPText.GetComponent<Text>().text = string.Empty + sp;
		CandidateSTRText.GetComponent<Text>().text = string.Empty + str;
		// evade and speed share one field, shown as "evade/speed".
		CandidateEVADESPEEDText.GetComponent<Text>().text = string.Empty + evade + "/" + speed;
		// Armor shows slice/pierce/force, the reverse of the parameter order force, pierce, slice.
		CandidateARMORText.GetComponent<Text>().text = string.Empty + slice + "/" + pierce + "/" + force;
		CandidateFeatHeaderText.GetComponent<Text>().text = string.Empty + featname;
		CandidateFeatDetailText.GetComponent<Text>().text = string.Empty + featdetail;

		waiting_timertrigger_Stats = Time.time + 0.15f; // variable - set below; when to trigger a coroutine state, reset continuously
		waiting_on_timer_Stats = true;
		waiting_for_what_Stats = "move_in";
	}
	public void popup_KeyBindings( string KeyFunctions, string Keys )
	{
		// first put this popup back off-screen
		x_current_KeyBindingsDisplayPanel = 1.1f;
		set_KeyBindings_pos();
		// populate
		KeyFunctionsText.GetComponent<Text>().text = string.Empty + KeyFunctions;
		KeysText.GetComponent<Text>().text = string.Empty + Keys;

		// start waiter timers	
		waiting_timertrigger_KeyBindings = Time.time + 0.02f; 
		waiting_on_timer_KeyBindings = true;
		waiting_for_what_KeyBindings = "move_in";
	}
	public void popup_ClassAllowed( string YESses, string NOs, string itemname )
	{
		// first put this popup back off-screen
		x_current_ClassAllowedPanel = 1.1f;
		set_ClassAllowed_pos();
		// populate
		ClassAllowedYesText.GetComponent<Text>().text = string.Empty + YESses;
		ClassAllowedNoText.GetComponent<Text>().text = string.Empty + NOs;
		ClassAllowedItemnameText.GetComponent<Text>().text = string.Empty + itemname;

		// start waiter timers	
		waiting_timertrigger_ClassAllowed = Time.time + 0.02f; // variable - set below; when to trigger a coroutine state, reset continuously
		waiting_on_timer_ClassAllowed = true;
		waiting_for_what_ClassAllowed = "move_in";
	}
	/// <summary>
	/// Hides the reward panel at once, so a stale reward does not sit on screen alongside the
	/// completed notice.
	/// </summary>
	public void popup_quest_completed( string questname )
	{
		// first hide other quest popups
		hide_reward_panel();
		// populate
		QuestCompleted_Nametext.GetComponent<Text>().text = string.Empty + questname;
		// start waiter timers	
		waiting_timertrigger_QCompleted = Time.time + 0.15f; // variable - set below; when to trigger a coroutine state, reset continuously
		waiting_on_timer_QCompleted = true;
		waiting_for_what_QCompleted = "move_in";
	}
	public void popup_quest_reward( string questname, int goldreward, int xpreward_each )
	{
		QuestReward_Nametext.GetComponent<Text>().text = string.Empty + questname;
		// The text has two lines. For example, goldreward 50 and xpreward_each 10 give "GOLD + 50"
		// and "EXP +10 EACH".
		QuestReward_Bountytext.GetComponent<Text>().text = "GOLD + " + goldreward + "\nEXP +" +
			xpreward_each + " EACH";
		// start waiter timers	
		waiting_timertrigger_QReward = Time.time + 0.15f; // variable - set below; when to trigger a coroutine state, reset continuously
		waiting_on_timer_QReward = true;
		waiting_for_what_QReward = "move_in";
	}
	public void popup_quest_received( string questname )
	{
		// populate
		QuestReceived_Nametext.GetComponent<Text>().text = string.Empty + questname;
		// start waiter timers	
		waiting_timertrigger_QReceived = Time.time + 0.15f; // variable - set below; when to trigger a coroutine state, reset continuously
		waiting_on_timer_QReceived = true;
		waiting_for_what_QReceived = "move_in";
	}
	public void popup_note_DailyReset()
	{
		// populate
		DailyResetText.GetComponent<Text>().text = "ALL DAILY SKILLS HAVE RESET";
		// start waiter timers	
		waiting_timertrigger_DailyReset = Time.time + 0.15f; // variable - set below; when to trigger a coroutine state, reset continuously
		waiting_on_timer_DailyReset = true;
		waiting_for_what_DailyReset = "move_in";
	}
	public void popup_note_DailyReset_different_text( string thetext )
	{
		// populate
		DailyResetText.GetComponent<Text>().text = string.Empty + thetext;
		// start waiter timers	
		waiting_timertrigger_DailyReset = Time.time + 0.65f; // variable - set below; when to trigger a coroutine state, reset continuously
		waiting_on_timer_DailyReset = true;
		waiting_for_what_DailyReset = "move_in";
	}
	public void initiate_my_stuff()
	{
		// DM must carry a MapData component, otherwise map_ref stays null and
		// popup_MapMood_by_mapid fails.
		map_ref = DM.GetComponent<MapData>();
		size_the_panels();
		// Runs after sizing, so every panel, including map mood, ends parked off-screen with its
		// timer cleared.
		hide_all_panels();
	}
	private void size_the_panels()
	{
		// size them
		if ( !panels_sized ) // avoid re-resizing resized objects 'X's resizing
		{
			// The flag flips before the calls, so any later initiate_my_stuff call skips
			// makeRectfit32 entirely.
			panels_sized = true;
		
			makeRectfit32( QuestReceivedPanel, 6);
			makeRectfit32( DailyResetPanel, 6 );
			makeRectfit32( QuestCompletedPanel, 6 );
			makeRectfit32( QuestRewardPanel, 6 );
			makeRectfit32( PlayerStatsRecapPanel, 6 );
			makeRectfit32( MapMoodPanel, 6 );
			makeRectfit32( ClassAllowedPanel, 6 );
			makeRectfit32( KeyBindingsDisplayPanel, 6 );
		}
	}
	// ########## MAIN LOOP ##########
	
	// Use this for initialization
	private void Start ()
	{
		// Start clears the guard, so if initiate_my_stuff ran before Start, a later call would
		// size the panels a second time.
		panels_sized = false;
		// set popup starting positions (panels slide top/bottom for all but the classallowed and keybindings ones)
		y_visible_QuestReceivedPanel = 0.8f; // just below the top of the screen, thrice height
		// Start parks the quest panels at 1.0 while hide_all_panels uses 1.1. Either way the panel
		// lies fully above the screen.
		y_current_QuestReceivedPanel = 1.0f; // immediately above the top of the screen
		y_visible_DailyResetPanel = 0.8f;
		y_current_DailyResetPanel = 1.0f;
		y_visible_QuestCompletedPanel = 0.8f;
		y_current_QuestCompletedPanel = 1.0f;
		y_visible_QuestRewardPanel = 0.7f;
		y_current_QuestRewardPanel = 1.0f;
		y_visible_StatsPanel = 0.74f;
		y_current_StatsPanel = 1.0f;
		y_visible_MapMoodPanel = 0.30f ;
		// Map mood starts at 0, fully on screen, until hide_all_panels moves it to -0.35.
		y_current_MapMoodPanel = 0.0f ;
		x_visible_ClassAllowedPanel = 0.70f ;
		x_current_ClassAllowedPanel = 1.1f;
		x_visible_KeyBindingsDisplayPanel = 0.60f ;
		x_current_KeyBindingsDisplayPanel = 1.1f;
	}
	
	// Update is called once per frame
	private void Update ()
	{
		//#### POPUP MANAGEMENT
		if ( waiting_on_timer_MapMood == true && Time.time > waiting_timertrigger_MapMood )
		{ // waiting on a popup/coroutine state
			// Each mover pushes the trigger forward, and Update runs at most one step per frame,
			// so slides never go faster than the frame rate allows.
			if ( waiting_for_what_MapMood.Equals("stop") )
			{
				waiting_on_timer_MapMood = false;
			}
			else if ( waiting_for_what_MapMood.Equals("move_in") )
			{
				move_in_MapMood();
			}
			else if ( waiting_for_what_MapMood.Equals("move_out") )
			{
				move_out_MapMood();
			}
			else
			{
				// Any other state string resets every panel, not just this one, and then logs it.
				hide_all_panels();
				Debug.LogWarning( "unexpected MapMood reaction: " + waiting_for_what_MapMood );
			}
		}
		if ( waiting_on_timer_ClassAllowed == true && Time.time > waiting_timertrigger_ClassAllowed )
		{ // waiting on a popup/coroutine state
			if ( waiting_for_what_ClassAllowed.Equals("stop") )
			{
				waiting_on_timer_ClassAllowed = false;
			}
			else if ( waiting_for_what_ClassAllowed.Equals("move_in") )
			{
				move_in_ClassAllowed();
			}
			else if ( waiting_for_what_ClassAllowed.Equals("move_out") )
			{
				move_out_ClassAllowed();
			}
			else
			{
				hide_all_panels();
				Debug.LogWarning( "unexpected ClassAllowedPopup reaction: " + waiting_for_what_ClassAllowed );
			}
		}
		if ( waiting_on_timer_KeyBindings == true && Time.time > waiting_timertrigger_KeyBindings )
		{ // waiting on a popup/coroutine state
			if ( waiting_for_what_KeyBindings.Equals("stop") )
			{
				waiting_on_timer_KeyBindings = false;
			}
			else if ( waiting_for_what_KeyBindings.Equals("move_in") )
			{
				move_in_KeyBindings();
			}
			else if ( waiting_for_what_KeyBindings.Equals("move_out") )
			{
				move_out_KeyBindings();
			}
			else
			{
				hide_all_panels();
				Debug.LogWarning( "unexpected KeyBindingsPopup reaction: " + waiting_for_what_KeyBindings );
			}
		}
		if ( waiting_on_timer_Stats == true && Time.time > waiting_timertrigger_Stats )
		{ // waiting on a popup/coroutine state
			if ( waiting_for_what_Stats.Equals("stop") )
			{
				waiting_on_timer_Stats = false;
			}
			else if ( waiting_for_what_Stats.Equals("move_in") )
			{
				move_in_Stats();
			}
			else if ( waiting_for_what_Stats.Equals("move_out") )
			{
				move_out_Stats();
			}
			else
			{
				hide_all_panels();
				Debug.LogWarning( "unexpected StatsPopup reaction: " + waiting_for_what_Stats );
			}
		}
		
		if ( waiting_on_timer_QReceived == true && Time.time > waiting_timertrigger_QReceived )
		{ // waiting on a popup/coroutine state
			if ( waiting_for_what_QReceived.Equals("stop") )
			{
				waiting_on_timer_QReceived = false;
			}
			else if ( waiting_for_what_QReceived.Equals("move_in") )
			{
				move_in_QReceived();
			}
			else if ( waiting_for_what_QReceived.Equals("move_out") )
			{
				move_out_QReceived();
			}
			else
			{
				hide_all_panels();
				Debug.LogWarning( "unexpected QuestPopup reaction: " + waiting_for_what_QReceived );
			}
		}
		
		if ( waiting_on_timer_DailyReset == true && Time.time > waiting_timertrigger_DailyReset )
		{ // waiting on a popup/coroutine state
			if ( waiting_for_what_DailyReset.Equals("stop") )
			{
				waiting_on_timer_DailyReset = false;
			}
			else if ( waiting_for_what_DailyReset.Equals("move_in") )
			{
				move_in_DailyReset();
			}
			else if ( waiting_for_what_DailyReset.Equals("move_out") )
			{
				move_out_DailyReset();
			}
			else
			{
				hide_all_panels();
				Debug.LogWarning( "unexpected QuestPopup reaction: " + waiting_for_what_DailyReset );
			}
		}
		
		if ( waiting_on_timer_QCompleted == true && Time.time > waiting_timertrigger_QCompleted )
		{ // waiting on a popup/coroutine state
			if ( waiting_for_what_QCompleted.Equals("stop") )
			{
				waiting_on_timer_QCompleted = false;
			}
			else if ( waiting_for_what_QCompleted.Equals("move_in") )
			{
				move_in_QCompleted();
			}
			else if ( waiting_for_what_QCompleted.Equals("move_out") )
			{
				move_out_QCompleted();
			}
			else
			{
				hide_all_panels();
				Debug.LogWarning( "unexpected QuestPopup reaction: " + waiting_for_what_QCompleted );
			}
		}
		if ( waiting_on_timer_QReward == true && Time.time > waiting_timertrigger_QReward )
		{ // waiting on a popup/coroutine state
			if ( waiting_for_what_QReward.Equals("stop") )
			{
				waiting_on_timer_QReward = false;
			}
			else if ( waiting_for_what_QReward.Equals("move_in") )
			{
				move_in_QReward();
			}
			else if ( waiting_for_what_QReward.Equals("move_out") )
			{
				move_out_QReward();
			}
			else
			{
				hide_all_panels();
				Debug.LogWarning( "unexpected QuestPopup reaction: " + waiting_for_what_QReward );
			}
		}
	}
}
