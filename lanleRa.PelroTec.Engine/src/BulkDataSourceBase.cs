/*
 * Base for data sources that feed a map in bulk. It adds a serialized Map reference and gives
 * neutral defaults for the query hook, setup and finalization, leaving data building to
 * subclasses.
 */
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.Engine.Import;
using System;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace lanleRa.PelroTec.Engine
{
    [Serializable]
    [DataContract]
    public abstract class BulkDataSourceBase : DataSourceBase
    {

        private Map _map;

        [DataMember]
        [CanBeNull]
        public virtual Map Map
        {
            set { _map = value; }
            get { return _map; }
        }


        public BulkDataSourceBase()
            : base()
        { }


        /// <summary>
        /// Returns the query unchanged; subclasses override this only when they need to rewrite it.
        /// </summary>
        public override string QueryStringCustomLogic(string query)
        {
            return query;
        }

        public override void HandleDerivedSetup()
        {
            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Does nothing on either save or delete.
        /// </summary>
        public override void HandleFinalization(FinalizationEvent finalizationEvent)
        {
        }
    }
}
