/*
 * Written for the build (missing from the first commit): the list of a GP destination's Extender
 * objects that the destination screens open. Add opens FormExtenderObjectAdd on a new object and
 * keeps it when that dialog answers Yes; Edit opens it on the selected object, which its Delete
 * button (answer Abort) removes from the destination.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class FormExtenderObjects : PelroTecXtraForm
    {
        private readonly MsGpDestinationBase _destination;
        private readonly ListBox _list = new ListBox { Dock = DockStyle.Fill };

        public FormExtenderObjects(MsGpDestinationBase destination)
        {
            _destination = destination;
            Text = "Extender Objects";
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            var add = new Button { Text = "Add" };
            var edit = new Button { Text = "Edit" };
            add.Click += AddClick;
            edit.Click += EditClick;
            _list.DoubleClick += EditClick;
            buttons.Controls.Add(add);
            buttons.Controls.Add(edit);
            Controls.Add(_list);
            Controls.Add(buttons);
            Fill();
        }

        private void Fill()
        {
            _list.DataSource = null;
            _list.DisplayMember = "ExtenderDisplayName";
            _list.DataSource = _destination.ExtenderObjects.ToList();
        }

        private void AddClick(object sender, EventArgs e)
        {
            using (var form = new FormExtenderObjectAdd(_destination))
            {
                if (form.ShowDialog(this) == DialogResult.Yes)
                {
                    _destination.ExtenderObjects.Add(form.MsGpExtenderObject);
                }
            }
            Fill();
        }

        private void EditClick(object sender, EventArgs e)
        {
            var extenderObject = _list.SelectedItem as MsGpExtenderObject;
            if (extenderObject == null)
            {
                return;
            }
            using (var form = new FormExtenderObjectAdd(extenderObject))
            {
                if (form.ShowDialog(this) == DialogResult.Abort)
                {
                    _destination.ExtenderObjects.Remove(extenderObject);
                }
            }
            Fill();
        }
    }
}
