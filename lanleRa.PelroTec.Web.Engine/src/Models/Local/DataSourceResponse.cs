/*
 * Holds the result of a data source read as rows of column-name-to-value dictionaries, together
 * with a row count, a completion flag and error text.
 */
namespace lanleRa.PelroTec.Web.Engine.Models.Local
{
    using System.Collections.Generic;

    public class DataSourceResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataSourceResponse"/> class.
        /// </summary>
        public DataSourceResponse()
        {
            // The defaults describe an empty, unfinished result with no error: Count is 0,
            // Complete is false, Errors is an empty string rather than null, and Data is an empty
            // list, so rows can be added without creating the list first.
            Count = 0;
            Complete = false;
            Errors = string.Empty;
            Data = new List<Dictionary<string, object>>();
        }

        /// <summary>
        /// Gets or sets the count.
        /// </summary>
        /// <value>
        /// The count.
        /// </value>
        public int Count { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DataSourceResponse"/> is complete.
        /// </summary>
        /// <value>
        ///   <c>true</c> if complete; otherwise, <c>false</c>.
        /// </value>
        public bool Complete { get; set; }
        /// <summary>
        /// Gets or sets the errors.
        /// </summary>
        /// <value>
        /// The errors.
        /// </value>
        public string Errors { get; set; }
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public List<Dictionary<string, object>> Data { get; set; }
    }
}
