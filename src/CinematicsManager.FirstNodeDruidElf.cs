/*
 * Plays four timed cutscenes, each as a step function: every call runs the actions for the current
 * movie_step, picks a delay, stores Time.time plus that delay in sequencetrigger and advances
 * movie_step. Once movie_step passes the last case, no case runs, the delay stays zero, and the
 * method clears going_through_timed_sequence and calls leave_cinematics. Every real step must
 * therefore set a positive delay. Step 0 of each scene fills actor slots 2 to 7 from the six party
 * members; slots 0, 1, 8 and 9 hold the other cast. Moves, speech bubbles, tile edits and sounds
 * go through helpers and state shared across the partial class.
 */
using SpriteTile;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class CinematicsManager : ManagersThatResizeStuff
{
	/// <summary>
	/// Druid and archmage meeting: the party enters one member at a time and actor 0 walks in.
	/// Actor 1 then speaks on the left and actors 7 and 0 on the right. Each line is followed by a
	/// step that hides its bubble.
	/// </summary>
	private void progress_druid_meets_archmage()
	{
		float sleeplength = 0f;
		// Set on every call and cleared only in the end branch below.
		going_through_timed_sequence = true;
		// Never set true in this scene, so every step with a delay advances movie_step by exactly
		// one.
		bool trigger_instant_step = false;
		switch (movie_step)
		{
			case 0: //sets cast props
				Music_mgr.play_ambience_music(4);
				// Party member x goes into actor slot x + 2, so slots 2 to 7 are the party; the
				// loop reads six entries of players.
				for (int x = 0; x < 6; x++) // all party members
				{
					// default
					actors[x + 2].picture = new Int2(9, players[x].plclass); // default
					actors[x + 2].speaker_image = (players[x].plclass + 7);
					// In a god single-player run only the first member (slot 2) gets the fixed
					// picture and speaker image; the other five follow their own appearance.
					if ((party.god_singleplayerrun == true) && (x < 1)) // is GM
					{
						actors[x + 2].picture = new Int2(11, 181);
						actors[x + 2].speaker_image = 291;
					}
					else
					{ // their appearence
						// plpic_index picks the appearance. Zero or below uses the class default.
						// Indexes 1 to 5 step the picture by 40 from class + 160 and the speaker
						// image by 22 from class + 10; e.g. class 3 with index 2 gives picture (9,
						// 203) and speaker image 3 + 10 + 44 = 57.
						if (players[x].plpic_index > 0)
						{
							if (players[x].plpic_index < 6)
							{
								actors[x + 2].picture = new Int2(9, players[x].plclass + 160 + 40 * (players[x].plpic_index - 1)); // default
								actors[x + 2].speaker_image = (players[x].plclass + 10 + 22 * (players[x].plpic_index));
							}
							else if (players[x].plpic_index == 6)
							{
								// Index 6 keeps the same picture formula (class + 360) but starts
								// the speaker image block at class + 148.
								actors[x + 2].picture = new Int2(9, players[x].plclass + 160 + 40 * (players[x].plpic_index - 1)); // default
								actors[x + 2].speaker_image = (players[x].plclass + 148 + 22 * (players[x].plpic_index - 6));
							}
							else
							{
								// Index 7 and up switch the picture to sheet 2 at class + 200 plus
								// 40 per step past 7, and continue the speaker images at 22 per
								// step past 6; e.g. class 3 with index 7 gives picture (2, 203)
								// and speaker image 3 + 148 + 22 = 173.
								actors[x + 2].picture = new Int2(2, players[x].plclass + 200 + 40 * (players[x].plpic_index - 7)); // default
								actors[x + 2].speaker_image = (players[x].plclass + 148 + 22 * (players[x].plpic_index - 6));
							}
						}
						else
						{ // default
							actors[x + 2].picture = new Int2(9, players[x].plclass); // default
							actors[x + 2].speaker_image = (players[x].plclass + 7);
						}
					}
					// Concatenating with an empty string turns a null playername into an empty
					// name rather than null.
					actors[x + 2].speaker_name = "" + players[x].playername;

					draw_actor(x + 2);
				}

				// Actor 1 is on stage from the first step, before any movement starts.
				draw_actor(1);
				sleeplength = 1.5f;
				break;

			// Steps 1 to 14 alternate between drawing a member and moving that member sideways
			// (right and left in turn), while earlier members move down; each step lasts 0.35
			// seconds.
			case 1:
				draw_actor(7);
				sleeplength = 0.35f;
				break;

			case 2:
				move_actor_right(7);
				sleeplength = 0.35f;
				break;

			case 3:
				draw_actor(6);
				move_actor_down(7);
				sleeplength = 0.35f;
				break;

			case 4:
				move_actor_left(6);
				move_actor_down(7);
				sleeplength = 0.35f;
				break;

			case 5:
				draw_actor(5);
				move_actors_down(new int[] { 6, 7 });
				sleeplength = 0.35f;
				break;

			case 6:
				move_actors_right(new int[] { 5 });
				move_actors_down(new int[] { 6, 7 });
				sleeplength = 0.35f;
				break;

			case 7:
				draw_actor(4);
				move_actors_down(new int[] { 5, 6, 7 });
				sleeplength = 0.35f;
				break;

			case 8:
				move_actor_left(4);
				move_actors_down(new int[] { 5, 6 });
				sleeplength = 0.35f;
				break;

			case 9:
				draw_actor(3);
				move_actors_down(new int[] { 4, 5, 6 });
				sleeplength = 0.35f;
				break;

			case 10:
				move_actors_right(new int[] { 3 });
				move_actors_down(new int[] { 4, 5 });
				sleeplength = 0.35f;
				break;

			case 11:
				draw_actor(2);
				move_actors_down(new int[] { 3, 4 });
				sleeplength = 0.35f;
				break;

			case 12:
				move_actor_left(2);
				move_actors_down(new int[] { 3, 4 });
				sleeplength = 0.35f;
				break;

			case 13:
				move_actors_down(new int[] { 2, 3 });
				sleeplength = 0.35f;
				break;

			case 14:
				move_actors_down(new int[] { 2 });
				sleeplength = 0.35f;
				break;

			case 15:
				// Actor 0 appears last and walks down from step 16 to 20; the 1.85 second pause at
				// step 20 comes before the first line.
				draw_actor(0);
				move_actors_down(new int[] { 2 });
				sleeplength = 0.35f;
				break;

			case 16:
				move_actors_down(new int[] { 0 });
				sleeplength = 0.45f;
				break;

			case 17:
				move_actors_down(new int[] { 0 });
				sleeplength = 0.45f;
				break;

			case 18:
				move_actors_down(new int[] { 0 });
				sleeplength = 0.45f;
				break;

			case 19:
				move_actors_down(new int[] { 0 });
				sleeplength = 0.45f;
				sleeplength = 0.35f;
				break;

			case 20:
				move_actors_down(new int[] { 0 });
				sleeplength = 1.85f;
				break;

			case 21:
				// Each line stays up for its own delay, between 8.35 and 12.35 seconds in this
				// scene, before the next step hides it.
				talk_LOTS_left(1, "What a rare visit, Ceritae. And with our adventurers. What brings you here?");
				sleeplength = 8.35f;
				break;
			case 22:
				hide_left_talk();
				sleeplength = 1.15f;
				break;



			case 23:
				talk_LOTS_right(7, "We believe we have a way to corrupt the chaos lord's power. But we need to enter the chaos realm at a specific spot.");
				sleeplength = 10.35f;
				break;
			case 24:
				hide_right_talk();
				sleeplength = 1.15f;
				break;

			case 25:
				talk_LOTS_left(1, "Some of us have mastered the ability to warp to a spot we previously marked.");
				sleeplength = 8.35f;
				break;
			case 26:
				hide_left_talk();
				sleeplength = 0.55f;
				break;

			case 27:
				talk_LOTS_left(1, "We even create sustained portals to some marks. But I don't assume you are able to set such a mark there?");
				sleeplength = 12.35f;
				break;
			case 28:
				hide_left_talk();
				sleeplength = 1.15f;
				break;


			case 29:
				talk_LOTS_right(0, "I can help. The place we target can be traced by its elemental powers. If we use our tumulus shrine.");
				sleeplength = 11.35f;
				break;
			case 30:
				hide_right_talk();
				sleeplength = 1.15f;
				break;

			case 31:
				talk_LOTS_left(1, "It might. But I am curious ...\nyou never gave an archmage access to your shrine before.");
				sleeplength = 11.35f;
				break;
			case 32:
				hide_left_talk();
				sleeplength = 1.15f;
				break;

			case 33:
				talk_LOTS_right(0, "The cause demands it. But only one archmage may enter, and for this purpose alone.");
				sleeplength = 11.35f;
				break;
			case 34:
				hide_right_talk();
				sleeplength = 1.15f;
				break;

			case 35:
				talk_LOTS_left(1, "I see.  Then I will join you to your cove myself.");
				sleeplength = 9.35f;
				break;
			case 36:
				hide_left_talk();
				sleeplength = 1.15f;
				break;


			// Step 37 only waits 2.35 seconds; on the next call no case matches, so the else
			// branch ends the cinematic.
			case 37:
				sleeplength = 2.35f;
				break;
		}
		// A zero delay can only come from an unmatched movie_step, which is how the sequence
		// detects that it has run past its last step.
		if (sleeplength > 0.0)
		{
			sequencetrigger = Time.time + sleeplength;
			if (trigger_instant_step == false) { movie_step += 1; }
		}
		else
		{
			going_through_timed_sequence = false;
			leave_cinematics();
		}
	}


	/// <summary>
	/// Spirit tree revival: rolls a new death penalty for each party member, then actor 0 speaks
	/// alone on the left. Some lines depend on whether quest 131 has status "rewarded", and one
	/// step per member names that member's penalty.
	/// </summary>
	private void progress_elf_revival()
	{
		float sleeplength = 0f;
		going_through_timed_sequence = true;
		bool trigger_instant_step = false;
		// A local, so it starts as "his" on every call; each penalty step sets it from that
		// member's is_male.
		string this_or_that = "his";
		switch (movie_step) // sets cast and background
		{
			case 0:
				Music_mgr.play_ambience_music(4);
				// Six entries, one per party member, overwritten by the rolled penalty text in the
				// loop below; later steps read these stored texts.
				impact = create_list(new string[] { "", "", "", "", "", "" });
				// If quest 131 is already "rewarded", the skip button and the skip key are
				// enabled; otherwise this step leaves them unchanged.
				if (party.what_is_queststatus(131) == "rewarded")
				{
					this.SkipBtn.SetActive(true);
					this.SceneMgr.GetComponent<SceneManagement>().change_key_active("skip cinematics", true);
				}
				for (int x = 0; x < 6; x++) // all party members
				{
					// Called once per member, only at step 0; the returned text is what steps 11
					// to 21 quote.
					impact[x] = party.roll_and_record_new_deathpenalty_for_player(x);

					// default
					actors[x + 2].picture = new Int2(9, players[x].plclass); // default
					actors[x + 2].speaker_image = (players[x].plclass + 7);
					if ((party.god_singleplayerrun == true) && (x < 1)) // is GM
					{
						actors[x + 2].picture = new Int2(11, 181);
						actors[x + 2].speaker_image = 291;
					}
					else
					{ // their appearence
						if (players[x].plpic_index > 0)
						{
							if (players[x].plpic_index < 6)
							{
								actors[x + 2].picture = new Int2(9, players[x].plclass + 160 + 40 * (players[x].plpic_index - 1)); // default
								actors[x + 2].speaker_image = (players[x].plclass + 10 + 22 * (players[x].plpic_index));
							}
							else if (players[x].plpic_index == 6)
							{
								actors[x + 2].picture = new Int2(9, players[x].plclass + 160 + 40 * (players[x].plpic_index - 1)); // default
								actors[x + 2].speaker_image = (players[x].plclass + 148 + 22 * (players[x].plpic_index - 6));
							}
							else
							{
								actors[x + 2].picture = new Int2(2, players[x].plclass + 200 + 40 * (players[x].plpic_index - 7)); // default
								actors[x + 2].speaker_image = (players[x].plclass + 148 + 22 * (players[x].plpic_index - 6));
							}
						}
						else
						{ // default
							actors[x + 2].picture = new Int2(9, players[x].plclass); // default
							actors[x + 2].speaker_image = (players[x].plclass + 7);
						}
					}
					actors[x + 2].speaker_name = "" + players[x].playername;

					draw_actor(x + 2);
				}

				draw_actor(0);
				// 1.5 + 0.5 gives a 2 second opening pause; later delays use the same form, e.g.
				// 7.35 + 1 = 8.35 seconds.
				sleeplength = 1.5f + 0.5f;
				break;

			case 1:
				talk_LOTS_left(0, "\nThe dead leaves drop, but life returns.\n");
				sleeplength = 7.35f + 1f;
				break;
			case 2:
				hide_left_talk();
				sleeplength = 0.55f;
				break;

			case 3:
				// Steps 3, 5 and 7 choose their line by the status of quest 131; at step 7 the two
				// texts also get different delays, 6.35 and 9.35 seconds.
				if (party.what_is_queststatus(131) == "rewarded")
				{
					talk_LOTS_left(0, "And so again, you are in the heart of the spirit tree.");
				}
				else
				{
					talk_LOTS_left(0, "You are in the heart of the spirit tree.");
				}
				sleeplength = 6.35f + 1f;
				break;
			case 4:
				hide_left_talk();
				sleeplength = 0.55f;
				break;

			case 5:
				if (party.what_is_queststatus(131) == "rewarded")
				{
					talk_LOTS_left(0, "The tree can secure your life, but you will weaken.");
				}
				else
				{
					talk_LOTS_left(0, "Parnosz asked us to not let your seed fail.");
				}
				sleeplength = 7.35f + 1f;
				break;
			case 6:
				hide_left_talk();
				sleeplength = 0.55f;
				break;

			case 7:
				if (party.what_is_queststatus(131) == "rewarded")
				{
					talk_LOTS_left(0, "Like a tree scars with each forest fire it survives...");
					sleeplength = 5.35f + 1f;
				}
				else
				{
					talk_LOTS_left(0, "But be advised, we are not as effective as Parnosz himself was.");
					sleeplength = 8.35f + 1f;
				}
				break;
			case 8:
				hide_left_talk();
				sleeplength = 0.55f;
				break;

			case 9:
				talk_LOTS_left(0, "Death will leave its scars on you each time.");
				sleeplength = 7.35f + 1f;
				break;
			case 10:
				hide_left_talk();
				sleeplength = 0.55f;
				break;


			case 11:
				this_or_that = "his"; if (players[0].is_male == false) { this_or_that = "her"; }
				talk_LOTS_left(0, "For " + players[0].playername + ", I sense " + this_or_that + " " + impact[0] + " was impacted.");
				// The first penalty line stays up 6.35 seconds; the other five get 4.35 seconds
				// each.
				sleeplength = 5.35f + 1f;
				break;
			case 12:
				hide_left_talk();
				sleeplength = 0.35f;
				break;

			case 13:
				this_or_that = "his"; if (players[1].is_male == false) { this_or_that = "her"; }
				talk_LOTS_left(0, "For " + players[1].playername + ", I sense " + this_or_that + " " + impact[1] + " was impacted.");
				sleeplength = 3.35f + 1f;
				break;
			case 14:
				hide_left_talk();
				sleeplength = 0.35f;
				break;

			case 15:
				this_or_that = "his"; if (players[2].is_male == false) { this_or_that = "her"; }
				talk_LOTS_left(0, "For " + players[2].playername + ", I sense " + this_or_that + " " + impact[2] + " was impacted.");
				sleeplength = 3.35f + 1f;
				break;
			case 16:
				hide_left_talk();
				sleeplength = 0.35f;
				break;

			case 17:
				this_or_that = "his"; if (players[3].is_male == false) { this_or_that = "her"; }
				talk_LOTS_left(0, "For " + players[3].playername + ", I sense " + this_or_that + " " + impact[3] + " was impacted.");
				sleeplength = 3.35f + 1f;
				break;
			case 18:
				hide_left_talk();
				sleeplength = 0.35f;
				break;

			case 19:
				this_or_that = "his"; if (players[4].is_male == false) { this_or_that = "her"; }
				talk_LOTS_left(0, "For " + players[4].playername + ", I sense " + this_or_that + " " + impact[4] + " was impacted.");
				sleeplength = 3.35f + 1f;
				break;
			case 20:
				hide_left_talk();
				sleeplength = 0.35f;
				break;

			case 21:
				this_or_that = "his"; if (players[5].is_male == false) { this_or_that = "her"; }
				talk_LOTS_left(0, "For " + players[5].playername + ", I sense " + this_or_that + " " + impact[5] + " was impacted.");
				sleeplength = 3.35f + 1f;
				break;
			case 22:
				hide_left_talk();
				sleeplength = 0.35f;
				break;



			case 23:
				talk_LOTS_left(0, "Journey onward and take care. The spirit tree will grant you life, albeit your body will show the signs.");
				sleeplength = 7.35f + 1f;
				break;
			case 24:
				hide_left_talk();
				// The last hide waits 1.65 seconds; the call after it matches no case and ends the
				// scene.
				sleeplength = 1.65f;
				break;
		}
		if (sleeplength > 0.0)
		{
			sequencetrigger = Time.time + sleeplength;
			if (trigger_instant_step == false) { movie_step += 1; }
		}
		else
		{
			going_through_timed_sequence = false;
			leave_cinematics();
		}
	}




	/// <summary>
	/// Short return scene at the first node: plays ambience 20 and a teleport sound, places the
	/// party and actor 0, and shows two lines from actor 0 on the left.
	/// </summary>
	private void progress_first_node()
	{
		float sleeplength = 0f;
		going_through_timed_sequence = true;
		bool trigger_instant_step = false;
		switch (movie_step) // sets cast and background
		{
			case 0:
				Music_mgr.play_ambience_music(20);
				Music_mgr.play_spell_sound("teleport");
				for (int x = 0; x < 6; x++) // all party members
				{
					// default
					actors[x + 2].picture = new Int2(9, players[x].plclass); // default
					actors[x + 2].speaker_image = (players[x].plclass + 7);
					if ((party.god_singleplayerrun == true) && (x < 1)) // is GM
					{
						actors[x + 2].picture = new Int2(11, 181);
						actors[x + 2].speaker_image = 291;
					}
					else
					{ // their appearence
						if (players[x].plpic_index > 0)
						{
							if (players[x].plpic_index < 6)
							{
								actors[x + 2].picture = new Int2(9, players[x].plclass + 160 + 40 * (players[x].plpic_index - 1)); // default
								actors[x + 2].speaker_image = (players[x].plclass + 10 + 22 * (players[x].plpic_index));
							}
							else if (players[x].plpic_index == 6)
							{
								actors[x + 2].picture = new Int2(9, players[x].plclass + 160 + 40 * (players[x].plpic_index - 1)); // default
								actors[x + 2].speaker_image = (players[x].plclass + 148 + 22 * (players[x].plpic_index - 6));
							}
							else
							{
								actors[x + 2].picture = new Int2(2, players[x].plclass + 200 + 40 * (players[x].plpic_index - 7)); // default
								actors[x + 2].speaker_image = (players[x].plclass + 148 + 22 * (players[x].plpic_index - 6));
							}
						}
						else
						{ // default
							actors[x + 2].picture = new Int2(9, players[x].plclass); // default
							actors[x + 2].speaker_image = (players[x].plclass + 7);
						}
					}
					actors[x + 2].speaker_name = "" + players[x].playername;

					draw_actor(x + 2);
				}

				draw_actor(0);
				sleeplength = 1.5f + 0.5f;
				break;

			case 1:
				talk_LOTS_left(0, "You again. Think you missed any puzzles, do you?");
				sleeplength = 8.35f + 1f;
				break;
			case 2:
				hide_left_talk();
				sleeplength = 0.55f;
				break;

			case 3:
				talk_LOTS_left(0, "The chaos lord has closed his portal though, hope you brought your own!");
				sleeplength = 8.35f + 1f;
				break;
			case 4:
				hide_left_talk();
				// The 1.55 second pause after the second line is the last wait before the next
				// call ends the scene.
				sleeplength = 1.55f;
				break;
		}
		if (sleeplength > 0.0)
		{
			sequencetrigger = Time.time + sleeplength;
			if (trigger_instant_step == false) { movie_step += 1; }
		}
		else
		{
			going_through_timed_sequence = false;
			leave_cinematics();
		}
	}


	/// <summary>
	/// Corruption scene at the first node, played through tile edits and actor moves. Actor 0 walks
	/// in and actor 1 confronts it. After the portal tile appears, the party leaves one by one. The
	/// scene then switches to the area around (221, 100), where the party arrives and actors 8 and
	/// 9 talk with actors 7 and 9.
	/// </summary>
	private void progress_first_node_corruption()
	{
		float sleeplength = 0f;
		going_through_timed_sequence = true;
		bool trigger_instant_step = false;
		switch (movie_step) // sets cast and background
		{
			case 0:
				Music_mgr.play_ambience_music(27);
				for (int x = 0; x < 6; x++) // all party members
				{
					// default
					actors[x + 2].picture = new Int2(9, players[x].plclass); // default
					actors[x + 2].speaker_image = (players[x].plclass + 7);
					if ((party.god_singleplayerrun == true) && (x < 1)) // is GM
					{
						actors[x + 2].picture = new Int2(11, 181);
						actors[x + 2].speaker_image = 291;
					}
					else
					{ // their appearence
						if (players[x].plpic_index > 0)
						{
							if (players[x].plpic_index < 6)
							{
								actors[x + 2].picture = new Int2(9, players[x].plclass + 160 + 40 * (players[x].plpic_index - 1)); // default
								actors[x + 2].speaker_image = (players[x].plclass + 10 + 22 * (players[x].plpic_index));
							}
							else if (players[x].plpic_index == 6)
							{
								actors[x + 2].picture = new Int2(9, players[x].plclass + 160 + 40 * (players[x].plpic_index - 1)); // default
								actors[x + 2].speaker_image = (players[x].plclass + 148 + 22 * (players[x].plpic_index - 6));
							}
							else
							{
								actors[x + 2].picture = new Int2(2, players[x].plclass + 200 + 40 * (players[x].plpic_index - 7)); // default
								actors[x + 2].speaker_image = (players[x].plclass + 148 + 22 * (players[x].plpic_index - 6));
							}
						}
						else
						{ // default
							actors[x + 2].picture = new Int2(9, players[x].plclass); // default
							actors[x + 2].speaker_image = (players[x].plclass + 7);
						}
					}
					actors[x + 2].speaker_name = "" + players[x].playername;

					draw_actor(x + 2);
				}

				// Only the party is drawn here; actor 0 enters at step 4 and actor 1 at step 7.
				sleeplength = 0.5f;
				break;

			case 1:
				talk_LOTS_left(7, "What can possibly go wrong, right?");
				sleeplength = 2.35f;
				break;
			case 2:
				Music_mgr.play_fight_sound("explode");
				// Replaces the tile at (180, 100) on layer 1 together with the explosion sound.
				Tile.SetTile(new Int2(180,100), 1, new TileInfo(2, 131));
				sleeplength = 1.35f;
				break;
			case 3:
				hide_left_talk();
				sleeplength = 0.35f;
				break;


			case 4:
				draw_actor(0);
				sleeplength = 0.25f;
				// temp_repeater counts the walk of actor 0 in step 5, so it must be reset here
				// before step 5 runs.
				temp_repeater = 1;
				break;
			case 5:
				// While temp_repeater is below 15, the step moves actor 0 right and sets
				// trigger_instant_step, so movie_step stays 5. Starting from 1 this gives 14
				// moves; on the 15th call nothing moves and the step advances. At 0.24 seconds per
				// call the walk takes about 3.6 seconds.
				if (temp_repeater < 15) { temp_repeater += 1; trigger_instant_step = true; move_actor_right(0); }
				sleeplength = 0.24f;
				break;

			case 6:
				talk_LOTS_left(0, "Fools! You think I could not reverse your childish tricks?");
				sleeplength = 8.65f;
				break;
			case 7:
				hide_left_talk();
				draw_actor(1);
				sleeplength = 0.55f;
				break;

			case 8:
				Music_mgr.play_spell_sound("ghost shout");
				talk_LOTS_right(1, "I like it very much the way it is.");
				sleeplength = 6.35f;
				break;
			case 9:
				hide_right_talk();
				sleeplength = 0.25f;
				break;

			case 10:
				talk_LOTS_left(0, "BEGONE! I don't have time for you, demon.");
				// Steps 10 to 12 move one layer 3 tile along row 100 from x 177 to 179, setting
				// the next cell and deleting the previous one every 0.2 seconds; the last copy
				// stays until step 14.
				Tile.SetTile(new Int2(177, 100), 3, new TileInfo(5, 160));
				sleeplength = 0.2f;
				break;
			case 11:
				Tile.SetTile(new Int2(178, 100), 3, new TileInfo(5, 160));
				Tile.DeleteTile(new Int2(177, 100), 3);
				sleeplength = 0.2f;
				break;
			case 12:
				Tile.SetTile(new Int2(179, 100), 3, new TileInfo(5, 160));
				Tile.DeleteTile(new Int2(178, 100), 3);
				sleeplength = 3.2f;
				break;
			case 13:
				hide_left_talk();
				sleeplength = 0.35f;
				break;

			case 14:
				talk_LOTS_right(1, "\nBring it.\n\n");
				Tile.DeleteTile(new Int2(179, 100), 3);
				// Steps 14 to 16 spread four copies diagonally outward around (179, 100), first
				// one cell away and then two cells away, and clear them all at step 16.
				Tile.SetTile(new Int2(180, 101), 3, new TileInfo(5, 160));
				Tile.SetTile(new Int2(180,  99), 3, new TileInfo(5, 160));
				Tile.SetTile(new Int2(178, 101), 3, new TileInfo(5, 160));
				Tile.SetTile(new Int2(178,  99), 3, new TileInfo(5, 160));
				sleeplength = 0.2f;
				break;
			case 15:
				Tile.DeleteTile(new Int2(180, 101), 3);
				Tile.DeleteTile(new Int2(180,  99), 3);
				Tile.DeleteTile(new Int2(178, 101), 3);
				Tile.DeleteTile(new Int2(178,  99), 3);
				Tile.SetTile(new Int2(181, 102), 3, new TileInfo(5, 160));
				Tile.SetTile(new Int2(181,  98), 3, new TileInfo(5, 160));
				Tile.SetTile(new Int2(177, 102), 3, new TileInfo(5, 160));
				Tile.SetTile(new Int2(177,  98), 3, new TileInfo(5, 160));
				sleeplength = 0.2f;
				break;
			case 16:
				Tile.DeleteTile(new Int2(181, 102), 3);
				Tile.DeleteTile(new Int2(181,  98), 3);
				Tile.DeleteTile(new Int2(177, 102), 3);
				Tile.DeleteTile(new Int2(177,  98), 3);
				sleeplength = 2.35f;
				break;
			case 17:
				hide_right_talk();
				sleeplength = 0.35f;
				break;

			case 18:
				// This tile at (183, 100) stays until step 56 deletes it, after the party has
				// arrived at the new location.
				Tile.SetTile(new Int2(183,100), 3, new TileInfo(2, 57));
				sleeplength = 1.05f;
				break;
			case 19:
				talk_LOTS_right(7, "The portal has opened! And he is distracted, we should go before he can close it.");
				sleeplength = 4.25f;
				break;
			case 20:
				// Steps 20 to 29 move party members and then hide them one slot at a time, 0.1
				// seconds per step, until slots 2 to 7 are all hidden.
				move_actor_right(7);
				sleeplength = 0.1f;
				break;
			case 21:
				move_actor_right(6);
				sleeplength = 0.1f;
				break;
			case 22:
				move_actor_right(5);
				sleeplength = 0.1f;
				break;
			case 23:
				hide_actor(6);
				move_actor_right(3);
				sleeplength = 0.1f;
				break;
			case 24:
				move_actor_right(4);
				move_actor_up(7);
				sleeplength = 0.1f;
				break;
			case 25:
				hide_actor(7);
				move_actor_right(2);
				move_actor_down(5);
				sleeplength = 0.1f;
				break;
			case 26:
				hide_actor(5);
				move_actor_right(3);
				sleeplength = 0.1f;
				break;
			case 27:
				hide_actor(3);
				move_actor_up(4);
				sleeplength = 0.1f;
				break;
			case 28:
				hide_actor(4);
				move_actor_down(2);
				sleeplength = 0.1f;
				break;
			case 29:
				hide_actor(2);
				hide_right_talk();
				sleeplength = 0.1f;
				break;

			case 30:
				Music_mgr.play_spell_sound("ghost shout");
				// Steps 30 to 39 place layer 2 tiles at cells from x 175 to 179 near row 100, one
				// per step with the same spell sound; step 39 then holds for 2.1 seconds.
				Tile.SetTile(new Int2(175, 100), 2, new TileInfo(6, 55));
				sleeplength = 0.1f;
				break;
			case 31:
				Music_mgr.play_spell_sound("ghost shout");
				Tile.SetTile(new Int2(176, 101), 2, new TileInfo(6, 54));
				sleeplength = 0.1f;
				break;
			case 32:
				Music_mgr.play_spell_sound("ghost shout");
				Tile.SetTile(new Int2(176,  99), 2, new TileInfo(6, 54));
				sleeplength = 0.1f;
				break;
			case 33:
				Music_mgr.play_spell_sound("ghost shout");
				Tile.SetTile(new Int2(179, 101), 2, new TileInfo(6, 256));
				sleeplength = 0.1f;
				break;
			case 34:
				Music_mgr.play_spell_sound("ghost shout");
				Tile.SetTile(new Int2(179,  99), 2, new TileInfo(6, 256));
				sleeplength = 0.1f;
				break;
			case 35:
				Music_mgr.play_spell_sound("ghost shout");
				Tile.SetTile(new Int2(178, 100), 2, new TileInfo(6, 262));
				sleeplength = 0.1f;
				break;
			case 36:
				Music_mgr.play_spell_sound("ghost shout");
				Tile.SetTile(new Int2(176, 102), 2, new TileInfo(6, 67));
				sleeplength = 0.1f;
				break;
			case 37:
				Music_mgr.play_spell_sound("ghost shout");
				Tile.SetTile(new Int2(176,  98), 2, new TileInfo(6, 67));
				sleeplength = 0.1f;
				break;
			case 38:
				Music_mgr.play_spell_sound("ghost shout");
				Tile.SetTile(new Int2(179, 102), 2, new TileInfo(6, 123));
				sleeplength = 0.1f;
				break;
			case 39:
				Music_mgr.play_spell_sound("ghost shout");
				Tile.SetTile(new Int2(179,  98), 2, new TileInfo(6, 123));
				sleeplength = 2.1f;
				break;

			case 40:
				Music_mgr.play_spell_sound("teleport");
				sleeplength = 0.5f;
				break;
			case 41: // change field next
				// Field change: music stops, actors 8 and 9 are drawn, and the tile position is
				// set to (221, 104), next to the arrival cell (221, 100) used from step 42 on.
				Music_mgr.stop_music();
				draw_actor(8); draw_actor(9);
				set_tileposition(221, 104);
				sleeplength = 0.15f;
				break;
			case 42:
				Music_mgr.play_ambience_music(15);
				// Same TileInfo as the one placed at (183, 100) in step 18, now at the arrival
				// cell.
				Tile.SetTile(new Int2(221, 100), 3, new TileInfo(2, 57));
				sleeplength = 0.2f;
				break;
			case 43:
				// Each member is placed on (221, 100) with move_actor and drawn, then moved off
				// that cell in a later step so the next arrival can use it; members arrive in the
				// order 2, 3, 4, 5, 7, 6.
				move_actor(2, true, new Int2(221, 100));
				draw_actor(2);
				sleeplength = 0.1f;
				break;
			case 44:
				move_actor_left(2);
				sleeplength = 0.1f;
				break;
			case 45:
				move_actor(3, true, new Int2(221, 100));
				draw_actor(3);
				sleeplength = 0.1f;
				break;
			case 46:
				move_actor_up(3);
				sleeplength = 0.1f;
				break;
			case 47:
				move_actor_up(2);
				move_actor(4, true, new Int2(221, 100));
				draw_actor(4);
				sleeplength = 0.1f;
				break;
			case 48:
				move_actor_right(4);
				sleeplength = 0.1f;
				break;
			case 49:
				move_actor(5, true, new Int2(221, 100));
				draw_actor(5);
				sleeplength = 0.1f;
				break;
			case 50:
				move_actor_up(2);
				move_actor_up(4);
				sleeplength = 0.1f;
				break;
			case 51:
				move_actor_left(5);
				move_actor_up(3);
				move_actor(7, true, new Int2(221, 100));
				draw_actor(7);
				sleeplength = 0.1f;
				break;
			case 52:
				move_actor_up(4);
				move_actor_right(7);
				sleeplength = 0.1f;
				break;
			case 53:
				move_actor(6, true, new Int2(221, 100));
				draw_actor(6);
				move_actor_up(5);
				sleeplength = 0.1f;
				break;
			case 54:
				move_actor_up(7);
				sleeplength = 0.1f;
				break;
			case 55:
				move_actor_up(6);
				sleeplength = 0.1f;
				break;
			case 56:
				// Removes the tile that step 18 placed at the old location.
				Tile.DeleteTile(new Int2(183,100), 3);
				sleeplength = 0.8f;
				break;

			case 57:
				talk_LOTS_left(8, "Good to have you back. We noticed the sharp change in power balance.");
				sleeplength = 9.10f;
				break;
			case 58:
				hide_left_talk();
				sleeplength = 0.4f;
				break;

			case 59:
				talk_LOTS_right(7, "The demon took over the power node and challenged the chaos lord.");
				sleeplength = 9.10f;
				break;
			case 60:
				hide_right_talk();
				sleeplength = 0.6f;
				break;

			case 61:
				talk_LOTS_left(9, "That may be good news for us, it will sure buy us some time.");
				sleeplength = 9.10f;
				break;
			case 62:
				hide_left_talk();
				sleeplength = 0.4f;
				break;

			case 63:
				talk_LOTS_left(8, "Bideaven has followed the power node disturbance and he thinks he has traced more of them.");
				sleeplength = 11.10f;
				break;
			case 64:
				hide_left_talk();
				sleeplength = 0.4f;
				break;

			case 65:
				talk_LOTS_right(9, "The time distortion is significant. We should continue while the chaos lord is occupied.");
				sleeplength = 12.10f;
				break;
			case 66:
				hide_right_talk();
				sleeplength = 0.4f;
				break;

			case 67:
				talk_LOTS_right(9, "Prepare if you need to, but then see me and we will send you to the next node right away.");
				// Steps 67 and 68 keep this line up for 6.10 + 5.40 = 11.5 seconds before step 69
				// hides it.
				sleeplength = 6.10f;
				break;
			case 68:
				sleeplength = 5.40f;
				break;
			case 69:
				hide_right_talk();
				sleeplength = 1.40f;
				break;
		}
		if (sleeplength > 0.0)
		{
			sequencetrigger = Time.time + sleeplength;
			if (trigger_instant_step == false) { movie_step += 1; }
		}
		else
		{
			going_through_timed_sequence = false;
			leave_cinematics();
		}
	}
}
