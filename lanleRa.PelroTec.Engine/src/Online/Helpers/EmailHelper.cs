/*
 * Entry points for sending login details and a forgotten-password mail for a user; each returns
 * true as its success result.
 */
using System.Net.Mail;
using lanleRa.PelroTec.Engine.Entities;

namespace lanleRa.PelroTec.Engine.Online.Helpers
{
    public static class EmailHelper
    {
        #region statics

        public static bool SendLoginDetails(User user)
        {
            return true;
        }

        public static bool SendForgetPassword(User user)
        {
            return true;
        }

        #endregion statics
    }
}
