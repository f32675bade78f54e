using System.Collections;

namespace lanleRa.PelroTec.QueryBuilder {
    /// <summary>
    /// Represents the AST nodes visitor.
    /// </summary>
	public abstract class AstNodeVisitor {

	    /// <summary>
	    /// Enters the node.
	    /// </summary>
	    /// <param name="node">The node.</param>
	    /// <param name="parent">The parent.</param>
	    /// <param name="parentParam">The parent parameter.</param>
	    /// <returns>Returns the parameter passed on to the node's children.</returns>
        protected abstract object EnterIntoNode(AstNodeBase node, 
            AstNodeBase parent, object parentParam);
		    
	    /// <summary>
	    /// Visits the node internal.
	    /// </summary>
	    /// <param name="node">The node.</param>
	    /// <param name="parent">The parent.</param>
	    /// <param name="parentParam">The parent param.</param>
		private void VisitNodeInternal(
			AstNodeBase node,
			AstNodeBase parent,
			object parentParam) {

			// EnterIntoNode's return value becomes the parentParam passed to every child of this
			// node.
			object callParam = EnterIntoNode(node, parent, parentParam);
            // The try/finally pairs each EnterIntoNode with an ExitFromNode, even when a child
            // visit throws.
            try {
                // Children are gathered into a snapshot list before any of them is visited.
                // Overriding GetNodeChildren lets a visitor filter or reorder children, or skip a
                // subtree by returning an empty list.
                ArrayList nodeChildren = GetNodeChildren(node, callParam, parent,
                    parentParam);
                for( int i = 0; i < nodeChildren.Count; i ++) {
                    AstNodeBase child = (AstNodeBase)nodeChildren[i];
                    VisitNodeInternal(child, node, callParam);
                }
            } finally {
                ExitFromNode(node,callParam,parent,parentParam);
            }
		}

		protected virtual ArrayList GetNodeChildren(
            AstNodeBase node,
			object nodeParam,
			AstNodeBase parent,
            object parentParam) {
			ArrayList result = new ArrayList();
			node.GetMyChildren(result);
			return result;
		}

		protected virtual void ExitFromNode(
            AstNodeBase node,
            object nodeParam,
			AstNodeBase parent,
			object parentParam) {
		}

		/// <summary>
		/// The root is visited with a null parent. The given param reaches the root as parentParam.
		/// </summary>
		protected void Visit(AstNodeBase rootNode, object param) {
			VisitNodeInternal(rootNode,null,param);
		}
	}
}
