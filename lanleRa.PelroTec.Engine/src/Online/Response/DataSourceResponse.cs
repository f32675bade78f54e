/*
 * One batch of data-source rows for the front end, each row a column-name-to-value dictionary,
 * together with a count, a completion flag and error text.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace lanleRa.PelroTec.Engine.Online.Response
{
    [DataContract(Namespace = "")]
    public class DataSourceResponse
    {
        #region properties

        [DataMember]
        public int Count { get; set; }
        [DataMember]
        public bool Complete { get; set; }
        [DataMember]
        public string Errors { get; set; }
        [DataMember]
        public List<Dictionary<string, object>> Data { get; set; }

        #endregion properties

        #region constructors

        /// <summary>
        /// Starts empty and incomplete with a non-null Data list, so callers can add rows directly.
        /// Count is not tied to Data.Count and is set separately.
        /// </summary>
        public DataSourceResponse() : base()
        {
            Count = 0;
            Complete = false;
            Errors = string.Empty;
            Data = new List<Dictionary<string, object>>();
        }

        #endregion constructors
    }
}
