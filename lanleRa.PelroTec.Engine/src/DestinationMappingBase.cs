/*
 * Gives each destination mapping step a shared base holding its map line and parameter, set once
 * through the constructor and exposed read-only, plus a settable menu image. Subclasses supply
 * ProcessMapping, and the display name is read from the DestinationAttribute on the concrete type.
 */
namespace lanleRa.PelroTec.Engine
{
    using System;
    using System.IO.Compression;
    using System.Windows.Forms;
    using System.Runtime.Serialization;
    using System.Data.SqlClient;
    using lanleRa.PelroTec.Engine.Entities;
    using System.Drawing;
    using System.Reflection;

    /// <summary>
    /// Abstract destination mapping step base.
    /// </summary>
    [DataContract(IsReference = true)]
    public abstract class DestinationMappingBase
    {
        /// <summary>
        /// Null after the parameterless constructor; only the two-argument constructor assigns this
        /// and the parameter field.
        /// </summary>
        private MapLine _mapLine = null;
        private MapLineParameter _mapLineParameter = null;
        private Image _menuImage = null;

        /// <summary>
        /// Process the mapping step.
        /// </summary>
        public abstract bool ProcessMapping();

        /// <summary>
        /// The mapping line for this mapping step.
        /// </summary>
        public MapLine MapLine
        {
            get { return this._mapLine; }
        }

        /// <summary>
        /// The mapping line parameters for this mapping step.
        /// </summary>
        public MapLineParameter MapLineParameter
        {
            get { return this._mapLineParameter; }
        }

        /// <summary>
        /// Gets a user friendly name for the mapping step type.
        /// </summary>
        public String TypeDisplayName
        {
            get
            {
                string displayName = string.Empty;

                try
                {
                    // The lookup searches inherited attributes too; if the concrete type has no
                    // DestinationAttribute, indexing the empty array throws and the catch leaves
                    // the name empty.
                    displayName = (GetType().GetCustomAttributes(typeof(DestinationAttribute), true)[0] as DestinationAttribute).FriendlyName;
                }
                catch { }

                return displayName;
            }
        }

        /// <summary>
        /// Gets or set the mapping destination type's menu image.
        /// </summary>
        public Image MenuImage
        {
            get { return this._menuImage; }
            // The image is stored as given; this base never loads or disposes it.
            set { this._menuImage = value; }
        }

        /// <summary>
        /// Construct object with default parameters.
        /// </summary>
        public DestinationMappingBase()
        {
        }

        /// <summary>
        /// Construct object with given parameters.
        /// </summary>
        public DestinationMappingBase(MapLine mapLine, MapLineParameter parameter)
        {
            // Both references are kept as passed, with no null check.
            this._mapLine = mapLine;
            this._mapLineParameter = parameter;
        }
    }
}
