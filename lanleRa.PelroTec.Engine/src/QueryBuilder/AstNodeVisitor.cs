/*
 * A reusable tree walker. Visit starts at a root with a null parent, and the result of each node's
 * EnterIntoNode is handed to its children as their parentParam.
 */
using System.Collections;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public abstract class AstNodeVisitor
    {
        protected abstract object EnterIntoNode(AstNodeBase node, AstNodeBase parent, object parentParam);

        private void VisitNodeInternal(AstNodeBase node, AstNodeBase parent, object parentParam)
        {
            var nodeParam = EnterIntoNode(node, parent, parentParam);
            try
            {
                var children = GetNodeChildren(node, nodeParam, parent, parentParam);

				foreach (AstNodeBase child in children)
					VisitNodeInternal(child, node, nodeParam);
            }
            finally
            {
                // Runs in finally, so every entered node is exited even when a child's visit
                // throws.
                ExitFromNode(node, nodeParam, parent, parentParam);
            }
        }

        /// <summary>
        /// Override to prune or reorder children; the default returns exactly what GetMyChildren
        /// gives.
        /// </summary>
        protected virtual ArrayList GetNodeChildren(AstNodeBase node, object nodeParam, AstNodeBase parent, object parentParam)
        {
            ArrayList retVal = new ArrayList();
            node.GetMyChildren(retVal);
            return retVal;
        }

        protected virtual void ExitFromNode(AstNodeBase node, object nodeParam, AstNodeBase parent, object parentParam)
        {
        }


        protected void Visit(AstNodeBase rootNode, object param)
        {
            VisitNodeInternal(rootNode, null, param);
        }
    }
}
