/*
 * Defines the exception type the query builder throws, with the three usual constructors passing
 * message and inner exception straight to Exception.
 */
using System;
using System.Windows.Forms;
using System.Data.Sql;
using DevExpress.Data;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
	/// QueryBuilderException
	/// </summary>
	public class QueryBuilderException : Exception
	{
		public QueryBuilderException() : base() { }
		public QueryBuilderException(string message) : base(message) { }
		public QueryBuilderException(string message, Exception internalException) : base(message, internalException) { }
	}
}
