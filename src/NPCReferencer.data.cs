/*
 * Builds a fixed table of NPC records for every map in one pass. Each record comes from a
 * NPCcontent or NPCsecondcontent factory call and is stored so that its position in the per-map
 * list equals its NPC number. Each call replaces the whole table, so entries from an earlier call
 * are dropped rather than added to. Maps 0 to 102 all get a list, even without NPCs, so a lookup
 * by any map id in that range stays in bounds. Gaps in a map's numbering are filled with the dummy
 * record so that later numbers keep their slots, and maps from 87 on draw on NPCsecondcontent
 * instead of NPCcontent.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class NPCReferencer : MonoBehaviour
{
    //fills NPC_data_by_map: index is the mapid, then the NPCid (index 0 of each map stays the dummy)
    void initiate_NPC_data()
    {
        // The dummy is fetched once, and that same value goes into slot 0 of all 103 lists and
        // into every gap slot below, so an empty slot always yields whatever give_dummy returned.
        dummy = NPCcontent.give_dummy();

        // A fresh outer list replaces any table from an earlier call, so calling this twice does
        // not double the entries.
        NPC_data_by_map = new List<List<NPCclass>>();
        // The bound 103 fixes the valid map ids at 0 to 102; indexing NPC_data_by_map with 103 or
        // more throws ArgumentOutOfRangeException, so more maps need a larger bound here.
        for (int mapid = 0; mapid < 103; mapid++) //maps 0 to 102 as in MapData
        {
            // Each list starts with the dummy at index 0, so a map with no NPCs, such as map 0 or
            // map 30, ends with Count 1, and the first real NPC added below lands at index 1.
            NPC_data_by_map.Add(new List<NPCclass>());
            NPC_data_by_map[mapid].Add(dummy);
        }

        // Each Add appends, so the order of the lines decides the id: the first call for a map
        // becomes NPC 1 and the next NPC 2; map 31 ends as [dummy, NPC1] with Count 2.
        NPC_data_by_map[31].Add(NPCcontent.give_map31_NPC1());

        // Map 66 holds NPC1 to NPC11 at indices 1 to 11; moving or deleting one of these lines
        // would shift every later id on this map by one.
        NPC_data_by_map[66].Add(NPCcontent.give_map66_NPC1());
        NPC_data_by_map[66].Add(NPCcontent.give_map66_NPC2());
        NPC_data_by_map[66].Add(NPCcontent.give_map66_NPC3());
        NPC_data_by_map[66].Add(NPCcontent.give_map66_NPC4());
        NPC_data_by_map[66].Add(NPCcontent.give_map66_NPC5());
        NPC_data_by_map[66].Add(NPCcontent.give_map66_NPC6());
        NPC_data_by_map[66].Add(NPCcontent.give_map66_NPC7());
        NPC_data_by_map[66].Add(NPCcontent.give_map66_NPC8());
        NPC_data_by_map[66].Add(NPCcontent.give_map66_NPC9());
        NPC_data_by_map[66].Add(NPCcontent.give_map66_NPC10());
        NPC_data_by_map[66].Add(NPCcontent.give_map66_NPC11());

        // Map 67 has a single NPC at index 1; maps 68, 70, 72, 74, 77, 78 and 81 get no lines here
        // and keep just the dummy.
        NPC_data_by_map[67].Add(NPCcontent.give_map67_NPC1());

        // Map 69 is the largest table: 37 NPCs at indices 1 to 37, for a list Count of 38.
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC1());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC2());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC3());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC4());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC5());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC6());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC7());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC8());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC9());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC10());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC11());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC12());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC13());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC14());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC15());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC16());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC17());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC18());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC19());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC20());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC21());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC22());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC23());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC24());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC25());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC26());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC27());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC28());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC29());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC30());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC31());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC32());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC33());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC34());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC35());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC36());
        NPC_data_by_map[69].Add(NPCcontent.give_map69_NPC37());

        // Map 71 takes NPC1 to NPC6 at indices 1 to 6.
        NPC_data_by_map[71].Add(NPCcontent.give_map71_NPC1());
        NPC_data_by_map[71].Add(NPCcontent.give_map71_NPC2());
        NPC_data_by_map[71].Add(NPCcontent.give_map71_NPC3());
        NPC_data_by_map[71].Add(NPCcontent.give_map71_NPC4());
        NPC_data_by_map[71].Add(NPCcontent.give_map71_NPC5());
        NPC_data_by_map[71].Add(NPCcontent.give_map71_NPC6());

        // Map 73 takes NPC1 to NPC12 with no gaps in the numbering, so no dummy padding is needed
        // between them.
        NPC_data_by_map[73].Add(NPCcontent.give_map73_NPC1());
        NPC_data_by_map[73].Add(NPCcontent.give_map73_NPC2());
        NPC_data_by_map[73].Add(NPCcontent.give_map73_NPC3());
        NPC_data_by_map[73].Add(NPCcontent.give_map73_NPC4());
        NPC_data_by_map[73].Add(NPCcontent.give_map73_NPC5());
        NPC_data_by_map[73].Add(NPCcontent.give_map73_NPC6());
        NPC_data_by_map[73].Add(NPCcontent.give_map73_NPC7());
        NPC_data_by_map[73].Add(NPCcontent.give_map73_NPC8());
        NPC_data_by_map[73].Add(NPCcontent.give_map73_NPC9());
        NPC_data_by_map[73].Add(NPCcontent.give_map73_NPC10());
        NPC_data_by_map[73].Add(NPCcontent.give_map73_NPC11());
        NPC_data_by_map[73].Add(NPCcontent.give_map73_NPC12());

        // Even a single Add like this one yields a two-entry list for map 75, because of the dummy
        // at index 0.
        NPC_data_by_map[75].Add(NPCcontent.give_map75_NPC1());

        // Map 76 has eight NPCs at indices 1 to 8.
        NPC_data_by_map[76].Add(NPCcontent.give_map76_NPC1());
        NPC_data_by_map[76].Add(NPCcontent.give_map76_NPC2());
        NPC_data_by_map[76].Add(NPCcontent.give_map76_NPC3());
        NPC_data_by_map[76].Add(NPCcontent.give_map76_NPC4());
        NPC_data_by_map[76].Add(NPCcontent.give_map76_NPC5());
        NPC_data_by_map[76].Add(NPCcontent.give_map76_NPC6());
        NPC_data_by_map[76].Add(NPCcontent.give_map76_NPC7());
        NPC_data_by_map[76].Add(NPCcontent.give_map76_NPC8());

        // Map 79 has NPC1 to NPC19 in order, giving Count 20.
        NPC_data_by_map[79].Add(NPCcontent.give_map79_NPC1());
        NPC_data_by_map[79].Add(NPCcontent.give_map79_NPC2());
        NPC_data_by_map[79].Add(NPCcontent.give_map79_NPC3());
        NPC_data_by_map[79].Add(NPCcontent.give_map79_NPC4());
        NPC_data_by_map[79].Add(NPCcontent.give_map79_NPC5());
        NPC_data_by_map[79].Add(NPCcontent.give_map79_NPC6());
        NPC_data_by_map[79].Add(NPCcontent.give_map79_NPC7());
        NPC_data_by_map[79].Add(NPCcontent.give_map79_NPC8());
        NPC_data_by_map[79].Add(NPCcontent.give_map79_NPC9());
        NPC_data_by_map[79].Add(NPCcontent.give_map79_NPC10());
        NPC_data_by_map[79].Add(NPCcontent.give_map79_NPC11());
        NPC_data_by_map[79].Add(NPCcontent.give_map79_NPC12());
        NPC_data_by_map[79].Add(NPCcontent.give_map79_NPC13());
        NPC_data_by_map[79].Add(NPCcontent.give_map79_NPC14());
        NPC_data_by_map[79].Add(NPCcontent.give_map79_NPC15());
        NPC_data_by_map[79].Add(NPCcontent.give_map79_NPC16());
        NPC_data_by_map[79].Add(NPCcontent.give_map79_NPC17());
        NPC_data_by_map[79].Add(NPCcontent.give_map79_NPC18());
        NPC_data_by_map[79].Add(NPCcontent.give_map79_NPC19());

        // Map 80 has two NPCs.
        NPC_data_by_map[80].Add(NPCcontent.give_map80_NPC1());
        NPC_data_by_map[80].Add(NPCcontent.give_map80_NPC2());

        // Map 82 has 24 NPCs at indices 1 to 24.
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC1());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC2());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC3());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC4());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC5());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC6());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC7());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC8());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC9());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC10());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC11());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC12());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC13());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC14());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC15());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC16());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC17());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC18());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC19());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC20());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC21());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC22());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC23());
        NPC_data_by_map[82].Add(NPCcontent.give_map82_NPC24());

        // Maps 83, 84, 85 and 86 keep the same contiguous pattern, with 5, 11, 9 and 11 NPCs.
        NPC_data_by_map[83].Add(NPCcontent.give_map83_NPC1());
        NPC_data_by_map[83].Add(NPCcontent.give_map83_NPC2());
        NPC_data_by_map[83].Add(NPCcontent.give_map83_NPC3());
        NPC_data_by_map[83].Add(NPCcontent.give_map83_NPC4());
        NPC_data_by_map[83].Add(NPCcontent.give_map83_NPC5());

        NPC_data_by_map[84].Add(NPCcontent.give_map84_NPC1());
        NPC_data_by_map[84].Add(NPCcontent.give_map84_NPC2());
        NPC_data_by_map[84].Add(NPCcontent.give_map84_NPC3());
        NPC_data_by_map[84].Add(NPCcontent.give_map84_NPC4());
        NPC_data_by_map[84].Add(NPCcontent.give_map84_NPC5());
        NPC_data_by_map[84].Add(NPCcontent.give_map84_NPC6());
        NPC_data_by_map[84].Add(NPCcontent.give_map84_NPC7());
        NPC_data_by_map[84].Add(NPCcontent.give_map84_NPC8());
        NPC_data_by_map[84].Add(NPCcontent.give_map84_NPC9());
        NPC_data_by_map[84].Add(NPCcontent.give_map84_NPC10());
        NPC_data_by_map[84].Add(NPCcontent.give_map84_NPC11());

        NPC_data_by_map[85].Add(NPCcontent.give_map85_NPC1());
        NPC_data_by_map[85].Add(NPCcontent.give_map85_NPC2());
        NPC_data_by_map[85].Add(NPCcontent.give_map85_NPC3());
        NPC_data_by_map[85].Add(NPCcontent.give_map85_NPC4());
        NPC_data_by_map[85].Add(NPCcontent.give_map85_NPC5());
        NPC_data_by_map[85].Add(NPCcontent.give_map85_NPC6());
        NPC_data_by_map[85].Add(NPCcontent.give_map85_NPC7());
        NPC_data_by_map[85].Add(NPCcontent.give_map85_NPC8());
        NPC_data_by_map[85].Add(NPCcontent.give_map85_NPC9());

        NPC_data_by_map[86].Add(NPCcontent.give_map86_NPC1());
        NPC_data_by_map[86].Add(NPCcontent.give_map86_NPC2());
        NPC_data_by_map[86].Add(NPCcontent.give_map86_NPC3());
        NPC_data_by_map[86].Add(NPCcontent.give_map86_NPC4());
        NPC_data_by_map[86].Add(NPCcontent.give_map86_NPC5());
        NPC_data_by_map[86].Add(NPCcontent.give_map86_NPC6());
        NPC_data_by_map[86].Add(NPCcontent.give_map86_NPC7());
        NPC_data_by_map[86].Add(NPCcontent.give_map86_NPC8());
        NPC_data_by_map[86].Add(NPCcontent.give_map86_NPC9());
        NPC_data_by_map[86].Add(NPCcontent.give_map86_NPC10());
        NPC_data_by_map[86].Add(NPCcontent.give_map86_NPC11());

        // From map 87 on, the records come from NPCsecondcontent, but the slot rules stay the
        // same: map 87 has NPC1 to NPC8 at indices 1 to 8.
        NPC_data_by_map[87].Add(NPCsecondcontent.give_map87_NPC1());
        NPC_data_by_map[87].Add(NPCsecondcontent.give_map87_NPC2());
        NPC_data_by_map[87].Add(NPCsecondcontent.give_map87_NPC3());
        NPC_data_by_map[87].Add(NPCsecondcontent.give_map87_NPC4());
        NPC_data_by_map[87].Add(NPCsecondcontent.give_map87_NPC5());
        NPC_data_by_map[87].Add(NPCsecondcontent.give_map87_NPC6());
        NPC_data_by_map[87].Add(NPCsecondcontent.give_map87_NPC7());
        NPC_data_by_map[87].Add(NPCsecondcontent.give_map87_NPC8());

        // Map 89 numbers its NPCs 1 to 5 and then 13 to 23, so seven dummies fill indices 6 to 12.
        NPC_data_by_map[89].Add(NPCsecondcontent.give_map89_NPC1());
        NPC_data_by_map[89].Add(NPCsecondcontent.give_map89_NPC2());
        NPC_data_by_map[89].Add(NPCsecondcontent.give_map89_NPC3());
        NPC_data_by_map[89].Add(NPCsecondcontent.give_map89_NPC4());
        NPC_data_by_map[89].Add(NPCsecondcontent.give_map89_NPC5());
        // Without these seven placeholders, give_map89_NPC13 would land at index 6, and lookups of
        // NPC13 to NPC23 would hit the wrong record or run past the end of the list.
        NPC_data_by_map[89].Add(dummy); //no NPC6 on map 89
        NPC_data_by_map[89].Add(dummy); //no NPC7 on map 89
        NPC_data_by_map[89].Add(dummy); //no NPC8 on map 89
        NPC_data_by_map[89].Add(dummy); //no NPC9 on map 89
        NPC_data_by_map[89].Add(dummy); //no NPC10 on map 89
        NPC_data_by_map[89].Add(dummy); //no NPC11 on map 89
        NPC_data_by_map[89].Add(dummy); //no NPC12 on map 89
        // Worked count: 1 dummy + 5 NPCs + 7 padding dummies = 13 entries, so NPC13 sits at index
        // 13 and the list ends at NPC23 with Count 24.
        NPC_data_by_map[89].Add(NPCsecondcontent.give_map89_NPC13());
        NPC_data_by_map[89].Add(NPCsecondcontent.give_map89_NPC14());
        NPC_data_by_map[89].Add(NPCsecondcontent.give_map89_NPC15());
        NPC_data_by_map[89].Add(NPCsecondcontent.give_map89_NPC16());
        NPC_data_by_map[89].Add(NPCsecondcontent.give_map89_NPC17());
        NPC_data_by_map[89].Add(NPCsecondcontent.give_map89_NPC18());
        NPC_data_by_map[89].Add(NPCsecondcontent.give_map89_NPC19());
        NPC_data_by_map[89].Add(NPCsecondcontent.give_map89_NPC20());
        NPC_data_by_map[89].Add(NPCsecondcontent.give_map89_NPC21());
        NPC_data_by_map[89].Add(NPCsecondcontent.give_map89_NPC22());
        NPC_data_by_map[89].Add(NPCsecondcontent.give_map89_NPC23());

        // Map 90 has two NPCs; map 91 below has three and map 92 has one.
        NPC_data_by_map[90].Add(NPCsecondcontent.give_map90_NPC1());
        NPC_data_by_map[90].Add(NPCsecondcontent.give_map90_NPC2());

        NPC_data_by_map[91].Add(NPCsecondcontent.give_map91_NPC1());
        NPC_data_by_map[91].Add(NPCsecondcontent.give_map91_NPC2());
        NPC_data_by_map[91].Add(NPCsecondcontent.give_map91_NPC3());

        NPC_data_by_map[92].Add(NPCsecondcontent.give_map92_NPC1());

        // Map 93 has only NPC3 and NPC5, so indices 1, 2 and 4 are dummies and the list is [dummy,
        // dummy, dummy, NPC3, dummy, NPC5], Count 6.
        NPC_data_by_map[93].Add(dummy); //no NPC1 on map 93
        NPC_data_by_map[93].Add(dummy); //no NPC2 on map 93
        NPC_data_by_map[93].Add(NPCsecondcontent.give_map93_NPC3());
        NPC_data_by_map[93].Add(dummy); //no NPC4 on map 93
        // This lands at index 5 and nothing follows, so NPC6 or higher on map 93 is out of range
        // rather than a dummy.
        NPC_data_by_map[93].Add(NPCsecondcontent.give_map93_NPC5());

        // Map 94 lists NPC1 to NPC16 contiguously at indices 1 to 16.
        NPC_data_by_map[94].Add(NPCsecondcontent.give_map94_NPC1());
        NPC_data_by_map[94].Add(NPCsecondcontent.give_map94_NPC2());
        NPC_data_by_map[94].Add(NPCsecondcontent.give_map94_NPC3());
        NPC_data_by_map[94].Add(NPCsecondcontent.give_map94_NPC4());
        NPC_data_by_map[94].Add(NPCsecondcontent.give_map94_NPC5());
        NPC_data_by_map[94].Add(NPCsecondcontent.give_map94_NPC6());
        NPC_data_by_map[94].Add(NPCsecondcontent.give_map94_NPC7());
        NPC_data_by_map[94].Add(NPCsecondcontent.give_map94_NPC8());
        NPC_data_by_map[94].Add(NPCsecondcontent.give_map94_NPC9());
        NPC_data_by_map[94].Add(NPCsecondcontent.give_map94_NPC10());
        NPC_data_by_map[94].Add(NPCsecondcontent.give_map94_NPC11());
        NPC_data_by_map[94].Add(NPCsecondcontent.give_map94_NPC12());
        NPC_data_by_map[94].Add(NPCsecondcontent.give_map94_NPC13());
        NPC_data_by_map[94].Add(NPCsecondcontent.give_map94_NPC14());
        NPC_data_by_map[94].Add(NPCsecondcontent.give_map94_NPC15());
        NPC_data_by_map[94].Add(NPCsecondcontent.give_map94_NPC16());
        // Map 94 has no NPC17 or NPC18, and these two dummies keep NPC19 and NPC20 at indices 19
        // and 20 (Count 21).
        NPC_data_by_map[94].Add(dummy); //no NPC17 on map 94
        NPC_data_by_map[94].Add(dummy); //no NPC18 on map 94
        NPC_data_by_map[94].Add(NPCsecondcontent.give_map94_NPC19());
        NPC_data_by_map[94].Add(NPCsecondcontent.give_map94_NPC20());

        // Map 95 gets one NPC; maps 96 to 99, 101 and 102 get none and keep only the dummy.
        NPC_data_by_map[95].Add(NPCsecondcontent.give_map95_NPC1());

        // Map 100 is the highest map with an NPC and lies inside the 0 to 102 range created above;
        // NPCs for a map above 102 would first need a larger loop bound.
        NPC_data_by_map[100].Add(NPCsecondcontent.give_map100_NPC1());
    }
}
