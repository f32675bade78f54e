/*
 * Describes one operation offered by a service destination, with technical and display names, the
 * object address it targets, header names, node numbers, and its position in the order. Each line
 * links back to its owning MsGpServiceDestination, and ServiceLineType says which kind of call it
 * makes. HandleDerivedSetup blanks the text values and moves HeaderNodeId off zero, and
 * CheckRequired accepts every state.
 */
using System;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
	public class MsGpServiceLine : EntityBase
	{
		private Guid _id;

		public Guid Id
		{
			get { return _id; }
			set { _id = value; }
		}

		private string _technicalName;

		public string TechnicalName
		{
			get { return _technicalName; }
			set { _technicalName = value; }
		}

		private string _displayName;

		public string DisplayName
		{
			get { return _displayName; }
			set { _displayName = value; }
		}

		private string _objectUrl;

		public string ObjectUrl
		{
			get { return _objectUrl; }
			set { _objectUrl = value; }
		}

		private string _headerNames;

		public string HeaderNames
		{
			get { return _headerNames; }
			set { _headerNames = value; }
		}

		private int _nodeId;

		public int NodeId
		{
			get { return _nodeId; }
			set { _nodeId = value; }
		}

		private int _headerNodeId;

		public int HeaderNodeId
		{
			get { return _headerNodeId; }
			set { _headerNodeId = value; }
		}

		private int _sequence;

		public int Sequence
		{
			get { return _sequence; }
			set { _sequence = value; }
		}

		/// <summary>
		/// HandleDerivedSetup does not set this field, so a new line keeps the enum's default,
		/// GetList, its first member.
		/// </summary>
		private ServiceLineTypes _serviceLineType;

		public ServiceLineTypes ServiceLineType
		{
			get { return _serviceLineType; }
			set { _serviceLineType = value; }
		}

		private MsGpServiceDestination _msGpServiceDestination;

		public MsGpServiceDestination MsGpServiceDestination
		{
			get { return _msGpServiceDestination; }
			set { _msGpServiceDestination = value; }
		}

		/// <summary>
		/// Members take the implicit values 0 to 5 in the order declared, so inserting or
		/// reordering members changes the number behind each existing one.
		/// </summary>
		public enum ServiceLineTypes
		{
			GetList,
			Get,
			Create,
			Update,
			CreateOrUpdate,
			Delete
		}

		#region Constructors - Note: This is a DataContract object, do not delete or comment out this constructor. DirectSkip constructors, setup and check required are required for DataContracts.

		/// <summary>
		/// Constructor required by DataContractSerializer
		/// </summary>
		public MsGpServiceLine()
		{

		}

		#endregion Constructors

		#region EntityBase Implementation

		/// <summary>
		/// Sets up all properties to default values.
		/// This is used internally before the CheckRequired method is called.
		/// </summary>
		public override void HandleDerivedSetup()
		{
			_technicalName = string.Empty;
			_objectUrl = string.Empty;
			_headerNames = string.Empty;
			_displayName = string.Empty;
			// HeaderNodeId starts at -1 rather than 0, while Id, NodeId, Sequence and the
			// destination link are left as they are.
			_headerNodeId = -1;
		}

		/// <summary>
		/// Confirms that all required properties have been set.
		/// </summary>
		/// <returns>True if all required fields exist</returns>
		public override bool CheckRequired()
		{
			// No field is required, so a line whose names and address are all empty still passes.
			return true;
		}

		#endregion EntityBase Implementation

	}
}
