/*
 * Written for the build (missing from the first commit): RetrieveMultipleAllPages, which Helper
 * calls on its organization service to read every page of a query's result.
 */
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public static class OrganizationServiceExtensions
    {
        /// <summary>
        /// Runs the query page by page (following the paging cookie while MoreRecords is set) and
        /// returns all records in one collection.
        /// </summary>
        public static EntityCollection RetrieveMultipleAllPages(this IOrganizationService service, QueryBase query)
        {
            var paging = (query as QueryExpression)?.PageInfo ?? (query as QueryByAttribute)?.PageInfo;
            if (paging == null)
                return service.RetrieveMultiple(query);
            paging.PageNumber = 1;
            paging.PagingCookie = null;
            EntityCollection all = null;
            while (true)
            {
                var page = service.RetrieveMultiple(query);
                if (all == null) all = page;
                else all.Entities.AddRange(page.Entities);
                if (!page.MoreRecords) break;
                paging.PageNumber++;
                paging.PagingCookie = page.PagingCookie;
            }
            all.MoreRecords = false;
            return all;
        }
    }
}
