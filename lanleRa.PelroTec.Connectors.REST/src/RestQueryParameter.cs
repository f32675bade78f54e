/*
 * Describes a paging or ordering parameter that a provider can send on a query, such as step,
 * offset or next page, with a flag for built-in parameters. RestProvider finds and creates these
 * by the enum member's name, so ParameterName holds strings like "Offset" and "NextPage".
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.REST
{
	/// <summary>
	/// Defines potential query parameters that can be sent on REST queries.
	/// </summary>
	[Serializable]
	[DataContract]
	public class RestQueryParameter : RestParameterBase
	{
		#region - Enums - 

		/// <summary>
		/// Numbering starts at 1, so the members run from Step = 1 to NextPage = 10 and no member
		/// has the value 0.
		/// </summary>
		public enum QueryName
		{
			Step = 1,
			Take,
			Order,
			Limit,
			Direction, 
			Offset,
			TotalPageRecords,
			NumberOfPages,
			Completed,
			NextPage
		}

		#endregion

		#region - Variables -

		private RestMethod _method;
		private bool _isSystem;
		private QueryName _queryType;
		#endregion

		#region - Properties -

            /// <summary>
            /// Has no DataMember attribute, so the data contract serializer skips it while IsSystem
            /// is written.
            /// </summary>
            public virtual QueryName QueryType
            {
                get { return _queryType; }
                set { _queryType = value; }
            }

		/// <summary>
		/// If TRUE, this is a out of the box query param.  
		/// </summary>
		[DataMember]
		public virtual bool IsSystem
		{
			get { return _isSystem; }
			set { _isSystem = value; }
		}

        #endregion

        #region - Constructors - 

        public RestQueryParameter() : base()
        { }

		public RestQueryParameter(RestProvider provider) : base()
		{
			base.RestProvider = provider;
		}

		#endregion

		#region - Methods -

		public void UpdateParameter(string defaultValue, string technicalName, bool isSystem)
		{
			DefaultValue = defaultValue;
			ParameterTechnicalName = technicalName;
			IsSystem = isSystem;
		}
		#endregion
	}
}
