/*
 * Builds the spell-book trading tables for several specific NPC stores and answers lookups against
 * them. Each give_bookstore_for_map method creates a fresh bookstorestats, marks it active and
 * sets its picture index, name and description. It then fills books_offered with (spell, level,
 * karma price, gold price, quest) entries and books_wanted with (spell, level, karma) entries by
 * looping over hand-written spell-ID lists, each list sharing one price ladder. The finished store
 * is also held in the thebookstore field, which the next such call overwrites with a new object.
 * Callers then query the returned object: membership checks, detail lookups by spell and level,
 * and Int2 lists whose x is the spell ID and y the book level.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SpriteTile;

public class NPCBookstoreAddon
{
	/// <summary>
	/// Scratch reference to the store being built; every give_bookstore method assigns a new object
	/// here and returns it, so a store returned earlier is a separate instance that later calls do
	/// not touch.
	/// </summary>
	bookstorestats thebookstore;
	book_wanted_details thebookwanted;
	book_offered_details thebookoffered;
	public NPCBookstoreAddon()
	{
	}
	/// <summary>
	/// Fills one store from many spell-ID groups, each with its own ladder: low levels priced in
	/// gold, middle levels in karma, top levels only wanted. Lists grow in loop order, so the
	/// wanted list begins with spell 53's single entry.
	/// </summary>
	public bookstorestats give_bookstore_for_map83_5()//map 83 (church interior), npc is some card dude
	{
		// The constructor already supplies an inactive store with empty lists; the assignments
		// below switch it on and replace the defaults.
		thebookstore=new bookstorestats();
		thebookstore.bookstore_active=true;
		thebookstore.picid=0;
		thebookstore.displayname="THE ARCHMAGE'S LIBRARY";
		thebookstore.books_wanted=new List<book_wanted_details>();
		thebookstore.books_offered=new List<book_offered_details>();
		thebookstore.description="THE ARCHMAGE'S LIBRARY OFFERS COPIES OF LOWER LEVEL SPELL BOOKS FOR A GOLD DONATION, AND HIGHER LEVELS IF YOU EXPAND THEIR REPERTOIRE WITH SOMETHING THEY NEED.";
		//offered, gold only
		//wanted: reputation only
		//map 83 (the church interior)

		//list of simple spells that they will offer, gold only and wanted gold only for all levels
		List<int> simplespells_gold=create_intlist(new int[12]{1,2,3,4,5,6,7,10,11,13,15,18});
		//list of simple spells they will offer, gold only, but which needs a reputation for the highest levels
		List<int> simplespells_lowlevel=create_intlist(new int[3]{8,16,56});
		//list of simple spells they ONLY WANT as a donation when you advance (they have some lower levels)
		List<int> simplespells_wanted=create_intlist(new int[3]{17,42,57});
		//list of spell they will offer, gold only, but needing a reputation for the higher levels
		List<int> simplespellshighlevel=create_intlist(new int[2]{9,12});
		//list of spells they offer, reputation only
		List<int> otherspells=create_intlist(new int[2]{19,38});
		List<int> defilerspell=create_intlist(new int[1]{14});
		List<int> warpgrass_spellbook=create_intlist(new int[1]{47});
		//list of spells they offer for a reputation 
		List<int> otherspells_lowlevelrep=create_intlist(new int[7]{20,25,29,33,39,40,52});

		List<int> offerandwant_spell=create_intlist(new int[4]{43,35,58,44});
		List<int> holygrail_spell=create_intlist(new int[1]{53});
		// Spell 53 is only wanted, at level 1 for 25 karma; no offer for it exists in this store
		// at any level.
		foreach(int i in holygrail_spell)
		{
			thebookstore.books_wanted.Add(new book_wanted_details(i,1,25));
		}


		//books they want
		foreach(int i in offerandwant_spell)
		{
			// These four spells are wanted at every level 1–9, the karma figure climbing by 2 per
			// level: level 1 is 5, level 9 is 5+8×2=21. None of them is offered by this store.
			thebookstore.books_wanted.Add(new book_wanted_details(i,1,5));
			thebookstore.books_wanted.Add(new book_wanted_details(i,2,7));
			thebookstore.books_wanted.Add(new book_wanted_details(i,3,9));
			thebookstore.books_wanted.Add(new book_wanted_details(i,4,11));
			thebookstore.books_wanted.Add(new book_wanted_details(i,5,13));
			thebookstore.books_wanted.Add(new book_wanted_details(i,6,15));
			thebookstore.books_wanted.Add(new book_wanted_details(i,7,17));
			thebookstore.books_wanted.Add(new book_wanted_details(i,8,19));
			thebookstore.books_wanted.Add(new book_wanted_details(i,9,21));
		}

		foreach(int i in simplespells_gold)
		{
			// Ladder for the twelve IDs: levels 1–5 cost 10000, 20000, 40000, 75000 and 140000
			// gold with no karma; levels 6 and 7 switch to 1 and 2 karma with zero gold. Seven
			// offers per spell, so this loop adds 84 offers.
			thebookstore.books_offered.Add(new book_offered_details(i,1,0,10000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,2,0,20000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,3,0,40000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,4,0,75000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,5,0,140000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,6,1,0,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,7,2,0,-1));

			// Levels 8 and 9 of these spells are only wanted, for 5 and 7 karma, so for a level-8
			// copy of spell 1 do_I_want_this_book is true and do_I_contain_this_owned_book is
			// false.
			thebookstore.books_wanted.Add(new book_wanted_details(i,8,5));
			thebookstore.books_wanted.Add(new book_wanted_details(i,9,7));


		}

		foreach(int i in simplespells_lowlevel)
		{
			// Steeper ladder: gold only through level 4 (45000 up to 575000), then 2 and 5 karma
			// for levels 5 and 6, and wants from level 7 up; offered and wanted levels don't
			// overlap, so each level 1–9 of these three spells sits in exactly one list.
			thebookstore.books_offered.Add(new book_offered_details(i,1,0,45000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,2,0,120000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,3,0,300000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,4,0,575000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,5,2,0,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,6,5,0,-1));

			thebookstore.books_wanted.Add(new book_wanted_details(i,7,7));
			thebookstore.books_wanted.Add(new book_wanted_details(i,8,11));
			thebookstore.books_wanted.Add(new book_wanted_details(i,9,16));
		}

		foreach(int i in simplespells_wanted)
		{
			// Only levels 1–2 cost gold; levels 3–5 cost 2, 5 and 9 karma; levels 6–9 are wanted
			// for 12 up to 25 karma.
			thebookstore.books_offered.Add(new book_offered_details(i,1,0,175000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,2,0,390000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,3,2,0,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,4,5,0,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,5,9,0,-1));

			thebookstore.books_wanted.Add(new book_wanted_details(i,6,12));
			thebookstore.books_wanted.Add(new book_wanted_details(i,7,16));
			thebookstore.books_wanted.Add(new book_wanted_details(i,8,20));
			thebookstore.books_wanted.Add(new book_wanted_details(i,9,25));
		}

		foreach(int i in otherspells)
		{
			// Karma-only offers rising by 2 per level, from 6 at level 1 to 14 at level 5; levels
			// 6–9 are wanted instead.
			thebookstore.books_offered.Add(new book_offered_details(i,1,6,0,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,2,8,0,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,3,10,0,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,4,12,0,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,5,14,0,-1));

			thebookstore.books_wanted.Add(new book_wanted_details(i,6,16));
			thebookstore.books_wanted.Add(new book_wanted_details(i,7,18));
			thebookstore.books_wanted.Add(new book_wanted_details(i,8,21));
			thebookstore.books_wanted.Add(new book_wanted_details(i,9,25));
		}

		foreach(int i in simplespellshighlevel)//bigger spells
		{
			// Gold for levels 1–3 only; from level 4 these two spells are wanted, for 1, 2, 3, 4,
			// 6 and 9 karma through level 9.
			thebookstore.books_offered.Add(new book_offered_details(i,1,0,18000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,2,0,27000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,3,0,40000,-1));
			//wanted

			thebookstore.books_wanted.Add(new book_wanted_details(i,4,1));
			thebookstore.books_wanted.Add(new book_wanted_details(i,5,2));
			thebookstore.books_wanted.Add(new book_wanted_details(i,6,3));
			thebookstore.books_wanted.Add(new book_wanted_details(i,7,4));
			thebookstore.books_wanted.Add(new book_wanted_details(i,8,6));
			thebookstore.books_wanted.Add(new book_wanted_details(i,9,9));

		}


		foreach(int i in otherspells_lowlevelrep)
		{
			// The 00 literal is plain zero, so levels 1 and 2 cost 15 and 23 karma and no gold;
			// levels 3–9 are wanted, the karma figure stepping by 4 from 26 to 50.
			thebookstore.books_offered.Add(new book_offered_details(i,1,15,00,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,2,23,00,-1));
			thebookstore.books_wanted.Add(new book_wanted_details(i,3,26));
			thebookstore.books_wanted.Add(new book_wanted_details(i,4,30));
			thebookstore.books_wanted.Add(new book_wanted_details(i,5,34));
			thebookstore.books_wanted.Add(new book_wanted_details(i,6,38));
			thebookstore.books_wanted.Add(new book_wanted_details(i,7,42));
			thebookstore.books_wanted.Add(new book_wanted_details(i,8,46));
			thebookstore.books_wanted.Add(new book_wanted_details(i,9,50));

		}

		foreach(int i in defilerspell)
		{
			// Gold offers through level 3 (58000, 127000, 340000), then wanted from level 4 for 2
			// karma up to 15 at level 9.
			thebookstore.books_offered.Add(new book_offered_details(i,1,0,58000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,2,0,127000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,3,0,340000,-1));

			thebookstore.books_wanted.Add(new book_wanted_details(i,4,2));
			thebookstore.books_wanted.Add(new book_wanted_details(i,5,4));
			thebookstore.books_wanted.Add(new book_wanted_details(i,6,6));
			thebookstore.books_wanted.Add(new book_wanted_details(i,7,8));
			thebookstore.books_wanted.Add(new book_wanted_details(i,8,10));
			thebookstore.books_wanted.Add(new book_wanted_details(i,9,15));
		}

		//warped grass book
		foreach(int i in warpgrass_spellbook)
		{
			// Spell 47 is wanted at all nine levels and never offered; from level 3 up its karma
			// figures (26 to 50) equal those of the wants in the loop above.
			thebookstore.books_wanted.Add(new book_wanted_details(i,1,20));
			thebookstore.books_wanted.Add(new book_wanted_details(i,2,23));
			thebookstore.books_wanted.Add(new book_wanted_details(i,3,26));
			thebookstore.books_wanted.Add(new book_wanted_details(i,4,30));
			thebookstore.books_wanted.Add(new book_wanted_details(i,5,34));
			thebookstore.books_wanted.Add(new book_wanted_details(i,6,38));
			thebookstore.books_wanted.Add(new book_wanted_details(i,7,42));
			thebookstore.books_wanted.Add(new book_wanted_details(i,8,46));
			thebookstore.books_wanted.Add(new book_wanted_details(i,9,50));
		}
		//additional spellbooks they want
		thebookstore.books_wanted.Add(new book_wanted_details(42,4,12));//Apparition

		// Single gold offer, spell 24 level 1 for 100 gold, far below every other gold price in
		// this store.
		thebookstore.books_offered.Add(new book_offered_details(24,1,0,100,-1));

		return thebookstore;
	}
	/// <summary>
	/// Small store: three spells offered at level 3 only for 12 karma each, and four spells wanted
	/// at levels 6–9 for 7, 9, 11 and 13 karma.
	/// </summary>
	public bookstorestats give_bookstore_for_map84_4()//map 84 (midwives interior), npc is some dwarf guy to right of Assist
	{
		thebookstore=new bookstorestats();
		thebookstore.bookstore_active=true;
		thebookstore.picid=0;
		thebookstore.displayname="THE DWARF SHELF";
		thebookstore.books_wanted=new List<book_wanted_details>();
		thebookstore.books_offered=new List<book_offered_details>();
		thebookstore.description="THE DWARF GEOMANCER'S SMALL COLLECTION IS SMALL, BUT BETTER THAN NOTHING FOR GEOMANCERS.";
		//offered: reputation only
		//wanted: reputation only

		//list of geomancer spellbooks they want at the higher levels
		List<int> geomancer_books=create_intlist(new int[4]{19,38,16,42});
		//list of other spellbooks they will offer
		List<int> other_books=create_intlist(new int[3]{43,44,51});

		//books they want
		foreach(int i in geomancer_books)
		{
			thebookstore.books_wanted.Add(new book_wanted_details(i,6,7));
			thebookstore.books_wanted.Add(new book_wanted_details(i,7,9));
			thebookstore.books_wanted.Add(new book_wanted_details(i,8,11));
			thebookstore.books_wanted.Add(new book_wanted_details(i,9,13));
		}

		//offers
		foreach(int i in other_books)
		{
			// Only a level-3 copy is offered, so give_offer_details for level 1 or 2 of these
			// spells falls back to the default entry with spell_ID 0.
			thebookstore.books_offered.Add(new book_offered_details(i,3,12,00,-1));
		}

		return thebookstore;
	}
	/// <summary>
	/// Gold-only store with an empty wanted list, so what_wants_even_now_owned returns nothing and
	/// do_I_want_this_book is false for every pair; the groups reach different top levels, from 2
	/// for the first group to 9 for the general list.
	/// </summary>
	public bookstorestats give_bookstore_for_map69_10()
	{
		thebookstore=new bookstorestats();
		thebookstore.bookstore_active=true;
		thebookstore.picid=0;
		thebookstore.displayname="WHERE COIN MEETS BOOK";
		thebookstore.books_wanted=new List<book_wanted_details>();
		thebookstore.books_offered=new List<book_offered_details>();
		thebookstore.description="THE BOOK STORE IN TARTESSOS IS ALL ABOUT EXPENSIVE BOOKS. NICE EXPENSIVE BOOKS.";



		//books they want
		//nothing here

		List<int> simplespells=create_intlist(new int[14]{1,2,3,4,5,6,7,8,9,10,11,12,15,18});
		//holographic friend
		List<int> hologram_book=create_intlist(new int[1]{16});
		//rabbit 
		List<int> sillybdog=create_intlist(new int[3]{17,19,38});
		//defender list of spells
		List<int> defbook=create_intlist(new int[5]{20,25,29,33,40});
		//infra, noise, asassinate, darkvision spells
		List<int> specialspells=create_intlist(new int[5]{34,35,42,56,61});
		//list of spells they offer, platinum, book 3 (granted, you got this already if you crack their quest)
		List<int> platinumbooks=create_intlist(new int[3]{26,39,57});
		List<int> defilerbooks=create_intlist(new int[1]{14});
		//paladin and cleric spellbooks+poison
		List<int> holybooks=create_intlist(new int[9]{21,22,23,24,47,48,49,51,52});



		// Two levels only, at 1000000 and 2200000 gold; there is no level-3 entry for these
		// spells.
		foreach(int i in platinumbooks)
		{
			thebookstore.books_offered.Add(new book_offered_details(i,1,0,1000000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,2,0,2200000,-1));
		}

		foreach(int i in defilerbooks)
		{
			thebookstore.books_offered.Add(new book_offered_details(i,1,0,125000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,2,0,200000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,3,0,350000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,4,0,500000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,5,0,700000,-1));
		}

		// Nine spells at four levels each, 385000 to 1400000 gold, the second-highest level-1
		// price in this store after the group above.
		foreach(int i in holybooks)
		{
			thebookstore.books_offered.Add(new book_offered_details(i,1,0,385000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,2,0,500000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,3,0,850000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,4,0,1400000,-1));

		}
		foreach(int i in specialspells)
		{
			thebookstore.books_offered.Add(new book_offered_details(i,1,0,185000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,2,0,300000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,3,0,550000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,4,0,1200000,-1));
		}
		foreach(int i in defbook)
		{
			thebookstore.books_offered.Add(new book_offered_details(i,1,0,85000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,2,0,165000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,3,0,310000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,4,0,540000,-1));
		}

		foreach(int i in simplespells)
		{
			// Largest ladder: fourteen spells at nine levels each give 126 offers, from 20000 gold
			// at level 1 to 1100000 at level 9, doubling over the first three steps.
			thebookstore.books_offered.Add(new book_offered_details(i,1,0,20000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,2,0,40000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,3,0,80000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,4,0,125000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,5,0,200000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,6,0,340000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,7,0,500000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,8,0,750000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,9,0,1100000,-1));
		}
		foreach(int i in hologram_book)
		{
			thebookstore.books_offered.Add(new book_offered_details(i,1,0,25000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,2,0,50000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,3,0,100000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,4,0,160000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,5,0,280000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,6,0,440000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,7,0,700000,-1));
		}
		foreach(int i in sillybdog)
		{
			thebookstore.books_offered.Add(new book_offered_details(i,1,0,45000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,2,0,80000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,3,0,180000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,4,0,260000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,5,0,380000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,6,0,620000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,7,0,900000,-1));
		}
		return thebookstore;
	}


	public bookstorestats give_bookstore_for_map79_6()
	{
		//map 79 (arbour end temple interior), npc is Critic
		thebookstore=new bookstorestats();
		thebookstore.bookstore_active=true;
		thebookstore.picid=3;
		thebookstore.displayname="THE HOLY LIBRARY";
		thebookstore.books_wanted=new List<book_wanted_details>();
		thebookstore.books_offered=new List<book_offered_details>();
		thebookstore.description="THE HOLY LIBRARY OFFERS COPIES OF SPELLS USED BY CLERICS, PRIESTS AND EXORCISTS.";
		//holy light, holyheart ,special holylight
		List<int> spells1=create_intlist(new int[3]{1,21,22});
		//specific item identify
		List<int> specificidentify=create_intlist(new int[1]{23});
		//exorcist level 1, Ancient Exorcism
		List<int> fromquestnpc=create_intlist(new int[2]{24,66});

		//cleric
		foreach(int i in spells1)
		{
			// Gold-only ladder for three spells; levels 1–5 repeat the map 83 gold prices (10000
			// to 140000) and this store adds level 6 at 220000.
			thebookstore.books_offered.Add(new book_offered_details(i,1,0,10000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,2,0,20000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,3,0,40000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,4,0,75000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,5,0,140000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,6,0,220000,-1));

		}
		foreach(int i in specificidentify)
		{
			thebookstore.books_offered.Add(new book_offered_details(i,1,0,35000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,2,0,80000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,3,0,160000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,4,0,275000,-1));


		}
		foreach(int i in fromquestnpc)
		{
			// Levels 1 and 3 only, with no level-2 entry, so give_offer_details(24,2) returns the
			// default with spell_ID 0.
			thebookstore.books_offered.Add(new book_offered_details(i,1,0,175000,-1));
			thebookstore.books_offered.Add(new book_offered_details(i,3,0,590000,-1));


		}

		return thebookstore;

	}
	public bookstorestats give_bookstore_for_map85_8()
	{
		//map 85 (Mystwerks Study), npc is Warlock
		thebookstore=new bookstorestats();
		thebookstore.bookstore_active=true;
		thebookstore.picid=2;
		thebookstore.displayname="BOOKS OF THE DAMN GOOD";
		thebookstore.books_wanted=new List<book_wanted_details>();
		thebookstore.books_offered=new List<book_offered_details>();
		thebookstore.description="THE WARLOCK ONLY HAS A FEW BOOKS, BUT THEY ARE RARE AND SOUGHT AFTER.";



		// Karma-only offers set directly: spell 61 at level 4 for 10, spell 62 at levels 3 and 5
		// for 7 and 12; the 00 gold argument is zero.
		thebookstore.books_offered.Add(new book_offered_details(61,4,10,00,-1));
		thebookstore.books_offered.Add(new book_offered_details(62,3,7,00,-1));
		thebookstore.books_offered.Add(new book_offered_details(62,5,12,00,-1));

		//nice books they want, all levels
		List<int> maniacbooks=create_intlist(new int[6]{17,29,35,39,44,51});
		foreach(int i in maniacbooks)
		{
			// Six spells wanted from level 5 up for 3, 5, 7, 10 and 14 karma, 30 entries in all;
			// none of these IDs is offered here, so the two lists share no pair.
			thebookstore.books_wanted.Add(new book_wanted_details(i,5,3));
			thebookstore.books_wanted.Add(new book_wanted_details(i,6,5));
			thebookstore.books_wanted.Add(new book_wanted_details(i,7,7));
			thebookstore.books_wanted.Add(new book_wanted_details(i,8,10));
			thebookstore.books_wanted.Add(new book_wanted_details(i,9,14));
		}
		List<int> poisonbooks=create_intlist(new int[2]{16,33});
		foreach(int i in poisonbooks)
		{
			// Two more spells wanted only at levels 7–9, for 4, 8 and 12 karma.
			thebookstore.books_wanted.Add(new book_wanted_details(i,7,4));
			thebookstore.books_wanted.Add(new book_wanted_details(i,8,8));
			thebookstore.books_wanted.Add(new book_wanted_details(i,9,12));
		}


		return thebookstore;

	}
	public bookstorestats give_bookstore_for_map89_17()
	{
		thebookstore=new bookstorestats();
		thebookstore.bookstore_active=true;
		thebookstore.picid=1;
		thebookstore.displayname="SRELOA'S TREASURES";
		thebookstore.books_wanted=new List<book_wanted_details>();
		thebookstore.books_offered=new List<book_offered_details>();
		thebookstore.description="THE ELVEN SORCEROR ONLY HAS A FEW BOOKS, BUT THEY ARE RARE AND SOUGHT AFTER.";



		// Same karma-only pattern as map 85: spell 43 level 2 for 10 and spell 35 level 3 for 12;
		// the wants below reuse the map 85 ladder over five other IDs.
		thebookstore.books_offered.Add(new book_offered_details(43,2,10,00,-1));
		thebookstore.books_offered.Add(new book_offered_details(35,3,12,00,-1));

		//nice books they want, all levels
		List<int> maniacbooks=create_intlist(new int[5]{42,17,38,39,57});
		foreach(int i in maniacbooks)
		{
			thebookstore.books_wanted.Add(new book_wanted_details(i,5,3));
			thebookstore.books_wanted.Add(new book_wanted_details(i,6,5));
			thebookstore.books_wanted.Add(new book_wanted_details(i,7,7));
			thebookstore.books_wanted.Add(new book_wanted_details(i,8,10));
			thebookstore.books_wanted.Add(new book_wanted_details(i,9,14));
		}


		return thebookstore;

	}

	/// <summary>
	/// Copies the arguments into a new list in the same order; params lets callers pass an explicit
	/// array, as every call here does, and an empty call yields an empty list. Duplicates are kept,
	/// so a repeated ID would produce repeated store entries.
	/// </summary>
	List<int> create_intlist(params int[] intlist)
	{
		List<int> createlist=new List<int>();
		foreach(int i in intlist)
		{
			createlist.Add(i);
		}
		return createlist;
	}

	/// <summary>
	/// Holds one store's trade tables plus the query methods run against them; each query scans a
	/// list linearly and matches on spell ID and, where given, level.
	/// </summary>
	public class bookstorestats
	{
		public bool bookstore_active;
		public int picid;//for a background picture for the store
		public string displayname;//only for non-generic escape book store, if this is active
		public List<book_wanted_details> books_wanted;
		public List<book_offered_details> books_offered;
		public string description;
		/// <summary>
		/// Defaults describe an inactive generic store with non-null empty lists, so every query
		/// method works on a fresh object without null checks.
		/// </summary>
		public bookstorestats()
		{
			bookstore_active=false;
			picid=0;
			displayname="UNNAMED BOOK STORE";
			books_wanted=new List<book_wanted_details>();
			books_offered=new List<book_offered_details>();
			description="Offers spell books for copying";
		}

		/// <summary>
		/// True when any offer at any level names this spell; wanted entries are ignored, so a
		/// spell that is only wanted, such as 53 in the map 83 store, gives false.
		/// </summary>
		public bool does_store_have_any_books_for_this_spell(int spellno)
		{
			bool contains=false;
			foreach(book_offered_details bod in books_offered)
			{
				if(bod.spell_ID==spellno)
				{
					contains=true;
				}
			}
			return contains;
		}
		/// <summary>
		/// Returns a new list with one (spell, level) pair per wanted entry, in list order with
		/// duplicates kept; adding to the result leaves books_wanted unchanged.
		/// </summary>
		public List<Int2> what_wants_even_now_owned()
		{//this a list, to which you can add something you are about to give them, so they know that you are offering/willing this. use this to test behaviour
			List<Int2> check_wants=new List<Int2>();
			foreach(book_wanted_details bwd in books_wanted)
			{
				check_wants.Add(new Int2(bwd.spell_ID,bwd.level));
			}
			return check_wants;
		}

		/// <summary>
		/// Filters the wanted list against pairs the caller supplies, matching x to spell and y to
		/// level. Example: with wants (43,1),(43,2),(43,3) and a provided list holding (43,2), the
		/// result is (43,1),(43,3). Each wanted entry is tested on its own, so one provided pair
		/// removes every duplicate of it; an empty provided list returns all wants, and a null one
		/// throws on Count.
		/// </summary>
		public List<Int2> what_wants_remain(List<Int2> wants_already_provided)
		{//this a list, to which you can add something you are about to give them, so they know that you are offering/willing this
			List<Int2> check_wants=new List<Int2>();
			int i=0;
			bool found=false;
			foreach(book_wanted_details bwd in books_wanted)
			{
				found=false;
				i=0;
				// Stops at the first match; found and i are reset for each wanted entry so every
				// search starts at the front of the provided list.
				while(!found && i<wants_already_provided.Count)
				{
					if(bwd.spell_ID==wants_already_provided[i].x && bwd.level==wants_already_provided[i].y)
					{
						found=true;
					}
					i++;
				}
				if(!found)
				{
					check_wants.Add(new Int2(bwd.spell_ID,bwd.level));
				}
			}
			return check_wants;
		}

		/// <summary>
		/// Exact spell-and-level match against offers only; a pair that is only wanted returns
		/// false.
		/// </summary>
		public bool do_I_contain_this_owned_book(int spellno, int booklevel)
		{//chcek a spell is in the books
			bool contains=false;
			foreach(book_offered_details bod in books_offered)
			{
				if(bod.spell_ID==spellno && bod.level==booklevel)
				{
					contains=true;
				}
			}
			return contains;
		}



		/// <summary>
		/// Returns the last matching entry, since the loop keeps overwriting bwd; a miss returns a
		/// new (0,0,1) entry rather than null, and as no store here uses spell 0, spell_ID 0 is
		/// what marks the miss.
		/// </summary>
		public book_wanted_details give_wanted_details(int spellno, int booklevel)
		{
			book_wanted_details bwd=new book_wanted_details(0,0,1);
			foreach(book_wanted_details bwdi in books_wanted)
			{
				if(bwdi.spell_ID==spellno && bwdi.level==booklevel)
				{
					// This is the stored object itself, not a copy, so changing the returned entry
					// changes the store's list.
					bwd=bwdi;
				}
			}
			return bwd;
		}
		/// <summary>
		/// Same pattern for offers: last match wins, and a miss yields an entry with spell_ID 0,
		/// both prices 0 and quest -1, so spell_ID is what separates a miss from a real offer.
		/// </summary>
		public book_offered_details give_offer_details(int spellno, int booklevel)
		{
			book_offered_details offering=new book_offered_details(0,0,0,0,-1);
			foreach(book_offered_details bod in books_offered)
			{
				if(bod.spell_ID==spellno && bod.level==booklevel)
				{
					offering=bod;
				}
			}
			return offering;

		}

		/// <summary>
		/// Exact spell-and-level match against wanted entries only; a pair that is only offered
		/// returns false.
		/// </summary>
		public bool do_I_want_this_book(int spellno, int booklevel)
		{
			bool wantsit=false;
			foreach(book_wanted_details bwd in books_wanted)
			{
				if(bwd.spell_ID==spellno && bwd.level==booklevel)
				{
					wantsit=true;
				}
			}
			return wantsit;
		}


		/// <summary>
		/// Pairs follow insertion order, which is the loop order of the give_bookstore method that
		/// built the store.
		/// </summary>
		public List<Int2> simple_list_of_offers()
		{
			List<Int2> alloffers=new List<Int2>();
			foreach(book_offered_details bod in books_offered)
			{
				alloffers.Add(new Int2(bod.spell_ID,bod.level));
			}
			return alloffers;
		}
	}

	public class book_offered_details
	{//class for letting the player buy the book
		public int spell_ID;
		public int level;
		/// <summary>
		/// In every offer built in this file exactly one of karma_price and gold_price is nonzero.
		/// </summary>
		public int karma_price;
		public int gold_price;
		/// <summary>
		/// Every entry built in this file passes -1 here.
		/// </summary>
		public int quest_to_unlock;

		public book_offered_details(int book_spell_ID, int book_level, int karmaprice, int goldprice, int questid)
		{
			spell_ID=book_spell_ID;
			level=book_level;
			karma_price=karmaprice;
			gold_price=goldprice;
			quest_to_unlock=questid;
		}
	}

	public class book_wanted_details
	{//class for letting the player sell book to the npc
		public int spell_ID;
		public int level;
		/// <summary>
		/// Karma figure tied to handing this book over; this side has no gold price.
		/// </summary>
		public int karma_price;

		public book_wanted_details(int book_spell_ID, int book_level, int karmaprice)
		{
			spell_ID=book_spell_ID;
			level=book_level;
			karma_price=karmaprice;
		}
	}
}
