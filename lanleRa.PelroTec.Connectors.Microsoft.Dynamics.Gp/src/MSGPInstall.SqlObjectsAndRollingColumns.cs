/*
 * Registers the data-integration tool's objects in the accounting system's SQL databases and in
 * its own configuration session. InstallProcs reads every string in the assembly's resource set
 * and runs it according to its key prefix: once against the system database, or as procedures and
 * scalar functions in every company database listed in _companies. DropOldTriggers runs one cursor
 * script in the system database and then in each maintenance company. CreateRollingColumns and
 * InstallAnalyticalAccountingNodes upsert numbering series, node fields and list values through
 * the shared _session, matching existing records by key so they can run again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using lanleRa.PelroTec.Engine;
using NHibernate;
using Environment = System.Environment;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
	/// <summary>
	/// Class handling install of elements for MSGP connector
	/// </summary>
	public static partial class MSGPInstall
	{
		/// <summary>
		/// Creates the field list item.
		/// </summary>
		/// <param name="field">The field.</param>
		/// <param name="description">The description.</param>
		/// <param name="value">The value.</param>
		/// <param name="isDefault">if set to <c>true</c> [is default].</param>
		private static void CreateFieldListItem(Field field, string description, string value, bool isDefault)
		{
			// Upserts one list value on a field, keyed by its description. A match found by
			// GetListInField has its record updated. Otherwise a new FieldListItem is attached to
			// field.FieldListItem and inserted. Each call runs in its own transaction on _session.
			try
			{
				bool update = false;
                // The match is on description only, so two items with the same value but different
                // descriptions stay separate entries.
                var item = GetListInField(field, description);
                if (item == null)
				{
					// The new item goes into the field's in-memory collection before the insert,
					// so a later lookup for the same description in this run finds it and updates
					// it instead.
					item = new FieldListItem(field, description, value, isDefault);
                    field.FieldListItem.Add(item);
				}
				else
				{
					update = true;
				}

                // Started after the in-memory work, so a lookup failure never leaves a transaction
                // open.
                _session.BeginTransaction();

                // update is true when the item already existed, which selects Update; a newly
                // built item goes through Insert.
                if (update)
				{
                    _session.Update(item);
                    _session.Transaction.Commit();
				}
				else
				{
                    _session.Insert(item);
                    _session.Transaction.Commit();
				}

			}
			catch (Exception)
			{
				// Any failure is rolled back only if the transaction was opened, and the exception
				// is swallowed so callers continue with the next value.
				if(_session.Transaction.IsActive)
				{
					_session.Transaction.Rollback();
				}
				
			}
		}

		/// <summary>
		/// Installs the procs.
		/// </summary>
		private static void InstallProcs()
		{
            try
			{
				// The resource set is the source of every SQL script. Its keys are object names,
				// and their prefixes decide which databases each script runs in.
				Assembly a = Assembly.GetExecutingAssembly();  
				var rm = new ResourceManager("lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Properties.Resources", a);
				// Passing true, true loads the set if it is not cached and falls back to parent
				// cultures, so neutral-culture scripts are still found under a specific UI
				// culture.
				var set = rm.GetResourceSet(CultureInfo.CurrentCulture, true, true);
				IDictionaryEnumerator de = set.GetEnumerator();
				// Non-string resources fall through every branch because each prefix test also
				// checks de.Value is string.
				while (de.MoveNext())
				{
					// Keys starting with E1_ErrorCodes run once, against the default instance's
					// system database connection, not per company.
					if (de.Value is string && de.Key.ToString().StartsWith("E1_ErrorCodes"))
					{
						// Find the connector used to install this proc
						var connector = SessionFactory.GetConnectors().FindConnector(typeof (MsGpConnector).FullName) as MsGpConnector;

						// Failures of this one-off script are discarded without logging, and
						// enumeration moves on to the next resource.
						try
						{
							// Install version only in Dynamics company's database
							using (var helper = new DataHelper(((MsGpInstance) connector.GetDefaultInstance()).DynamicsConnectionString))
							{
								// The whole resource text is sent as a single batch.
								helper.Execute =
									de.Value.ToString();
								helper.ExecuteNonQuery();
							}
						}
						catch (Exception)
						{
						}
					}
					else if (de.Value is string && de.Key.ToString().StartsWith("E1_SC") || de.Key.ToString().StartsWith("E1_AP") || de.Key.ToString().StartsWith("E1_GL"))
					{
						// Find the connector used to install this proc
						var connector = SessionFactory.GetConnectors().FindConnector(typeof (MsGpConnector).FullName) as MsGpConnector;
						// The server comes from the connector's own Server setting when present.
						// Otherwise it falls back to the data source of the live connection held
						// by MsGpConnector.Instance.
						string connectionString;
						if (!string.IsNullOrEmpty(connector.Server))
						{
							connectionString = connector.Server;
						}
						else
						{
							connectionString = MsGpConnector.Instance.Connection.DexConnection.DataSource;
						}

						// Get all the companies that are not template
						foreach (DataRow item in _companies.Tables[0].Rows)
						{
							// Each company is wrapped separately, so a failure in one database is
							// logged and the remaining companies still get the procedure.
							try
							{
								// String to be used for connection
								string server;
								// A SQL login is used only when both user name and password are
								// non-empty. For example, Server "SQL01" and INTERID "CO01" with
								// no credentials yields "data source=SQL01;initial
								// catalog=CO01;integrated security=SSPI;persist security
								// info=False;packet size=4096".
								if (!String.IsNullOrEmpty(connector.UserName) && !String.IsNullOrEmpty(connector.Password))
								{
									server = String.Format("Server={0};initial catalog={1};User={2};Password={3};packet size=4096",
															 connectionString,
															 item["INTERID"],
															 connector.UserName,
															 connector.Password);
								}
								else
								{
									server = "data source=" + connectionString +
										";initial catalog=" + item["INTERID"] +
										";integrated security=SSPI;persist security info=False;packet size=4096";
								}

								using (var helper = new DataHelper(server))
								{
									// Dropping first lets the following create run without
									// conflict. The object-type check limits the drop to an
									// existing procedure, and single quotes in the key are doubled
									// to keep the literal intact.
									helper.Execute =
										"if exists (select NAME from dbo.sysobjects where id = object_id(N'" +
										de.Key.ToString().Replace("'", "''") +
										"') and OBJECTPROPERTY(id, N'IsProcedure') = 1) DROP PROCEDURE " + de.Key.ToString().Replace("'", "''");

									helper.ExecuteNonQuery();

                                    // The two intercompany line procedures refer to the system
                                    // database through the token [DYN2015]. It is replaced with
                                    // the configured database name in brackets, with any ]
                                    // doubled, so a name like DY]N becomes [DY]]N].
                                    if (de.Key.ToString().StartsWith("E1_AP_INTERCOMPANY_LINE") ||
                                         de.Key.ToString().StartsWith("E1_GL_INTERCOMPANY_LINE"))
                                    {
                                        helper.Execute = de.Value.ToString().Replace("[DYN2015]",
                                            string.Format("[{0}]", (connector.DynamicsDbName ?? string.Empty).Replace("]", "]]")));
                                    }
                                    else
                                    {
                                        helper.Execute = de.Value.ToString();
                                    }
				
									// Creates the procedure in the company database; this must
									// come after the drop, or the create fails when the object
									// already exists.
									helper.ExecuteNonQuery();

									// The grant runs after the create because it needs the object
									// to exist. The key is placed inside square brackets as the
									// object name.
									helper.Execute =
										"GRANT EXECUTE ON [dbo].[" +
										de.Key.ToString().Replace("'", "''") + "] TO [DYNGRP]";

									helper.ExecuteNonQuery();
								}
							}
							catch (Exception ex)
							{
								// The message names the resource key and carries the SQL error
								// text, which is the only trace of a per-company failure.
								EventLogHelper.Entry(string.Format("Could not create/update Procedure {0}", de.Key) +
													 Environment.NewLine + ex.Message, EventLogEntryType.Error);
							}
						}
					}
					else if (de.Value is string && de.Key.ToString().StartsWith("E1_fn"))
					{
						// Find the connector used to install this proc
						var connector = SessionFactory.GetConnectors().FindConnector(typeof (MsGpConnector).FullName) as MsGpConnector;
						// Same connection logic as the procedure branch, applied to keys starting
						// with E1_fn, which are installed as functions in every company.
						string connectionString;
						if (!string.IsNullOrEmpty(connector.Server))
						{
							connectionString = connector.Server;
						}
						else
						{
							connectionString = MsGpConnector.Instance.Connection.DexConnection.DataSource;
						}

						// Get all the companies that are not template
						foreach (DataRow item in _companies.Tables[0].Rows)
						{
							try
							{
								// String to be used for connection
								string server;
								if (!String.IsNullOrEmpty(connector.UserName) && !String.IsNullOrEmpty(connector.Password))
								{
									server = String.Format("Server={0};initial catalog={1};User={2};Password={3};packet size=4096",
															 connectionString,
															 item["INTERID"],
															 connector.UserName,
															 connector.Password);
								}
								else
								{
									server = "data source=" + connectionString +
										";initial catalog=" + item["INTERID"] +
										";integrated security=SSPI;persist security info=False;packet size=4096";
								}

								using (var helper = new DataHelper(server))
								{
									// Only an existing scalar function is dropped. An object of
									// another type under the same name stays, and the create that
									// follows then fails and is logged.
									helper.Execute =
										"if exists (select NAME from dbo.sysobjects where id = object_id(N'" +
										de.Key.ToString().Replace("'", "''") +
										"') and OBJECTPROPERTY(id, N'IsScalarFunction') = 1) DROP FUNCTION " + de.Key.ToString().Replace("'", "''");

									helper.ExecuteNonQuery();

									helper.Execute = de.Value.ToString();

									helper.ExecuteNonQuery();

									helper.Execute =
										"GRANT EXECUTE ON [dbo].[" + de.Key.ToString().Replace("'", "''") + "] TO [DYNGRP]";

									helper.ExecuteNonQuery();
								}
							}
							catch (Exception ex)
							{
								EventLogHelper.Entry(string.Format("Could not create/update Function {0}", de.Key) +
													 Environment.NewLine + ex.Message, EventLogEntryType.Error);
							}
						}
					}
				}
				
			}
			catch (Exception ex)
			{
				// Catches failures outside the per-company blocks, such as a missing connector or
				// an unloaded _companies, and ends the whole install with one log entry.
				EventLogHelper.Entry(ex.Message, EventLogEntryType.Error);
			}
		}

		/// <summary>
		/// Drops the old triggers.
		/// </summary>
		private static void DropOldTriggers()
		{
			// The script opens a cursor over trigger names matching SC_%_Create, SC_%_Delete or
			// SC_%_Update and executes a Drop Trigger for each. The ! escape makes each underscore
			// literal, so SC_ABC_Create matches but SCXABC_Create does not.
			string command = "declare @cStatement varchar(255)\r\n" +
							 "declare G_cursor CURSOR for Select 'Drop Trigger ' + convert(varchar(64),name)  from sysobjects\r\n" +
							 "where type = 'TR' and ([name] like 'SC!_%!_Create' ESCAPE '!' or [name] like 'SC!_%!_Delete' ESCAPE '!'\r\n" +
							 "\tor [name] like 'SC!_%!_Update' ESCAPE '!')\r\n" +
							 "set nocount on\r\n" +
							 "OPEN G_cursor\r\n" +
							 "FETCH NEXT FROM G_cursor INTO @cStatement\r\n" +
							 "WHILE (@@FETCH_STATUS <> -1)\r\n" +
							 "begin\r\n" +
							 "EXEC (@cStatement)\r\n" +
							 "SELECT (@cStatement)\r\n" +
							 "FETCH NEXT FROM G_cursor INTO @cStatement\r\n" +
							 "end\r\n" +
							 "DEALLOCATE G_cursor";
			

			// Drop first Dynamics table triggers
			try
			{
				// The same script runs first in the system database, and any error there is
				// ignored so the company databases are still processed.
				GPQueryHelper.ExecuteSql(command, MsGpConnector.Instance.DynamicsDbName);
			}
			catch
			{
			}

			// Drop trigers from Companies tables
			var query = GPQueryHelper.GetMaintenanceCompanies();
			// Every company returned by GetMaintenanceCompanies gets the script in its own try
			// block. A failure in one company skips only that database.
			foreach (DataRow dr in query.Tables[0].Rows)
			{
				try
				{
					GPQueryHelper.ExecuteSql(command, dr["INTERID"].ToString());
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Installs the SQL role.
		/// </summary>
		private static void InstallSQLRole()
		{
		}

		/// <summary>
		/// Creates the rolling columns.
		/// </summary>
		private static void CreateRollingColumns()
		{
			// The stored series are loaded into _series before any upsert, because GetSeries
			// searches only this list to decide between Update and Insert.
			_series = EntityBase.GetList<MsGpRollingSeries>();
            // Every series, document type and document id below is written inside this one
            // transaction and committed at the end.
            _session.Transaction.Begin();

			// Each document type number must be unique within its series, because GetDocument
			// matches an existing row by that number alone.
			MsGpRollingSeries s = CreateRollingSeries("Inventory", "Inventory", 0);
				CreateRollingDocument(s, "Adjustment", 1, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				CreateRollingDocument(s, "Variance", 2, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				CreateRollingDocument(s, "Transfer", 3, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");

			s = CreateRollingSeries("PayablesManagement", "Payables Management", 1);
				CreateRollingDocument(s, "Voucher Number", 1, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				// This query lists checkbook ids from CM00100 as selectable document ids, with a
				// {0} format slot in front of the table name.
				CreateRollingDocument(s, "Check Number", 2, "select rtrim(CHEKBKID) as 'DOCID' from {0}CM00100 order by CHEKBKID", false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				CreateRollingDocument(s, "Cash Payment Number", 3, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				CreateRollingDocument(s, "Check Payment Number", 4, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				CreateRollingDocument(s, "Credit Card Payment Number", 5, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");

			s = CreateRollingSeries("ReceivablesManagement", "Receivables Management", 2);
				CreateRollingDocument(s, "Sales Invoice", 1, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				CreateRollingDocument(s, "Scheduled Payment", 2, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				CreateRollingDocument(s, "Debit Memo", 3, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				CreateRollingDocument(s, "Finance Charge", 4, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				CreateRollingDocument(s, "Service Repair", 5, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				CreateRollingDocument(s, "Warranty", 6, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				CreateRollingDocument(s, "Credit Memo", 7, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				CreateRollingDocument(s, "Return", 8, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				CreateRollingDocument(s, "Cash Receipt", 9, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");

			s = CreateRollingSeries("SalesOrderProcessing", "Sales Order Processing", 3);
				// Each sales type filters SOP40200 by a SOPTYPE value. Invoice and Fulfillment
				// Order both use SOPTYPE 3 and are told apart only by WORKFLOWENABLED 0 or 1.
				CreateRollingDocument(s, "Quote", 1, "select rtrim(DOCID) from {0}SOP40200 where SOPTYPE = 1 order by DOCID", false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				CreateRollingDocument(s, "Order", 2, "select rtrim(DOCID) from {0}SOP40200 where SOPTYPE = 2 order by DOCID", false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				CreateRollingDocument(s, "Invoice", 3, "select rtrim(DOCID) from {0}SOP40200 where SOPTYPE = 3 and WORKFLOWENABLED = 0 order by DOCID", false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				CreateRollingDocument(s, "Return", 4, "select rtrim(DOCID) from {0}SOP40200 where SOPTYPE = 4 order by DOCID", false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				CreateRollingDocument(s, "Back Order", 5, "select rtrim(DOCID) from {0}SOP40200 where SOPTYPE = 5 order by DOCID", false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				CreateRollingDocument(s, "Fulfillment Order", 6, "select rtrim(DOCID) from {0}SOP40200 where SOPTYPE = 3 and WORKFLOWENABLED = 1 order by DOCID", false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");

			s = CreateRollingSeries("PurchaseOrderProcessing", "Purchase Order Processing", 4);
				CreateRollingDocument(s, "PO Number", 1, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				CreateRollingDocument(s, "Receipt Number", 2, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");

			s = CreateRollingSeries("Financial", "Financial", 5);
				CreateRollingDocument(s, "Journal Number", 1, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				CreateRollingDocument(s, "Deposit Number", 2, "select rtrim(CHEKBKID) as 'DOCID' from {0}CM00100 order by CHEKBKID", false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				// Unlike its neighbours, this command passes an empty string literal where the
				// others carry the {documentId} token.
				CreateRollingDocument(s, "Receipt Number", 3, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},''");
				CreateRollingDocument(s, "Check Number", 4, "select rtrim(CHEKBKID) as 'DOCID' from {0}CM00100 order by CHEKBKID", false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
				// The returned document type is kept so that its fixed document ids can be
				// attached below.
				MsGpRollingDocument docType = CreateRollingDocument(s, "Document Number", 5, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},'{documentId}'");
					// Document ids are keyed by number within this document type. Rerunning with
					// the same numbers updates the descriptions instead of adding rows.
					CreateRollingDocumentId(docType, "Withdrawal", 4, string.Empty);
					CreateRollingDocumentId(docType, "Increase Adjustment", 5, string.Empty);
					CreateRollingDocumentId(docType, "Decrease Adjustment", 6, string.Empty);

			s = CreateRollingSeries("Project", "Project", 6);
				CreateRollingDocument(s, "Timesheet Number", 1, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},''");
				CreateRollingDocument(s, "Employee Expense Number", 2, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},''");
				CreateRollingDocument(s, "Equipment Log Number", 3, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},''");
				CreateRollingDocument(s, "Miscellaneous Log Number", 4, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},''");

			s = CreateRollingSeries("ServiceCallManagement", "Service Call Management", 7);
				CreateRollingDocument(s, "Call Number", 1, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},''");
				CreateRollingDocument(s, "RMA Number", 2, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},''");
				CreateRollingDocument(s, "RTV Number", 3, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},{documentType},''");

			s = CreateRollingSeries("Payroll", "Payroll", 8);
				// The document type is written into the command as the literal 0 rather than the
				// {documentType} token.
				CreateRollingDocument(s, "Employee Number", 1, string.Empty, false, "exec {CompanyId}.dbo.E1_SC_GetNextNumber {seriesId},0,''");

			// The commit makes all upserts from this method permanent at once.
			_session.Transaction.Commit();
		}

		/// <summary>
		/// Create rolling series
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="number"></param>
		private static MsGpRollingSeries CreateRollingSeries(string id, string name, int number)
		{
			// Upserts a series keyed by its string id. The name and number are overwritten on
			// every run, so changing them here changes them in storage on the next install.
			bool insert;
			var serie = GetSeries(id);
			if (serie == null)
			{
				// A new series is added to _series, so a repeated id in the same run is found and
				// updated rather than inserted twice.
				serie = new MsGpRollingSeries {Id = id};
                _series.Add(serie);
				insert = false;
			}
			else
			{
				insert = true;
			}

			serie.SeriesName = name;
			serie.SeriesNumber = number;

			// insert is true for an existing series, which selects Update; a new series goes
			// through Insert.
			if (insert)
			{
				_session.Update(serie);
			}
			else
			{
				_session.Insert(serie);
			}

			return serie;
		}

		/// <summary>
		/// Create a doc type for a series
		/// </summary>
		/// <param name="series"></param>
		/// <param name="type"></param>
		/// <param name="number"></param>
		/// <param name="query"></param>
		/// <param name="isDynamics"></param>
		/// <param name="executeCommand"></param>
		private static MsGpRollingDocument CreateRollingDocument(MsGpRollingSeries series, string type, int number, string query, bool isDynamics, string executeCommand)
		{
			// Upserts a document type within a series, keyed by DocumentTypeNumber. Type name, id
			// query, IsDynamics flag and command are always replaced with the given values.
			bool insert;
			var doc = GetDocument(series, number);
			if (doc == null)
			{
				// The new document is built against its series and attached to series.Documents
				// before being inserted, so later lookups in the same run see it.
				doc = new MsGpRollingDocument(series) {DocumentTypeNumber = number};
				series.Documents.Add(doc);
				insert = false;
			}
			else
			{
				insert = true;
			}

			doc.DocumentType = type;
			doc.DocumentTypeIdQuery = query;
			doc.IsDynamics = isDynamics;
			doc.ExecuteCommand = executeCommand;

			// An existing document (insert true) is updated; a newly created one is inserted.
			if (insert)
			{
				_session.Update(doc);
			}
			else
			{
				_session.Insert(doc);
			}

			return doc;
		}

		/// <summary>
		/// Creates a document id
		/// </summary>
		/// <param name="document"></param>
		/// <param name="description"></param>
		/// <param name="number"></param>
		/// <param name="executeCommand"></param>
		private static void CreateRollingDocumentId(MsGpRollingDocument document, string description, int number, string executeCommand)
		{
			// Upserts a fixed document id under a document type, keyed by DocumentTypeId.
			// Description and command are refreshed on each call.
			bool insert;
			var doc = GetDocumentId(document, number);
			if (doc == null)
			{
				// Attaching to document.DocumentIds keeps GetDocumentId in step with what has been
				// queued in the session.
				doc = new MsGpRollingDocumentId(document) {DocumentTypeId = number};
				document.DocumentIds.Add(doc);
				insert = false;
			}
			else
			{
				insert = true;
			}

			doc.Description = description;
			doc.ExecuteCommand = executeCommand;

			if (insert)
			{
				_session.Update(doc);
			}
			else
			{
				_session.Insert(doc);
			}
		}

		/// <summary>
		/// get a series
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		private static MsGpRollingSeries GetSeries(string id)
		{
			// Linear search with ordinal string equality, so ids differing only in case are
			// treated as different series.
			foreach (var serie in _series)
			{
				if (serie.Id == id)
				{
					return serie;
				}
			}
			// Null tells CreateRollingSeries to build and insert a new series.
			return null;
		}

		/// <summary>
		/// get a document type
		/// </summary>
		/// <param name="series"></param>
		/// <param name="docType"></param>
		/// <returns></returns>
		private static MsGpRollingDocument GetDocument(MsGpRollingSeries series, int docType)
		{
			// Returns the first document with the number; with duplicate numbers the later ones
			// are never reached.
			foreach (var document in series.Documents)
			{
				if (document.DocumentTypeNumber == docType)
				{
					return document;
				}
			}
			return null;
		}

		/// <summary>
		/// Get the document id
		/// </summary>
		/// <param name="document"></param>
		/// <param name="docId"></param>
		/// <returns></returns>
		private static MsGpRollingDocumentId GetDocumentId(MsGpRollingDocument document, int docId)
		{
			// Same first-match search over the document ids of one document type.
			foreach (var doc in document.DocumentIds)
			{
				if (doc.DocumentTypeId == docId)
				{
					return doc;
				}
			}
			return null;
		}

        /// <summary>
        /// Registers two import nodes with their fields and list values. Each list value is
        /// attached by looking up the node by id and the field by name, so a field must be created
        /// before any CreateFieldListItem that refers to it.
        /// </summary>
        private static void InstallAnalyticalAccountingNodes()
        {
            #region Analytical Accounting

            // The first argument is the node id that every following CreateField call and
            // GetNodeById lookup must repeat exactly.
            CreateNode("taAATrxDimCodeMaint", "AA Transaction Dimension Code Maintenance", 203, false, true);
            // The leading integer is the field's position within the node; positions restart at 1
            // for each node.
            CreateField(1, "aaTrxDim", "AA Transaction Dimension", Field.FieldTypes.String, false, "taAATrxDimCodeMaint");
            CreateField(2, "aaTrxDimCode", "AA Transaction Dimension Code", Field.FieldTypes.String, false, "taAATrxDimCodeMaint");
            CreateField(3, "NOTETEXT", "Note", Field.FieldTypes.String, false,
                        "taAATrxDimCodeMaint");
            CreateField(4, "INACTIVE", "Active / Inactive", Field.FieldTypes.List, false,
                            "taAATrxDimCodeMaint");
            // Active maps to "0" and is marked default; Inactive maps to "1". A description
            // already on the field is updated rather than duplicated.
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAATrxDimCodeMaint"), "INACTIVE"), "Active", "0", true);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAATrxDimCodeMaint"), "INACTIVE"), "Inactive", "1", false);

            CreateField(5, "aaTrxDimCodeDescr", "Transaction Dimension Code Description", Field.FieldTypes.String, false,
                        "taAATrxDimCodeMaint");
            CreateField(6, "aaTrxDimCodeDescr2", "Transaction Dimension Code Description 2", Field.FieldTypes.String, false,
                        "taAATrxDimCodeMaint");
            CreateField(7, "aaNode", "Node", Field.FieldTypes.String, false, "taAATrxDimCodeMaint");
            CreateField(8, "aaOwnedBy", "Owned By", Field.FieldTypes.String, false, "taAATrxDimCodeMaint");
            CreateField(9, "aaUDFText1", "User-defined text1", Field.FieldTypes.String, false,
                        "taAATrxDimCodeMaint");
            CreateField(10, "aaUDFText2", "User-defined text2", Field.FieldTypes.String, false,
                        "taAATrxDimCodeMaint");
            CreateField(11, "aaUDFText3", "User-defined text3", Field.FieldTypes.String, false,
                        "taAATrxDimCodeMaint");
            CreateField(12, "aaUDFText4", "User-defined text4", Field.FieldTypes.String, false,
                        "taAATrxDimCodeMaint");
            CreateField(13, "aaUDFText5", "User-defined text5", Field.FieldTypes.String, false,
                        "taAATrxDimCodeMaint");
            CreateField(14, "aaUDFDate1", "User-defined date1", Field.FieldTypes.Date, false, "taAATrxDimCodeMaint");
            CreateField(15, "aaUDFDate2", "User-defined date2", Field.FieldTypes.Date, false, "taAATrxDimCodeMaint");
            CreateField(16, "aaUDFDate3", "User-defined date3", Field.FieldTypes.Date, false, "taAATrxDimCodeMaint");
            CreateField(17, "aaUDFDate4", "User-defined date4", Field.FieldTypes.Date, false, "taAATrxDimCodeMaint");
            CreateField(18, "aaUDFDate5", "User-defined date5", Field.FieldTypes.Date, false, "taAATrxDimCodeMaint");
            CreateField(19, "aaUDFNumeric1", "User-defined numeric1", Field.FieldTypes.Amount, false,
                        "taAATrxDimCodeMaint");
            CreateField(20, "aaUDFNumeric2", "User-defined numeric2", Field.FieldTypes.Amount, false,
                        "taAATrxDimCodeMaint");
            CreateField(21, "aaUDFNumeric3", "User-defined numeric3", Field.FieldTypes.Amount, false,
                        "taAATrxDimCodeMaint");
            CreateField(22, "aaUDFNumeric4", "User-defined numeric4", Field.FieldTypes.Amount, false,
                        "taAATrxDimCodeMaint");
            CreateField(23, "aaUDFNumeric5", "User-defined numeric5", Field.FieldTypes.Amount, false,
                        "taAATrxDimCodeMaint");
            CreateField(24, "aaUDFBoolean1", "User-defined boolean1", Field.FieldTypes.Checkbox, false,
                        "taAATrxDimCodeMaint");
            CreateField(25, "aaUDFBoolean2", "User-defined boolean2", Field.FieldTypes.Checkbox, false,
                        "taAATrxDimCodeMaint");
            CreateField(26, "aaUDFBoolean3", "User-defined boolean3", Field.FieldTypes.Checkbox, false,
                        "taAATrxDimCodeMaint");
            CreateField(27, "aaUDFBoolean4", "User-defined boolean4", Field.FieldTypes.Checkbox, false,
                        "taAATrxDimCodeMaint");
            CreateField(28, "aaUDFBoolean5", "User-defined boolean5", Field.FieldTypes.Checkbox, false,
                        "taAATrxDimCodeMaint");
            // UpdateIfExists is the last field of this node, at position 29.
            CreateField(29, "UpdateIfExists", "Update if exists", Field.FieldTypes.Option, false,
                "taAATrxDimCodeMaint");


            CreateNode("taAnalyticsDistribution", "Analytics Distribution", 222, false, true);
            // The second node repeats field names such as NOTETEXT and aaTrxDim, which are kept
            // apart because every field call names its own node.
            CreateField(1, "DOCNMBR", "Document Number", Field.FieldTypes.String, false, "taAnalyticsDistribution");
            CreateField(2, "DOCTYPE", "Document Type", Field.FieldTypes.List, false, "taAnalyticsDistribution");
            // DOCTYPE values repeat across modules; for example "Bank - Credit" and "RM - Debit
            // memo" both carry "3". Both are kept because CreateFieldListItem matches on
            // description, not on value.
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "GL - Transactions", "0", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "Bank - Credit", "3", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "Bank - Withdrawal", "4", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "Bank - Increase Adjustment", "5", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "Bank - Decrease Adjustment", "6", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "Receipt - Check, cash, ccard", "2", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "RM - Sales invoice", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "RM - Debit memo", "3", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "RM - Finance charge", "4", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "RM - Service or repair", "5", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "RM - Warranty", "6", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "RM - Credit memo", "7", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "RM - Return", "8", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "RM - RM cash receipt", "9", false);
            // "PM - Voucher" reuses "0" like "GL - Transactions". The list stores the value as
            // given, and only the description tells these entries apart.
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "PM - Voucher", "0", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "PM - Payment", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "SOP - Invoice", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "SOP - Return", "4", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "IV - Adjustment", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "IV - Variance", "2", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "IV - Transfer", "3", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "POP - Purchase order", "0", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "POP - Shipment", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "POP - Enter/match", "2", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taAnalyticsDistribution"), "DOCTYPE"), "POP - Shipment/invoice", "3", false);
            // The remaining fields resume at position 3 after the DOCTYPE list values, so the
            // numbering continues across the interleaved list calls.
            CreateField(3, "AMOUNT", "Amount", Field.FieldTypes.Amount, false, "taAnalyticsDistribution");
            CreateField(4, "aaAssignedPercent", "Assigned Percent", Field.FieldTypes.Amount, false, "taAnalyticsDistribution");
            CreateField(5, "DistSequence", "GL distribution sequence number", Field.FieldTypes.Number, false, "taAnalyticsDistribution");
            CreateField(6, "ACTNUMST", "Account Number String", Field.FieldTypes.String, false, "taAnalyticsDistribution");
            CreateField(7, "ACTINDX", "Account Index", Field.FieldTypes.Number, false, "taAnalyticsDistribution");
            CreateField(8, "DistRef", "Distribution Reference", Field.FieldTypes.String, false, "taAnalyticsDistribution");
            CreateField(9, "NOTETEXT", "Note Text", Field.FieldTypes.String, false, "taAnalyticsDistribution");
            CreateField(10, "aaTrxDim", "Transaction dimension", Field.FieldTypes.String, false, "taAnalyticsDistribution");
            CreateField(11, "aaTrxDimCode", "Transaction dimension code", Field.FieldTypes.String, false, "taAnalyticsDistribution");
            CreateField(12, "aaTrxDimCodeNum", "Transaction dimension code number", Field.FieldTypes.Amount, false, "taAnalyticsDistribution");
            CreateField(13, "aaTrxDimCodeBool", "Transaction dimension yes/no", Field.FieldTypes.Checkbox, false, "taAnalyticsDistribution");
            CreateField(14, "aaTrxDimCodeDate", "Transaction dimension date", Field.FieldTypes.Date, false, "taAnalyticsDistribution");
            CreateField(15, "aaTrxDimID", "Transaction dimension ID", Field.FieldTypes.Number, false, "taAnalyticsDistribution");
            CreateField(16, "aaTrxCodeID", "Code ID", Field.FieldTypes.Number, false, "taAnalyticsDistribution");
            CreateField(17, "aaSubLedgerHdrID", "Subledger header lookup", Field.FieldTypes.Number, false, "taAnalyticsDistribution");
            CreateField(18, "aaSubLedgerDistID", "Subledger distribution lookup", Field.FieldTypes.Number, false, "taAnalyticsDistribution");
            CreateField(19, "aaSubLedgerAssignID", "subledger assign lookup ID", Field.FieldTypes.Number, false, "taAnalyticsDistribution");
            CreateField(20, "UpdateIfExists", "Update If Exists", Field.FieldTypes.Option, false,
                        "taAnalyticsDistribution");
            // The five user-defined string fields take positions 22 through 26 on this node.
            CreateField(22, "USRDEFND1", "USRDEFND1", Field.FieldTypes.String, false, "taAnalyticsDistribution");
            CreateField(23, "USRDEFND2", "USRDEFND2", Field.FieldTypes.String, false, "taAnalyticsDistribution");
            CreateField(24, "USRDEFND3", "USRDEFND3", Field.FieldTypes.String, false, "taAnalyticsDistribution");
            CreateField(25, "USRDEFND4", "USRDEFND4", Field.FieldTypes.String, false, "taAnalyticsDistribution");
            CreateField(26, "USRDEFND5", "USRDEFND5", Field.FieldTypes.String, false, "taAnalyticsDistribution");
            #endregion
        }
	}
}
