/*
 * Adds union membership to each query part. Each part holds a union-level syntax node that stores
 * its operator and ALL flag, and it belongs to at most one parent union group. Assigning
 * ParentQuery moves the part between the groups' item lists, notifies both groups and re-sorts the
 * root subquery's flat list of union subqueries. The operator properties read and write the syntax
 * node directly, then copy the result into the UnionOperator control once controls exist.
 * InsertBefore and InsertAfter first attach a part to this part's group, then move it to a
 * position next to this part.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
	/// Base object for complex queries. Provides UNIONs and Parents.
	/// </summary>
	public abstract class QueryBase : ControlOwner
	{
		#region Properties

		/// <summary>
		/// Root query - lowest level SubQuery.
		/// </summary>
		public SubQuery RootQuery
		{
			get
			{
				return _rootQuery;
			}
		}

		/// <summary>
		/// Parent union group.
		/// </summary>
		public UnionGroup ParentQuery
		{
			get
			{
				return _parentQuery;
			}

			set
			{
				SetParentQuery(value);
			}
		}

		public UnionOperator UnionOperatorControl
		{
			get
			{
				return GetUnionOperatorControl();
			}
		}

        /// <summary>
        /// Returns or sets Union operator's operator as a string. To get an entire UNION operator use GetUnionOperatorFull.
        /// </summary>
        public string UnionOperator
		{
			get
			{
				return GetUnionOperator();
			}

			set
			{
				SetUnionOperator(value);
			}
		}

        /// <summary>
        /// Returns or sets if Union operator ful or not (as a boolean).
        /// </summary>
        public bool UnionAllFlag
		{
			get
			{
				return GetUnionAllFlag();
			}

			set
			{
				SetUnionAllFlag(value);
			}
		}

        /// <summary>
        /// Returns or sets Union operator (as a string).
        /// </summary>
        public string UnionOperatorFull
		{
			get
			{
				return GetUnionOperatorFull();
			}

			set
			{
				SetUnionOperatorFull(value);
			}
		}

		#endregion

		/// <summary>
		/// Internal union & etc. pointer.
		/// </summary>
        internal SQLSubQueryExpression AstQueryBase;

        private UnionGroup _parentQuery;
        /// <summary>
        /// Resolved once in the constructor, so it reflects the owner chain as it stood at
        /// construction.
        /// </summary>
        private SubQuery _rootQuery;

		public QueryBase(ControlOwner owner, QueryBuilder qb):base(owner, owner, qb)
		{
			_rootQuery = GetRootQuery();
		}

		protected override void Dispose(bool disposing)
		{
			// Clearing the parent through the setter removes this part from the old group's items
			// before the syntax node is released.
			ParentQuery = null;
			if (AstQueryBase != null && AstQueryBase.IsAlive())
				AstQueryBase.Dispose();
			base.Dispose (disposing);
		}

		/// <summary>
		/// Position of UNION operator.
		/// </summary>
		internal abstract UnionOperator GetUnionOperatorControl();

		/// <summary>
		/// Inserts a union subquery (or union group) before current union subquery (group).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int InsertBefore(QueryBase q)
		{
			// The setter appends q to the end of the group's items. When q already belongs to this
			// group, the setter does nothing and q stays where it was.
			q.ParentQuery = ParentQuery;
			int srcIdx = ParentQuery.Items.IndexOf(q);
			int dstIdx = ParentQuery.Items.IndexOf(this);
			if (srcIdx < dstIdx)
				dstIdx--;
			// Moves q from srcIdx to the slot just ahead of this part, so q ends up ahead of this part.
			Helpers.IListMove(ParentQuery.Items, srcIdx, dstIdx);			
			NotifySQLUpdated();
			if (RootQuery.QueryPage != null)
				RootQuery.QueryPage.UnionNavBar.ReAlign();
			return dstIdx;
		}

		/// <summary>
		/// Inserts a union subquery (or union group) after current union subquery (group).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int InsertAfter(QueryBase q)
		{
			int i;
			// i is the offset past this part. A part already in the group moves straight to this
			// part's index. A newly attached part was appended at the end, so it goes one slot
			// beyond this part.
			if (object.Equals(q.ParentQuery, ParentQuery))
				i = 0;
			else
			{
				i = 1;
				q.ParentQuery = ParentQuery;
			}
			int curIdx = ParentQuery.Items.IndexOf(this);
			int srcIdx = ParentQuery.Items.IndexOf(q);
			int dstIdx = curIdx + i;
			Helpers.IListMove(ParentQuery.Items, srcIdx, dstIdx);			
			NotifySQLUpdated();
			if (RootQuery.QueryPage != null)
				RootQuery.QueryPage.UnionNavBar.ReAlign();
			return dstIdx;
		}

		/// <summary>
		/// Updates operator and "All" flag control.
		/// </summary>
		internal void UpdateUnionOperator()
		{
			if (UnionOperatorControl == null) return;
			// The operator is shown only for a part that is not first in its group, and only when
			// it has a syntax node and a parent.
			UnionOperatorControl.Visible = AstQueryBase != null && ParentQuery != null && ParentQuery.Items.IndexOf(this) > 0;
			if (UnionOperatorControl.Visible)
			{
				UnionOperatorControl.Operator = AstQueryBase.UnionOperator;
				UnionOperatorControl.All = AstQueryBase.All;
			}
		}

		protected override void GetASTChildren(ArrayList l)
		{
			base.GetASTChildren(l);
			if (AstQueryBase != null)				
				l.Add(AstQueryBase);
		}

		/// <summary>
		/// Does actual change of union operator.
		/// </summary>
		internal void SetUnionOperatorEvent(object sender, EventArgs e)
		{			
			// A menu item's Text is treated as the full operator string and passed to the full
			// setter, which splits off ALL.
			if (sender is MenuItem)
				UnionOperatorFull = ((MenuItem)sender).Text;
		}

		private SubQuery GetRootQuery()
		{
			// A SubQuery is its own root. Other parts take their QueryBase owner's root, or null
			// when the owner is not a QueryBase.
			if (this is SubQuery)
				return (SubQuery)this;
			else if (Owner is QueryBase)
				return ((QueryBase)Owner).RootQuery;
			else
				return null;
		}

		/// <summary>
		/// Loads from Abstract Syntax Tree.
		/// </summary>
		public virtual void LoadFromAST(SQLSubQueryExpression astQuery)
		{
			// The previous node is disposed before it is replaced, so this part owns the node it
			// holds.
			if (AstQueryBase != null)
				AstQueryBase.Dispose();
			AstQueryBase = astQuery;
			if (ControlsCreated)
				UpdateUnionOperator();
		}

		private void SetParentQuery(UnionGroup value)
		{
			if (!object.Equals(_parentQuery, value))
			{
				if (_parentQuery != null)
				{
					if (_parentQuery.Items != null)
						_parentQuery.Items.Remove(this);
					if (!_parentQuery.IsDisposing)
						_parentQuery.NotifySQLUpdated();
				}
				_parentQuery = value;
				UpdateParent = value;
				if (_parentQuery != null)
				{
					_parentQuery.Items.Add(this);
					_parentQuery.NotifySQLUpdated();
					if (RootQuery.QueryPage != null)
						RootQuery.QueryPage.UnionNavBar.ReAlign();
				}
				// Runs on every real parent change, including detaching, so the root's flat union
				// list follows the new tree order.
				RootQuery.UpdateUnionSubQueriesOrder();
			}
		}

		public virtual void GetDatasourcesBottomUp(ArrayList l)
		{
		}

		private string GetUnionOperator()
		{
			return AstQueryBase.UnionOperator;
		}

		private void SetUnionOperator(string value)
		{
			if (string.Compare(value, UnionOperator, true) != 0)
			{
				string oper = value;
				// A trailing " ALL" is cut off by length, so "UNION ALL" stores "UNION". The ALL
				// flag itself is left unchanged here.
				if (oper.IndexOf(" ALL", StringComparison.CurrentCultureIgnoreCase) != -1)
					oper = oper.Substring(0, oper.Length - " ALL".Length);
				BeginUpdate();
				try
				{
					AstQueryBase.UnionOperator = oper;
					NotifySQLUpdated();
					if (ControlsCreated)
					{
						UnionOperatorControl.Operator = AstQueryBase.UnionOperator;
						UnionOperatorControl.All = AstQueryBase.All;
					}
				}
				finally
				{
					EndUpdate();
				}
			}
		}

		private bool GetUnionAllFlag()
		{
			return AstQueryBase.All;
		}

		private void SetUnionAllFlag(bool value)
		{
			BeginUpdate();
			try
			{
				AstQueryBase.All = value;
				NotifySQLUpdated();
				if (ControlsCreated)
				{
					UnionOperatorControl.All = AstQueryBase.All;
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		private string GetUnionOperatorFull()
		{
			return AstQueryBase.GetSimpleUnionOperator(SQLContext.SQLBuilderExpression);
		}

		private void SetUnionOperatorFull(string value)
		{
			if (string.Compare(UnionOperatorFull, value, true) != 0)
			{
				string oper = value;
				// For example, "EXCEPT ALL" sets UnionOperator to "EXCEPT" and UnionAllFlag to
				// true, while "UNION" sets the flag to false.
				bool all = oper.IndexOf(" ALL", StringComparison.CurrentCultureIgnoreCase) != -1;
				if (all)
					oper = oper.Substring(0, oper.Length - " ALL".Length);
				// The outer BeginUpdate/EndUpdate pair wraps both nested setters, each of which
				// has its own pair.
				BeginUpdate();
				try
				{
					UnionOperator = oper;
					UnionAllFlag = all;
				}
				finally
				{
					EndUpdate();
				}
			}
		}
	}
}
