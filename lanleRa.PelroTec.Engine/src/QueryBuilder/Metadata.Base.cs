/*
 * Gives query-designer metadata objects a parent, an SQL context and a Data payload, and lets a
 * collection of them create, reorder, remove, copy and serialize its items. Instances are built by
 * FastConstructor, which emits and caches one constructor-calling delegate per type, so Add,
 * Insert and Clone avoid reflection after the first use. Copying flows through Assign, and changes
 * raise NotifyUpdated, with multi-step changes held between BeginUpdate and EndUpdate.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Data.Common;
using System.Xml;
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    using System;
    using System.Collections.Generic;
    
    public class MetadataBase : UpdatablePersistent
    {
        BaseSQLContext _sqlContext;
        public BaseSQLContext SQLContext
        {
            get { return _sqlContext; }
        }
        public MetadataBase(MetadataBase parent, BaseSQLContext sqlContext) : base(parent)
        {
            _sqlContext = sqlContext;
        }
        public override void Dispose()
        {
            _sqlContext = null;
            base.Dispose();
        }
        internal virtual XmlElement GetXMLNode(XmlDocument doc, String nodeName)
        {
            return doc.CreateElement(nodeName);
        }
        /// <summary>
        /// Only a MetadataBase source is handled here: the Data reference is shared, not
        /// deep-copied. Any other source goes to the inherited Assign.
        /// </summary>
        public override void Assign(Object source)
        {
            if (source is MetadataBase)
            {
                this.BeginUpdate();
                try
                {
                    this.Data = ((MetadataBase)source).Data;
                    this.NotifyUpdated();
                }
                finally
                {
                    this.EndUpdate();
                }
            }
            else
                base.Assign(source);
        }
        /// <summary>
        /// The type must have a public constructor taking (MetadataBase, BaseSQLContext). The built
        /// delegate is stored per Type, so later calls for the same type skip the IL generation
        /// below.
        /// </summary>
        public static MetadataBase FastConstructor(Type type, MetadataBase parent, BaseSQLContext context)
        {
            if (Helpers.MetadataTypesCache.ContainsKey(type))
                return Helpers.MetadataTypesCache[type](parent, context);
                
            // The dynamic method returns the concrete type and takes the two constructor
            // arguments. It is hosted in this module and skips visibility checks.
            DynamicMethod method = new DynamicMethod("FastConstructor", type, new Type[] { typeof(MetadataBase), typeof(BaseSQLContext)}, typeof(MetadataBase).Module, true);
            ILGenerator il = method.GetILGenerator();
            il.Emit(OpCodes.Nop);
            // Pushes parent and context in order, and Newobj then passes them to the matching
            // constructor.
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Newobj, type.GetConstructor(new Type[] { typeof(MetadataBase), typeof(BaseSQLContext)}));
            il.Emit(OpCodes.Ret);
            MetadataBaseDelegate res = (MetadataBaseDelegate)method.CreateDelegate(typeof(MetadataBaseDelegate));
            Helpers.MetadataTypesCache.Add(type, res);
            return res(parent, context);
        }
        public MetadataBase Clone(MetadataBase  newParent, BaseSQLContext sqlContext)
        {
            // Builds an empty instance of the runtime type under the new parent, then Assign
            // copies the state, so subclasses that override Assign decide what a clone carries.
            MetadataBase result = MetadataBase.FastConstructor(this.GetType(), newParent, sqlContext);
            result.Assign(this);
            return result;
        }
        public object Data;
    }
    /// <summary>
    /// Holds items of one class, each created through FastConstructor with this collection as its
    /// parent.
    /// </summary>
    public class MetadataCollectionBase : MetadataBase
    {
        private Type _itemClass;
        public readonly List<MetadataCollectionItemBase> Items = new List<MetadataCollectionItemBase>(); 
        public int Count
        {
            get
            {
                return GetCount();
            }
        }
        public int Capacity
        {
            get { return GetCapacity(); }
            set { SetCapacity(value); }
        }
        public MetadataCollectionItemBase this[int index]
        {
            get { return GetItem(index); }
            set { SetItem(index, value); }
        }
        public MetadataCollectionBase(MetadataBase parent, BaseSQLContext sqlContext, Type itemClass) : base(parent, sqlContext)
        {
            _itemClass = itemClass;
        }
        public override void Dispose()
        {
            Clear();
            base.Dispose();
        }
        private int GetCount()
        {
            return Items.Count;
        }
        private MetadataCollectionItemBase GetItem(int index)
        {
            return Items[index];
        }
        private void SetItem(int index, MetadataCollectionItemBase value)
        {
            Items[index] = value;
            NotifyUpdated();
        }
        /// <summary>
        /// An empty or null name turns off both item serialization and item loading.
        /// </summary>
        protected virtual String GetXMLItemName()
        {
            return Helpers.xmlItemTag;    
        }
        internal override XmlElement GetXMLNode(XmlDocument doc, String nodeName)
        {
            // Items are written as child elements in list order, each named by GetXMLItemName. An
            // item that returns null is skipped.
            XmlElement result = base.GetXMLNode(doc, nodeName);
            if (result != null)
            {
                String itemNodeName = GetXMLItemName();
                if (!(String.IsNullOrEmpty(itemNodeName)))
                    for (int i = 0; i < Count; i++)
                    {
                        XmlElement itemNode = this[i].GetXMLNode(doc, itemNodeName);
                        if (itemNode != null)
                            result.AppendChild(itemNode);
                    }
            }
            return result;
        }
        internal void LoadFromXMLNode(XmlElement node)
        {
            this.BeginUpdate();
            try
            {
                // Existing items are disposed before reading, so a load replaces the items and
                // never appends to them.
                Clear();
                String itemNodeName = GetXMLItemName();
                if (!String.IsNullOrEmpty(itemNodeName))
                {
                    // Capacity is sized to all child nodes, but only children named like the item
                    // tag become items: a node with three children, two of them item elements,
                    // gets capacity 3 and two items.
                    Capacity = node.ChildNodes.Count;
                    for (int i = 0; i < node.ChildNodes.Count; i++)
                    {
                        XmlElement itemNode = node.ChildNodes[i] as XmlElement;
                        if ((itemNode != null) && (itemNode.Name == itemNodeName))
                            ((MetadataCollectionItemBase)Add()).LoadFromXMLNode(itemNode);
                    }
                }
            }
            finally
            {
                this.EndUpdate();
            }
        }

        public override void Assign(Object source)
        {
            this.BeginUpdate();
            try
            {
                // Base Assign copies Data first. The item list is then rebuilt by cloning each
                // source item with this collection as its new parent.
                base.Assign(source);
                if ((source is MetadataCollectionBase))
                {
                    this.Clear();
                    for (int i = 0; i < ((MetadataCollectionBase)source).Count; i++)
                        Items.Add((MetadataCollectionItemBase)((MetadataCollectionBase)source)[i].Clone(this, SQLContext));
                    this.NotifyUpdated();
                }
            }
            finally
            {
                this.EndUpdate();
            }
        }
        public MetadataCollectionItemBase Add()
        {
            MetadataCollectionItemBase result = (MetadataCollectionItemBase)MetadataBase.FastConstructor(_itemClass, this, SQLContext);
            Items.Add(result);
            NotifyUpdated();
            return result;
        }
        public void Clear()
        {
            // Each item is disposed before the list is emptied.
            for (int i = 0; i < Count; i++)
                this[i].Dispose();
            Items.Clear();
            NotifyUpdated();
        }
        public void Delete(int index)
        {
            Items.RemoveAt(index);
            NotifyUpdated();
        }
        public int GetCapacity()
        {
            return Items.Capacity;
        }
        public void SetCapacity(int value)
        {
            Items.Capacity = value;
        }
        public int IndexOf(MetadataCollectionItemBase item)
        {
            return Items.IndexOf(item);
        }
        /// <summary>
        /// Unlike Add, the new item lands at index, and later items shift up by one. List.Insert
        /// accepts an index equal to Count.
        /// </summary>
        public MetadataBase Insert(int index)
        {
            MetadataCollectionItemBase result = (MetadataCollectionItemBase)MetadataBase.FastConstructor(_itemClass, this, SQLContext);
            Items.Insert(index, result);
            NotifyUpdated();
            return result;
        }
        public void Move(int curIndex, int newIndex)
        {
            Helpers.IListMove(Items, curIndex, newIndex);
            NotifyUpdated();
        }
        /// <summary>
        /// Returns the item's former index, or -1 when the item is absent, and the finally block
        /// calls NotifyUpdated in both cases. Removing the third of five items disposes it and
        /// returns 2.
        /// </summary>
        public int Remove(MetadataCollectionItemBase item)
        {
            try
            {
                int result = Items.IndexOf(item);
                if (result != -1)
                {
                    MetadataCollectionItemBase obj = this[result];
                    if (obj != null)
                        obj.Dispose();
                    Items.RemoveAt(result);
                }
                return result;
            }
            finally
            {
                this.NotifyUpdated();
            }
        }

        /// <summary>
        /// List.Sort is unstable, so items that compare equal may change order.
        /// </summary>
        public void Sort(IComparer<MetadataCollectionItemBase> comparer)
        {
            this.BeginUpdate();
            try
            {
                Items.Sort(comparer);
                this.NotifyUpdated();
            }
            finally
            {
                this.EndUpdate();
            }
        }
    }
}
