/*
 * Runs the database upgrade steps that install or reinstall connectors and bring an existing
 * database up to the current schema and data rules. Most steps send raw SQL through
 * EntityBase.ExecuteSQLQuery, written so that a second run finds nothing left to change, while a
 * few overwrite values every time. Some steps read rows back with ReturnSQLResults or load
 * entities, then issue per-row updates, escaping each embedded value with SqlText. Connector
 * failures are collected in ErrorMessages. Any exception inside UpgradeColunmns stops it at that
 * step, except in the form-option cleanup, which swallows its own errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanleRa.PelroTec.Engine.Entities;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Helper to initialize the install process.
    /// </summary>
    public static class Install
    {
        /// <summary>
        /// Static, so messages from every InstallConnector call in the process accumulate here
        /// until a caller clears or replaces the list.
        /// </summary>
        private static List<string> _errorMessages = new List<string>();

        /// <summary>
        /// List of error messages
        /// </summary>
        public static List<string> ErrorMessages
        {
            get { return _errorMessages; }
            set { _errorMessages = value; }
        }

        /// <summary>
        /// Install the Connector
        /// </summary>
        /// <param name="connector"></param>
        public static void InstallConnector(Connector connector)
        {
            // Connectors that report they are not set up are skipped silently and add no message.
            if (!connector.IsConnectorSetUp()) return;

            // Install runs before the connector's extra SQL. If Install or any command throws, the
            // remaining commands for this connector are skipped and one message naming the
            // connector is recorded. Nothing is rethrown, so callers can go on to the next
            // connector.
            try
            {
                connector.Install();

                //Additional SQL commands requered by the custom conenctor
                foreach (var command in connector.UpgradeDataBaseColumnCommands())
                {
                    EntityBase.ExecuteSQLQuery(command);
                }

            }
            catch (Exception ex)
            {
                var msg = string.Format("An error occurred while upgrading 'Connector' '{0}'", connector.Name);
                _errorMessages.Add(string.Format("{0}: {1}", msg, ex.Message));
            }
        }

        /// <summary>
        /// Reinstall the Connectors
        /// </summary>
        public static void ReInstallConnector()
        {
            // Unlike InstallConnector, this has no error handling: an exception from one connector
            // ends the loop and reaches the caller.
            foreach (var connector in SessionFactory.GetConnectors().LoadConnectors(true))
            {
                if (!connector.IsConnectorSetUp()) continue;
                connector.ReInstall();
            }
        }

        /// <summary>
        /// Escape a value for use inside a quoted SQL literal
        /// </summary>
        private static string SqlText(object value)
        {
            // Doubles each single quote so the value cannot close the surrounding '...' literal;
            // for example ab'c becomes ab''c. A null value converts to an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Upgrade the mapping columns
        /// </summary>
        public static void UpgradeColunmns()
        {
            //Worsk only on SQL2008 for now...
            EntityBase.ExecuteSQLQuery(@"ALTER  Table [WebServiceRequestLog] 
                                        ALTER Column [SerializedRequest] nvarchar(MAX)");

            // The null backfills below only touch rows that are still null, so running them again
            // changes nothing. IsPublished, by contrast, is set on every Map row on each run.
            EntityBase.ExecuteSQLQuery("Update [Map] set PublishedDate = convert(datetime,'1900-01-01') where PublishedDate is null");
            EntityBase.ExecuteSQLQuery("Update [Map] set PublishedUser = 'System' where PublishedUser is null");
            EntityBase.ExecuteSQLQuery("Update [Map] set ModifiedDate = convert(datetime,'1900-01-01') where ModifiedDate is null");
            EntityBase.ExecuteSQLQuery("Update [Map] set ModifiedUser = '' where ModifiedUser is null");
            EntityBase.ExecuteSQLQuery("Update [Map] set IsPublished = 1");
            EntityBase.ExecuteSQLQuery("Update [Map] set RunMapAsUser = '' where RunMapAsUser is null");
            EntityBase.ExecuteSQLQuery("Update [MapLine] set UpdateBlanks = 0 where UpdateBlanks is null");
            EntityBase.ExecuteSQLQuery("Update [User] set Password = '' where Password is null");
            EntityBase.ExecuteSQLQuery("Update [User] set LoginName = '' where LoginName is null");
            EntityBase.ExecuteSQLQuery("Update [User] set LoginPassword = '' where LoginPassword is null");
            EntityBase.ExecuteSQLQuery("Update [User] set Email = '' where Email is null");
            EntityBase.ExecuteSQLQuery("Update [User] set ChangePassAtLogon = 0 where ChangePassAtLogon is null");
            EntityBase.ExecuteSQLQuery("Update [User] set LoginLockedDateTime = convert(datetime,'1900-01-01') where LoginLockedDateTime is null");
            EntityBase.ExecuteSQLQuery("Update [User] set IsActive = 0 where IsActive is null");
            EntityBase.ExecuteSQLQuery("Update [User] set FirstName = 0 where FirstName is null");
            EntityBase.ExecuteSQLQuery("Update [User] set LastName = 0 where LastName is null");
            EntityBase.ExecuteSQLQuery("Update [Setup] set RegistrationKey = '' where RegistrationKey is null");
            EntityBase.ExecuteSQLQuery("Update [Setup] set SiteName = '' where SiteName is null");
            EntityBase.ExecuteSQLQuery("Update [Setup] set RegistrationDate = '' where RegistrationDate is null");

            EntityBase.ExecuteSQLQuery("Update [MapActivity] set CheckType = 'MapAccess' where CheckType is null");
            EntityBase.ExecuteSQLQuery("Update [TenantBase] set IsUserAdded = 0 where IsUserAdded is null");
            // Only rows with a non-empty RunMapAsUser match. Rows that were null were already
            // turned into empty strings above, and those do not match either.
            EntityBase.ExecuteSQLQuery("Update [Map] set AllowAnyRun = 1 where RunMapAsUser <> ''");
            EntityBase.ExecuteSQLQuery("Update [MapLine] set TechnicalValue = '' where TechnicalValue is null");
            EntityBase.ExecuteSQLQuery("Update [MapLineParameter] set TechnicalValue = '' where TechnicalValue is null");

            EntityBase.ExecuteSQLQuery("Update [Map] set LogDebugSchedule = 0 where LogDebugSchedule is null");
            EntityBase.ExecuteSQLQuery("Update [Map] set LogDebugWebservice = 0 where LogDebugWebservice is null");

            // Runs after ModifiedUser was backfilled. A Map that had both Owner and ModifiedUser
            // null therefore ends with an empty Owner rather than a null one.
            EntityBase.ExecuteSQLQuery("Update [Map] set [Owner] = ModifiedUser where [Owner] is null");
            EntityBase.ExecuteSQLQuery("Update [Map] set [DataSourceExclusion] = 'DoNothing' where [DataSourceExclusion] is null");

            EntityBase.ExecuteSQLQuery("Update [ColumnBase] set Sequence = 0 where Sequence is null");
            EntityBase.ExecuteSQLQuery("Update [Setup] set ScriptOption = '' where ScriptOption is null");
            EntityBase.ExecuteSQLQuery("Update [Setup] set AdminPassword = '' where AdminPassword is null");
            EntityBase.ExecuteSQLQuery("Update [UserFormOptionDetail] set DefaultDetailValue = '' where DefaultDetailValue is null");
            EntityBase.ExecuteSQLQuery("Update [GlobalVariable] set [IsSecure] = 0 where IsSecure is null");
            EntityBase.ExecuteSQLQuery("Update [GlobalVariable] set [EncryptedValue] = '' where EncryptedValue is null");

            // The constraint's name is read from INFORMATION_SCHEMA and then dropped through
            // dynamic SQL. This must run before the next statement, because SQL Server refuses to
            // drop a column that a constraint still references.
            EntityBase.ExecuteSQLQuery(@"if exists(select CONSTRAINT_NAME from INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE
                    WHERE TABLE_NAME = 'DateColumn' AND COLUMN_NAME = 'DateTimeFormatId')
                    begin
	                    declare @const varchar(255)
	                    select @const = CONSTRAINT_NAME from INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE
		                    where TABLE_NAME = 'DateColumn' AND COLUMN_NAME = 'DateTimeFormatId'
	                    declare @sql nvarchar(max)
	                    set @sql = 'alter table [DateColumn] drop constraint [' + @const + '] '
	                    print @sql
	                    exec sp_executesql @sql
                    end");

            // Checks the system tables for the column first, so the drop happens only while the
            // column exists.
            EntityBase.ExecuteSQLQuery(@"if exists(select c.name 
                    from syscolumns c 
                      inner join sysobjects o on o.name = 'DateColumn' and o.id = c.id
                    where c.name = 'DateTimeFormatId')
                    begin
                      alter table DateColumn drop column DateTimeFormatId
                    end ");

            //Delete all Trace lines that are linked to no header
            EntityBase.ExecuteSQLQuery("Delete from [TraceLine] where TraceHeaderId is null");
            // Order matters here. Lines with no header go first, then the lines of each header
            // with no Map, and only then those headers, so no TraceLine is left pointing at a
            // deleted header.
            foreach (var id in EntityBase.ReturnSQLResults("Select TraceHeaderId from TraceHeader where MapId is null"))
            {
                EntityBase.ExecuteSQLQuery($"Delete from [TraceLine] where TraceHeaderId = '{SqlText(id)}'");
            }
            //Delete all Trace heades that are linked to no Map
            EntityBase.ExecuteSQLQuery("Delete from [TraceHeader] where MapId is null");
            EntityBase.ExecuteSQLQuery("update [MssqlLookupColumn] set DefaultConnection = '' where DefaultConnection is null");
            EntityBase.ExecuteSQLQuery("update [TaskSqlBase] set DefaultConnection = '' where DefaultConnection is null");
            EntityBase.ExecuteSQLQuery("update [MssqlCommandTemplate] set SqlConnection = '' where SqlConnection is null");

            EntityBase.ExecuteSQLQuery("update [Map] set ReturnSuccessIfNoData = 0 where ReturnSuccessIfNoData is null");
            EntityBase.ExecuteSQLQuery("update [Map] set ReturnFailIfNoData = 0 where ReturnFailIfNoData is null");
            // All four SMTP fields are set only where SmtpUsername is null. A row with a username
            // but a null port is not touched.
            EntityBase.ExecuteSQLQuery("update [Setup] set SmtpUsername = '', SmtpPassword = '', SmtpDomain = '', SmtpPort = '' where SmtpUsername is null");

            EntityBase.ExecuteSQLQuery("update [TaskRunMap] set UseGlobalsFromParent = 0 where UseGlobalsFromParent is null");

            // The view is dropped and recreated on every run, so it follows the current
            // TraceHeader and TraceLine columns. The create is a separate call because CREATE VIEW
            // must start its own batch.
            EntityBase.ExecuteSQLQuery(@"
                if exists(select * from sysobjects where name = 'PelroTec_Trace' and xtype='V')
	                drop view PelroTec_Trace
                ");

            EntityBase.ExecuteSQLQuery(@"
                create view PelroTec_Trace 
                as
                select 
	                h.MapId, h.RunNumber, h.RecordCount, h.SuccessCount, h.ErrorCount, h.StartDate, h.EndDate, 
	                h.Success as Map_Success, h.ElapsedTime, l.KeyLong, l.Success as Line_Success, l.MessageId, 
	                l.[Message]
                from TraceHeader h
	                inner join TraceLine l on (h.TraceHeaderId = l.TraceHeaderId)
                ");

            // Alters Value to non-null ntext only when it is not ntext already, so later runs skip
            // it. SQL Server rejects the alter if any row still holds a null Value.
            EntityBase.ExecuteSQLQuery(@"if not exists(
                select * from sys.tables t
	                inner join sys.columns c on t.object_id = c.object_id and c.name = 'Value'
	                inner join sys.systypes ty on ty.xtype = c.system_type_id and ty.name = 'ntext'
                where t.name = 'PelroTecMessage')
                begin
	                alter table PelroTecMessage
	                alter column Value ntext not null
                end");

            // Every parameter first defaults to 0. The next statement then sets 1 on parameters
            // under maps whose DestinationType is the XML file destination type name.
            EntityBase.ExecuteSQLQuery("update MapLineParameter set RequiredOrder = 0 where RequiredOrder is null");
            EntityBase.ExecuteSQLQuery(@"update MapLineParameter set RequiredOrder = 1 where MapLineParameterId in (
                select MapLineParameterId 
                from MapLineParameter p
                    inner join MapLine l on l.MapLineId = p.MapLineId
                    inner join Map m on l.MapId = m.MapId
                where m.DestinationType = 'lanleRa.PelroTec.Connectors.Generic.XmlFileDestination')");

            // Deletes in batches of 1000 and recounts after each batch, stopping when the count
            // reaches zero. For 2500 matching rows that means deletes of 1000, 1000 and 500, then
            // a count of 0. The cast expects the first result to be a boxed int, which is the type
            // SQL Server COUNT returns.
            for (var result = EntityBase.ReturnSQLResults("select Count(ProcessErrorsId) from [ProcessErrors] where TenantServerName is null") ;
                (int)result[0] != 0; result = EntityBase.ReturnSQLResults("select Count(ProcessErrorsId) from [ProcessErrors] where TenantServerName is null"))
            {
                EntityBase.ExecuteSQLQuery($"Delete top (1000) from [ProcessErrors] where TenantServerName is null");
            }

            //Version 20.12.1.2 dropped a column. That task should have been done with a 20.11.1.1 installation.
            //Upgrade it here... We know the Export option for PelroTec is not valid
            try
            {
                // A null ScUpgradeVersion, or any other failure in this block, is caught and
                // ignored, so the rest of the upgrade still runs.
                if (Setup.Instance.ScUpgradeVersion.StartsWith("20.12.1") || Setup.Instance.ScUpgradeVersion.StartsWith("20.12.0"))
                {
                    EntityBase.ExecuteSQLQuery("delete from UserFormOptionDetail");
                    EntityBase.ExecuteSQLQuery("delete from UserFormOption");
                    // After the SQL deletes, the same options held by Setup.User are deleted as
                    // entities, details before their parent option, and the in-memory collections
                    // are emptied so they match the cleared tables.
                    foreach (var formOption in Setup.User.UserFormOptions)
                    {
                        foreach (var formOptionDetail in formOption.FormOptionDetails)
                        {
                            formOptionDetail.Delete();
                        }
                        formOption.FormOptionDetails.Clear();
                        formOption.Delete();
                    }
                    Setup.User.UserFormOptions.Clear();
                }
            }
            catch
            {
                //Ignore error on fail....
            }

            EntityBase.ExecuteSQLQuery("update [TaskBase] set [Enable] = 1 Where [Enable] is null");

            //Adding Default values to translation columns
            EntityBase.ExecuteSQLQuery("update [TranslationColumn] set DefaultValue = '' where DefaultValue is null");
            EntityBase.ExecuteSQLQuery("update [TranslationColumn] set TableOption = 'BlankIfNoMatch' where TableOption is null");

            //Setting UsesGlobalVariables to 1 when the task uses global variables
            foreach (var task in EntityBase.GetByQuery<TaskBase>($"From TaskBase"))
            {
                // Every task is recomputed on each run, overwriting any stored UsesGlobalVariables
                // with the current result of CheckGlobalVariables.
                if(task.CheckGlobalVariables())
                {
                    EntityBase.ExecuteSQLQuery($"Update [TaskBase] set UsesGlobalVariables = 1 where [TaskBaseId]='{SqlText(task.Id)}'");
                }
                else
                {
                    EntityBase.ExecuteSQLQuery($"Update [TaskBase] set UsesGlobalVariables = 0 where [TaskBaseId]='{SqlText(task.Id)}'");
                }
            }

            EntityBase.ExecuteSQLQuery("update ProcessErrors set RunDate = convert(datetime,'1900-01-01') where RunDate is null");
            EntityBase.ExecuteSQLQuery("update ProcessErrors set RunUser = 'unknown' where RunUser is null");
            EntityBase.ExecuteSQLQuery("update ProcessErrors set RunType = 'Other' where RunType is null");
            EntityBase.ExecuteSQLQuery("update ProcessErrors set ErrorCount = 0 where ErrorCount is null");

            // Each of the three drops first checks that the column exists on the user table
            // SystemPermission, so reruns are harmless.
            EntityBase.ExecuteSQLQuery(@"if exists(select c.id from syscolumns c inner join sysobjects o on o.name = 'SystemPermission' and o.xtype='U' and c.id = o.id where c.name = 'DisplayExistingRecord')
	            begin
		            alter table SystemPermission
		            drop column [DisplayExistingRecord]
	            end");
            EntityBase.ExecuteSQLQuery(@"if exists(select c.id from syscolumns c inner join sysobjects o on o.name = 'SystemPermission' and o.xtype='U' and c.id = o.id where c.name = 'DisplayingExistingRecord')
	            begin
		            alter table SystemPermission
		            drop column [DisplayingExistingRecord]
	            end");
            EntityBase.ExecuteSQLQuery(@"if exists(select c.id from syscolumns c inner join sysobjects o on o.name = 'SystemPermission' and o.xtype='U' and c.id = o.id where c.name = 'Version')
	            begin
		            alter table SystemPermission
		            drop column [Version]
	            end");

            // Users who already hold a permission displayed as View Logs are skipped. Every other
            // user gets a new ViewLogs permission, enabled only for admins and saved one user at a
            // time.
            foreach (var user in EntityBase.GetList<User>())
            {
                if (user.SystemPermission.All(t => t.PermissionsDisplayName != "View Logs"))
                {
                    var permission = new SystemPermission
                    {
                        Enabled = user.IsAdmin,
                        Permissions = SystemPermission.SecurityPermission.ViewLogs,
                        User = user
                    };
                    user.SystemPermission.Add(permission);
                    user.Save();
                }
            }

            //Create the SalesforceDestinationBase record for Dest block created without going thru setup page.
            //if we don't the instance(same as block name) fails
            EntityBase.ExecuteSQLQuery(@"insert into SalesForceDestinationBase (SalesForceDestinationBaseId) 
            select SalesForceDestinationId from SalesForceDestination 
            where NOT EXISTS 
            (select 1 from SalesForceDestinationBase where  SalesForceDestination.SalesForceDestinationId = SalesForceDestinationBase.SalesForceDestinationBaseId)");

            //Resolve corruption caused by bug in SC
            EntityBase.ExecuteSQLQuery("update [TranslationTable] set Description = '' where Description is null");

            // Like the other backfills, this touches only rows that are still null.
            EntityBase.ExecuteSQLQuery("update TaskSqlValidation set SaveValidationErrors = 0 where SaveValidationErrors is null");

            EntityBase.ExecuteSQLQuery("update DataSourceBase set InstanceName = '' where InstanceName is null");
            EntityBase.ExecuteSQLQuery("update DestinationBase set InstanceName = '' where InstanceName is null");

            //Resolve corruption caused by bug in SC
            EntityBase.ExecuteSQLQuery("update [MssqlDefaults] set [Description] = [MssqlDefaultsId] where [Description] is null");


            //Resolve corruption caused by bug in SC
            EntityBase.ExecuteSQLQuery("update [RollingColumnBase] set [Description] = '' where [Description] is null");

            // Only maps whose UsesDefinedDestination is still null are read. An empty
            // DestinationDefinition gives 0. Any other text is compared exactly to the
            // empty-return stub, which has a trailing semicolon unless ScriptLanguage is
            // VisualBasic. For example, a C# map holding return string.Empty; gets 0, while any
            // other text, even with extra spaces, gets 1.
            foreach (object[] record in EntityBase.ReturnSQLResults(@"select ScriptLanguage, MapId, DestinationDefinition from Map where UsesDefinedDestination is null"))
            {
                if (record[2].ToString() == string.Empty)
                {
                    EntityBase.ExecuteSQLQuery($"update Map set UsesDefinedDestination = 0 where MapId = '{SqlText(record[1])}'");
                }
                else
                {
                    if (record[0].ToString() == "VisualBasic")
                    {
                        EntityBase.ExecuteSQLQuery(record[2].ToString() == @"return string.Empty"
                            ? $"update Map set UsesDefinedDestination = 0 where MapId = '{SqlText(record[1])}'"
                            : $"update Map set UsesDefinedDestination = 1 where MapId = '{SqlText(record[1])}'");
                    }
                    else
                    {
                        EntityBase.ExecuteSQLQuery(record[2].ToString() == @"return string.Empty;"
                            ? $"update Map set UsesDefinedDestination = 0 where MapId = '{SqlText(record[1])}'"
                            : $"update Map set UsesDefinedDestination = 1 where MapId = '{SqlText(record[1])}'");
                    }

                }
            }

            //Version 21.2.2.1
            EntityBase.ExecuteSQLQuery("update DataSourceBase set InstanceName = upper(InstanceName)");
            // Runs unconditionally on every upgrade; names already in upper case are left as they
            // are.
            EntityBase.ExecuteSQLQuery("update ConnectorInstance set InstanceName = upper(InstanceName)");
            EntityBase.ExecuteSQLQuery("update DestinationBase set InstanceName = upper(InstanceName)");


        }
    }
}
