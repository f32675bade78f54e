/*
 * Base window that loads or creates the current user's saved options for the concrete form type on
 * Load and routes F1 help requests to the help helper. Options are keyed by the derived type's
 * full name, so every subclass gets its own UserFormOption, which is added to Setup.User's list
 * and saved with that user; User.Save drops any option left without details. When a mouse button
 * is held, help targets the nearest named control under the cursor, otherwise the whole form.
 * Online or local help is chosen by Setup.Instance.HelpOption.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine
{
    public class PelroTecXtraForm : DevExpress.XtraEditors.XtraForm
    {
        private UserFormOption _userFormOption;
        private int _helpContextKey;
        private System.ComponentModel.IContainer components = null;

        [Category("Misc"), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(0),
        Description("Help & Manual Context Number")]
        public int HelpContextKey { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UserFormOption UserOptions
        {
            get { return _userFormOption; }
            set { _userFormOption = value; }
        }

        public bool  SafeClose { get; set; }

        public PelroTecXtraForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Tests only the top-left corner against each screen's working area. Example: a form at
        /// (-50, 10) on a single screen starting at (0, 0) returns false even if most of the form
        /// is visible.
        /// </summary>
        public bool IsOnScreen()
        {
            foreach (Screen screen in Screen.AllScreens)
            {
                Point pt = new Point(Left, Top);
                if (screen.WorkingArea.Contains(pt)) {return true;}       
            }

            return false;
        }

        private void PelroTecXtraForm_Load(object sender, EventArgs e)
        {
            // The login window is shown before any user exists.
            if (Setup.User == null) return;
            // Looks up by GetType().FullName, so a form derived from this class uses its own
            // type's name, not this base class's name.
            if (Setup.User.UserFormOptions.Any(x => x.FormNameSpace == GetType().FullName))
            {
                _userFormOption = Setup.User.UserFormOptions.First(x => x.FormNameSpace == GetType().FullName);
            }
            else
            {
                _userFormOption = new UserFormOption
                {
                    FormNameSpace = GetType().FullName,
                    User = Setup.User,
                    FormOptionDetails = new List<UserFormOptionDetail>()
                };

                Setup.User.UserFormOptions.Add(UserOptions);
            }
        }

        private void PelroTecXtraForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Control.MouseButtons reports the buttons held at the moment of the request; with
            // none held, the help call receives no control.
            if (Control.MouseButtons != MouseButtons.None)
            {
                Point clientPoint = this.PointToClient(hlpevent.MousePos);
                Control control = GetControl(FindChildAtPoint(this, clientPoint));

                if (Setup.Instance.HelpOption == "Online")
                    Setup.HelpHelper.ShowHelpOnline(this, control, hlpevent.MousePos);
                else
                    Setup.HelpHelper.ShowHelp(this, control, hlpevent.MousePos);
            }
            else
            {
                if (Setup.Instance.HelpOption == "Online")
                    Setup.HelpHelper.ShowHelpOnline(this, null, hlpevent.MousePos);
                else
                    Setup.HelpHelper.ShowHelp(this, null, hlpevent.MousePos);
            }
        }

        private Control FindChildAtPoint(Control parent, Point pt)
        {
            Control child = parent.GetChildAtPoint(pt);

            if (child == null)
            {
                return parent;
            }

            // GetChildAtPoint expects coordinates relative to the parent, so subtracting the
            // child's Location rebases them. Example: point (120, 80) with a child at (100, 50)
            // becomes (20, 30) inside that child; recursion ends at the deepest control with
            // nothing under the point.
            Point ptNew = new Point(pt.X - child.Location.X,
                                        pt.Y - child.Location.Y);

            return FindChildAtPoint(child, ptNew);
        }

        /// <summary>
        /// Climbs the parents to the nearest control that has a Name; if none has one, the topmost
        /// control reached is returned.
        /// </summary>
        private Control GetControl(Control control)
        {
            if (!string.IsNullOrEmpty(control.Name))
            {
                return control;
            }

            if (control.Parent != null)
            {
                return GetControl(control.Parent);
            }

            return control;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PelroTecXtraForm));
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 262);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PelroTecXtraForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PelroTecXtraForm";
            this.Load += new System.EventHandler(this.PelroTecXtraForm_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PelroTecXtraForm_HelpRequested);
            this.ResumeLayout(false);
        }

    }
}
