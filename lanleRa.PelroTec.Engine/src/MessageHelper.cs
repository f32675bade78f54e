/*
 * Looks up numbered message texts, optionally fills in replacement values, and shows them in
 * DevExpress message boxes under the caption "PelroTec". Some overloads also write the message
 * to the event log before showing it. The id-based Show overloads store the id in the shared
 * _messageID field before calling a private GetMessage overload, which reads that field.
 * ShowDetail builds its own modal form instead, kept in the static frm field, with bottom-row
 * buttons and a details toggle. The click handlers resize that form and swap the details text box
 * in and out. Every lookup catches any exception and returns an empty string, or the text as far
 * as it got.
 */
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Provides a Helper class for displaying system messages and logging them to the event log.
    /// </summary>
    public static class MessageHelper
    {
        /// <summary>
        /// Ids of installed messages (InstallMessages) under the names the screens call them by.
        /// </summary>
        public static class MessageInformationCode
        {
            public const int ExceptionErrorPleaseSupplyAFile = 198;
            public const int ExportCompletedSuccessfully = 199;
        }

        /// <summary>
        /// Ids of installed messages (InstallMessages) under the names the CRM connector calls them by.
        /// </summary>
        public static class MessageCode
        {
            public const int NotAllFieldsCompleted = 203;
            public const int DeletesWillOnlyHappenIfProcessed = 343;
            public const int YouHaveSelectedLinesForDeletionDoYouWantToProceed = 344;
            public const int SourceTablesChangedBeforePublishingToChangeDataSourceWhenReorderingLinesTheChangesWillNotSave = 345;
        }

        public static class Messages
        {
            public const int DeleteConfirmation = 24;
            public const int ColumnInUse = 81;
        }

        /// <summary>
        /// Id used by the parameterless and replacement GetMessage helpers; every id-based caller
        /// assigns it immediately before calling them, since those helpers take no id argument.
        /// </summary>
        private static int _messageID;
        /// <summary>
        /// Caption used by every XtraMessageBox call; the ShowDetail forms set the same text
        /// directly.
        /// </summary>
        private static string _messageBoxName = "PelroTec";

        /// <summary>
        /// Dialog built by the most recent ShowDetail call; the Add*Button helpers and all click
        /// handlers act on whatever form this field holds when they run.
        /// </summary>
        private static XtraForm frm;
        /// <summary>
        /// Technical text copied into a new read-only text box each time the details section is
        /// expanded.
        /// </summary>
        private static string detailsStore = string.Empty;
        /// <summary>
        /// Details text box currently on the form, kept so the hide handler can remove that same
        /// instance.
        /// </summary>
        private static TextBox txt;

        /// <summary>
        /// Shows the message to the user
        /// </summary>
        /// <param name="messageID">message ID</param>
        /// <param name="buttons">MessageBoxButtons</param>
        /// <param name="icon">MessageBoxIcon</param>
        /// <returns>DialogResult</returns>
        public static DialogResult Show(int messageID, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            _messageID = messageID;
            // Trim strips surrounding whitespace from the stored text; if the lookup fails,
            // GetMessage returns an empty string and the box shows no message text.
            return XtraMessageBox.Show(DevExpress.LookAndFeel.UserLookAndFeel.Default, GetMessage().Trim(), _messageBoxName, buttons, icon);
        }

        /// <summary>
        /// Shows the message to the user
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="buttons">MessageBoxButtons</param>
        /// <param name="icon">MessageBoxIcon</param>
        /// <returns>DialogResult</returns>
        public static DialogResult Show(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // The caller's text is shown exactly as given, with no lookup and no trimming, and
            // this call passes no look-and-feel argument.
            return XtraMessageBox.Show(message, _messageBoxName, buttons, icon);
        }



        /// <summary>
        /// Shows the message to the user and logs the specified message to the event log
        /// </summary>
        /// <param name="messageID">Message ID to show</param>
        /// <param name="buttons">MessageBoxButtons</param>
        /// <param name="icon">MessageBoxIcon</param>
        /// <param name="logError">if set to <c>true</c> error is logged.</param>
        /// <param name="technicalError">The technical error.</param>
        /// <returns></returns>
        public static DialogResult Show(int messageID,
                                        MessageBoxButtons buttons, 
                                        MessageBoxIcon icon, 
                                        bool logError, 
                                        string technicalError)
        {
            _messageID = messageID;

            // Logging happens before the dialog opens, so the entry is written whatever the user
            // clicks.
            if (logError)
            {
                // The event log entry is the looked-up message, a newline, then the technical
                // error; only the message part is shown to the user.
                EventLogHelper.Entry(GetMessage().Trim() + Environment.NewLine + technicalError, EventLogEntryType.Error);
                
            }

            return XtraMessageBox.Show(DevExpress.LookAndFeel.UserLookAndFeel.Default, GetMessage().Trim(), _messageBoxName, buttons, icon);
        }

        /// <summary>
        /// Shows the message to the user with a replacement value.
        /// </summary>
        /// <param name="messageId">The message id.</param>
        /// <param name="buttons">MessageBoxButtons</param>
        /// <param name="icon">MessageBoxIcon</param>
        /// <param name="logError">if set to <c>true</c> error is logged.</param>
        /// <param name="technicalError">The technical error.</param>
        /// <param name="replacement1">The replacement1.</param>
        /// <returns></returns>
        public static DialogResult Show(int messageId, 
                        MessageBoxButtons buttons, 
                        MessageBoxIcon icon,
                        bool logError,
                        string technicalError,
                        string replacement1)
        {
            _messageID = messageId;

            if (logError)
            {
                // The replacement is formatted into the text twice, once for the log entry and
                // once for the box, so both show the same filled-in message.
                EventLogHelper.Entry(GetMessage(replacement1).Trim() + Environment.NewLine + technicalError, EventLogEntryType.Error);
            }

            return XtraMessageBox.Show(DevExpress.LookAndFeel.UserLookAndFeel.Default, GetMessage(replacement1).Trim(), _messageBoxName, buttons, icon);
        }


        /// <summary>
        /// Shows the message to the user with a replacement value.
        /// </summary>
        /// <param name="messageID">The message id.</param>
        /// <param name="buttons">MessageBoxButtons</param>
        /// <param name="icon">MessageBoxIcon</param>
        /// <param name="replacement1">The replacement1.</param>
        /// <returns></returns>
        public static DialogResult Show(int messageID, 
                                        MessageBoxButtons buttons, 
                                        MessageBoxIcon icon,  
                                        string replacement1)
        {
            _messageID = messageID;
            
            // The replacement fills the {0} placeholder through string.Format; a template with any
            // other brace pattern makes Format throw, and the caught exception leaves an empty
            // message.
            return XtraMessageBox.Show(DevExpress.LookAndFeel.UserLookAndFeel.Default, GetMessage(replacement1).Trim(), _messageBoxName, buttons, icon);
        }

        /// <summary>
        /// Shows the message to the user with a replacement list.
        /// </summary>
        /// <param name="messageID">The message id.</param>
        /// <param name="buttons">MessageBoxButtons</param>
        /// <param name="icon">MessageBoxIcon</param>
        /// <param name="replacements">replacement list.</param>
        /// <returns></returns>
        public static DialogResult Show(int messageID,
                                        MessageBoxButtons buttons,
                                        MessageBoxIcon icon,
                                        List<string> replacements)
        {
            _messageID = messageID;

            // Each list entry replaces its literal index token, e.g. "Copy {0} to {1}" with
            // ["a.txt", "b"] gives "Copy a.txt to b"; tokens with no matching entry stay in the
            // text unchanged.
            return XtraMessageBox.Show(DevExpress.LookAndFeel.UserLookAndFeel.Default, GetMessage(replacements).Trim(), _messageBoxName, buttons, icon);
        }


        /// <summary>
        /// Shows the detail (like Message Box)
        /// </summary>
        /// <param name="messageID">message id</param>
        /// <param name="buttons">buttons</param>
        /// <param name="icon">icon</param>
        /// <param name="details">technical details</param>
        /// <returns>DialogResult</returns>
        public static DialogResult ShowDetail(int messageID, MessageBoxButtons buttons, MessageBoxIcon icon, string details)
        {
            // The id must be stored before the label below calls GetMessage, which reads it from
            // this field.
            _messageID = messageID;
            // Kept in a static field because the details click handler runs later and has no other
            // route to this text.
            detailsStore = details;
            
            // basic dialogue
            frm = new XtraForm()
            {
                Size = new Size(510, 195),
                Text = "PelroTec",
                ShowInTaskbar = false,
                ControlBox = false,
                FormBorderStyle = FormBorderStyle.FixedDialog
            };

            // Makes the form follow the application's default DevExpress skin, like the
            // XtraMessageBox overloads.
            frm.LookAndFeel.UseDefaultLookAndFeel = true;

            // image
            PictureBox pic = new PictureBox()
            {
                Location = new Point(8, 16),
            };

            // Information, Error/Stop and Warning share values with Asterisk, Hand and
            // Exclamation, so these four cases plus None cover every MessageBoxIcon value.
            switch (icon)
            {
                case MessageBoxIcon.Asterisk:
                    pic.Size = new Size(SystemIcons.Asterisk.Width, SystemIcons.Asterisk.Height);
                    pic.Image = SystemIcons.Asterisk.ToBitmap();
                    break;
                case MessageBoxIcon.Hand: // Stop/Error
                    pic.Size = new Size(SystemIcons.Error.Width, SystemIcons.Error.Height);
                    pic.Image = SystemIcons.Error.ToBitmap();
                    break;
                case MessageBoxIcon.Exclamation:
                    pic.Size = new Size(SystemIcons.Exclamation.Width, SystemIcons.Exclamation.Height);
                    pic.Image = SystemIcons.Exclamation.ToBitmap();
                    break;
                case MessageBoxIcon.Question:
                    pic.Size = new Size(SystemIcons.Question.Width, SystemIcons.Question.Height);
                    pic.Image = SystemIcons.Question.ToBitmap();
                    break;
                // With no icon the picture box shrinks to nothing, but the label still starts at x
                // 88, so the text stays indented.
                case MessageBoxIcon.None:
                    pic.Size = new Size(0, 0);
                    break;
            }

            frm.Controls.Add(pic);

            // label
            Label lbl = new Label()
            {
                Text = GetMessage().Trim(),
                Location = new Point(88, 8)
            };
            // Set after the initializer; 88 + 400 puts the label's right edge at 488, inside the
            // 510-pixel-wide form.
            lbl.Size = new Size(400, 88);
            frm.Controls.Add(lbl);

            // 'more' button
            SimpleButton btnDetail = new SimpleButton()
            {
                Name = "btnDetail",
                Text = "View Details",
                Size = new Size(90, 23),
                Location = new Point(8, 115),
                Image = Properties.Resources.down1,
                Anchor = AnchorStyles.Bottom
            };
            // The details button starts on the expand handler; the two handlers then swap places
            // on every click.
            btnDetail.Click += new EventHandler(btnDetail_Click);

            frm.Controls.Add(btnDetail);
            
            // dialogue buttons
            switch (buttons)
            {
                 // Buttons are 72 wide and set 80 apart, right-aligned so the last one ends at 422
                 // + 72 = 494; two-button sets start at 342, three-button sets at 262.
                 case MessageBoxButtons.AbortRetryIgnore:
                    AddAbortButton(262);
                    AddRetryButton(342);
                    AddIgnoreButton(422);
                    break;
                 case MessageBoxButtons.OK:
                    AddOKButton(422);
                    break;
                 case MessageBoxButtons.OKCancel:
                    AddOKButton(342);
                    AddCancelButton(422);
                    break;
                 case MessageBoxButtons.RetryCancel:
                    AddRetryButton(342);
                    AddCancelButton(422);
                    break;
                 case MessageBoxButtons.YesNo:
                    AddYesButton(342);
                    AddNoButton(422);
                    break;
                 case MessageBoxButtons.YesNoCancel:
                    AddYesButton(262);
                    AddNoButton(342);
                    AddCancelButton(422);
                    break;
            }

            // Centered on the screen rather than on a parent, because ShowDialog gets no owner.
            frm.StartPosition = FormStartPosition.CenterScreen;

            // Blocks until a button closes the form and returns that button's DialogResult; with
            // ControlBox off there is no title-bar close button.
            DialogResult result = frm.ShowDialog();
            if (pic.Image != null)
                pic.Image.Dispose();
            frm.Dispose();
            return result;
        }

        /// <summary>
        /// Shows the detail (like Message Box)
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="buttons">buttons</param>
        /// <param name="icon">icon</param>
        /// <param name="details">technical details</param>
        /// <returns>DialogResult</returns>
        public static DialogResult ShowDetail(string message, MessageBoxButtons buttons, MessageBoxIcon icon, string details)
        {
            // The text is given directly, so _messageID is neither read nor changed here; the rest
            // of the layout matches the id-based ShowDetail.
            detailsStore = details;

            // basic dialogue
            frm = new XtraForm()
            {
                Size = new Size(510, 195),
                Text = "PelroTec",
                ShowInTaskbar = false,
                ControlBox = false,
                FormBorderStyle = FormBorderStyle.FixedDialog
            };

            frm.LookAndFeel.UseDefaultLookAndFeel = true;

            // image
            PictureBox pic = new PictureBox()
            {
                Location = new Point(8, 16),
            };

            // Same icon mapping as the id-based overload; both must be changed together to keep
            // the dialogs identical.
            switch (icon)
            {
                case MessageBoxIcon.Asterisk:
                    pic.Size = new Size(SystemIcons.Asterisk.Width, SystemIcons.Asterisk.Height);
                    pic.Image = SystemIcons.Asterisk.ToBitmap();
                    break;
                case MessageBoxIcon.Hand: // Stop/Error
                    pic.Size = new Size(SystemIcons.Error.Width, SystemIcons.Error.Height);
                    pic.Image = SystemIcons.Error.ToBitmap();
                    break;
                case MessageBoxIcon.Exclamation:
                    pic.Size = new Size(SystemIcons.Exclamation.Width, SystemIcons.Exclamation.Height);
                    pic.Image = SystemIcons.Exclamation.ToBitmap();
                    break;
                case MessageBoxIcon.Question:
                    pic.Size = new Size(SystemIcons.Question.Width, SystemIcons.Question.Height);
                    pic.Image = SystemIcons.Question.ToBitmap();
                    break;
                case MessageBoxIcon.None:
                    pic.Size = new Size(0, 0);
                    break;
            }

            frm.Controls.Add(pic);

            // label
            Label lbl = new Label()
            {
                Text = message,
                Location = new Point(88, 8)
            };
            lbl.Size = new Size(400, 88);
            frm.Controls.Add(lbl);

            // 'more' button
            SimpleButton btnDetail = new SimpleButton()
            {
                Name = "btnDetail",
                Text = "View Details",
                Size = new Size(90, 23),
                Location = new Point(8, 115),
                Image = Properties.Resources.down1,
                Anchor = AnchorStyles.Bottom
            };
            btnDetail.Click += new EventHandler(btnDetail_Click);

            frm.Controls.Add(btnDetail);

            // dialogue buttons
            switch (buttons)
            {
                // Same button layout as the id-based overload: 72-wide buttons, 80 apart, the last
                // one ending at x 494.
                case MessageBoxButtons.AbortRetryIgnore:
                    AddAbortButton(262);
                    AddRetryButton(342);
                    AddIgnoreButton(422);
                    break;
                case MessageBoxButtons.OK:
                    AddOKButton(422);
                    break;
                case MessageBoxButtons.OKCancel:
                    AddOKButton(342);
                    AddCancelButton(422);
                    break;
                case MessageBoxButtons.RetryCancel:
                    AddRetryButton(342);
                    AddCancelButton(422);
                    break;
                case MessageBoxButtons.YesNo:
                    AddYesButton(342);
                    AddNoButton(422);
                    break;
                case MessageBoxButtons.YesNoCancel:
                    AddYesButton(262);
                    AddNoButton(342);
                    AddCancelButton(422);
                    break;
            }

            frm.StartPosition = FormStartPosition.CenterScreen;

            DialogResult result = frm.ShowDialog();
            if (pic.Image != null)
                pic.Image.Dispose();
            frm.Dispose();
            return result;
        }

        #region Helpers

        /// <summary>
        /// Each Add*Button helper adds one bottom-row button to frm at the given x and y 115, so
        /// frm must already hold the dialog under construction.
        /// </summary>
        private static void AddAbortButton(int pos)
        {
            SimpleButton btnAbort = new SimpleButton()
            {
                Name = "btnAbort",
                Text = "&Abort",
                Size = new Size(72, 23),
                Location = new Point(pos, 115),                
                DialogResult = DialogResult.Abort,
                Anchor = AnchorStyles.Bottom
            };

            frm.Controls.Add(btnAbort);
            // The button's DialogResult is what ShowDialog returns; btn_Click then closes the
            // form.
            btnAbort.Click += new EventHandler(btn_Click);
        }
        private static void AddRetryButton(int pos)
        {
            SimpleButton btnRetry = new SimpleButton()
            {
                Name = "btnRetry",
                Text = "&Retry",
                Size = new Size(72, 23),
                Location = new Point(pos, 115),                
                DialogResult = DialogResult.Retry,
                Anchor = AnchorStyles.Bottom
            };

            frm.Controls.Add(btnRetry);
            btnRetry.Click += new EventHandler(btn_Click);
        }
        private static void AddIgnoreButton(int pos)
        {
            SimpleButton btnIgnore = new SimpleButton()
            {
                Name = "btnIgnore",
                Text = "&Ignore",
                Size = new Size(72, 23),
                Location = new Point(pos, 115),                
                DialogResult = DialogResult.Ignore,
                Anchor = AnchorStyles.Bottom
            };

            frm.Controls.Add(btnIgnore);
            btnIgnore.Click += new EventHandler(btn_Click);
        }
        private static void AddOKButton(int pos)
        {
            SimpleButton btnOK = new SimpleButton()
            {
                Name = "btnOK",
                Text = "&OK",
                Size = new Size(72, 23),
                Location = new Point(pos, 115),                
                DialogResult = DialogResult.OK,
                Anchor = AnchorStyles.Bottom
            };

            frm.Controls.Add(btnOK);
            btnOK.Click += new EventHandler(btn_Click);
        }
        private static void AddCancelButton(int pos)
        {
            SimpleButton btnCancel = new SimpleButton()
            {
                Name = "btnCancel",
                Text = "&Cancel",
                Size = new Size(72, 23),
                Location = new Point(pos, 115),                
                DialogResult = DialogResult.Cancel,
                Anchor = AnchorStyles.Bottom
            };

            frm.Controls.Add(btnCancel);
            btnCancel.Click += new EventHandler(btn_Click);
        }
        private static void AddYesButton(int pos)
        {
            SimpleButton btnYes = new SimpleButton()
            {
                Name = "btnYes",
                Text = "&Yes",
                Size = new Size(72, 23),
                Location = new Point(pos, 115),
                DialogResult = DialogResult.Yes,
                Anchor = AnchorStyles.Bottom
            };

            frm.Controls.Add(btnYes);
            btnYes.Click += new EventHandler(btn_Click);
        }
        private static void AddNoButton(int pos)
        {
            SimpleButton btnNo = new SimpleButton()
            {
                Name = "btnNo",
                Text = "&No",
                Size = new Size(72, 23),
                Location = new Point(pos, 115),
                DialogResult = DialogResult.No,
                Anchor = AnchorStyles.Bottom
            };

            frm.Controls.Add(btnNo);
            btnNo.Click += new EventHandler(btn_Click);
        }

        /// <summary>
        /// Shared by every dialog-result button; it closes the form held in frm, which is the
        /// dialog currently open.
        /// </summary>
        private static void btn_Click(object sender, EventArgs e)
        {
            frm.Close();
        }

        /// <summary>
        /// Grows the form from 195 to 330 pixels tall and adds a fresh read-only text box filled
        /// from detailsStore.
        /// </summary>
        private static void btnDetail_Click(object sender, EventArgs e)
        {
            // Bottom-anchored controls keep their distance to the bottom edge, so the 135-pixel
            // growth moves the y-115 buttons to y 250, just below the text box, which ends at 120
            // + 128 = 248.
            frm.Size = new Size(510, 330);
            // A new text box is created on every expand; the hide handler removes the previous
            // one, so only one is on the form at a time.
            txt = new TextBox()
            {
                Multiline = true,
                ScrollBars = ScrollBars.Both,
                Text = detailsStore,
                Size = new Size(488, 128),
                Location = new Point(8, 120),
                ReadOnly = true,
                AutoSize = false
            };

            frm.Controls.Add(txt);

            // The sender is the details button itself; delegates to the same static method compare
            // equal, so the -= below detaches the handler that was attached with a separate new
            // EventHandler.
            SimpleButton btnDetail = (SimpleButton)sender;
            btnDetail.Text = "Hide Details";
            btnDetail.Image = Properties.Resources.up;
            // remove the first event handler
            btnDetail.Click -= new EventHandler(btnDetail_Click);
            // add second event handler
            btnDetail.Click += new EventHandler(btnHideDetail_Click);
        }

        /// <summary>
        /// Reverses the expand handler: removes the text box, restores the 195-pixel height (moving
        /// bottom-anchored buttons back to y 115) and re-arms the expand handler.
        /// </summary>
        private static void btnHideDetail_Click(object sender, EventArgs e)
        {
            // Removes the instance held in txt, which is the box added by the last expand.
            frm.Controls.Remove(txt);
            txt.Dispose();
            frm.Size = new Size(510, 195);

            SimpleButton btnDetail = (SimpleButton)sender;
            btnDetail.Text = "Show Details";
            btnDetail.Image = Properties.Resources.down1;
            // remove the second event handler
            btnDetail.Click -= new EventHandler(btnHideDetail_Click);
            // add first event handler
            btnDetail.Click += new EventHandler(btnDetail_Click);
        }

        /// <summary>
        /// Reads the id from _messageID, so callers must assign that field first; any exception
        /// from the lookup yields an empty string.
        /// </summary>
        private static string GetMessage()
        {
            string sMessage = string.Empty;

            try
            {
                return PelroTecMessage.GetMessage(_messageID);
            }
            catch (Exception)
            {
                return sMessage;
            }
        }

        /// <summary>
        /// Replaces literal "{0}", "{1}", … tokens one index at a time, so braces outside those
        /// tokens need no escaping, unlike the string.Format overloads.
        /// </summary>
        private static string GetMessage(List<string> replacements)
        {
            string sMessage = string.Empty;

            try
            {
                sMessage = PelroTecMessage.GetMessage(_messageID);

                // Entries are applied in list order; a replacement value that itself contains a
                // later token, e.g. "{1}", would be replaced again on a later pass.
                for (int i = 0; i < replacements.Count; i++)
                {
                    sMessage = sMessage.Replace("{" + i + "}", replacements[i]);
                }

                return sMessage;
            }
            catch (Exception)
            {
                // If an exception occurs after the lookup, the text as far as it was processed is
                // returned; if the lookup itself fails, the result is empty.
                return sMessage;
            }
        }

        /// <summary>
        /// Uses string.Format, so the template's {0} is filled and "{{" or "}}" turn into single
        /// braces; a format error returns an empty string.
        /// </summary>
        private static string GetMessage(string replacement1)
        {
            string sMessage = string.Empty;

            try
            {
                return string.Format(PelroTecMessage.GetMessage(_messageID), replacement1);
            }
            catch (Exception)
            {
                return sMessage;
            }
        }

        /// <summary>
        /// Gets the message for the specified message ID.
        /// </summary>
        /// <param name="messageID">Message ID</param>
        /// <returns></returns>
        public static string GetMessage(int messageID)
        {
            // Public lookup by explicit id; it leaves _messageID untouched, so it does not
            // interfere with the Show overloads.
            string sMessage = string.Empty;

            try
            {
                // Any exception from the lookup is swallowed, and callers get an empty string
                // instead.
                return PelroTecMessage.GetMessage(messageID);
            }
            catch (Exception)
            {
                return sMessage;
            }
        }

		/// <summary>
		/// Public form of the single-replacement lookup, taking the id as a parameter instead of
		/// reading _messageID.
		/// </summary>
		public static string GetMessage(int messageID, string replacement1)
        {
            string sMessage = string.Empty;

            try
            {
                // A template with "{1}" or higher has no matching argument, so Format throws and
                // the caught exception returns an empty string.
                return string.Format(PelroTecMessage.GetMessage(messageID), replacement1);
            }
            catch (Exception)
            {
                return sMessage;
            }
        }

        /// <summary>
        /// Fills the {0} and {1} placeholders, e.g. "Copy {0} to {1}" with "a.txt" and "b" gives
        /// "Copy a.txt to b".
        /// </summary>
        public static string GetMessage(int messageID, string replacement1, string replacement2)
        {
            string sMessage = string.Empty;

            try
            {
                // A null replacement is formatted as an empty string; a malformed template or a
                // higher placeholder index returns an empty string through the catch.
                return string.Format(PelroTecMessage.GetMessage(messageID), replacement1, replacement2);
            }
            catch (Exception)
            {
                return sMessage;
            }
        }
        #endregion Helpers
    }
}
