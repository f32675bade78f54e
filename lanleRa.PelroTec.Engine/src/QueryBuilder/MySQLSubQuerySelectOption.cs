namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	using System;

	// now what kind of select options are allowed?
	[Flags]
	public enum MySQLSubQuerySelectOption {
		/// <summary>
		/// Each value is a distinct power of two, so several options can be combined with bitwise
		/// OR and tested with HasFlag.
		/// </summary>
		HighPriority = 1,
		StraightJoin = 2,
		SQLSmallResult = 4,
		SQLBigResult = 8,
		SQLBufferResult = 16,
		SQLCache = 32,
		SQLNoCache = 64,
		SQLCalcFoundRows = 128
	}
}
