/*
 * Turns one login record into display strings, from either a LoginHistory entity or a positional
 * query row. Both paths format the date by the setup's DateFormat and fall back to the user name
 * when the email is empty. UserUrl looks up a link only when UserId is set.
 */
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Web.Engine.DataHelpers;

namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class LoginHistoryModel
    {
        public string Email { get; set; }
        public string Username { get; set; }
        public string LoginDate { get; set; }
        public string UserId { get; set; }
        public string LoginType { get; set; }
        public string UserUrl => string.IsNullOrEmpty(UserId) ? string.Empty : DataHelpers.UserHelper.GetUserUrl(UserId);

        /// <summary>
        /// history.User must be non-null, since email, name and id are read from it.
        /// </summary>
        public LoginHistoryModel(LoginHistory history)
        {
            Email = history.User.Email;
            Username = history.User.AdUserName;
            LoginDate = history.LoginDateTime.ToString(SessionFactory.GetSetup().DateFormat == "en-US"
                        ? "MMM dd yyyy HH:mm:ss"
                        : "dd MMM yyyy HH:mm:ss");
            UserId = history.User.Id.ToString();
            LoginType = history.UiType.ToString();
            if (string.IsNullOrEmpty(Email))
                Email = Username;
        }

        /// <summary>
        /// Row layout is 0 login date, 1 user name, 2 email, 3 user id and 4 login type. A null id
        /// becomes the text of Guid.Empty, which is non-empty, so UserUrl still passes it to
        /// UserHelper.
        /// </summary>
        public LoginHistoryModel(object[] history)
        {
            Email = history[2].ToString();
            Username = history[1].ToString();
            LoginDate = System.Convert.ToDateTime(history[0]).ToString(
                SessionFactory.GetSetup().DateFormat == "en-US" ? "MMM dd yyyy HH:mm:ss" : "dd MMM yyyy HH:mm:ss");
            UserId = history[3] != null ? history[3].ToString() : System.Guid.Empty.ToString();
            LoginType = history[4].ToString();
            if (string.IsNullOrEmpty(Email))
                Email = Username;
        }
    }
}
