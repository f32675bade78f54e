/*
 * Defines a send field entity with no data of its own; setup does nothing and CheckRequired always
 * returns true.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.REST
{
    public class RestSendField : EntityBase
    {
        public override void HandleDerivedSetup()
        {

        }

        public override bool CheckRequired()
        {
            return true;
        }

    }
}
