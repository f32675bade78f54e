/*
 * Written for the build: maps the single settings record (SetupId 1, assigned). Setup's older
 * properties are not virtual, so the record is never proxied.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class SetupMap : ClassMap<Setup>
    {
        public SetupMap()
        {
            // Not.LazyLoad makes loads return the Setup object itself, fully populated, so its
            // values stay readable after the session closes.
            Not.LazyLoad();
            // Assigned means NHibernate never generates the key; the caller sets Id before the
            // record is saved.
            Id(x => x.Id).GeneratedBy.Assigned();
            // With no column name given, each Map call maps the property to a column of the same
            // name.
            Map(x => x.ModifiedDate);
            Map(x => x.LogKeepAmount);
            Map(x => x.LogKeepDays);
            Map(x => x.DateFormat);
            Map(x => x.Culture);
            Map(x => x.ScriptOption);
            Map(x => x.WebserviceURL);
            Map(x => x.DefaultWebServiceUser);
            Map(x => x.DefaultWebServicePassword);
            Map(x => x.DefaultWebServiceDomain);
            Map(x => x.EnableWebServiceSecurity);
            Map(x => x.EnablePelroTecWeb);
            Map(x => x.WebTimeoutMinutes);
            // StringClob with ntext keeps long registration text from being cut to the default
            // string column length.
            Map(x => x.RegistrationObject).CustomType("StringClob").CustomSqlType("ntext");
            Map(x => x.RegistrationKey);
            Map(x => x.SmtpServer);
            Map(x => x.SmtpUsername);
            Map(x => x.SmtpPassword);
            Map(x => x.SmtpDomain);
            Map(x => x.SmtpPort);
            Map(x => x.SmtpUseSsl);
            Map(x => x.ErrorFilePath);
            Map(x => x.AdminPassword);
            Map(x => x.HelpOption);
            Map(x => x.ProcessErrorsFilePath);
            Map(x => x.CustomerFeedBackDate);
            Map(x => x.ScUpgradeVersion);
        }
    }
}
