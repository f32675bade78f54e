/*
 * Collects the pieces of generated SQL in a buffer and lays them out as lines that fit under the
 * width limit fRightWeight. Each write call appends a weighted element: text, space, suggested
 * break point or indent change. For each line, WriteBuffer scans forward while the elements fit,
 * scores every breakable space or break point with CalcCRQual, and breaks at the best one.
 * BeginBuildInternal empties the buffer, and NewLineInternal and EndBuildInternal flush it, so
 * text only reaches the result during those calls.
 */
using System;
using System.Collections;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Базовый класс сторителя запросов, использующий внутренние буферы
    /// </summary>
    public class SQLBuilderPiped : SQLBuilder
    {

        private ArrayList _buf = new ArrayList();

        /// <summary>
        /// конструктор, вызывающий конструктор базового класса
        /// </summary>
        /// <param name="parent">объект-владелец</param>
        public SQLBuilderPiped(UpdatablePersistent parent) : base(parent)
        {
        }

        /// <summary>
        /// добавляет новый элемент - строку
        /// </summary>
        /// <param name="str">отображаемая строка</param>
        /// <param name="stringToWrite">записываемая строка</param>
        /// <returns> созданный элемент</returns>
        protected SQLBuilderElement AddNewStringNode(string str, string stringToWrite)
        {
            SQLBuilderElement se = new SQLBuilderElement();
            se.ElementType = SQLBuilderElementType.String;
            se.Val = str;
            // The weight comes from the shown text str even when a different text is written, so
            // layout decisions use the width of the shown text.
            se.Weight = CalcWeight(str);
            // A null or empty stringToWrite means the shown text is also written. Every
            // Write*Internal override passes "", so they always write str.
            if (!string.IsNullOrEmpty(stringToWrite))
            {
                se.ValToWrite = stringToWrite;
            }
            else
            {
                se.ValToWrite = str;
            }
            _buf.Add(se);
            return se;
        }

        /// <summary>
        /// рассчитывает прикарэную оценку
        /// </summary>
        /// <param name="w">  тек поз</param>
        /// <param name="e">  точка</param>
        /// <returns> оценка</returns>
        private double CalcCRQual(ref double w, SQLBuilderElement e)
        {
            // dw is the room left on the line before this element, and below 10 it is squeezed to
            // 10 + dw/10 (dw 5 gives 10.5). The score is 100 - NewLineIndex*dw. With limit 80, w
            // 60 and NewLineIndex 1 the score is 80; at w 75 it is 89.5. So for the same index a
            // later point scores higher, a larger index costs more, and index 0 always scores 100.
            double dw = fRightWeight - w;
            if (dw < 10.0)
                dw = 10.0 + dw / 10.0;
            return 100.0 - e.NewLineIndex * dw;
        }

        /// <summary>
        /// выводит содержимое буфера
        /// </summary>
        protected void WriteBuffer()
        {
            int i;
            SQLBuilderElement e;
            SQLBuilderElement nlp = null;
            double nlpQual = 0;
            double w;
            double ew;
            while (_buf.Count > 0)
            {
                nlp = null;
                nlpQual = 0;
                i = 0;
                // Each line starts counting from the current indent, so indented lines have less
                // room.
                w = CurrentIndent();
                while (i < _buf.Count)
                {
                    e = (SQLBuilderElement)_buf[i];
                    if (e.ElementType == SQLBuilderElementType.Space || e.ElementType == SQLBuilderElementType.NewLinePoint)
                    {
                        // Spaces with NewLineIndex -1 are never break candidates; NewLinePoint
                        // elements always are.
                        if (!(e.ElementType == SQLBuilderElementType.Space && e.NewLineIndex == -1))
                        {
                            double q = CalcCRQual(ref w, e);
                            // The <= lets a later candidate with an equal score win, so ties break
                            // at the rightmost point.
                            if (nlp == null || nlpQual <= q)
                            {
                                nlp = e;
                                nlpQual = q;
                            }
                        }
                    }
                    ew = e.Weight;
                    // A break point is scored before its own weight is checked, so a space that
                    // would itself cross the limit can still be chosen. The limit ends the scan
                    // only once a candidate was seen.
                    if (w + ew > fRightWeight && nlp != null)
                        break;
                    w += ew;
                    i++;
                }
                // If everything left fits, no break is made.
                if (i == _buf.Count)
                {
                    nlp = null;
                }
                // Elements before the chosen point are written or applied in order; unchosen
                // NewLinePoint elements write nothing and are dropped.
                while (_buf.Count > 0 && (!(nlp != null) || !(_buf[0] == nlp)))
                {
                    e = (SQLBuilderElement)_buf[0];
                    switch (e.ElementType)
                    {
                        case SQLBuilderElementType.String: WriteStringToResult(e.ValToWrite); break;
                        case SQLBuilderElementType.Space: WriteStringToResult(e.ValToWrite); break;
                        case SQLBuilderElementType.AddIndent: DoAddIndent(e.AddIndent); break;
                        case SQLBuilderElementType.EndIndent: DoEndIndent(); break;
                    }
                    _buf.RemoveAt(0);
                }
                // вывести переход на новую строку
                if (nlp != null)
                {
                    // The chosen point is now at the front. It is replaced by a line break plus
                    // the current indent, so a chosen space is not written.
                    _buf.RemoveAt(0); // NewLine
                    WriteStringToResult(_newLine);
                    WriteIndent();
                }
            }
        } // WriteBuffer

        protected override void BeginBuildInternal()
        {
            base.BeginBuildInternal();
            _buf.Clear();
        }

        protected override void EndBuildInternal()
        {
            // The buffer is flushed before the base class ends the build, so all text is in the
            // result by then.
            WriteBuffer();
            base.EndBuildInternal();
        }

        protected override void SpaceInternal(int newLineIndex)
        {
            SQLBuilderElement e = new SQLBuilderElement();
            e.ElementType = SQLBuilderElementType.Space;
            e.NewLineIndex = newLineIndex;
            e.Weight = CalcWeight(" ");
            e.ValToWrite = " ";
            _buf.Add(e);
        }

        protected override void NewLineInternal()
        {
            // Pending elements are flushed first so their text lands before the break. Unlike a
            // break chosen by WriteBuffer, no indent follows it.
            WriteBuffer();
            WriteStringToResult(_newLine);
        }

        protected override void GoodNewLinePosInternal(int newLineIndex)
        {
            SQLBuilderElement e = new SQLBuilderElement();
            e.ElementType = SQLBuilderElementType.NewLinePoint;
            e.NewLineIndex = newLineIndex;
            e.Weight = 0;
            _buf.Add(e);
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
        /// положить в буфер элемент, для добавления отступа, если такой уже существует - изменить его
        /// </summary>
        /// <param name="indent">отступ</param>
        public override void AddIndent(double indent)
        {
            // The indent change is not applied now. It is queued with zero weight and applied by
            // DoAddIndent when WriteBuffer reaches it, so it affects only text after it in the
            // buffer. Each call appends a new element.
            SQLBuilderElement e = new SQLBuilderElement();
            e.ElementType = SQLBuilderElementType.AddIndent;
            e.AddIndent = indent;
            e.Weight = 0;
            _buf.Add(e);
        }

        /// <summary>
        /// положить в буфер элемент, для окончания отступа
        /// </summary>
        public override void EndIndent()
        {
            // DoEndIndent runs only when WriteBuffer reaches this element, in buffer order.
            SQLBuilderElement e = new SQLBuilderElement();
            e.ElementType = SQLBuilderElementType.EndIndent;
            e.Weight = 0;
            _buf.Add(e);
        }
    }
}
