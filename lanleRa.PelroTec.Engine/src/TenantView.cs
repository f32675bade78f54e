/*
 * Builds a view of the tenants one map works with: either the map's selected destination tenants
 * or its data source's tenants. The view also tracks whether that set has changed. Each Update
 * method compares TenantList with a fresh source in both directions, sets Updated to 1 on any
 * difference and rebuilds the list. Nothing resets Updated to 0 after construction, so a change
 * stays flagged once it is seen. The list-taking overloads also write the new tenants back into
 * the map or data source, so Map must be set before they are called.
 */
using lanleRa.PelroTec.Engine.Import;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace lanleRa.PelroTec.Engine
{
    public class TenantView
    {
        public Map Map { get; set; }

        public string MapId { get; set; }
        public string MapDescription { get; set; }

        /// <summary>
        /// Joins each tenant as "Name (TechnicalName)", with ", " between entries, e.g. "North
        /// (n01), South (s02)". An empty list yields an empty string. TenantList must be set first,
        /// and the parameterless constructor does not set it.
        /// </summary>
        public string Tenants
        {
            get
            {
                StringBuilder tenants = new StringBuilder();
                foreach (TenantBase tenant in this.TenantList)
                {
                    tenants.AppendFormat("{0}{1} ({2})", (tenants.Length == 0 ? "" : ", "), tenant.Name, tenant.TechnicalName);
                }
                return tenants.ToString();
            }
        }

        public IList<TenantBase> TenantList { get; set; }
        public bool IsDataSource { get; set; }
        public int Updated { get; set; }

        public TenantView()
        {
        }

        /// <summary>
        /// A destination view takes only the map's tenants with Selected set, while a data-source
        /// view takes every tenant the data source returns.
        /// </summary>
        public TenantView(Map map, bool isDataSource)
        {
            this.MapId = map.Id;
            this.MapDescription = map.MapDescription;
            this.TenantList = new List<TenantBase>();
            this.Map = map;
            this.IsDataSource = isDataSource;
            if (this.IsDataSource == false)
                map.Tenants.Where(t => t.Selected).ToList().ForEach(t => this.TenantList.Add(t));
            else
                map.DataSource.GetDataSourceTenants().ToList().ForEach(t => this.TenantList.Add(t));
            this.Updated = 0;
        }

        /// <summary>
        /// The view is marked updated when a tenant now selected in the map is missing from the
        /// list, or when a listed tenant is gone from the map or has a different Selected value
        /// there. The list is then always rebuilt from the map's selected tenants.
        /// </summary>
        public void UpdateDestinationTenantView(Map map)
        {
            this.Map = map;

            foreach (var tenant in map.Tenants.Where(t => t.Selected))
            {
                if (!this.TenantList.Any(t => t.Equals(tenant) && t.Selected == tenant.Selected))
                    this.Updated = 1;
            }

            foreach (var tenant in this.TenantList)
            {
                if (!map.Tenants.Any(t => t.Equals(tenant) && t.Selected == tenant.Selected))
                    this.Updated = 1;
            }

            this.TenantList = new List<TenantBase>();
            map.Tenants.Where(t => t.Selected).ToList().ForEach(t => this.TenantList.Add(t));
        }

        /// <summary>
        /// Compares the caller's tenants with the map's selected ones. Only on a difference does it
        /// replace Map.Tenants with copies made by CopyTenant for this map, so the map holds its
        /// own instances. If nothing differs, both the map and the list are left alone.
        /// </summary>
        public void UpdateDestinationTenantView(IList<TenantBase> tenants)
        {
            bool change = false;
            foreach (var tenant in tenants)
            {
                if (!this.Map.Tenants.Any(t => t.Equals(tenant) && t.Selected))
                    change = true;
            }

            foreach (var tenant in this.Map.Tenants.Where(t => t.Selected))
            {
                if (!tenants.Any(t => t.Equals(tenant) && t.Selected))
                    change = true;
            }

            if (change)
            {
                this.Updated = 1;
                this.Map.Tenants.Clear();
                foreach (var tenant in tenants)
                {
                    this.Map.Tenants.Add(tenant.CopyTenant(this.Map));
                }

                this.TenantList = new List<TenantBase>();
                this.Map.Tenants.Where(t => t.Selected).ToList().ForEach(t => this.TenantList.Add(t));
            }
        }

        /// <summary>
        /// Runs the same two-way check against the data source's tenants, except that the second
        /// pass ignores Selected. The list is always replaced.
        /// </summary>
        public void UpdateDataSourceTenantView(Map map)
        {
            this.Map = map;

            foreach (var tenant in map.DataSource.GetDataSourceTenants())
            {
                if (!this.TenantList.Any(t => t.Equals(tenant) && t.Selected == tenant.Selected))
                    this.Updated = 1;
            }

            foreach (var tenant in this.TenantList)
            {
                if (!map.DataSource.GetDataSourceTenants().Any(t => t.Equals(tenant)))
                    this.Updated = 1;
            }

            this.TenantList = new List<TenantBase>();
            map.DataSource.GetDataSourceTenants().ToList().ForEach(t => this.TenantList.Add(t));
        }

        public void UpdateDataSourceTenantView(IList<TenantBase> tenants)
        {
            bool change = false;
            foreach (var tenant in tenants)
            {
                if (!this.Map.DataSource.GetDataSourceTenants().Any(t => t.Equals(tenant)))
                    change = true;
            }

            foreach (var tenant in this.Map.DataSource.GetDataSourceTenants())
            {
                if (!tenants.Any(t => t.Equals(tenant) && t.Selected))
                    change = true;
            }

            if (change)
            {
                this.Updated = 1;
                // Only each tenant's technical name is carried into the update, as
                // NewTechnicalName on an InvalidTenant. The list is then reread from the data
                // source so it shows what the update produced.
                IList<InvalidTenant> newTenants = new List<InvalidTenant>();
                foreach (TenantBase tenant in tenants)
                {
                    newTenants.Add(new InvalidTenant() { NewTechnicalName = tenant.TechnicalName });
                }
                this.Map.DataSource.UpdateDataSourceTenants(newTenants);

                this.TenantList = new List<TenantBase>();
                this.Map.DataSource.GetDataSourceTenants().ToList().ForEach(t => this.TenantList.Add(t));
            }
        }
    }
}
