/*
 * Buffers generated SQL as a queue of elements (text, spaces, preferred break points and indent
 * changes) and lays it out later, so line breaks are chosen with the pending run in view.
 * WriteBuffer measures the queue from the current indent and picks the best break among the
 * candidates that fit before fRightWeight. It writes everything before that break, turns the
 * chosen element into a newline plus indent, and repeats until the queue is empty.
 * BeginBuildInternal empties the queue, and NewLineInternal and EndBuildInternal flush it.
 */
using System;
using System.Collections;

namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// NewLineIndex ranks a break candidate, with lower values scoring higher and -1 on a space
    /// meaning no break there. Weight is the element's width as measured by CalcWeight.
    /// </summary>
    public class SQLBuilderElement
    {
        public SQLBuilderElementType ElementType;
        public int NewLineIndex = 0;
        public double AddIndent = 0;
        public double Weight = 0;
        public string Val;
        public string ValToWrite;
    }

    public class SQLBuilderPiped : SQLBuilder
    {
        System.Collections.ArrayList fBuf;

        public SQLBuilderPiped(UpdatablePersistent parent)
            : base(parent)
        {
            fBuf = new System.Collections.ArrayList();
        }

        protected SQLBuilderElement AddNewStringNode(string str, string stringToWrite)
        {
            SQLBuilderElement node = new SQLBuilderElement();
            node.ElementType = SQLBuilderElementType.String;
            node.Val = str;
            node.Weight = CalcWeight(str);
            // Weight is always measured on Val. ValToWrite falls back to Val when no replacement
            // text is given, as in every Write*Internal call below.
            if (!(stringToWrite == null || stringToWrite == String.Empty))
                node.ValToWrite = stringToWrite;
            else
                node.ValToWrite = str;

            fBuf.Add(node);
            return node;
        }

        /// <summary>
        /// Scores a break at width w. lFree is the room left on the line, softened below 10, and
        /// each NewLineIndex step costs lFree points. For example, with fRightWeight 80 at w 60,
        /// index 1 scores 80 and index 2 scores 60. At w 75, lFree becomes 10.5 and index 2 scores
        /// 79.
        /// </summary>
        double CalcCRQual(ref double w, SQLBuilderElement e)
        {
            double lFree = fRightWeight - w;
            if (lFree < 10)
                lFree = 10.0 + lFree / 10.0;
            return 100.0 - ((double)e.NewLineIndex) * lFree;
        }

        protected void WriteBuffer()
        {
            while (fBuf.Count > 0)
            {
                SQLBuilderElement e, node = null;
                double crQual = 0;

                double w = CurrentIndent();
                int i = 0;
                // Each space or break point is scored before its own weight is added, and the
                // later of equal scores wins. The scan stops at the first element that would pass
                // fRightWeight once a candidate exists.
                while (i < fBuf.Count)
                {
                    e = ((SQLBuilderElement)fBuf[i]);
                    if ((e.ElementType == SQLBuilderElementType.Space || e.ElementType == SQLBuilderElementType.NewLinePoint) && !(e.ElementType == SQLBuilderElementType.Space && e.NewLineIndex == -1))
                    {
                        double q = CalcCRQual(ref w, e);
                        if (node == null || crQual <= q)
                        {
                            node = e;
                            crQual = q;
                        }
                    }
                    double wl = e.Weight;
                    if (w + wl <= fRightWeight || node == null)
                        w += wl;
                    else
                        break;

                    i++;
                }
                // If the whole queue fits on the line, no break is taken and everything is written
                // as is.
                if (i == fBuf.Count)
                    node = null;

                while (fBuf.Count > 0 && (!(node != null && fBuf[0] == node)))
                {
                    e = (SQLBuilderElement)fBuf[0];
                    // Break points that were not chosen have no case here and are dropped without
                    // output.
                    switch (e.ElementType)
                    {
                        case SQLBuilderElementType.String:
                            WriteStringToResult(e.ValToWrite);
                            break;
                        case SQLBuilderElementType.Space:
                            WriteStringToResult(e.ValToWrite);
                            break;
                        case SQLBuilderElementType.AddIndent:
                            DoAddIndent(e.AddIndent);
                            break;
                        case SQLBuilderElementType.EndIndent:
                            DoEndIndent();
                            break;
                    }
                    fBuf.RemoveAt(0);
                }

                // The chosen element is consumed without being written, so a space picked as the
                // break is replaced by the newline and indent.
                if (node != null)
                {
                    fBuf.RemoveAt(0);
                    WriteStringToResult(fNewLine);
                    WriteIndent();
                }
            }
        }

        protected override void BeginBuildInternal()
        {
            base.BeginBuildInternal();
            fBuf.Clear();
        }

        protected override void EndBuildInternal()
        {
            WriteBuffer();
            base.EndBuildInternal();
        }

        protected override void SpaceInternal(int newLineIndex)
        {
            SQLBuilderElement node = new SQLBuilderElement();
            node.ElementType = SQLBuilderElementType.Space;
            node.NewLineIndex = newLineIndex;
            node.Weight = CalcWeight(" ");
            node.ValToWrite = " ";
            fBuf.Add(node);
        }

        protected override void NewLineInternal()
        {
            // The queue is laid out first, and the forced newline is then written without an
            // indent.
            WriteBuffer();
            WriteStringToResult(fNewLine);
        }

        protected override void GoodNewLinePosInternal(int newLineIndex)
        {
            SQLBuilderElement node = new SQLBuilderElement();
            node.ElementType = SQLBuilderElementType.NewLinePoint;
            node.NewLineIndex = newLineIndex;
            node.Weight = 0;
            fBuf.Add(node);
        }

        protected override void WriteKeywordInternal(string keyword)
        {
            AddNewStringNode(keyword, "");
        }

        protected override void WriteBuiltinInternal(string builtin)
        {
            AddNewStringNode(builtin, "");
        }

        protected override void WriteIdentifierInternal(string identifier)
        {
            AddNewStringNode(identifier, "");
        }

        protected override void WriteSymbolInternal(string symbol)
        {
            AddNewStringNode(symbol, "");
        }

        protected override void WriteNumberInternal(string number)
        {
            AddNewStringNode(number, "");
        }

        protected override void WriteStringInternal(string str)
        {
            AddNewStringNode(str, "");
        }

        /// <summary>
        /// Indent changes are queued with zero weight, so they take effect in order with the text
        /// when the queue is written.
        /// </summary>
        public override void AddIndent(double indent)
        {
            SQLBuilderElement node = new SQLBuilderElement();
            node.ElementType = SQLBuilderElementType.AddIndent;
            node.AddIndent = indent;
            node.Weight = 0;
            fBuf.Add(node);
        }

        public override void EndIndent()
        {
            SQLBuilderElement node = new SQLBuilderElement();
            node.ElementType = SQLBuilderElementType.EndIndent;
            node.Weight = 0;
            fBuf.Add(node);
        }
    }
}
