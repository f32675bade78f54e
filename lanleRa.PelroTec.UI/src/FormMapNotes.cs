/*
 * Written for the build (the map setup screen's notes button opens it with the map id;
 * HelpContentIndex lists lanleRa_PelroTec_UI_FormMapNotes): lists the notes kept for the map
 * (MapNotes: date, user, text), adds the typed note and deletes the selected one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Notes window for one map: a read-only grid of the map's notes, a memo box for a new note,
    /// and a toolbar to add, delete or close. Each add or delete reloads the grid from storage.
    /// </summary>
    public class FormMapNotes : PelroTecXtraForm
    {
        private readonly string _mapId;
        private readonly GridControl gridControl1;
        private readonly GridView gridView1;
        private readonly MemoEdit txtNote;
        private readonly BarManager barManager1;

        public FormMapNotes(string mapId)
        {
            _mapId = mapId;

            gridControl1 = new GridControl { Dock = DockStyle.Fill };
            gridView1 = new GridView();
            gridControl1.MainView = gridView1;
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.Columns.AddVisible("EntryDate").Caption = "Date";
            gridView1.Columns.AddVisible("EntryUser").Caption = "User";
            gridView1.Columns.AddVisible("Message").Caption = "Note";
            txtNote = new MemoEdit { Dock = DockStyle.Bottom, Height = 80 };
            Controls.Add(gridControl1);
            Controls.Add(txtNote);

            barManager1 = new BarManager();
            var bar = new Bar(barManager1, "Tools");
            var buttonAdd = new BarButtonItem(barManager1, "Add Note");
            var buttonDelete = new BarButtonItem(barManager1, "Delete Note");
            var buttonClose = new BarButtonItem(barManager1, "Close");
            buttonAdd.ItemClick += (s, e) => AddNote();
            buttonDelete.ItemClick += (s, e) => DeleteNote();
            buttonClose.ItemClick += (s, e) => Close();
            bar.AddItems(new BarItem[] { buttonAdd, buttonDelete, buttonClose });
            // Assigning the form attaches the bar manager and its Tools bar to this window.
            barManager1.Form = this;

            ClientSize = new System.Drawing.Size(560, 400);
            Text = "Map Notes: " + mapId;
            // Notes are loaded on the form's Load event rather than in the constructor, so the
            // query runs when the window is first loaded.
            Load += (s, e) => LoadNotes();
        }

        private void LoadNotes()
        {
            // Notes are queried by map id, oldest entry first. A null id is passed as an empty
            // string, so the query always gets its one parameter.
            gridControl1.DataSource = EntityBase.GetByQuery<MapNotes>("from MapNotes where MapId = ? order by EntryDate", new List<object> { _mapId ?? string.Empty });
        }

        private void AddNote()
        {
            // The new note takes the map id and the memo text. If CheckRequired fails, a
            // required-fields message is shown and the typed text stays in the box.
            var note = new MapNotes(_mapId) { Message = txtNote.Text };
            if (!note.CheckRequired())
            {
                MessageHelper.Show(MessageIds.RequiredFields, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            note.Save();
            // The memo is cleared only after Save is called, then the grid is reloaded so the new
            // note appears.
            txtNote.Text = string.Empty;
            LoadNotes();
        }

        private void DeleteNote()
        {
            // The focused grid row is cast back to MapNotes. With no row focused nothing happens,
            // and the delete needs a Yes answer.
            var note = gridView1.GetFocusedRow() as MapNotes;
            if (note == null || MessageHelper.Show(MessageHelper.Messages.DeleteConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            note.Delete();
            LoadNotes();
        }
    }
}
