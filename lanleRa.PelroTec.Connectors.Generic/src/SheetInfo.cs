/*
 * Moved here from the UI part's PelroTecShell.cs (an older-version file left out of the build) into the
 * namespace of its callers, the Excel data source forms.
 */
namespace lanleRa.PelroTec.Connectors.Generic
	{
	/// <summary>
	/// Holds a sheet's name and type together as one value.
	/// </summary>
	public struct SheetInfo
		{
		public string SheetName;
		public string SheetType;
		public SheetInfo(string SheetName, string SheetType)
			{
			this.SheetName = SheetName;
			this.SheetType = SheetType;
			}
		}
	}
