/*
 * Installs and upgrades the connector's metadata in a fixed order. InstallAll first runs raw SQL
 * upgrades and fills null columns. It then renames tracking-table columns in every company
 * database and the system database, and loads the existing groups, node types, nodes and fields
 * into static lists. Each creation stage gets its own stateless session, and usually its own
 * transaction, so an exception ends only that stage and the next one still runs. The creation
 * helpers share the static _session and lists, so they depend on InstallAll having assigned them
 * first. Afterwards it adds missing node names, renames outdated field technical names, and
 * rewrites map line technical names so they carry a node-name identifier.
 */
using NHibernate.Criterion;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using lanleRa.PelroTec.Engine;
using engine = lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public static partial class MSGPInstall
    {
        /// <summary>
        /// Cache of Group rows loaded in InstallAll; CreateGroup searches it to choose between
        /// update and insert, and adds each group it creates.
        /// </summary>
        private static IList<Group> _groups;
        /// <summary>
        /// Node types, nodes and fields are loaded from the database once per InstallAll run,
        /// before any creation stage opens its session.
        /// </summary>
        private static IList<NodeType> _nodeTypes;
        private static IList<Node> _nodes;
        /// <summary>
        /// Not assigned anywhere in this class part; its contents depend on code outside it.
        /// </summary>
        private static IList<NodeToNodeTypeAssociation> _associations;
        private static IList<Field> _fields;
        private static IList<FieldListItem> _items;
        /// <summary>
        /// Reset to empty lists at the start of every InstallAll run.
        /// </summary>
        private static IList<MsGpRollingSeries> _series;
        private static IList<MsGpRollingDocument> _documents;
        /// <summary>
        /// Replaced with a fresh stateless session before each stage; helpers such as CreateGroup
        /// write through whichever session is current at the time of the call.
        /// </summary>
        private static NHibernate.IStatelessSession _session;
        /// <summary>
        /// Company list read once in InstallAll; FixGpExtTrackingTable reads its first table and
        /// the INTERID column of each row, so it must be filled before that call.
        /// </summary>
        private static DataSet _companies;
        /// <summary>
        /// True when the connector version is GP2010 or one of the four later values listed.
        /// </summary>
        static bool PostGP10 { get { return MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2018 || MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2016 || MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2015 || MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2013 || MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2010; } }
        /// <summary>
        /// Same as PostGP10 except that GP2010 itself returns false.
        /// </summary>
        static bool PostGP2010 { get { return MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2013 || MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2015 || MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2016 || MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2018; } }

        /// <summary>
        /// Entry point; the order of steps matters, because later steps read the lists, sessions
        /// and names that earlier steps prepare.
        /// </summary>
        public static void InstallAll()
        {
            GPQueryHelper.ClearGroup();
            // From here on, DYNAMICS is used as the system database name when none is configured.
            if (string.IsNullOrEmpty(MsGpConnector.Instance.DynamicsDbName))
                MsGpConnector.Instance.DynamicsDbName = "DYNAMICS";
            // Runs before any entity list is loaded or session opened, so existing rows already
            // have their null columns filled when they are read.
            UpgradeColumns();

            // Must come before FixGpExtTrackingTable, which loops over these company rows.
            _companies = GPQueryHelper.GetMaintenanceCompanies();
            FixGpExtTrackingTable();

            // This first session serves the group stage and is closed in that stage's finally
            // block.
            _session = engine.SessionFactory.GetSession().OpenStatelessSession();

            _series = new List<MsGpRollingSeries>();
            _documents = new List<MsGpRollingDocument>();
            // Snapshots of rows that already exist; CreateGroup compares against _groups so that a
            // rerun updates rows instead of inserting duplicates.
            _groups = GPQueryHelper.GetGroups();
            _nodeTypes = GPQueryHelper.GetNodeTypes();
            _nodes = GPQueryHelper.GetNodes();
            _fields = GPQueryHelper.GetFields();

            InstallProcs();
            DropOldTriggers();

            InstallSQLRole();

            // Each stage follows the same pattern. An exception skips the commit, and finally
            // always closes and disposes the session, so the next stage opens a new one.
            try
            {
                _session.Transaction.Begin();
                CreateGroups();
                _session.Transaction.Commit();
            }
            catch { }
            finally { _session.Close(); _session.Dispose(); }

            try
            {
                _session = engine.SessionFactory.GetSession().OpenStatelessSession();
                _session.Transaction.Begin();
                CreateNodeTypes();
                _session.Transaction.Commit();
            }
            catch { }
            finally { _session.Close(); _session.Dispose(); }

            try
            {
                _session = engine.SessionFactory.GetSession().OpenStatelessSession();
                _session.Transaction.Begin();
                CreateNodes();
                _session.Transaction.Commit();
            }
            catch { }
            finally { _session.Close(); _session.Dispose(); }

            try
            {
                _session = engine.SessionFactory.GetSession().OpenStatelessSession();
                _session.Transaction.Begin();
                CreateNodeAssocations();
                _session.Transaction.Commit();
            }
            catch { }
            finally { _session.Close(); _session.Dispose(); }

            // Fields and field list items are written without a transaction begun here, so each
            // write stands on its own.
            try
            {
                _session = engine.SessionFactory.GetSession().OpenStatelessSession();
                CreateFields();
            }
            catch { }
            finally { _session.Close(); _session.Dispose(); }

            try
            {
                _session = engine.SessionFactory.GetSession().OpenStatelessSession();
                CreateFieldListItems();
            }
            catch { }
            finally { _session.Close(); _session.Dispose(); }

            try
            {
                _session = engine.SessionFactory.GetSession().OpenStatelessSession();
                _session.Transaction.Begin();
                CreateRollingColumns();
                _session.Transaction.Commit();
            }
            catch { }
            finally { _session.Close(); _session.Dispose(); }

            // The extender installer receives the node list as updated by the stages above.
            _session = engine.SessionFactory.GetSession().OpenStatelessSession();
            try
            {
                InstallExtenderNodes.InstallAll(_nodes);
            }
            finally { _session.Close(); _session.Dispose(); }
            GPQueryHelper.ClearGroup();
            // Node names must exist before UpgradeGPDestinationLines, which looks up
            // NodeToNodeTypeAssociationName rows to rebuild map line names.
            UpdateExtraNodes();
            FixIncorrectNodes();
            GPQueryHelper.ClearGroup();
            // Runs last, once every node name and extender row it matches against is in place.
            UpgradeGPDestinationLines();
        }

        /// <summary>
        /// Each call renames a parameter on the existing map lines of one node and then drops the
        /// old Field and FieldListItem rows. Order matters when two old names map to one new name:
        /// the second call finds the new name already present and deletes the old parameter
        /// instead.
        /// </summary>
        static void FixIncorrectNodes()
        {
            // Each call's arguments are the node id, the outdated technical name and its
            // replacement.
            UpgradeFieldTechnicalName("taCreateAccountCurrencies", "ACCATDSC", "Account_Number");

            UpgradeFieldTechnicalName("taCreateAssetClassID", "ASSETCLASSIDDESCR", "ASSETCLASSIDDESC");
            UpgradeFieldTechnicalName("taCreateCustomerItems", "USRDEF1", "USERDEF1");
            UpgradeFieldTechnicalName("taCreateCustomerItems", "USRDEF2", "USERDEF2");
            UpgradeFieldTechnicalName("taCreateDeduction", "DEDUCTION", "DEDUCTON");
            UpgradeFieldTechnicalName("taCreateDeductionBasedOnPayCodes", "DEDUCTION", "DEDUCTON");
            UpgradeFieldTechnicalName("taCreateEmployeeDeductionBasedOnPayCodes", "DEDUCTION", "DEDUCTON");
            UpgradeFieldTechnicalName("taCreateInsuranceClassID", "INSCLASSDESCR", "INSCLASSDESC");
            UpgradeFieldTechnicalName("taCreateLocation", "FAXNUMBER", "FAXNUMBR");
            UpgradeFieldTechnicalName("taCreatePosition", "FSASTATUS", "FLSASTATUS");
            UpgradeFieldTechnicalName("taCreateProcessHold", "UpdateIfExists", "UpdateIfExistsMaster");
            UpgradeFieldTechnicalName("taCreateSalesperson", "VEDORID", "VENDORID");
            UpgradeFieldTechnicalName("taDeleteEmployee", "EMLOYID", "EMPLOYID");
            UpgradeFieldTechnicalName("taFSServiceCallCodesEquipment", "METER1", "");
            UpgradeFieldTechnicalName("taFSServiceCallMaster", "USERDEF03", "USRDEF03");
            UpgradeFieldTechnicalName("taFSServiceCallMaster", "USERDEF04", "USRDEF04");
            UpgradeFieldTechnicalName("taFSServiceCallMaster", "USERDEF05", "USRDEF05");
            // USERDEF03 was renamed to USRDEF03 two calls earlier, so on a map line that had both
            // USERDEF03 and USERDEF3, this call finds USRDEF03 present and deletes USERDEF3.
            UpgradeFieldTechnicalName("taFSServiceCallMaster", "USERDEF3", "USRDEF03");
            UpgradeFieldTechnicalName("taFSServiceCallMaster", "USERDEF4", "USRDEF04");
            UpgradeFieldTechnicalName("taFSServiceCallMaster", "USERDEF5", "USRDEF05");
            UpgradeFieldTechnicalName("taPAEmpExpenseHdrInsert", "BCKTXAMNT", "BCKTXAMT");
            UpgradeFieldTechnicalName("taPAEquipLogLineInsert", "PAREPID", "PAREPD");
            UpgradeFieldTechnicalName("taPMManualCheck", "RATEEEXPR", "RATEEXPR");
            UpgradeFieldTechnicalName("taPMTransactionInsert", "PTDURID", "PTDUSRID");
            UpgradeFieldTechnicalName("taPMTransactionInsert", "RATEPID", "RATETPID");
            UpgradeFieldTechnicalName("taPopEnterMatchInvHdr", "RATEEEXPR", "RATEEXPR");
            UpgradeFieldTechnicalName("taPopEnterMatchInvHdr", "RATEPID", "RATETPID");
            UpgradeFieldTechnicalName("taPopEnterMatchLotInsert", "ITENNMBR", "ITEMNMBR");
            UpgradeFieldTechnicalName("taRMSchedPmnts", "RecOffsetAcct", "RecOffsetAccount");
            UpgradeFieldTechnicalName("taSopLineIvcInsert", "IncludPromo", "IncludePromo");
            UpgradeFieldTechnicalName("taUpdateCreatePAVendorRcd", "PAProfit_Type_CP", "PAProfit_Type__CP");

            // These fields are removed outright with no replacement name; these statements touch
            // only the Field table, not map line parameters.
            engine.EntityBase.ExecuteSQLQuery("delete from [Field] where TechnicalName = 'METER1' and NodeId = 'taFSServiceCallCodesEquipment'");
            engine.EntityBase.ExecuteSQLQuery("delete from [Field] where TechnicalName = 'METER2' and NodeId = 'taFSServiceCallCodesEquipment'");
            engine.EntityBase.ExecuteSQLQuery("delete from [Field] where TechnicalName = 'METER3' and NodeId = 'taFSServiceCallCodesEquipment'");
            engine.EntityBase.ExecuteSQLQuery("delete from [Field] where TechnicalName = 'TRXQTYTL' and NodeId = 'taIVTransferHeaderInsert'");
            engine.EntityBase.ExecuteSQLQuery("delete from [Field] where TechnicalName = 'WROFAMNT' and NodeId = 'taPMTransactionInsert'");
            engine.EntityBase.ExecuteSQLQuery("delete from [Field] where TechnicalName = 'DISAVTKN' and NodeId = 'taRMTransaction'");
            engine.EntityBase.ExecuteSQLQuery("delete from [Field] where TechnicalName = 'Primary_Pay_Record' and NodeId = 'taCreateEmployeeBenefit'");
            engine.EntityBase.ExecuteSQLQuery("delete from [Field] where TechnicalName = 'Benefit_Fiscal_Yr_Max' and NodeId = 'taCreateEmployeeDeduction'");
       
        }

        /// <summary>
        /// Renames the Method column to Action in every matching tracking table, first in each
        /// company database and then in the system database. It then tells each data source whose
        /// query mentions a renamed table that its source definition changed.
        /// </summary>
        static void FixGpExtTrackingTable()
        {
            // Server, credentials and system database name come from the connector registered
            // under this type's full name.
            MsGpConnector connector = engine.SessionFactory.GetConnectors().FindConnector(typeof(MsGpConnector).FullName) as MsGpConnector;
            string server;
            // A configured server name wins; otherwise the data source of the live connection is
            // used.
            if (!string.IsNullOrEmpty(connector.Server))
                server = connector.Server;
            else
                server = MsGpConnector.Instance.Connection.DexConnection.DataSource;
            string connectionString;
            string sql;
            // One database per company row, with INTERID used as the catalog name.
            foreach (DataRow row in _companies.Tables[0].Rows)
            {
                
                // A SQL login is used only when both user name and password are set; otherwise
                // integrated security is used.
                if (!string.IsNullOrEmpty(connector.UserName) && !string.IsNullOrEmpty(connector.Password))
                    connectionString = string.Format("Server={0};initial catalog={1};User={2};Password={3};packet size=4096", server, row["INTERID"], connector.UserName, connector.Password);
                else
                    connectionString = "data source=" + server + ";initial catalog=" + row["INTERID"] + ";integrated security=SSPI;persist security info=False;packet size=4096";
                using (DataHelper dh = new DataHelper(connectionString))
                {
                    // Finds user tables named SC_<anything>_Track that still have a Method column.
                    // The ! escape makes the underscores literal, so SC_Orders_Track matches but
                    // SCxOrdersxTrack does not. Renamed tables no longer have Method, so a rerun
                    // finds nothing to rename.
                    sql = @"select obj.name as TableName, obj.id as TableId, col.name as ColumnName from sysobjects obj 
	                                inner join syscolumns col on obj.id = col.id
                                    where obj.name like 'SC!_%!_Track' escape'!' and obj.xtype='U' and col.name = 'Method'";
                    dh.Execute = sql;
                    var tables = dh.FillDataSet().Tables[0];
                    foreach (DataRow drow in tables.Rows)
                    {

                        // sp_rename takes the table name inside a string literal, so quotes in the
                        // name are doubled.
                        dh.Execute = string.Format("sp_rename '{0}.[Method]', 'Action' , 'COLUMN'", EscapeSqlLiteral(Convert.ToString(drow["TableName"])));
                            dh.ExecuteNonQuery();
                     

                    }

                    // Runs only after every rename in this database, so the data sources are
                    // notified once per renamed table.
                    foreach (DataRow drow in tables.Rows)
                    {
                        var change = engine.EntityBase.GetByQuery<DataSourceBase>(string.Format("from DataSourceBase where QueryText like '%{0}%'", EscapeSqlLiteral(Convert.ToString(drow["TableName"]))));
                        foreach (DataSourceBase item in change)
                            if (item is ChangeDataSourceBase)
                                ((item as ChangeDataSourceBase) as DataSourceBase).HandleFinalization(DataSourceBase.FinalizationEvent.SourceDefinitionUpdated);
                    }
                }
            }
            // Same steps for the system database, which is not part of the company list.
            if (!string.IsNullOrEmpty(connector.UserName) && !string.IsNullOrEmpty(connector.Password))
                connectionString = string.Format("Server={0};initial catalog={1};User={2};Password={3};packet size=4096", server, connector.DynamicsDbName, connector.UserName, connector.Password);
            else
                connectionString = "data source=" + server + ";initial catalog=" + connector.DynamicsDbName + ";integrated security=SSPI;persist security info=False;packet size=4096";
            using (DataHelper dh = new DataHelper(connectionString))
            {
                sql = @"select obj.name as TableName, obj.id as TableId, col.name as ColumnName from sysobjects obj 
	                                inner join syscolumns col on obj.id = col.id
                                    where obj.name like 'SC!_%!_Track' escape'!' and obj.xtype='U' and col.name = 'Method'";
                dh.Execute = sql;
                var tables = dh.FillDataSet().Tables[0];
                foreach (DataRow drow in tables.Rows)
                {

                    dh.Execute = string.Format("sp_rename '{0}.[Method]', 'Action' , 'COLUMN'", EscapeSqlLiteral(Convert.ToString(drow["TableName"])));
                    dh.ExecuteNonQuery();


                }

                foreach (DataRow drow in tables.Rows)
                {
                    var change = engine.EntityBase.GetByQuery<DataSourceBase>(string.Format("from DataSourceBase where QueryText like '%{0}%'", EscapeSqlLiteral(Convert.ToString(drow["TableName"]))));
                    foreach (DataSourceBase item in change)
                        if (item is ChangeDataSourceBase)
                            ((item as ChangeDataSourceBase) as DataSourceBase).HandleFinalization(DataSourceBase.FinalizationEvent.SourceDefinitionUpdated);
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a T-SQL string literal, for example a'b
        /// becomes a''b; null is returned as null.
        /// </summary>
        static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Moves one parameter name to another on every map line of a node, then removes the old
        /// name from the field catalog. Any exception ends this rename only, and FixIncorrectNodes
        /// goes on to its next call.
        /// </summary>
        static void UpgradeFieldTechnicalName(string mapLine, string oldField, string newField)
        {
            try
            {
                var sb = new StringBuilder();
                sb.AppendLine("declare @mapLineId uniqueidentifier");
                // Each _ in LIKE matches any single character, so the pattern selects names that
                // start with the node id and have at least three more characters. That covers the
                // node + ___ + identifier form written by UpgradeGPDestinationLines.
                sb.AppendFormat("declare mapline_cursor cursor for select MapLineId from MapLine where TechnicalName like '{0}___%'{1}", mapLine, Environment.NewLine);
                sb.AppendLine("open mapline_cursor");
                sb.AppendLine("fetch next from mapline_cursor into @mapLineId");
                sb.AppendLine("while @@FETCH_STATUS = 0 ");
                sb.AppendLine("begin");
                sb.AppendLine("declare @mapLineParameterId uniqueidentifier");
                // The old name is renamed when the new one is absent and deleted when it is
                // present, so a map line never ends up with two parameters of the same name.
                sb.AppendFormat("if exists(select * from MapLineParameter p where p.TechnicalName = '{0}' and p.MapLineId = @mapLineId){1} ", oldField, Environment.NewLine);
                sb.AppendLine("begin");
                sb.AppendFormat("if not exists(select * from MapLineParameter p where p.TechnicalName = '{0}' and p.MapLineId = @mapLineId){1}", newField, Environment.NewLine);
                sb.AppendLine("begin");
                sb.AppendFormat("update MapLineParameter set TechnicalName = '{0}' where TechnicalName = '{1}' and MapLineId = @mapLineId{2}", newField, oldField, Environment.NewLine);
                sb.AppendLine("end");
                sb.AppendLine("else");
                sb.AppendLine("begin");
                sb.AppendFormat("delete from MapLineParameter where TechnicalName = '{0}' and MapLineId = @mapLineId{1}", oldField, Environment.NewLine);
                sb.AppendLine("end");
                sb.AppendLine("end");
                sb.AppendLine("fetch next from mapline_cursor into @mapLineId");
                sb.AppendLine("end");
                sb.AppendLine("close mapline_cursor");
                sb.AppendLine("deallocate mapline_cursor");
                engine.EntityBase.ExecuteSQLQuery(sb.ToString());
                // Catalog rows for the old name are removed only after the map lines have been
                // moved off it.
                engine.EntityBase.ExecuteSQLQuery(string.Format("delete from [FieldListItem] where NodeId = '{0}' and FieldTechnicalName='{1}'", mapLine, oldField));
                engine.EntityBase.ExecuteSQLQuery(string.Format("delete from [Field] where TechnicalName = '{0}' and NodeId = '{1}'", oldField, mapLine));
            }
            catch { }
        }
        /// <summary>
        /// Applies idempotent schema and data upgrades to the engine database; each update only
        /// touches rows still in the old state, so reruns change nothing further.
        /// </summary>
        static void UpgradeColumns()
        {
            // Drops the column only if it still exists, so a rerun does nothing here.
            engine.EntityBase.ExecuteSQLQuery(@"if exists(select c.id from syscolumns c inner join sysobjects o on o.name = 'NodeToNodeTypeAssociationName' and o.xtype='U' and c.id = o.id where c.name = 'TechnicalName')
	            begin
		            alter table NodeToNodeTypeAssociationName
		            drop column [TechnicalName]
	            end");

            // Null DefaultCompany values take the connector's default company id.
            engine.EntityBase.ExecuteSQLQuery(string.Format("Update [MsGpRollingColumn] set DefaultCompany = '{0}' where DefaultCompany is null", EscapeSqlLiteral(MsGpConnector.Instance.DefaultInterCompanyId)));
            // Rewrites the misspelled series type value to its corrected form.
            engine.EntityBase.ExecuteSQLQuery(string.Format("Update [MsGpRollingColumn] set SeriesType = 'PayablesManagement' where SeriesType = 'PayablesManagment'"));

            // Sets group number 4001 on the Human Resources group and on every destination whose
            // node type belongs to that group.
            engine.EntityBase.ExecuteSQLQuery("update [Group] set GroupNumber = '4001' where GroupId = 'Human Resources'");
            engine.EntityBase.ExecuteSQLQuery("update MsGpDestinationBase set GroupNumber = '4001' where NodeTypeName in (Select NodeTypeId from NodeType where GroupId = 'Human Resources')");
            engine.EntityBase.ExecuteSQLQuery("update [MsGPQueryDataSource] set GpQueryDefaultId = '' where GpQueryDefaultId is null");

            engine.EntityBase.ExecuteSQLQuery("update [SmartListDataSource] set SmartListNumber = 1 where SmartListNumber is null");
            engine.EntityBase.ExecuteSQLQuery("update [SmartListDataSource] set SmartListFavoriteName = '*' where SmartListFavoriteName is null");
            engine.EntityBase.ExecuteSQLQuery("update [MsGpConnector] set DynamicsDbName = 'DYNAMICS' where DynamicsDbName is null");
            // The CurrentDynamicsDB fills use the connector's system database name as it stands
            // when UpgradeColumns runs, and only touch rows that are still null.
            engine.EntityBase.ExecuteSQLQuery(string.Format("update [ExtenderBulkDataSource] set CurrentDynamicsDB = '{0}' where CurrentDynamicsDB is null", EscapeSqlLiteral(MsGpConnector.Instance.DynamicsDbName)));
            engine.EntityBase.ExecuteSQLQuery(string.Format("update [ExtenderChangeDataSource] set CurrentDynamicsDB = '{0}' where CurrentDynamicsDB is null", EscapeSqlLiteral(MsGpConnector.Instance.DynamicsDbName)));
            engine.EntityBase.ExecuteSQLQuery(string.Format("update [ExtenderRealTimeDataSource] set CurrentDynamicsDB = '{0}' where CurrentDynamicsDB is null", EscapeSqlLiteral(MsGpConnector.Instance.DynamicsDbName)));
            engine.EntityBase.ExecuteSQLQuery(string.Format("update [MsGPQueryDataSource] set CurrentDynamicsDB = '{0}' where CurrentDynamicsDB is null", EscapeSqlLiteral(MsGpConnector.Instance.DynamicsDbName)));
            engine.EntityBase.ExecuteSQLQuery(string.Format("update [MsGPChangeDataSource] set CurrentDynamicsDB = '{0}' where CurrentDynamicsDB is null", EscapeSqlLiteral(MsGpConnector.Instance.DynamicsDbName)));
            engine.EntityBase.ExecuteSQLQuery(string.Format("update [MsGpRealTimeDataSource] set CurrentDynamicsDB = '{0}' where CurrentDynamicsDB is null", EscapeSqlLiteral(MsGpConnector.Instance.DynamicsDbName)));
            engine.EntityBase.ExecuteSQLQuery(string.Format("update [MsGpTenant] set DynamicsDB = '{0}' where DynamicsDB is null", EscapeSqlLiteral(MsGpConnector.Instance.DynamicsDbName)));
            // Widens the DataSource column to nvarchar(max) on every run.
            engine.EntityBase.ExecuteSQLQuery(string.Format("alter table MsGPQueryDataSource alter column DataSource nvarchar(max)"));
            engine.EntityBase.ExecuteSQLQuery("update [MsGPChangeDataSource] set FilterFields = '' where FilterFields is null");
            engine.EntityBase.ExecuteSQLQuery("delete from FieldListItem where [NodeId] = 'taSopDistribution' and [FieldTechnicalName] = 'DISTTYPE' and [Description] = 'Invoice' ");
        }

        static void RemovePelroTecDictionayItems()
        {
        }

        /// <summary>
        /// Rewrites each map line of the two destination types as node + ___ + id. The id is the
        /// NodeToNodeTypeAssociationName row matching the destination's node type, the node and the
        /// line's description, or failing that the matching extender object's Identifier. Any
        /// exception in the script is swallowed, and lines with no match keep their name.
        /// </summary>
        static void UpgradeGPDestinationLines()
        {
            try
            {
                // Any existing ___ suffix is stripped first: for abc___x, charindex returns 4 and
                // SUBSTRING(s,0,4) yields abc. A rerun therefore rebuilds the same name when the
                // lookup matches the same row, and @@ROWCOUNT = 0 means no row matched, so the
                // line is left as it was.
                engine.EntityBase.ExecuteSQLQuery(@"
declare @map nvarchar(255)
declare @dest uniqueidentifier
declare @lineid uniqueidentifier
declare @nodeNameId uniqueidentifier
declare @technical nvarchar(255)
declare @description nvarchar(255)
declare @nodetype nvarchar(255)
declare @sequence int

declare map_list cursor for 
	select m.MapId, b.DestinationBaseId from Map m 
	  inner join DestinationBase b on b.MapId = m.MapId
	where m.DestinationType in ('lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.MsGpDestination','lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.MsGpFileDestination')
open map_list
	fetch next from map_list into @map, @dest
	while @@FETCH_STATUS = 0
	begin
		select @nodetype = NodeTypeName from MsGpDestinationBase where MsGpDestinationBaseId = @dest
		declare map_lines cursor for
			select TechnicalName, [Description], MapLineId from MapLine where MapId = @map
		open map_lines
			fetch next from map_lines into @technical, @description, @lineid
			while @@FETCH_STATUS = 0
			begin
				select @sequence = charindex('___',@technical)
				if(@sequence <> 0)
					set @technical = SUBSTRING(@technical,0,@sequence)
				select @nodeNameId = NodeToNodeTypeAssociationNameId from NodeToNodeTypeAssociationName n where n.NodeType = @nodetype and n.Node = @technical and n.DisplayName = @description
				if(@@ROWCOUNT != 0)
				begin
					update MapLine 
					set TechnicalName = rtrim(@technical) + '___' + rtrim(convert(nvarchar(255),@nodeNameId))
					where MapLineId = @lineid
				end
				else
				begin
				  select @nodeNameId = Identifier from MsGpExtenderObject eo where eo.NodeId = @technical and eo.ExtenderDisplayName = @description and eo.MsGpDestinationBaseId = @dest
					if(@@ROWCOUNT != 0)
					begin
						update MapLine 
						set TechnicalName = rtrim(@technical) + '___' + rtrim(convert(nvarchar(255),@nodeNameId))
						where MapLineId = @lineid
					end
				end
				fetch next from map_lines into @technical, @description, @lineid
			end
		close map_lines
		deallocate map_lines
		fetch next from map_list into @map, @dest
	end
close map_list
deallocate map_list
");
            }
            catch { }
        }

        /// <summary>
        /// Returns true when the Node table has at least one row, and false on an empty table.
        /// </summary>
        static bool CheckInstalled()
        {
            var nodes = engine.EntityBase.ReturnSQLResults("Select NodeId from Node");
            if (nodes.Count > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Validates all extra Nodes have names associated
        /// </summary>
        static void UpdateExtraNodes()
        {
            try
            {
                // Each association with no name rows gets one built from its node's display name
                // and its sequence; an exception ends the whole pass.
                foreach (NodeToNodeTypeAssociation item in engine.EntityBase.GetList<NodeToNodeTypeAssociation>())
                {
                    if (item.NodeToNodeTypeAssociationNames.Count == 0)
                    {
                        new NodeToNodeTypeAssociationName(item, item.Node.DisplayName, item.Sequence).Save();
                    }
                }
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Inserts or updates sixteen groups; each group's Id is the display text and its
        /// GroupNumber is the integer value of the enum member.
        /// </summary>
        private static void CreateGroups()
        {
            CreateGroup(Group.GroupId.BANK, "Bank Reconcilation");
            CreateGroup(Group.GroupId.COMPANY, "Company");
            CreateGroup(Group.GroupId.FIELD_SERVICE, "Field Service");
            CreateGroup(Group.GroupId.FIXED_ASSETS, "Fixed Asset Management");
            CreateGroup(Group.GroupId.GL, "General Ledger");
            CreateGroup(Group.GroupId.INVENTORY, "Inventory");
            CreateGroup(Group.GroupId.LOCKBOX, "Lockbox");
            CreateGroup(Group.GroupId.PAYROLL, "Payroll");
            CreateGroup(Group.GroupId.PROJECT, "Project Accounting");
            CreateGroup(Group.GroupId.POP, "Purchase Order Processing");
            CreateGroup(Group.GroupId.PM, "Payables");
            CreateGroup(Group.GroupId.RM, "Receivables");
            CreateGroup(Group.GroupId.SOP, "Sales Order Processing");
            CreateGroup(Group.GroupId.AA, "Analytical Accounting");
            CreateGroup(Group.GroupId.EXTENDER, "Extender");
            CreateGroup(Group.GroupId.HR, "Human Resources");
        }

        /// <summary>
        /// Runs on the current _session, so within InstallAll it is part of the group stage's
        /// transaction.
        /// </summary>
        private static void CreateGroup(Group.GroupId groupNumber, string technicalName)
        {
            bool exists;
            Group group;
            // The lookup is by display text, which becomes the group's Id.
            group = GetGroup(technicalName);

            if (group == null)
            {
                exists = false;
                group = new Group();
            }
            else
            {
                exists = true;
            }
            group.Id = technicalName;
            // The number is refreshed from the enum on every run, even for groups that already
            // exist.
            group.GroupNumber = Convert.ToInt32(groupNumber);
            if (exists)
            {
                _session.Update(group);
            }
            else
            {
                _session.Insert(group);
            }
            // Adds a newly inserted group so a later call with the same name finds it and updates
            // it instead of inserting again.
            if (!_groups.Contains(group))
                _groups.Add(group);
        }

        /// <summary>
        /// Linear search with exact, case-sensitive string comparison; returns null when no cached
        /// group has that id.
        /// </summary>
        private static Group GetGroup(string id)
        {
            foreach (Group grp in _groups)
            {
                if (grp.Id == id)
                    return grp;
            }
            return null;
        }
    }
}
