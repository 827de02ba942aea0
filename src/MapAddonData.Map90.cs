public partial class MapAddonData {
    /// <summary>
    /// Builds the MapClass for map 90 in one pass and returns it. It sets plain map settings first,
    /// then one spawner, a door key, two chests, fifteen triggers, the map-entry impacts and five
    /// look texts. The fields thismap, newchest and oneimpact serve as scratch slots. thismap gets
    /// a new MapClass at the start, so each call fills a fresh object. Most of the data is numbered
    /// quest ids that tie the triggers to the entry impacts further down.
    /// </summary>
    public MapClass set_map90_data() {
		int the_mapid=90;
		newchest = new MapClass.loot_specs();
		thismap = new MapClass();
		oneimpact = new MapClass.mapentry_impact();
		thismap.mapid=the_mapid;
		thismap.is_this_a_randomised_map=false;
		thismap.is_this_outdoor_map=false;
		// create_intlist turns the array into the list type the map expects; all five values here
		// are zero.
		thismap.fight_obstacle_chances=create_intlist(new int[] {0,0,0,0,0});
		// Set together with the next line: the flag turns teleporting on for encounters and
		// 219,219 is the tile it uses.
		thismap.do_encounters_just_teleport=true;
		thismap.where_to_teleport=new SpriteTile.Int2(219,219);
		thismap.music_id=20;
		thismap.mapdisplayname="A DUNGEON OF CHAOS";
		thismap.map_allows_for_sp_regen=false;
		thismap.walkmessage="You feel on edge. You are not sure if the chaos lord is distracted long enough to let you reach the node.";
		thismap.maptimescale=2;


		//monster spawners


		thismap.monsterspawners.Add(new MonsterSpawnerClass("dummy for endfight",1,1,"dormant lurker",1000,1000,16,12,1,1,9999,5,5,35,35,1000,0,1000,0));


		//locked DOORS


		thismap.keys_for_door8s["214x216"]=0;


		//loot and spellbooks given


		newchest = new MapClass.loot_specs();
		// First chest, stored under key 1: between two and five random items are drawn from the
		// four specs below, at difficulty 0.
		newchest.should_this_give_out_former_equipment=true;
		newchest.difficulty_to_get=0;
		newchest.min_rdm_items=2;
		newchest.max_rdm_items=5;

		// The four specs are the same except for the two range numbers and the last argument. That
		// last argument falls 100, 100, 50, 20 from the first spec to the last, and only the
		// fourth spec reaches up to 22500.
		newchest.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",500,4500,100));
		newchest.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",3350,9500,100));
		newchest.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",5050,12500,50));
		newchest.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",5050,22500,20));
		
		// Gold bounds for chest 1; chest 2 uses 8000 to 17025.
		newchest.min_gold=4000;
		newchest.max_gold=12025;

		newchest.minorspellbooks_chance=0;
			

		thismap.chest_specifics[1]=newchest;


		// Chest 2 gets a fresh loot_specs instead of reusing the chest 1 object, so setting its
		// fields cannot alter what was stored under key 1.
		newchest = new MapClass.loot_specs();
		newchest.should_this_give_out_former_equipment=true;
		newchest.difficulty_to_get=0;
		// Ten to sixteen items from three specs, all with last argument 100, and higher gold and
		// item bounds than chest 1.
		newchest.min_rdm_items=10;
		newchest.max_rdm_items=16;

		newchest.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",500,9500,100));
		newchest.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",3350,14500,100));
		newchest.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",5050,22500,100));

		newchest.min_gold=8000;
		newchest.max_gold=17025;

		// Both chests set minorspellbooks_chance to 0 and should_this_give_out_former_equipment to
		// true.
		newchest.minorspellbooks_chance=0;
			

		thismap.chest_specifics[2]=newchest;


		//TRIGGERS

		thismap.trigger_specs = new System.Collections.Generic.Dictionary<int, MapClass.trigger_impact>();

		// Each trigger_impact gets a key from 1 to 15 and a second argument. The same second
		// arguments, 134 to 139 and 148 to 156, are the first arguments of the
		// add_new_triggerstates calls below, which pair each with a map position. Trigger 1 lists
		// 141 and 146 to toggle and 143 to reset to ungiven.
		thismap.trigger_specs[1]=new MapClass.trigger_impact(true, 134, 1, 2, "");
		thismap.trigger_specs[1].quests_this_toggles=create_intlist(new int[] { 141,146 });
		thismap.trigger_specs[1].quests_this_resets_to_ungiven=create_intlist(new int[] { 143 });
		
		// Trigger 2 toggles 142 and resets 146, one of the quests trigger 1 toggles.
		thismap.trigger_specs[2]=new MapClass.trigger_impact(true, 135, 1, 2, "");
		thismap.trigger_specs[2].quests_this_toggles=create_intlist(new int[] { 142 });
		thismap.trigger_specs[2].quests_this_resets_to_ungiven=create_intlist(new int[] { 146 });

		// Trigger 3 toggles 143 and 145 and resets 140 and 141, the quests toggled by triggers 4
		// and 1.
		thismap.trigger_specs[3]=new MapClass.trigger_impact(true, 136, 1, 2, "");
		thismap.trigger_specs[3].quests_this_toggles=create_intlist(new int[] { 143,145 });
		thismap.trigger_specs[3].quests_this_resets_to_ungiven=create_intlist(new int[] { 140,141 });

		// Trigger 4 toggles 140 and resets four others, 141, 142, 145 and 146, to ungiven. Quests
		// 140 to 147 each open or close one tile in the entry impacts below.
		thismap.trigger_specs[4]=new MapClass.trigger_impact(true, 137, 1, 2, "");
		thismap.trigger_specs[4].quests_this_toggles=create_intlist(new int[] { 140 });
		thismap.trigger_specs[4].quests_this_resets_to_ungiven=create_intlist(new int[] { 141,142,145,146 });
		
		// Triggers 5 and 6 only toggle, touching 147 and 144, and reset nothing.
		thismap.trigger_specs[5]=new MapClass.trigger_impact(true, 138, 1, 2, "");
		thismap.trigger_specs[5].quests_this_toggles=create_intlist(new int[] { 147 });
		
		thismap.trigger_specs[6]=new MapClass.trigger_impact(true, 139, 1, 2, "");
		thismap.trigger_specs[6].quests_this_toggles=create_intlist(new int[] { 144 });

		// Triggers 7 to 14 toggle quests among 157 to 168. Several quests appear under more than
		// one trigger: 157 under triggers 7, 10 and 13, 164 under 8 and 11, 167 under 7 and 9.
		thismap.trigger_specs[7]=new MapClass.trigger_impact(true, 148, 1, 2, "");
		thismap.trigger_specs[7].quests_this_toggles=create_intlist(new int[] { 157 ,167});

		thismap.trigger_specs[8]=new MapClass.trigger_impact(true, 149, 1, 2, "");
		thismap.trigger_specs[8].quests_this_toggles=create_intlist(new int[] { 162 ,164});

		thismap.trigger_specs[9]=new MapClass.trigger_impact(true, 150, 1, 2, "");
		thismap.trigger_specs[9].quests_this_toggles=create_intlist(new int[] { 160 ,167});

		thismap.trigger_specs[10]=new MapClass.trigger_impact(true, 151, 1, 2, "");
		thismap.trigger_specs[10].quests_this_toggles=create_intlist(new int[] { 157, 159, 163 });

		thismap.trigger_specs[11]=new MapClass.trigger_impact(true, 152, 1, 2, "");
		thismap.trigger_specs[11].quests_this_toggles=create_intlist(new int[] { 158, 164  });

		thismap.trigger_specs[12]=new MapClass.trigger_impact(true, 153, 1, 2, "");
		thismap.trigger_specs[12].quests_this_toggles=create_intlist(new int[] { 161, 165, 166 });
		
		thismap.trigger_specs[13]=new MapClass.trigger_impact(true, 154, 1, 2, "");
		thismap.trigger_specs[13].quests_this_toggles=create_intlist(new int[] { 157, 165  });
		
		thismap.trigger_specs[14]=new MapClass.trigger_impact(true, 155, 1, 2, "");
		thismap.trigger_specs[14].quests_this_toggles=create_intlist(new int[] { 161, 168  });
		
		// Trigger 15 is the only one with false as the first argument and the only one with
		// requirement lists. It needs 158, 160, 161 and 165 ungiven and 157, 159, 162, 163, 164,
		// 166, 167 and 168 open, and it toggles 169. Those twelve ids are exactly 157 to 168, the
		// quests triggers 7 to 14 toggle, so each of them has one required state.
		thismap.trigger_specs[15]=new MapClass.trigger_impact(false, 156, 1, 2, "");
		thismap.trigger_specs[15].quests_this_toggles=create_intlist(new int[] { 169  });
		thismap.trigger_specs[15].quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 158 , 160, 161, 165});
		thismap.trigger_specs[15].quests_that_are_requirements_to_be_open=create_intlist(new int[] { 157 , 159, 162, 163, 164, 166, 167, 168});




		//MAPENTRY REACTION

		thismap.impacts_on_mapentry=new System.Collections.Generic.List<MapClass.mapentry_impact>();
		
		//switches for traps
		thismap.impacts_on_mapentry.Add(add_new_triggerstates(134,190,214,"skull","on"));
		// Repeats the previous call with "off". Every trigger id in this block gets an on entry
		// and an off entry at one position; here id 134 sits at 190,214.
		thismap.impacts_on_mapentry.Add(add_new_triggerstates(134,190,214,"skull","off"));
		thismap.impacts_on_mapentry.Add(add_new_triggerstates(135,198,214,"skull","on"));
		thismap.impacts_on_mapentry.Add(add_new_triggerstates(135,198,214,"skull","off"));
		thismap.impacts_on_mapentry.Add(add_new_triggerstates(136,197,204,"skull","on"));
		thismap.impacts_on_mapentry.Add(add_new_triggerstates(136,197,204,"skull","off"));
		thismap.impacts_on_mapentry.Add(add_new_triggerstates(137,191,206,"skull","on"));
		thismap.impacts_on_mapentry.Add(add_new_triggerstates(137,191,206,"skull","off"));
		thismap.impacts_on_mapentry.Add(add_new_triggerstates(138,189,206,"skull","on"));
		thismap.impacts_on_mapentry.Add(add_new_triggerstates(138,189,206,"skull","off"));
		thismap.impacts_on_mapentry.Add(add_new_triggerstates(139,199,206,"skull","on"));
		thismap.impacts_on_mapentry.Add(add_new_triggerstates(139,199,206,"skull","off"));
		// Adds the on/off pair for ids 148 to 155 (triggers 7 to 14), all at y 192. For w from 1
		// to 4, x is 196+w, giving 197 to 200. For w from 5 to 8, three more is added, giving 204
		// to 207, so x 201 to 203 get no switch. Example: w=5 gives id 152 at 204,192.
		for (int w=1; w<9;w++) {
			if (w<5) {
				thismap.impacts_on_mapentry.Add(add_new_triggerstates((147+w),(196+w),192,"skull","on"));
				thismap.impacts_on_mapentry.Add(add_new_triggerstates((147+w),(196+w),192,"skull","off"));
			} else {
				thismap.impacts_on_mapentry.Add(add_new_triggerstates((147+w),(196+w+3),192,"skull","on"));
				thismap.impacts_on_mapentry.Add(add_new_triggerstates((147+w),(196+w+3),192,"skull","off"));
			}
		}
		// Id 156 belongs to trigger 15 and sits apart from the row, at 193,188.
		thismap.impacts_on_mapentry.Add(add_new_triggerstates(156,193,188,"skull","on"));
		thismap.impacts_on_mapentry.Add(add_new_triggerstates(156,193,188,"skull","off"));


		// From here each quest 140 to 147 gets two entry impacts at one spot: while open the tile
		// is removed, while ungiven it is set. Removal strings hold three x-separated numbers and
		// setting strings hold five, the first three equal to the removal string. For 140 the spot
		// is 1x190x215.
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 140 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_removes=create_list(new string[] {"1x190x215"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 140 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x190x215x1x210"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 141 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_removes=create_list(new string[] {"1x197x215"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 141 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x197x215x1x210"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 142 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_removes=create_list(new string[] {"1x197x203"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 142 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x197x203x1x210"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 143 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_removes=create_list(new string[] {"1x190x203"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 143 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x190x203x1x210"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 144 });
		oneimpact.changes_tiles=true;
		// Quest 144 is the only one in this group that covers two spots, 189,204 and 189,205, so
		// both strings are listed in each of its two impacts.
		oneimpact.tiles_it_removes=create_list(new string[] {"1x189x204","1x189x205"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 144 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x189x204x1x210","1x189x205x1x210"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 145 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_removes=create_list(new string[] {"1x199x207"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 145 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x199x207x1x210"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 146 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_removes=create_list(new string[] {"1x189x200"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 146 });
		oneimpact.changes_tiles=true;
		// Quests 146 and 147 set 264 as the last number where the others in this group use 210.
		oneimpact.tiles_it_sets=create_list(new string[] {"1x189x200x1x264"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 147 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_removes=create_list(new string[] {"1x198x200"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 147 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x198x200x1x264"});
		thismap.impacts_on_mapentry.Add(oneimpact);


		// Quest 133 is not in any trigger's lists here. While it is open, the spot 214x216, the
		// same key given to keys_for_door8s above, gets 1x214x216x1x36 set and its entries
		// prefixed 7 and 0 removed.
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 133 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x214x216x1x36"});
		oneimpact.tiles_it_removes=create_list(new string[] {"7x214x216","0x214x216"});
		thismap.impacts_on_mapentry.Add(oneimpact);


		//look messages impacting tiles
		oneimpact = new MapClass.mapentry_impact();
		// Quests 157 to 168 each control one tile in the row y 189, at x = 197 + (quest - 157):
		// 157 is at x 197 and 168 at x 208. The open and ungiven cases set different last numbers
		// at the same spot rather than removing anything.
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 157 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x197x189x6x15"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 157 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x197x189x6x77"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 158 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x198x189x6x14"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 158 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x198x189x6x76"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 159 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x199x189x6x16"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 159 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x199x189x6x177"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 160 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x200x189x6x171"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 160 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x200x189x6x26"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 161 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x201x189x6x142"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 161 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x201x189x6x9"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 162 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x202x189x6x23"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 162 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x202x189x6x2"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 163 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x203x189x6x32"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 163 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x203x189x6x150"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 164 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x204x189x6x148"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 164 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x204x189x6x33"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 165 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x205x189x6x103"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 165 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x205x189x6x69"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 166 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x206x189x6x166"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 166 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x206x189x6x7"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 167 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x207x189x6x154"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 167 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x207x189x6x155"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 168 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x208x189x6x29"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 168 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[] {"1x208x189x6x74"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		

		//start/stop bells
		oneimpact = new MapClass.mapentry_impact();
		// The bell rules read ids 148 to 155 as quest states, the same numbers that triggers 7 to
		// 14 carry. Each of the three rules names all eight ids, either as open or as ungiven, so
		// each asks for one exact pattern. Here 153 and 155 must be ungiven and the other six
		// open, and the rule starts quest 170.
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 148,149,150,151,152,154 });
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 153,155 });
		oneimpact.quests_this_starts=create_intlist(new int[] { 170 });
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		// While 170 is open, 1x212x191 is removed on map entry; the entries for 171 and 172 below
		// do the same for 212,189 and 212,187.
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 170 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_removes=create_list(new string[] {"1x212x191"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		
		oneimpact = new MapClass.mapentry_impact();
		// Pattern for 171: 149, 154 and 155 ungiven and the other five open.
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 148,150,151,152,153 });
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 149,154,155 });
		oneimpact.quests_this_starts=create_intlist(new int[] { 171 });
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 171 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_removes=create_list(new string[] {"1x212x189"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		oneimpact = new MapClass.mapentry_impact();
		// Pattern for 172: 149, 151 and 153 ungiven and the other five open. No two of the three
		// patterns are equal, so at most one of these start rules can match at a time.
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 148,150,152,154,155 });
		oneimpact.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[] { 149,151,153 });
		oneimpact.quests_this_starts=create_intlist(new int[] { 172 });
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 172 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_removes=create_list(new string[] {"1x212x187"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		oneimpact = new MapClass.mapentry_impact();
		// Quest 169 appears only in trigger 15's toggle list; while it is open, 1x192x189 is
		// removed.
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[] { 169 });
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_removes=create_list(new string[] {"1x192x189"});
		thismap.impacts_on_mapentry.Add(oneimpact);



		//displayclassed messages


		thismap.look_texts[1]="\nFOES ON\nRECORD\n";
		thismap.look_texts[2]="\nONCE DONE,\nI WILL WORK\n";
		// Texts 3 to 5 pair a hex value with the same value written as two 4-bit binary groups: FA
		// is 1111 1010, BC is 1011 1100, AB is 1010 1011.
		thismap.look_texts[3]="\n#FA\n1111 1010\n";
		thismap.look_texts[4]="\n#BC\n1011 1100\n";
		thismap.look_texts[5]="\n#AB\n1010 1011\n";


		// Returns the object that is also still held in the thismap field.
		return thismap;
	}

}
