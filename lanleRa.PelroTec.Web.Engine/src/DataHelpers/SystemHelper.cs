/*
 * Reads the system messages whose start-to-end window contains the current local time, newest
 * start first, and maps each one to a SystemMessageModel. One overload returns all of them and the
 * other stops after cnt. The class also loads a single message by id and returns the whole event
 * log list.
 */
namespace lanleRa.PelroTec.Web.Engine.DataHelpers
{
    using lanleRa.PelroTec.Engine;
    using lanleRa.PelroTec.Web.Engine.Models;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class SystemHelper
    {
        /// <summary>
        /// Gets the system messages.
        /// </summary>
        /// <returns></returns>
        public static IList<SystemMessageModel> GetSystemMessages()
        {
            // The current time is written into the query text and converted by the database, so
            // the window check uses the web server's local clock, and both bounds are inclusive.
            return (from mess in EntityBase.GetByQuery<SystemMessage>(string.Format("from SystemMessage where StartDate <= convert(datetime,'{0}') and EndDate >= convert(datetime,'{0}') order by StartDate desc ", DateTime.Now.ToString("yyyy-M-d HH:mm:ss")))
                                            select new SystemMessageModel()
                                            {
                                                // Id and MessageType are turned into strings for the
                                                // view model.
                                                end = mess.EndDate,
                                                start = mess.StartDate,
                                                message = mess.Message,
                                                title = mess.MessageTitle,
                                                id = mess.Id.ToString(),
                                                type = mess.MessageType.ToString()
                                            }).ToList();
        }

        /// <summary>
        /// Gets the system messages.
        /// </summary>
        /// <param name="cnt">The cnt.</param>
        /// <returns></returns>
        public static IList<SystemMessageModel> GetSystemMessages(int cnt)
        {
            var messages = new List<SystemMessageModel>();
            var rowCnt = 0;
            // The query fetches every matching row; the cnt limit applies only while copying them.
            foreach (var mess in EntityBase.GetByQuery<SystemMessage>(string.Format("from SystemMessage where StartDate <= convert(datetime,'{0}') and EndDate >= convert(datetime,'{0}') order by StartDate desc ", DateTime.Now.ToString("yyyy-M-d HH:mm:ss"))))
            {
                // The check runs before each add, so cnt 0 returns an empty list and cnt 3 returns
                // at most three messages; a negative cnt never equals rowCnt, so every row is
                // returned.
                if (rowCnt == cnt)
                    break;
                messages.Add(new SystemMessageModel()
                {
                    end = mess.EndDate,
                    start = mess.StartDate,
                    message = mess.Message,
                    title = mess.MessageTitle,
                    id = mess.Id.ToString(),
                    type = mess.MessageType.ToString()
                });
                rowCnt++;
            }
            return messages;
        }

        /// <summary>
        /// Gets the system message by identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        public static SystemMessageModel GetSystemMessageById(string id)
        {
            // Guid.Parse throws FormatException for a malformed id and ArgumentNullException for a
            // null one.
            var message = EntityBase.Get<SystemMessage>(Guid.Parse(id));
            return new SystemMessageModel()
            {
                end = message.EndDate,
                id = message.Id.ToString(),
                message = message.Message,
                title = message.MessageTitle,
                start = message.StartDate,
                type = message.MessageType.ToString()
            };
        }

        /// <summary>
        /// Gets the events.
        /// </summary>
        /// <returns></returns>
        public static IList<LogEventLog> GetEvents()
        {
            // Returns every LogEventLog, with no filter, ordering or paging applied here.
            return EntityBase.GetList<LogEventLog>();
        }
    }
}
