/*
 * Keeps one Dynamics GP table as a real-time source: the product, series and physical table that
 * identify it, the query run against that table, and the companies it is registered for. Saving
 * syncs the company list from GP and drops run companies that are no longer selected. It then
 * re-registers by removing this source's trigger records and writing new ones per selected
 * company, one for each event kind that has linked maps. When an event arrives, RunMaps adds the
 * schema's columns to the row table and runs that event's linked maps in Sequence order, only for
 * maps enabled for the tenant, then writes the outcome to the activity and request logs. Import
 * and export rewrite database prefixes between the generic DYNAMICS name and the local Dynamics
 * database name, remap company ids between tenants, and place sources into product/series/table
 * trees.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using DevExpress.XtraGrid.Columns;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Entities;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
	/// <summary>
	/// MS GP Real Time Data Source
	/// </summary>
	[DataSource("Microsoft GP Real-Time Data Source", true, false, false, "gp_rt_source.png")]
	public class MsGpRealTimeDataSource : RealTimeDataSourceBase, IMsGpDataSource
	{
		/// <summary>
		/// Holds the products id information
		/// </summary>
		private int _productId;

		/// <summary>
		/// Holds the series id information
		/// </summary>
		private int _series; 
		
		/// <summary>
		/// Holds the series name
		/// </summary>
		private string _seriesName;

		/// <summary>
		/// Holds the product name 
		/// </summary>
		private string _productName;

		/// <summary>
		/// Holds the physical name of the table
		/// </summary>
		private string _tablePhysicalName;

		/// <summary>
		/// Holds the temporary table name used in the xsql physical name
		/// </summary>
		private string _tempTableName;

		/// <summary>
		/// Holds the registered companies for the date source
		/// </summary>
		private IList<MsGpRealTimeRegisterCompany> _registeredCompanies;

		/// <summary>
		/// Holds the source for the current dynamics db
		///  
		/// This is to maintain the correct source in the query, while allowing us to change the numbers
		/// after we do the import
		/// </summary>
		private string _currentDynamicsDB;

		/// <summary>
		/// Gets or sets the dynamics product id
		/// </summary>
		public virtual int ProductID
		{
			get
			{
				return _productId;
			}
			set
			{
				_productId = value;
			}
		}

		/// <summary>
		/// Gets or sets the series for the data source
		/// </summary>
		public virtual int Series
		{
			get
			{
				return _series;
			}
			set
			{
				_series = value;
			}
		}

		/// <summary>
		/// Gets or sets the series name 
		/// </summary>
		public virtual string SeriesName
		{
			get
			{
				return _seriesName;
			}
			set
			{
				_seriesName = value;
			}
		}

		/// <summary>
		/// Gets or sets the name of the product
		/// </summary>
		public virtual string ProductName
		{
			get
			{
				return _productName;
			}
			set
			{
				_productName = value;
			}
		}

		/// <summary>
		/// Gets or sets the physical name of the data source
		/// </summary>
		public virtual string TablePhysicalName
		{
			get
			{
				return _tablePhysicalName;
			}
			set
			{
				_tablePhysicalName = value;
			}
		}

		/// <summary>
		/// Gets or sets the dynamics db name
		/// </summary>
		public virtual string CurrentDynamicsDB
		{
			get
			{
				// An unset or empty value reads as DYNAMICS, the same generic name that
				// ValidateExportDataSource writes. ValidateImportDataSource therefore always has a
				// prefix to search for.
				if (string.IsNullOrEmpty(_currentDynamicsDB))
				{
					return "DYNAMICS";
				}

				return _currentDynamicsDB;
			}
			set
			{
				_currentDynamicsDB = value;
			}
		}

		/// <summary>
		/// Does this data source allow modification to the edit screen
		/// </summary>
		public override bool AllowModify
		{
			get { return false; }
		}

		/// <summary>
		/// Does the data source allow for closing of the outgoing connection
		/// This is useful if we are dealing with a constantly connected source (exchange / ect) or flat files
		/// </summary>
		public override bool AllowConnectionClose
		{
			get { return false; }
		}

		/// <summary>
		/// Does this data source allow for local processing
		/// Useful for typed data sources (odata) or use just the http source (web service source)
		/// </summary>
		public override bool AllowLocal
		{
			get { return true; }
		}

		/// <summary>
		/// Gets and sets the registered companies
		/// </summary> 
		public virtual IList<MsGpRealTimeRegisterCompany> RegisteredCompanies
		{
			get
			{
				return _registeredCompanies;
			}
			set
			{
				_registeredCompanies = value;
			}
		}

		/// <summary>
		/// Creates a new GP real time data source
		/// </summary>
		/// <param name="tableName"></param>
		public MsGpRealTimeDataSource(string tableName)
		{
		}

        /// <summary>
        /// Default constructor that is called from within the system when generating using reflection
        /// </summary>
		public MsGpRealTimeDataSource()
		{
			HandleDerivedSetup();
		}

		/// <summary>
		/// Creates a new dynamics ms gp data source object
		/// </summary>
		/// <param name="productId"></param>
		/// <param name="series"></param>
		/// <param name="tableName"></param>
		public MsGpRealTimeDataSource(int productId, int series, string tableName)
		{
			_productId = productId;
			_series = series;
			_tablePhysicalName = tableName;
		}

		/// <summary>
		/// Creates a new GP real time data source
		/// </summary>
		/// <param name="map"></param>
		public MsGpRealTimeDataSource(Map map)
		{
		}

		/// <summary>
		/// Equals override / comparison operator
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			//if the object is null return not equal
			bool returnValue = false;
			// Identity rests on ProductID, Series and TablePhysicalName only, so two sources for
			// the same GP table are equal even when their queries or companies differ.
			if (obj != null)
			{
				//try to cast the object
				MsGpRealTimeDataSource actual = obj as MsGpRealTimeDataSource;
				if ((object)actual != null)
				{
					// Both sides are compared through the virtual properties rather than the
					// fields, so derived or proxied instances compare by the same values.
					returnValue = this.ProductID == actual.ProductID && this.Series == actual.Series && this.TablePhysicalName == actual.TablePhysicalName;
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Builds the hash from the same three values Equals uses, prefixed with the full type
		/// name, so equal sources always hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return (typeof(MsGpRealTimeDataSource).FullName + "|" + ProductID.ToString() + "|" + Series.ToString() + "|" + TablePhysicalName).GetHashCode();
		}

		/// <summary>
		/// Gets the first data source by table name
		/// </summary>
		/// <param name="physicalName"></param>
		/// <returns></returns>
		public static MsGpRealTimeDataSource GetForTrigger(string physicalName)
		{
			// Single quotes in the name are doubled so the name stays inside the HQL string
			// literal; a null name is queried as an empty string.
			return EntityBase.GetFirstByQuery<MsGpRealTimeDataSource>("from MsGpRealTimeDataSource where TablePhysicalName = '" + (physicalName ?? string.Empty).Replace("'", "''") + "'");
		}

		/// <summary>
		/// Handles the register / unregister functionality for a dynamics gp real time data source
		/// </summary>
		/// <param name="silent">Should we show the message boxes of success / failure</param>
		public override bool HandleRegister(bool silent)
		{
			//save first this will bring in any changes for user or query
			if (base.Save())
			{
				//remove records
				GPQueryHelper.RemoveDexRealTimeRecord(Id.ToString());

				//cause push
				GPQueryHelper.CreateUpdateEngineSetupValues();

				//loop through selected companies
				foreach (MsGpRealTimeRegisterCompany company in RegisteredCompanies)
				{
					// By this point the base save has succeeded, every existing trigger record for
					// this Id has been removed and the setup values have been pushed. Registration
					// therefore always starts from nothing. Unselected companies get no records.
					if (company.Selected)
					{
						//handle create
						if (LinkedMapsForCreate.Count > 0)
						{
							// One record per event kind, written only while that event's
							// linked-map list is not empty. A source with create and delete maps
							// but no update maps gets two records per selected company.
							GPQueryHelper.CreateDexRealTimeRecord(this.ProductID, this.Id.ToString(), this.TablePhysicalName, this.EntityTechnicalName, company.CompanyId, 1, 4,this.QueryText,string.Empty);
						}
						//handle update
						if (LinkedMapsForUpdate.Count > 0)
						{
							GPQueryHelper.CreateDexRealTimeRecord(this.ProductID, this.Id.ToString(), this.TablePhysicalName, this.EntityTechnicalName, company.CompanyId, 1, 8, this.QueryText, string.Empty);
						}
						//handle delete
						if (LinkedMapsForDelete.Count > 0)
						{
							GPQueryHelper.CreateDexRealTimeRecord(this.ProductID, this.Id.ToString(), this.TablePhysicalName, this.EntityTechnicalName, company.CompanyId, 1, 16, this.QueryText, string.Empty);
						}
					}
				}
				// Message boxes are skipped when silent, which is how Save and HandleFinalization
				// call this method.
				if (!silent)
				{
					MessageHelper.Show(416, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				return true;
			}
			// Reached when the base save fails; no trigger records are removed or written in that
			// case.
			if (!silent)
			{
				MessageHelper.Show(145, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return false;
		}

		/// <summary>
		/// Handles un the un registration of all data sources
		/// </summary>
		public override bool HandleUnRegisterAll()
		{
			//dynamics gp handles this using database calls
			return true;
		}

		/// <summary>
		/// Validates the data source
		/// </summary>
		/// <returns></returns>
		public override void ValidateImportDataSource(bool isImport)
		{
			// Swaps the database prefix in the query and table name for the local Dynamics
			// database. On import the prefix sought is DYNAMICS; otherwise it is
			// CurrentDynamicsDB. With a local name of GPDYN, " FROM DYNAMICS.dbo.T" becomes " FROM
			// GPDYN.dbo.T". In the query, only prefixes preceded by a space or a comma are
			// rewritten.
			this.QueryText = this.QueryText.Replace(string.Format(" {0}.dbo.", isImport ? "DYNAMICS" : CurrentDynamicsDB), string.Format(" {0}.dbo.", MsGpConnector.Instance.DynamicsDbName)).Replace(string.Format(",{0}.dbo.", isImport ? "DYNAMICS" : CurrentDynamicsDB), string.Format(",{0}.dbo.", MsGpConnector.Instance.DynamicsDbName));
			this.TablePhysicalName = this.TablePhysicalName.Replace(string.Format("{0}.dbo.", isImport ? "DYNAMICS" : CurrentDynamicsDB), string.Format("{0}.dbo.", MsGpConnector.Instance.DynamicsDbName));
			// Recording the new name lets a later call or export find the prefix that is now in
			// the text.
			this.CurrentDynamicsDB = MsGpConnector.Instance.DynamicsDbName;
		}

		public override void ValidateExportDataSource()
		{
			// The query is searched for the bracketed form [name].[dbo]. of the local database and
			// for the plain name.dbo. form of CurrentDynamicsDB after a space or comma, while the
			// table name is searched for the plain name.dbo. form of CurrentDynamicsDB.
			// All become DYNAMICS.dbo.
			this.QueryText = this.QueryText.Replace(string.Format("[{0}].[dbo].", MsGpConnector.Instance.DynamicsDbName), "DYNAMICS.dbo.").Replace(string.Format(" {0}.dbo.", CurrentDynamicsDB), " DYNAMICS.dbo.").Replace(string.Format(",{0}.dbo.", CurrentDynamicsDB), ",DYNAMICS.dbo.");
			this.TablePhysicalName = this.TablePhysicalName.Replace(string.Format("{0}.dbo.", CurrentDynamicsDB), "DYNAMICS.dbo.");
			// Matches the fallback in CurrentDynamicsDB, so an exported source imports with
			// isImport true or false alike.
			this.CurrentDynamicsDB = "DYNAMICS";
		}

		/// <summary>
		/// Validates the data source tenants
		/// </summary>
		public override List<InvalidTenant> ValidateDataSource()
		{
			// Only selected companies are checked. The list that replaces RegisteredCompanies
			// holds just the selected companies that passed, so unselected and failing ones are
			// dropped.
			var results = new List<InvalidTenant>();
			IList<MsGpRealTimeRegisterCompany> registerCompanies = new List<MsGpRealTimeRegisterCompany>();
			foreach (var company in RegisteredCompanies.Where(o => o.Selected).ToList())
			{
				if (company.Selected)
				{
					try
					{
						// The id is upper-cased before the compare; the Dynamics database itself
						// is kept without a lookup.
						if (company.CompanyId.ToUpper() == MsGpConnector.Instance.DynamicsDbName)
						{
							//handle dynamics directly
							registerCompanies.Add(company);
						}
						else
						{
							//dynamics will not error out if second db does not exist 
							//this select is just to error out if it does not happen
							//if company missing or server is i up
							GPQueryHelper.GetCompanyName(company.CompanyId);
							// Added only if the name lookup did not throw; any exception turns the
							// company into an InvalidTenant on the connector's server.
							registerCompanies.Add(company);
						}
					}
					catch (Exception)
					{
						if (company.Selected)
						{
							results.Add(new InvalidTenant
							{
								Name = company.CompanyId,
								TechnicalName = company.CompanyId,
								TenantType = typeof(MsGpTenant).ToString(),
								Server = MsGpConnector.Instance.Server
							});
						}
					}
				}
			}

			// Replaces the list instead of editing it, so the caller sees the trimmed set on this
			// source straight away.
			RegisteredCompanies = registerCompanies;
			return results;
		}

		/// <summary>
		/// Gets the tenants assigned to the data source
		/// </summary>
		/// <returns></returns>
		public override IList<TenantBase> GetDataSourceTenants()
		{
			// Every registered company becomes a tenant, selected or not, stamped with the
			// connector's current Dynamics database and server.
			IList<TenantBase> tenants = new List<TenantBase>();
			foreach (MsGpRealTimeRegisterCompany company in RegisteredCompanies)
			{
				tenants.Add(new MsGpTenant
				{
					DynamicsDB = MsGpConnector.Instance.DynamicsDbName,
					Name = company.CompanyId,
					TechnicalName = company.CompanyId,
					ServerName = MsGpConnector.Instance.Server
				});
			}
			return tenants;
		}

		/// <summary>
		/// Gets the data source details for logs 
		/// </summary>
		/// <returns></returns>
		public override string GetDataSourceDetails()
		{
			// Three labelled lines (product, series, table) for logs.
			String sb = "Product: " + this.ProductName + Environment.NewLine +
					   "Series: " + this.SeriesName + Environment.NewLine +
					   "Table " + this.TablePhysicalName;
			return sb;
		}

		/// <summary>
		/// Updates the data source using the tenant mapping
		/// </summary>
		/// <param name="mapping"></param>
		public override void UpdateDataSource(List<ImportMapping> mapping)
		{
			// The first mapping matching a company's id applies, so mappings do not chain: an A→B
			// mapping followed by B→C leaves a company that began as A with id B.
			foreach (MsGpRealTimeRegisterCompany company in RegisteredCompanies)
			{
				foreach (ImportMapping tenantMap in mapping)
				{
					if (company.CompanyId == tenantMap.SourceTenant)
					{
						company.CompanyId = tenantMap.TargetTenant;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Handles the derived class setup process this can be used to initialize your data source
		/// </summary>
		public override void HandleDerivedSetup()
		{
			// -1 marks product and series as not chosen; CheckRequired rejects a source while
			// either is still -1.
			_productId = -1;
			_series = -1; 
			_seriesName = string.Empty;
			_productName = string.Empty;
			_tablePhysicalName = string.Empty;
			_registeredCompanies = new List<MsGpRealTimeRegisterCompany>();
			// Starts from the connector's database name, so a new source's queries match the local
			// prefix.
			_currentDynamicsDB = MsGpConnector.Instance.DynamicsDbName;

			// The base setup runs after these fields are set.
			base.HandleDerivedSetup();
		}

		/// <summary>
		/// Builds the actual data for use in a run process
		/// </summary>
		/// <param name="table">The table being built</param>
		public override bool BuildData(out DataTable table)
		{
			//set the correct query
			if (_tempTableName == null || _tempTableName == string.Empty)
			{
				// With no temporary table the stored query runs as it is. The filled table is the
				// first one in the dataset, and its column names are then cleaned by the helper.
				MsGpConnector.Instance.Connection.Execute = QueryText;
			}
			else
			{
				// Every occurrence of the physical table name in the query is replaced by the
				// temporary name, so the same query reads from the temporary table instead.
				MsGpConnector.Instance.Connection.Execute = this.QueryText.Replace(_tablePhysicalName, _tempTableName);
			}
			//fill the table
			table = MsGpConnector.Instance.Connection.FillDataSet().Tables[0];

			//replace any invalid characters
			RoutineHelper.ReplaceInvalidColumnName(table);

			return true;
		}

		/// <summary>
		/// Builds the schema for the connector using the current query
		/// </summary> 
		public override bool BuildSchema(out DataTable table, string queryString)
		{
			//default the table
			table = null;
			// An empty queryString means the stored QueryText is used. Either way, the query is
			// prefixed with a use statement for the connector's default inter-company database and
			// rewritten to return no rows.
			if (queryString == null || queryString == string.Empty)
			{
				//build query
				string query = string.Format("use {0} ", MsGpConnector.Instance.DefaultInterCompanyId);
				// For "SELECT * FROM T" with default database C, the text sent is "use C select
				// top 0 * FROM T": columns only, no rows.
				query += this.QueryText.Replace("select", "select top 0").Replace("SELECT", "select top 0");

				//set query
				MsGpConnector.Instance.Connection.Execute = query;

				//fill the table
				table = MsGpConnector.Instance.Connection.FillDataSet().Tables[0];

				//replace the invalid characters
				RoutineHelper.ReplaceInvalidColumnName(table);
				
				return true; 	
			}

			//build query
			string actual = string.Format("use {0} ", MsGpConnector.Instance.DefaultInterCompanyId);
			// This branch rewrites "select", "Select" and "SELECT", while the stored-query branch
			// rewrites "select" and "SELECT".
			actual += queryString.Replace("select", "select top 0").Replace("Select", "select top 0").Replace("SELECT", "select top 0");

			//set query
			MsGpConnector.Instance.Connection.Execute = actual;

			//fill the table
			table = MsGpConnector.Instance.Connection.FillDataSet().Tables[0];

			//replace the invalid characters
			RoutineHelper.ReplaceInvalidColumnName(table);

			return true;
		}

		/// <summary>
		/// Sets info on the query builder
		/// </summary>
		/// <param name="queryBuilder"></param>
		public override void SetQueryBuilder(lanleRa.PelroTec.Engine.QueryBuilder.QueryBuilder queryBuilder)
		{
			// Sets the heading shown in the query builder; the GP helper then does the rest of the
			// builder setup.
			queryBuilder.MapDetails = string.Format("Microsoft GreatPlains Real Time Data Source");
			GPQueryHelper.SetupQueryBuilder(queryBuilder);
		}

		/// <summary>
		/// Checks if required data is present before saving the data source or allow usage
		/// </summary>
		/// <returns></returns>
		public override bool CheckRequired()
		{
			//verify correct data is present
			if (_productId == -1 || _series == -1 || !base.CheckRequired() || base.QueryText == string.Empty)
			{
				// The field and base checks run first and show no message of their own here. Only
				// the company check below shows one.
				return false;
			}

			//check registered tenants
			if (!RegisteredCompanySelected())
			{
				// RegisteredCompanySelected may first sync companies from GP when the list is
				// empty.
				MessageHelper.Show(294, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Ms GP does not modify this data source
		/// </summary>
		/// <returns></returns>
		public override bool RequiredForModify()
		{
			// Returns false in every case.
			return false;
		}

		/// <summary>
		/// Handles the query string based on the selected entity
		/// </summary>
		/// <returns></returns>
		public override string HandleDefaultQueryString()
		{
			//check bad information
			if (base.EntityTechnicalName == string.Empty || string.IsNullOrEmpty(_tablePhysicalName))
			{
				// Empty when either the entity or the table is not chosen yet, which leaves the
				// query blank rather than selecting from an empty name.
				return string.Empty;
			}

			//return the default select statement
			return "SELECT * FROM " + _tablePhysicalName;
		}

		/// <summary>
		/// Validates the query string
		/// </summary>
		/// <returns></returns>
		public override bool ValidateQueryString()
		{
			//base handles the null checks
			if (!base.ValidateQueryString()) return false;

			//ensure query actully contains the required information
			if (!base.QueryText.ToLower().Contains("from " + _tablePhysicalName.ToLower()))
			{
				// The check is a case-insensitive substring test for "from " plus the table name.
				// With table T1, "select a from t1" passes, but two spaces after "from" or a
				// bracketed name fail.
				MessageHelper.Show(167, MessageBoxButtons.OK, MessageBoxIcon.Error,_tablePhysicalName);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Builds the actual data preview using the upfront data size
		/// </summary>
		/// <param name="table">The table being built</param>
		public override bool BuildDataPreview(out DataTable table)
		{
			// Goes through BuildSchema, so the preview has the query's columns but, because of the
			// top 0 rewrite, no rows.
			return BuildSchema(out table, QueryText);
		}

		/// <summary>
		/// Gets the associated maps
		/// </summary>
		/// <returns></returns>
		public override IList<RealTimeDataSourceAssociationBase> GetAssociatedMaps()
		{
			// Associations are found by this source's Id, quoted as a string in the HQL.
			return EntityBase.GetByQuery<RealTimeDataSourceAssociationBase>("from MsGpRealTimeDataSourceAssociation where RealTimeDataSourceId = '" + Id + "'");
		}

		/// <summary>
		/// Updates the data source tenants
		/// </summary>
		/// <param name="mappings"></param>
		public override void UpdateRealTimeDataSourceTenants(List<ImportMapping> mappings)
		{
			// Same remapping as UpdateDataSource, with one addition: the company name is refreshed
			// from the tenant stored under the new id.
			foreach (ImportMapping tenantMap in mappings)
			{
				foreach (MsGpRealTimeRegisterCompany company in RegisteredCompanies)
				{
					if (company.CompanyId == tenantMap.SourceTenant)
					{
						company.CompanyId = tenantMap.TargetTenant;
						// The tenant lookup uses the already-updated CompanyId.
						MsGpTenant myTenant = EntityBase.Get<MsGpTenant>(company.CompanyId);
						company.CompanyName = myTenant.Name; 
					}
				}
			}
		}

		/// <summary>
		/// Updates the data source tenants from the invalid tenants of an import
		/// </summary>
		/// <param name="invalidImportObject"></param>
		public override void UpdateRealTimeDataSourceTenants(InvalidImportObject invalidImportObject)
		{
			// Walks the invalid tenants from an import. Each registered company whose id matches
			// an old technical name takes the new technical name and that tenant's name.
			foreach (InvalidTenant tenantMap in invalidImportObject.InvalidTenants)
			{
				foreach (MsGpRealTimeRegisterCompany company in RegisteredCompanies)
				{
					if (company.CompanyId == tenantMap.TechnicalName)
					{
						company.CompanyId = tenantMap.NewTechnicalName;
                        MsGpTenant myTenant = EntityBase.Get<MsGpTenant>(company.CompanyId);
                        company.CompanyName = myTenant.Name;
					}
				}
			}
		}

		/// <summary>
		/// Validates the real time data source identifiers
		/// 
		/// </summary>
		public override void ValidateRealTimeDataSourceIdentifiers()
		{
			//check if the data source exists
			MsGpRealTimeDataSource realTimeImport;
			// Starts empty, so a failed query (the catch ignores the error) leads to creating a
			// new source rather than updating one.
			IList<MsGpRealTimeDataSource> sources = new List<MsGpRealTimeDataSource>();
			try
			{
				// Matches on trimmed product and series names and the table name, with single
				// quotes doubled; the first match is the one updated.
				sources = EntityBase.GetByQuery<MsGpRealTimeDataSource>(string.Format("from MsGpRealTimeDataSource r where r.ProductName='{0}' and r.SeriesName='{1}' and r.TablePhysicalName='{2}'", ProductName.Trim().Replace("'", "''"), SeriesName.Trim().Replace("'", "''"), (TablePhysicalName ?? string.Empty).Replace("'", "''")));
			}
			catch
			{ }

			if (sources.Count == 0)
			{
				//create a new one
				realTimeImport = new MsGpRealTimeDataSource();
			}
			else
			{
				//get the one from the database
				realTimeImport = sources[0];
			}
			// Copies the identity, query and entity fields onto the found or new source and saves
			// it. Registered companies are not copied.
			realTimeImport.ProductID = this.ProductID;
			realTimeImport.ProductName = this.ProductName;
			realTimeImport.Series = this.Series;
			realTimeImport.SeriesName = this.SeriesName;
			realTimeImport.TablePhysicalName = this.TablePhysicalName;
			realTimeImport.QueryText = this.QueryText;
			realTimeImport.EntityDescription = this.EntityDescription;
			realTimeImport.EntityTechnicalName = this.EntityTechnicalName;
			realTimeImport.Save();
		}

		/// <summary>
		/// Gets the real time list columns
		/// </summary>
		/// <returns></returns>
		public override List<GridColumn> GetRealTimeListDisplayColumns()
		{
			// Six read-only columns. Each FieldName binds to a property of the listed sources, and
			// VisibleIndex sets the left-to-right order 0 to 5.
			List<GridColumn> columns = new List<GridColumn>();

			//product name
			GridColumn gridColumn1 = new GridColumn();
			gridColumn1.FieldName = "ProductName";
			gridColumn1.Name = "ProductName";
			gridColumn1.Caption = "Product";
			gridColumn1.VisibleIndex = 0;
			gridColumn1.Width = 200;
			gridColumn1.OptionsColumn.AllowEdit = false;
			columns.Add(gridColumn1);

			//series
			GridColumn gridColumn2 = new GridColumn();
			gridColumn2.FieldName = "SeriesName";
			gridColumn2.Name = "SeriesName";
			gridColumn2.Caption = "Series";
			gridColumn2.VisibleIndex = 1;
			gridColumn2.Width = 200;
			gridColumn2.OptionsColumn.AllowEdit = false;
			columns.Add(gridColumn2);

			//table description
			GridColumn gridColumn3 = new GridColumn();
			gridColumn3.FieldName = "EntityDescription";
			gridColumn3.Name = "EntityDescription";
			gridColumn3.Caption = "Table Description";
			gridColumn3.VisibleIndex = 2;
			gridColumn3.Width = 200;
			gridColumn3.OptionsColumn.AllowEdit = false;
			columns.Add(gridColumn3);

			//table name
			GridColumn gridColumn4 = new GridColumn();
			gridColumn4.FieldName = "TablePhysicalName";
			gridColumn4.Name = "TablePhysicalName";
			gridColumn4.Caption = "Table Name";
			gridColumn4.VisibleIndex = 3;
			gridColumn4.Width = 200;
			gridColumn4.OptionsColumn.AllowEdit = false;
			columns.Add(gridColumn4);

			//links
			GridColumn gridColumn5 = new GridColumn();
			gridColumn5.FieldName = "Links";
			gridColumn5.Name = "Links";
			gridColumn5.Caption = "Links";
			gridColumn5.VisibleIndex = 4;
			gridColumn5.Width = 200;
			gridColumn5.OptionsColumn.AllowEdit = false;
			// The Links header text is aligned to the far side, and UseTextOptions makes the grid
			// apply that alignment.
			gridColumn5.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Far;
			gridColumn5.AppearanceHeader.Options.UseTextOptions = true;
			columns.Add(gridColumn5);

			//registered
			GridColumn gridColumn6 = new GridColumn();
			gridColumn6.FieldName = "Registered";
			gridColumn6.Name = "Registered";
			gridColumn6.Caption = "Registered";
			gridColumn6.VisibleIndex = 5;
			gridColumn6.Width = 200;
			gridColumn6.OptionsColumn.AllowEdit = false;
			// Registered is drawn as a check box; AllowEdit false keeps it from being toggled in
			// the list.
			gridColumn6.ColumnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			gridColumn6.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			gridColumn6.AppearanceHeader.Options.UseTextOptions = true;
			columns.Add(gridColumn6);


			return columns;
		}

		/// <summary>
		/// Ms GP allows deletes
		/// </summary>
		/// <returns></returns>
		public override bool AllowDeletes()
		{
			// Always true.
			return true;
		}

		/// <summary>
		/// Determines if we can show the log view for this
		/// </summary>
		public override bool AllowShowLog
		{
			// Always false, so no log view is offered for this source.
			get { return false; }
		}

		/// <summary>
		/// Does nothing after a run; no result or error table is used here.
		/// </summary>
		public override void HandleRunComplete(DataTable data, DataTable errorTable)
		{
		}

		/// <summary>
		/// Synchronizes the register companies back to the database
		/// </summary>
		public void SyncRegisterCompanies()
		{
			//a new company was found, add it
			foreach (MsGpRealTimeRegisterCompany company in GPQueryHelper.GetRegisterCompanies(this))
			{
				// The list is created lazily so a source loaded with no companies can still be
				// synced.
				if (_registeredCompanies == null) _registeredCompanies = new List<MsGpRealTimeRegisterCompany>();
				// Contains uses the company type's own equality, so a company already in the list
				// is not added twice.
				if (!_registeredCompanies.Contains(company))
				{
					// New companies are linked back to this source before being added, so they
					// belong to it when saved.
					company.MsGpRealTimeDataSource = this;
					_registeredCompanies.Add(company);	
				}
			}
		}

		/// <summary>
		/// True when at least one registered company is selected. An empty or null list is first
		/// filled from GP.
		/// </summary>
		public bool RegisteredCompanySelected()
		{
			//make sure we have some to work with
			if (_registeredCompanies == null || _registeredCompanies.Count == 0)
			{
				SyncRegisterCompanies();
			}
			// If the sync still finds no companies, the loop does not run and the result is false.
			foreach (MsGpRealTimeRegisterCompany comp in _registeredCompanies)
			{
				if (comp.Selected)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Imports a data source node
		/// </summary>
		/// <returns></returns>
		public override TreeNode ImportNode(TreeNode node, RealTimeDataSourceBase dataSource)
		{
			//check for product
			bool found = false;
			// Places the source in a three-level tree: product name, then series name, then entity
			// description. Each missing level is created, and existing nodes are reused by
			// matching their text.
			for (int j = 0; j < node.Nodes.Count; j++)
			{
				if (node.Nodes[j].Text == this.ProductName)
				{
					found = true;
					bool foundSeries = false;

					//check for series
					for (int i = 0; i < node.Nodes[j].Nodes.Count; i++)
					{
						if (node.Nodes[j].Nodes[i].Text == this.SeriesName)
						{
							foundSeries = true;
							bool foundTable = false;

							//check for table
							for (int q = 0; q < node.Nodes[j].Nodes[i].Nodes.Count; q++)
							{
								// An existing table node gets its Tag replaced with the imported
								// source; every matching table node is updated, not only the
								// first.
								if (node.Nodes[j].Nodes[i].Nodes[q].Text == dataSource.EntityDescription)
								{
									node.Nodes[j].Nodes[i].Nodes[q].Tag = dataSource;
									foundTable = true;
								}
							}

							//add table if not found
							if (!foundTable)
							{
								TreeNode myNode = new TreeNode(dataSource.EntityDescription);
								myNode.Tag = dataSource;
								node.Nodes[j].Nodes[i].Nodes.Add(myNode);
							}

						}
					}

					//add series if not found
					if (!foundSeries)
					{
						// Here the node named "series" holds the table description and "myNode" is
						// the series node. The result is still a series node with the table node
						// under it.
						TreeNode series = new TreeNode(dataSource.EntityDescription);
						TreeNode myNode = new TreeNode(this.SeriesName);
						series.Tag = dataSource;
						myNode.Nodes.Add(series);
						node.Nodes[j].Nodes.Add(myNode);
					}

				}
			}

			//add product
			if (!found)
			{
				// The product was not in the tree, so all three levels are built and added under
				// the root.
				TreeNode prod = new TreeNode(this.ProductName);
				TreeNode series = new TreeNode(this.SeriesName);
				TreeNode myNode = new TreeNode(dataSource.EntityDescription);
				myNode.Tag = dataSource;
				series.Nodes.Add(myNode);
				prod.Nodes.Add(series);
				node.Nodes.Add(prod);
			}

			// Returns the same node passed in, now holding the added or updated children.
			return node;
		}

		/// <summary>
		/// Imports a data source node
		/// </summary>
		/// <returns></returns>
		public override void ImportNode(TreeList treeList, TreeListNode node, RealTimeDataSourceBase dataSource)
		{
			//check for product
			bool found = false;
			// Same product/series/table placement on a DevExpress TreeList. Each node's text is
			// read from the treeListColumn1 column, and new nodes come from AppendNode under their
			// parent.
			for (int j = 0; j < node.Nodes.Count; j++)
			{
				if (node.Nodes[j].GetValue("treeListColumn1").ToString() == this.ProductName)
				{
					found = true;
					bool foundSeries = false;

					//check for series
					for (int i = 0; i < node.Nodes[j].Nodes.Count; i++)
					{
						if (node.Nodes[j].Nodes[i].GetValue("treeListColumn1").ToString() == this.SeriesName)
						{
							foundSeries = true;
							bool foundTable = false;

							//check for table
							for (int q = 0; q < node.Nodes[j].Nodes[i].Nodes.Count; q++)
							{
								if (node.Nodes[j].Nodes[i].Nodes[q].GetValue("treeListColumn1").ToString() == dataSource.EntityDescription)
								{
									node.Nodes[j].Nodes[i].Nodes[q].Tag = dataSource;
									foundTable = true;
								}
							}

							//add table if not found
							if (!foundTable)
							{
								// The new table node is appended under the matched series node and
								// tagged with the source.
								TreeListNode myNode = treeList.AppendNode(new Object[] { dataSource.EntityDescription }, node.Nodes[j].Nodes[i]);
								myNode.Tag = dataSource;
							}

						}
					}

					//add series if not found
					if (!foundSeries)
					{
						TreeListNode series = treeList.AppendNode(new Object[] { this.SeriesName }, node.Nodes[j]);
						TreeListNode myNode = treeList.AppendNode(new Object[] { dataSource.EntityDescription }, series);
						myNode.Tag = dataSource;
					}

				}
			}

			//add product
			if (!found)
			{
				// Builds product, series and table nodes in one chain under the given node.
				TreeListNode prod = treeList.AppendNode(new Object[] { this.ProductName }, node);
				TreeListNode series = treeList.AppendNode(new Object[] { this.SeriesName }, prod);
				TreeListNode myNode = treeList.AppendNode(new Object[] { dataSource.EntityDescription }, series);
				myNode.Tag = dataSource;
			}

		}

		/// <summary>
		/// Gets the export filename
		/// </summary>
		/// <returns></returns>
		public override string ExportFileName()
		{
			// The export file is named after the entity description.
			return EntityDescription;
		}

		/// <summary>
		/// Save any specific information for dyn gp real time import
		/// </summary>
		/// <returns></returns>
		public override bool Save()
		{
			// Companies are synced only when the list is empty, so a source saved with companies
			// keeps its own list.
			if (_registeredCompanies.Count == 0) SyncRegisterCompanies();
			// This also calls HandleRegister, which saves through the base class. Registration
			// therefore happens before the base save below, and does not re-enter this override.
			DeleteRemovedRunCompanies();

			return base.Save();
		}


		/// <summary>
		/// The operation code is turned into an event by ConvertFromGpOperation; codes that map to
		/// none of create, update or delete run no maps. If nothing runs, no entries are returned
		/// and the logs are still marked successful.
		/// </summary>
		public override IList<RunMapResponse> RunMaps(DataTable table, int operation, string tenantName, string jsonString, WebServiceActivityLog activity, WebServiceRequestLog request)
		{
			//fill the schema
			DataTable schemaTable;
			// The schema comes from the stored query (empty queryString), giving the full column
			// list with no rows.
			BuildSchema(out schemaTable, string.Empty);

			//add any and all columns to the newly filled table
			foreach (DataColumn column in schemaTable.Columns)
			{
				if (!table.Columns.Contains(column.ColumnName))
				{
					// Columns missing from the incoming row table are added with only a name, so
					// every map sees the query's columns even when the trigger sent fewer.
					table.Columns.Add(column.ColumnName);
				}
			}

			IList<RunMapResponse> runmaps = new List<RunMapResponse>();
			bool success = true;
			StringBuilder sb = new StringBuilder();
			if (ConvertFromGpOperation(operation) == EntityEvents.Create)
			{
				// Maps run in ascending Sequence. The association's RunForCompany decides whether
				// a map runs for this tenant; skipped maps add no response and do not affect
				// success.
				foreach (var linkedMap in LinkedMapsForCreate.OrderBy(o => o.Sequence))
				{
					if (((RealTimeDataSourceAssociationBase)linkedMap.Map.DataSource).RunForCompany(tenantName))
					{
						//run the map
						var destination = linkedMap.Map.Run(table);

						IList<KeyValuePair<string, string>> validationErrors = new List<KeyValuePair<string, string>>();
						foreach (TaskSqlValidationTable validationError in destination.Map.ValidationErrors)
						{
							validationErrors.Add(new KeyValuePair<string, string>(validationError.TenantName, validationError.TaskName));
						}

						//create the success messages
						runmaps.Add(new RunMapResponse()
						{
							MapId = linkedMap.Map.Id,
							MapDescription = linkedMap.Map.MapDescription,
							RunNumber = destination.Map.RunNumber,
							Status = destination.Success ? RunMapStatus.Success : destination.Map.ValidationErrors.Count == 0 ? RunMapStatus.Fail : RunMapStatus.Warning,
							ValidationErrors = validationErrors
						});

						if (!destination.Success)
						{
							success = false;
							// Failures collect one line each. With tenant TWO and failing maps a
							// then b, the text is "Tenant (TWO) : Map (a) : …", a newline, then
							// "Tenant (TWO) : Map (b) : …".
							sb.Append(string.Format("{0}Tenant ({1}) : Map ({2}) : {3}", sb.Length > 0 ? Environment.NewLine : "", tenantName, linkedMap.Map.Id, destination.LastError));
						}
					}

				}
			}
			else if (ConvertFromGpOperation(operation) == EntityEvents.Update)
			{
				// Same steps as the create branch, using the update map list.
				foreach (var linkedMap in LinkedMapsForUpdate.OrderBy(o => o.Sequence))
				{
					if (((RealTimeDataSourceAssociationBase)linkedMap.Map.DataSource).RunForCompany(tenantName))
					{
						//run the map
						var destination = linkedMap.Map.Run(table);

						IList<KeyValuePair<string, string>> validationErrors = new List<KeyValuePair<string, string>>();
						foreach (TaskSqlValidationTable validationError in destination.Map.ValidationErrors)
						{
							validationErrors.Add(new KeyValuePair<string, string>(validationError.TenantName, validationError.TaskName));
						}

						//create the success messages
						runmaps.Add(new RunMapResponse()
						{
							MapId = linkedMap.Map.Id,
							MapDescription = linkedMap.Map.MapDescription,
							RunNumber = destination.Map.RunNumber,
							Status = destination.Success ? RunMapStatus.Success : destination.Map.ValidationErrors.Count == 0 ? RunMapStatus.Fail : RunMapStatus.Warning,
							ValidationErrors = validationErrors
						});

						if (!destination.Success)
						{
							success = false;
							sb.Append(string.Format("{0}Tenant ({1}) : Map ({2}) : {3}", sb.Length > 0 ? Environment.NewLine : "", tenantName, linkedMap.Map.Id, destination.LastError));
						}
					}
				}
			}
			else if (ConvertFromGpOperation(operation) == EntityEvents.Delete)
			{
				// Same steps as the create branch, using the delete map list.
				foreach (var linkedMap in LinkedMapsForDelete.OrderBy(o => o.Sequence))
				{
					if (((RealTimeDataSourceAssociationBase)linkedMap.Map.DataSource).RunForCompany(tenantName))
					{
						//run the map
						var destination = linkedMap.Map.Run(table);

						IList<KeyValuePair<string, string>> validationErrors = new List<KeyValuePair<string, string>>();
						foreach (TaskSqlValidationTable validationError in destination.Map.ValidationErrors)
						{
							validationErrors.Add(new KeyValuePair<string, string>(validationError.TenantName, validationError.TaskName));
						}

						//create the success messages
						runmaps.Add(new RunMapResponse()
						{
							MapId = linkedMap.Map.Id,
							MapDescription = linkedMap.Map.MapDescription,
							RunNumber = destination.Map.RunNumber,
							Status = destination.Success ? RunMapStatus.Success : destination.Map.ValidationErrors.Count == 0 ? RunMapStatus.Fail : RunMapStatus.Warning,
							ValidationErrors = validationErrors
						});

						if (!destination.Success)
						{
							success = false;
							sb.Append(string.Format("{0}Tenant ({1}) : Map ({2}) : {3}", sb.Length > 0 ? Environment.NewLine : "", tenantName, linkedMap.Map.Id, destination.LastError));
						}
					}

				}
			}

			//save any logging we have
			if (activity != null)
			{
				// One failed map marks the whole activity unsuccessful; the message holds every
				// failure line.
				activity.Successful = success;
				activity.ErrorMessage = sb.ToString();
				activity.Save();
			}
			// The request log gets the same success flag and message as the activity log.
			if (request != null)
			{
				request.Successful = success;
				request.ErrorMessage = sb.ToString();
				request.Save();
			}


			return runmaps;
		}

		public override void HandleFinalization(FinalizationEvent finalizationEvent)
		{
			// After a save, registration runs silently so the trigger records follow the saved
			// companies and linked maps.
			if (finalizationEvent == FinalizationEvent.Saved)
			{
				HandleRegister(true);
			}
			if (finalizationEvent == FinalizationEvent.Deleted)
			{
				// After a delete, every trigger record for this Id is removed.
				GPQueryHelper.RemoveDexRealTimeRecord(this.Id.ToString());
			}
			// The base handling runs last, after the GP records are updated.
			base.HandleFinalization(finalizationEvent);
		}

		#region Private Methods
		/// <summary>
		/// Loads all run companies and deletes those whose id is not a selected company in this
		/// source's list. The trigger record for this Id and that company is removed before each
		/// delete.
		/// </summary>
		private void DeleteRemovedRunCompanies()
		{
			var allCompanies = EntityBase.GetList<MsGpRealTimeRunCompany>();
			IList<MsGpRealTimeRunCompany> companiesForDelete = new List<MsGpRealTimeRunCompany>();

			foreach (var company in allCompanies)
			{
				if (!RegisteredCompanies.Any(x => x.Selected && x.CompanyId == company.CompanyId))
				{
					companiesForDelete.Add(company);
				}
			}

			foreach (var company in companiesForDelete)
			{
				GPQueryHelper.RemoveDexRealTimeRecordForCompany(Id.ToString(), company.CompanyId);
				company.Delete();
			}

			// Registration runs after the deletes, so the new trigger records reflect only the
			// remaining selected companies.
			HandleRegister(true);
		}



		public override string GetDataSourceJson()
		{
			// The model built from this source is what gets serialized, not the source itself.
			System.Web.Script.Serialization.JavaScriptSerializer jSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
			return jSerializer.Serialize(new lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.MsGpRealTimeDataSourceModel(this));
		}

		/// <summary>
		/// Returns the Detail Url
		/// </summary>
		public override string GetDataSourceDetailUrl()
		{
			// A relative path to the GP real-time detail page.
			return "../../MsGp/GpRealTimeDataSource";
		}

		public override void UpdateDataSourceJson(string source)
		{
			// The incoming json is ignored; nothing on this source changes.
			return;
		}
		#endregion
		public override void UpdateDataSource(InvalidImportObject invalidImportObject)
		{
		}

		public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
		{
			foreach (MsGpRealTimeRegisterCompany company in RegisteredCompanies)
			{
				foreach (InvalidTenant tenantMap in tenants)
				{
					if (company.CompanyId == tenantMap.TechnicalName)
					{
						company.CompanyId = tenantMap.NewTechnicalName;
						break;
					}
				}
			}
		}
	}
}
