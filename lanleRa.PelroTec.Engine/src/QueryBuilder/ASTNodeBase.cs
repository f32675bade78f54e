/*
 * Serves as the base of every syntax-tree node. Subclasses register their child-holding fields
 * through GetASTFields. Almost every operation here finds children by calling GetMyChildren over
 * those fields: disposal, cloning through Assign, traversal, statistics, subquery wrapping and
 * reference gathering. List subclasses extend GetMyChildren with their items. New nodes come from
 * FastConstructor, which caches a compiled constructor per type. Statistics need
 * PrepareCalcStatisticsRecursive before CalcStatisticsRecursive, because merging writes into
 * objects that preparation creates.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Reflection.Emit;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public delegate AstNodeBase AstNodeBaseDelegate(BaseSQLContext context);

    public class AstNodeBase: IDisposable
    {
        /// <summary>
        /// Child-holding fields, filled once by the constructor through GetASTFields and read by
        /// index in GetMyChildren, Assign and Dispose.
        /// </summary>
        private AstFieldList _astFieldList = new AstFieldList();

        protected AstFieldList ASTFieldList
        {
	        get { return _astFieldList; }
        }

        private BaseSQLContext _sqlContext;

        public BaseSQLContext SQLContext
        {
            get { return _sqlContext; }
        }

        /// <summary>
        /// Both stay null until PrepareCalcStatistics runs, so the getters below return null on a
        /// node that was never prepared.
        /// </summary>
        private StatsObjects _usedDatabaseObjects;
        private StatsColumns _usedDatabaseObjectColumns;

        public StatsObjects UsedDatabaseObjects
        {
	        get { return _usedDatabaseObjects; }
        }

        public StatsColumns UsedDatabaseObjectColumns
        {
	        get { return _usedDatabaseObjectColumns; }
        }

        public object Data;

        public AstNodeBase(BaseSQLContext sqlContext)
        {
            _sqlContext = sqlContext;
            // This is a virtual call from the constructor, so a subclass override runs before that
            // subclass's constructor body and can rely only on field initializers.
            GetASTFields(_astFieldList);
        }

        public virtual void Dispose()
        {
            if (_usedDatabaseObjectColumns != null)
                _usedDatabaseObjectColumns.Dispose();
            if (_usedDatabaseObjects != null)
                _usedDatabaseObjects.Dispose();

			// Children are gathered while _astFieldList is still set, because GetMyChildren reads
			// it. In list subclasses this also picks up their items, so the whole subtree is
			// disposed recursively.
			ArrayList tmpDisposalList = new ArrayList();
			
			// need to dispose all nodes in the tree here
			GetMyChildren(tmpDisposalList);

			foreach (var tmpItem in tmpDisposalList)
				((AstNodeBase)tmpItem).Dispose();

            _astFieldList = null;
			_sqlContext = null;
        }

        /// <summary>
        /// Returns false once Dispose has cleared the field list.
        /// </summary>
        public bool IsAlive()
        {
            return _astFieldList != null;
        }
        protected virtual void GetASTFields(AstFieldList l)
        {
        }

        /// <summary>
        /// Builds a node of the given type through its public constructor taking a BaseSQLContext.
        /// The first call for a type emits a dynamic method that runs that constructor, turns it
        /// into a delegate and caches it in Helpers.NodeTypesCache. Later calls for the same type
        /// reuse the delegate and skip reflection.
        /// </summary>
        public static AstNodeBase FastConstructor(Type type, BaseSQLContext context)
        {			
            if (Helpers.NodeTypesCache.ContainsKey(type))
			{ 
				return Helpers.NodeTypesCache[type](context);
			}

			DynamicMethod method = new DynamicMethod(
				"FastConstructor",
				type,
				new Type[] {typeof(BaseSQLContext) },
				typeof(AstNodeBase).Module, true);

			ILGenerator generator = method.GetILGenerator();
			generator.Emit(OpCodes.Nop);
			generator.Emit(OpCodes.Ldarg_0);
			generator.Emit(OpCodes.Newobj, type.GetConstructor(new Type[] { typeof(BaseSQLContext) }));
			generator.Emit(OpCodes.Ret);

			AstNodeBaseDelegate result = (AstNodeBaseDelegate)method.CreateDelegate(
				typeof(AstNodeBaseDelegate)
			);

			Helpers.NodeTypesCache.Add(type, result);

			return result(context);
        }

        /// <summary>
        /// Creates a fresh instance of the runtime type bound to sqlContext and copies this node
        /// into it, so Assign overrides decide how deep the copy goes.
        /// </summary>
        protected virtual AstNodeBase CloneInternal(BaseSQLContext sqlContext)
        {
            AstNodeBase result = AstNodeBase.FastConstructor(this.GetType(), sqlContext);
            result.Assign(this);
            return result;
        }

        /// <summary>
        /// A null field writes nothing, not even the trailing space requested by writeSpaceAfter.
        /// </summary>
        protected void BuildASTField(AstNode field, SQLBuilder builder, SQLBuilderSelectFormat format, bool writeSpaceAfter)
        {
            if (field != null)
            {
                field.BuildSQL(builder, format);
                if (writeSpaceAfter)
                    builder.Space();
            }
        }

        protected void BuildASTField(AstNode field, SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            BuildASTField(field, builder, format, false);
        }

        /// <summary>
        /// Appends the non-null field values in registration order; list subclasses call this first
        /// and then add their items.
        /// </summary>
        public virtual void GetMyChildren(ArrayList list)
        {
            int tmpCount,tmpIndex;
            AstNodeBase tmpNode;

            tmpCount = ASTFieldList.Count;
            for (tmpIndex = 0; tmpIndex < tmpCount; tmpIndex++)
            {
                tmpNode = (AstNodeBase)ASTFieldList.Fields[tmpIndex].GetValue(this);
                if (tmpNode != null)
                    list.Add(tmpNode);
            }
        }

        /// <summary>
        /// Creates the statistics objects on first use and empties them on every call, so each new
        /// calculation starts from zero.
        /// </summary>
        public void PrepareCalcStatistics()
        {
            if (_usedDatabaseObjects == null)
                _usedDatabaseObjects = new StatsObjects(SQLContext);
            if (_usedDatabaseObjectColumns == null)
                _usedDatabaseObjectColumns = new StatsColumns(SQLContext);

            UsedDatabaseObjects.Clear();
            UsedDatabaseObjectColumns.Clear();
        }

        /// <summary>
        /// Merges each direct child's statistics into this node and returns the sum of the counts
        /// that AddObjects and AddColumns report. PrepareCalcStatistics must have created the
        /// fields first, or this throws on null.
        /// </summary>
        protected virtual int CalcStatistics()
        {
            AstNodeBase tmpNode;
            int tmpIndex, tmpRetVal = 0;
            ArrayList tmpList = new ArrayList();

            GetMyChildren(tmpList);
            for (tmpIndex = 0; tmpIndex < tmpList.Count; tmpIndex++)
            {
                tmpNode = (AstNodeBase)tmpList[tmpIndex];
                tmpRetVal += _usedDatabaseObjects.AddObjects(tmpNode.UsedDatabaseObjects);
                tmpRetVal += _usedDatabaseObjectColumns.AddColumns(tmpNode.UsedDatabaseObjectColumns);
            }

            return tmpRetVal;
        }

        public virtual void SimplifyTree()
        {
        }

        /// <summary>
        /// Replaces every registered field holding an SQLSubSelectStatement with a new instance of
        /// type, built from SQLContext, parameter, this node and the original subquery. The
        /// original is passed to the new node, not disposed. The type needs a constructor taking
        /// those four arguments, or Activator throws.
        /// </summary>
        public virtual void MoveSubQueryInProxy(object parameter, Type type)
        {
            int tmpIndex;
            AstNodeBase tmpField;
            AstFieldList tmpFieldList = new AstFieldList();

            GetASTFields(tmpFieldList);

            for (tmpIndex = 0; tmpIndex < tmpFieldList.Count; tmpIndex++)
            {
                tmpField = (AstNodeBase)tmpFieldList.Fields[tmpIndex].GetValue(this);
                
                if (tmpField != null && tmpField is SQLSubSelectStatement)
                {
					tmpFieldList.Fields[tmpIndex].SetValue(this, Activator.CreateInstance(type, new object[] { SQLContext, parameter, this, tmpField }));
                }
            }
        }

        public virtual void RemoveReferencesToFromSource(SQLFromSource fs)
        {
        }

        public virtual void GetReferencedDatasources(ArrayList l)
        {
        }

        public virtual void GetReferencedColumns(ArrayList l)
        {
        }

        /// <summary>
        /// Copies Data, then statistics if the source has any, then the child fields. Fields are
        /// matched by position and cloned into this node's context only when the source field at
        /// the same index has the same DeclaringType; otherwise the field becomes null. Each
        /// existing child is disposed before it is overwritten. Example: a target with three fields
        /// assigned from a source that registers two leaves the third field null.
        /// </summary>
        public virtual void Assign(object source)
        {
            if (source is AstNodeBase)
            {
                Data = ((AstNodeBase)source).Data;
				if (((AstNodeBase)source).UsedDatabaseObjects != null || ((AstNodeBase)source).UsedDatabaseObjectColumns != null)
				{
					PrepareCalcStatistics();
					if (((AstNodeBase)source).UsedDatabaseObjectColumns != null)
						_usedDatabaseObjectColumns.Assign(((AstNodeBase)source).UsedDatabaseObjectColumns);
					if (((AstNodeBase)source).UsedDatabaseObjects != null)
						_usedDatabaseObjects.Assign(((AstNodeBase)source).UsedDatabaseObjects);
				}

                // Copy self ast fields
                AstFieldList myTmpFieldList = ASTFieldList;
                AstFieldList tmpFieldList = ((AstNodeBase)source).ASTFieldList;

                for (var tmpIndex = 0; tmpIndex < myTmpFieldList.Count; tmpIndex++)
                {
                    object tmpChild;

                    tmpChild = myTmpFieldList.Fields[tmpIndex].GetValue(this);
                    if (tmpChild != null)
                        ((AstNodeBase)tmpChild).Dispose();

                    if (tmpIndex < tmpFieldList.Count && 
                        tmpFieldList.Fields[tmpIndex].DeclaringType == myTmpFieldList.Fields[tmpIndex].DeclaringType
                    )
                    {
                        object tmpObj;

                        tmpObj = tmpFieldList.Fields[tmpIndex].GetValue(source);
                        if (tmpObj != null)
                            myTmpFieldList.Fields[tmpIndex].SetValue(this, ((AstNodeBase)tmpObj).Clone(SQLContext));
                        else
                            myTmpFieldList.Fields[tmpIndex].SetValue(this, null);
                    }
                    else
                    {
                        myTmpFieldList.Fields[tmpIndex].SetValue(this, null);
                    }
                }
            }
        }

        public virtual object Clone(BaseSQLContext sqlContext)
        {
            return CloneInternal(sqlContext);
        }
        
        /// <summary>
        /// Pre-order walk that never passes this node itself to traverseProc. Example: a root with
        /// children A (which has child A1) and B visits A, A1, B.
        /// </summary>
        public void TraverseASTTreeDepthFirst(AstTraverseProc traverseProc)
        {
            ArrayList tmpList = new ArrayList();
            try
            {
                GetMyChildren(tmpList);
                for (int tmpIndex = 0; tmpIndex < tmpList.Count; tmpIndex++)
                {
                    AstNodeBase tmpNode = ((AstNodeBase)tmpList[tmpIndex]);
                    traverseProc(tmpNode);
                    tmpNode.TraverseASTTreeDepthFirst(traverseProc);
                }
            }
            finally
            {
                tmpList.Clear();
            }
        }

        /// <summary>
        /// Visits all direct children first, then walks each child's subtree depth-first. Example:
        /// a root with A (child A1) and B visits A, B, A1.
        /// </summary>
        public void TraverseASTTreeSiblingFirst(AstTraverseProc traverseProc)
        {
            ArrayList tmpList = new ArrayList();
            try
            {
                GetMyChildren(tmpList);
                for (int tmpIndex = 0; tmpIndex < tmpList.Count; tmpIndex++)
                {
                    AstNodeBase tmpNode = ((AstNodeBase)tmpList[tmpIndex]);
                    traverseProc(tmpNode);
                }
                for (int tmpIndex = 0; tmpIndex < tmpList.Count; tmpIndex++)
                {
                    AstNodeBase tmpNode = ((AstNodeBase)tmpList[tmpIndex]);
                    tmpNode.TraverseASTTreeDepthFirst(traverseProc);
                }
            }
            finally
            {
                tmpList.Clear();
            }
        }

        /// <summary>
        /// Collects descendants only, not this node; each level's direct children are appended
        /// before any of their subtrees. Example: a root with A (child A1) and B yields A, B, A1.
        /// </summary>
        public void GetMyChildrenRecursive(ref ArrayList list)
        {
            ArrayList tmpList = new ArrayList();
            try
            {
                GetMyChildren(tmpList);
                for (int tmpIndex = 0; tmpIndex < tmpList.Count; tmpIndex++)
                    list.Add(tmpList[tmpIndex]);
                for (int tmpIndex = 0; tmpIndex < tmpList.Count; tmpIndex++)
                    ((AstNodeBase)tmpList[tmpIndex]).GetMyChildrenRecursive(ref list);
            }
            finally
            {
                tmpList.Clear();
            }
        }

        public virtual void PrepareAndFixupRecursive(ArrayList cteList, ArrayList fromSourcesList)
        {
            PrepareAndFixupVisitor v = new PrepareAndFixupVisitor();
            v.FixupInContext(this, cteList, fromSourcesList);
        }

        /// <summary>
        /// Calls SimplifyTree on direct children only; this node and deeper levels are reached only
        /// if a child's SimplifyTree does so.
        /// </summary>
        public void SimplifyTreeRecursive()
        {
            ArrayList tmpList = new ArrayList();
            try
            {
                GetMyChildren(tmpList);
                for (int tmpIndex = 0; tmpIndex < tmpList.Count; tmpIndex++)
                    ((AstNodeBase)tmpList[tmpIndex]).SimplifyTree();
            }
            finally
            {
                tmpList.Clear();
            }
        }

        /// <summary>
        /// Wrapping happens before children are collected, so the recursion descends into the new
        /// proxies instead of the replaced subqueries.
        /// </summary>
        public void MoveSubQueryInProxyRecursive(object parameter, Type type)
        {
            ArrayList tmpList = new ArrayList();

            MoveSubQueryInProxy(parameter, type);
            try
            {
                GetMyChildren(tmpList);
                for (int tmpIndex = 0; tmpIndex < tmpList.Count; tmpIndex++)
                    ((AstNodeBase)tmpList[tmpIndex]).MoveSubQueryInProxyRecursive(parameter, type);
            }
            finally
            {
                tmpList.Clear();
            }
        }

        public void RemoveReferencesToFromSourceRecursive(SQLFromSource fs)
        {
            ArrayList tmpList = new ArrayList();

            RemoveReferencesToFromSource(fs);
            try
            {
                GetMyChildren(tmpList);
                for (int tmpIndex = 0; tmpIndex < tmpList.Count; tmpIndex++)
                    ((AstNodeBase)tmpList[tmpIndex]).RemoveReferencesToFromSourceRecursive(fs);
            }
            finally
            {
                tmpList.Clear();
            }
        }

        /// <summary>
        /// Pre-order: this node adds to l before its children do, and duplicates are not filtered.
        /// </summary>
        public void GetReferencedDatasourcesRecursive(ArrayList l)
        {
            ArrayList tmpList = new ArrayList();

            GetReferencedDatasources(l);

            try
            {
                GetMyChildren(tmpList);
                for (int tmpIndex = 0; tmpIndex < tmpList.Count; tmpIndex++)
                    ((AstNodeBase)tmpList[tmpIndex]).GetReferencedDatasourcesRecursive(l);
            }
            finally
            {
                tmpList.Clear();
            }
        }

        public void GetReferencedColumnsRecursive(ArrayList l)
        {
            ArrayList tmpList = new ArrayList();

            GetReferencedColumns(l);

            try
            {
                GetMyChildren(tmpList);
                foreach(var tmpItem in tmpList)
                    ((AstNodeBase)tmpItem).GetReferencedColumnsRecursive(l);
            }
            finally
            {
                tmpList.Clear();
            }
        }

        /// <summary>
        /// Creates and clears the statistics objects on every node of the subtree; run it before
        /// CalcStatisticsRecursive.
        /// </summary>
        public void PrepareCalcStatisticsRecursive()
        {
            ArrayList tmpList = new ArrayList();
			PrepareCalcStatistics();
			GetMyChildren(tmpList);
			for (int tmpIndex = 0; tmpIndex < tmpList.Count; tmpIndex++)
				((AstNodeBase)tmpList[tmpIndex]).PrepareCalcStatisticsRecursive();
        }

        /// <summary>
        /// Post-order: every child subtree finishes before this node merges its children, so totals
        /// flow up from the leaves. Returns the sum of all merge counts.
        /// </summary>
        public virtual int CalcStatisticsRecursive()
        {
            int tmpRetVal = 0;

            ArrayList tmpList = new ArrayList();

            try
            {
                GetMyChildren(tmpList);
                foreach (AstNodeBase tmpItem in tmpList)
                    tmpRetVal += tmpItem.CalcStatisticsRecursive();
            }
            finally
            {
                tmpList.Clear();
            }
            tmpRetVal += CalcStatistics();

            return tmpRetVal;
        }

        protected virtual void RestoreColumnPrefix()
        {
        }

        /// <summary>
        /// The restore flag affects only this node; every descendant is always called with true.
        /// </summary>
        public virtual void RestoreColumnPrefixRecursive(bool restore)
        {
            ArrayList tmpList = new ArrayList();

            if (restore)
                RestoreColumnPrefix();

            try
            {
                GetMyChildren(tmpList);
                foreach (var tmpItem in tmpList)
                    ((AstNodeBase)tmpItem).RestoreColumnPrefixRecursive(true);
            }
            finally
            {
                tmpList.Clear();
            }
        }
    }
}
