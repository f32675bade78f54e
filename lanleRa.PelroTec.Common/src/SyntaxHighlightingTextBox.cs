/*
 * Written for the build from its callers: the script and query editor. A RichTextBox that paints
 * the keywords of its TypeOfSyntax (SQL, C#, VB.NET) blue whenever its text changes or ForceColor
 * is called; PlainText paints nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Common
{
    /// <summary>
    /// Keywords are coloured through the selection: each repaint selects ranges of text, sets
    /// SelectionColor on them, and then puts the user's selection back.
    /// </summary>
    public class SyntaxHighlightingTextBox : RichTextBox
    {
        public enum SyntaxType
        {
            PlainText,
            SQL,
            CSharp,
            VbNet
        }

        /// <summary>
        /// Each SyntaxType value has an entry, so the lookup in ForceColor always finds a list.
        /// PlainText's list is empty, so no regex runs for it.
        /// </summary>
        private static readonly Dictionary<SyntaxType, string[]> Keywords = new Dictionary<SyntaxType, string[]>
        {
            { SyntaxType.PlainText, new string[0] },
            { SyntaxType.SQL, "select from where and or not in is null insert into values update set delete join inner left right outer on group by order having as distinct top union exec declare begin end case when then else".Split(' ') },
            { SyntaxType.CSharp, "using namespace class public private protected internal static void return if else for foreach while do switch case break continue new null true false string int bool double decimal object var this base try catch finally throw".Split(' ') },
            { SyntaxType.VbNet, "imports namespace class public private protected friend shared sub function end return if then else elseif for each next while do loop select case dim as new nothing true false string integer boolean double decimal object me mybase try catch finally throw and or not".Split(' ') }
        };

        private SyntaxType _typeOfSyntax = SyntaxType.PlainText;
        /// <summary>
        /// Guards against re-entry: if recolouring raises TextChanged, the nested ForceColor call
        /// returns at once instead of repainting again.
        /// </summary>
        private bool _painting;

        /// <summary>
        /// When false, keywords match in any case, so with SQL both "SELECT" and "Select" turn
        /// blue.
        /// </summary>
        public bool CaseSensitive { get; set; }

        public bool FilterAutoComplete { get; set; }

        public int MaxUndoRedoSteps { get; set; }

        public SyntaxType TypeOfSyntax
        {
            get { return _typeOfSyntax; }
            // Setting the syntax repaints at once, so switching to PlainText turns every keyword
            // back to the fore colour.
            set { _typeOfSyntax = value; ForceColor(); }
        }

        /// <summary>
        /// Repaints the whole text: black, then the keywords of the current syntax blue. The caret
        /// and selection are kept.
        /// </summary>
        public void ForceColor()
        {
            if (_painting)
                return;
            _painting = true;
            // The selection is saved before SelectAll so the finally block can restore it, even
            // when painting throws.
            int start = SelectionStart, length = SelectionLength;
            try
            {
                SelectAll();
                SelectionColor = ForeColor;
                string[] words = Keywords[_typeOfSyntax];
                if (words.Length != 0)
                {
                    var options = CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase;
                    // Each keyword is wrapped in \b, so "selected" does not colour "select". The
                    // listed keywords hold only letters, so they join into the pattern without
                    // escaping.
                    foreach (Match m in Regex.Matches(Text, @"\b(" + string.Join("|", words) + @")\b", options))
                    {
                        Select(m.Index, m.Length);
                        SelectionColor = Color.Blue;
                    }
                }
            }
            finally
            {
                Select(start, length);
                _painting = false;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Painting runs before the base raises TextChanged, so handlers see the text already
            // coloured.
            ForceColor();
            base.OnTextChanged(e);
        }
    }
}
