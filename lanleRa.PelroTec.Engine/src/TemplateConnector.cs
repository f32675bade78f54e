/*
 * Gives template-driven connectors a base where the only new duty is turning a template and sheet
 * name into a bulk data source. Every inherited import and export hook is overridden to do
 * nothing. Export returns null, tree deserialisation returns false, both import handlers return an
 * empty error string, and both display-value methods return empty arrays. Callers of these hooks
 * must therefore handle null, false and empty results from template connectors. A derived class
 * can override any of these to add real behaviour.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

using DevExpress.Data;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// A class to hold the detail of the connector class so the user can add the extra functions
    /// required for that connector such as Setting up Destinations label...
    /// they will not be required for any other connector as they need a template in which 
    /// data will be entered before processing.
    /// </summary>
    public abstract class TemplateConnector : Connector
    {
        #region Abstract Methods
        /// <summary>
        /// Each template connector decides how a sheet in the template becomes a bulk data source.
        /// </summary>
        public abstract BulkDataSourceBase GetTemplateDataSource(ExcelTemplateObject template, string dataSourceSheetName);
        #endregion Abstract Methods

        #region Constructors

        /// <summary>
        /// Both constructors just pass through to Connector.
        /// </summary>
        protected TemplateConnector(Guid id) : base(id) { }
        protected TemplateConnector() { }

        #endregion Constructors

        /// <summary>
        /// Exports the destination base object
        /// </summary>
        /// <returns></returns>
        public override TreeNode ExportObject()
        {
             return null;
        }

        public override bool DeserialiseConnectorObject(TreeList treelist, TreeListNode mainNode, string xml)
        {
            return false;
        }

        /// <summary>
        /// Reports success without touching the entities or the background worker.
        /// </summary>
        public override void HandleConnectorImportObjects(IList<EntityBase> entities, out string errorString, BackgroundWorker worker)
        {
            errorString = string.Empty;
        }

        public override void HandleConnectorImportObjects(EntityBase entity, out string errorString)
        {
            errorString = string.Empty;
        }
        public override string[] GetConnectorImportObjectFriendlyValue(EntityBase entity)
        {
            //tempalte connectors will not have this based functions.  possibly coded in the template connector class
            return new string[0];
        }

        public override string[] GetDefaultConnectionDisplayValue(EntityBase entity)
        {
            //tempalte connectors will not have this based functions.  possibly coded in the template connector class
            return new string[0];
        }
    }
}
