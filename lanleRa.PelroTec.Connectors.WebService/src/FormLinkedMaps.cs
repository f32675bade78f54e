/*
 * Written for the build from its caller (the Linked Maps button of FormDestinationHandleReturn):
 * lists the maps linked to a web service destination (its ChildMaps, which WsDestinationBase runs
 * with the service's reply in Sequence order) and moves a map up or down that order. The service,
 * and with it the new order, is saved by the destination setup screen.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.WebService
{
    public class FormLinkedMaps : PelroTecXtraForm
    {
        private readonly WsService _service;
        private readonly ListBox lstMaps = new ListBox { Dock = DockStyle.Fill };

        public FormLinkedMaps(WsService service)
        {
            _service = service;
            Text = "Linked Maps - " + service.WebServiceName;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35 };
            var up = new Button { Text = "Up" };
            var down = new Button { Text = "Down" };
            var close = new Button { Text = "Close", DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { up, down, close });
            Controls.Add(lstMaps);
            Controls.Add(buttons);
            ClientSize = new System.Drawing.Size(350, 250);
            up.Click += (s, e) => Move(-1);
            down.Click += (s, e) => Move(1);
            FillList();
        }

        private void FillList()
        {
            lstMaps.DataSource = null;
            lstMaps.DisplayMember = "MapId";
            lstMaps.DataSource = _service.ChildMaps.OrderBy(x => x.Sequence).ToList();
        }

        /// <summary>
        /// Swaps the selected link's Sequence with its neighbour's in the given direction.
        /// </summary>
        private void Move(int step)
        {
            var links = (System.Collections.Generic.List<WebDestinationDataSourceMapLink>)lstMaps.DataSource;
            var index = lstMaps.SelectedIndex;
            if (index < 0 || index + step < 0 || index + step >= links.Count)
            {
                return;
            }
            var sequence = links[index].Sequence;
            links[index].Sequence = links[index + step].Sequence;
            links[index + step].Sequence = sequence;
            FillList();
            lstMaps.SelectedIndex = index + step;
        }
    }
}
