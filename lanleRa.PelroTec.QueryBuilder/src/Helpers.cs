/*
 * Static helpers for the query builder: quoting and unquoting identifiers, copying or disposing
 * ArrayList items, and a single static pool of WayPointList objects that the parser borrows with
 * Get and returns with Put.
 */
using System;
using System.Collections;

namespace lanleRa.PelroTec.QueryBuilder
{
	public sealed class Helpers
	{
		/// <summary>
		/// Strips one character from each end when both quotes are present. It then collapses every
		/// doubled end quote, even when no outer quotes were found: [a]]b] becomes a]b.
		/// </summary>
		public static string ExtractQuotedIdentifier(string AString,string ABeginQuote,string AEndQuote)
		{
			string Result;
			if (AString.Length >= 2 && AString.StartsWith(ABeginQuote) && AString.EndsWith(AEndQuote))
				Result =  AString.Substring(1,AString.Length - 2);
			else
				Result = AString;
			if (AEndQuote == "]")
				Result = Result.Replace("]]","]");
			else
				Result = Result.Replace(AEndQuote + AEndQuote, AEndQuote);
			return Result;
		}

		public static string AddQuoteToIdentifier(string AString,string ABeginQuote,string 
AEndQuote)
		{
			string Result;
			if (AEndQuote == "]")
				Result = ABeginQuote + AString.Replace("]","]]") + AEndQuote;
			else
				Result = ABeginQuote + AString.Replace(AEndQuote, AEndQuote + AEndQuote) + AEndQuote;	
			return Result;
		}

		public static void ListAddRange(ArrayList ASourceList, ArrayList ADestList)
		{
			for (int i = 0; i < ASourceList.Count; i++)
				ADestList.Add(ASourceList[i]);
		}

		public static void ListClearAndFreeItems(ArrayList AList)
		{
			for (int i = 0; i < AList.Count; i++)
				((IDisposable)AList[i]).Dispose();
			AList.Clear();
		}
		
		public static void ListRemoveAndFreeItem(ArrayList AList,object AValueToFree)
		{
			AList.Remove(AValueToFree);
			((IDisposable)AValueToFree).Dispose();
		}

		public static WayPointListCache WayPointListCache
		{
			get
			{
				return FWayPointListCache;
			}
		}
		private static WayPointListCache FWayPointListCache = new WayPointListCache();

	}

	public class WayPointListCache
	{
		public void Put(WayPointList AList)
		{
			FWayPointListList.Add(AList);
		}

		/// <summary>
		/// Returns the most recently returned list, or a new one when the pool is empty. Lists are
		/// not cleared when they come back.
		/// </summary>
		public WayPointList Get()
		{
			if (FWayPointListList.Count == 0)
				return new WayPointList();
			else {
				WayPointList Result = (WayPointList)FWayPointListList[FWayPointListList.Count - 1];
				FWayPointListList.RemoveAt(FWayPointListList.Count - 1);
				return Result;
			}
		}

		ArrayList FWayPointListList = new ArrayList();
	}
}
