/*
 * Edits one real-time source: the entity box shows the source's stored description, and its button
 * opens a lookup of the cloud object types that can be watched. Picking a type rewrites the
 * source's object name, technical name and description, and clears its query. The lookup comes
 * from the connector's global describe list. It keeps only types that are triggerable, queryable
 * and createable or updateable, and drops types held by other saved sources. A source that already
 * names an entity when the panel loads cannot change it here. The check and column dialogs both
 * work on the same source object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    public partial class FormSalesForceRealTimeDataSource : PelroTecXtraForm
    {
        #region FIELDS - All Initialised

        /// <summary>
        /// The source being edited. The entity handlers and both dialogs read and write this one
        /// object, so changes made here are visible to them at once.
        /// </summary>
        private SalesForceRealTimeDataSource _dataSource;
        private bool _createNew;

		#endregion

		#region CONSTRUCTOR

	    public FormSalesForceRealTimeDataSource( SalesForceRealTimeDataSource dataSource, bool creatingNew )
		{
			InitializeComponent();
			_dataSource = dataSource;		
			_createNew = creatingNew;
		}

		#endregion

		#region EVENTS


	    private void FormSalesForceRealTimeDataSource_Load( object sender, EventArgs e )
	    {
		    InitialiseUI();
	    }


	    private void btnCheckSoql_Click( object sender, EventArgs e )
        {
            using (Form form = new FormCheckSoql(_dataSource))
            {
                form.CentreWindowsForm(this);
                form.ShowDialog();
            }
        }

	    private void buttonEditEntity_ButtonClick( object sender, ButtonPressedEventArgs e )
	    {
            try
            {
                // The cursor is restored in the finally block below, whether the list loads or
                // fails.
                this.Cursor = Cursors.WaitCursor;
                string msg;
                // Asks the connector's helper for every object type; each item carries the flags
                // tested below.
                var result = ((SalesForceConnector)_dataSource.Connector).Help.GetDescribeGlobalSObjectResultList(out msg);
                var newRet = new DataTable();
                newRet.Columns.Add("label");
                // Keying the table on label makes a second type with the same label throw on
                // Rows.Add, which the catch below reports. It also lets Rows.Contains and
                // Rows.Find look rows up by that value later.
                newRet.PrimaryKey = new []{ newRet.Columns["label"] };
                foreach (var item in result)
                {
                    // Only types that can fire triggers, can be queried and can be written are
                    // offered.
                    if ((item.createable || item.updateable) && item.triggerable && item.queryable)
                    {
                        var newRow = newRet.NewRow();

                        // If there is a duplicate with same EntityName then replace the label with the one for the duplicate
                        if (
                            ((SalesForceConnector)_dataSource.Connector).DuplicateEntities.Where(
                                x => x.EntityName == item.name).Count() > 0)

                        {
                            newRow["label"] =
                                ((SalesForceConnector) _dataSource.Connector).DuplicateEntities.Where(
                                    x => x.EntityName == item.name).First().EntityLabel;
                        }
                        else
                        {
                            newRow["label"] = item.label;
                        }
                        try
                        {
                            newRet.Rows.Add(newRow);
                        }
                        catch
                        {
                            // Shows message 481 with the clashing label; that row is left out and
                            // the loop carries on.
                            MessageHelper.Show(481,
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Information, item.label);
                        }
                    }
                }

                // remove any already in use
                foreach (var dataSourceInUse in EntityBase.GetList<SalesForceRealTimeDataSource>())
                {
                    // Rows matching another saved source are removed, but the current source's own
                    // value is kept so it can be picked again.
                    if (newRet.Rows.Contains(dataSourceInUse.EntityDescription) && dataSourceInUse.SObject != _dataSource.SObject)
                    {
                        var item = newRet.Rows.Find(dataSourceInUse.EntityDescription);
                        newRet.Rows.Remove(item);
                    }
                }
                    // The lookup writes the chosen row's label column back into buttonEditEntity,
                    // which raises EditValueChanged and updates the source.
                    var options = new List < ReturnToTextBoxOption >
                    {
                        new ReturnToTextBoxOption(buttonEditEntity, newRet.Columns["label"].Ordinal)
                    };
                    var columnOptions = new List<ColumnOption>
                    {
                        new ColumnOption("label", "label", true)
                    };
                    using (var form = new FormLookup(new DataTableLookupOption(newRet, "Entity Lookup", "Entity", options, columnOptions)))
                    {
                        form.CentreWindowsForm(this);
                        form.ShowDialog();
                    }
            }
            catch (Exception ex)
            {
                // Any failure while describing the types or building the list ends here; the
                // finally block still runs after the return.
                MessageHelper.ShowDetail("Failed to load entity list.", MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message);
                return;
            }
            finally
            {
                this.Cursor = Cursors.Default; // must be in finally so Exception or no, cursor is reset
            }
	    }

	    private void buttonEditEntity_EditValueChanged( object sender, EventArgs e )
	    {
		    // An empty box is ignored, so clearing the text leaves the source unchanged.
		    if (string.IsNullOrEmpty(buttonEditEntity.Text))
		    {
			    return;
		    }
            

		    // Turns the shown label back into a type name. A label found in DuplicateEntities
		    // takes that entry's EntityName; otherwise it takes the first describe item with that
		    // label, and First throws if none matches.
		    string entityName;
            // Check if the Value if a Duplicate Entity
            if (((SalesForceConnector)_dataSource.Connector).DuplicateEntities.Where(
                x => x.EntityLabel == buttonEditEntity.Text).Count() > 0)
            {
                entityName =
                    ((SalesForceConnector)_dataSource.Connector).DuplicateEntities.Where(
                        x => x.EntityLabel == buttonEditEntity.Text).First().EntityName;
            }
            else
            {
                string msg;
                entityName = ((SalesForceConnector) _dataSource.Connector).Help.GetDescribeGlobalSObjectResultList(out msg)
                    .Where(x => x.label == buttonEditEntity.Text).First().name;
            }

		    // Fields are rewritten only when the type really changes, so picking the same type
		    // again keeps the stored query.
		    if (entityName != _dataSource.SObject)
		    {
			    _dataSource.QueryText = string.Empty;
			    _dataSource.EntityTechnicalName = entityName;
			    _dataSource.EntityDescription = buttonEditEntity.Text;

			    _dataSource.SObject = entityName;
		    }
	    }

	    #endregion

		#region METHODS

	    private void InitialiseUI()
	    {
		    try
		    {
			    // Setting the box text can raise EditValueChanged, which calls the connector. Any
			    // exception from that is shown as a connection warning instead of stopping the
			    // load.
			    LoadExisting(_dataSource.EntityDescription);
		    }
		    catch
		    {
			    XtraMessageBox.Show("Could not connect to SalesForce", "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		    }

	    }

        private void LoadExisting(string entity)
		{
			if (entity != string.Empty)
			{
				try
				{
					buttonEditEntity.Text = entity;
				}
				catch
				{
					buttonEditEntity.Enabled = false;
					throw;
				}
			}
			else
			{
				buttonEditEntity.Text = string.Empty;
			}

			// Once an entity is shown at load, the picker is disabled and the entity stays fixed.
			if (buttonEditEntity.Text != string.Empty)
			{
				buttonEditEntity.Enabled = false;
			}
		}
        
	    #endregion

        private void btnFilterColumns_Click(object sender, EventArgs e)
        {
            using (var form = new FormSalesForceRealTimeDataSourceFields(_dataSource))
            {
                // With no technical name, no entity has been chosen, so the click does nothing;
                // the form made above is still disposed by the using block.
                if (string.IsNullOrEmpty(_dataSource.EntityTechnicalName))
                {
                    return;
                }

                form.CentreWindowsForm(this);
                form.ShowDialog();
            }

        }
    }
}
