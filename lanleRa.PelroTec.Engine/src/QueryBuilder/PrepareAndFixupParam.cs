/*
 * Holds the state shared during the fixup walk. A child param shares its parent's CTE and FROM
 * lists, so items added in a nested node stay visible to the enclosing nodes. SaveCounters and
 * RestoreCounters let a subquery cut those shared lists back to the lengths they had when it was
 * entered.
 */
using System.Collections;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal class PrepareAndFixupParam
    {

        private bool fCountersStored;

        public PrepareAndFixupParam ParentParam;

        public int CTEItemsCount;

        public int FROMItemsCount;

        public ArrayList CTEItems;

        public ArrayList FROMItems;


        /// <summary>
        /// With a parent, both fields refer to the parent's own list objects. Only a root param
        /// gets new lists.
        /// </summary>
        public PrepareAndFixupParam(PrepareAndFixupParam parentParam)
        {
            ParentParam = parentParam;
            fCountersStored = false;
            if (parentParam != null)
            {
                CTEItems = parentParam.CTEItems;
                FROMItems = parentParam.FROMItems;
            }
            else
            {
                CreateLists();
            }
        }


        /// <summary>
        /// Replacing the lists detaches this param, and the params later built from it, from the
        /// parent's items.
        /// </summary>
        public void CreateLists()
        {
            CTEItems = new ArrayList();
            FROMItems = new ArrayList();
        }


        public void SaveCounters()
        {
            fCountersStored = true;
            CTEItemsCount = CTEItems.Count;
            FROMItemsCount = FROMItems.Count;
        }


        /// <summary>
        /// Does nothing unless SaveCounters ran on this param. Otherwise it resizes both shared
        /// lists to the saved lengths through Helpers.IListSetSize.
        /// </summary>
        public void RestoreCounters()
        {
            if (fCountersStored)
            {
                Helpers.IListSetSize(CTEItems, CTEItemsCount, false);
                Helpers.IListSetSize(FROMItems, FROMItemsCount, false);
            }
        }


        public void AddCTEItem(SQLWithClauseItem item)
        {
            CTEItems.Add(item);
        }


        public void AddCTEItemsFrom(ArrayList list)
        {
            CTEItems.AddRange(list);
        }


        public void AddFROMItem(SQLFromSource item)
        {
            FROMItems.Add(item);
        }


        public void AddFROMItemsFrom(ArrayList list)
        {
            FROMItems.AddRange(list);
        }

    }
}
