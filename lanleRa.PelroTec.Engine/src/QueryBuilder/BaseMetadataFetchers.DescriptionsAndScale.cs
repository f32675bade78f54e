/*
 * Attributes that the fetchers read from catalog rows besides name, type and flags: scale and
 * descriptions of fields, descriptions of objects. A fetcher that has no such column keeps the
 * defaults here (cannot calculate; empty text).
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public partial class BaseMetadataFieldsFetcher
    {
        protected virtual bool CanCalcScale()
        {
            return false;
        }

        protected virtual int CalcScale()
        {
            return 0;
        }

        protected virtual bool CanCalcShortDescription()
        {
            return false;
        }

        protected virtual string CalcShortDescription()
        {
            return "";
        }

        protected virtual bool CanCalcLongDescription()
        {
            return false;
        }

        protected virtual string CalcLongDescription()
        {
            return "";
        }
    }

    public partial class BaseMetadataObjectsFetcher
    {
        protected virtual string GetShortDescription()
        {
            return "";
        }

        protected virtual string GetLongDescription()
        {
            return "";
        }
    }
}
