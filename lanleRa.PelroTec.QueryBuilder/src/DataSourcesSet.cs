/*
 * Collects a set of datasources with the links among them and writes them back into a
 * DatasourceGroup as a sequence of joins. LoadAllLinkedForDatasource moves one connected set of
 * datasources and links out of shared pools into this set, and ReorderByTemplate can then put the
 * datasources into a given order. WriteToGroup repeatedly picks a datasource that CanAddDatasource
 * accepts, takes its links through AssignLinksToDatasource to derive a join kind, and, when the
 * syntax forces binary ANSI joins, folds the first two added items into nested groups.
 * MoveToParentGroup and MoveFromChild move datasources and links between a group and its parent or
 * child.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System;
    using System.Collections;

    internal class DataSourcesSet
    {
        /// <summary>
        /// Filled by LoadAllLinkedForDatasource or MoveFromChild; WriteToGroup removes entries from
        /// Datasources and AssignLinksToDatasource removes entries from Links as they are consumed.
        /// </summary>
        public ArrayList Datasources;
        public ArrayList Links;

        public DataSourcesSet()
        {
            Datasources = new ArrayList();
            Links = new ArrayList();
        }

        /// <summary>
        /// Removes ADatasource from the pool, then walks ALinks from the end and takes every link
        /// that touches it or whose left datasource is already in this set, recursing into each
        /// newly reached datasource, so the whole linked component moves from the pools into this
        /// set. While exactly one datasource remains in the pool, each link visited is taken.
        /// </summary>
        public void LoadAllLinkedForDatasource(DataSourceBase ADatasource, ArrayList ADatasources, ArrayList ALinks)
        {
            int linkIndex;

            ADatasources.Remove(ADatasource);
            if (Datasources.IndexOf(ADatasource) == -1)
            {
                Datasources.Add(ADatasource);
            }

            linkIndex = ALinks.Count - 1;
            while (linkIndex >= 0)
            {
                int sourceIndex;

                Link link = (Link)ALinks[linkIndex];
                if ((ADatasources.Count == 1 && ALinks.Count > 0) || link.Datasources.IndexOf(ADatasource) != -1 || Datasources.IndexOf(link.LeftDatasource) != -1)
                {
                    ALinks.RemoveAt(linkIndex);
                    Links.Add(link);

                    for (sourceIndex = 0; sourceIndex < link.Datasources.Count; sourceIndex++)
                    {
                        DataSourceBase datasource;

                        datasource = (DataSourceBase)link.Datasources[sourceIndex];
                        if (Datasources.IndexOf(datasource) == -1)
                        {
                            LoadAllLinkedForDatasource(datasource, ADatasources, ALinks);
                        }
                    }
                }

                // The recursion can remove further links from ALinks, so the index is clamped to
                // the new end instead of simply decremented. Example: five links, index 4 is taken
                // and the recursion removes two more, leaving two; the index becomes 1. When no
                // link is removed, 4 simply becomes 3.
                if (linkIndex >= ALinks.Count)
                {
                    linkIndex = ALinks.Count - 1;
                }
                else
                {
                    linkIndex--;
                }
            }
        }

        public void ReorderByTemplate(IList ADatasources)
        {
            int templateIndex;
            int currentIndex;

            // A set of zero or one datasource is left unchanged.
            if (Datasources.Count > 1)
            {
                int position = 0;

                // Every template entry is looked up, so datasources absent from the template end
                // up after all present ones.
                for (templateIndex = 0; templateIndex < ADatasources.Count; templateIndex++)
                {
                    currentIndex = Datasources.IndexOf(ADatasources[templateIndex]);
                    if (currentIndex != -1)
                    {
                        if (currentIndex != position)
                        {
                            Helpers.IListExchange(Datasources, position, currentIndex);
                        }

                        position++;
                    }
                }
            }
        }

        public void WriteToGroup(DatasourceGroup AGroup)
        {
            int index;

            ArrayList added = new ArrayList();
            ArrayList groupLinks = new ArrayList();
            // Each pass moves exactly one datasource from Datasources to added, so the loop runs
            // once per datasource.
            while (Datasources.Count > 0)
            {
                // Finds the first datasource CanAddDatasource accepts against what is already
                // added; if none qualifies, index falls back to 0 and the first one is added
                // anyway.
                for (index = 0; index < Datasources.Count && !CanAddDatasource((DataSourceBase)Datasources[index], added); index++)
                {
                }

                if (index == Datasources.Count)
                {
                    index = 0;
                }

                {
                    DataSourceBase datasource;
                    DataSourceBase second;
                    Type joinKindType;

                    datasource = (DataSourceBase)Datasources[index];
                    joinKindType = AssignLinksToDatasource(datasource, added);
                    Datasources.RemoveAt(index);
                    added.Add(datasource);
                    // The first item added, or one with no join type, gets no join kind; an
                    // existing join kind of another type is replaced by a new instance that copies
                    // its settings through Assign.
                    if (added.Count == 1 || joinKindType == null)
                    {
                        datasource.JoinKind = null;
                    }
                    else if (datasource.JoinKind == null)
                    {
                        datasource.JoinKind = (SQLJoinKind)Activator.CreateInstance(joinKindType, AGroup.SQLContext);
                    }
                    else if (datasource.JoinKind.GetType() != joinKindType)
                    {
                        SQLJoinKind newJoinKind;

                        newJoinKind = (SQLJoinKind)Activator.CreateInstance(joinKindType, AGroup.SQLContext);
                        newJoinKind.Assign(datasource.JoinKind);
                        datasource.JoinKind = newJoinKind;
                    }

                    // With forced binary joins, the first two added items are folded into a new
                    // subgroup whenever a third arrives. Example: added A, B, C becomes G1, C;
                    // adding D then gives G1, C, D, which becomes G2, D with G2 holding G1 and C.
                    if (added.Count > 2 && AGroup.SQLContext.SyntaxProvider.IsForceBinaryANSIJoins())
                    {
                        while (added.Count > 2)
                        {
                            datasource = (DataSourceBase)added[0];
                            second = (DataSourceBase)added[1];

                            DatasourceGroup subGroup = new DatasourceGroup(AGroup.FromClause, AGroup, AGroup.QueryBuilder);
                            AGroup.ExtractInternal(subGroup);

                            subGroup.astFromSource = new SQLFromGroup(AGroup.SQLContext);

                            datasource.Group = subGroup;
                            second.Group = subGroup;

                            added[0] = subGroup;
                            added.RemoveAt(1);

                            groupLinks.Clear();
                            // Links whose only datasource is the second item, or simple links
                            // joining exactly the two folded items, belong inside the subgroup;
                            // every other link has both items redirected to the subgroup.
                            for (index = 0; index < AGroup.LinkCount; index++)
                            {
                                Link link = AGroup.Links[index];
                                if ((link.Datasources.Count == 1 && link.Datasources[0] == second) || (link.Simple && link.Datasources.Count == 2 && link.Datasources.IndexOf(datasource) != -1 && link.Datasources.IndexOf(second) != -1))
                                {
                                    groupLinks.Add(link);
                                }
                                else
                                {
                                    link.MoveDatasourceIntoGroup(datasource, subGroup);
                                    link.MoveDatasourceIntoGroup(second, subGroup);
                                }
                            }

                            // Re-parenting happens only after the scan of AGroup.Links has ended,
                            // so the scan's indices are unaffected by any change this makes to
                            // that list.
                            for (index = 0; index < groupLinks.Count; index++)
                            {
                                ((Link)groupLinks[index]).DatasourceGroup = subGroup;
                            }
                        }
                    }
                }
            }

            // Items are added to AGroup in the order they were accepted, each with its cached
            // result ASTs cleared first.
            for (index = 0; index < added.Count; index++)
            {
                ((DataSourceBase)added[index]).DestroyCachedResultASTs();
                AGroup.AddInternal((DataSourceBase)added[index]);
            }
        }

        /// <summary>
        /// With nothing added yet, the datasource is accepted unless IsLinkMine reports a link for
        /// it. Once items are added, it needs at least one link that IsLinkMine reports, and every
        /// such link without fNewFlag must have the same side types as the first one, mirrored when
        /// the datasource is not that link's owner.
        /// </summary>
        public bool CanAddDatasource(DataSourceBase ADatasource, ArrayList ADatasources)
        {
            bool result = (ADatasources.Count == 0);
            Link link;
            Link firstLink;
            LinkSideType ownSide = LinkSideType.Inner;
            LinkSideType otherSide = LinkSideType.Inner;
            firstLink = null;
            for (int index = 0; index < Links.Count; index++)
            {
                link = (Link)Links[index];
                if (IsLinkMine(link, ADatasource, ADatasources))
                {
                    if (ADatasources.Count == 0)
                    {
                        return false;
                    }

                    result = true;
                    if (!link.fNewFlag)
                    {
                        if (firstLink == null)
                        {
                            firstLink = link;

                            // ownSide takes the first link's LeftType when the datasource owns
                            // that link or, for a simple link, contains its right datasource;
                            // otherwise it takes the RightType.
                            if (firstLink.DatasourceOwner == ADatasource || (firstLink.Simple && ADatasource.ContainsDatasource(firstLink.RightDatasource, true)))
                            {
                                ownSide = firstLink.LeftType;
                                otherSide = firstLink.RightType;
                            }
                            else
                            {
                                otherSide = firstLink.LeftType;
                                ownSide = firstLink.RightType;
                            }
                        }
                        else
                        {
                            if (link.DatasourceOwner == ADatasource)
                            {
                                result = (link.LeftType == ownSide && link.RightType == otherSide);
                            }
                            else
                            {
                                result = (link.LeftType == otherSide && link.RightType == ownSide);
                            }

                            if (!result)
                            {
                                return result;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// A link qualifies only if it involves ADatasource (it contains a simple link's right
        /// datasource or the link's left datasource, or it owns a non-simple link) and the list
        /// built from the link's datasources and the added ones through IListAssign holds exactly
        /// ADatasource.
        /// </summary>
        public bool IsLinkMine(Link ALink, DataSourceBase ADatasource, ArrayList ADatasources)
        {
            bool result;
            ArrayList remaining = new ArrayList();

            if ((ALink.Simple && ADatasource.ContainsDatasource(ALink.fRightDatasource, true)) || ADatasource.ContainsDatasource(ALink.fLeftDatasource, true) || (!ALink.Simple && ALink.DatasourceOwner == ADatasource))
            {
                Helpers.IListAssign(remaining, ALink.Datasources, Helpers.IListAssignOp.laCopy, null);
                Helpers.IListAssign(remaining, ADatasources, Helpers.IListAssignOp.laSrcUnique, null);
                result = (remaining.Count == 1 && remaining[0] == ADatasource);
            }
            else
            {
                result = false;
            }

            return result;
        }

        public Type AssignLinksToDatasource(DataSourceBase ADatasource, ArrayList ADatasources)
        {
            Type result;
            int index;
            Link link;
            LinkSideType leftType, rightType;
            bool found = false;
            leftType = LinkSideType.Inner;
            rightType = LinkSideType.Inner;

            // Walked backwards so RemoveAt skips no entry; each link IsLinkMine reports is taken
            // out of Links, and simple links with another owner are flipped with FlipLink. The
            // side types kept are those of the last link handled, which is the one with the lowest
            // index.
            for (index = Links.Count - 1; index >= 0; index--)
            {
                link = (Link)Links[index];
                if (IsLinkMine(link, ADatasource, ADatasources))
                {
                    found = true;
                    Links.RemoveAt(index);

                    if (link.Simple && link.DatasourceOwner != ADatasource)
                    {
                        link.FlipLink();
                    }

                    leftType = link.LeftType;
                    rightType = link.RightType;
                }
            }

            // Side types map to join kinds: both Inner gives an inner join, only the left Inner a
            // right join, only the right Inner a left join, and neither Inner a full join.
            if (found)
            {
                if (leftType == LinkSideType.Inner)
                {
                    if (rightType == LinkSideType.Inner)
                    {
                        result = typeof(SQLJoinKindInner);
                    }
                    else
                    {
                        result = typeof(SQLJoinKindRight);
                    }
                }
                else if (rightType == LinkSideType.Inner)
                {
                    result = typeof(SQLJoinKindLeft);
                }
                else
                {
                    result = typeof(SQLJoinKindFull);
                }
            }
            else
            {
                // With no links at all, a cross join is used if the syntax allows it; otherwise
                // null, and WriteToGroup then leaves the datasource without a join kind.
                if (ADatasource.QueryBuilder.SyntaxProvider.IsSupportCrossJoin())
                {
                    result = typeof(SQLJoinKindCross);
                }
                else
                {
                    result = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Moves this set's datasources from AGroup into its parent, directly after AGroup. Going
        /// backwards with a fixed insertIndex keeps their order: for X, Y and insertIndex 3, Y goes
        /// to 3, then X is inserted at 3 and pushes Y to 4. Parent links that reference AGroup and
        /// are owned by it are handed to a moved datasource, and each such link's same-level
        /// datasources are recalculated.
        /// </summary>
        public void MoveToParentGroup(DatasourceGroup AGroup)
        {
            int insertIndex;
            int linkIndex;
            int index;
            DataSourceBase datasource;
            Link link;

            DatasourceGroup childGroup = AGroup;
            DatasourceGroup parentGroup = AGroup.Group;
            insertIndex = parentGroup.IndexOf(childGroup) + 1;
            for (index = Datasources.Count - 1; index >= 0; index--)
            {
                datasource = (DataSourceBase)Datasources[index];
                datasource.Group = parentGroup;
                if (parentGroup.IndexOf(datasource) != insertIndex)
                {
                    parentGroup.ExtractInternal(datasource);
                    parentGroup.InsertInternal(insertIndex, datasource);
                }

                for (linkIndex = 0; linkIndex < parentGroup.LinkCount; linkIndex++)
                {
                    link = parentGroup.Links[linkIndex];
                    if (link.Datasources.IndexOf(childGroup) != -1)
                    {
                        if (link.DatasourceOwner == childGroup)
                        {
                            link.fDatasourceOwner = datasource;
                        }

                        link.RecalcSameLevelDatasources(link.fDatasourceOwner);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces Datasources with the items of the child group held as its first entry,
        /// re-parenting them and the child's links into AGroup; Links is appended to, not cleared.
        /// Both loops always read index 0 and end only because assigning Group or DatasourceGroup
        /// takes the item out of the child group, since nothing else here shrinks it.
        /// </summary>
        public void MoveFromChild(DatasourceGroup AGroup)
        {
            DataSourceBase datasource;

            DatasourceGroup childGroup = (DatasourceGroup)Datasources[0];
            DatasourceGroup group = AGroup;
            Datasources.Clear();
            while (childGroup.Count > 0)
            {
                datasource = childGroup.Items[0];
                datasource.Group = group;
                Datasources.Add(datasource);
            }

            while (childGroup.LinkCount > 0)
            {
                Link link = childGroup.Links[0];
                link.DatasourceGroup = group;
                Links.Add(link);
            }
        }
    }
}
