// Stand-in for the GameJolt leaderboard service: a submitted score is kept in its table here and
// printed, instead of sent to the portal.
using System;
using System.Collections.Generic;

namespace GameJolt.API
{
    public static class Scores
    {
        private static Dictionary<int, List<int>> tables = new Dictionary<int, List<int>>();

        public static void Add(int value, string text, int tableID, string extraData, Action<bool> callback)
        {
            if (!tables.ContainsKey(tableID))
            {
                tables[tableID] = new List<int>();
            }
            tables[tableID].Add(value);
            Console.WriteLine("leaderboard: table " + tableID + " score " + text + " (" + tables[tableID].Count + " in table)");
            callback(true);
        }
    }
}
