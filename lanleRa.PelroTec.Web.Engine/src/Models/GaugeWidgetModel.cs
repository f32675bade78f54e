/*
 * Holds a description and a percentage as text for a gauge.
 */
namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class GaugeWidgetModel
    {
        public string description;
        public string value;

        public GaugeWidgetModel()
        {
            
        }

        /// <summary>
        /// Stores an integer percentage; division truncates, so 2 successes out of 3 give 200 / 3 =
        /// 66. A zero total gives "0" without dividing.
        /// </summary>
        public GaugeWidgetModel(string desc, int total, int success)
        {
            description = desc;
            if (total == 0)
                value = "0";
            else if (total > 0 && success == 0)
                value = "0";
            else 
                value = (success * 100 / total).ToString();
        }
    }
}
