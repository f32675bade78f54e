/*
 * Seeds the default date-format records, one per name, by finding or creating each record and then
 * saving it. CreateDateFormats makes a fixed series of CreateDateFormat calls, and each call
 * stands alone. A failure is added to the shared static ErrorMessages list instead of being
 * thrown, so the formats after it are still attempted.
 */
using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine
{
    public class InstallDateFormats
    {
        #region Properties

        /// <summary>
        /// Static and shared by every caller. Nothing in this class clears it, so messages build up
        /// across runs until a caller replaces or clears the list.
        /// </summary>
        private static List<string> _errorMessages = new List<string>();
        /// <summary>
        /// Gets or sets the message(s), if any, placed in here that occurred 
        /// while attempting to create the needed date formats.
        /// </summary>
        public static List<string> ErrorMessages
        {
            get { return _errorMessages; }
            set { _errorMessages = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates the default date formats 
        /// and saves them to the database.
        /// </summary>
        public static void CreateDateFormats()
        {
            // GP 2010 Date Format
            CreateDateFormat("GP Date Format", "yyyy-MM-dd", true, string.Empty);

            // US Dates
            CreateDateFormat("Month, Day, Long Year", "MM-dd-yyyy", true, "en-US");
            // The culture string is stored with the pattern exactly as given. These entries pass
            // en-US, while the first format passes an empty string.
            CreateDateFormat("Month, Day, Short Year", "MM-dd-yy", true, "en-US");

            // British Dates
            CreateDateFormat("Day, Month, Long Year", "dd-MM-yyyy", true, "en-AU");
            // The day-first entries store the en-AU culture string. The year-first entries below
            // are split between en-AU and en-US.
            CreateDateFormat("Day, Month, Short Year", "dd-MM-yy", true, "en-AU");

            // The lookup is by name, not by format string, so this pattern can repeat the one used
            // by the first entry under a different name and culture.
            CreateDateFormat("Long Year, Month, Day", "yyyy-MM-dd", true, "en-AU");
            CreateDateFormat("Short Year, Month, Day", "yy-MM-dd", true, "en-AU");

            CreateDateFormat("Long Year, Day, Month", "yyyy-dd-MM", true, "en-US");
            CreateDateFormat("Short Year, Day, Month", "yy-dd-MM", true, "en-US");
        }

        /// <summary>
        /// Creates individual date formats.
        /// </summary>
        /// <param name="name">The name to give the data</param>
        /// <param name="format">The format of the date</param>
        /// <param name="system">Whether or not the format is a system setting</param>
        public static void CreateDateFormat(string name, string format, bool system, string culture)
        {
            try
            {
                // Looking the record up by name means a rerun updates the existing record instead
                // of adding another. Any later edits to these four fields are overwritten with the
                // values passed here.
                DateTimeFormat newDate = EntityBase.Get<DateTimeFormat>(name);

                if (newDate == null)
                    newDate = new DateTimeFormat();

                // Save the new date format
                newDate.Name = name;
                newDate.FormatString = format;
                newDate.IsSystem = system;
                newDate.DateCulture = culture;
                newDate.Save();
            }
            catch (Exception ex)
            {
                // Catches lookup and save failures alike and records the name with the exception
                // text, for example "An error occurred while creating 'Date Format' 'GP Date
                // Format': " followed by the message.
                _errorMessages.Add(
                    string.Format("An error occurred while creating 'Date Format' " +
                    "'{0}': {1}", name, ex.Message)
                    );
            }
        }

        #endregion
    }
}
