// Stand-in for the tables of Microsoft.Dexterity.Bridge (Dynamics GP .NET interop). GP keeps table
// rows in SQL Server; here each dictionary keeps its rows in memory, per table name. A Table is one
// buffer (its fields) over those rows; ranges and reads follow Dexterity's rules: Clear sets the
// buffer to the lowest values, Fill to the highest, RangeStart/RangeEnd take the buffer as the range
// limits, GetFirst/GetNext/... read in key order within the range. Written from the callers.
using System;
using System.Collections.Generic;

namespace Microsoft.Dexterity.Bridge
{
	/// <summary>The rows of one table and its key definitions.</summary>
	internal sealed class TableData
	{
		internal readonly List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
		internal readonly Dictionary<int, string[]> keys = new Dictionary<int, string[]>();
	}

	/// <summary>A reference to a table buffer, as scripts pass it.</summary>
	public class TableReferenceValue
	{
		public TableReferenceValue(Table table) { Table = table; }
		public Table Table { get; private set; }
	}

	/// <summary>One buffer of a dictionary table.</summary>
	public class Table
	{
		private readonly DictionaryRoot dictionary;
		private readonly string formName;
		private Dictionary<string, object> current;
		private Dictionary<string, object> rangeStartValues, rangeEndValues;
		private Dictionary<string, int> rangeStartBounds, rangeEndBounds;

		internal Table(string name, string formName, DictionaryRoot dictionary)
		{
			Name = name;
			this.formName = formName;
			this.dictionary = dictionary;
			Fields = new BaseNamedCollection<FieldBase>(n => dictionary.CreateField(n, "table " + name));
			Key = 1;
		}

		public string Name { get; private set; }
		public BaseNamedCollection<FieldBase> Fields { get; private set; }
		public short Key { get; set; }

		private TableData Data { get { return dictionary.DataOf(Name); } }

		/// <summary>Defines a key's fields (GP reads keys from the dictionary; the host names them here).</summary>
		public void DefineKey(short key, params string[] fieldNames)
		{
			Data.keys[key] = fieldNames;
		}

		/// <summary>Passes a table buffer to a script by reference.</summary>
		public static Argument ToArgument(TableProxy table)
		{
			return new Argument { Value = new TableReferenceValue(table.Buffer) };
		}

		public Table Clone()
		{
			return new Table(Name, formName, dictionary) { Key = Key };
		}

		public Table Clone(TableReferenceValue reference)
		{
			return reference == null || reference.Table == null ? Clone() : reference.Table;
		}

		// The buffer holds every field looked up through it and every field a stored row has.
		private List<FieldBase> BufferFields()
		{
			HashSet<string> names = new HashSet<string>(Fields.Names, StringComparer.OrdinalIgnoreCase);
			foreach (Dictionary<string, object> r in Data.rows) foreach (string k in r.Keys) names.Add(k);
			List<FieldBase> list = new List<FieldBase>();
			foreach (string n in names) list.Add(Fields[n]);
			return list;
		}

		private FieldBase F(string name) { return Fields[name]; }

		/// <summary>Sets every buffer field to its lowest value.</summary>
		public void Clear()
		{
			foreach (FieldBase f in BufferFields()) f.Clear();
			current = null;
		}

		/// <summary>Sets every buffer field to its highest value.</summary>
		public void Fill()
		{
			foreach (FieldBase f in BufferFields()) f.Fill();
		}

		public void RangeStart() { Snapshot(out rangeStartValues, out rangeStartBounds); }
		public void RangeEnd() { Snapshot(out rangeEndValues, out rangeEndBounds); }
		public void RangeClear() { rangeStartValues = rangeEndValues = null; rangeStartBounds = rangeEndBounds = null; }
		public void RangeRemove() { while (GetFirst() == TableError.NoError) Remove(); }

		private void Snapshot(out Dictionary<string, object> values, out Dictionary<string, int> bounds)
		{
			values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			bounds = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
			foreach (FieldBase f in BufferFields()) { values[f.Name] = f.BoxedValue; bounds[f.Name] = f.bound; }
		}

		private static int CompareValues(object a, object b)
		{
			if (a == null && b == null) return 0;
			if (a == null) return -1;
			if (b == null) return 1;
			if (a is string || b is string) return string.Compare(Convert.ToString(a).TrimEnd(), Convert.ToString(b).TrimEnd(), StringComparison.OrdinalIgnoreCase);
			IComparable c = a as IComparable;
			return c != null && a.GetType() == b.GetType() ? c.CompareTo(b) : string.CompareOrdinal(Convert.ToString(a), Convert.ToString(b));
		}

		private bool InRange(Dictionary<string, object> row)
		{
			if (rangeStartValues != null)
				foreach (KeyValuePair<string, object> p in rangeStartValues)
				{
					if (rangeStartBounds[p.Key] < 0) continue;
					if (rangeStartBounds[p.Key] > 0) return false;
					object v; row.TryGetValue(p.Key, out v);
					if (CompareValues(v, p.Value) < 0) return false;
				}
			if (rangeEndValues != null)
				foreach (KeyValuePair<string, object> p in rangeEndValues)
				{
					if (rangeEndBounds[p.Key] > 0) continue;
					if (rangeEndBounds[p.Key] < 0) return false;
					object v; row.TryGetValue(p.Key, out v);
					if (CompareValues(v, p.Value) > 0) return false;
				}
			return true;
		}

