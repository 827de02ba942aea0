/*
 * Runs seven timed cutscenes as step machines over the shared movie_step counter. Each call runs
 * the switch case for the current step, stores in sequencetrigger the Time.time when the next step
 * is due, and normally advances movie_step. A step that sets dojump leaves movie_step unchanged so
 * it runs again, and temp_repeater counts those repeats for walks and camera pans. When movie_step
 * passes the last case, timenext stays 0, which clears going_through_timed_sequence and calls
 * leave_cinematics. The dialogue scenes fill actor slots 2 to 7 from the six party members'
 * portraits, and two of them read quest status to add actors or pick lines.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class CinematicsManager : ManagersThatResizeStuff {

	/// <summary>
	/// Plays the node-corruption scene. Actor 0 walks in, speaks, and is redrawn as a new
	/// character. A spreading tile effect and a portal tile follow, and the party walks off. The
	/// party then reappears near (221,100), actors 8 and 9 talk, and quests 183 and 173 are
	/// registered. Step 80 has no case, so it ends the scene.
	/// </summary>
	void progress_second_node_corruption()
	{
		// Stays 0 only when no case matches movie_step, and a 0 here is what ends the scene in the
		// tail below.
		float timenext = 0f;
		going_through_timed_sequence = true;
		// Set by repeating steps so that movie_step is not advanced and the same case runs again
		// on the next trigger.
		bool dojump = false;
		switch (movie_step) {
		case 0:	
			Music_mgr.play_ambience_music(28);
			// Slots 2 to 7 hold party members 0 to 5. Every branch below sets both the map
			// picture, given as sheet and index, and the speaker portrait index.
			for (int i=0;i<6;i++) {
				actors[i+2].picture = new SpriteTile.Int2(9,players[i].plclass);
				actors[i+2].speaker_image = players[i].plclass+7;
				// With god_singleplayerrun, only player 0 (i<1) gets the fixed picture (11,181)
				// and portrait 291, and the rest fall through to the normal choice. The single &
				// evaluates i<1 in every case.
				if (party.god_singleplayerrun==true & i<1) {
					actors[i+2].picture = new SpriteTile.Int2(11,181);
					actors[i+2].speaker_image = 291;
				} else if (players[i].plpic_index>0) {
					// Portrait indices 1 to 5 step through blocks of 40 sprites and 22 portraits.
					// For example, plpic_index 2 with plclass 3 gives picture (9,203) and speaker
					// image 57.
					if (players[i].plpic_index<6) {
						actors[i+2].picture = new SpriteTile.Int2(9,players[i].plclass+160+40*(players[i].plpic_index-1));
						actors[i+2].speaker_image = players[i].plclass + 10 + 22 * players[i].plpic_index;
					} else if (players[i].plpic_index==6) {
						actors[i+2].picture = new SpriteTile.Int2(9,players[i].plclass+160+40*(players[i].plpic_index-1));
						actors[i+2].speaker_image = players[i].plclass + 148 + 22 * (players[i].plpic_index-6);
					} else {
						actors[i+2].picture = new SpriteTile.Int2(2,players[i].plclass+200+40*(players[i].plpic_index-7));
						actors[i+2].speaker_image = players[i].plclass + 148 + 22 * (players[i].plpic_index-6);
					}
				} else {
					actors[i+2].picture = new SpriteTile.Int2(9,players[i].plclass);
					actors[i+2].speaker_image = players[i].plclass+7;
				}
				actors[i+2].speaker_name = ""+players[i].playername;
				draw_actor(i+2);
			}
			timenext = 0.5f;
			break;
		case 1:	
			talk_LOTS_left(7,"\nI have a bad feeling about this...\n");
			timenext = 3.35f;
			break;
		case 2:	
			Music_mgr.play_fight_sound ("explode");
			SpriteTile.Tile.SetTile(new SpriteTile.Int2(101,95),1,new SpriteTile.TileInfo(2,131));
			timenext = 1.35f;
			break;
		case 3:	
			hide_left_talk();
			timenext = 0.35f;
			break;
		case 4:	
			draw_actor(0);
			timenext = 0.25f;
			// Primes the counter that step 5 reads.
			temp_repeater = 1;
			break;
		// Repeats while the counter is below 16. Values 1 to 4 walk actor 0 left four times, and
		// values 5 to 15 walk it down eleven times, each 0.24 s apart. At 16 neither branch runs,
		// dojump stays false, and the step advances after one more 0.24 s wait.
		case 5:
			if (temp_repeater<5) {
				temp_repeater += 1;
				dojump = true;
				move_actor_left(0);
			} else if (temp_repeater<16) {
				temp_repeater += 1;
				dojump = true;
				move_actor_down(0);
			}
			timenext = 0.24f;
			break;
		case 6:	
			talk_LOTS_left(0,"So, you are doing it again...");
			timenext = 5.65f;
			break;
		case 7:	
			hide_left_talk();
			timenext = 0.55f;
			break;
		case 8:	
			talk_LOTS_left(0,"The first time, that was a surprise.");
			timenext = 6.65f;
			break;
		case 9:	
			hide_left_talk();
			timenext = 0.55f;
			break;
		case 10:	
			talk_LOTS_left(0,"It does weaken me, losing a power node.");
			timenext = 6.65f;
			break;
		case 11:	
			hide_left_talk();
			timenext = 0.55f;
			break;
		case 12:	
			talk_LOTS_left(0,"But making something weaker without killing it... will make it more resilient!");
			timenext = 11.65f;
			break;
		case 13:	
			hide_left_talk();
			// Actor 1 is drawn here because it speaks from the right in the next step.
			draw_actor(1);
			timenext = 0.55f;
			break;
		case 14:	
			Music_mgr.play_spell_sound ("ghost curse");
			talk_LOTS_right(1,"I won't let you win again!");
			timenext = 8.35f;
			break;
		case 15:	
			hide_right_talk();
			timenext = 0.25f;
			break;
		case 16:	
			talk_LOTS_left(0,"It was news to me that demons could absorb power.");
			timenext = 8.2f;
			break;
		case 17:	
			hide_left_talk();
			timenext = 0.55f;
			break;
		case 18:	
			talk_LOTS_left(0,"A very useful feat. Hence, demon, you will not lose.");
			timenext = 8.2f;
			break;
		case 19:	
			hide_left_talk();
			timenext = 0.55f;
			break;
		case 20:	
			talk_LOTS_left(0,"You will win.\n\nWith me!");
			timenext = 6.2f;
			break;
		case 21:	
			hide_left_talk();
			timenext = 0.25f;
			break;
		case 22:	
			move_actor_down(0);
			timenext = 0.2f;
			break;
		case 23:	
			move_actor_down(0);
			// Actor 0 keeps its slot and position but gets a new picture, portrait and name, so
			// every later line that passes 0 speaks as this new character.
			actors[0].picture = new SpriteTile.Int2(6,309);
			actors[0].speaker_image = 288;
			actors[0].speaker_name = "Chaos Demon Lord";
			draw_actor(0);
			timenext = 0.2f;
			break;
		case 24:	

			// Places the same layer-3 tile on the four diagonal neighbours of (101,96), one tile
			// out.
			SpriteTile.Tile.SetTile(new SpriteTile.Int2(102,97),3,new SpriteTile.TileInfo(11,242));
			SpriteTile.Tile.SetTile(new SpriteTile.Int2(102,95),3,new SpriteTile.TileInfo(11,242));
			SpriteTile.Tile.SetTile(new SpriteTile.Int2(100,97),3,new SpriteTile.TileInfo(11,242));
			SpriteTile.Tile.SetTile(new SpriteTile.Int2(100,95),3,new SpriteTile.TileInfo(11,242));
			timenext = 0.2f;
			break;
		case 25:	
			SpriteTile.Tile.DeleteTile(new SpriteTile.Int2(102,97),3);
			SpriteTile.Tile.DeleteTile(new SpriteTile.Int2(102,95),3);
			SpriteTile.Tile.DeleteTile(new SpriteTile.Int2(100,97),3);
			SpriteTile.Tile.DeleteTile(new SpriteTile.Int2(100,95),3);
			// After the inner four are deleted, the ring reappears two tiles out from (101,96).
			// Step 26 removes it, giving a two-frame outward pulse at 0.2 s per frame.
			SpriteTile.Tile.SetTile(new SpriteTile.Int2(103,98),3,new SpriteTile.TileInfo(11,242));
			SpriteTile.Tile.SetTile(new SpriteTile.Int2(103,94),3,new SpriteTile.TileInfo(11,242));
			SpriteTile.Tile.SetTile(new SpriteTile.Int2(99,98),3,new SpriteTile.TileInfo(11,242));
			SpriteTile.Tile.SetTile(new SpriteTile.Int2(99,94),3,new SpriteTile.TileInfo(11,242));
			timenext = 0.2f;
			break;
		case 26:
			SpriteTile.Tile.DeleteTile(new SpriteTile.Int2(103,98),3);
			SpriteTile.Tile.DeleteTile(new SpriteTile.Int2(103,94),3);
			SpriteTile.Tile.DeleteTile(new SpriteTile.Int2(99,98),3);
			SpriteTile.Tile.DeleteTile(new SpriteTile.Int2(99,94),3);
			timenext = 2.35f;
			break;
		case 27:	
			talk_LOTS_left(0,"\nThis feels GOOD!!\n");
			timenext = 3.2f;
			break;
		case 28:
			// Puts tile (2,57) on layer 3 at (101,92). Step 42 places the same tile at (221,100),
			// where the party reappears.
			SpriteTile.Tile.SetTile(new SpriteTile.Int2(101,92),3,new SpriteTile.TileInfo(2,57));
			timenext = 2.05f;
			break;
		case 29:	
			talk_LOTS_right(7,"The portal has opened, we should leave!");
			timenext = 3.25f;
			break;
		case 30:	
			// Steps 30 to 39 walk the six party slots off in a staggered order, 0.1 s apart,
			// hiding each slot one or two steps after its last move.
			move_actor_down(6);
			hide_left_talk();
			timenext = 0.1f;
			break;
		case 31:	
			move_actor_down(7);
			talk_LOTS_left(0,"RUN, FOOLS.\nYOU WILL RETURN...\nTO YOUR DOOM!");
			timenext = 0.1f;
			break;
		case 32:	
			move_actor_down(5);
			timenext = 0.1f;
			break;
		case 33:	
			hide_actor(6);
			move_actor_down(3);
			timenext = 0.1f;
			break;
		case 34:	
			move_actor_down(4);
			move_actor_left(7);
			timenext = 0.1f;
			break;
		case 35:	
			hide_actor(7);
			move_actor_down(2);
			move_actor_right(5);
			timenext = 0.1f;
			break;
		case 36:	
			hide_actor(5);
			move_actor_down(3);
			timenext = 0.1f;
			break;
		case 37:	
			hide_actor(3);
			move_actor_left(4);
			timenext = 0.1f;
			break;
		case 38:	
			hide_actor(4);
			move_actor_right(2);
			timenext = 0.1f;
			break;
		case 39:	
			hide_actor(2);
			hide_right_talk();
			timenext = 5.1f;
			break;
		case 40:	
			Music_mgr.play_spell_sound ("teleport");
			timenext = 0.5f;
			break;
		// Cuts to a second location: the music stops, slots 8 and 9 are drawn, and
		// set_tileposition moves the view to (221,104).
		case 41:	
			hide_left_talk();
			Music_mgr.stop_music();
			draw_actor(8);
			draw_actor(9);
			set_tileposition(221,104);
			timenext = 0.15f;
			break;
		case 42:
			Music_mgr.play_ambience_music(15);
			SpriteTile.Tile.SetTile(new SpriteTile.Int2(221,100),3,new SpriteTile.TileInfo(2,57));
			timenext = 0.2f;
			break;
		case 43:	
			// Each party slot is placed at (221,100) before it is drawn, then stepped away so the
			// next one can appear on the same tile. Steps 43 to 55 bring out slots 2, 3, 4, 5, 7
			// and 6 in that order.
			move_actor (2, true, new SpriteTile.Int2(221,100));
			draw_actor(2);
			timenext = 0.1f;
			break;
		case 44:	
			move_actor_left(2);
			timenext = 0.1f;
			break;
		case 45:	
			move_actor (3, true, new SpriteTile.Int2(221,100));
			draw_actor(3);
			timenext = 0.1f;
			break;
		case 46:	
			move_actor_up(3);
			timenext = 0.1f;
			break;
		case 47:	
			move_actor_up(2);
			move_actor (4, true, new SpriteTile.Int2(221,100));
			draw_actor(4);
			timenext = 0.1f;
			break;
		case 48:	
			move_actor_right(4);
			timenext = 0.1f;
			break;
		case 49:	
			move_actor (5, true, new SpriteTile.Int2(221,100));
			draw_actor(5);
			timenext = 0.1f;
			break;
		case 50:	
			move_actor_up(2);
			move_actor_up(4);
			timenext = 0.1f;
			break;
		case 51:	
			move_actor_left(5);
			move_actor_up(3);
			move_actor (7, true, new SpriteTile.Int2(221,100));
			draw_actor(7);
			timenext = 0.1f;
			break;
		case 52:	
			move_actor_up(4);
			move_actor_right(7);
			timenext = 0.1f;
			break;
		case 53:	
			move_actor (6, true, new SpriteTile.Int2(221,100));
			draw_actor(6);
			move_actor_up(5);
			timenext = 0.1f;
			break;
		case 54:	
			move_actor_up(7);
			timenext = 0.1f;
			break;
		case 55:	
			move_actor_up(6);
			timenext = 0.1f;
			break;
		case 56:	
			SpriteTile.Tile.DeleteTile(new SpriteTile.Int2(183,100),3);
			timenext = 0.8f;
			break;
		case 57:
			talk_LOTS_left(8,"Glad to see you safely back. We felt a strange change in the power balance...");
			timenext = 9.1f;
			break;
		case 58:	
			hide_left_talk();
			timenext = 0.4f;
			break;
		case 59:
			talk_LOTS_right(7,"The chaos lord has merged with the demon! I doubt the power is removed from his reach.");
			timenext = 9.1f;
			break;
		case 60:	
			hide_right_talk();
			timenext = 0.6f;
			break;
		case 61:
			talk_LOTS_left(9,"Indeed. Rather, it seems he has chosen to hold on to it by becoming part demon himself.");
			timenext = 9.1f;
			break;
		case 62:	
			hide_left_talk();
			timenext = 0.4f;
			break;
		case 63:
			talk_LOTS_left(8,"Bideaven's findings make for bad news then. He sensed that the power nodes were merging.");
			timenext = 11.1f;
			break;
		case 64:	
			hide_left_talk();
			timenext = 0.4f;
			break;
		case 65:
			talk_LOTS_right(9,"I believe he is now a singular threat. And being a demon, he may share their weaknesses. One of them is they are delusional and think they are invincible.");
			timenext = 12.1f;
			break;
		case 66:	
			hide_right_talk();
			timenext = 0.4f;
			break;
		case 67:
			talk_LOTS_right(9,"We won't have trouble tracking his location now that he embodies the power imbalance. But we shall not rush our next move.");
			timenext = 11.1f;
			break;
		case 68:	
			hide_right_talk();
			timenext = 0.4f;
			break;
		case 69:
			talk_LOTS_right(9,"In his demon form, we can and need to defeat him in battle. We cannot teleport whole armies, but we should also not just send you.");
			timenext = 11.1f;
			break;
		case 70:	
			hide_right_talk();
			timenext = 0.4f;
			break;
		case 71:
			talk_LOTS_right(9,"Speak to the powerful races and guilds. We should assemble the most powerful allies we can. Do not attempt this fight lightly.");
			timenext = 12.1f;
			break;
		case 72:	
			hide_right_talk();
			timenext = 0.4f;
			break;
		case 73:
			talk_LOTS_right(9,"Druids, dwarves, knights, even supernatural allies if you can convince any to help us. Ask them to become an ALLY."+
			                "And seek out your best equipment and training.");
			timenext = 13.1f;
			break;
		case 74:	
			hide_right_talk();
			timenext = 0.4f;
			break;
		case 75:
			talk_LOTS_right(9,"We archmages cannot leave our post, but I will let you join our guild if you wish.");
			timenext = 9.1f;
			break;
		case 76:	
			hide_right_talk();
			timenext = 0.4f;
			break;
		case 77:
			talk_LOTS_right(9,"And Vadegosr in the tower will let you use our portals to get around the realm. "+
			                "We will open here as well once you have spoken to him.");
			// Quest 183 is registered while this line is on screen. Quest 173 follows in step 79,
			// after the text is hidden.
			party.register_new_quest_and_timestamp (183);
			timenext = 12.1f;
			break;
		case 78:	
			hide_right_talk();
			timenext = 0.4f;
			break;
		case 79:	
			// Last scripted step. After its 0.2 s, movie_step is 80, no case matches, timenext
			// stays 0, and the scene closes.
			party.register_new_quest_and_timestamp (173);
			timenext = 0.2f;
			break;
		}
	
		// A positive delay schedules the next step at Time.time+timenext and advances movie_step
		// unless the step asked to repeat. A zero delay means the script has run out, so the
		// timed-sequence flag is cleared and the cinematic is left.
		if (timenext>0f) {
			sequencetrigger = Time.time+timenext;
			if (!dojump) movie_step++;
		} else {
			going_through_timed_sequence = false;
			leave_cinematics();
		}
	}

	/// <summary>
	/// Plays the opening of the final fight. It draws the party, actors 0 and 8 to 11, and one
	/// extra actor for each finished ally quest. Actor 0 then speaks four lines, the second chosen
	/// by how many allies came. Step 9 has no case and ends the scene.
	/// </summary>
	void progress_endfight()
	{
		float timenext = 0f;
		going_through_timed_sequence = true;
		bool dojump = false;
		switch (movie_step) {
		case 0:	
			Music_mgr.play_ambience_music(27);
			// Declared outside the loops because the ally loop below reuses it.
			int i;
			for (i=0;i<6;i++) {
				// Fills slots 2 to 7 with the same portrait rules as the node-corruption scene.
				actors[i+2].picture = new SpriteTile.Int2(9,players[i].plclass);
				actors[i+2].speaker_image = players[i].plclass+7;
				if (party.god_singleplayerrun==true & i<1) {
					actors[i+2].picture = new SpriteTile.Int2(11,181);
					actors[i+2].speaker_image = 291;
				} else if (players[i].plpic_index>0) {
					if (players[i].plpic_index<6) {
						actors[i+2].picture = new SpriteTile.Int2(9,players[i].plclass+160+40*(players[i].plpic_index-1));
						actors[i+2].speaker_image = players[i].plclass + 10 + 22 * players[i].plpic_index;
					} else if (players[i].plpic_index==6) {
						actors[i+2].picture = new SpriteTile.Int2(9,players[i].plclass+160+40*(players[i].plpic_index-1));
						actors[i+2].speaker_image = players[i].plclass + 148 + 22 * (players[i].plpic_index-6);
					} else {
						actors[i+2].picture = new SpriteTile.Int2(2,players[i].plclass+200+40*(players[i].plpic_index-7));
						actors[i+2].speaker_image = players[i].plclass + 148 + 22 * (players[i].plpic_index-6);
					}
				} else {
					actors[i+2].picture = new SpriteTile.Int2(9,players[i].plclass);
					actors[i+2].speaker_image = players[i].plclass+7;
				}
				actors[i+2].speaker_name = ""+players[i].playername;
				draw_actor(i+2);
			}
			// Ally actors appended below take the indices after whatever the actors list already
			// holds.
			draw_actors (create_intlist(new int[] {0,8,9,10,11}));
			// Reset in step 0 so the count reflects only the allies added in this run; step 3
			// reads it.
			allycount = 0;
			// The four lists are parallel. Entry k gives one ally's quest id, its sprite index on
			// sheet 9, and its x and y tile position, so all four must keep 12 entries in matching
			// order.
			List<int> q_ally_queststring = create_intlist(new int[] {174,175,176,177,178,179,
				180,181,182,185,186,187});
			List<int> ally_spritenum = create_intlist(new int[] {353,151,352,318,329,376,
				355,229,192,356,257,32});
			List<int> offset_xs = create_intlist(new int[] {55,56,54,54,57,54,58,58,54,
				57,55,56});
			List<int> offset_ys = create_intlist(new int[] {102,103,97,103,101,102,100,99,
				100,97,97,98});
			for (i=0;i<12;i++) {
				// An ally counts when its quest is "fulfilled" or "rewarded", and the single |
				// calls what_is_queststatus twice even when the first test passes. If only quests
				// 174 and 181 qualify, actors are appended at (55,102) and (58,99) and allycount
				// ends at 2.
				if (party.what_is_queststatus(q_ally_queststring[i]).Equals("fulfilled") |
					party.what_is_queststatus(q_ally_queststring[i]).Equals("rewarded")) {
					// The new actor is appended to the end of actors, so actors.Count-1 is its
					// index.
					actors.Add(new protagonist(new SpriteTile.Int2(offset_xs[i],offset_ys[i]),new SpriteTile.Int2(9,ally_spritenum[i]),0,"noname"));
					draw_actor(actors.Count-1);
					allycount++;
				}
			}
			// Shows tile (2,57) on layer 1 at (52,100) until step 2 deletes it.
			SpriteTile.Tile.SetTile(new SpriteTile.Int2(52,100),1,new SpriteTile.TileInfo(2,57));
			timenext = 0.5f;
			break;
		case 1:	
			talk_LOTS_right(0,"And here you are. So you are still convinced you are fighting the right cause...");
			timenext = 9.35f;
			break;
		case 2:	
			hide_right_talk();
			SpriteTile.Tile.DeleteTile(new SpriteTile.Int2(52,100),1);
			timenext = 0.35f;
			break;
		case 3:	
			// Branches on allycount. The values 0 and 1 have their own wording, 2 to 4 insert the
			// number (3 gives "more than 3 allies"), and 5 or more switch to a different line.
			if (allycount==0) {
				talk_LOTS_right(0,"Don't you think some allies would have joined if that were the case?");
			} else if (allycount==1) {
				talk_LOTS_right(0,"Don't you think more than one ally would have joined if that were the case?");
			} else if (allycount < 5) {
				talk_LOTS_right(0,"Don't you think more than "+allycount+" allies would have joined if that were the case?");
			} else {
				talk_LOTS_right(0,"Even won over a few friends to think the same. A shame, really.");
			}
			timenext = 9.35f;
			break;
		case 4:	
			hide_right_talk();
			timenext = 0.35f;
			break;
		case 5:	
			talk_LOTS_right(0,"The archmages now have direct power over you, it seems.");
			timenext = 9.35f;
			break;
		case 6:	
			hide_right_talk();
			timenext = 0.35f;
			break;
		case 7:	
			talk_LOTS_right(0,"Just proves my point, you all must be stopped. You made your choice, now meet your fate!");
			timenext = 10.05f;
			break;
		case 8:	
			hide_right_talk();
			timenext = 1.05f;
			break;
		}

		if (timenext>0f) {
			sequencetrigger = Time.time+timenext;
			if (!dojump) movie_step++;
		} else {
			going_through_timed_sequence = false;
			leave_cinematics();
		}
	}

	/// <summary>
	/// Plays the closing scene after the final fight. It redraws the party and actor 0 and adds a
	/// dead-ally actor when quest 174 is fulfilled. It checks a party-setting achievement while
	/// actor 0 speaks, then shows the final statistics panel at step 7. Step 8 has no case and ends
	/// the scene 125.5 s later.
	/// </summary>
	void progress_aftermath()
	{
		float timenext = 0f;
		going_through_timed_sequence = true;
		bool dojump = false;
		switch (movie_step) {
		case 0:	
			Music_mgr.play_ambience_music(27);
			// Fills slots 2 to 7 with the same portrait rules as the node-corruption scene.
			for (int i=0;i<6;i++) {
				actors[i+2].picture = new SpriteTile.Int2(9,players[i].plclass);
				actors[i+2].speaker_image = players[i].plclass+7;
				if (party.god_singleplayerrun==true & i<1) {
					actors[i+2].picture = new SpriteTile.Int2(11,181);
					actors[i+2].speaker_image = 291;
				} else if (players[i].plpic_index>0) {
					if (players[i].plpic_index<6) {
						actors[i+2].picture = new SpriteTile.Int2(9,players[i].plclass+160+40*(players[i].plpic_index-1));
						actors[i+2].speaker_image = players[i].plclass + 10 + 22 * players[i].plpic_index;
					} else if (players[i].plpic_index==6) {
						actors[i+2].picture = new SpriteTile.Int2(9,players[i].plclass+160+40*(players[i].plpic_index-1));
						actors[i+2].speaker_image = players[i].plclass + 148 + 22 * (players[i].plpic_index-6);
					} else {
						actors[i+2].picture = new SpriteTile.Int2(2,players[i].plclass+200+40*(players[i].plpic_index-7));
						actors[i+2].speaker_image = players[i].plclass + 148 + 22 * (players[i].plpic_index-6);
					}
				} else {
					actors[i+2].picture = new SpriteTile.Int2(9,players[i].plclass);
					actors[i+2].speaker_image = players[i].plclass+7;
				}
				actors[i+2].speaker_name = ""+players[i].playername;
				draw_actor(i+2);
			}
			draw_actors (create_intlist(new int[] {0}));
			// Only the "fulfilled" status adds this actor, unlike the endfight check, which also
			// accepts "rewarded". The actor is placed at (174,32) with picture (4,100).
			if (party.what_is_queststatus(174).Equals("fulfilled")) {
				actors.Add(new protagonist(new SpriteTile.Int2(174,32),new SpriteTile.Int2(4,100),0,"dead ally"));
				draw_actor(actors.Count-1);
			}
			SpriteTile.Tile.SetTile(new SpriteTile.Int2(52,100),1,new SpriteTile.TileInfo(2,57));
			timenext = 0.5f;
			break;
		case 1:	
			talk_LOTS_right(0,"Alas, I stand defeated. Chaos will lose its order.");
			// The achievement check runs only when fixed party settings exist. SaveLoadScript
			// returns the achievement text, where an empty string means none was met, and the
			// popup is also suppressed when hide_all_popups is set.
			if (party.are_there_fixed_partysettings()) {
				Debug.Log ("checking existing fixed settings!");
				string ch_name = party.what_is_partysetting_challengename ();
				string ach_gotmet = DM.GetComponent<SaveLoadScript>().check_after_game_finished_with_partysetting(ch_name);
				if (!ach_gotmet.Equals(string.Empty)&&!DM.GetComponent<SaveLoadScript>().hide_all_popups) {
					SceneMgr.GetComponent<PopupManager>().popup_MapMood("ACHIEVEMENT MET:\n"+ach_gotmet,false,"gold");
					
				}
			} else Debug.Log ("NO existing fixed settings to check.");
			timenext = 9.35f;
			break;
		case 2:	
			hide_right_talk();
			timenext = 0.35f;
			break;
		case 3:	
			talk_LOTS_right(0,"But maybe this is needed to open your eyes at least.");
			timenext = 9.35f;
			break;
		case 4:	
			hide_right_talk();
			timenext = 0.35f;
			break;
		case 5:	
			talk_LOTS_right(0,"One day you may see the danger of the endless power lust...");
			timenext = 9.35f;
			break;
		case 6:	
			hide_right_talk();
			timenext = 2.35f;
			break;
		case 7:	//the end: YOU WON THE GAME MESSAGE. 
			Music_mgr.stop_music();
			Music_mgr.play_fanfare_sound();
			// Shows the skip button and turns on the "skip cinematics" key for the 125.5 s wait
			// set below.
			SkipBtn.SetActive (true);
			SceneMgr.GetComponent<SceneManagement>().change_key_active("skip cinematics",true);
			// Integer division truncates, so a totalgametime of 1000 gives 3 days.
			int daycount = party.totalgametime/280;
			// Starts at -6, so the six summed levels are reported minus one each. All six at level
			// 10 give 54 levels advanced.
			int levelcount = -6+0+0+0+0+0;
			int dmgdealt = 0;
			int dmgtaken = 0;
			int deatpcount = 0;
			int mobkillcount = 0;
			// Sums the level and the four fact counters over all six party members.
			for (int i=0;i<6;i++) {
				levelcount = levelcount+players[i].pllevel;
				dmgdealt = dmgdealt+players[i].facts_damage_dealt;
				dmgtaken = dmgtaken+players[i].facts_damage_taken;
				deatpcount = deatpcount+players[i].facts_deaths;
				mobkillcount = mobkillcount+players[i].facts_mobkills;
			}
			FinalChapter3StatsText.GetComponent<UnityEngine.UI.Text>().text = "After "+daycount+" days, and "+levelcount+
				" player levels advanced among the 6 members.\nYou killed "+mobkillcount+" monsters, had "+
				deatpcount+" player deaths,\ntook "+dmgtaken+" damage, and dealt "+dmgdealt+" damage in return.";
			FinalChapter3AnnouncementPanel.SetActive(true);
			// The panel stays up for 125.5 s. Then movie_step is 8, no case matches, and the
			// cinematic ends.
			timenext = 125.5f;
			break;
		}

		if (timenext>0f) {
			sequencetrigger = Time.time+timenext;
			if (!dojump) movie_step++;
		} else {
			going_through_timed_sequence = false;
			leave_cinematics();
		}
	}

	/// <summary>
	/// Plays a speech by actor 0 to the party: seven lines, each followed by a pause with the text
	/// hidden. Step 15 has no case and ends the scene.
	/// </summary>
	void progress_tothecastle()
	{
		float timenext = 0f;
		going_through_timed_sequence = true;
		bool dojump = false;
		switch (movie_step) {
		case 0:	
			Music_mgr.play_ambience_music(2);
			// Fills slots 2 to 7 with the same portrait rules as the node-corruption scene.
			for (int i=0;i<6;i++) {
				actors[i+2].picture = new SpriteTile.Int2(9,players[i].plclass);
				actors[i+2].speaker_image = players[i].plclass+7;
				if (party.god_singleplayerrun==true & i<1) {
					actors[i+2].picture = new SpriteTile.Int2(11,181);
					actors[i+2].speaker_image = 291;
				} else if (players[i].plpic_index>0) {
					if (players[i].plpic_index<6) {
						actors[i+2].picture = new SpriteTile.Int2(9,players[i].plclass+160+40*(players[i].plpic_index-1));
						actors[i+2].speaker_image = players[i].plclass + 10 + 22 * players[i].plpic_index;
					} else if (players[i].plpic_index==6) {
						actors[i+2].picture = new SpriteTile.Int2(9,players[i].plclass+160+40*(players[i].plpic_index-1));
						actors[i+2].speaker_image = players[i].plclass + 148 + 22 * (players[i].plpic_index-6);
					} else {
						actors[i+2].picture = new SpriteTile.Int2(2,players[i].plclass+200+40*(players[i].plpic_index-7));
						actors[i+2].speaker_image = players[i].plclass + 148 + 22 * (players[i].plpic_index-6);
					}
				} else {
					actors[i+2].picture = new SpriteTile.Int2(9,players[i].plclass);
					actors[i+2].speaker_image = players[i].plclass+7;
				}
				actors[i+2].speaker_name = ""+players[i].playername;
				draw_actor(i+2);
			}
			// Draws actor 0, the speaker of every line, together with the party slots.
			draw_actors (create_intlist(new int[] {0,2,3,4,5,6,7}));
			timenext = 1.5f;
			break;
		case 1:	
			talk_LOTS_left(0,"Welcome back adventurers. We all know of your bravery. And it brings us great joy and hope to see you alive.");
			timenext = 11.5f;
			break;
		case 2:	
			hide_left_talk();
			timenext = 1.5f;
			break;
		case 3:	
			talk_LOTS_left(0,"Your knowledge could be vital in our efforts to prevail against the evil that haunts us.");
			timenext = 10.5f;
			break;
		case 4:	
			hide_left_talk();
			timenext = 1.5f;
			break;
		case 5:	
			talk_LOTS_left(0,"You should advise the archmages of all the details. But first ...");
			timenext = 9.5f;
			break;
		case 6:	
			hide_left_talk();
			timenext = 0.5f;
			break;
		case 7:	
			talk_NORMAL_left(0,"There is even more reasons for joy, for Parnosz has awoken.");
			timenext = 9.5f;
			break;
		case 8:	
			hide_left_talk();
			timenext = 1.5f;
			break;
		case 9:	
			talk_NORMAL_left(0,"Weak still, but he must have felt your arrival.");
			timenext = 8.5f;
			break;
		case 10:	
			hide_left_talk();
			timenext = 1.5f;
			break;
		case 11:	
			talk_LOTS_left(0,"So please, take the stairs to the upper chambers in the eastern wing. The elven priest is with him.");
			timenext = 10.5f;
			break;
		case 12:	
			hide_left_talk();
			timenext = 1.5f;
			break;
		case 13:	
			talk_LOTS_left(0,"When you are done, come see me again and we will make arrangements for your journey.");
			timenext = 11.5f;
			break;
		case 14:	
			hide_left_talk();
			timenext = 1.5f;
			break;
		}
		
		if (timenext>0f) {
			sequencetrigger = Time.time+timenext;
			if (!dojump) movie_step++;
		} else {
			going_through_timed_sequence = false;
			leave_cinematics();
		}
	}

	/// <summary>
	/// Pans the screen together with actor 0 from tile (119,150). It makes 11 moves down at 0.6 s,
	/// pauses briefly, makes 35 more moves right, down and right, then holds 2.5 s. Step 5 has no
	/// case and ends the trip.
	/// </summary>
	void progress_travel_castle_to_Tartessos()
	{
		float timenext = 0f;
		going_through_timed_sequence = true;
		bool dojump = false;
		switch (movie_step) {
		case 0:
			Music_mgr.play_ambience_music(25);
			draw_actors (create_intlist(new int[] {0}));
			// Sets the tile the pan starts from before any move is made.
			tracked_tileposition = new SpriteTile.Int2(119,150);
			timenext = 2.5f;
			temp_repeater = 1;
			break;
		case 1:	
			// Counter values 1 to 11 each move down once and repeat the step. At 12 nothing moves,
			// and the step advances after a final 0.6 s.
			if (temp_repeater<12) {
				temp_repeater += 1;
				dojump = true;
				move_screen_and_actor_down(0);
			}
			timenext = 0.6f;
			break;
		case 2:	
			// Resets the counter for the longer path in step 3.
			temp_repeater = 1;
			timenext = 0.22f;
			break;
		case 3:	
			// Checked on the value before the increment: 1 to 18 move right, 19 to 22 move down,
			// and 23 to 35 move right. At 36 the step advances.
			if (temp_repeater<19) {
				temp_repeater += 1;
				dojump = true;
				move_screen_and_actor_right(0);
			} else if (temp_repeater<23) {
				temp_repeater += 1;
				dojump = true;
				move_screen_and_actor_down(0);
			} else if (temp_repeater<36) {
				temp_repeater += 1;
				dojump = true;
				move_screen_and_actor_right(0);
			}
			// Read after the increment, so the six moves that leave the counter at 2 to 7 are each
			// followed by 0.125 s, and every later move by 0.6 s.
			if (temp_repeater<8) timenext = 0.125f; else timenext = 0.6f;
			break;
		case 4:	
			timenext = 2.5f;
			break;
		}

		if (timenext>0f) {
			sequencetrigger = Time.time+timenext;
			if (!dojump) movie_step++;
		} else {
			going_through_timed_sequence = false;
			leave_cinematics();
		}
	}

	/// <summary>
	/// Pans actor 0 and the screen from (150,135) in 192 single-tile moves 0.1 s apart, alternating
	/// runs of left and down, then holds 2.5 s. Step 3 has no case and ends the trip.
	/// </summary>
	void progress_travel_Tartessos_to_Bracya()
	{
		float timenext = 0f;
		going_through_timed_sequence = true;
		bool dojump = false;
		switch (movie_step) {
		case 0:
			Music_mgr.play_ambience_music(25);
			draw_actors (create_intlist(new int[] {0}));
			tracked_tileposition = new SpriteTile.Int2(150,135);
			timenext = 2.5f;
			temp_repeater = 1;
			break;
		case 1:	
			// The outer test uses the value before the increment (1 to 192), while the direction
			// tests use the value after it (2 to 193). That gives: 2-14 left 13, 15-31 down 17,
			// 32-51 left 20, 52-88 down 37, 89-103 left 15, 104-118 down 15, 119-153 left 35,
			// 154-177 down 24, and 178-193 left 16. The totals are 99 moves left and 93 down.
			if (temp_repeater<193) {
				temp_repeater += 1;
				dojump = true;
				if (temp_repeater<15) {
					move_screen_and_actor_left(0);
				} else if (temp_repeater<32) {
					move_screen_and_actor_down(0);
				} else if (temp_repeater<52) {
					move_screen_and_actor_left(0);
				} else if (temp_repeater<89) {
					move_screen_and_actor_down(0);
				} else if (temp_repeater<104) {
					move_screen_and_actor_left(0);
				} else if (temp_repeater<119) {
					move_screen_and_actor_down(0);
				} else if (temp_repeater<154) {
					move_screen_and_actor_left(0);
				} else if (temp_repeater<178) {
					move_screen_and_actor_down(0);
				} else {
					move_screen_and_actor_left(0);
				}
			}
			// Once the counter reaches 193 nothing moves, but the step still advances after this
			// 0.1 s.
			timenext = 0.1f;
			break;
		case 2:	
			timenext = 2.5f;
			break;
		}
		
		if (timenext>0f) {
			sequencetrigger = Time.time+timenext;
			if (!dojump) movie_step++;
		} else {
			going_through_timed_sequence = false;
			leave_cinematics();
		}
	}

	/// <summary>
	/// Pans actor 0 and the screen from (168,100) in 75 single-tile moves 0.1 s apart, then holds
	/// 1.5 s. Step 3 has no case and ends the trip.
	/// </summary>
	void progress_travel_Sandy_isles_to_Tartessos()
	{
		float timenext = 0f;
		going_through_timed_sequence = true;
		bool dojump = false;
		switch (movie_step) {
		case 0:
			Music_mgr.play_ambience_music(25);
			draw_actors (create_intlist(new int[] {0}));
			tracked_tileposition = new SpriteTile.Int2(168,100);
			timenext = 2.5f;
			temp_repeater = 1;
			break;
		case 1:	
			// Each test uses the value before the increment: 1-2 left 2, 3-7 down 5, 8-27 left 20,
			// 28-52 up 25, 53-54 left 2, 55-69 up 15, and 70-75 right 6. At 76 no branch runs,
			// dojump stays false, and the step advances.
			if (temp_repeater<3) {
				temp_repeater += 1;
				dojump = true;
				move_screen_and_actor_left(0);
			} else if (temp_repeater<8) {
				temp_repeater += 1;
				dojump = true;
				move_screen_and_actor_down(0);
			} else if (temp_repeater<28) {
				temp_repeater += 1;
				dojump = true;
				move_screen_and_actor_left(0);
			} else if (temp_repeater<53) {
				temp_repeater += 1;
				dojump = true;
				move_screen_and_actor_up(0);
			} else if (temp_repeater<55) {
				temp_repeater += 1;
				dojump = true;
				move_screen_and_actor_left(0);
			} else if (temp_repeater<70) {
				temp_repeater += 1;
				dojump = true;
				move_screen_and_actor_up(0);
			} else if (temp_repeater<76) {
				temp_repeater += 1;
				dojump = true;
				move_screen_and_actor_right(0);
			}
			timenext = 0.1f;
			break;
		case 2:	
			timenext = 1.5f;
			break;
		}
		
		if (timenext>0f) {
			sequencetrigger = Time.time+timenext;
			if (!dojump) movie_step++;
		} else {
			going_through_timed_sequence = false;
			leave_cinematics();
		}
	}

}
