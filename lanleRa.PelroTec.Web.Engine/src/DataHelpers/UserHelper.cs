/*
 * Static helpers for the web portal user. They check a login against the User table using the
 * password in its encrypted form, and read and update the signed-in user's profile, password,
 * login history, messages and saved form options. Apart from ValidateUser, which opens its own SQL
 * connection, they go through EntityBase queries. Most of them act for the user held by
 * SessionFactory.GetSetup(). Avatar URLs are resolved from image files named by user id, with a
 * default image when none is found.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Hosting;
using lanleRa.PelroTec.Engine;
using UiType = lanleRa.PelroTec.Common.CommonUiProperties.UiType;
using lanleRa.PelroTec.Web.Engine.Models;

namespace lanleRa.PelroTec.Web.Engine.DataHelpers
{
    public static class UserHelper
    {
        /// <summary>
        /// The password is encrypted with EncryptionHelper.EncryptText and compared to the stored
        /// value, so stored passwords must use that same form. Only active users match, and only
        /// the first matching row is read. The result is null when no row matches or when the user
        /// is locked.
        /// </summary>
        public static UserModel ValidateUser(string connection, string email, string password)
        {
            using (SqlConnection dbCon = new SqlConnection(connection))
            {
                // build the query line here as well
                StringBuilder query = new StringBuilder();
                query.AppendFormat("select Email, UserId, AdUser, AdUserName, IsAdmin, LoginLockedDateTime, IsActive, ChangePassAtLogon, FirstName, LastName from [User] where ");
                query.Append("Email = @email and LoginPassword = @password and IsActive = 1");
                using (SqlCommand cmd = new SqlCommand(query.ToString(), dbCon))
                {
                    // A parameter whose Value is null counts as not supplied and fails the
                    // command, so null is sent as DBNull. That never equals a column in SQL, so no
                    // row matches.
                    cmd.Parameters.AddWithValue("@email", (object)email ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@password", (object)EncryptionHelper.EncryptText(password) ?? DBNull.Value);
                    dbCon.Open();
                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        if (!rdr.HasRows) return null;
                        rdr.Read();
                        UserModel user = new UserModel()
                        {
                            Email = Enumerable.Range(0, rdr.FieldCount).Select(rdr.GetName).Contains("Email") ? rdr.GetString(rdr.GetOrdinal("Email")) : string.Empty,
                            Id = Enumerable.Range(0, rdr.FieldCount).Select(rdr.GetName).Contains("UserId") ? rdr.GetGuid(rdr.GetOrdinal("UserId")) : Guid.Empty,
                            AdUser = Enumerable.Range(0, rdr.FieldCount).Select(rdr.GetName).Contains("AdUser") ? rdr.GetString(rdr.GetOrdinal("AdUser")) : string.Empty,
                            AdUserName = Enumerable.Range(0, rdr.FieldCount).Select(rdr.GetName).Contains("AdUserName") ? rdr.GetString(rdr.GetOrdinal("AdUserName")) : string.Empty,
                            IsAdmin = Enumerable.Range(0, rdr.FieldCount).Select(rdr.GetName).Contains("IsAdmin") && rdr.GetBoolean(rdr.GetOrdinal("IsAdmin")),
                            LoginLockedDateTime = Enumerable.Range(0, rdr.FieldCount).Select(rdr.GetName).Contains("LoginLockedDateTime") && !rdr.IsDBNull(rdr.GetOrdinal("LoginLockedDateTime")) ? rdr.GetDateTime(rdr.GetOrdinal("LoginLockedDateTime")) : Convert.ToDateTime("1900-01-01"),
                            IsActive = Enumerable.Range(0, rdr.FieldCount).Select(rdr.GetName).Contains("IsActive") && rdr.GetBoolean(rdr.GetOrdinal("IsActive")),
                            ChangePassAtLogon = Enumerable.Range(0, rdr.FieldCount).Select(rdr.GetName).Contains("ChangePassAtLogon") && rdr.GetBoolean(rdr.GetOrdinal("ChangePassAtLogon")),
                            FirstName = Enumerable.Range(0, rdr.FieldCount).Select(rdr.GetName).Contains("FirstName") ? rdr.GetString(rdr.GetOrdinal("FirstName")) : string.Empty,
                            LastName = Enumerable.Range(0, rdr.FieldCount).Select(rdr.GetName).Contains("LastName") ? rdr.GetString(rdr.GetOrdinal("LastName")) : string.Empty,
                        };
                        if (user.LoginLocked)
                            return null;
                        return user;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the model from the session's user. LastLogin comes from the newest LoginHistory
        /// row, and any exception while reading it leaves DateTime.MinValue.
        /// </summary>
        public static UserModel GetCurrent()
        {
            var user = SessionFactory.GetSetup().User;
            DateTime lastLogin = DateTime.MinValue;
            try
            {
                lastLogin = EntityBase.GetFirstByQuery<LoginHistory>($"from LoginHistory where UserId = '{user.Id}' order by LoginDateTime desc").LoginDateTime;
            }
            catch { /* eat it */ }
            return new UserModel()
            {
                AdUser = user.AdUser,
                AdUserName = user.AdUserName,
                ChangePassAtLogon = user.ChangePassAtLogon,
                Email = user.Email,
                FirstName = user.FirstName,
                LastName = user.LastName,
                Id = user.Id,
                IsActive = user.IsActive,
                IsAdmin = user.IsAdmin,
                LastLogin = lastLogin
            };
        }

        /// <summary>
        /// Returns the newest cnt logins. An admin sees all users, while any other user sees only
        /// their own. Logins with no matching user show "unknown" as the email.
        /// </summary>
        public static IList<LoginHistoryModel> GetRecentLogins(int cnt)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("select top {0} h.LoginDateTime, h.Username,isnull(u.Email,'unknown'), u.UserId, h.UiType from LoginHistory h left join [User] u on h.UserId = u.UserId {1} {2}",
                cnt, (!SessionFactory.GetSetup().User.IsAdmin ? $"where h.UserId = '{SessionFactory.GetSetup().UserId}' " : ""),
                " order by h.LoginDateTime desc");
            return EntityBase.ReturnSQLResults(sql.ToString()).Cast<object[]>().Select(login => new LoginHistoryModel(login)).ToList();
        }

        /// <summary>
        /// Empty fields keep the stored value. AdUserName is always rebuilt from the resulting
        /// names; e.g. FirstName "A" and LastName "B" give "A B". An unknown id returns false.
        /// </summary>
        public static bool UpdateUser(UserModel model)
        {
            var user = EntityBase.Get<User>(model.Id);
            if (user != null)
            {
                if (!string.IsNullOrEmpty(model.Email)) user.Email = model.Email;
                if (!string.IsNullOrEmpty(model.FirstName)) user.FirstName = model.FirstName;
                if (!string.IsNullOrEmpty(model.LastName)) user.LastName = model.LastName;
                user.AdUserName = user.FirstName + " " + user.LastName;
                return user.Save();
            }
            return false;
        }

        /// <summary>
        /// An id that is not a Guid returns false without a query. Otherwise the user must match
        /// both the id and the encrypted password.
        /// </summary>
        public static bool ValidateUserPassword(string id, string password)
        {
            Guid userId;
            if (!Guid.TryParse(id, out userId))
                return false;
            var user = EntityBase.GetFirstByQuery<User>($"from User where UserId = '{userId}' and LoginPassword = '{EncryptionHelper.EncryptText(password)}'");
            return user != null;
        }

        /// <summary>
        /// Checks run in order: the current password must match, then the new one must differ from
        /// it. Only then is the new password stored and the change-at-logon flag cleared.
        /// Guid.Parse throws on an id that is not a Guid.
        /// </summary>
        public static bool UpdateUserPassword(string id, string password, string newPassword, out string error)
        {
            error = string.Empty;
            var user = EntityBase.Get<User>(Guid.Parse(id));
            if (user.LoginPassword != EncryptionHelper.EncryptText(password))
            {
                error = "the current password is incorrect.";
                return false;
            }
            if (user.LoginPassword == EncryptionHelper.EncryptText(newPassword))
            {
                error = "you cannot re-use your current password.";
                return false;
            }
            user.LoginPassword = EncryptionHelper.EncryptText(newPassword);
            user.ChangePassAtLogon = false;
            return user.Save();
        }

        /// <summary>
        /// Returns all visible messages of the current user, newest first.
        /// </summary>
        public static IList<UserMessageModel> GetUserMessages()
        {
            return EntityBase.GetByQuery<UserMessage>($"from UserMessage where HideMessage = 0 and UserId = '{SessionFactory.GetSetup().UserId}' order by MessageDate desc")
                          .Select(mess => new UserMessageModel()
                          {
                              date = mess.MessageDate,
                              hidden = mess.HideMessage,
                              message = mess.Message,
                              title = mess.MessageTitle,
                              id = mess.Id.ToString(),
                              type = mess.MessageType.ToString()
                          }).ToList();
        }

        /// <summary>
        /// Records a web-portal login for the session's user at the server's local time.
        /// </summary>
        public static bool UpdateUserLogin()
        {
            var loginHistory = new LoginHistory
            {
                LoginDateTime = DateTime.Now,
                UserId = SessionFactory.GetSetup().UserId,
                Username = SessionFactory.GetSetup().User.AdUser,
                UiType = UiType.WebPortal
            };
            return loginHistory.Save();
        }

        /// <summary>
        /// The message must belong to the current user, otherwise the result is null. Guid.Parse
        /// throws on an invalid id.
        /// </summary>
        public static UserMessageModel GetUserMessageById(string id)
        {
            var mess = EntityBase.GetFirstByQuery<UserMessage>($"from UserMessage where UserMessageId = '{Guid.Parse(id)}' and UserId = '{SessionFactory.GetSetup().UserId}'");
            if (mess == null)
                return null;
            var messModel = new UserMessageModel()
            {
                date = mess.MessageDate,
                id = mess.Id.ToString(),
                message = mess.Message,
                title = mess.MessageTitle,
                type = mess.MessageType.ToString()
            };
            return messModel;
        }

        /// <summary>
        /// Returns false for an id that is not a Guid or for a message the current user does not
        /// own. Otherwise it returns the result of Delete.
        /// </summary>
        public static bool RemoveMessage(string id)
        {
            Guid messageId;
            if (!Guid.TryParse(id, out messageId))
                return false;
            var mess = EntityBase.GetFirstByQuery<UserMessage>($"from UserMessage where UserMessageId = '{messageId}' and UserId = '{SessionFactory.GetSetup().UserId}'");
            if (mess == null)
                return false;
            return mess.Delete();
        }

        /// <summary>
        /// Stops after cnt messages; e.g. cnt 0 returns none. A negative cnt never equals the
        /// counter, so every message is returned.
        /// </summary>
        public static IList<UserMessageModel> GetUserMessages(int cnt)
        {
            var list = new List<UserMessageModel>();
            int current = 0;
            foreach (var mess in EntityBase.GetByQuery<UserMessage>($"from UserMessage where HideMessage = 0 and UserId = '{SessionFactory.GetSetup().UserId}' order by MessageDate desc"))
            {
                if (current == cnt)
                    break;
                list.Add(new UserMessageModel()
                {
                    date = mess.MessageDate,
                    hidden = mess.HideMessage,
                    message = mess.Message,
                    title = mess.MessageTitle,
                    id = mess.Id.ToString(),
                    type = mess.MessageType.ToString()
                });
                current++;
            }
            return list;
        }

        /// <summary>
        /// Returns the first saved form of that name. The result is null when there is no session
        /// user, the user has no form options, or no form has that name.
        /// </summary>
        public static FormOptionModel GetFormOptionModelByName(string name)
        {
            if (SessionFactory.GetSetup().User != null)
            {
                if (SessionFactory.GetSetup().User.UserWebFormOptions != null)
                {
                    if (SessionFactory.GetSetup().User.UserWebFormOptions.Any(t => t.FormName == name))
                    {
                        return new FormOptionModel(SessionFactory.GetSetup().User.UserWebFormOptions.First(t => t.FormName == name));
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Only identifiers the form already has are updated, and other keys are ignored. The
        /// result is true even when no form of that name exists and nothing is saved.
        /// </summary>
        public static bool UpdateFormOptionModelByName(string name, IList<KeyValuePair<string, object>> values)
        {
            if (SessionFactory.GetSetup().User.UserWebFormOptions.Any(t => t.FormName == name))
            {
                var result = SessionFactory.GetSetup().User.UserWebFormOptions.First(t => t.FormName == name);
                foreach (var val in values)
                {
                    if (result.FormOptionDetails.Any(t => t.Identifier == val.Key))
                    {
                        result.FormOptionDetails.First(t => t.Identifier == val.Key).SelectedValue = val.Value.ToString();
                    }
                }
                result.Save();
            }
            return true;
        }

        /// <summary>
        /// Takes the first file named by the user id with any extension and returns it as a
        /// site-relative path, or the default image when none exists.
        /// </summary>
        public static string GetUserUrl(string userId)
        {
            var info = new DirectoryInfo(HostingEnvironment.MapPath("~/images/avatars"));
            var file = info.GetFiles($"{userId}.*");
            if (file.Length == 0)
            {
                return $"/images/avatars/default.png";
            }
            return $"/images/avatars/{file[0].Name}";
        }

        public static string GetUserUrlByName(string name)
        {
            // Single quotes in the name are doubled before it goes into the query.
            var user = EntityBase.GetFirstByQuery<User>($"from User where AdUserName = '{name?.Replace("'", "''")}'");
            if (user != null)
            {
                var info = new DirectoryInfo(HostingEnvironment.MapPath("~/images/avatars"));
                var file = info.GetFiles($"{user.Id}.*");
                if (file.Length > 0)
                {
                    // The base is the request's absolute URI up to where its path starts, i.e.
                    // scheme, host and port, so the avatar URL is absolute.
                    return $"{HttpContext.Current.Request.Url.AbsoluteUri.Substring(0, HttpContext.Current.Request.Url.AbsoluteUri.IndexOf(HttpContext.Current.Request.Url.AbsolutePath))}/images/avatars/{file[0].Name}";
                }
            }
            return $"{HttpContext.Current.Request.Url.AbsoluteUri.Substring(0, HttpContext.Current.Request.Url.AbsoluteUri.IndexOf(HttpContext.Current.Request.Url.AbsolutePath))}/images/avatars/default.png";
        }
    }
}
