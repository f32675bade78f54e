/*
 * Orders SQLQualifiedName objects for non-generic sorting by delegating to the first item's
 * SQLContext; other object types fail the cast, and a null first item fails on SQLContext.
 */
using System;
using System.Collections;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// Use this class when you wish to sort on data relevant to a SQLContext.
	public class CompareSQLQualifiedNames : IComparer
	{
		int IComparer.Compare(Object x, Object y)
      {
         SQLQualifiedName a = (SQLQualifiedName)x;
         SQLQualifiedName b = (SQLQualifiedName)y;
         return a.SQLContext.CompareQualifiedNames(a, b);
      }
	}
}
