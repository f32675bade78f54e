/*
 * Models a union. SQLSubQueryExpression is one operand: it carries the operator (Union by default,
 * optionally with All) that joins it to the operand before it. SQLSubQueryExpressions is an
 * ordered list of operands, and an operand may itself be such a list. When SQL is built, the first
 * operand is written without an operator, each later operand is preceded by its own operator, and
 * nested lists are wrapped in parentheses. The list owns its operands: Remove, Delete and Clear
 * dispose them, while both Extract overloads return them undisposed.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// One item of union expression.
    /// </summary>
    public class SQLSubQueryExpression : AstNode
    {
        // UNION OPERATOR
        private string _unionOperator = "Union";

        /// <summary>
        /// Written as a keyword exactly as stored. The operator of the first operand in a list is
        /// never written.
        /// </summary>
        public string UnionOperator
        {
            get { return _unionOperator; }
            set { _unionOperator = value; }
        }

        // ALL
        private bool _all = false;

        public bool All
        {
            get { return _all; }
            set { _all = value; }
        }



        // CONSTRUCTORS ********************************************************
        public SQLSubQueryExpression(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }


        // MISC ****************************************************************


        internal string GetSimpleUnionOperator(SQLBuilder sqlBuilder)
        {
            // BeginBuild starts a separate build on the given builder, and the finally block makes
            // sure EndBuild runs even if building throws. Result is read only after EndBuild. With
            // UnionOperator Union and All set, the result holds the keywords Union and All
            // separated by a space.
            sqlBuilder.BeginBuild();

            try
            {
                this.BuildUnionOperator(sqlBuilder, sqlBuilder.MainQueryFormat);
            }
            finally
            {
                sqlBuilder.EndBuild();
            }


            return sqlBuilder.Result;
        }


        public override void Assign(object source)
        {
            base.Assign(source);

            // Only another operand copies the operator and the All flag. Any other source is
            // handled by the base Assign alone.
            if (source is SQLSubQueryExpression)
            {
                this.UnionOperator = ((SQLSubQueryExpression)source).UnionOperator;
                this.All = ((SQLSubQueryExpression)source).All;
            }
        }


        public void BuildUnionOperator(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword(this.UnionOperator);

            if (this.All)
            {
                builder.Space();
                builder.WriteKeyword("All");
            }
        }


    } // SQLSubQueryExpression


    /// <summary>
    /// SQLSubQueryExpressions represents sub query expression. All items are UNIONized.
    /// </summary>
    public class SQLSubQueryExpressions : SQLSubQueryExpression
    {
        // CONSTRUCTORS ********************************************************

        public SQLSubQueryExpressions(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public int Count
        {
            get { return this.GetCount(); }
        }


        public SQLSubQueryExpression this[int index]
        {
            get
            {
                return this.GetItem(index);
            }
        }


        /// <summary>
        /// Virtual, so a subclass can present items without using fExpressions. Count and the
        /// indexer both go through GetCount and GetItem.
        /// </summary>
        protected virtual SQLSubQueryExpression GetItem(int i)
        {
            return (SQLSubQueryExpression)this.fExpressions[i];
        }


        protected virtual int GetCount()
        {
            return this.fExpressions.Count;
        }


        public override void Assign(object source)
        {
            base.Assign(source);

            if (source is SQLSubQueryExpressions)
            {

                // The current operands are disposed first. Each source operand is then cloned into
                // this node's SQLContext, so the copied operands belong to this list.
                this.Clear();
                for (int i = 0; i < ((SQLSubQueryExpressions)source).Count; i++)
                {
                    this.Add((SQLSubQueryExpression)((SQLSubQueryExpressions)source)[i].Clone(this.SQLContext));
                }
            }
        }


        public override void GetMyChildren(System.Collections.ArrayList l)
        {
            // Operands are appended after the base class children, in list order.
            // SQLSubSelectStatement walks this list when it gathers recursive statistics.
            base.GetMyChildren(l);

            for (int i = 0; i < this.Count; i++)
            {
                l.Add(this[i]);
            }
        }

        


        // ARRAY OF SUB-UNIONS *************************************************

        private ArrayList fExpressions = new ArrayList();



        // SQL BUILD ***********************************************************

        private void BuildItemSQL(SQLBuilder builder, SQLBuilderSelectFormat format, SQLSubQueryExpression item)
        {
            // Only nested lists get parentheses, so A Union (B Union C) keeps its grouping while a
            // plain select operand is written bare.
            if (item is SQLSubQueryExpressions)
                builder.WriteSymbol("(");

            item.BuildSQL(builder, format);

            if (item is SQLSubQueryExpressions)
                builder.WriteSymbol(")");
        }


        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (this.Count > 0)
            {
                this.BuildItemSQL(builder, format, this[0]);
            }

            // Starting at 1 skips the operator of the first operand. For operands A, B (with All
            // set) and C, the output is A, Union All, B, Union, C. A line break or a space goes
            // around each operator, depending on MainPartsFromNewLine.
            for (int i = 1; i < this.Count; i++)
            {
                builder.NewLineOrSpace(format.MainPartsFromNewLine);
                this[i].BuildUnionOperator(builder, format);
                builder.NewLineOrSpace(format.MainPartsFromNewLine);

                this.BuildItemSQL(builder, format, this[i]);
            }
        }


        // LIST OPERATIONS *****************************************************

        public virtual int Add(SQLSubQueryExpression subExpression)
        {
            // Returns the new index. There is no check for duplicates or null.
            return this.fExpressions.Add(subExpression);
        }


        public virtual int Remove(AstNode item)
        {
            // When the item is not in the list, returns -1 and disposes nothing. Otherwise the
            // item is removed from the list first and then disposed.
            int index = this.fExpressions.IndexOf(item);

            if (index != -1)
            {
                this.fExpressions.RemoveAt(index);
                if (item != null)
                    item.Dispose();
            }

            return index;
        }


        public virtual void Delete(int index)
        {
            // Unlike Remove, this disposes the item before removing it. An index out of range
            // throws from the indexer.
            AstNode item = this[index];

            if (item != null)
                item.Dispose();

            this.fExpressions.RemoveAt(index);
        }


        public virtual SQLSubQueryExpression Extract(SQLSubQueryExpression item)
        {
            // The item must be in the list: IndexOf returns -1 otherwise, and indexing with -1
            // throws. The extracted operand is not disposed, so the caller takes ownership of it.
            SQLSubQueryExpression result = (SQLSubQueryExpression)this.fExpressions[this.fExpressions.IndexOf(item)];
            this.fExpressions.Remove(item);

            return result;
        }


        public virtual SQLSubQueryExpression Extract(int index)
        {
            // Works like the other overload but by position. The caller owns the returned operand.
            SQLSubQueryExpression result = (SQLSubQueryExpression)this.fExpressions[index];
            this.fExpressions.RemoveAt(index);

            return result;
        }


        public virtual void Clear()
        {
            // Every operand is disposed before the array is emptied, so callers must not keep
            // references to them.
            for (int i = 0; i < this.Count; i++)
            {
                this[i].Dispose();
            }

            this.fExpressions.Clear();
        }

        public virtual SQLSubQuerySelectExpression FirstUnionSubQuery()
        {
            // Searches depth-first. A nested list is searched first and skipped if it yields
            // nothing, while the first operand that is not a list is returned at once. An empty
            // list, or one holding only empty nested lists, gives null.
            SQLSubQuerySelectExpression result = null;
            for (int i = 0; i < this.Count; i++)
            {
                SQLSubQueryExpression exp = this[i];
                if (exp is SQLSubQueryExpressions)
                {
                    result = ((SQLSubQueryExpressions)exp).FirstUnionSubQuery();
                    if (result != null)
                        return result;
                }
                else
                {
                    return (SQLSubQuerySelectExpression)exp;
                }
            }

            return result;
        }


    }

}
