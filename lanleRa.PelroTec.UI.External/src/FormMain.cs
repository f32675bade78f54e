/*
 * Written for the build: the main window of the external UI, which the first commit lacks and
 * Program.Main runs after the login. It hosts the dashboard (FormManagement), the maps list
 * (FormMaps) and the process errors list (FormProcessErrors), borderless windows made to be hosted,
 * as non-top-level windows on its tabs. Its bar calls their public actions (each item shows the
 * tab of the window it acts on) and opens the UI screens that nothing else in the program opens.
 * Its bar manager is a RibbonBarManager, the sender the connectors' own button handlers expect; each
 * registered connector's setup and admin buttons go on the bar under the connector's name.
 * Closing it closes the hosted windows, so each saves its layout, and ends the program.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTab;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI.External
{
    public class FormMain : PelroTecXtraForm
    {
        private readonly FormManagement _formManagement;
        private readonly FormMaps _formMaps;
        private readonly FormProcessErrors _formProcessErrors;
        private RibbonBarManager barManager1;
        private Bar bar1;
        private XtraTabControl tabControl;
        private XtraTabPage tabDashboard;
        private XtraTabPage tabMaps;
        private XtraTabPage tabProcessErrors;

        public FormMain()
        {
            InitializeComponent();
            _formManagement = new FormManagement(ManagementSetting.Instance);
            _formMaps = new FormMaps();
            _formProcessErrors = new FormProcessErrors();
            Host(_formManagement, tabDashboard);
            Host(_formMaps, tabMaps);
            Host(_formProcessErrors, tabProcessErrors);

            BarSubItem menu = AddMenu("Dashboard");
            AddItem(menu, "Refresh", tabDashboard, _formManagement.RefreshAll);
            menu = AddMenu("Maps");
            AddItem(menu, "Add", tabMaps, _formMaps.CreateMap);
            AddItem(menu, "Edit", tabMaps, _formMaps.EditMap);
            AddItem(menu, "Delete", tabMaps, _formMaps.DeleteMap);
            AddItem(menu, "Run", tabMaps, _formMaps.RunMap);
            AddItem(menu, "Duplicate", tabMaps, _formMaps.DuplicateMap);
            AddItem(menu, "Refresh", tabMaps, _formMaps.LoadMaps);
            menu = AddMenu("Process Errors");
            AddItem(menu, "Open", tabProcessErrors, _formProcessErrors.OpenProcessErrors);
            AddItem(menu, "Delete", tabProcessErrors, _formProcessErrors.DeleteProcessError);
            AddItem(menu, "Refresh", tabProcessErrors, _formProcessErrors.LoadProcessErrors);
            menu = AddMenu("Screens");
            AddItem(menu, "Security", null, () => Open(typeof(FormSecurity), () => new FormSecurity()));
            AddItem(menu, "Web Service Security", null, () => Open(typeof(FormWebSecurity), () => new FormWebSecurity()));
            AddItem(menu, "Activity Log", null, () => Open(typeof(FormActivityLog), () => new FormActivityLog()));
            AddItem(menu, "Request Log", null, () => Open(typeof(FormRequestLog), () => new FormRequestLog()));
            AddItem(menu, "Script Template", null, () => Open(typeof(FormScriptTemplate), () => new FormScriptTemplate(new ScriptTemplate(), new Map(), false)));
            AddItem(menu, "Excel Template Wizard", null, () => Open(typeof(FormExcelTemplateWizard), () => new FormExcelTemplateWizard()));
            AddItem(menu, "Import", null, () => Open(typeof(FormImport), () => new FormImport()));
            AddItem(menu, "Export", null, () => Open(typeof(FormExport), () => new FormExport()));
            foreach (Connector connector in SessionFactory.GetConnectors().RegisteredConnectors)
                AddConnectorMenu(connector);
        }

        /// <summary>
        /// A menu, under the connector's name, of the setup buttons and then the admin buttons that the
        /// connector makes. A button whose Tag names a form of the connector's assembly opens that form.
        /// </summary>
        private void AddConnectorMenu(Connector connector)
        {
            List<BarButtonItem> buttons = new List<BarButtonItem>(connector.GetSetupButtons() ?? new BarButtonItem[0]);
            int setupCount = buttons.Count;
            buttons.AddRange(connector.GetAdminButtons() ?? new BarButtonItem[0]);
            if (buttons.Count == 0) return;
            BarSubItem menu = AddMenu(connector.Name);
            for (int i = 0; i < buttons.Count; i++)
            {
                BarButtonItem button = buttons[i];
                barManager1.Items.Add(button);
                Type formType = button.Tag is string ? connector.GetType().Assembly.GetType((string)button.Tag) : null;
                if (formType != null) button.ItemClick += (sender, e) => Open(formType, () => (Form)Activator.CreateInstance(formType));
                menu.ItemLinks.Add(button, i > 0 && i == setupCount);
            }
        }

        /// <summary>
        /// Shows the window on the tab page as a child window that fills it.
        /// </summary>
        private static void Host(Form form, XtraTabPage page)
        {
            form.TopLevel = false;
            form.Dock = DockStyle.Fill;
            page.Controls.Add(form);
            form.Show();
        }

        private BarSubItem AddMenu(string caption)
        {
            BarSubItem menu = new BarSubItem(barManager1, caption);
            bar1.AddItem(menu);
            return menu;
        }

        /// <summary>
        /// An item of the menu that shows the tab of the window it acts on, if any, and calls the action.
        /// </summary>
        private void AddItem(BarSubItem menu, string caption, XtraTabPage page, Action action)
        {
            BarButtonItem item = new BarButtonItem(barManager1, caption);
            item.ItemClick += (sender, e) =>
            {
                if (page != null) tabControl.SelectedTabPage = page;
                action();
            };
            menu.AddItem(item);
        }

        /// <summary>
        /// Brings a screen of the type forward when one is open; otherwise opens a new one.
        /// </summary>
        private void Open(Type formType, Func<Form> create)
        {
            if (Setup.IsFormAlreadyOpen(formType)) return;
            Form form = create();
            RoutineHelper.CentreWindowsForm(form, this);
            form.Show();
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            _formManagement.Close();
            _formMaps.Close();
            _formProcessErrors.Close();
        }

        private void InitializeComponent()
        {
            this.barManager1 = new RibbonBarManager();
            this.bar1 = new Bar();
            this.tabControl = new XtraTabControl();
            this.tabDashboard = new XtraTabPage();
            this.tabMaps = new XtraTabPage();
            this.tabProcessErrors = new XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new Bar[] { this.bar1 });
            this.barManager1.Form = this;
            this.barManager1.MainMenu = this.bar1;
            // 
            // bar1
            // 
            this.bar1.BarName = "Main menu";
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Main menu";
            // 
            // tabControl
            // 
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            this.tabControl.TabPages.AddRange(new XtraTabPage[] { this.tabDashboard, this.tabMaps, this.tabProcessErrors });
            this.tabDashboard.Text = "Dashboard";
            this.tabMaps.Text = "Maps";
            this.tabProcessErrors.Text = "Process Errors";
            // 
            // FormMain
            // 
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.tabControl);
            this.Name = "FormMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PelroTec";
            this.FormClosing += new FormClosingEventHandler(this.FormMain_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
