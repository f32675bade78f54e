/*
 * Writes each CRM message's entity as a UTF-8 XML file in a configured folder instead of sending
 * it to a CRM service. HandleSend serializes the entity into a file named from the map, the
 * tenant, the entity, the run count and the message number, logging debug steps when the map asks
 * for them. A failure is reported by appending to args.Error and returning false rather than by
 * throwing. Setup clears the folder path, and CheckRequired reports the destination incomplete
 * while the path is empty.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using lanleRa.PelroTec.Engine;
using System.Runtime.Serialization;
using System.Xml;
using System.IO;
using System.Text;
using lanleRa.PelroTec.Engine.Entities;

#endregion

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
	[DataContract]
	[DestinationAttribute("Microsoft Dynamics CRM 4 - File", true, false, false, "crm_file_destination.gif")]
	public class MsCrmFileDestination : MsCrmDestinationBase
	{
		#region Variables
		
		private string _path;

		private IList<string> _outputXmlStrings = new List<string>();
		
		#endregion

		#region Properties

		[DataMember]
		public virtual string Path
		{
			get { return _path; }
			set { _path = value; }
		}

		public override bool AllowTasks
		{
			get { return true; }
		}

		public override IList<string> OutXmlStrings
		{
			get { return _outputXmlStrings; }
		}

		#endregion

        #region Constructors

        public MsCrmFileDestination(Map map) : base(map) {}

		public MsCrmFileDestination(){}

		#endregion
		
		#region Methods
		
		public override IList<ColumnBase> HandleGetDestinationDefinedSourceColumns(MapLine line)
		{
			return new List<ColumnBase>();
		}

		public override string GetDestinationDetails()
		{
			return base.GetDestinationDetails() + Environment.NewLine + Path;
		}

		public override void HandleDerivedSetup()
		{
			_path = string.Empty;

			base.HandleDerivedSetup();
		}

		public override bool CheckRequired()
		{
			if (_path == string.Empty)
			{
				return false;
			}
			return true;
		}

		public override string HandleStartDestinationRun()
		{
			// No initialization.
			return string.Empty;
		}

		public override bool HandleSend(MsCrmMessage message, SendEventArgs args, long current, Map map, string tenantName)
		{
			bool failed = false;
			string errorMessage = string.Empty;
            string tenant = args.Tenant.TechnicalName;
            // Suffix appended to any error, filled with a line break, the entity name, the update
            // key and the tenant technical name.
            string template4ErrorMessage = string.Format(ErrorSuffixTemplate + Environment.NewLine + Environment.NewLine, Environment.NewLine, message.Entity.Name, message.UpdateKey, tenant);
            // Example: tenant "T1", entity "account", Count 2 and message number 7 give "SC-<map
            // id>-T1-account-2-7". The map id comes from the destination's own Map, not from the
            // map argument.
            string fileName = string.Format("SC-{0}-{1}-{2}-{3}-{4}", base.Map.Id, tenant, message.Entity.Name, Count.ToString(), message.Number);

			try
			{
				if (map.LogDebug) { map.Log.AddDocumentDetail(current, "Serializing document", "", true, LogDocumentDetailType.Debug, tenantName, ""); }

				// Built for the entity's runtime type, so the properties of the concrete entity
				// class are written.
				XmlSerializer xmlSerializer = new XmlSerializer(message.Entity.GetType());

				// FileMode.Create replaces an existing file of the same name; the folder and file
				// name are joined with a forward slash.
				using (FileStream writer = new FileStream(_path + "/" + fileName + ".xml", FileMode.Create))
				{

				// A parameterless UTF8Encoding writes no byte order mark.
				var xmlWriter = new XmlTextWriter(writer, new UTF8Encoding());

                if (map.LogDebug) { map.Log.AddDocumentDetail(current, "Writing the document to file", "", true, LogDocumentDetailType.Debug, tenantName, ""); }
				
				xmlSerializer.Serialize(xmlWriter, message.Entity);
				xmlWriter.Close();
				}

                if (map.LogDebug) { map.Log.AddDocumentDetail(current, "Document write to file completed", "", true, LogDocumentDetailType.Debug, tenantName, ""); }
			}
			catch (Exception ex)
			{
				// Errors are collected rather than thrown, so the caller decides how a failed
				// document is handled.
				errorMessage = errorMessage + ex.Message + template4ErrorMessage;
				failed = true;
			}
			
			if (failed)
			{
				args.Error += errorMessage;
				return false;
			}
			return true;
		}

		public override string GetDestinationJson()
		{
			return string.Empty;
		}

		public override string GetDestinationDetailUrl()
		{
			return string.Empty;
		}

		public override void UpdateDestinationJson(string json)
		{
		}

		public override IList<Type> GetDestinationMappings()
		{
			return new List<Type>();
		}

        /// <summary>
        /// Checks the settings by asking the CRM helper for the organisation's display name. If
        /// that fails while DefaultOverridden is set, the flag is cleared and the call is tried
        /// once more, and the flag stays cleared afterwards. Either final failure is rethrown with
        /// a settings-invalid prefix.
        /// </summary>
        public override void ValidateImportDestination()
        {
			try
			{
				this.CrmHelper.GetOrganizationDisplayName(Orginisation);
			}
			catch (Exception ex)
			{
				if (DefaultOverridden)
				{
					try
					{
						DefaultOverridden = false;
						this.CrmHelper.GetOrganizationDisplayName(Orginisation);
					}
					catch (Exception iex)
					{
						throw new Exception("CRM Connector settings are invalid : " + iex.Message);
					}
				}
				else
				{
					throw new Exception("CRM Connector settings are invalid : " + ex.Message);
				}
			}
        }

		public override bool AllowExportXml
		{
			get { return false; }
		}

		#endregion		
	}
}
