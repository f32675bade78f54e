/*
 * Base of the dialect scanners: holds the query text in a Buffer, reads it one character at a time
 * (ch is the lower-cased code used by the state machines, valCh the character as written), keeps
 * pos/line/lineStart for token positions, the ignore and start tables that InitInternal fills, and
 * the list of tokens scanned so far, which the parsers read by number through GetToken.
 */
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public abstract class BaseScanner
    {
        /// <summary>
        /// Start state of the state machine for each character code; codes not set give DefaultState.
        /// </summary>
        public class StartStates
        {
            private readonly Dictionary<int, int> _states = new Dictionary<int, int>();
            public int DefaultState;

            public object this[object key]
            {
                get { int state; return _states.TryGetValue((int)key, out state) ? state : DefaultState; }
                set { _states[(int)key] = (int)value; }
            }
        }

        /// <summary>The character code NextCh gives at the end of the text.</summary>
        protected const int EOF = -1;

        internal Buffer fBuffer = new Buffer();
        protected int ch;
        protected char valCh;
        protected int pos;
        protected int line;
        protected int lineStart;
        protected int oldEols;
        protected bool[] ignore = new bool[65536];
        protected StartStates start = new StartStates();
        private readonly List<Token> _tokens = new List<Token>();
        /// <summary>A token a ReadToken override has scanned ahead and not handed out yet.</summary>
        protected Token heldToken;

        public bool AllowSpaces = true;
        public bool AllowComments = true;

        protected BaseScanner()
        {
            InitInternal();
        }

        public abstract void InitInternal();
        public abstract void CheckLiteral(Token t);
        public abstract Token NextToken();

        /// <summary>
        /// The next token as the dialect's parser numbers it.
        /// </summary>
        protected virtual Token ReadToken()
        {
            Token t = NextToken();
            t.kind = MapKind(t.kind);
            return t;
        }

        /// <summary>
        /// Kind a parser of the dialect gives a scanned token; a scanner whose numbering differs
        /// from the one its parser was generated with maps its kinds here.
        /// </summary>
        protected virtual int MapKind(int kind)
        {
            return kind;
        }

        public virtual string[] GetKeywords()
        {
            return new string[0];
        }

        /// <summary>
        /// Starts scanning the given text from its first character; tokens of an earlier text are dropped.
        /// </summary>
        public void Init(string s)
        {
            fBuffer.Fill(s ?? "");
            _tokens.Clear();
            heldToken = null;
            pos = -1;
            line = 1;
            lineStart = 0;
            oldEols = 0;
            NextCh();
        }

        /// <summary>
        /// Token number n (0-based), scanning on as far as needed; past the end the end-of-input token.
        /// </summary>
        public Token GetToken(int n)
        {
            while (_tokens.Count <= n)
            {
                if (_tokens.Count > 0 && _tokens[_tokens.Count - 1].kind == Helpers.eofSym)
                    return _tokens[_tokens.Count - 1];
                _tokens.Add(ReadToken());
            }
            return _tokens[n < 0 ? 0 : n];
        }

        /// <summary>
        /// Number of tokens in the text, the end-of-input token not counted (scans it all).
        /// </summary>
        public int Count
        {
            get
            {
                int n = 0;
                while (GetToken(n).kind != Helpers.eofSym)
                    n++;
                return n;
            }
        }

        protected void NextCh()
        {
            if (oldEols > 0)
            {
                ch = Helpers.EOL;
                oldEols--;
            }
            else
            {
                ch = fBuffer.Read();
                pos++;
                if (ch == Helpers.EOL)
                {
                    line++;
                    lineStart = pos + 1;
                }
            }
            valCh = ch == Helpers.EOF ? '\0' : (char)ch;
            if (ch != Helpers.EOF)
                ch = char.ToLowerInvariant((char)ch);
        }
    }
}
