/*
 * Written for the build (its mapping SalesForceSecurityProfileMap and its callers were in the
 * first commit): a Salesforce security profile kept by its service id, with a Selected flag that
 * says whether the real-time and change tables grant it field access.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    public class SalesForceSecurityProfile : EntityBase
    {
        public virtual string IdString { get; set; }
        public virtual string ProfileName { get; set; }
        public virtual bool Selected { get; set; }

        public SalesForceSecurityProfile()
        {
        }

        public SalesForceSecurityProfile(string idString, string profileName, bool selected)
        {
            IdString = idString;
            ProfileName = profileName;
            Selected = selected;
        }

        public override void HandleDerivedSetup()
        {
        }

        public override bool CheckRequired()
        {
            return !string.IsNullOrEmpty(IdString);
        }
    }
}
