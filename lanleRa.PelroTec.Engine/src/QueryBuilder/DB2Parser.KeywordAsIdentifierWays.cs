/*
 * Tries every token kind in a fixed table as one alternative at a single grammar point. Each try
 * starts from a fresh copy of the incoming way points, and the results of every match are gathered
 * back into the caller's list. The table is built once from inclusive ranges, and the scratch
 * lists are borrowed from Helpers.WayPointListCache.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder {
  using System.Collections.Generic;

  internal partial class DB2Parser : BaseParser {

    private static readonly int[] Alt58Tokens = BuildAlt58Tokens();

    private static int[] BuildAlt58Tokens() {
      var ranges = new[] {
        new[] { 10, 105 },
        new[] { 108, 183 },
        new[] { 186, 233 },
        new[] { 238, 240 },
        new[] { 243, 334 },
        new[] { 337, 403 },
        new[] { 406, 507 }
      };
      var tokens = new List<int>();
      foreach (var range in ranges) {
        // Both bounds are inclusive, so { 238, 240 } adds 238, 239 and 240.
        for (var token = range[0]; token <= range[1]; token++) {
          tokens.Add(token);
        }
      }
      if (!tokens.Contains(496)) tokens.Add(496);
      if (!tokens.Contains(438)) tokens.Add(438);
      return tokens.ToArray();
    }

    protected void Alt58(WayPointList ends) {
      // With no way points there is nothing to extend, so the list stays empty.
      if (ends.Count == 0) return;
      var ends0 = Helpers.WayPointListCache.Get();
      try {
        ends0.MoveFrom(ends);
        var reachable1 = Helpers.WayPointListCache.Get();
        try {
          for (var node = 0; node < Alt58Tokens.Length; node++) {
            var token = Alt58Tokens[node];
            // Each alternative starts from the saved way points, so one token's Expect cannot
            // change the next one's start.
            ends.CopyFrom(ends0);
            if (CheckLAToken(ends, new[] { token })) {
              // The way node is the token's position in Alt58Tokens, not the token value.
              AddWayNode(ends, node);
              Expect(ends, token);
              reachable1.AddFrom(ends);
            }
          }
          // ends now holds the way points from every matching alternative, and is empty if none
          // matched.
          ends.MoveFrom(reachable1);
          return;
        } finally {
          Helpers.WayPointListCache.Put(reachable1);
        }
      } finally {
        Helpers.WayPointListCache.Put(ends0);
      }
    }
  }
}
