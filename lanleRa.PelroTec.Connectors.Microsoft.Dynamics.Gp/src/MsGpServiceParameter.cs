/*
 * Records one parameter of a service destination, with a display name, a technical name, and a
 * type and method kept as free text, plus a link back to the owning MsGpServiceDestination.
 */
using System;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
	public class MsGpServiceParameter : EntityBase
	{

		private Guid _id;

		public Guid Id
		{
			get { return _id; }
			set { _id = value; }
		}

		private string _name;

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		private string _technicalName;

		public string TechnicalName
		{
			get { return _technicalName; }
			set { _technicalName = value; }
		}

		private string _parameterType;

		public string ParameterType
		{
			get { return _parameterType; }
			set { _parameterType = value; }
		}

		private string _method;

		public string Method
		{
			get { return _method; }
			set { _method = value; }
		}

		private MsGpServiceDestination _msGpServiceDestination;

		public MsGpServiceDestination MsGpServiceDestination
		{
			get { return _msGpServiceDestination; }
			set { _msGpServiceDestination = value; }
		}

		/// <summary>
		/// Sets up all settings which can be used to create a default instance.
		/// </summary>
		public override void HandleDerivedSetup()
		{
			// Only the four strings are reset, so Id stays an empty Guid and the destination link
			// stays null on a new parameter.
			_name = string.Empty;
			_parameterType = string.Empty;
			_method = string.Empty;
			_technicalName = string.Empty;
		}

		/// <summary>
		/// Implement a storage required check.
		/// </summary>
		/// <returns></returns>
		public override bool CheckRequired()
		{
			// No field is required, so a parameter whose strings are all empty still passes.
			return true;
		}

		#region Constructors - Note: This is a DataContract object, do not delete or comment out this constructor. DirectSkip constructors, setup and check required are required for DataContracts.

		public MsGpServiceParameter()
		{
		}

		#endregion Constructors

	}
}
