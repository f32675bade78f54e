/*
 * Lets the user pick which object from a list of described objects links to a newly added object,
 * and over which child relationship or reference field. The constructor fills the object combo
 * with every object that has a named child relationship to the new object or a reference field
 * pointing at it. It then fills the link combo for the chosen object. When each combo ends up with
 * one item, the answers come back without the form being shown, and when both are empty the user
 * is warned and empty strings come back. Otherwise the form runs modally, and the out parameters
 * receive whatever OK stored.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService;
using lanleRa.PelroTec.Engine;

#endregion

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    public partial class FormSalesForceLinks : PelroTecXtraForm
    {
        /// <summary>
        /// Name of the new object, compared with childSObject and referenceTo values in both load
        /// methods.
        /// </summary>
        string _entity = null;
        private List<DescribeSObjectResult> _list;
        /// <summary>
        /// These results are handed back through the constructor's out parameters. They stay empty
        /// unless a single candidate is auto-selected or OK is clicked with both combos set.
        /// </summary>
        private string _linkedEntity;
        private string _relName;

        public FormSalesForceLinks(List<DescribeSObjectResult> objectList, string newEntity, out string linkedEntity, out string relName)
        {
            InitializeComponent();
            _list = objectList;
            _entity = newEntity;
            _linkedEntity = string.Empty;
            _relName = string.Empty;

            this.label1.Text = this.label1.Text.Replace("{0}", newEntity);

            // LoadEntities must run first, because LoadLinks reads the object selection and
            // disables cmbLinks when nothing is selected.
            LoadEntities();
            LoadLinks();

            if (this.cmbLinks.Properties.Items.Count == 0 && this.cmbSFObject.Properties.Items.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("This entity does not match with any selected entities. You can only add entities within SalesForce if the entities have a predefined relationship", "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.Close();
                relName = string.Empty;
                linkedEntity = string.Empty;
                return;
            }

            // With exactly one object and one link, both load methods have already selected them
            // and stored the results, so the dialog is skipped.
            if (this.cmbLinks.Properties.Items.Count == 1 && this.cmbSFObject.Properties.Items.Count == 1)
            {
                relName = _relName;
                linkedEntity = _linkedEntity;
                return;
            }


            // Blocks until OK or Cancel closes the form; Cancel leaves both results empty.
            this.ShowDialog();

            relName = _relName;
            linkedEntity = _linkedEntity;

            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.cmbLinks.SelectedIndex == -1 || this.cmbSFObject.SelectedIndex == -1)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Please enter all fields before clicking OK", "SalesForce Query", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Strips the parenthesised suffix and all spaces, so "Contacts (AccountId)" becomes
            // "Contacts" and "ParentId (Foreign Key)" becomes "ParentId".
            if (this.cmbLinks.SelectedItem.ToString().Contains("("))
            {
                _relName = this.cmbLinks.SelectedItem.ToString().Substring(0, this.cmbLinks.SelectedItem.ToString().IndexOf("(")).Trim().Replace(" ", "");
            }
            else
            {
                _relName = this.cmbLinks.SelectedItem.ToString().Replace(" ", "");
            }
            _linkedEntity = this.cmbSFObject.SelectedItem.ToString();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _linkedEntity = string.Empty;
            _relName = string.Empty;
            this.Close();
        }

        private void FormSalesForceLinks_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// An object qualifies if one of its named child relationships has the new object as child,
        /// or if one of its reference fields points to the new object. Each label is added once.
        /// </summary>
        private void LoadEntities()
        {
            cmbSFObject.Properties.Items.Clear();

            foreach (DescribeSObjectResult r in _list)
            {
                if (r.childRelationships != null)
                {
                    foreach (ChildRelationship ce in r.childRelationships)
                    {
                        if (ce.childSObject == _entity && !string.IsNullOrEmpty(ce.relationshipName))
                        {
                            // Breaks after the first matching relationship, so the relationship
                            // pass adds an object at most once.
                            if (cmbSFObject.Properties.Items.Contains(r.label))
                            {
                                break;
                            }
                            cmbSFObject.Properties.Items.Add(r.label);
                            break;
                        }
                    }
                }

                if (r.fields.Any(t => t.type == fieldType.reference))
                {
                    foreach (Field f in r.fields.Where(t => t.type == fieldType.reference))
                    {
                        if (f.referenceTo.Length > 0)
                        {
                            foreach (string g in f.referenceTo)
                            {
                                if (g == _entity)
                                {
                                    if (!cmbSFObject.Properties.Items.Contains(r.label))
                                    {
                                        cmbSFObject.Properties.Items.Add(r.label);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // A single candidate is selected and stored at once, which lets the constructor skip
            // the dialog.
            if (this.cmbSFObject.Properties.Items.Count == 1)
            {
                cmbSFObject.SelectedIndex = 0;
                _linkedEntity = this.cmbSFObject.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Rebuilds cmbLinks for the selected object. Named child relationships to the new object
        /// show as "name (field)", and reference fields pointing to it show as "name (Foreign
        /// Key)".
        /// </summary>
        private void LoadLinks()
        {
            if (cmbSFObject.SelectedIndex == -1)
            {
                cmbLinks.Enabled = false;
                return;
            }

            cmbLinks.Enabled = true;
            this.cmbLinks.Properties.Items.Clear();

            // The selected label always comes from _list through LoadEntities, so First finds a
            // match.
            DescribeSObjectResult sfObj = _list.Where(t => t.label == cmbSFObject.SelectedItem.ToString()).First();

            if (sfObj.childRelationships != null)
            {
                foreach (ChildRelationship ce in sfObj.childRelationships)
                {
                    if (ce.childSObject == _entity && !string.IsNullOrEmpty(ce.relationshipName) && !cmbLinks.Properties.Items.Contains(ce.relationshipName + " (" + ce.field + ")"))
                    {
                        cmbLinks.Properties.Items.Add(ce.relationshipName + " (" + ce.field + ")");
                    }
                }
            }
            if (sfObj.fields.Any(t => t.type == fieldType.reference))
            {
                foreach (Field f in sfObj.fields.Where(t => t.type == fieldType.reference))
                {
                    if (f.referenceTo.Length > 0)
                    {
                        foreach (string g in f.referenceTo)
                        {
                            if (g == _entity)
                            {
                                cmbLinks.Properties.Items.Add(string.Format("{0} (Foreign Key)", f.name));
                            }
                        }
                    }
                }
            }
            // A single link is parsed exactly as btnOK_Click parses it, so the skipped-dialog path
            // returns the same relName.
            if (this.cmbLinks.Properties.Items.Count == 1)
            {
                this.cmbLinks.SelectedIndex = 0;
                if (this.cmbLinks.SelectedItem.ToString().Contains("("))
                {
                    _relName = this.cmbLinks.SelectedItem.ToString().Substring(0, this.cmbLinks.SelectedItem.ToString().IndexOf("(")).Trim().Replace(" ", "");
                    return;
                }
                _relName = this.cmbLinks.SelectedItem.ToString().Replace(" ", "");
            }
        }

        private void cmbSFObject_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbSFObject.SelectedIndex != -1)
            {
                LoadLinks();
            }
        }

        /// <summary>
        /// Refills the link list whenever a different object is selected.
        /// </summary>
        private void cmbSFObject_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cmbSFObject.SelectedIndex != -1)
            {
                LoadLinks();
            }
        }
    }
}
