/*
 * Top of the hierarchy: a numbered, named series that owns a list of MsGpRollingDocument records,
 * each of which can point back to it. A series counts as complete only when its number, name and
 * string id are all set.
 */
using lanleRa.PelroTec.Engine;
using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class MsGpRollingSeries : EntityBase
    {
        private string _id;
        private int _seriesNumber;
        private string _seriesName;
        private IList<MsGpRollingDocument> _documents;

        public virtual string Id { get { return this._id; } set { this._id = value; } }

        public virtual string SeriesName { get { return this._seriesName; } set { this._seriesName = value; } }

        public virtual int SeriesNumber { get { return this._seriesNumber; } set { this._seriesNumber = value; } }

        /// <summary>
        /// Unlike the other properties, this one is not virtual.
        /// </summary>
        public IList<MsGpRollingDocument> Documents { get { return this._documents; } set { this._documents = value; } }

        public MsGpRollingSeries() { }

        public override void HandleDerivedSetup()
        {
            _id = String.Empty;
            _seriesName = string.Empty;
            _seriesNumber = 0;
            // Resets to an empty list, replacing any documents already attached.
            _documents = new List<MsGpRollingDocument>();
        }

        public override bool CheckRequired()
        {
            // Id is a string here and setup resets it to empty, so a series with a number and a
            // name but no id still fails.
            return _seriesNumber != 0 &&
                !String.IsNullOrEmpty(_seriesName) &&
                !String.IsNullOrEmpty(_id);
        }
    }
}
