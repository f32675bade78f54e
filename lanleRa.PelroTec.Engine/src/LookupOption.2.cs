using System.Collections.Generic;
using System.Data;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Settings for a lookup list window: its titles, two column widths, and which text boxes get
    /// the selected values.
    /// </summary>
    public abstract class LookupOption
    {
        #region Private variables
        private List<ReturnToTextBoxOption> _returnToOptions; //Which fields should you retreive the values for if selected
        private string _windowTitle;
        private string _listTitle;
        private int _column1Width;
        private int _column2Width;
        private DataHelper _dataHelper; //DataHelper which we can use to extract data
        #endregion

        #region Constructor
        //You need to pass in things like the title , columns, returnToOptions
        public LookupOption(DataHelper dataHelper, string windowTitle, string listTitle, int column1Width, int column2Width, List<ReturnToTextBoxOption> returnToOptions)
        {
            _windowTitle = windowTitle;
            _listTitle = listTitle;
            _column1Width = column1Width;
            _column2Width = column2Width;
            _returnToOptions = returnToOptions;
            _dataHelper = dataHelper;
        }
        #endregion

        #region Abstract Methods
        /// <summary>
        /// Return a datatble from wherever you wish
        /// </summary>
        public abstract DataTable GetData();
        #endregion

        #region Getter methods
        public List<ReturnToTextBoxOption> ReturnToOptions
        {
            get { return _returnToOptions; }
        }
        public string WindowTitle
        {
            get { return _windowTitle; }
        }
        public string ListTitle
        {
            get { return _listTitle; }
        }
        public int Column1Width
        {
            get { return _column1Width; }
        }
        public int Column2Width
        {
            get { return _column2Width; }
        }
        public DataHelper DataHelper
        {
            get { return _dataHelper; }
        }
        #endregion
    }
}
