/*
 * Written for the build (its mapping SalesForceEntityDuplicateMap and the rows Install seeds were
 * in the first commit): the label shown for a Salesforce entity whose own label repeats another's.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    public class SalesForceEntityDuplicate : EntityBase
    {
        public virtual string EntityName { get; set; }
        public virtual string EntityLabel { get; set; }

        public override void HandleDerivedSetup()
        {
        }

        public override bool CheckRequired()
        {
            return !string.IsNullOrEmpty(EntityName);
        }
    }
}
