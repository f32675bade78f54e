/*
 * Holds one company registered for a real-time data source, with a selected flag and a link back
 * to that source. HandleDerivedSetup starts id and name as empty strings, which CheckRequired
 * treats as missing, and equality looks only at CompanyId.
 */
using System;

using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Entities {
    public class MsGpRealTimeRegisterCompany: EntityBase {
        Guid _id;
        string _companyId;
        string _companyName;
        bool _selected;
        MsGpRealTimeDataSource _msGpRealTimeDataSource;

        /// <summary>
        /// Members are virtual so NHibernate can build lazy-loading proxies of this entity.
        /// </summary>
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual string CompanyId {
            get { return _companyId; }
            set { _companyId = value; }
        }

        public virtual string CompanyName {
            get { return _companyName; }
            set { _companyName = value; }
        }

        public virtual bool Selected {
            get { return _selected; }
            set { _selected = value; }
        }
        
        public virtual MsGpRealTimeDataSource MsGpRealTimeDataSource
        {
            get { return _msGpRealTimeDataSource; }
            set { _msGpRealTimeDataSource = value; }
        }

        public MsGpRealTimeRegisterCompany() {
        }

        public override void HandleDerivedSetup() {
            _companyId = string.Empty;
            _companyName = string.Empty;
        }

        public override bool CheckRequired()
        {
            // A null or empty id or name fails this check.
            if (string.IsNullOrEmpty(_companyId) || string.IsNullOrEmpty(_companyName)) {
                return false;
            }

            return true;
        }

        public override bool Equals(object obj) {
            bool result = false;
            
            if (obj != null) {

                MsGpRealTimeRegisterCompany rhs = obj as MsGpRealTimeRegisterCompany;

                if (rhs != null) {
                    // Any object castable to this class counts and the data source is ignored:
                    // rows with CompanyId "ACME" under two different data sources are equal, and
                    // two null ids are equal too.
                    result = CompanyId == rhs.CompanyId;
                }
            }

            return result;
        }

        public override int GetHashCode()
        {
            // Uses only CompanyId, matching Equals; a null id hashes to 0. The hash changes
            // whenever CompanyId changes, so set it before adding to hashed collections.
            return CompanyId == null ? 0 : CompanyId.GetHashCode();
        }

    }
}
