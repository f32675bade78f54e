/*
 * Fields that the older grammars (SQL-92/89/2003, SQLite, Sybase, Informix, Universal) fill when
 * they build function calls, aggregates and table functions: the function as a separate
 * SQLFunction node, the aggregate's name and single argument as FuncName and Param, a table
 * function's name and arguments as FromFunction and FunctionParameters. TakeLegacyFields moves
 * them into the fields the rest of the component reads (Name, Params); it runs before the
 * children are listed and before the SQL is written.
 */
using System.Collections;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public partial class SQLExpressionFunction
    {
        public SQLFunction SQLFunction;

        internal void TakeLegacyFields()
        {
            if (SQLFunction == null)
                return;
            if (Name == null && SQLFunction is SQLFunctionSubString)
            {
                Name = new SQLQualifiedName(SQLContext);
                Name.AddName("SubString", false);
            }
            if (Name == null)
            {
                Name = SQLFunction.FunctionName;
                SQLFunction.FunctionName = null;
            }
            if (Params == null)
            {
                Params = SQLFunction.FunctionParameters;
                SQLFunction.FunctionParameters = null;
            }
            SQLFunction.Dispose();
            SQLFunction = null;
        }

        public override void GetMyChildren(ArrayList list)
        {
            TakeLegacyFields();
            base.GetMyChildren(list);
        }
    }

    public partial class SQLExpressionAggregate
    {
        public SQLQualifiedName FuncName;
        public SQLExpressionItem Param;

        internal void TakeLegacyFields()
        {
            if (FuncName != null)
            {
                if (Name == null)
                    Name = FuncName;
                else
                    FuncName.Dispose();
                FuncName = null;
            }
            if (Param != null)
            {
                if (Params == null)
                    Params = new SQLExpressionList(SQLContext);
                Params.Add(Param);
                Param = null;
            }
        }

        public override void GetMyChildren(ArrayList list)
        {
            TakeLegacyFields();
            base.GetMyChildren(list);
        }
    }

    public partial class SQLFromFunction
    {
        public SQLDatabaseObject FromFunction;
        public AstNodeWithList FunctionParameters;

        internal void TakeLegacyFields()
        {
            if (FromFunction != null)
            {
                if (Name == null)
                    Name = FromFunction;
                else
                    FromFunction.Dispose();
                FromFunction = null;
            }
            if (FunctionParameters != null)
            {
                if (Params == null)
                {
                    Params = new SQLExpressionList(SQLContext);
                    while (FunctionParameters.Count > 0)
                        Params.Add(FunctionParameters.Extract(0));
                }
                FunctionParameters.Dispose();
                FunctionParameters = null;
            }
        }

        public override void GetMyChildren(ArrayList list)
        {
            TakeLegacyFields();
            base.GetMyChildren(list);
        }
    }
}
