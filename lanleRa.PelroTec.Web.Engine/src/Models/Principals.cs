/*
 * Exposes the signed-in user's name, email, admin flag and avatar link by reading the current
 * setup from SessionFactory on every property access. It also defines the view models for a user
 * account, for saved per-form options, and for a remote connection with its query conditions.
 * FormOptionModel builds its own new list by copying each stored option detail into a
 * FormOptionDetailModel.
 */
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online;
using lanleRa.PelroTec.Engine.Security;
using System;
using System.Collections.Generic;
using System.Web;

namespace lanleRa.PelroTec.Web.Engine.Models
{
    public static class PelroTecWebPrincipal
    {
        #region Properties
        /// <summary>
        /// Each property calls SessionFactory.GetSetup() again when read, so it reflects whatever
        /// setup is current at that moment; nothing is cached in this class.
        /// </summary>
        public static string GetFirstName => SessionFactory.GetSetup().User.FirstName;
        public static bool GetAdmin => SessionFactory.GetSetup().User.IsAdmin;
        public static string GetAvatar => Web.Engine.DataHelpers.UserHelper.GetUserUrl(SessionFactory.GetSetup().UserId.ToString());
        public static string GetLastName => SessionFactory.GetSetup().User.LastName;
        /// <summary>
        /// Reads the setup twice and joins the two names with one space, so an empty first name
        /// gives a leading space.
        /// </summary>
        public static string GetFullName => SessionFactory.GetSetup().User.FirstName + " " + SessionFactory.GetSetup().User.LastName;
        public static string GetEmail => SessionFactory.GetSetup().User.Email;

        #endregion
    }
    public class UserModel
    {
        /// <summary>
        /// Length of the login lockout window in minutes, read by LoginLocked.
        /// </summary>
        private const Int32 lockedMinutes = 10;
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public Guid Id { get; set; }
        public string AdUser { get; set; }
        public string AdUserName { get; set; }
        public bool IsAdmin { get; set; }
        public DateTime LastLogin { get; set; }
        /// <summary>
        /// DateTime.MinValue stands for a user who never logged in and shows as a single space; any
        /// other value shows as abbreviated month, two-digit day, four-digit year and 24-hour time.
        /// </summary>
        public string LastLoginString { get { return LastLogin == DateTime.MinValue ? " " : LastLogin.ToString("MMM dd yyyy, HH:mm:ss"); } }
        public DateTime LoginLockedDateTime { get; set; }
        /// <summary>
        /// Both the 1900 sentinel and DateTime.MinValue mean no lock was recorded, and both show as
        /// an empty string, unlike the single space in LastLoginString.
        /// </summary>
        public string LoginLockedDateString { get { return LoginLockedDateTime == new DateTime(1900, 1, 1) || LoginLockedDateTime == DateTime.MinValue ? "" : LoginLockedDateTime.ToString("MMM dd yyyy, HH:mm:ss"); } }
        public bool IsActive { get; set; }
        public bool ChangePassAtLogon { get; set; }
        /// <summary>
        /// True while the current local time is less than 10 minutes after LoginLockedDateTime: a
        /// lock set at 09:00 holds until 09:10 and then ends without any reset. Both sentinel
        /// values lie far in the past, so they read as unlocked.
        /// </summary>
        public virtual bool LoginLocked { get { return LoginLockedDateTime.AddMinutes(lockedMinutes) > DateTime.Now; } }
        public virtual UserPackage Package { get; set; }
        public virtual IList<SystemMessageModel> SystemMessages { get; set; }
        public virtual IList<UserMessageModel> UserMessages { get; set; }
        public virtual IList<FormOptionModel> FormOptions { get; set; }
    }
    public class FormOptionModel
    {
        public string FormName { get; set; }
        public IList<FormOptionDetailModel> FormDetails { get; set; }
        /// <summary>
        /// Throws NullReferenceException if option or its FormOptionDetails is null; an empty
        /// detail collection gives an empty FormDetails list.
        /// </summary>
        public FormOptionModel(UserWebFormOption option)
        {
            FormName = option.FormName;
            FormDetails = new List<FormOptionDetailModel>();
            foreach (UserWebFormOptionDetail opt in option.FormOptionDetails)
                FormDetails.Add(new FormOptionDetailModel(opt.Identifier, opt.SelectedValue, opt.DefaultValue));
        }
    }
    public class FormOptionDetailModel
    {
        public string Identifier { get; set; }
        public object SelectedValue { get; set; }
        public object DefaultValue { get; set; }
        public FormOptionDetailModel(string ident, object val, object def)
        {
            Identifier = ident;
            SelectedValue = val;
            DefaultValue = def;
        }
    }
    public class XeroConnectionModel
    {
        public string CompanyName;
        public string ConsumerKey;
        public string Certificate;
        public string CertificatePassword;
    }
    public class XeroDataSourceConditionModel
    {
        public string ConditionId;
        public string EntityProperty;
        public string Operator;
        public string RowValue;
    }
    public class XeroDataSourceModel
    {
        public XeroConnectionModel Connection;
        public string OrganizationName;
        public string QueryText;
        public string EntityName;
        public string FieldsString;
        /// <summary>
        /// Each condition pairs an entity property, an operator and a row value under its own
        /// ConditionId.
        /// </summary>
        public XeroDataSourceConditionModel[] Conditions;
    }
}
