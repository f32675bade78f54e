/*
 * Holds a constructor that creates a calendar rule object and discards it.
 */
namespace lanleRa.PelroTec.Connectors.Crm2011
{
	#region References


	#endregion

	public class MsCrm2011CalendarRuleColumn
	{
        public MsCrm2011CalendarRuleColumn()
        {
            var rule = new CalendarRule();
        }
	}
}
