/*
 * Holds a description with counts for today, week, month and year. The description constructor
 * starts all four at zero, and the empty constructor leaves description null.
 */
namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class StatisticsWidgetModel
    {
        public string description { get; set; }
        public int today { get; set; }
        public int week { get; set; }
        public int month { get; set; }
        public int year { get; set; }

        public StatisticsWidgetModel()
        {
            
        }

        public StatisticsWidgetModel(string desc)
        {
            description = desc;
            today = 0;
            week = 0;
            month = 0;
            year = 0;
        }
    }
}
