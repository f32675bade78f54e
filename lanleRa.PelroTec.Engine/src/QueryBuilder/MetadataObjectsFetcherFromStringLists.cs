/*
 * Supplies metadata objects from caller-filled name lists instead of a database query. Init merges
 * UserObjects and SystemObjects into AllObjects without duplicates. When one of those two lists is
 * empty, Init derives it from AllObjects. NextRecord then walks AllObjects by position, and the
 * Calc overrides parse or classify the current name.
 */
using System;
using System.Collections;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public class MetadataObjectsFetcherFromStringLists : BaseMetadataObjectsFetcher
	{
		private ArrayList _userObjects;
		private ArrayList _systemObjects;
		private ArrayList _allObjects;

		public ArrayList UserObjects
		{
			get
			{
				return (_userObjects);
			}
		}

		public ArrayList SystemObjects
		{
			get
			{
				return (_systemObjects);
			}
		}

		public ArrayList AllObjects
		{
			get
			{
				return (_allObjects);
			}
		}

		public MetadataObjectsFetcherFromStringLists (BaseSQLContext sqlContext) : base (sqlContext)
		{
			_userObjects = new System.Collections.ArrayList ();
			_systemObjects = new System.Collections.ArrayList ();
			_allObjects = new System.Collections.ArrayList ();
		}

		public override void Init ()
		{
			string strCurrentObjectName;
			for (int i = 0; i < UserObjects.Count; i++)
			{
				strCurrentObjectName = (string)UserObjects[i];
				// Names are compared as exact, case-sensitive strings, so "Orders" and "ORDERS"
				// are both kept.
				if (AllObjects.IndexOf (strCurrentObjectName) == -1)
				{
					AllObjects.Add (strCurrentObjectName);
				}
			}
			for (int i = 0; i < SystemObjects.Count; i++)
			{
				strCurrentObjectName = (string)SystemObjects[i];
				if (AllObjects.IndexOf (strCurrentObjectName) == -1)
				{
					AllObjects.Add (strCurrentObjectName);
				}
			}
			// Only names the caller put into AllObjects directly can end up here. For example,
			// AllObjects {A, S} with SystemObjects {S} and an empty UserObjects gives UserObjects
			// {A}.
			if (UserObjects.Count == 0)
			{
				for (int i = 0; i < AllObjects.Count; i++)
				{
					strCurrentObjectName = (string)AllObjects[i];
					if (SystemObjects.IndexOf (strCurrentObjectName) == -1)
					{
						UserObjects.Add (strCurrentObjectName);
					}
				}
			}
			if (SystemObjects.Count == 0)
			{
				for (int i = 0; i < AllObjects.Count; i++)
				{
					strCurrentObjectName = (string)AllObjects[i];
					if (UserObjects.IndexOf (strCurrentObjectName) == -1)
					{
						SystemObjects.Add (strCurrentObjectName);
					}
				}
			}
		}		

		private int _index = -1;

		protected override bool CalcSystemFlag ()
		{
			// A name counts as system whenever it is absent from the user list, including names
			// that were added only to AllObjects.
			return (_userObjects.IndexOf (AllObjects[_index]) == -1);			
		}

		protected override void CalcObjectName (AstTokenIdentifier schema, AstTokenIdentifier name)
		{
			// A two-part name such as "dbo.Orders" gives schema dbo and name Orders, and a
			// one-part name fills only name. A name the parser rejects throws AstException.
			SQLQualifiedName fullName = SQLContext.ParseQualifiedName ((string)(AllObjects[_index]));
			if (fullName != null)
			{
				if (fullName.Count > 1)
				{
					schema.Assign (fullName[1]);
				}
				if (fullName.Count > 0)
				{
					name.Assign (fullName[0]);
				}  
			}
			else
			{
				throw new AstException (Helpers.Localizer.GetString ("strBadObjectName", Helpers.strBadObjectName));
			}
		}

		/// <summary>
		///  Method is used to move to next record in recordset
		/// </summary>
		protected override bool NextRecord ()
		{
			// _index starts at -1, so the first call moves to item 0. Calls stop advancing at the
			// last item.
			if (_index < AllObjects.Count - 1)
			{
				_index++;
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
