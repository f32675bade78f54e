/*
 * Tells FluentNHibernate how the web-service connector's entities map to tables: setups with their
 * method lines, query data sources with parameters and parameter lines, return lines, map links
 * and return types. ClassMap types are root entities with their own Id column, while SubclassMap
 * types add only their own columns to an already mapped base entity. Each tree of lines is stored
 * as flat rows with NodeId and ParentNodeId columns, plus a child table of derived class names per
 * line. Collections are marked Not.LazyLoad, so they are fetched with their owner and stay usable
 * after the session closes.
 */
using lanleRa.PelroTec.Connectors.WebService.Online;
using lanleRa.PelroTec.Engine;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.WebService.FluentMaps
{
    /// <summary>
    /// Provides Mapping of BoolReturnType class to database
    /// </summary>
    public class BoolReturnTypeMap : SubclassMap<BoolReturnType>
    {
        public BoolReturnTypeMap()
        {
            // Only this column is added; the key and shared columns come from the base entity's
            // mapping through the subclass join.
            Map(x => x.ErrorMessage);
        }
    }

    /// <summary>
    /// Holds one row per derived class name recorded for a parameter line; this References and the
    /// DerivedClasses HasMany in DataSourceParameterLineMap describe one relationship from both
    /// ends.
    /// </summary>
    class DataSourceParameterLineDerivedMap : ClassMap<DataSourceParameterLineDerived>
    {
        public DataSourceParameterLineDerivedMap()
        {
            Id(x => x.Id);
            Map(x => x.BaseClassName);
            References(x => x.DataSourceParameterLine);
        }
    }

    public class DataSourceParameterLineMap : ClassMap<DataSourceParameterLine>
    {
        public DataSourceParameterLineMap()
        {
            Id(x => x.Id);
            Map(x => x.PropertyName);
            Map(x => x.PropertyType);
            Map(x => x.UnderlyingType);
            Map(x => x.PropertyValue);
            // The tree shape lives only in these two plain columns, so the database enforces no
            // link between a line and its parent and the code that builds lines must keep them
            // consistent.
            Map(x => x.NodeId);
            Map(x => x.ParentNodeId);
            Map(x => x.HeaderPropertyType);
            Map(x => x.HeaderPropertyName);
            Map(x => x.AllowAdd);
            Map(x => x.BaseClassType);
            Map(x => x.IsEnum);
            Map(x => x.IsArray);
            Map(x => x.IsBasicArrayMember);
            Map(x => x.IsCyclic);
            // Derived class rows are loaded at once with each parameter line instead of on first
            // access.
            HasMany(x => x.DerivedClasses).Not.LazyLoad();
            References(x => x.DataSourceParameter);
        }
    }

    public class DataSourceParameterMap : ClassMap<DataSourceParameter>
    {
        public DataSourceParameterMap()
        {
            Id(x => x.Id);
            Map(x => x.ParameterName);
            Map(x => x.ParameterType);
            Map(x => x.UnderlyingType);
            Map(x => x.ParameterValue);
            Map(x => x.IsEnum);
            Map(x => x.IsArray);
            Map(x => x.SequenceNumber);
            References(x => x.WebServiceQueryDataSource);
            // Parameter lines load eagerly with their parameter, so fetching a query data source
            // pulls parameters and then their lines in one go.
            HasMany(x => x.ParameterLines).Not.LazyLoad();
        }
    }

    /// <summary>
    /// Defines the mapping of the <see cref="DestinationReturnType" /> class type to the relational database.
    /// </summary>
    public class DestinationReturnTypeMap : ClassMap<DestinationReturnType>
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DestinationReturnTypeMap" /> class.
        /// </summary>
        public DestinationReturnTypeMap()
        {
            Id(id => id.Id);
            // Many-to-one: each return type row carries a foreign key to a single WsService.
            References(x => x.WsService);
        }

        #endregion

    }

    public class IntReturnTypeMap : SubclassMap<IntReturnType>
    {
        public IntReturnTypeMap()
        {
            // The values of an int return type are separate IntReturnTypeValues rows that
            // reference back through IntReturnType and are loaded together with it.
            HasMany(x => x.ReturnTypeValues).Not.LazyLoad();
        }
    }

    public class IntReturnTypeValuesMap : ClassMap<IntReturnTypeValues>
    {
        public IntReturnTypeValuesMap()
        {
            Id(x => x.Id);
            Map(x => x.Number);
            Map(x => x.SuccessfullValue);
            Map(x => x.ErrorMessage);
            References(x => x.IntReturnType);
        }
    }

    public class ReturnLineDerivedMap : ClassMap<ReturnLineDerived>
    {
        public ReturnLineDerivedMap()
        {
            Id(x => x.Id);
            Map(x => x.BaseClassName);
            References(x => x.ReturnLine);
        }
    }

    public class ReturnLineMap : ClassMap<ReturnLine>
    {
        public ReturnLineMap()
        {
            
            // Same column layout as MethodLineMap, except that these lines belong to a WsService
            // rather than to a setup.
            Id(x => x.Id);
            Map(x => x.MethodName);
            // Mapped by property name with no explicit column, so the column takes the EnpointName
            // spelling under default naming.
            Map(x => x.EnpointName);
            Map(x => x.AllowAdd);
            Map(x => x.AddColumn);
            Map(x => x.HeaderType);
            Map(x => x.HeaderName);
            Map(x => x.NodeId);
            Map(x => x.ParentNodeId);
            Map(x => x.PropertyName);
            Map(x => x.PropertyType);
            Map(x => x.BaseClassType);
            // Derived class rows come from ReturnLineDerivedMap and are loaded eagerly with each
            // line.
            HasMany(x => x.DerivedClasses).Not.LazyLoad();
            References(x => x.WsService);
        }
    }

    /// <summary>
    /// Provides Mapping of StringReturnType class to database
    /// </summary>
    public class StringReturnTypeMap : SubclassMap<StringReturnType>
    {
        public StringReturnTypeMap()
        {
            // Adds the two string-check columns to the base entity's table join.
            Map(x => x.UseStringAsError);
            Map(x => x.ContainsValue);
        }
    }

    public class WebDestinationDataSourceMap : SubclassMap<WebDestinationDataSource>
    {
        public WebDestinationDataSourceMap()
        {
            Map(x => x.WebDestinationName);
            Map(x => x.OnSuccess);
            Map(x => x.OnFail);
        }
    }

    /// <summary>
    /// MapId is a plain column rather than a reference, so the database ties this link to no map
    /// row; Sequence is stored as a value and the mapping applies no ordering.
    /// </summary>
    public class WebDestinationDataSourceMapLinkMap : ClassMap<WebDestinationDataSourceMapLink>
    {
        public WebDestinationDataSourceMapLinkMap()
        {
            Id(x => x.Id);
            Map(x => x.MapId);
            Map(x => x.Sequence);
            References(x => x.WsService);
        }
    }

    public class MethodLineDerivedMap : ClassMap<MethodLineDerived>
    {
        public MethodLineDerivedMap()
        {
            Id(x => x.Id);
            Map(x => x.BaseClassName);
            References(x => x.MethodLine);
        }
    }

    public class MethodLineMap : ClassMap<MethodLine>
    {
        public MethodLineMap()
        {

            // Method lines of a setup, reached through the Lines collection of
            // WebServiceDataSourceSetupMap and pointing back through WebServiceDataSourceSetup.
            Id(x => x.Id);
            Map(x => x.MethodName);
            Map(x => x.EnpointName);
            Map(x => x.AllowAdd);
            Map(x => x.AddColumn);
            Map(x => x.HeaderType);
            Map(x => x.HeaderName);
            Map(x => x.NodeId);
            Map(x => x.ParentNodeId);
            Map(x => x.PropertyName);
            Map(x => x.PropertyType);
            Map(x => x.BaseClassType);
            HasMany(x => x.DerivedClasses).Not.LazyLoad();
            References(x => x.WebServiceDataSourceSetup);

        }
    }

    public class WebServiceDataSourceSetupMap : ClassMap<WebServiceDataSourceSetup>
    {
        public WebServiceDataSourceSetupMap()
        {
            Id(x => x.Id);
            Map(x => x.Url);
            Map(x => x.IgnoreWsdlErrors);
            Map(x => x.ProxyClientName);
            Map(x => x.BindingType);
            Map(x => x.EndpointName);
            Map(x => x.MethodName);
            Map(x => x.MethodReturnType);
            Map(x => x.UseCredentials);
            Map(x => x.DomainName);
            Map(x => x.UserName);
            Map(x => x.Password).CustomType(typeof(EncryptedString));
            Map(x => x.MaxTimeOutMins);
            // DllFile goes through the BinaryBlob type; CustomSqlType only affects generated
            // schema, giving an unbounded varbinary column on SQL Server.
            Map(x => x.DllFile).CustomType("BinaryBlob").CustomSqlType("varbinary(MAX)");
            // Method lines are fetched with the setup, so loading a setup loads its whole method
            // tree and each line's derived classes.
            HasMany(x => x.Lines).Not.LazyLoad();
        }
    }

    public class WebServiceQueryDataSourceMap : SubclassMap<WebServiceQueryDataSource>
    {

        public WebServiceQueryDataSourceMap()
        {
            Map(x => x.DataSourceName);
            Map(x => x.ReturnString);
            Map(x => x.UseCredentials);
            Map(x => x.DomainName);
            Map(x => x.UserName);
            // Password passes through the EncryptedString user type on every read and write.
            Map(x => x.Password).CustomType(typeof(EncryptedString));
            // Parameters load without an OrderBy, so their order follows what the database
            // returns; SequenceNumber is the stored value to sort on.
            HasMany(x => x.Parameters).Not.LazyLoad();
        }
    }
}
