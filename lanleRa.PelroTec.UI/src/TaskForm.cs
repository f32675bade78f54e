/*
 * Written for the build (FormTaskBase, FormMapTasksGrid and the task editors name it; the repo
 * lacks it): the base of the task editors that those screens host, one at a time, in their editor
 * panel. The hosting screen's toolbar calls HandleFinalise and then HandleSave, or HandleCancel,
 * HandleDelete and HandleTest, on whichever editor is shown. The protected helpers give the
 * editors written with it (IO, run file, SQL command, SQL validation) the shared rules of the
 * email and run-map editors: required fields (message 26), a unique name when adding (100), a new
 * task entering the map only on save, and delete after confirmation (226); and lay out their
 * controls as caption and control rows. A document task that names a source column uses the
 * source row (UsesSourceFields). TaskForm<T> holds what the IO, run file and SQL command editors
 * share: the map, the task, its copy taken on open, and the cancel, delete and save of one task.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    public abstract class TaskForm : PelroTecXtraForm
    {
        /// <summary>
        /// Puts the task back as it was when the editor opened, or takes a new one out of the map.
        /// </summary>
        public abstract void HandleCancel();

        /// <summary>
        /// False keeps the editor open.
        /// </summary>
        public abstract bool HandleDelete();

        /// <summary>
        /// False keeps the editor open for correction.
        /// </summary>
        public abstract bool HandleSave();

        public virtual bool HandleTest()
        {
            return true;
        }

        /// <summary>
        /// Runs before HandleSave: commits the value of the control being edited.
        /// </summary>
        public virtual void HandleFinalise()
        {
            Validate();
        }

        #region Helpers

        /// <summary>
        /// Checks the task and, when it is new, its name against the map's tasks (ignoring case),
        /// then adds it to the map once.
        /// </summary>
        protected bool SaveTask(Map map, TaskBase task, bool add)
        {
            if (!task.CheckRequired())
            {
                MessageHelper.Show(26, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (add && !map.Tasks.Contains(task))
            {
                if (map.FindTask(task.TaskName) != null)
                {
                    MessageHelper.Show(100, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                map.Tasks.Add(task);
            }
            map.IsDirty = true;
            return true;
        }

        /// <summary>
        /// After confirmation removes the task from the map; a new task was never added.
        /// </summary>
        protected bool DeleteTask(Map map, TaskBase task)
        {
            if (MessageHelper.Show(226, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return false;
            }
            if (map.Tasks.Remove(task))
            {
                map.IsDirty = true;
            }
            return true;
        }

        /// <summary>
        /// Only document tasks get the source row; they use it when the text names a source column
        /// as "_" and the column name.
        /// </summary>
        protected static bool UsesSourceFields(TaskBase task, string text)
        {
            if (task.TaskType != TaskBase.TaskTypes.DocumentPre && task.TaskType != TaskBase.TaskTypes.DocumentPostSuccess && task.TaskType != TaskBase.TaskTypes.DocumentPostFailure)
            {
                return false;
            }
            return task.Map.Columns.Where(c => c.GetType() == typeof(DataSourceColumn)).Any(c => text.IndexOf("_" + c.Name, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// A two-column table filling the form: captions on the left, controls on the right.
        /// </summary>
        protected TableLayoutPanel CreateLayout()
        {
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(8) };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            Controls.Add(layout);
            return layout;
        }

        protected T AddRow<T>(TableLayoutPanel layout, string caption, T control) where T : Control
        {
            control.Dock = DockStyle.Fill;
            layout.Controls.Add(new ScLabel { Text = caption, Dock = DockStyle.Fill }, 0, layout.RowCount);
            layout.Controls.Add(control, 1, layout.RowCount);
            layout.RowCount++;
            return control;
        }

        /// <summary>
        /// The task name box: upper case, letters, digits and underscore.
        /// </summary>
        protected static TextEdit CreateNameEdit()
        {
            var edit = new TextEdit();
            edit.Properties.CharacterCasing = CharacterCasing.Upper;
            edit.KeyPress += (s, e) =>
            {
                if ((char.IsSymbol(e.KeyChar) || e.KeyChar == ' ' || char.IsPunctuation(e.KeyChar)) && e.KeyChar != '_')
                {
                    e.Handled = true;
                }
            };
            return edit;
        }

        /// <summary>
        /// The item's index is the stored OnSuccess or OnFailure value.
        /// </summary>
        protected static ComboBoxEdit CreateOutcomeCombo()
        {
            var combo = new ComboBoxEdit();
            combo.Properties.Items.AddRange(new object[] { "Quit", "Go to next step", "Cancel processing" });
            combo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            return combo;
        }

        #endregion Helpers
    }

    /// <summary>
    /// An editor of one task: the copy taken on open puts the task back on cancel.
    /// </summary>
    public abstract class TaskForm<T> : TaskForm where T : TaskBase
    {
        protected readonly Map _map;
        /// <summary>
        /// Public for FormMssqlCommandTemplateSelect, which writes the template into the SQL command task.
        /// </summary>
        public readonly T _task;
        protected readonly T _oldTask;
        protected readonly bool _addToCollection;

        protected TaskForm(Map map, T task, bool add)
        {
            _map = map;
            _task = task;
            _oldTask = (T)task.CopyTask();
            _oldTask.Enable = task.Enable;
            _addToCollection = add;
        }

        protected abstract void ShowTask(T task);

        protected abstract void ReadTask(T task);

        public override void HandleCancel()
        {
            if (_addToCollection)
            {
                _map.Tasks.Remove(_task);
                return;
            }
            ShowTask(_oldTask);
            ReadTask(_task);
        }

        public override bool HandleDelete()
        {
            return DeleteTask(_map, _task);
        }

        public override bool HandleSave()
        {
            ReadTask(_task);
            return SaveTask(_map, _task, _addToCollection);
        }
    }
}
