/*
 * Copies one event log entry into display strings, formatting its time by the setup's DateFormat.
 */
using lanleRa.PelroTec.Engine;
using Newtonsoft.Json;
using System.Dynamic;

namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class EventViewModel
    {

        public string id;
        public string message;
        public string date;
        public string eventType;
        public string user;
        public string machine;

        public EventViewModel() { }

        public EventViewModel(LogEventLog data)
        {
            id = data.Id.ToString();
            message = data.Message;
            // The setup is read on each construction: "en-US" puts the month first, and any other
            // value puts the day first.
            date = data.EventDateTime.ToString(SessionFactory.GetSetup().DateFormat == "en-US" ?
                "MM dd yyyy, HH:mm:ss" : "dd MM yyyy, HH:mm:ss");
            eventType = data.EventType;
            user = data.UserName;
            machine = data.MachineName;
        }
    }
}
