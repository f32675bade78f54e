/*
 * Renders a PostgreSQL array subscript or slice on an inner expression: the base expression, then
 * "[begin]" or "[begin:end]". Both index fields are registered by reflection alongside the base
 * class's AST fields.
 */
namespace lanleRa.PelroTec.QueryBuilder 
{ 
    using System.Reflection; 
    
    public 
    class PostgreSQLExpressionArraySelection : SQLExpressionExpressionItem  
    { 
        
        public 
        SQLExpressionItem BeginIndex; 
        
        public 
        SQLExpressionItem EndIndex; 
        
        public PostgreSQLExpressionArraySelection(BaseSQLContext sqlContext) : base(sqlContext) 
        { 
        } 
        
        public PostgreSQLExpressionArraySelection(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression) 
        { 
        } 
        
        protected  
        override  
        void GetASTFields(AstFieldList l) 
        { 
            base.GetASTFields(l); 
            // Fields are looked up by name string, so renaming BeginIndex or EndIndex without
            // updating these literals makes GetField return null.
            l.Add(GetType().GetField("BeginIndex", (BindingFlags.Instance | (BindingFlags.Public | BindingFlags.NonPublic)))); 
            l.Add(GetType().GetField("EndIndex", (BindingFlags.Instance | (BindingFlags.Public | BindingFlags.NonPublic)))); 
        } 
        
        public  
        override  
        void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) 
        { 
            base.BuildSQLDirect(builder, format); 
            builder.WriteSymbol("["); 
            // BeginIndex is written unconditionally and must be set; with EndIndex null the output
            // is "a[2]", otherwise a slice like "a[2:5]".
            BeginIndex.BuildSQL(builder, format); 
            if ((EndIndex != null)) 
            { 
                builder.WriteSymbol(":"); 
                EndIndex.BuildSQL(builder, format); 
            } 
            builder.WriteSymbol("]"); 
        } 
    } 
} 
