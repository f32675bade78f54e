/*
 * Base of the properties dialogs that ControlOwner.EditProps opens through the type the syntax
 * provider names: Edit loads the edited object into the form, shows it modally and, on OK, saves
 * it back. CheckCanClose runs before an OK close; an exception there keeps the dialog open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public interface IBasePropertiesForm
    {
        bool Edit(object obj, BaseSQLContext sqlContext);
    }

    public class BasePropertiesForm : Form, IBasePropertiesForm
    {
        protected object obj;
        protected BaseSQLContext SQLContext;

        public BasePropertiesForm()
        {
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
        }

        public bool Edit(object obj, BaseSQLContext sqlContext)
        {
            this.obj = obj;
            SQLContext = sqlContext;
            LoadProps();
            if (ShowDialog() == DialogResult.OK)
            {
                SaveProps();
                return true;
            }
            return false;
        }

        protected virtual void LoadProps() { }

        protected virtual void SaveProps() { }

        protected virtual void CheckCanClose() { }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (DialogResult != DialogResult.OK)
                return;
            try
            {
                CheckCanClose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }
    }
}
