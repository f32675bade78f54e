/*
 * A node holding a list of items that are all of ItemClass. Add and Insert create new items of
 * that class with the node's context, and Assign copies source items into freshly created ones.
 * The items count as children through GetMyChildren, so disposal, traversal and statistics reach
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class AstNodeWithCollection: AstNode
    {
		public List<AstNode> Items = new List<AstNode>();

		private Type _itemClass;

        public Type ItemClass
        {
	        get { return _itemClass; }
	        // Changing the class rebuilds every existing item as an instance of the new class,
	        // filled from the old item through Assign.
	        set { SetItemClass(value); }
        }

        public int Count
        {
	        get { return GetCount(); }
	        set { SetCount(value); }
        }
        
        public AstNode this[int index]
        {
            get { return Items[index]; }
        }

        public AstNodeWithCollection(BaseSQLContext sqlContext): base(sqlContext)
        {
        }

        public override void Dispose()
        {
            // Base disposal runs first, while Items is still set, because it disposes the items it
            // finds through GetMyChildren.
            base.Dispose();
            Items.Clear();
            Items = null;
        }

        public AstNodeWithCollection(BaseSQLContext sqlContext, Type itemClass)
            : base(sqlContext)
        {
            this.ItemClass = itemClass;
        }

        private int GetCount()
        {
            return Items.Count;
        }

        private void SetCount(int Value)
        {
            Helpers.IListSetSize(Items, Value, true);
        }

        private void SetItemClass(Type value)
        {
            if (_itemClass != value)
            {
                _itemClass = value;

				for (int tmpIndex = 0; tmpIndex < Count; tmpIndex++)
				{
					AstNode tmpItem = (AstNode)Activator.CreateInstance(_itemClass, new object[] { SQLContext });					
					tmpItem.Assign(Items[tmpIndex]);
					Items[tmpIndex] = tmpItem;
				}
            }
        }
        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is AstNodeWithCollection)
            {
                Clear();
                // Each source item is copied into a new item created by Add, so the copies always
                // take this node's ItemClass rather than the source's.
                for (int tmpIndex = 0; tmpIndex < ((AstNodeWithCollection)source).Count; tmpIndex++)
                    Add().Assign(((AstNodeWithCollection)source)[tmpIndex]);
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

            // Only lists whose item class is SQLSubSelectStatement, or derives from it, are
            // wrapped. Each non-null item is replaced in place by a proxy built from SQLContext,
            // parameter, this node and the item.
            if (_itemClass == typeof(SQLSubSelectStatement) || _itemClass.IsSubclassOf(typeof(SQLSubSelectStatement)))
            {
                for (int tmpIndex = 0; tmpIndex < Count; tmpIndex++)
                {
                    tmpItem = Items[tmpIndex];
                    if (tmpItem != null)
                    {
                        Items.RemoveAt(tmpIndex);
						Items.Insert(tmpIndex, (AstNode)Activator.CreateInstance(cls, new object[] { SQLContext, parameter, this, tmpItem }));
                    }
                }
            }
        }

        /// <summary>
        /// ItemClass must have a constructor taking a BaseSQLContext, or Activator throws.
        /// </summary>
        public AstNode Add()
        {
			var result = (AstNode)Activator.CreateInstance(_itemClass, new object[] { SQLContext });
            Items.Add(result);
            return result;
        }

        /// <summary>
        /// Disposes the item when it is not null, then removes its slot.
        /// </summary>
        public void Delete(int index)
        {
            AstNode tmpItem = this[index];
            if (tmpItem != null)
                tmpItem.Dispose();
            Items.RemoveAt(index);
        }

        public void Clear()
        {
            for (int tmpIndex = 0; tmpIndex < Count; tmpIndex++)
                if (this[tmpIndex] != null)
                    this[tmpIndex].Dispose();
            Items.Clear();
        }

        public AstNode Insert(int index)
        {
			var retVal = (AstNode)Activator.CreateInstance(_itemClass, new object[] { SQLContext });
			Items.Insert(index, retVal);
            return retVal;
		}

		/// <summary>
		/// Delegates entirely to AstNode; the items are not written here.
		/// </summary>
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect(builder, format);
		}
	}
}
