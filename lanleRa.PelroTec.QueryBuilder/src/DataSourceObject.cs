namespace lanleRa.PelroTec.QueryBuilder
{
  using System.ComponentModel;

   /// <summary>
   /// Encapsulates metadata-related attributes of a <see cref="DataSource"/> reference object
   /// (<see cref="SQLFromObject.IsRef"/>).
   /// </summary>
  [ToolboxItem(false)]
  public class DataSourceObject : DataSource
  {
   /// <summary>
   /// Database object encapsulated by this instance.
   /// </summary>
    public SQLDatabaseObject DatabaseObject
    {
      get { return GetDatabaseObject(); }
    }

   /// <summary>
   /// Creates a new data source object.
   /// </summary>
   /// <param name="AOwner"><see cref="DatasourceGroup"/> instance.</param>
   /// <param name="AUpdateParent">Owner of the grid representing this instance.</param>
   /// <param name="queryBuilder">Associated <see cref="QueryBuilder"/> object.</param>
    public DataSourceObject(DatasourceGroup AOwner, DatasourceGroup AUpdateParent, QueryBuilder queryBuilder)
      : base(AOwner, AUpdateParent, queryBuilder)
    {}

    private SQLDatabaseObject GetDatabaseObject()
    {
      return ((astFromSource != null) ? ((SQLFromObject)astFromSource).FromObj : null);
    }

    protected override string GetDataSourceName()
    {
      // Without a database object, the base caption is used.
      if (DatabaseObject != null)
      {
        // An alias takes precedence over every other form: "alias (expression)".
        if (!string.IsNullOrEmpty(Alias))
          return Alias + " (" + this.astFromSource.GetSimpleExpression(SQLContext.SQLBuilderExpression) + ")";

        if (this.astFromSource.MetadataObject != null)
        {
          // When alternate names are in use and one exists, the expression is shown alone, without
          // the qualifier suffix.
          if ((this.QueryBuilder.UseAltNames) && (!string.IsNullOrEmpty(this.astFromSource.MetadataObject.AltName)))
            return this.astFromSource.GetSimpleExpression(SQLContext.SQLBuilderExpression);

          string result = this.astFromSource.MetadataObject.NameStrNotQuoted;
          SQLQualifiedName qName = this.astFromSource.MetadataObject.GetNameAsObject(true, true, false, SQLContext.SQLBuilderExpression.ObjectPrefixSkipping);
          // The qualifier is appended only when non-empty, so an unqualified object shows its bare
          // name; schema "dbo" with name "Orders" gives "Orders (dbo)".
          if (!Helpers.IsQualifiedNameEmpty(qName))
            result += " (" + qName.QualifiedNameWithoutQuotes + ")";
          qName.Dispose();
          return result;
        }
       
        // Otherwise, separate the underlying object name from its prefix and
        // return them as name + (prefix), if there is a prefix.
        SQLQualifiedName oName = new SQLQualifiedName(DatabaseObject.SQLContext);
        // The finally disposes oName on both returns and on an exception.
        try
        {
          oName.Assign(DatabaseObject);
          // A single-part name has no prefix, so it is returned as is; with more parts,
          // ExtractName separates the name and the remaining prefix goes in parentheses.
          if (oName.Count > 1)
          {
            AstToken at = oName.ExtractName();
            return at.Token + " (" + oName.QualifiedNameWithoutQuotes + ")";
          }
          return oName.QualifiedNameWithoutQuotes; 
        }
        finally
        {
          oName.Dispose();
        }
      }
      else
        return base.GetDataSourceName();
    }
   }
}
