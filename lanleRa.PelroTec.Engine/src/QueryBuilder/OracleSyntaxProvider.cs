/*
 * Defines Oracle-specific query clauses as AST nodes that write themselves as SQL text, plus plain
 * holder classes for constraint and constraint-column details. Each clause node keeps its
 * sub-expressions in fields registered by name through GetASTFields. Plain settings such as wait
 * mode, NoCycle and the update and order types are copied in Assign. BuildSQLDirect emits the
 * keywords in a fixed order. List-based clauses inherit from AstNodeWithList and let the base
 * writer emit their items between the keywords they add.
 */
using System.Data;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;

using System.Drawing.Design;

using lanleRa.PelroTec.Engine;

using NHibernate.Cfg;
using NHibernate.Criterion;
using NHibernate;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
	/// Holds one constraint's owner, name and ConstraintType code, and through ROwner and RName a
	/// second owner and constraint name; Columns is created with the object and has no setter, so
	/// callers add to it rather than replace it.
	/// </summary>
	internal class Constraint
	{
		public AstTokenIdentifier Owner;
		public AstTokenIdentifier Name;
		public string ConstraintType;
		public AstTokenIdentifier ROwner;
		public AstTokenIdentifier RName;
		public ConstraintsColumnsList Columns
		{
			get { return fColumns; }
		}
		private ConstraintsColumnsList fColumns = new ConstraintsColumnsList();
	}

	internal class ConstraintsList : ArrayList
	{
		/// <summary>
		/// Linear scan that returns the first entry whose Name and Owner both match under the
		/// identifier rules of name's SQL context, or null when none matches; a null name throws as
		/// soon as the list has an entry, because its SQLContext is read.
		/// </summary>
		public Constraint FindConstraint(AstTokenIdentifier owner, AstTokenIdentifier name)
		{
			for (int i = 0; i < Count; i++)
			{
				Constraint c = (Constraint)this[i];
				if (name.SQLContext.IsIdentifiersEqual(c.Name, name) &&
					name.SQLContext.IsIdentifiersEqual(c.Owner, owner))
					return c;
			}
			return null;
		}
	}

	internal class ConstraintColumn
	{
		public AstTokenIdentifier Owner;
		public AstTokenIdentifier Name;
		public AstTokenIdentifier TableName;
		public AstTokenIdentifier ColName;
		public int Pos;
	}

	internal class ConstraintsColumnsList : ArrayList
	{
	}

	// --------------------------------------------------
	// OracleSQLForUpdateClause
	// --------------------------------------------------
	public class OracleSQLForUpdateClause : AstNodeWithList
	{
		#region Variables
		/// <summary>
		/// WaitMode picks the tail written after the column list: Default writes nothing more,
		/// NoWait writes " NoWait" and Wait writes " Wait" plus WaitTime; WaitTime is ignored in
		/// every other mode.
		/// </summary>
		public OracleSQLForUpdateWaitMode WaitMode;
		public int WaitTime;
		#endregion

		#region Constructors
		public OracleSQLForUpdateClause(BaseSQLContext sqlContext)
			: base(sqlContext)
		{
			WaitMode = OracleSQLForUpdateWaitMode.Default;
			WaitTime = 0;
		}
		#endregion

		#region Methods
		public override void Assign(object source)
		{
			base.Assign(source);
			if (source is OracleSQLForUpdateClause)
			{
				WaitMode = ((OracleSQLForUpdateClause)source).WaitMode;
				WaitTime = ((OracleSQLForUpdateClause)source).WaitTime;
			}
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			builder.WriteKeyword("For");
			builder.Space();
			builder.WriteKeyword("Update");
			// Example: items a and b with Wait and WaitTime 5 give "For Update Of a, b Wait 5";
			// each comma is written right after its item and the space before the next one, so no
			// comma follows the last item.
			if (Count > 0)
			{
				builder.Space();
				builder.WriteKeyword("Of");
				for (int i = 0; i < Count; i++)
				{
					builder.Space();
					this[i].BuildSQL(builder, format);
					if (i < Count - 1)
						builder.WriteSymbol(",");
				}
			}
			switch (WaitMode)
			{
				case OracleSQLForUpdateWaitMode.NoWait:
					builder.Space();
					builder.WriteKeyword("NoWait");
					break;
				case OracleSQLForUpdateWaitMode.Wait:
					builder.Space();
					builder.WriteKeyword("Wait");
					builder.Space();
					builder.WriteNumber(WaitTime.ToString());
					break;
			}
		}
		#endregion
	}

	// --------------------------------------------------
	// OracleSQLHierarchicalQueryClause
	// --------------------------------------------------
	public class OracleSQLHierarchicalQueryClause : AstNode
	{
		#region Variables
		public SQLExpressionItem StartWith;
		public SQLExpressionItem ConnectBy;
		public bool NoCycle;
		#endregion

		#region Constructors
		public OracleSQLHierarchicalQueryClause(BaseSQLContext sqlContext)
			: base(sqlContext)
		{
		}
		#endregion

		#region Methods
		/// <summary>
		/// Fields are looked up by their name string through GetField, so renaming a field without
		/// changing its string makes GetField return null for it.
		/// </summary>
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);

			l.Add(GetType().GetField("StartWith", Helpers.FieldFlags));
			l.Add(GetType().GetField("ConnectBy", Helpers.FieldFlags));
		}

		public override void Assign(object source)
		{
			base.Assign(source);
			if (source is OracleSQLHierarchicalQueryClause)
				NoCycle = ((OracleSQLHierarchicalQueryClause)source).NoCycle;
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			// The optional Start With part comes first and ends with a space so Connect By follows
			// it; both conditions use the WHERE formatting settings.
			if (StartWith != null)
			{
				builder.WriteKeyword("Start"); builder.Space(); builder.WriteKeyword("With");
				builder.Space();
				StartWith.BuildSQLCosmetic(builder, format, format.WhereFormat, 0);
				builder.Space();
			}
			// Connect By is always written, even when ConnectBy is null.
			builder.WriteKeyword("Connect"); builder.Space(); builder.WriteKeyword("By");
			if (NoCycle)
			{
				builder.Space();
				builder.WriteKeyword("NoCycle");
			}
			if (ConnectBy != null)
			{
				builder.Space();
				ConnectBy.BuildSQLCosmetic(builder, format, format.WhereFormat, 0);
			}
		}
		#endregion
	}

	// --------------------------------------------------
	// OracleSQLModelCellAssignment
	// --------------------------------------------------
	public class OracleSQLModelCellAssignment : AstNodeWithList
	{
		#region Variables
		public SQLObjectColumn MeasureColumn;
		#endregion

		#region Constructors
		public OracleSQLModelCellAssignment(BaseSQLContext sqlContext)
			: base(sqlContext)
		{
		}
		#endregion

		#region Methods
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);

			l.Add(GetType().GetField("MeasureColumn", Helpers.FieldFlags));
		}

		/// <summary>
		/// Produces the measure followed by the bracketed dimension list, for example sales[2000]
		/// when MeasureColumn is sales and the list holds 2000; the base list writer emits the
		/// items between the brackets.
		/// </summary>
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			BuildASTField(MeasureColumn, builder, format);
			builder.WriteSymbol("[");
			base.BuildSQLDirect(builder, format);
			builder.WriteSymbol("]");
		}
		#endregion
	}

	// --------------------------------------------------
	// OracleSQLModelRuleItem
	// --------------------------------------------------
	public class OracleSQLModelRuleItem : AstNode
	{
		#region Variables
		public OracleSQLModelUpdateType UpdateType;
		public OracleSQLModelCellAssignment CellAssignment;
		public SQLOrderByClause OrderByClause;
		public SQLExpressionItem Expression;
		#endregion

		#region Constructors
		public OracleSQLModelRuleItem(BaseSQLContext sqlContext)
			: base(sqlContext)
		{
		}
		#endregion

		#region Methods
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);

			l.Add(GetType().GetField("CellAssignment", Helpers.FieldFlags));
			l.Add(GetType().GetField("OrderByClause", Helpers.FieldFlags));
			l.Add(GetType().GetField("Expression", Helpers.FieldFlags));
		}

		public override void Assign(object source)
		{
			base.Assign(source);
			if (source is OracleSQLModelRuleItem)
				UpdateType = ((OracleSQLModelRuleItem)source).UpdateType;
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			// The update type prefix comes first; a value outside the three handled cases writes
			// no prefix, and the cell reference starts the rule.
			switch (UpdateType)
			{
				case OracleSQLModelUpdateType.Update:
					builder.WriteKeyword("Update"); builder.Space();
					break;
				case OracleSQLModelUpdateType.Upsert:
					builder.WriteKeyword("Upsert"); builder.Space();
					break;
				case OracleSQLModelUpdateType.UpsertAll:
					builder.WriteKeyword("Update"); builder.Space(); builder.WriteKeyword("All"); builder.Space();
					break;
			}
			BuildASTField(CellAssignment, builder, format);
			// The optional ORDER BY is written between the cell reference and the equals sign.
			if (OrderByClause != null)
			{
				builder.Space();
				OrderByClause.BuildSQL(builder, format);
			}
			builder.Space(); builder.WriteSymbol("="); builder.Space(2);
			BuildASTField(Expression, builder, format);
		}
		#endregion
	}

	// --------------------------------------------------
	// OracleSQLModelRulesClause
	// --------------------------------------------------
	public class OracleSQLModelRulesClause : AstNodeWithList
	{
		#region Variables
		/// <summary>
		/// UpdateType and OrderType are plain settings copied by Assign, while IterateCount and
		/// IterateUntil are registered AST fields.
		/// </summary>
		public OracleSQLModelUpdateType UpdateType;
		public OracleSQLModelOrderType OrderType;
		public AstTokenNumber IterateCount;
		public SQLExpressionItem IterateUntil;
		#endregion

		#region Constructors
		public OracleSQLModelRulesClause(BaseSQLContext sqlContext)
			: base(sqlContext)
		{
		}
		#endregion

		#region Methods
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);

			l.Add(GetType().GetField("IterateCount", Helpers.FieldFlags));
			l.Add(GetType().GetField("IterateUntil", Helpers.FieldFlags));
		}

		public override void Assign(object source)
		{
			base.Assign(source);
			if (source is OracleSQLModelRulesClause)
			{
				UpdateType = ((OracleSQLModelRulesClause)source).UpdateType;
				OrderType = ((OracleSQLModelRulesClause)source).OrderType;
			}
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			switch (UpdateType)
			{
				case OracleSQLModelUpdateType.Update:
					builder.WriteKeyword("Update"); builder.Space();
					break;
				case OracleSQLModelUpdateType.Upsert:
					builder.WriteKeyword("Upsert"); builder.Space();
					break;
				case OracleSQLModelUpdateType.UpsertAll:
					builder.WriteKeyword("Update"); builder.Space(); builder.WriteKeyword("All"); builder.Space();
					break;
			}
			switch (OrderType)
			{
				case OracleSQLModelOrderType.Automatic:
					builder.WriteKeyword("Automatic"); builder.Space(); builder.WriteKeyword("Order"); builder.Space();
					break;
				case OracleSQLModelOrderType.Sequental:
					builder.WriteKeyword("Sequential"); builder.Space(); builder.WriteKeyword("Order"); builder.Space();
					break;
			}
			// Until is written only inside the IterateCount branch, so an IterateUntil without an
			// IterateCount produces no text; its condition uses the HAVING formatting settings.
			if (IterateCount != null)
			{
				builder.WriteKeyword("Iterate"); builder.WriteSymbol("("); IterateCount.BuildSQL(builder, format); builder.WriteSymbol(")"); builder.Space();
				if (IterateUntil != null)
				{
					builder.WriteKeyword("Until"); builder.WriteSymbol("(");
					IterateUntil.BuildSQLCosmetic(builder, format, format.HavingFormat, 0);
					builder.WriteSymbol(")"); builder.Space();
				}
			}
			// The parentheses around the rule list are written whatever the list holds.
			builder.WriteSymbol("(");
			base.BuildSQLDirect(builder, format);
			builder.WriteSymbol(")");
		}
		#endregion
	}

	// --------------------------------------------------
	// OracleSQLQueryPartitionClause
	// --------------------------------------------------
	public class OracleSQLQueryPartitionClause : AstNodeWithList
	{
		#region Constructors
		public OracleSQLQueryPartitionClause(BaseSQLContext sqlContext)
			: base(sqlContext)
		{
		}
		#endregion

		#region Methods
		/// <summary>
		/// Writes "Partition By " and then lets the base writer emit the list items, for example
		/// Partition By dept.
		/// </summary>
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			builder.WriteKeyword("Partition");
			builder.Space();
			builder.WriteKeyword("By");
			builder.Space();

			base.BuildSQLDirect(builder, format);
		}
		#endregion
	}

	//OracleSQLModelColumnsList
	public class OracleSQLModelColumnsList : AstNodeWithList
	{
		#region Constructors
		public OracleSQLModelColumnsList(BaseSQLContext sqlContext)
			: base(sqlContext)
		{
		}
		#endregion
	}
}
