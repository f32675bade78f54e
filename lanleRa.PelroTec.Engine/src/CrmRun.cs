/*
 * Specializes Run without adding any behavior: both constructors pass a Map, and optionally a
 * DataTable, straight to the base class.
 */
using System.Data;
using Microsoft.Crm.SdkTypeProxy;
using lanleRa.PelroTec.Crm;
using lanleRa.PelroTec.QueryBuilder;

namespace lanleRa.PelroTec.Engine
{
    class CrmRun : Run
    {
        public CrmRun(Map map)
            : base(map)
        {
        }

        public CrmRun(Map map, DataTable table)
            : base(map, table)
        {
        }
    }
}
