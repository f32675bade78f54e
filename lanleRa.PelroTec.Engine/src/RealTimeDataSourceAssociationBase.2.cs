/*
 * Abstract base entity linking a real-time data source to a map, a company and an entity technical
 * name. CompanyName is derived rather than set: the CompanyID setter looks it up through a
 * GPQueryHelper. That helper is only created in HandleDerivedSetup on the entity's connection.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    public abstract class RealTimeDataSourceAssociationBase : EntityBase
    {
        private string _mapID;
        private string _companyID;
        private string _companyName;
        private string _entityTechnicalName;
        
        private GPQueryHelper _gpQueryHelper;

        public string MapID
        {
            get { return this._mapID; }
            set { this._mapID = value; }
        }

        public string CompanyID
        {
            get { return this._companyID; }
            set 
            { 
                this._companyID = value;
                // Before HandleDerivedSetup has created the helper, setting CompanyID leaves
                // CompanyName unchanged.
                if (this._gpQueryHelper != null)
                {
                    this._companyName = this._gpQueryHelper.GetCompanyName(this._companyID);
                }
            }
        }

        public string CompanyName
        {
            get { return this._companyName; }
        }

        public string EntityTechnicalName
        {
            get { return this._entityTechnicalName; }
            set { this._entityTechnicalName = value; }
        }

        public RealTimeDataSourceAssociationBase(DataHelper connection, Int32 languageID)
            : base(connection, languageID)
        { }


        public RealTimeDataSourceAssociationBase():base()
        { }

        public override void HandleDerivedSetup()
        {
            this._mapID = String.Empty;
            this._companyID = String.Empty;
            this._companyName = String.Empty;
            this._entityTechnicalName = String.Empty;

            // Created after the fields are cleared, using the connection supplied through
            // EntityBase.
            this._gpQueryHelper = new GPQueryHelper(this.Connection);
        }

        public override string Serialise()
        {
            throw new NotImplementedException();
        }
    }
}
