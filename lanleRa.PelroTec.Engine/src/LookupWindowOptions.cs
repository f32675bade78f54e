/*
 * Holds the per-target and per-column settings that a lookup dialog uses. ReturnToTextBoxOption
 * binds one target control to a column position of the picked row. The control can be a WinForms
 * TextBox or RichTextBox, or a DevExpress TextEdit or LookUpEdit. ColumnOption names a column with
 * its caption and visibility. Each constructor fills exactly one control field, and UpdateValue
 * and InsertValue then write to whichever control is set.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace lanleRa.PelroTec.Engine
{

    /// <summary>
    /// Wraps one target control; the four constructor overloads choose which control field is
    /// filled and leave the other three null.
    /// </summary>
    public class ReturnToTextBoxOption
    {
        private TextBox _returnToTextBox;
        private RichTextBox _returnToRichText;
        private TextEdit _returnToTextEdit;
        private LookUpEdit _returnToLookupEdit;
        /// <summary>
        /// Column position in the selected lookup row whose value goes to the target. InsertValue
        /// also uses it as a character index.
        /// </summary>
        private int _sourceColumnToReturnPostition;


        public TextBox ReturnToTextBox
        {
            get { return _returnToTextBox; }
        }

        /// <summary>
        /// The rich text, TextEdit and LookUpEdit targets have public setters, so more than one
        /// control field can be set after construction. ReturnToTextBox has no setter and is fixed
        /// by its constructor.
        /// </summary>
        public RichTextBox ReturnToRichText
        {
            get { return _returnToRichText; }
            set { _returnToRichText = value; }
        }
        public TextEdit ReturnToTextEdit
        {
            get { return _returnToTextEdit; }
            set { _returnToTextEdit = value; }
        }
        public LookUpEdit ReturnToLookUpEdit
        {
            get { return _returnToLookupEdit; }
            set { _returnToLookupEdit = value; }
        }
        
      public int SourceColumnToReturnPostition
        {
            get { return _sourceColumnToReturnPostition; }
        }


        public ReturnToTextBoxOption(TextEdit returnToTextBox, int sourceColumnToReturnPostition)
        {
            _returnToTextEdit = returnToTextBox;
            _sourceColumnToReturnPostition = sourceColumnToReturnPostition;
        }

        public ReturnToTextBoxOption(TextBox returnToTextBox, int sourceColumnToReturnPostition)
        {
            _returnToTextBox = returnToTextBox;
            _sourceColumnToReturnPostition = sourceColumnToReturnPostition;
        }

        public ReturnToTextBoxOption(RichTextBox returnToTextBox, int sourceColumnToReturnPostition)
        {
            _returnToRichText = returnToTextBox;
            _sourceColumnToReturnPostition = sourceColumnToReturnPostition;
        }

        public ReturnToTextBoxOption(LookUpEdit returnToTextBox, int sourceColumnToReturnPositon)
        {
            _returnToLookupEdit = returnToTextBox;
            _sourceColumnToReturnPostition = sourceColumnToReturnPositon; 
        }

        /// <summary>
        /// Writes only to the first non-null target, checked in the order TextBox, RichTextBox,
        /// TextEdit, LookUpEdit. For example, if an option built with a TextBox later has
        /// ReturnToTextEdit set, only the TextBox receives the value.
        /// </summary>
        public void UpdateValue(string value)
        {
            if (ReturnToTextBox != null)
            {
                _returnToTextBox.Text = value;
            }
            else if (ReturnToRichText != null)
            {
                _returnToRichText.Text = value;
            }
            else if (ReturnToTextEdit != null)
            {
                _returnToTextEdit.Text = value;
            }
            else if (ReturnToLookUpEdit != null)
            {
                // The LookUpEdit is written through SelectedText rather than Text, unlike the
                // other three targets.
                _returnToLookupEdit.SelectedText = value;
            }

        }     

        /// <summary>
        /// Follows the same first-non-null order as UpdateValue and passes
        /// SourceColumnToReturnPostition as the character index into the current text.
        /// string.Insert throws ArgumentOutOfRangeException when that index is past the text
        /// length, for example index 5 on a 3-character text.
        /// </summary>
        public void InsertValue(string value)
        {
            if (ReturnToTextBox != null) {
                _returnToTextBox.Text = _returnToTextBox.Text.Insert(SourceColumnToReturnPostition, value);
            } else if(ReturnToRichText != null){
             _returnToRichText.Text = _returnToRichText.Text.Insert(SourceColumnToReturnPostition, value);
            } else if(ReturnToTextEdit != null)
            {
             _returnToTextEdit.Text = _returnToTextEdit.Text.Insert(SourceColumnToReturnPostition, value);   
            } else if (ReturnToLookUpEdit != null)
            {
                _returnToLookupEdit.SelectedText = _returnToLookupEdit.SelectedText.Insert(SourceColumnToReturnPostition, value);
            }
            
        }

    }

    /// <summary>
    /// One column of the lookup list: the column name, the caption shown for it, and whether it is
    /// visible.
    /// </summary>
    public class ColumnOption
    {
        /// <summary>
        /// Positions of the technical name and the display name in an entity lookup table.
        /// </summary>
        public enum Positions
        {
            Technical = 0,
            DisplayName = 1
        }

        private string _columnName;
        private string _columnDescription;
        private bool _visible;

        public string ColumnName
        {
            get { return _columnName; } 
        }
        public string ColumnDescription
        {
            get { return _columnDescription; } 
        }
        public bool Visible
        {
            get { return _visible; } 
        }

        public ColumnOption(string columnName, string columnDescription) : this(columnName, columnDescription, true)
        {
        }

        public ColumnOption(string columnName, string columnDescription, bool visible)
        {
            _columnDescription = columnDescription;
            _columnName = columnName;
            _visible = visible;
        }
    }


}
