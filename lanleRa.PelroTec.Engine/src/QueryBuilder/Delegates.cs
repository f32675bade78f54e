/*
 * Declares delegate types for AST traversal callbacks and two-string boolean tests.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public delegate void AstTraverseProc(AstNodeBase sender);

    internal delegate bool Bool_StringString_Delegate(string s1, string s2);
}