		private List<Dictionary<string, object>> Ordered()
		{
			List<Dictionary<string, object>> list = Data.rows.FindAll(InRange);
			string[] key;
			if (Data.keys.TryGetValue(Key, out key))
			{
				// Stable sort on the key segments, so rows with equal keys keep their saved order.
				List<KeyValuePair<int, Dictionary<string, object>>> indexed = new List<KeyValuePair<int, Dictionary<string, object>>>();
				for (int i = 0; i < list.Count; i++) indexed.Add(new KeyValuePair<int, Dictionary<string, object>>(i, list[i]));
				indexed.Sort((x, y) =>
				{
					foreach (string k in key)
					{
						object a, b; x.Value.TryGetValue(k, out a); y.Value.TryGetValue(k, out b);
						int c = CompareValues(a, b);
						if (c != 0) return c;
					}
					return x.Key.CompareTo(y.Key);
				});
				list = indexed.ConvertAll(p => p.Value);
			}
			return list;
		}

		private TableError Load(Dictionary<string, object> row)
		{
			if (row == null) return TableError.EndOfTable;
			foreach (KeyValuePair<string, object> p in row) F(p.Key).BoxedValue = p.Value;
			current = row;
			return TableError.NoError;
		}

		public TableError GetFirst() { List<Dictionary<string, object>> l = Ordered(); return l.Count == 0 ? TableError.EndOfTable : Load(l[0]); }
		public TableError GetLast() { List<Dictionary<string, object>> l = Ordered(); return l.Count == 0 ? TableError.EndOfTable : Load(l[l.Count - 1]); }

		public TableError GetNext()
		{
			List<Dictionary<string, object>> l = Ordered();
			int i = current == null ? -1 : l.IndexOf(current);
			return i + 1 < l.Count ? Load(l[i + 1]) : TableError.EndOfTable;
		}

		public TableError GetPrevious()
		{
			List<Dictionary<string, object>> l = Ordered();
			int i = current == null ? l.Count : l.IndexOf(current);
			return i > 0 ? Load(l[i - 1]) : TableError.EndOfTable;
		}

		/// <summary>Reads the row whose key equals the buffer (without key definitions: every set buffer field).</summary>
		public TableError Get()
		{
			foreach (Dictionary<string, object> row in Data.rows)
				if (MatchesKey(row)) return Load(row);
			return TableError.NotFound;
		}

		public TableError Change() { return Get(); }

		private bool MatchesKey(Dictionary<string, object> row)
		{
			string[] key;
			IEnumerable<string> names = Data.keys.TryGetValue(Key, out key) ? (IEnumerable<string>)key : null;
			if (names == null)
			{
				List<string> set = new List<string>();
				foreach (FieldBase f in BufferFields()) if (f.bound == 0 && !f.IsDefault()) set.Add(f.Name);
				names = set;
			}
			foreach (string n in names)
			{
				object v; row.TryGetValue(n, out v);
				if (CompareValues(F(n).BoxedValue, v) != 0) return false;
			}
			return true;
		}

		/// <summary>Writes the buffer: replaces the row read last, or the row with the same key, else adds it.</summary>
		public TableError Save()
		{
			Dictionary<string, object> row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			foreach (FieldBase f in BufferFields()) row[f.Name] = f.BoxedValue;
			List<Dictionary<string, object>> rows = Data.rows;
			int at = current == null ? -1 : rows.IndexOf(current);
			string[] key;
			if (at < 0 && Data.keys.TryGetValue(Key, out key))
				at = rows.FindIndex(r => Array.TrueForAll(key, k => { object a, b; r.TryGetValue(k, out a); row.TryGetValue(k, out b); return CompareValues(a, b) == 0; }));
			if (at >= 0) rows[at] = row; else rows.Add(row);
			current = row;
			return TableError.NoError;
		}

		/// <summary>Deletes the row read last.</summary>
		public TableError Remove()
		{
			if (current == null || !Data.rows.Remove(current)) return TableError.NotFound;
			current = null;
			return TableError.NoError;
		}

		public void Release() { current = null; }
		public void Close() { current = null; RangeClear(); }
	}

	/// <summary>Base of generated table wrappers: the buffer operations, forwarded to the wrapped table.</summary>
	public abstract class TableProxy
	{
		private DictionaryAccess access;

		protected abstract Table WrappedTable { get; }

		internal Table Buffer { get { return WrappedTable; } }

		protected DictionaryAccess root
		{
			get
			{
				if (access == null) access = new DictionaryAccess(DictionaryRoot.ForAssembly(GetType().Assembly));
				return access;
			}
		}

		public short Key { get { return WrappedTable.Key; } set { WrappedTable.Key = value; } }
		public void Clear() { WrappedTable.Clear(); }
		public void Fill() { WrappedTable.Fill(); }
		public TableError Get() { return WrappedTable.Get(); }
		public TableError Change() { return WrappedTable.Change(); }
		public TableError GetFirst() { return WrappedTable.GetFirst(); }
		public TableError GetNext() { return WrappedTable.GetNext(); }
		public TableError GetPrevious() { return WrappedTable.GetPrevious(); }
		public TableError GetLast() { return WrappedTable.GetLast(); }
		public TableError Save() { return WrappedTable.Save(); }
		public TableError Remove() { return WrappedTable.Remove(); }
		public void Release() { WrappedTable.Release(); }
		public void Close() { WrappedTable.Close(); }
		public void RangeStart() { WrappedTable.RangeStart(); }
		public void RangeEnd() { WrappedTable.RangeEnd(); }
		public void RangeClear() { WrappedTable.RangeClear(); }
		public void RangeRemove() { WrappedTable.RangeRemove(); }
	}
}
