/*
 * Stores one named date/time output format: a format string, a culture name and a flag marking it
 * as a system entry. Setup makes all text empty and IsSystem false. The record counts as complete
 * once both the name and the format string are filled in.
 */
namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// This class represents what is needed for the Adaptor to have a different DateTime output
    /// </summary>
    public class DateTimeFormat : EntityBase
    {
        private string _name;
        private string _formatString;
        private bool _isSystem;
        private string _culture;

        /// <summary>
        /// Get and sets the name of the DateTimeFormat
        /// </summary>
        public virtual string Name { get { return _name; } set { _name = value; } }
        /// <summary>
        /// Gets and sets the format string
        /// </summary>
        public virtual string FormatString { get { return _formatString; } set { _formatString = value; } }
        /// <summary>
        /// Gets and sets the system value
        /// </summary>
        public virtual bool IsSystem { get { return _isSystem; } set { _isSystem = value; } }
        /// <summary>
        /// Gets and sets the culture value
        /// </summary>
        public virtual string DateCulture { get { return _culture; } set { _culture = value; } }

        /// <summary>
        /// The default constructor for DateTimeFormat
        /// </summary>
        public DateTimeFormat()
        {

        }

        /// <summary>
        /// Handles setup of the DateTimeFormat
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _name = string.Empty;
            _formatString = string.Empty;
            // New formats are not system entries unless a caller sets IsSystem.
            _isSystem = false;
            _culture = string.Empty;
        }

        /// <summary>
        /// Checks that the Name property and the FormatString property are required
        /// </summary>
        /// <returns>Whether the Name property and the FormatString property are required</returns>
        public override bool CheckRequired()
        {
            // The culture is not required, so a format with an empty DateCulture still passes. The
            // format string is only checked for being empty and is not tested as a valid pattern.
            return (_name != string.Empty && _formatString != string.Empty);
        }
    }
}
