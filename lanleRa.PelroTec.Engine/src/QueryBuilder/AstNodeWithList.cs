/*
 * A node holding an ordered list of arbitrary child nodes, plus helpers that append or insert SQL
 * tokens, spaces and line breaks. Writing the list in order then produces the statement text. The
 * items count as children through GetMyChildren, so disposal, traversal and statistics reach them,
 * and BuildSQLDirect writes them one after another. Short names such as AK, AI or ASp forward to
 * the full helpers with the same defaults: no leading space, and a space argument of 2 when none
 * is given.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class AstNodeWithList : AstNode
    {
		/// <summary>
		/// Items are owned by the list: Delete, Clear, Assign and Dispose dispose them, while
		/// Remove and Extract only detach them.
		/// </summary>
		public List<AstNode> Items = new List<AstNode>();

        protected Type MinNodeClass;

        public int Count
        {
	        get { return GetCount(); }
	        set { SetCount(value); }
        }

        /// <summary>
        /// The setter replaces the slot without disposing the item that was there.
        /// </summary>
        public AstNode this[int index]
        {
            get { return Items[index]; }
            set { Items[index] = value; }
        }

        public AstNodeWithList(BaseSQLContext sqlContext) : base(sqlContext) { }

        public override void Dispose()
        {
            // Base disposal must come first, because it reaches the items through GetMyChildren,
            // which reads Items.
            base.Dispose();
            Items.Clear();
			Items = null;
        }

        private int GetCount()
        {
            return Items.Count;
        }

        private void SetCount(int value)
        {
            Helpers.IListSetSize(Items, value, true);
        }

        /// <summary>
        /// Copies the source node into the receiving node
        /// </summary>
		/// <param name="source">Source node</param>
        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is AstNodeWithList)
            {
                // Clear disposes the current items. Each source item is then cloned into this
                // node's context, so the two lists share no nodes.
                Clear();
				for (int tmpIndex = 0; tmpIndex < ((AstNodeWithList)source).Count; tmpIndex++)
					Add(((AstNodeWithList)source)[tmpIndex].Clone(SQLContext));
			}
        }

        public override void GetMyChildren(ArrayList list)
        {
            base.GetMyChildren(list);
            for (int tmpIndex = 0; tmpIndex < Count; tmpIndex++)
                list.Add(Items[tmpIndex]);
        }

        public override void MoveSubQueryInProxy(object parameter, Type cls)
        {
            AstNodeBase tmpItem;

            base.MoveSubQueryInProxy(parameter, cls);

            // Unlike the collection variant, every item is checked regardless of type. A subquery
            // is detached with Extract and its proxy is inserted at the same index, so positions
            // are kept and the subquery lives on inside the proxy.
            for (int tmpIndex = 0; tmpIndex < Count; tmpIndex++)
            {
                tmpItem = Items[tmpIndex];
                if (tmpItem != null && tmpItem is SQLSubSelectStatement)
                {
                    Extract(tmpIndex);
					Insert(tmpIndex, (AstNode)Activator.CreateInstance(cls, new object[] { SQLContext, parameter, this, tmpItem }));
                }
            }
        }

        /// <summary>
        /// Returns the new item's index, which equals the old Count.
        /// </summary>
        public int Add(AstNode item)
        {
            Items.Add(item);
            return Items.Count - 1;
        }

        /// <summary>
        /// Detaches the first occurrence without disposing it and returns its former index, or -1
        /// when it is absent.
        /// </summary>
        public int Remove(AstNode item)
        {
            int tmpIndex = Items.IndexOf(item);
            if (tmpIndex != -1)
                Items.RemoveAt(tmpIndex);
            return tmpIndex;
        }

        /// <summary>
        /// Disposes the item before removing it; use Extract to keep it alive.
        /// </summary>
        public void Delete(int index)
        {
            this[index].Dispose();
            Items.RemoveAt(index);
        }

        /// <summary>
        /// Removes the item without disposing it, so the caller takes ownership of the returned
        /// node.
        /// </summary>
        public AstNode Extract(AstNode item)
        {
            Items.Remove(item);
            return item;
        }

        public AstNode Extract(int i)
        {
            AstNode item = this[i];
            Items.RemoveAt(i);
            return item;
        }

        /// <summary>
        /// Disposes every item, then empties the list.
        /// </summary>
        public void Clear()
        {
            for (int tmpIndex = 0; tmpIndex < Count; tmpIndex++)
                this[tmpIndex].Dispose();
            Items.Clear();
        }

        public void Insert(int index, AstNode obj)
        {
            Items.Insert(index, obj);
        }

        /// <summary>
        /// Writes the items back to back with nothing between them; any spacing comes from space
        /// and newline nodes stored in the list.
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            for (int tmpIndex = 0; tmpIndex < Count; tmpIndex++)
                this.Items[tmpIndex].BuildSQL(builder, format);
        }

        /// <summary>
        /// Writes the separator after every item except the last, followed by a line break or space
        /// chosen by listFormat.NewLineAfterItem. Example: items A, B, C with a comma separator
        /// give A, comma, break; B, comma, break; C, with nothing after C.
        /// </summary>
        public void BuildSQLList(SQLBuilder builder, SQLBuilderSelectFormat format, SQLBuilderItemListFormat listFormat, AstNode separator)
        {
            for (int tmpIndex = 0; tmpIndex < Count; tmpIndex++)
            {
                Items[tmpIndex].BuildSQL(builder, format);
                if (tmpIndex < Count - 1)
                {
                    if (separator != null)
                        separator.BuildSQL(builder, format);
                    builder.NewLineOrSpace(listFormat.NewLineAfterItem);
                }
            }
        }

        /// <summary>
        /// Like BuildSQLList, but with only the separator between items and no break or space.
        /// </summary>
        public void BuildList(SQLBuilder builder, SQLBuilderSelectFormat format, AstNode separator)
        {
            for (int tmpIndex = 0; tmpIndex < Count; tmpIndex++)
            {
                Items[tmpIndex].BuildSQL(builder, format);
                if (separator != null && tmpIndex < Count - 1)
                    separator.BuildSQL(builder, format);
            }
        }

        /// <summary>
        /// newLineIndex is stored in the space node and passed on to the builder when the SQL is
        /// written.
        /// </summary>
        public void AddSpace(int newLineIndex)
        {
			Add(new AstNodeSpace(SQLContext, newLineIndex));
        }

        /// <summary>
        /// The default space argument is 2 for every helper in this class.
        /// </summary>
        public void AddSpace()
        {
			AddSpace(2);
		}
		
        public void ASp(int newLineIndex)
        {
			AddSpace(newLineIndex);
		}

		public void ASp()
		{
            AddSpace(2);
		}

        /// <summary>
        /// When spaceBefore is set, a space node is added before the node; the node itself is
        /// stored as given, not cloned.
        /// </summary>
        public void AddNode(AstNode node, bool spaceBefore, int newLineIndex)
        {
            if (spaceBefore)
                AddSpace(newLineIndex);
            Add(node);
        }

        /// <summary>
        /// Overloads fall back to spaceBefore false and a space argument of 2.
        /// </summary>
        public void AddNode(AstNode node, bool spaceBefore)
        {
            AddNode(node, spaceBefore, 2);
        }

        public void AddNode(AstNode node)
        {
            AddNode(node, false, 2);
        }

        /// <summary>
        /// Every Add helper follows the same pattern: an optional space node, then a new token of
        /// the matching kind holding the text as given.
        /// </summary>
        public void AddKeyword(string keyword, bool spaceBefore, int newLineIndex)
        {
            if (spaceBefore)
                AddSpace(newLineIndex);
			Add(new AstTokenKeyword(SQLContext, keyword));

        }

        public void AddKeyword(string keyword, bool spaceBefore)
        {
            AddKeyword(keyword, spaceBefore, 2);
        }

        public void AddKeyword(string keyword)
        {
            AddKeyword(keyword, false, 2);
        }

        /// <summary>
        /// Short alias of AddKeyword; the other short helpers forward to their full forms the same
        /// way.
        /// </summary>
        public void AK(string keyword, bool spaceBefore, int newLineIndex)
        {
			AddKeyword(keyword, spaceBefore, newLineIndex);
		}

        public void AK(string keyword, bool spaceBefore)
        {
            AddKeyword(keyword, spaceBefore, 2);
        }

        public void AK(string keyword)
        {
            AddKeyword(keyword, false, 2);
        }

        public void AddBuiltin(string builtin, bool spaceBefore, int newLineIndex)
        {
            if (spaceBefore)
                AddSpace(newLineIndex);
			Add(new AstTokenBuiltin(SQLContext, builtin));
        }

        public void AddBuiltin(string builtin, bool spaceBefore)
        {
            AddBuiltin(builtin, spaceBefore, 2);
        }

        public void AddBuiltin(string builtin)
        {
            AddBuiltin(builtin, false, 2);
        }

        public void AB(string builtin, bool spaceBefore, int newLineIndex)
        {
			AddBuiltin(builtin, spaceBefore, newLineIndex);
		}

        public void AB(string builtin, bool spaceBefore)
        {
			AddBuiltin(builtin, spaceBefore, 2);
		}

        public void AB(string builtin)
        {
            AddBuiltin(builtin, false, 2);
        }

        public void AddIdentifier(string identifier, bool spaceBefore, int newLineIndex)
        {
            if (spaceBefore)
				AddSpace(newLineIndex);
			Add(new AstTokenIdentifier(SQLContext, identifier));
        }

        public void AddIdentifier(string identifier, bool spaceBefore)
        {
            AddIdentifier(identifier, spaceBefore, 2);
        }

        public void AddIdentifier(string identifier)
        {
            AddIdentifier(identifier, false, 2);
        }

        public void AI(string identifier, bool spaceBefore, int newLineIndex)
        {
			AddIdentifier(identifier, spaceBefore, newLineIndex);
		}

        public void AI(string identifier, bool spaceBefore)
        {
            AddIdentifier(identifier, spaceBefore, 2);
        }

        public void AI(string identifier)
        {
            AddIdentifier(identifier, false, 2);
        }

        public void AddSymbol(string symbol, bool spaceBefore, int newLineIndex)
        {
            if (spaceBefore)
				AddSpace(newLineIndex);
			Add(new AstTokenSymbol(SQLContext, symbol));
        }

        public void AddSymbol(string symbol, bool spaceBefore)
        {
            AddSymbol(symbol, spaceBefore, 2);
        }

        public void AddSymbol(string symbol)
        {
            AddSymbol(symbol, false, 2);
        }

        public void ASy(string symbol, bool spaceBefore, int newLineIndex)
        {
			AddSymbol(symbol, spaceBefore, newLineIndex);
		}

        public void ASy(string symbol, bool spaceBefore)
        {
			AddSymbol(symbol, spaceBefore, 2);
		}

        public void ASy(string symbol)
        {
            AddSymbol(symbol, false, 2);
        }

        public void AddNumber(string number, bool spaceBefore, int newLineIndex)
        {
            if (spaceBefore)
				AddSpace(newLineIndex);
			Add(new AstTokenNumber(SQLContext, number));
        }

        public void AddNumber(string number, bool spaceBefore)
        {
            AddNumber(number, spaceBefore, 2);
        }

        public void AddNumber(string number)
        {
            AddNumber(number, false, 2);
        }

        public void AN(string number, bool spaceBefore, int newLineIndex)
        {
			AddNumber(number, spaceBefore, newLineIndex);
		}

        public void AN(string number, bool spaceBefore)
        {
			AddNumber(number, spaceBefore, 2);
		}

        public void AN(string number)
        {
            AddNumber(number, false, 2);
        }

        public void AddString(string str, bool spaceBefore, int newLineIndex)
        {
			if (spaceBefore)
				AddSpace(newLineIndex);
			Add(new AstTokenString(SQLContext, str));
		}

        public void AddString(string str, bool spaceBefore)
        {
			AddString(str, spaceBefore, 2);
		}

        public void AddString(string str)
        {
            AddString(str, false, 2);
        }

        public void ASt(string str, bool spaceBefore, int newLineIndex)
        {
			AddString(str, spaceBefore, newLineIndex);
		}

        public void ASt(string str, bool spaceBefore)
        {
			AddString(str, spaceBefore, 2);
		}

        public void ASt(string str)
        {
            AddString(str, false, 2);
        }

        /// <summary>
        /// Inserts a space node at index, shifting the item there and everything after it one place
        /// right.
        /// </summary>
        public void InsertSpace(int index, int newLineIndex)
        {
			Insert(index, new AstNodeSpace(SQLContext, newLineIndex));
		}

        /// <summary>
        /// Inserts a line-break node at index; items from there on shift right.
        /// </summary>
        public void InsertNewLine(int index)
        {
			Insert(index, new AstNodeNewLine(SQLContext));
		}

        /// <summary>
        /// Inserts the node first, then, if spaceBefore is set, a space at the same index. That
        /// pushes the node one place right, so the space ends up before it. Example: InsertNode(0,
        /// n, true, 2) on [x] gives [space, n, x].
        /// </summary>
        public void InsertNode(int index, AstNode node, bool spaceBefore, int newLineIndex)
        {
			Insert(index, node);
			if (spaceBefore)
				InsertSpace(index, newLineIndex);
		}

        public void InsertNode(int index, AstNode node, bool spaceBefore)
        {
            InsertNode(index, node, spaceBefore, 2);
        }

        public void InsertNode(int index, AstNode node)
        {
            InsertNode(index, node, false, 2);
        }

        /// <summary>
        /// Uses the same insert-then-space order as InsertNode, so the keyword lands at index + 1
        /// when a space is requested.
        /// </summary>
        public void InsertKeyword(int index, string keyword, bool spaceBefore, int newLineIndex)
        {
			Insert(index, new AstTokenKeyword(SQLContext, keyword));
			if (spaceBefore)
				InsertSpace(index, newLineIndex);
		}

        public void InsertKeyword(int index, string keyword, bool spaceBefore)
        {
            InsertKeyword(index, keyword, spaceBefore, 2);
        }

        public void InsertKeyword(int index, string keyword)
        {
            InsertKeyword(index, keyword, false, 2);
        }

        /// <summary>
        /// Identifier, symbol, number and string inserts all follow this same order.
        /// </summary>
        public void InsertIdentifier(int index, string identifier, bool spaceBefore, int newLineIndex)
        {
			Insert(index, new AstTokenIdentifier(SQLContext, identifier));
			if (spaceBefore)
				InsertSpace(index, newLineIndex);
		}

        public void InsertIdentifier(int index, string identifier, bool spaceBefore)
        {
            InsertIdentifier(index, identifier, spaceBefore, 2);
        }

        public void InsertIdentifier(int index, string identifier)
        {
            InsertIdentifier(index, identifier, false, 2);
        }

        public void InsertSymbol(int index, string symbol, bool spaceBefore, int newLineIndex)
        {
			Insert(index, new AstTokenSymbol(SQLContext, symbol));
			if (spaceBefore)
				InsertSpace(index, newLineIndex);
		}

        public void InsertSymbol(int index, string symbol, bool spaceBefore)
        {
            InsertSymbol(index, symbol, spaceBefore, 2);
        }

        public void InsertSymbol(int index, string symbol)
        {
            InsertSymbol(index, symbol, false, 2);
        }

        public void InsertNumber(int index, string number, bool spaceBefore, int newLineIndex)
        {
			Insert(index, new AstTokenNumber(SQLContext, number));
			if (spaceBefore)
				InsertSpace(index, newLineIndex);
		}

        public void InsertNumber(int index, string number, bool spaceBefore)
        {
            InsertNumber(index, number, spaceBefore, 2);
        }

        public void InsertNumber(int index, string number)
        {
            InsertNumber(index, number, false, 2);
        }

        public void InsertString(int index, string str, bool spaceBefore, int newLineIndex)
        {
			Insert(index, new AstTokenString(SQLContext, str));
			if (spaceBefore)
				InsertSpace(index, newLineIndex);
		}

        public void InsertString(int index, string str, bool spaceBefore)
        {
            InsertString(index, str, spaceBefore, 2);
        }

        public void InsertString(int index, string str)
        {
            InsertString(index, str, false, 2);
        }

        /// <summary>
        /// Adds a line-break node, which is written through the builder's NewLine.
        /// </summary>
        public void AddNewLine()
        {
			Add(new AstNodeNewLine(SQLContext));
        }

        public void ANL()
        {
            AddNewLine();
        }
    }
}
