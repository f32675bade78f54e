/*
 * Names a group of methods under one provider so they can be run together;
 * RestProvider.GetGroupByName creates groups through the provider constructor. HandleDerivedSetup
 * clears the name and creates an empty association list. CheckRequired needs both a provider and a
 * non-empty name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.REST
{
    /// <summary>
    /// Defines a group to which a method belongs.  This facilitates collective execution
    /// of methods in this grouping. 
    /// </summary>
	public class RestProviderGroup : EntityBase
	{
		#region - Variables - 

		private Guid _id;
		private RestProvider _provider;
		private string _groupName;
        private IList<RestGroupMethodAssociation> _associations;

		#region - Properties - 

		[DataMember]
		public virtual Guid Id
		{
			get { return _id; }
			set { _id = value; }
		}

		[DataMember]
		public virtual RestProvider RestProvider
		{
			get { return _provider; }
			set { _provider = value; }
		}

		[DataMember]
		public virtual string GroupName
		{
			get { return _groupName; }
			set { _groupName = value; }
		}

		#endregion

		#endregion

		#region - Constructors -

		public RestProviderGroup()
			: base()
		{ }

		/// <summary>
		/// Has no explicit base call, but C# still runs the parameterless EntityBase constructor
		/// first, just as the other constructor does.
		/// </summary>
		public RestProviderGroup(RestProvider provider)
		{
			_provider = provider;
		}

		#endregion

		#region - Methods - 

		public override void HandleDerivedSetup()
		{
			_groupName = String.Empty;
            _associations = new List<RestGroupMethodAssociation>();
		}

		public override bool CheckRequired()
		{
			return (_provider != null
				&& !String.IsNullOrEmpty(_groupName));
		}
        #endregion
    }
}
