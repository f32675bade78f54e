/*
 * Written for the build: the Map Sequence window of the real-time map list. For each event of the
 * real-time data source (create, update, delete) it lists the linked maps in the order they run
 * (their link Sequence) and moves the selected one to the top, up, down or to the bottom with the
 * links' own Move. The links are changed in memory; the map list saves them with Process.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    public class FormMapLink : PelroTecXtraForm
    {
        private readonly RealTimeDataSourceBase _realTimeDataSource;
        private TabControl tabEvents;
        private FlowLayoutPanel panelButtons;

        public FormMapLink(RealTimeDataSourceBase realTimeDataSource, Form owner)
        {
            InitializeComponent();
            _realTimeDataSource = realTimeDataSource;
            Owner = owner;
            AddPage("Create", () => _realTimeDataSource.LinkedMapsForCreate.Cast<RealTimeDataSourceMapLinkBase>().ToList());
            AddPage("Update", () => _realTimeDataSource.LinkedMapsForUpdate.Cast<RealTimeDataSourceMapLinkBase>().ToList());
            AddPage("Delete", () => _realTimeDataSource.LinkedMapsForDelete.Cast<RealTimeDataSourceMapLinkBase>().ToList());
        }

        /// <summary>
        /// One page an event: its links in sequence order, the selected link moved with the buttons.
        /// </summary>
        private void AddPage(string caption, Func<List<RealTimeDataSourceMapLinkBase>> links)
        {
            var list = new ListBox { Dock = DockStyle.Fill, DisplayMember = "MapId" };
            var page = new TabPage(caption) { Tag = new Action<RealTimeDataSourceMapLinkBase.MoveAction>(action =>
            {
                var link = list.SelectedItem as RealTimeDataSourceMapLinkBase;
                if (link == null) return;
                RealTimeDataSourceMapLinkBase.Move(links(), link, action);
                Fill(list, links());
                list.SelectedItem = link;
            }) };
            page.Controls.Add(list);
            tabEvents.TabPages.Add(page);
            Fill(list, links());
        }

        private static void Fill(ListBox list, List<RealTimeDataSourceMapLinkBase> links)
        {
            list.Items.Clear();
            list.Items.AddRange(links.OrderBy(x => x.Sequence).Cast<object>().ToArray());
        }

        private void Move(RealTimeDataSourceMapLinkBase.MoveAction action)
        {
            ((Action<RealTimeDataSourceMapLinkBase.MoveAction>)tabEvents.SelectedTab.Tag)(action);
        }

        private Button NewButton(string text, EventHandler click)
        {
            var button = new Button { Text = text, Size = new Size(75, 23) };
            button.Click += click;
            panelButtons.Controls.Add(button);
            return button;
        }

        private void InitializeComponent()
        {
            this.tabEvents = new TabControl();
            this.panelButtons = new FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // tabEvents
            // 
            this.tabEvents.Dock = DockStyle.Fill;
            this.tabEvents.Name = "tabEvents";
            // 
            // panelButtons
            // 
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Height = 35;
            this.panelButtons.Name = "panelButtons";
            NewButton("Top", (s, e) => Move(RealTimeDataSourceMapLinkBase.MoveAction.Top));
            NewButton("Up", (s, e) => Move(RealTimeDataSourceMapLinkBase.MoveAction.Up));
            NewButton("Down", (s, e) => Move(RealTimeDataSourceMapLinkBase.MoveAction.Down));
            NewButton("Bottom", (s, e) => Move(RealTimeDataSourceMapLinkBase.MoveAction.Bottom));
            NewButton("OK", (s, e) => Close());
            // 
            // FormMapLink
            // 
            this.ClientSize = new Size(420, 300);
            this.Controls.Add(this.tabEvents);
            this.Controls.Add(this.panelButtons);
            this.Name = "FormMapLink";
            this.Text = "Map Sequence";
            this.ResumeLayout(false);
        }
    }
}
