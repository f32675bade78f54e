/*
 * Provides syntax-tree pieces for a SQL query builder: typed lists of alias expressions and
 * identifier tokens, a field list used by field-based tree routines, and AstNode, which delegates
 * SQL building and property editing to an extender object. Each AstNode looks up its extender
 * through the context's syntax provider when it is constructed, then registers with its context,
 * and unregisters when disposed. BuildSQL and EditProps go through the extender when there is one.
 * The default extender methods call straight back into the node's BuildSQLDirect and
 * EditPropsInternal, so an extender changes behaviour only when a subclass overrides them.
 * Property editing works on a clone and copies the result back only when the edit is confirmed.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;

using Microsoft.Win32;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
    internal static class BuildInfo {
        internal static string VersionStr = "1.6.9.123";
        internal static string BuildDate = "128629025537377671";
    }
    #region DFL.SQLQueryBuilder.Common.AstAliasExpressionsList
    /// <summary>
    /// Typed view over AstNodeWithList for SQLAliasExpression elements; every accessor casts or
    /// forwards to the base list, so an item of another type stored through the base list makes the
    /// indexer getter throw InvalidCastException.
    /// </summary>
    public class AstAliasExpressionsList : AstNodeWithList {
        public SQLAliasExpression this[int index] {
            get { return GetItem(index); }
            set { SetItem(index, value); }
        }

        public AstAliasExpressionsList(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        SQLAliasExpression GetItem(int index) {
            return (SQLAliasExpression)this.Items[index];
        }

        void SetItem(int index, SQLAliasExpression value) {
            this.Items[index] = value;
        }

        public int Add(SQLAliasExpression item) {
            return base.Add(item);
        }

        public int Remove(SQLAliasExpression item) {
            return base.Remove(item);
        }

        public SQLAliasExpression Extract(SQLAliasExpression item) {
            return (SQLAliasExpression)base.Extract(item);
        }

        public SQLAliasExpression Extract(int index) {
            return (SQLAliasExpression)base.Extract(index);
        }

        public void Insert(int index, SQLAliasExpression obj) {
            base.Insert(index, obj);
        }
    }
    #endregion

    #region DFL.SQLQueryBuilder.Common.AstClassToExtenderEntry
    /// <summary>
    /// Pairs a node type with the extender type meant for it; both fields are public and stay null
    /// until set by the caller.
    /// </summary>
    public class AstClassToExtenderEntry {
        public System.Type NodeClass;
        public System.Type ExtenderClass;

        public AstClassToExtenderEntry() {
        }
    }
    #endregion

    #region DFL.SQLQueryBuilder.Common.AstException
    /// <summary>
    /// AstException exception class
    /// </summary>
    public class AstException : Exception {
        /// <summary>
        /// Constructor
        /// </summary>
        public AstException() {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Exception message</param>
        public AstException(string message) : base(message) {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="internalException">Internal exception</param>
        public AstException(string message, Exception internalException) : base(message, internalException) {
        }
    }
    #endregion

    #region DFL.SQLQueryBuilder.Common.AstExtender
    /// <summary>
    /// AstExtender class
    /// </summary>
    public class AstExtender : AstNodeBase {
        /// <summary>
        /// Default object constructor
        /// </summary>
        public AstExtender(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        /// <summary>
        /// Invokes an edit properties dialog
        /// </summary>
        /// <param name="n">An object to modify</param>
        /// <returns>True if success</returns>
        public virtual bool EditPropsForNode(AstNode n, object parameter) {
            // Default hands editing back to the node itself; because AstNode.EditPropsInternal
            // returns false, a node with neither override reports that nothing was confirmed.
            return n.EditPropsInternal(n, parameter);
        }

        /// <summary>
        /// Builds the SQL-statement
        /// </summary>
        /// <param name="n">A object for that we need to build sql</param>
        /// <param name="builder">Query builder object</param>
        /// <param name="format">SQL format type</param>
        public virtual void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format) {
            // Default emits the node's own SQL, so a plain AstExtender changes nothing;
            // provider-specific extenders override this to produce different text.
            n.BuildSQLDirect(builder, format);
        }
    }
    #endregion

    #region DFL.SQLQueryBuilder.Common.AstFieldList
    /// <summary>
    /// AstFieldList class
    /// </summary>
    public class AstFieldList {
        /// <summary>
        /// Helper object
        /// </summary>
        public readonly List<FieldInfo> Fields;
        /// <summary>
        /// Field count
        /// </summary>
        private int _count;

        /// <summary>
        /// Tracked separately from Fields.Count and changed only in Add, so the two agree as long
        /// as Fields is modified only through Add.
        /// </summary>
        public int Count {
            get { return _count; }
        }
        /// <summary>
        /// List capacity
        /// </summary>
        public int Capacity {
            get { return this.GetCapacity(); }
            set { SetCapacity(value); }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public AstFieldList() {
            Fields = new List<FieldInfo>(4);
        }

        int GetCapacity() {
            return Fields.Capacity;
        }


        void SetCapacity(int value) {
            Fields.Capacity = value;
        }

        /// <summary>
        /// Grows in steps of 16 above the current capacity: starting from 4, adding the fifth field
        /// raises it to 20, and adding the 21st raises it to 36.
        /// </summary>
        void AddSpace() {
            this.Capacity += 16;
        }

        /// <summary>
        /// Add new item
        /// </summary>
        /// <param name="field">Field info</param>
        /// <returns>Index</returns>
        /// 
        public int Add(FieldInfo field) {
            // Null is rejected before anything changes, so a failed call leaves Count and Fields
            // untouched.
            if (field == null) {
                throw new AstException("Unexpected null in Afield parameter of AstFieldList.Add() function.");
            }

            if (Count == Capacity) {
                AddSpace();
            }

            // The new entry's index is the count before adding, for example 0 for the first field.
            int result = Count;
            Fields.Add(field);
            _count++;
            return result;
        }
    }
    #endregion

    #region DFL.SQLQueryBuilder.Common.AstIdentifierList
    /// <summary>
    /// AstIdentifierList class
    /// </summary>
    public class AstIdentifierList : AstTokenList {
        private AstTokenIdentifier GetItem(int index) {
            return (AstTokenIdentifier)base[index];
        }
        private void SetItem(int index, AstTokenIdentifier value) {
            base[index] = value;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="sqlContext">SQLContext object</param>
        public AstIdentifierList(BaseSQLContext sqlContext)
            : base(sqlContext) {
            // Records the identifier token type as the minimum node class for the base
            // AstTokenList.
            this.MinNodeClass = typeof(AstTokenIdentifier);
        }

        /// <summary>
        /// Indexer
        /// </summary>
        public new AstTokenIdentifier this[int index] {
            get { return GetItem(index); }
            set { SetItem(index, value); }
        }
        /// <summary>
        /// Insert method
        /// </summary>
        /// <param name="index">Index</param>
        /// <param name="obj">AST object</param>
        public void Insert(int index, AstTokenIdentifier obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Extract an item from a list
        /// </summary>
        /// <param name="token">AstTokenIdentifier object</param>
        /// <returns>An identifier token</returns>
        public new AstTokenIdentifier Extract(AstTokenIdentifier token) {
            return (AstTokenIdentifier)base.Extract(token);
        }

        /// <summary>
        /// Extract an item from a list
        /// </summary>
        /// <param name="index">Index</param>
        /// <returns>An identifier token</returns>
        public new AstTokenIdentifier Extract(int index) {
            return (AstTokenIdentifier)base.Extract(index);
        }

        /// <summary>
        /// Add method
        /// </summary>
        /// <param name="item">AstTokenIdentifier object</param>
        /// <returns>Index</returns>
        public new int Add(AstTokenIdentifier item) {
            return base.Add(item);
        }

        /// <summary>
        /// Remove method
        /// </summary>
        /// <param name="item">AstTokenIdentifier object</param>
        /// <returns>Index</returns>
        public new int Remove(AstTokenIdentifier item) {
            return base.Remove(item);
        }

        /// <summary>
        /// Find by identifier token
        /// </summary>
        /// <param name="token">AstTokenIdentifier object</param>
        /// <returns>index</returns>
        public int FindByIdToken(AstTokenIdentifier token) {
            // Linear scan that compares through the context's CompareIdentifiers rather than by
            // reference, so matching follows the context's identifier rules. For entries a, b, a
            // and a token equal to a it returns 0. It returns -1 when nothing matches or the list
            // is empty.
            for (int i = 0; i < Count; ++i) {
                if (SQLContext.CompareIdentifiers(token, this[i]) == 0) {
                    return i;
                }
            }
            return -1;
        }
    }
    #endregion

    #region DFL.SQLQueryBuilder.Common.AstNode
    public class AstNode : AstExtender {
        /// <summary>
        /// Default object constructor
        /// </summary>
        public AstNode(BaseSQLContext sqlContext) : base(sqlContext) {
            // The extender is resolved before the node registers with its context; GetType already
            // yields the derived node's runtime type here, so the lookup uses the concrete class.
            this.UpdateExtender();
            SQLContext.RegisterAstNode(this);
        }

        public AstExtender fExtender;
        /// <summary>
        /// Object extender
        /// </summary>
        public AstExtender Extender {
            get { return fExtender; }
            set { fExtender = value; }
        }

        /// <summary>
        /// Unregisters before base disposal, so the context stops tracking the node first.
        /// </summary>
        public override void Dispose() {
            SQLContext.UnregisterAstNode(this);

            base.Dispose();
        }

        /// <summary>
        /// Re-resolves the extender against the context's current syntax provider; an existing
        /// extender of the matching type is kept as is.
        /// </summary>
        internal virtual void OnSyntaxProviderChanged(object sender) {
            UpdateExtender();
        }

        /// <summary>
        /// Creates a clone of this object
        /// </summary>
        /// <returns>A clone of this Node</returns>
        public AstNode Clone(BaseSQLContext sqlContext) {
            return (AstNode)base.Clone(sqlContext);
        }

        /// <summary>
        /// Base fields are listed first, then fExtender is added through reflection, so routines
        /// that walk the field list also cover the extender reference.
        /// </summary>
        protected override void GetASTFields(AstFieldList l) {
            base.GetASTFields(l);
            l.Add(typeof(AstNode).GetField("fExtender", Helpers.FieldFlags));
        }

        /// <summary>
        /// Update this node's extender object if needed
        /// </summary>
        protected void UpdateExtender() {
            // Nothing changes while IsAlive reports false, so the current extender stays in place.
            if (!IsAlive())
                return;

            Type extenderType;
            if (SQLContext.SyntaxProvider != null)
                extenderType = SQLContext.SyntaxProvider.FindExtenderClass(this.GetType(), true);
            else
                extenderType = null;
            // There are three outcomes. With no provider or no mapped type, the extender is
            // cleared. If the mapped type differs from the current extender, the extender is
            // replaced and state is copied from the old one with Assign. If the type matches, the
            // existing instance is kept.
            if (extenderType != null) {
                if (Extender != null) {
                    if (Extender.GetType() != extenderType) {
                        AstExtender tempExtender = fExtender;
                        // The new instance is built with this node's context; the old one is held
                        // in tempExtender only long enough to copy its state.
                        fExtender = (AstExtender)FastConstructor(extenderType, this.SQLContext);
                        fExtender.Assign(tempExtender);
                        tempExtender = null;
                    }
                } else {
                    fExtender = (AstExtender)FastConstructor(extenderType, this.SQLContext);
                }
            } else {
                fExtender = null;
            }
        }

        /// <summary>
        /// Invokes an edit properties dialog
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns>True if success</returns>
        public virtual bool EditPropsInternal(AstNode n, object parameter) {
            // The base implementation reports no edit, so EditProps leaves the node unchanged
            // unless a subclass or an extender overrides it.
            return false;
        }

        #region SQL Build

        /// <summary>
        /// Builds the SQL-statement
        /// </summary>
        /// <param name="builder">Query builder object</param>
        /// <param name="format">SQL format type</param>
        public virtual void BuildSQL(SQLBuilder builder, SQLBuilderSelectFormat format) {
            // With an extender, the SQL comes from its BuildSQLForNode, which by default calls
            // back into BuildSQLDirect; without one, the node builds directly.
            if (fExtender != null) {
                fExtender.BuildSQLForNode(this, builder, format);
            } else {
                this.BuildSQLDirect(builder, format);
            }
        }

        /// <summary>
        /// Builds the SQL-statement
        /// </summary>
        /// <param name="builder">Query builder object</param>
        /// <param name="format">SQL format type</param>
        public virtual void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
        }

        /// <summary>
        /// Builds the one-line SQL
        /// </summary>
        /// <returns>SQL</returns>
        public string SimpleSQL(SQLBuilder sqlBuilder) {
            // BeginBuild and EndBuild bracket the build, and the finally block runs EndBuild even
            // if BuildSQL throws. Result is read only after EndBuild, and the build uses the
            // builder's MainQueryFormat.
            sqlBuilder.BeginBuild();
            try {
                this.BuildSQL(sqlBuilder, sqlBuilder.MainQueryFormat);
            } finally {
                sqlBuilder.EndBuild();
            }
            return sqlBuilder.Result;
        }

        public void EditProps(object parameter) {
            // Editing happens on a clone in the same context, so a cancelled dialog leaves this
            // node untouched.
            AstNode clone = this.Clone(SQLContext);

            bool pressedOk;

            if (Extender != null)
                pressedOk = Extender.EditPropsForNode(clone, parameter);
            else
                pressedOk = EditPropsInternal(clone, parameter);

            // Only a true result copies the edited clone back with Assign; false discards the
            // edits.
            if (pressedOk == true) {
                this.Assign(clone);
            }
            clone.Dispose();
        }
        #endregion
    }
    #endregion
}
