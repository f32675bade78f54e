/*
 * Stands in for a sub-select whose tree is produced on demand by GenerateASTTree. It holds no
 * operands of its own: Count is 0, item access and searches return null, and removal does nothing.
 * Add and Assign throw AstException. Cloning and BuildSQL call GenerateASTTree each time, so every
 * build or clone works on a freshly generated tree.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// This ancestor is designed to overwrite methods. The actual statement
    /// is produced on demand by GenerateASTTree.
    /// </summary>
    public abstract class SQLSubSelectStatementProxy : SQLSubSelectStatement
    {
        public abstract SQLSubSelectStatement GenerateASTTree(BaseSQLContext sqlContext);

        public SQLSubSelectStatementProxy(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public SQLSubSelectStatementProxy(BaseSQLContext sqlContext, object param, AstNodeBase subQueryParent, SQLSubSelectStatement subQuery)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// A clone is a new generated tree, not a copy of this proxy.
        /// </summary>
        protected override AstNodeBase CloneInternal(BaseSQLContext sqlContext)
        {
            return this.GenerateASTTree(sqlContext);
        }


        protected override SQLSubQueryExpression GetItem(int i)
        {
            return null;
        }


        protected override int GetCount()
        {
            return 0;
        }


        public override void Assign(object source)
        {
            throw new AstException("Assign() can't be called with SQLSubSelectStatementProxy.");
        }


        public override void BuildSQL(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The generated tree is built and not kept, so GenerateASTTree runs once per BuildSQL
            // call.
            this.GenerateASTTree(this.SQLContext).BuildSQL(builder, format);
        }

        /// <summary>
        /// Hides the base Count. Both read GetCount, which returns 0 here.
        /// </summary>
        public new int Count
        {
            get
            {
                return this.GetCount();
            }
        }


        public override int Add(SQLSubQueryExpression subExpression)
        {
            throw new AstException("Add() can't be called with SQLSubSelectStatementProxy.");
        }


        public override int Remove(AstNode item)
        {
            return 0;
        }


        public override void Delete(int index)
        {
        }


        public override SQLSubQueryExpression Extract(SQLSubQueryExpression item)
        {
            return null;
        }


        public override SQLSubQueryExpression Extract(int i)
        {
            return null;
        }


        public override void Clear()
        {
        }


        /// <summary>
        /// Reports no children, so recursive walks over this proxy do not descend into the
        /// generated tree.
        /// </summary>
        public override void GetMyChildren(System.Collections.ArrayList l)
        {
        }

        public override SQLSubQuerySelectExpression FirstUnionSubQuery()
        {
            return null;
        }

    }
}
