/*
 * Describes a lookup dialog: its window and list titles, the columns it shows, the controls that
 * receive values from the picked row, and an optional sort column. Each subclass supplies the rows
 * through GetData.
 */
using System.Collections.Generic;
using System.Data;

namespace lanleRa.PelroTec.Engine
{
    public abstract class LookupOption
    {
        private List<ReturnToTextBoxOption> _returnToOptions;
        private string _windowTitle;
        public List<ColumnOption> _columnOptions;
        private string _listTitle;
        private int _column1Width;
        private int _column2Width;
        public string _sortByColumn;

        public List<ReturnToTextBoxOption> ReturnToOptions
        {
            get { return _returnToOptions; }
        }
        public List<ColumnOption> ColumnOption
        {
            get { return _columnOptions; }
        }
        public string WindowTitle
        {
            get { return _windowTitle; }
        }
        public string ListTitle
        {
            get { return _listTitle; }
        }

        public LookupOption(string windowTitle, string listTitle, List<ReturnToTextBoxOption> returnToOptions, List<ColumnOption> columnOptions, string sortByColumn = null)
        {
            _windowTitle = windowTitle;
            _listTitle = listTitle;
            _returnToOptions = returnToOptions;
            _columnOptions = columnOptions;
            // An empty sort column counts as none, so _sortByColumn stays null unless a real name
            // is passed.
            if (!string.IsNullOrEmpty(sortByColumn))
            {
                _sortByColumn = sortByColumn;
            }
        }
        
        /// <summary>
        /// Subclasses return the rows that the lookup lists.
        /// </summary>
        public abstract DataTable GetData();
    }
}
