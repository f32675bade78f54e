/*
 * Edit model for a label column. It holds the label text, a language code, and the destination's
 * available languages sorted by display text.
 */
#region Imports

using System;
using System.Linq;
using System.Runtime.Serialization;

using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Messages;

using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online;

#endregion

namespace lanleRa.PelroTec.Connectors.Crm2011.Online
{
    /// <summary>
    /// Languages feeds the language pick list, and LanguageCode holds the chosen value.
    /// </summary>
    [DataContract(Namespace = "")]
	public class MsCrmLabelColumnModel : MsCrmColumnBaseModel
	{
        public string LabelText         { get; set; }
        public string LanguageCode      { get; set; }
        public GenericList Languages    { get; set; }

		/// <summary>
		/// Copies the saved text and language and loads the languages from the column's map
		/// destination.
		/// </summary>
		public MsCrmLabelColumnModel( MsCrm2011LabelColumn column ) : base( column )
        {
            LabelText       = column.LabelText;
            LanguageCode    = column.LanguageCode;
            Languages       = new GenericList();
            // Sorting by ItemText orders the languages by each entry's Key, which GetLanguages
            // uses as the display text.
            Languages.Items = GetLanguages( column.Map.Destination as MsCrm2011DestinationBase ).Items.OrderBy( t => t.ItemText ).ToList();
        }

        /// <summary>
        /// Blank model for a new column, with empty text and code but a loaded language list.
        /// </summary>
        public MsCrmLabelColumnModel( Map map )
        {
            Id              = Guid.Empty.ToString();
            Name            = string.Empty;
            MapId           = string.Empty;
            Sequence        = 999;
            ErrorInfo       = string.Empty;
            LabelText       = string.Empty;
            LanguageCode    = string.Empty;
            Languages       = new GenericList();
            Languages.Items = GetLanguages( map.Destination as MsCrm2011DestinationBase ).Items.OrderBy( t => t.ItemText ).ToList();
        }
    }
}
