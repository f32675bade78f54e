/*
 * Written for the build (FormMapSetup opens it from its Tasks button and from a double-clicked
 * task; FormMapTasksGrid reports to it; the repo lacks it): the map's tasks by stage. The tree on
 * the left holds one node per task stage, under Map and Document; selecting a node hosts a
 * FormMapTasksGrid for that stage in the right panel, where tasks are listed, added, edited,
 * deleted and reordered in the map's own Tasks list. A stage that holds tasks is shown in bold;
 * the grid reports that through UpdateTreeViewStatus. Nothing is saved here: the map is saved by
 * the map setup screen (Map.Save).
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    public class FormMapTasks : PelroTecXtraForm
    {
        private readonly Map _map;
        /// <summary>
        /// Opened on load in the grid of its stage; null opens the first stage.
        /// </summary>
        private readonly TaskBase _task;
        private FormMapTasksGrid _grid;
        private TreeView tvTasks;
        private SplitContainer splitContainer;

        public FormMapTasks(Map map)
        {
            InitializeComponent();
            _map = map;
        }

        public FormMapTasks(Map map, TaskBase task)
            : this(map)
        {
            _task = task;
        }

        /// <summary>
        /// Node names are the keys FormMapTasksGrid passes to UpdateTreeViewStatus.
        /// </summary>
        private void FormMapTasks_Load(object sender, EventArgs e)
        {
            TreeNode mapNode = tvTasks.Nodes.Add("Map", "Map");
            AddStage(mapNode, "MapPre", "Before the map", TaskBase.TaskTypes.MapPre);
            AddStage(mapNode, "DataChecks", "Data validation", TaskBase.TaskTypes.MapDataCheck);
            AddStage(mapNode, "MapSuccess", "Map succeeds", TaskBase.TaskTypes.MapPostSuccess);
            AddStage(mapNode, "MapFail", "Map fails", TaskBase.TaskTypes.MapPostFailure);
            TreeNode docNode = tvTasks.Nodes.Add("Document", "Document");
            AddStage(docNode, "DocPre", "Before a document", TaskBase.TaskTypes.DocumentPre);
            AddStage(docNode, "DocSuccess", "Document succeeds", TaskBase.TaskTypes.DocumentPostSuccess);
            AddStage(docNode, "DocFail", "Document fails", TaskBase.TaskTypes.DocumentPostFailure);
            tvTasks.ExpandAll();

            TreeNode start = mapNode.Nodes[0];
            if (_task != null)
            {
                start = tvTasks.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => (TaskBase.TaskTypes)n.Tag == _task.TaskType);
            }
            tvTasks.SelectedNode = start;
            ShowStage((TaskBase.TaskTypes)start.Tag, _task);
        }

        /// <summary>
        /// The hosted grid closes first; if its editor keeps it open, so does this form.
        /// </summary>
        private void FormMapTasks_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!CloseGrid())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// A stage node opens its grid; the Map and Document nodes open nothing. The change is
        /// refused while the current grid's editor refuses to close.
        /// </summary>
        private void tvTasks_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Tag == null || _grid == null)
            {
                return;
            }
            if (!CloseGrid())
            {
                e.Cancel = true;
            }
        }

        private void tvTasks_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag != null && _grid == null)
            {
                ShowStage((TaskBase.TaskTypes)e.Node.Tag, null);
            }
        }

        /// <summary>
        /// Marks a stage that holds tasks in bold.
        /// </summary>
        public void UpdateTreeViewStatus(string key, bool hasTasks)
        {
            TreeNode[] nodes = tvTasks.Nodes.Find(key, true);
            if (nodes.Length > 0)
            {
                nodes[0].NodeFont = new Font(tvTasks.Font, hasTasks ? FontStyle.Bold : FontStyle.Regular);
            }
        }

        private void AddStage(TreeNode parent, string key, string text, TaskBase.TaskTypes type)
        {
            TreeNode node = parent.Nodes.Add(key, text);
            node.Tag = type;
            UpdateTreeViewStatus(key, _map.Tasks.Any(t => t.TaskType == type));
        }

        private bool CloseGrid()
        {
            if (_grid == null)
            {
                return true;
            }
            _grid.Close();
            if (!_grid.IsDisposed)
            {
                return false;
            }
            _grid = null;
            return true;
        }

        private void ShowStage(TaskBase.TaskTypes type, TaskBase task)
        {
            _grid = task == null ? new FormMapTasksGrid(_map, type, this) : new FormMapTasksGrid(_map, type, this, task);
            _grid.TopLevel = false;
            _grid.FormBorderStyle = FormBorderStyle.None;
            _grid.Dock = DockStyle.Fill;
            splitContainer.Panel2.Controls.Add(_grid);
            _grid.Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _grid != null && !_grid.IsDisposed)
            {
                _grid.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tvTasks = new TreeView();
            splitContainer = new SplitContainer();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.SuspendLayout();
            SuspendLayout();
            // 
            // tvTasks
            // 
            tvTasks.Dock = DockStyle.Fill;
            tvTasks.HideSelection = false;
            tvTasks.Name = "tvTasks";
            tvTasks.BeforeSelect += tvTasks_BeforeSelect;
            tvTasks.AfterSelect += tvTasks_AfterSelect;
            // 
            // splitContainer
            // 
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Name = "splitContainer";
            splitContainer.Panel1.Controls.Add(tvTasks);
            splitContainer.SplitterDistance = 180;
            // 
            // FormMapTasks
            // 
            ClientSize = new Size(960, 600);
            Controls.Add(splitContainer);
            HelpContextKey = (int)HelpContentIndex.lanleRa_PelroTec_UI_FormMapTasks;
            MinimizeBox = false;
            Name = "FormMapTasks";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Map Tasks";
            FormClosing += FormMapTasks_FormClosing;
            Load += FormMapTasks_Load;
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
