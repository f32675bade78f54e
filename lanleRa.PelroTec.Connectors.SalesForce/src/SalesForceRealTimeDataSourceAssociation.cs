/*
 * Links an import map to a SalesForce real-time data source and, during import validation, saves
 * that source so the map points at a stored record. ValidateImportDataSource holds the real work:
 * it finds or creates the stored source, copies the map's settings into it, saves it and swaps it
 * in. The base class's tenant and export hooks are empty, return fixed values or throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
	[DataContract]
	[DataSource("SalesForce.com Real-Time Data Source", true, false, false, "salesforce_rt_source.png")]
	public class SalesForceRealTimeDataSourceAssociation : RealTimeDataSourceAssociationBase
	{
		public SalesForceRealTimeDataSourceAssociation(Map map)
			: base(map) { }

		public SalesForceRealTimeDataSourceAssociation() { }

		public override bool AllowLocal
		{
			get { return true; }
		}

		public override String QueryStringCustomLogic(String query)
		{
			return query;
		}

		public override void ValidateImportDataSource(bool isImport)
		{
			// A null source, or one that is not a SalesForce real-time source, skips the whole
			// step.
			var temp = RealTimeDataSource as SalesForceRealTimeDataSource;

			if (temp != null)
			{
				// Matches on object, description and technical name together, so validating the
				// same entity twice saves onto one stored record instead of adding a second.
				IList<SalesForceRealTimeDataSource> query = (from o in EntityBase.GetList<SalesForceRealTimeDataSource>()
															where o.SObject == temp.SObject && o.EntityDescription == temp.EntityDescription && o.EntityTechnicalName == temp.EntityTechnicalName
															select o).ToList();

				SalesForceRealTimeDataSource dataSource;

				if (query.Count == 0)
					dataSource = new SalesForceRealTimeDataSource();
				else
					dataSource = query[0];

				var connector = Connector;

				dataSource.EntityDescription = temp.EntityDescription;
				dataSource.EntityTechnicalName = temp.EntityTechnicalName;
				dataSource.QueryText = temp.QueryText;
				dataSource.SObject = temp.SObject;
				dataSource.ParsedSFQuery = temp.ParsedSFQuery;

				dataSource.Save();

				// Replaces the map's source with the saved instance so later calls work with the
				// stored record.
				RealTimeDataSource = dataSource;
			}
		}

		public override void ValidateExportDataSource() { }

		public override List<InvalidTenant> ValidateDataSource()
		{
			return new List<InvalidTenant>();
		}

		/// <summary>
		/// Tenants are not handled here, and callers get NotSupportedException.
		/// </summary>
		public override IList<TenantBase> GetDataSourceTenants()
		{
			throw new NotSupportedException();
		}

		public override string GetDataSourceDetails()
		{
			// Delegates to the linked source, so a source must be set before this is called.
			return RealTimeDataSource.GetDataSourceDetails();
		}

		public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
		{
			throw new NotSupportedException();
		}

		public override void UpdateDataSource(List<ImportMapping> mapping) { }

		public override String GetDataSourceJson()
		{
			return String.Empty;
		}

		public override String GetDataSourceDetailUrl()
		{
			return String.Empty;
		}

		public override void UpdateDataSourceJson(String source) { }

		public override bool RunForCompany(string companyId)
		{
			return true;
		}

		public override bool RequiredForModify()
		{
			return true;
		}

		public override bool ValidateQueryString()
		{
			return true;
		}

		public override void UpdateDataSource(InvalidImportObject invalidImportObject)
		{
		}
	}
}
