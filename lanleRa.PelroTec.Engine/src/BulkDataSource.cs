/*
 * Abstract base for data sources that load data in bulk, adding a preview row count and the owning
 * Map to what DataSource provides. Serialise, HandleDelete and SaveRecord throw here, so a
 * concrete source must override each one it uses. HandleDerivedSetup zeroes the preview count and
 * then chains to DataSource, which clears the query string.
 */
using System;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// This is an abstract base class that defines and provides
    /// functionality common to all bulk data sources. 
    /// </summary>
    public abstract class BulkDataSource : DataSource
    {
        #region Fields

        private Int32 _previewCount;
        private Map _parent;

        #endregion

        #region Properties

        public Int32 PreviewCount
        {
            get { return this._previewCount; }
            set { this._previewCount = value; }
        }

        /// <summary>
        /// Left out of XML serialization, so a Serialise override such as ODBCDataSource's does not
        /// write the owning map into its output.
        /// </summary>
        [XmlIgnore()]
        public Map Parent
        {
            get { return _parent;}
            set { _parent = value; }
        }

        #endregion


        public BulkDataSource() : base()
        { }

        #region Constructors

        public BulkDataSource(DataHelper dataHelper, Int32 languageId)
            : base(dataHelper, languageId)
        {
        }

        #endregion

        #region Methods

        public override string Serialise()
        {
            throw new NotImplementedException();
        }

        public override void HandleDelete()
        {
            throw new NotImplementedException();
        }

        public override void SaveRecord()
        {
            throw new NotImplementedException();
        }

        public override void HandleDerivedSetup()
        {
            // Reset before the base call, so both this class's state and the query string start
            // out empty.
            this._previewCount = 0;
            base.HandleDerivedSetup();
        }

        #endregion
    }
}
