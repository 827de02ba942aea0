/*
 * Runs scripted cutscenes and sets up the cinematics screen's camera, tile layers, tile
 * animations, fonts and buttons. Update polls a shared timer: once Time.time passes
 * sequencetrigger while going_through_timed_sequence is set, it clears the flag and calls the step
 * method chosen by the sequence_instructions string. A step method such as progress_prologue
 * performs the actions for the current movie_step, sets the flag again, schedules the next
 * sequencetrigger, and then either advances movie_step or repeats the same step, counting repeats
 * in temp_repeater. initiate_my_stuff must run before the sizing helpers that read pic_ref. The
 * nested protagonist type holds grid state for both actors and effects.
 */
using SpriteTile;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CinematicsManager : ManagersThatResizeStuff
{
	public partial class protagonist
	{
		public Int2 start_pos;

		/// <summary>
		/// Tile position on the map. Step 55 overwrites it directly for actor 7 while that actor is
		/// hidden, and nothing in this method redraws it there.
		/// </summary>
		public Int2 current_pos;

		/// <summary>
		/// Sprite coordinates used to draw the actor. Step 10 changes actor 3's value and then
		/// calls draw_actor(3), because the new picture only shows after a redraw.
		/// </summary>
		public Int2 picture;

		public int speaker_image;

		public string speaker_name;
	}

	/// <summary>
	/// Performs one prologue step per call from Update, picked by movie_step. Each case does its
	/// actions and sets the delay before the next call. A case that sets trigger_instant_step is
	/// run again after that delay instead of moving on, which is how the multi-tile walks and
	/// effect loops are spread over several frames.
	/// </summary>
	private void progress_prologue()
	{
		// Every case below sets a positive delay, so this stays zero only when movie_step matches
		// no case, i.e. after step 84. That zero is what ends the prologue at the bottom of the
		// method.
		float sleeplength = 0f;
		// Set again on every call because Update clears the flag before dispatching. Without this
		// line, Update would never call the method again.
		going_through_timed_sequence = true;
		// Despite the name, this does not skip the delay. It only keeps movie_step unchanged, so
		// the same case runs again after sleeplength.
		bool trigger_instant_step = false;
		switch (movie_step)
		{
		case 0:
			Music_mgr.play_function_music(4, 1f);
			sleeplength = 0.5f;
			// Starts the counter that the next step uses. Step 1 repeats while temp_repeater < 15:
			// it moves actor 3 up with the counter at 1 through 14 (14 moves), then runs once more
			// with 15, moves nothing and advances.
			temp_repeater = 1;
			break;
		case 1:
			if (temp_repeater < 15)
			{
				temp_repeater++;
				trigger_instant_step = true;
				move_actor_up(3);
			}
			sleeplength = 0.25f;
			break;
		case 2:
			sleeplength = 0.4f;
			// Dialogue steps use a short delay followed by a separate waiting step. Here the
			// bubble stays open through step 3's 5.4 s pause and is hidden in step 4.
			talk_LOTS_left(3, "Master!\nI thought you had\nbeen banished?");
			break;
		case 3:
			sleeplength = 5.4f;
			break;
		case 4:
			hide_left_talk();
			talk_LOTS_right(2, "THE BALANCE HAS BEEN SHIFTED.\nI HAVE A MISSION FOR YOU.");
			sleeplength = 1.4f;
			break;
		case 5:
			sleeplength = 5.4f;
			break;
		case 6:
			hide_right_talk();
			talk_LOTS_left(3, "\nHow can I be of service?\n");
			sleeplength = 4.4f;
			break;
		case 7:
			talk_LOTS_right(2, "HOLD STILL.\nTHIS WON'T HURT\nA BIT.");
			sleeplength = 3.8f;
			break;
		case 8:
			hide_left_talk();
			hide_right_talk();
			sleeplength = 0.2f;
			break;
		case 9:
			// Eight effects placed in the cells around (60,22), one per neighbour. Step 10 uses
			// effect indices 0 to 7, which match this order only if effects holds nothing before
			// these are appended.
			effects.Add(new protagonist(new Int2(60, 23), new Int2(11, 242), -1, string.Empty));
			effects.Add(new protagonist(new Int2(61, 23), new Int2(11, 242), -1, string.Empty));
			effects.Add(new protagonist(new Int2(61, 22), new Int2(11, 242), -1, string.Empty));
			effects.Add(new protagonist(new Int2(61, 21), new Int2(11, 242), -1, string.Empty));
			effects.Add(new protagonist(new Int2(60, 21), new Int2(11, 242), -1, string.Empty));
			effects.Add(new protagonist(new Int2(59, 21), new Int2(11, 242), -1, string.Empty));
			effects.Add(new protagonist(new Int2(59, 22), new Int2(11, 242), -1, string.Empty));
			effects.Add(new protagonist(new Int2(59, 23), new Int2(11, 242), -1, string.Empty));
			draw_all_effects();
			sleeplength = 0.1f;
			temp_repeater = 1;
			break;
		case 10:
			// Phase one, with the counter at 1 to 4: each of the eight effects moves one cell away
			// from the centre in the direction of its start cell. Phase two, at 5 to 8: effects 0,
			// 1 and 7 are hidden and the rest keep moving. At 9 the remaining effects are hidden
			// and the step advances.
			if (temp_repeater < 5)
			{
				temp_repeater++;
				trigger_instant_step = true;
				move_effect_up(0);
				move_effect_right(1);
				move_effect_up(1);
				move_effect_right(2);
				move_effect_right(3);
				move_effect_down(3);
				move_effect_down(4);
				move_effect_down(5);
				move_effect_left(5);
				move_effect_left(6);
				move_effect_left(7);
				move_effect_up(7);
			}
			else if (temp_repeater < 9)
			{
				temp_repeater++;
				trigger_instant_step = true;
				hide_effect(0);
				hide_effect(1);
				hide_effect(7);
				move_effect_right(2);
				move_effect_right(3);
				move_effect_down(3);
				move_effect_down(4);
				move_effect_down(5);
				move_effect_left(5);
				move_effect_left(6);
			}
			else
			{
				hide_effect(2);
				hide_effect(3);
				hide_effect(4);
				hide_effect(5);
				hide_effect(6);
			}
			// These checks run after the increment above. So ==2 fires on the first call of step
			// 10 (counter 1→2), ==3 on the second and ==4 on the third, which puts the tile
			// changes and actor 3's new picture alongside the first effect moves.
			if (temp_repeater == 2)
			{
				actors[3].picture = new Int2(6, 112);
				draw_actor(3);
				Tile.SetTile(new Int2(58, 21), 1, new TileInfo(6, 58));
				Tile.SetTile(new Int2(62, 21), 1, new TileInfo(6, 58));
			}
			if (temp_repeater == 3)
			{
				Tile.SetTile(new Int2(57, 20), 1, new TileInfo(6, 58));
				Tile.SetTile(new Int2(63, 20), 1, new TileInfo(6, 58));
				Tile.SetTile(new Int2(58, 19), 1, new TileInfo(6, 58));
				Tile.SetTile(new Int2(62, 19), 1, new TileInfo(6, 58));
			}
			if (temp_repeater == 4)
			{
				Tile.SetTile(new Int2(57, 18), 1, new TileInfo(6, 58));
				Tile.SetTile(new Int2(63, 18), 1, new TileInfo(6, 58));
			}
			sleeplength = 0.15f;
			break;
		case 11:
			move_actor_up(3);
			sleeplength = 1.3f;
			break;
		case 12:
			talk_LOTS_right(2, "OUR TIME HAS COME.\nVENTURE FORTH...\n");
			sleeplength = 5.8f;
			break;
		case 13:
			hide_right_talk();
			Music_mgr.play_function_music(1, 0.7f);
			sleeplength = 1f;
			// Moves the camera to a new part of the map for the next scene. The same call in steps
			// 30, 55 and 64 marks the other scene changes.
			set_tileposition(20, 20);
			break;
		case 14:
			talk_LOTS_right(9, " In the castle of\n Lord Aldrich ...");
			sleeplength = 4.8f;
			temp_repeater = 1;
			break;
		case 15:
			// The counter was reset to 1 in step 14, so actor 0 moves down 7 times at 0.25 s
			// intervals. The call with the counter at 8 only waits 0.02 s before advancing.
			if (temp_repeater < 8)
			{
				temp_repeater++;
				trigger_instant_step = true;
				move_actor_down(0);
				sleeplength = 0.25f;
			}
			else
			{
				sleeplength = 0.02f;
			}
			break;
		case 16:
			move_actor_right(1);
			move_actor_down(0);
			hide_right_talk();
			sleeplength = 1.3f;
			break;
		case 17:
			talk_LOTS_left(0, "Sire,\nthere is something\nevil approaching.");
			sleeplength = 3.8f;
			break;
		case 18:
			talk_LOTS_right(1, "GUARDS,\nCLOSE THE GATES!");
			sleeplength = 1.3f;
			break;
		case 19:
			hide_left_talk();
			Tile.SetTile(new Int2(20, 16), 1, new TileInfo(2, 50));
			sleeplength = 0.6f;
			break;
		case 20:
			Tile.SetTile(new Int2(17, 18), 1, new TileInfo(2, 64));
			Tile.SetTile(new Int2(23, 18), 1, new TileInfo(2, 64));
			sleeplength = 0.6f;
			break;
		case 21:
			Tile.SetTile(new Int2(25, 19), 1, new TileInfo(2, 64));
			Tile.SetTile(new Int2(15, 19), 1, new TileInfo(2, 64));
			sleeplength = 0.6f;
			break;
		case 22:
			Tile.SetTile(new Int2(20, 22), 1, new TileInfo(2, 64));
			sleeplength = 0.6f;
			hide_right_talk();
			break;
		case 23:
			sleeplength = 1f;
			temp_repeater = 1;
			break;
		case 24:
			// Counter reset in step 23. Actors 10, 11 and 12 each move up 6 times before step 25
			// takes over with individual moves.
			if (temp_repeater < 7)
			{
				temp_repeater++;
				trigger_instant_step = true;
				move_actor_up(10);
				move_actor_up(11);
				move_actor_up(12);
			}
			sleeplength = 0.16f;
			break;
		case 25:
			move_actor_left(10);
			move_actor_up(10);
			move_actor_up(11);
			move_actor_up(12);
			sleeplength = 0.25f;
			break;
		case 26:
			move_actor_right(11);
			move_actor_up(11);
			move_actor_up(12);
			sleeplength = 0.25f;
			break;
		case 27:
			move_actor_up(12);
			Music_mgr.play_physical_hit_sound();
			sleeplength = 0.25f;
			temp_repeater = 1;
			break;
		case 28:
			// Counter reset in step 27. A hit sound plays on each of 21 repeats. The checks below
			// run after the increment, so the first tile change comes on the repeat that raises
			// the counter to 16. The second comes on the last repeat, which raises it to 22, and
			// is applied again on the final non-repeating call, where the counter is still 22.
			if (temp_repeater < 22)
			{
				temp_repeater++;
				trigger_instant_step = true;
				Music_mgr.play_physical_hit_sound();
			}
			if (temp_repeater == 16)
			{
				Tile.SetTile(new Int2(19, 15), 2, new TileInfo(4, 100));
			}
			if (temp_repeater == 22)
			{
				Tile.SetTile(new Int2(21, 15), 2, new TileInfo(4, 100));
			}
			// Random.Range with int arguments excludes the upper bound, so it returns 1 to 9. The
			// gap between hits is therefore 0.08 s to 0.24 s, e.g. 0.06 + 0.02 × 5 = 0.16 s.
			sleeplength = 0.06f + 0.02f * UnityEngine.Random.Range(1, 10);
			break;
		case 29:
			talk_LOTS_right(1, "Move everyone downstairs.\nGUARDS, barricade and hold position!");
			sleeplength = 6.8f;
			break;
		case 30:
			hide_right_talk();
			set_tileposition(140, 20);
			sleeplength = 1f;
			break;
		case 31:
			// Two moves in one step, so actor 8 jumps two cells before the repeated walk in step
			// 32.
			move_actor_right(8);
			move_actor_right(8);
			temp_repeater = 1;
			sleeplength = 0.2f;
			break;
		case 32:
			// Counter set to 1 in step 31. Actors 8 and 7 each move right 7 times, one cell per
			// 0.25 s.
			if (temp_repeater < 8)
			{
				temp_repeater++;
				trigger_instant_step = true;
				move_actor_right(8);
				move_actor_right(7);
			}
			sleeplength = 0.25f;
			break;
		case 33:
			Music_mgr.play_spell_sound("freeze");
			sleeplength = 0.2f;
			break;
		case 34:
			Tile.SetTile(new Int2(129, 21), 2, new TileInfo(5, 16));
			Tile.SetTile(new Int2(129, 20), 2, new TileInfo(5, 16));
			sleeplength = 2f;
			break;
		case 35:
			move_actor_right(7);
			sleeplength = 0.25f;
			temp_repeater = 1;
			break;
		case 36:
			if (temp_repeater < 5)
			{
				temp_repeater++;
				trigger_instant_step = true;
				move_actor_down(8);
				move_actor_down(7);
			}
			sleeplength = 0.25f;
			break;
		case 37:
			talk_LOTS_left(7, "This won't hold long. We have not seen such evil force for over a hundred years.");
			sleeplength = 6.8f;
			break;
		case 38:
			// Turn-taking pattern for the long dialogue: the new speaker's bubble appears after a
			// short delay while the previous one is still shown. The next step hides the old
			// bubble and holds for about 6 s of reading time.
			talk_LOTS_right(8, "We need to counterattack. But we cannot risk the lives of the townsfolk. Can you bring them to safety?");
			sleeplength = 0.6f;
			break;
		case 39:
			hide_left_talk();
			sleeplength = 6.4f;
			break;
		case 40:
			talk_LOTS_left(7, "I am afraid there is no safe place in this castle or anywhere we could reach from here.");
			sleeplength = 0.6f;
			break;
		case 41:
			hide_right_talk();
			sleeplength = 6.4f;
			break;
		case 42:
			talk_LOTS_right(8, "You may be right. Then we have no choice. Take them through the blue portal.");
			sleeplength = 0.2f;
			break;
		case 43:
			hide_left_talk();
			sleeplength = 6.2f;
			break;
		case 44:
			talk_LOTS_left(7, "Sire, that would mean I have to leave your side and you could not retreat yourself.");
			sleeplength = 0.4f;
			break;
		case 45:
			hide_right_talk();
			sleeplength = 6.4f;
			break;
		case 46:
			talk_LOTS_right(8, "These are my orders.  Hide them on the outer islands and take shelter.  We will find you once it is safe.");
			sleeplength = 0.3f;
			break;
		case 47:
			hide_left_talk();
			sleeplength = 6.6f;
			break;
		case 48:
			hide_right_talk();
			talk_LOTS_left(7, "Yes, Sire.\n<He starts to cast a powerful spell>");
			Music_mgr.play_spell_sound("teleport");
			sleeplength = 1.6f;
			break;
		case 49:
			Tile.SetTile(new Int2(131, 19), 1, new TileInfo(2, 57));
			sleeplength = 4.4f;
			break;
		case 50:
			hide_left_talk();
			sleeplength = 1.4f;
			break;
		case 51:
			talk_LOTS_left(7, "Everyone follow me.  Quick.\n");
			sleeplength = 1.6f;
			break;
		case 52:
			move_actor_up(7);
			sleeplength = 0.3f;
			break;
		case 53:
			move_actor_up(7);
			sleeplength = 0.3f;
			break;
		case 54:
			hide_actor(7);
			sleeplength = 1.8f;
			break;
		case 55:
			hide_left_talk();
			set_tileposition(100, 20);
			Music_mgr.play_ambience_music(2);
			sleeplength = 1f;
			// Repositions actor 7 on the new map area while it is hidden after step 54.
			actors[7].current_pos = new Int2(104, 17);
			break;
		case 56:
			temp_repeater = 1;
			sleeplength = 0.2f;
			break;
		case 57:
			// Counter reset in step 56. With the counter at 1 to 3, actor 4 moves down (3 moves).
			// At 4 and 5 it moves right (2 moves). At 6 a tile is removed, and at 7 the line is
			// spoken with a 6.6 s hold. At 8 the step waits 0.02 s and advances.
			if (temp_repeater < 4)
			{
				temp_repeater++;
				trigger_instant_step = true;
				move_actor_down(4);
				sleeplength = 0.2f;
			}
			else if (temp_repeater < 6)
			{
				temp_repeater++;
				trigger_instant_step = true;
				move_actor_right(4);
				sleeplength = 0.2f;
			}
			else if (temp_repeater == 6)
			{
				temp_repeater++;
				trigger_instant_step = true;
				Tile.DeleteTile(new Int2(106, 22), 1);
				sleeplength = 0.6f;
			}
			else if (temp_repeater == 7)
			{
				temp_repeater++;
				trigger_instant_step = true;
				talk_LOTS_left(5, "We will be safe here, the portal is closed and cannot be reopened. This is Bracya, the far western island.");
				sleeplength = 6.6f;
			}
			else
			{
				sleeplength = 0.02f;
			}
			break;
		case 58:
			sleeplength = 0.2f;
			temp_repeater = 1;
			break;
		case 59:
			if (temp_repeater < 4)
			{
				temp_repeater++;
				trigger_instant_step = true;
				move_actor_down(4);
				sleeplength = 0.2f;
			}
			else
			{
				sleeplength = 0.02f;
			}
			break;
		case 60:
			// No reset here, so this step depends on step 59 leaving the counter at 4. Actor 4
			// therefore moves left 3 times (counter 4, 5 and 6) before advancing at 7.
			if (temp_repeater < 7)
			{
				temp_repeater++;
				trigger_instant_step = true;
				move_actor_left(4);
			}
			sleeplength = 0.2f;
			break;
		case 61:
			hide_left_talk();
			talk_LOTS_right(4, "I will secure the cave, it has been many years since we had an outpost here.");
			sleeplength = 5.6f;
			break;
		case 62:
			talk_LOTS_left(5, "Good. Hopefully we will have news from them no later than tomorrow.");
			sleeplength = 0.6f;
			break;
		case 63:
			hide_right_talk();
			sleeplength = 5.6f;
			break;
		case 64:
			hide_left_talk();
			set_tileposition(180, 20);
			sleeplength = 1f;
			temp_repeater = 1;
			break;
		case 65:
			// Counter reset in step 64. Actor 13 moves down 8 times (counter 1 to 8), then right 3
			// times (9 to 11). At 12 the step advances after one plain 0.3 s wait.
			if (temp_repeater < 9)
			{
				temp_repeater++;
				trigger_instant_step = true;
				move_actor_down(13);
			}
			else if (temp_repeater < 12)
			{
				temp_repeater++;
				trigger_instant_step = true;
				move_actor_right(13);
			}
			sleeplength = 0.3f;
			break;
		case 66:
			talk_LOTS_left(4, "Sire, it has been over a week now, and we still haven't heard.");
			sleeplength = 5.6f;
			break;
		case 67:
			talk_LOTS_right(5, "I know. This does not bode well. Send for the novices.");
			sleeplength = 1.6f;
			break;
		case 68:
			hide_left_talk();
			sleeplength = 5.6f;
			break;
		case 69:
			hide_right_talk();
			sleeplength = 0.1f;
			temp_repeater = 1;
			break;
		case 70:
			// Counter reset in step 69. Actor 13 moves left 3 times (1 to 3), then up 8 times (4
			// to 11), and the step advances at 12.
			if (temp_repeater < 4)
			{
				temp_repeater++;
				trigger_instant_step = true;
				move_actor_left(13);
			}
			else if (temp_repeater < 12)
			{
				temp_repeater++;
				trigger_instant_step = true;
				move_actor_up(13);
			}
			sleeplength = 0.25f;
			break;
		case 71:
			sleeplength = 0.1f;
			temp_repeater = 1;
			break;
		case 72:
			// Counter reset in step 71. Nine actors walk down together 10 times (counter 1 to 10).
			// At 11 and 12 some of them turn right while the rest keep descending.
			if (temp_repeater < 11)
			{
				temp_repeater++;
				trigger_instant_step = true;
				move_actor_down(14);
				move_actor_down(15);
				move_actor_down(16);
				move_actor_down(17);
				move_actor_down(18);
				move_actor_down(19);
				move_actor_down(20);
				move_actor_down(21);
				move_actor_down(22);
			}
			else if (temp_repeater < 13)
			{
				temp_repeater++;
				trigger_instant_step = true;
				move_actor_right(14);
				move_actor_right(15);
				move_actor_down(16);
				move_actor_right(17);
				move_actor_down(18);
				move_actor_down(19);
				move_actor_down(20);
				move_actor_down(21);
				move_actor_down(22);
			}
			else
			{
				move_actor_right(14);
				move_actor_right(15);
				move_actor_right(17);
				move_actor_down(18);
				move_actor_down(19);
				move_actor_down(20);
				move_actor_down(21);
				move_actor_down(22);
			}
			sleeplength = 0.3f;
			break;
		case 73:
			move_actor_right(16);
			move_actor_right(18);
			move_actor_right(19);
			move_actor_right(14);
			move_actor_down(17);
			move_actor_down(20);
			move_actor_down(21);
			move_actor_down(22);
			sleeplength = 0.3f;
			break;
		case 74:
			move_actor_right(16);
			move_actor_right(18);
			move_actor_right(19);
			move_actor_down(20);
			move_actor_down(21);
			move_actor_down(22);
			sleeplength = 0.3f;
			break;
		case 75:
			move_actor_right(16);
			move_actor_right(18);
			move_actor_down(20);
			move_actor_down(21);
			move_actor_down(22);
			sleeplength = 0.3f;
			break;
		case 76:
			move_actor_right(20);
			move_actor_right(21);
			move_actor_right(22);
			sleeplength = 0.3f;
			break;
		case 77:
			move_actor_right(20);
			move_actor_right(22);
			sleeplength = 0.3f;
			break;
		case 78:
			talk_LOTS_right(5, "Thank you for coming. Wortas has given you some training. This was not just to protect us here.");
			sleeplength = 6.6f;
			break;
		case 79:
			hide_right_talk();
			sleeplength = 0.6f;
			break;
		case 80:
			talk_LOTS_right(5, "You know we have not heard from our friends yet.  I need your help to go on a few missions for me.");
			sleeplength = 6.6f;
			break;
		case 81:
			hide_right_talk();
			sleeplength = 0.6f;
			break;
		case 82:
			talk_LOTS_right(5, "Each of you has proven a promising apprentice in their chosen class. I need 6 volunteers to form a party.");
			sleeplength = 7.6f;
			break;
		case 83:
			hide_right_talk();
			sleeplength = 0.2f;
			break;
		case 84:
			sleeplength = 1.3f;
			break;
		}
		// A positive delay schedules the next call. The step index only advances when the case did
		// not ask to repeat itself.
		if (sleeplength > 0f)
		{
			sequencetrigger = Time.time + sleeplength;
			if (!trigger_instant_step)
			{
				movie_step++;
			}
		}
		else
		{
			// Reached once movie_step passes the last case. Clearing the flag stops Update from
			// calling the method again before the screen is left.
			going_through_timed_sequence = false;
			leave_cinematics();
		}
	}

	/// <summary>
	/// Points the orthographic camera at a tile coordinate. The horizontal offset is adjusted once
	/// for the screen's aspect ratio and then reused by later calls.
	/// </summary>
	public void set_tileposition(int tilecoordx, int tilecoordy)
	{
		// Computed only on the first call. A later change of screen size does not update
		// finalposxvariant or finalposyvariant.
		if (!screen_coords_determined)
		{
			screen_coords_determined = true;
			// The tiny addend keeps the division defined if the height reads as zero.
			float aspectratio = ((float)Screen.width + 1E-05f) / ((float)Screen.height + 1E-05f);
			// Linear in the aspect ratio: zero at 16:9 (1.7777), and about 0.8 at 4:3, since
			// (1.7777 − 1.3333) × −0.8 / −0.4444 ≈ 0.8. The y correction is multiplied by 0, so it
			// is always 0.
			float xcorrection = -0.8f * (1.7777f - aspectratio) / -0.44439995f;
			float ycorrection = 0f * (1.7777f - aspectratio) / -0.44439995f;
			// Rounded to two decimals. At 16:9 this gives x 3.18 and y 0.55; at 4:3 it gives x
			// 2.38.
			finalposxvariant = Mathf.Round((3.18f - xcorrection) * 100f) / 100f;
			finalposyvariant = Mathf.Round((0.55f - ycorrection) * 100f) / 100f;
		}
		TheCamera.GetComponent<Camera>().orthographicSize = what_is_zoomedout_camsize();
		// Each tile is 0.972 world units. For example, (20,20) at 16:9 gives x = 19.44 + 3.18 −
		// 2.5 = 20.12 and y = 19.44 + 0.55 = 19.99.
		float x = (float)tilecoordx * 0.972f + finalposxvariant;
		float y = (float)tilecoordy * 0.972f + finalposyvariant;
		x -= 2.5f;
		TheCamera.transform.position = new Vector3(x, y, TheCamera.transform.position.z);
	}

	/// <summary>
	/// Always 9, applied as the camera's orthographic size on every set_tileposition call.
	/// </summary>
	private float what_is_zoomedout_camsize()
	{
		return 9f;
	}

	/// <summary>
	/// Shows layers 0 to 3 and 12 to 14 and hides layers 4 to 11.
	/// </summary>
	private void set_proper_tilelayer_visibility()
	{
		Tile.SetLayerActive(0, value: true);
		Tile.SetLayerActive(1, value: true);
		Tile.SetLayerActive(2, value: true);
		Tile.SetLayerActive(3, value: true);
		Tile.SetLayerActive(4, value: false);
		Tile.SetLayerActive(5, value: false);
		Tile.SetLayerActive(6, value: false);
		Tile.SetLayerActive(7, value: false);
		Tile.SetLayerActive(8, value: false);
		Tile.SetLayerActive(9, value: false);
		Tile.SetLayerActive(10, value: false);
		Tile.SetLayerActive(11, value: false);
		Tile.SetLayerActive(12, value: true);
		Tile.SetLayerActive(13, value: true);
		Tile.SetLayerActive(14, value: true);
	}

	private void set_tile_animations()
	{
		// The form with a count animates that many tiles following the start tile in the same set.
		// The array form below plays the listed frames in order. All animations here loop.
		Tile.AnimateTile(new TileInfo(10, 200), 33, 10f, AnimType.Loop);
		Tile.AnimateTile(new TileInfo(10, 240), 40, 10f, AnimType.Loop);
		Tile.AnimateTile(new TileInfo(10, 280), 40, 10f, AnimType.Loop);
		Tile.AnimateTile(new TileInfo(4, 340), 8, 4f, AnimType.Loop);
		Tile.AnimateTile(new TileInfo(4, 348), 8, 0.4f, AnimType.Loop);
		Tile.AnimateTile(new TileInfo(4, 364), 4, 3f, AnimType.Loop);
		Tile.AnimateTile(new TileInfo(4, 360), 4, 3f, AnimType.Loop);
		Tile.AnimateTile(new TileInfo(2, 66), 3, 1f, AnimType.Loop);
		Tile.AnimateTile(new TileInfo(9, 92), 8, 6f, AnimType.Loop);
		// Twelve neighbouring tiles, 100 to 111 in set 3. Each gets its own seven-frame cycle,
		// taken from the same column offset i in tile rows spaced 20 apart, e.g. tile 102 plays
		// 122, 142, … 242.
		for (int i = 0; i < 12; i++)
		{
			Tile.AnimateTile(new TileInfo(3, 100 + i), new TileInfo[7]
			{
				new TileInfo(3, 120 + i),
				new TileInfo(3, 140 + i),
				new TileInfo(3, 160 + i),
				new TileInfo(3, 180 + i),
				new TileInfo(3, 200 + i),
				new TileInfo(3, 220 + i),
				new TileInfo(3, 240 + i)
			}, 4f, AnimType.Loop);
		}
		// Steps down from 228 to 225, holds 225 for 33 of the 39 frames, then climbs back to 228,
		// so the tile sits mostly at 225 with a short ramp at each end.
		Tile.AnimateTile(new TileInfo(1, 228), new TileInfo[39]
		{
			new TileInfo(1, 227),
			new TileInfo(1, 226),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 225),
			new TileInfo(1, 226),
			new TileInfo(1, 227),
			new TileInfo(1, 228),
			new TileInfo(1, 228)
		}, 4f, AnimType.Loop);
		// Ten frames holding the base tile, then six others. At the given rate the tile stays
		// still most of the time with a brief burst of motion; the block below does the same for
		// tile 131.
		Tile.AnimateTile(new TileInfo(2, 100), new TileInfo[16]
		{
			new TileInfo(2, 100),
			new TileInfo(2, 100),
			new TileInfo(2, 100),
			new TileInfo(2, 100),
			new TileInfo(2, 100),
			new TileInfo(2, 100),
			new TileInfo(2, 100),
			new TileInfo(2, 100),
			new TileInfo(2, 100),
			new TileInfo(2, 100),
			new TileInfo(2, 105),
			new TileInfo(2, 106),
			new TileInfo(2, 104),
			new TileInfo(2, 103),
			new TileInfo(2, 102),
			new TileInfo(2, 101)
		}, 6f, AnimType.Loop);
		Tile.AnimateTile(new TileInfo(2, 131), new TileInfo[16]
		{
			new TileInfo(2, 131),
			new TileInfo(2, 131),
			new TileInfo(2, 131),
			new TileInfo(2, 131),
			new TileInfo(2, 131),
			new TileInfo(2, 131),
			new TileInfo(2, 131),
			new TileInfo(2, 131),
			new TileInfo(2, 131),
			new TileInfo(2, 131),
			new TileInfo(2, 136),
			new TileInfo(2, 137),
			new TileInfo(2, 135),
			new TileInfo(2, 134),
			new TileInfo(2, 133),
			new TileInfo(2, 132)
		}, 6f, AnimType.Loop);
		Tile.AnimateTile(new TileInfo(2, 125), 6, 12f, AnimType.Loop);
		Tile.AnimateTile(new TileInfo(2, 107), 12, 4.5f, AnimType.Loop);
	}

	/// <summary>
	/// Derives one font size for both speech panels from the screen size. At 1920×1080: width 0.32
	/// × 1920 × 0.88 = 540.67, height 0.4 × 1080 × 0.52 = 224.64, square root of the area ≈ 348.5.
	/// Dividing by 7 gives 49.8, which the int cast truncates to 49.
	/// </summary>
	private void choose_font_sizes()
	{
		float textwidth = 0.32f * (float)Screen.width * 0.88f;
		float textheight = 0.4f * (float)Screen.height * 0.52f;
		float textarea = textwidth * textheight;
		int fontsize = (int)(Mathf.Sqrt(textarea) / 7f);
		left_fontsize = fontsize;
		right_fontsize = fontsize;
		SpeechLeftText.GetComponent<Text>().fontSize = fontsize;
		SpeechRightText.GetComponent<Text>().fontSize = fontsize;
	}

	/// <summary>
	/// Replaces each registered button's sprite with one chosen by pic_ref. pic_ref must already be
	/// assigned, which initiate_my_stuff does before calling this.
	/// </summary>
	private void choose_button_sizes()
	{
		for (int i = 0; i < to_be_sized_medium_buttons.Count; i++)
		{
			to_be_sized_medium_buttons[i].GetComponent<Image>().sprite = pic_ref.sized_medium_button();
		}
		for (int j = 0; j < to_be_sized_big_buttons.Count; j++)
		{
			to_be_sized_big_buttons[j].GetComponent<Image>().sprite = pic_ref.sized_big_button(false);
		}
		for (int k = 0; k < to_be_sized_big_buttons_LARGE.Count; k++)
		{
			to_be_sized_big_buttons_LARGE[k].GetComponent<Image>().sprite = pic_ref.sized_big_button(true);
		}
	}

	/// <summary>
	/// Resizes the three speech panels only once. The flag is cleared in Start, so a new instance
	/// sizes them again.
	/// </summary>
	private void check_pickgameslot_size()
	{
		if (!pickgameslotpanelsized)
		{
			pickgameslotpanelsized = true;
			makeRectfit32(SpeechLeftPanel, 6);
			makeRectfit32(SpeechRightPanel, 6);
			makeRectfit32(SpeechBottomPanel, 6);
		}
	}

	/// <summary>
	/// Fetches component references from DM and SceneMgr, hides both speech bubbles and fills the
	/// character placement list. Sizing runs last because choose_button_sizes needs pic_ref from
	/// the first line.
	/// </summary>
	public void initiate_my_stuff()
	{
		pic_ref = DM.GetComponent<ImageReferencer>();
		Music_mgr = SceneMgr.GetComponent<MusicMgr>();
		quest_ref = DM.GetComponent<QuestReferencer>();
		game_data = DM.GetComponent<Gamedata>();
		players = game_data.player_data;
		party = game_data.party_data;
		hide_left_talk();
		hide_right_talk();
		// Six slots in two rows of three: x 25 to 27, first at y 26, then at y 25.
		ch_pl_pos = new List<Int2>();
		ch_pl_pos.Add(new Int2(25, 26));
		ch_pl_pos.Add(new Int2(26, 26));
		ch_pl_pos.Add(new Int2(27, 26));
		ch_pl_pos.Add(new Int2(25, 25));
		ch_pl_pos.Add(new Int2(26, 25));
		ch_pl_pos.Add(new Int2(27, 25));
		choose_font_sizes();
		choose_button_sizes();
	}

	/// <summary>
	/// Copies the params arguments into a new list. Calling it with no arguments returns an empty
	/// list.
	/// </summary>
	private List<int> create_intlist(params int[] intlist)
	{
		List<int> list = new List<int>();
		foreach (int item in intlist)
		{
			list.Add(item);
		}
		return list;
	}

	private void Start()
	{
		pickgameslotpanelsized = false;
	}

	/// <summary>
	/// Fires at most one step per frame, and only after Time.time passes sequencetrigger. The flag
	/// is cleared first, so a sequence continues only if the called step method sets it again, as
	/// progress_prologue does.
	/// </summary>
	private void Update()
	{
		if (going_through_timed_sequence && Time.time > sequencetrigger)
		{
			going_through_timed_sequence = false;
			// Matching is exact and case-sensitive, so the instruction string must be spelled
			// exactly as written here, including spaces and capitals.
			if (sequence_instructions.Equals("prologue"))
			{
				progress_prologue();
			}
			else if (sequence_instructions.Equals("epilogue"))
			{
				progress_epilogue();
			}
			else if (sequence_instructions.Equals("chapter3chaosstart"))
			{
				progress_chapter3chaosstart();
			}
			else if (sequence_instructions.Equals("chapter3prisonbreak"))
			{
				progress_chapter3prisonbreak();
			}
			else if (sequence_instructions.Equals("chapter3fleeingchaos"))
			{
				progress_chapter3fleeingchaos();
			}
			else if (sequence_instructions.Equals("Wortasarrival"))
			{
				progress_Wortasarrival();
			}
			else if (sequence_instructions.Equals("tothecastle"))
			{
				progress_tothecastle();
			}
			else if (sequence_instructions.Equals("castle to Tartessos"))
			{
				progress_travel_castle_to_Tartessos();
			}
			else if (sequence_instructions.Equals("Tartessos to Bracya"))
			{
				progress_travel_Tartessos_to_Bracya();
			}
			else if (sequence_instructions.Equals("Tartessos to castle"))
			{
				progress_travel_Tartessos_to_castle();
			}
			else if (sequence_instructions.Equals("Tartessos to horse island"))
			{
				progress_travel_Tartessos_to_horse_island();
			}
			else if (sequence_instructions.Equals("horse island to Tartessos"))
			{
				progress_travel_horse_island_to_Tartessos();
			}
			else if (sequence_instructions.Equals("Tartessos to sandy isles"))
			{
				progress_travel_Tartessos_to_sandy_isles();
			}
			else if (sequence_instructions.Equals("Sandy isles to Tartessos"))
			{
				progress_travel_Sandy_isles_to_Tartessos();
			}
			else if (sequence_instructions.Equals("Bracya to Tartessos"))
			{
				progress_travel_Bracya_to_Tartessos();
			}
			else if (sequence_instructions.Equals("druid meets archmage"))
			{
				progress_druid_meets_archmage();
			}
			else if (sequence_instructions.Equals("first node"))
			{
				progress_first_node();
			}
			else if (sequence_instructions.Equals("first node corruption"))
			{
				progress_first_node_corruption();
			}
			else if (sequence_instructions.Equals("second node corruption"))
			{
				progress_second_node_corruption();
			}
			else if (sequence_instructions.Equals("elf revival"))
			{
				progress_elf_revival();
			}
			else if (sequence_instructions.Equals("endfight"))
			{
				progress_endfight();
			}
			else if (sequence_instructions.Equals("aftermath"))
			{
				progress_aftermath();
			}
			else if (sequence_instructions.Equals("Zalaan monologue"))
			{
				progress_Zalaan_monologue();
			}
			else
			{
				// The flag was already cleared, so an unknown instruction logs once and the
				// sequence stops instead of retrying every frame.
				Debug.LogWarning("unknown cinematic instructions: " + sequence_instructions);
			}
		}
	}

	/// <summary>
	/// Same copying helper as create_intlist, for strings. No arguments yields an empty list.
	/// </summary>
	private List<string> create_list(params string[] stringlist)
	{
		List<string> list = new List<string>();
		foreach (string item in stringlist)
		{
			list.Add(item);
		}
		return list;
	}
}
