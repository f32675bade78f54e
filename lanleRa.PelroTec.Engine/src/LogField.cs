/*
 * Holds a log column's display name and whether it shows in the user interface. Both are set by
 * the constructor and can be changed through the properties.
 */
namespace lanleRa.PelroTec.Engine
{
    public class LogField
    {
        private string _displayName;
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        private bool _showInUi;
        public bool ShowInUi
        {
            get { return _showInUi; }
            set { _showInUi = value; }
        }

        public LogField(string displayName, bool showInUi)
        {
            _displayName = displayName;
            _showInUi = showInUi;

        }

    }
}
