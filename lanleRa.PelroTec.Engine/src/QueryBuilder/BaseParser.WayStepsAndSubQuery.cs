/*
 * Members of BaseParser that the parsers call besides those in QueryBuilder.dll.cs: the sub-query
 * entry points (grammars with a subSelectStatement rule override both; for the others no way
 * reads the text as a sub-query, so parsing it fails), the boolean-constant switch, the
 * second-token look-ahead filter, the shared way list cache, and the optional part, repetition
 * and choice steps that the way-calculation methods written for this copy use (an optional part
 * records 0 skipped / 1 taken, a repetition 1 per pass and 0 at the end, a choice its branch
 * number, in the order the parse methods read them back).
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public abstract partial class BaseParser
    {
        /// <summary>When set, TRUE/FALSE may stand as logical expressions (non-strict mode only).</summary>
        public bool AllowBooleanConstants;

        protected static WayPointListsCache WayPointListCache
        {
            get { return Helpers.WayPointListCache; }
        }

        protected void WayOpt(WayPointList ends, Action<WayPointList> body)
        {
            if (ends.Count == 0)
                return;
            WayPointList skipped = Helpers.WayPointListCache.Get();
            try
            {
                skipped.CopyFrom(ends);
                AddWayNode(skipped, 0);
                AddWayNode(ends, 1);
                body(ends);
                ends.AddFrom(skipped);
            }
            finally
            {
                Helpers.WayPointListCache.Put(skipped);
            }
        }

        protected void WayIter(WayPointList ends, Action<WayPointList> body)
        {
            if (ends.Count == 0)
                return;
            WayPointList done = Helpers.WayPointListCache.Get();
            try
            {
                done.CopyFrom(ends);
                AddWayNode(done, 0);
                do
                {
                    AddWayNode(ends, 1);
                    body(ends);
                    ListAddWithWayNode(done, ends, 0);
                } while (ends.Count != 0);
                ends.MoveFrom(done);
            }
            finally
            {
                Helpers.WayPointListCache.Put(done);
            }
        }

        protected void WayAlt(WayPointList ends, params Action<WayPointList>[] branches)
        {
            if (ends.Count == 0)
                return;
            WayPointList start = Helpers.WayPointListCache.Get();
            try
            {
                start.MoveFrom(ends);
                WayPointList result = Helpers.WayPointListCache.Get();
                try
                {
                    for (int i = 0; i < branches.Length; i++)
                    {
                        ends.CopyFrom(start);
                        AddWayNode(ends, i);
                        branches[i](ends);
                        result.AddFrom(ends);
                    }
                    ends.MoveFrom(result);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(result);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(start);
            }
        }

        public virtual void ParseSubQueryWayCalc(WayPointList ways)
        {
            ways.Clear();
        }

        public virtual SQLSubSelectStatement ParseSubQuery()
        {
            return null;
        }

        /// <summary>
        /// Drops every end whose second token ahead (two past the waypoint's TokenNum) has a kind
        /// in tokens; true when some end is left.
        /// </summary>
        protected bool CheckLA2NotToken(WayPointList ends, params int[] tokens)
        {
            if (ends.Count == 0)
                return false;
            for (var I = ends.Count - 1; I >= 0; I--)
            {
                WayPoint lLastWay = (WayPoint)ends[I];
                Token lNextToken = Scanner.GetToken(lLastWay.TokenNum + 2);
                if (System.Array.IndexOf(tokens, lNextToken.kind) >= 0)
                    ends.Delete(I);
            }
            return ends.Count > 0;
        }
    }

    /// <summary>Line-break positions handed to the AST list helpers (2 is their default).</summary>
    internal static class Indent
    {
        public const int Row = 2;
    }
}
