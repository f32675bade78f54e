/*
 * Keeps a copy of a string with a read cursor over it. Read hands out one character code and
 * advances the cursor, while Peek returns the same code without moving it. GetString cuts
 * substrings from the text, and Fill loads new text and moves the cursor back to 0.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    class Buffer
    {
        string buf;
        int bufLen, fPos;

        public int Pos
        {
            set { SetPos(value); }
            get { return fPos; }
        }

        public string Buf
        {
            get { return buf; }
        }

        public void Fill(String s)
        {
            bufLen = s.Length;
            buf = string.Copy(s);
            Pos = 0;
        }


        public int Read()
        {
            int rslt;
            if (Pos < bufLen)
            {
                rslt = buf[Pos];
                Pos++;
            }
            else
            {
                rslt = -1;
            }
            return rslt;
        }

        public int Peek()
        {
            if (Pos < bufLen)
                return buf[Pos];
            else
                return -1;
        }

        public string GetString(int start, int end)
        {
            return buf.Substring(start, end-start);
        }

        /// <summary>
        /// Any value is clamped into 0..bufLen, and a cursor at bufLen makes Read and Peek return
        /// -1. For example, with 5 characters, SetPos(9) gives 5 and SetPos(-3) gives 0.
        /// </summary>
        public void SetPos(int value)
        {
            if (value != Pos)
            {
                if (value < 0)
                    fPos = 0;
                else
                    if (value >= bufLen)
                        fPos = bufLen;
                else
                        fPos = value;
            }
        }
    }

}
