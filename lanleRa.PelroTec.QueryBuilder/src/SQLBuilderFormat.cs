/*
 * Holds the layout options for generated SQL text as a tree of UpdatablePersistent objects: list
 * formats, condition formats, a FROM clause format that owns a join condition format, and a SELECT
 * format that owns one child format per clause. Each scalar setter stores the value and calls
 * NotifyUpdated only when the value really changes. Child-format properties never swap the owned
 * object; their setters copy the given format into the existing child through Assign. Each Assign
 * copies properties through these setters inside BeginUpdate and EndUpdate, with EndUpdate in
 * finally so the bracket always closes.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// Carries a single flag for list-style clauses. The SELECT format owns three of these: the
    /// select list, GROUP BY and ORDER BY.
    /// </summary>
    public class SQLBuilderItemListFormat : UpdatablePersistent
    {
        bool fNewLineAfterItem = false;

        /// <summary>
        /// DefaultValue only tells component tools what the default is and must match the field
        /// initializer; it does not set the field.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool NewLineAfterItem
        {
            get { return fNewLineAfterItem; }
            set { SetNewLineAfterItem(value); }
        }

        public SQLBuilderItemListFormat(UpdatablePersistent parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Setting the current value again does nothing, so an Assign from an equal source raises
        /// no update.
        /// </summary>
        void SetNewLineAfterItem(bool value)
        {
            if (fNewLineAfterItem != value)
            {
                fNewLineAfterItem = value;
                NotifyUpdated();
            }
        }

        public override void Assign(object source)
        {
            // Copying through the property keeps the change check. Any other source type is left
            // to the base Assign.
            if (source is SQLBuilderItemListFormat)
            {
                BeginUpdate();
                try
                {
                    NewLineAfterItem = ((SQLBuilderItemListFormat)source).NewLineAfterItem;
                }
                finally
                {
                    EndUpdate();
                }
            }
            else
            {
                base.Assign(source);
            }
        }
    }

    /// <summary>
    /// Carries the line-break choice for conditions (default TopmostOr) and the nested indent
    /// (default 2). The FROM format owns one of these for join conditions, and the SELECT format
    /// owns two, for WHERE and HAVING.
    /// </summary>
    public class SQLBuilderConditionFormat : UpdatablePersistent
    {
        SQLBuilderConditionFormatNL fNewLineAfter = SQLBuilderConditionFormatNL.TopmostOr;
        int fIndentNestedConditions = 2;

        [System.ComponentModel.DefaultValue(SQLBuilderConditionFormatNL.TopmostOr)]
        public SQLBuilderConditionFormatNL NewLineAfter
        {
            get { return fNewLineAfter; }
            set { SetNewLineAfter(value); }
        }

        [System.ComponentModel.DefaultValue(2)]
        public int IndentNestedConditions
        {
            get { return fIndentNestedConditions; }
            set { SetIndentNestedConditions(value); }
        }

        public SQLBuilderConditionFormat(UpdatablePersistent parent)
            : base(parent)
        {
        }

        void SetNewLineAfter(SQLBuilderConditionFormatNL value)
        {
            if (fNewLineAfter != value)
            {
                fNewLineAfter = value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// No range check is made, so zero or negative values are stored as given.
        /// </summary>
        void SetIndentNestedConditions(int value)
        {
            if (value != fIndentNestedConditions)
            {
                fIndentNestedConditions = value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// NewLineAfter and IndentNestedConditions are copied in one update bracket, each through
        /// its setter's change check.
        /// </summary>
        public override void Assign(object source)
        {
            if (source is SQLBuilderConditionFormat)
            {
                BeginUpdate();
                try
                {
                    NewLineAfter = ((SQLBuilderConditionFormat)source).NewLineAfter;
                    IndentNestedConditions = ((SQLBuilderConditionFormat)source).IndentNestedConditions;
                }
                finally
                {
                    EndUpdate();
                }
            }
            else
            {
                base.Assign(source);
            }
        }
    }

    public class SQLBuilderFromClauseFormat : UpdatablePersistent
    {
        bool fNewLineAfterDatasource = false;
        bool fNewLineAfterJoin = true;
        /// <summary>
        /// Set in the constructor to a child parented to this object. From then on the setter
        /// copies into that child rather than replacing it.
        /// </summary>
        SQLBuilderConditionFormat fJoinConditionFormat = null;

        [System.ComponentModel.DefaultValue(false)]
        public bool NewLineAfterDatasource
        {
            get { return fNewLineAfterDatasource; }
            set { SetNewLineAfterDatasource(value); }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool NewLineAfterJoin
        {
            get { return fNewLineAfterJoin; }
            set { SetNewLineAfterJoin(value); }
        }

        public SQLBuilderConditionFormat JoinConditionFormat
        {
            get { return fJoinConditionFormat; }
            set { SetJoinConditionFormat(value); }
        }

        public SQLBuilderFromClauseFormat(UpdatablePersistent parent)
            : base(parent)
        {
            fJoinConditionFormat = new SQLBuilderConditionFormat(this);
        }

        void SetNewLineAfterDatasource(bool value)
        {
            if (fNewLineAfterDatasource != value)
            {
                fNewLineAfterDatasource = value;
                NotifyUpdated();
            }
        }

        void SetNewLineAfterJoin(bool value)
        {
            if (fNewLineAfterJoin != value)
            {
                fNewLineAfterJoin = value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Copies the settings into the owned child, so a reference obtained earlier from
        /// JoinConditionFormat stays valid and sees the new values.
        /// </summary>
        void SetJoinConditionFormat(SQLBuilderConditionFormat value)
        {
            fJoinConditionFormat.Assign(value);
        }

        /// <summary>
        /// The two flags and the JoinConditionFormat settings are copied.
        /// </summary>
        public override void Assign(object source)
        {
            if (source is SQLBuilderFromClauseFormat)
            {
                BeginUpdate();
                try
                {
                    NewLineAfterDatasource = ((SQLBuilderFromClauseFormat)source).NewLineAfterDatasource;
                    NewLineAfterJoin = ((SQLBuilderFromClauseFormat)source).NewLineAfterJoin;
                    // Goes through SetJoinConditionFormat, so the join settings are copied and the
                    // source's child object is not shared.
                    JoinConditionFormat = ((SQLBuilderFromClauseFormat)source).JoinConditionFormat;
                }
                finally
                {
                    EndUpdate();
                }
            }
            else
            {
                base.Assign(source);
            }
        }
    }

    /// <summary>
    /// Top-level SELECT layout: four scalar indent and line-break settings plus six owned child
    /// formats, one per clause from the select list to ORDER BY.
    /// </summary>
    public class SQLBuilderSelectFormat : UpdatablePersistent
    {
        // base format
        bool fMainPartsNL = true;
        int fIndentInPart = 2;
        bool fNewLineAfterPartKeywords = false;

        /// <summary>
        /// Each child below is created in the constructor with this object as its parent. It keeps
        /// its identity from then on, since the setters only Assign into it.
        /// </summary>
        SQLBuilderItemListFormat fSelListFmt = null;
        SQLBuilderFromClauseFormat fFromFmt = null;
        SQLBuilderConditionFormat fWhereFmt = null;
        SQLBuilderItemListFormat fGroupByFmt = null;
        SQLBuilderConditionFormat fHavingFmt = null;

        // additional properties
        int fIndentGlobal = 0;
        SQLBuilderItemListFormat fOrderByFmt = null;

        [System.ComponentModel.DefaultValue(0)]
        public int IndentGlobal
        {
            get { return fIndentGlobal; }
            set { SetIndentGlobal(value); }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool MainPartsFromNewLine
        {
            get { return fMainPartsNL; }
            set { SetMainPartsNL(value); }
        }

        [System.ComponentModel.DefaultValue(2)]
        public int IndentInPart
        {
            get { return fIndentInPart; }
            set { SetIndentInPart(value); }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool NewLineAfterPartKeywords
        {
            get { return fNewLineAfterPartKeywords; }
            set { SetNewLineAfterPartKeywords(value); }
        }

        public SQLBuilderItemListFormat SelectListFormat
        {
            get { return fSelListFmt; }
            set { SetSelListFmt(value); }
        }

        public SQLBuilderFromClauseFormat FromClauseFormat
        {
            get { return fFromFmt; }
            set { SetFromFmt(value); }
        }

        public SQLBuilderConditionFormat WhereFormat
        {
            get { return fWhereFmt; }
            set { SetWhereFmt(value); }
        }

        public SQLBuilderItemListFormat GroupByFormat
        {
            get { return fGroupByFmt; }
            set { SetGrouByFmt(value); }
        }

        public SQLBuilderConditionFormat HavingFormat
        {
            get { return fHavingFmt; }
            set { SetHavingFmt(value); }
        }

        public SQLBuilderItemListFormat OrderByFormat
        {
            get { return fOrderByFmt; }
            set { SetOrderByFmt(value); }
        }


        /// <summary>
        /// All six child formats are created here with default settings, so the format properties
        /// do not return null after construction.
        /// </summary>
        public SQLBuilderSelectFormat(UpdatablePersistent parent)
            : base(parent)
        {
            fSelListFmt = new SQLBuilderItemListFormat(this);
            fFromFmt = new SQLBuilderFromClauseFormat(this);
            fWhereFmt = new SQLBuilderConditionFormat(this);
            fGroupByFmt = new SQLBuilderItemListFormat(this);
            fHavingFmt = new SQLBuilderConditionFormat(this);
            fOrderByFmt = new SQLBuilderItemListFormat(this);
        }

        /// <summary>
        /// Like the other integer setters, this accepts any value without a range check and
        /// notifies only on a change.
        /// </summary>
        void SetIndentGlobal(int value)
        {
            if (fIndentGlobal != value)
            {
                fIndentGlobal = value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Copies the whole FROM clause format, including its nested join condition format, into
        /// the owned child.
        /// </summary>
        void SetFromFmt(SQLBuilderFromClauseFormat value)
        {
            fFromFmt.Assign(value);
        }

        void SetGrouByFmt(SQLBuilderItemListFormat value)
        {
            fGroupByFmt.Assign(value);
        }

        void SetHavingFmt(SQLBuilderConditionFormat value)
        {
            fHavingFmt.Assign(value);
        }

        void SetIndentInPart(int value)
        {
            if (value != fIndentInPart)
            {
                fIndentInPart = value;
                NotifyUpdated();
            }
        }

        void SetMainPartsNL(bool value)
        {
            if (value != fMainPartsNL)
            {
                fMainPartsNL = value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Child setters copy into the owned child through its Assign instead of storing the
        /// argument.
        /// </summary>
        void SetSelListFmt(SQLBuilderItemListFormat value)
        {
            fSelListFmt.Assign(value);
        }

        void SetWhereFmt(SQLBuilderConditionFormat value)
        {
            fWhereFmt.Assign(value);
        }

        void SetNewLineAfterPartKeywords(bool value)
        {
            if (value != fNewLineAfterPartKeywords)
            {
                fNewLineAfterPartKeywords = value;
                NotifyUpdated();
            }
        }

        public override void Assign(object source)
        {
            if (source is SQLBuilderSelectFormat)
            {
                BeginUpdate();
                try
                {
                    // Scalar settings are copied first, then each child format is copied into its
                    // counterpart, all inside one BeginUpdate/EndUpdate bracket.
                    MainPartsFromNewLine = ((SQLBuilderSelectFormat)source).MainPartsFromNewLine;
                    NewLineAfterPartKeywords = ((SQLBuilderSelectFormat)source).NewLineAfterPartKeywords;
                    IndentInPart = ((SQLBuilderSelectFormat)source).IndentInPart;
                    IndentGlobal = ((SQLBuilderSelectFormat)source).IndentGlobal;
                    SelectListFormat = ((SQLBuilderSelectFormat)source).SelectListFormat;
                    FromClauseFormat = ((SQLBuilderSelectFormat)source).FromClauseFormat;
                    WhereFormat = ((SQLBuilderSelectFormat)source).WhereFormat;
                    GroupByFormat = ((SQLBuilderSelectFormat)source).GroupByFormat;
                    HavingFormat = ((SQLBuilderSelectFormat)source).HavingFormat;
                    OrderByFormat = ((SQLBuilderSelectFormat)source).OrderByFormat;
                }
                finally
                {
                    EndUpdate();
                }
            }
            base.Assign(source);
        }

        void SetOrderByFmt(SQLBuilderItemListFormat value)
        {
            fOrderByFmt.Assign(value);
        }
    }

}
