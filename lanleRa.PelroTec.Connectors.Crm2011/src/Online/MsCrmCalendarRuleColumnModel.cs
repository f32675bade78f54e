/*
 * Edit model for a calendar-rule column that adds nothing to the base model and can only be built
 * empty.
 */
#region Imports

using System.Runtime.Serialization;

using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Messages;

using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online;

#endregion

namespace lanleRa.PelroTec.Connectors.Crm2011.Online
{
    [DataContract(Namespace = "")]
	public class MsCrmCalendarRuleColumnModel : MsCrmColumnBaseModel
    {
		public MsCrmCalendarRuleColumnModel() : base() { }
	}
}
