/*
 * Collects linked data sources and their links, then writes them into a FROM-clause group in an
 * order where each source after the first joins sources already written.
 * LoadAllLinkedForDatasource fills the set by following links from a start source, and
 * ReorderByTemplate restores a preferred order. WriteToGroup then picks each next source with
 * CanAddDatasource and its join kind with AssignLinksToDatasource, which consumes the links it
 * uses. MoveToParentGroup and MoveFromChild move sources and links between nesting levels.
 */
using System;
using System.Collections;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal class DataSourcesSet
	{
		public ArrayList Datasources;
		public ArrayList Links;

		public DataSourcesSet()
		{
			Datasources = new ArrayList();
			Links = new ArrayList();
		}

		/// <summary>
		/// Moves the source from the pool into the set, then scans the pool's links from the end. A
		/// link is taken if it touches the source, if its left source is already in the set, or if
		/// only one pooled source remains, and each new source it reaches is loaded recursively.
		/// </summary>
		public void LoadAllLinkedForDatasource(DataSourceBase datasource, ArrayList datasources, ArrayList links)
		{
			datasources.Remove(datasource);
			if (Datasources.IndexOf(datasource) == -1)
			{
				Datasources.Add(datasource);
			}

			int i = links.Count - 1;
			while (i >= 0)
			{
				Link l = (Link)links[i];
				if ((datasources.Count == 1 && links.Count > 0)
					|| (l.Datasources.IndexOf(datasource) != -1 || Datasources.IndexOf(l.LeftDatasource) != -1))
				{
					links.RemoveAt(i);
					Links.Add(l);
					
					for (int j = 0; j < l.Datasources.Count; j++)
					{
						DataSourceBase ds = (DataSourceBase)l.Datasources[j];
						if (Datasources.IndexOf(ds) == -1)
						{
							LoadAllLinkedForDatasource(ds, datasources, links);
						}
					}
				}

				// Recursion may take many pool links, so the index is clamped rather than only
				// decremented: with five links and i = 4, taking that link plus three more by
				// recursion leaves one link, and the scan goes on at i = 0.
				if (i >= links.Count)
				{
					i = links.Count - 1;
				}
				else
				{
					i--;
				}
			}
		}

		/// <summary>
		/// Puts the set's sources in the order they have in the template, skipping template entries
		/// absent from the set; for example, set [C, A, B] with template [A, B, C] becomes [A, C,
		/// B] and then [A, B, C].
		/// </summary>
		public void ReorderByTemplate(IList datasources)
		{
			if (Datasources.Count <= 1)
			{
				return;
			}

			int tempIndex = 0;
			for (int i = 0; i < datasources.Count - 1; i++)
			{
				int datasourceIndex = Datasources.IndexOf(datasources[i]);
				if (datasourceIndex != -1)
				{
					if (datasourceIndex != tempIndex)
					{
						Helpers.IListExchange(Datasources, tempIndex, datasourceIndex);
					}
					tempIndex++;
				}
			}
		}

		/// <summary>
		/// Each pass writes the first source that CanAddDatasource accepts, with the join kind its
		/// links imply. If none qualifies, the first remaining source is cross joined, or gets no
		/// kind when cross joins are unsupported, and the first written source never has a join
		/// kind.
		/// </summary>
		public void WriteToGroup(DatasourceGroup group)
		{
			ArrayList writedDatasources = new ArrayList();
			ArrayList updatedLinks = new ArrayList();
			Type jt;
			DataSourceBase datasource = null;
			int i;

			while (Datasources.Count > 0)
			{
				i = 0;
				while (i < Datasources.Count && !CanAddDatasource((DataSourceBase)Datasources[i], writedDatasources))
				{
					i++;
				}
				if (i < Datasources.Count)
				{
					datasource = (DataSourceBase)Datasources[i];
					jt = AssignLinksToDatasource((DataSourceBase)Datasources[i], writedDatasources);
					Datasources.RemoveAt(i);
				}
				else
				{
					datasource = (DataSourceBase)Datasources[0];
					if (datasource.SQLContext.SyntaxProvider.IsSupportCrossJoin())
					{
						jt = typeof(SQLJoinKindCross);
					}
					else
					{
						jt = null;
					}
					Datasources.RemoveAt(0);
				}
				writedDatasources.Add(datasource);
				
				if (writedDatasources.Count == 1 || jt == null)
				{
					datasource.SetJoinKindInternal(null);
				}
				else
				{
					if (datasource.JoinKind == null)
					{
						datasource.SetJoinKindInternal((SQLJoinKind)Activator.CreateInstance(jt, group.SQLContext));
					}
					else
					{
						if (datasource.JoinKind.GetType() != jt)
						{
							SQLJoinKind newjt = (SQLJoinKind)Activator.CreateInstance(jt, group.SQLContext);
							newjt.Assign(datasource.JoinKind);
							datasource.SetJoinKindInternal(newjt);
						}
					}
				}

				// With forced binary joins, the first two written sources are folded into a new
				// nested group with its own SQLFromGroup, so A, B, C becomes (A B), C.
				if (writedDatasources.Count > 2 && group.SQLContext.SyntaxProvider.IsForceBinaryANSIJoins())
				{
					while (writedDatasources.Count > 2)
					{
						datasource = (DataSourceBase)writedDatasources[0];
						DataSourceBase secondDS = (DataSourceBase)writedDatasources[1];
						DatasourceGroup newgroup = new DatasourceGroup(group.FromClause, group, group.QueryBuilder);
						group.ExtractInternal(newgroup);
						newgroup.FromSource = new SQLFromGroup(group.SQLContext);
						datasource.Group = newgroup;
						secondDS.Group = newgroup;
						writedDatasources[0] = newgroup;
						writedDatasources.RemoveAt(1);
						// Links on the second source alone, or simple links between just the two,
						// move to the new group, while other links have both sources redirected
						// into it. The moves are applied after the scan because assigning
						// DatasourceGroup takes a link out of group.Links, which this loop is
						// indexing.
						updatedLinks.Clear();
						i = 0;
						while (i < group.LinkCount)
						{
							Link l = (Link)group.Links[i];
							if ((l.Datasources.Count == 1 && l.Datasources[0] == secondDS)
								|| (l.Simple && l.Datasources.Count == 2 && l.Datasources.IndexOf(datasource) != -1 && l.Datasources.IndexOf(secondDS) != -1))
							{
								updatedLinks.Add(l);
							}
							else
							{
								l.MoveDatasourceIntoGroup(datasource, newgroup);
								l.MoveDatasourceIntoGroup(secondDS, newgroup);
							}
							i++;
						}

						i = 0;
						while (i < updatedLinks.Count)
						{
							((Link)updatedLinks[i]).DatasourceGroup = newgroup;
							i++;
						}
					}
				}
			}

			i = 0;
			while (i < writedDatasources.Count)
			{
				((DataSourceBase)writedDatasources[i]).DestroyCachedResultASTs();
				group.AddInternal((DataSourceBase)writedDatasources[i]);
				i++;
			}
		}

		/// <summary>
		/// The first source must own no link, while a later one needs at least one. The first link
		/// not flagged fNewFlag fixes the expected side types as seen from this source, and every
		/// later WHERE link must show the same types from this side. For example, a first link
		/// owned by it with Outer/Inner, then a WHERE link owned by the other end with Inner/Outer,
		/// still passes.
		/// </summary>
		public bool CanAddDatasource(DataSourceBase datasource, ArrayList datasources)
		{
			bool result = (datasources.Count == 0);
			LinkSideType gotLeftType = LinkSideType.Inner, gotRightType = LinkSideType.Inner;
			Link firstLink = null;
			for (int i = 0; i < Links.Count; i++)
			{
				Link l = (Link)Links[i];
				if (IsLinkMine(l, datasource, datasources))
				{
					if (datasources.Count == 0)
					{
						// Нельзя добавить первый датасурс, если он имеет входящие линки
						return false;
					}
					else
					{
						result = true;
						if (!l.fNewFlag)
						{
							if (firstLink == null)
							{
                                firstLink = l;
								if ((object)firstLink.DatasourceOwner == (object)datasource 
									|| (firstLink.Simple && datasource.ContainsDatasource(firstLink.RightDatasource, true)))
								{
									gotLeftType = firstLink.LeftType;
									gotRightType = firstLink.RightType;
								}
								else
								{
									gotLeftType = firstLink.RightType;
									gotRightType = firstLink.LeftType;
								}
							}
							else
							{
								if (l.Place == LinkPlace.Where)
								{
									if ((object)l.DatasourceOwner == (object)datasource)
									{
										result = ((l.LeftType == gotLeftType) && (l.RightType == gotRightType));
									}
									else
									{
										result = ((l.LeftType == gotRightType) && (l.RightType == gotLeftType));
									}
									if (!result)
									{
										return false;
									}
								}
							}
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// The link concerns the source when the source contains its left source, contains the
		/// right source of a simple link, or owns a non-simple link. It counts as mine only if its
		/// source list, after SrcUnique against the written list, holds just this source.
		/// </summary>
		public bool IsLinkMine(Link link, DataSourceBase datasource, ArrayList datasources)
		{
			bool result;

			ArrayList dsList = new ArrayList();
			if ((link.Simple && datasource.ContainsDatasource(link.fRightDatasource, true))
				|| (datasource.ContainsDatasource(link.fLeftDatasource, true))
				|| (!link.Simple && (object)link.DatasourceOwner == (object)datasource))
			{
				Helpers.IListAssign(dsList, link.Datasources, Helpers.IListAssignOp.Copy, null);
				Helpers.IListAssign(dsList, datasources, Helpers.IListAssignOp.SrcUnique, null);
				result = (dsList.Count == 1 && dsList[0] == datasource);
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Takes every link of the source out of Links, flipping simple ones so the source owns
		/// them. It then maps the side types: Inner/Inner gives an inner join, Inner/other a right
		/// join, other/Inner a left join and other/other a full join. With no links the result is a
		/// cross join, or null without cross-join support.
		/// </summary>
		public Type AssignLinksToDatasource(DataSourceBase datasource, ArrayList datasources)
		{
			Type result;
			Link l;
			LinkSideType gotLeftType = LinkSideType.Inner, gotRightType = LinkSideType.Inner;
			bool gotLinks = false;

			for (int i = Links.Count - 1; i >= 0; i--)
			{
				l = (Link)Links[i];
				if (IsLinkMine(l, datasource, datasources))
				{
					gotLinks = true;
					Links.RemoveAt(i);
					if (l.Simple)
					{
						if ((object)l.DatasourceOwner != (object)datasource) 
						{
							l.FlipLink();
						}
					}
					// The types are read after any flip, and because the scan runs from the end,
					// the lowest-index link decides.
					gotLeftType = l.LeftType;
					gotRightType = l.RightType;
				}
			}
			if (gotLinks)
			{
				if (gotLeftType == LinkSideType.Inner)
				{
					if (gotRightType == LinkSideType.Inner)
					{
						result = typeof(SQLJoinKindInner);
					}
					else
					{
						result = typeof(SQLJoinKindRight);
					}
				}
				else
				{
					if (gotRightType == LinkSideType.Inner)
					{
						result = typeof(SQLJoinKindLeft);
					}
					else
					{
						result = typeof(SQLJoinKindFull);
					}
				}
			}
			else
			{
				if (datasource.QueryBuilder.SyntaxProvider.IsSupportCrossJoin())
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
		/// Lifts the set's sources out of group into its parent, right after group. Walking
		/// backwards and inserting each at the same index keeps their order, so parent [X, G, Y]
		/// with set [A, B] becomes [X, G, A, B, Y].
		/// </summary>
		public void MoveToParentGroup(DatasourceGroup group)
		{
			DataSourceBase item;
			Link link;
			DatasourceGroup alreadyInGroup = group;
			DatasourceGroup groupToInsert = group.Group;
			int indexToInsert = groupToInsert.IndexOf(alreadyInGroup) + 1;
			for (int i = Datasources.Count - 1; i >= 0; i--)
			{
				item = (DataSourceBase)Datasources[i];
				item.Group = groupToInsert;
				if (groupToInsert.IndexOf(item) != indexToInsert)
				{
					groupToInsert.ExtractInternal(item);
					groupToInsert.InsertInternal(indexToInsert, item);
				}

				for (int j = 0; j < groupToInsert.LinkCount; j ++)
				{
					link = groupToInsert.Links[j];
					if (link.Datasources.IndexOf(alreadyInGroup)  != -1)
					{
						if ((object)link.DatasourceOwner == (object)alreadyInGroup)
                        {
							link.fDatasourceOwner = item;
                        }
						link.RecalcSameLevelDatasources(link.fDatasourceOwner);
					}
				}
			}
		}

		/// <summary>
		/// Replaces the set's single child group by its contents: every source and link is moved to
		/// group and recorded here, then the emptied child is disposed.
		/// </summary>
		public void MoveFromChild(DatasourceGroup group)
		{
			DataSourceBase item;
			Link link;
			DatasourceGroup childGroup = (DatasourceGroup)Datasources[0];
			DatasourceGroup parentGroup = group;
			Datasources.Clear();
			
			childGroup.BeginUpdate();
			try
			{
				// Each loop reads index 0 and relies on the Group or DatasourceGroup assignment to
				// take the item out of the child.
				while (childGroup.Count > 0)
				{
					item = childGroup.Items[0];
                    item.Group = parentGroup;
					Datasources.Add(item);
				}
				while (childGroup.LinkCount > 0)
				{
					link = childGroup.Links[0];
                    link.DatasourceGroup = parentGroup;
					Links.Add(link);
				}
			}
			finally
			{
				childGroup.EndUpdate();
			}
			childGroup.Dispose();
		}
	}
}
