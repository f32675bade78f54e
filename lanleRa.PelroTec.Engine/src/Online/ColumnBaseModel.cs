/*
 * Written for the build: the client-side form of a map column that the column models
 * (MssqlLookupColumnModel, TranslationColumnModel and the connectors' column models) build on:
 * the column's id, name, owning map, sequence and an error text for the client.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine.Online
{
    [DataContract(Namespace = "")]
    public class ColumnBaseModel
    {
        #region PROPERTIES
        public string Id { get; set; }
        public string Name { get; set; }
        public string MapId { get; set; }
        public int Sequence { get; set; }
        public string ErrorInfo { get; set; }
        #endregion

        #region CONSTRUCTORS
        public ColumnBaseModel()
        {
        }

        /// <summary>
        /// Reads through column.Map, so the column must belong to a map.
        /// </summary>
        public ColumnBaseModel(ColumnBase column)
        {
            Id = column.Id.ToString();
            Name = column.Name;
            MapId = column.Map.Id;
            Sequence = column.Sequence;
            ErrorInfo = string.Empty;
        }
        #endregion
    }
}
