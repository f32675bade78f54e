/*
 * Holds one company chosen for runs of a real-time data source association, with a selected flag.
 * Setup starts id and name empty, CheckRequired rejects empty values, and equality compares
 * CompanyId only.
 */
using System;

using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Entities {
    public class MsGpRealTimeRunCompany: EntityBase {
        Guid _id;
        string _companyId;
        string _companyName;
        bool _selected;
        /// <summary>
        /// Backing field for the MsGpRealTimeDataSourceAssociation property, which holds the owning
        /// association.
        /// </summary>
        MsGpRealTimeDataSourceAssociation _msGpRealTimeDataSource;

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

        public virtual MsGpRealTimeDataSourceAssociation MsGpRealTimeDataSourceAssociation
        {
            get { return _msGpRealTimeDataSource; }
            set { _msGpRealTimeDataSource = value; }
        }

        public MsGpRealTimeRunCompany() {
        }

        /// <summary>
        /// Empty strings here mark both fields as unset until real values are assigned, so
        /// CheckRequired reports false.
        /// </summary>
        public override void HandleDerivedSetup() {
            _companyId = string.Empty;
            _companyName = string.Empty;
        }

        public override bool CheckRequired()
        {
            // Both empty and missing values fail.
            if (string.IsNullOrEmpty(_companyId) || string.IsNullOrEmpty(_companyName)) {
                return false;
            }

            return true;
        }

        public override bool Equals(object obj) {
            bool result = false;
            
            if (obj != null) {

                MsGpRealTimeRunCompany rhs = obj as MsGpRealTimeRunCompany;

                if (rhs != null) {
                    // The association is not compared: two run companies with CompanyId "ACME" are
                    // equal even under different associations, and both null ids also match.
                    result = CompanyId == rhs.CompanyId;
                }
            }

            return result;
        }

        public override int GetHashCode() {
            // Built from CompanyId only, matching Equals; changing it after hashing moves the hash.
            return CompanyId == null ? 0 : CompanyId.GetHashCode();
        }

    }
}
