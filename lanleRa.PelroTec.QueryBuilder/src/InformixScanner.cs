using System;
namespace lanleRa.PelroTec.QueryBuilder
{
	internal class InformixScanner:BaseScanner
	{
		/// <summary>
		/// 65536 covers every UTF-16 char value.
		/// </summary>
		public const int charSetSize = 65536;
		/// <summary>
		/// noSym equals maxT, so kind 149 marks text that matched no token; it is one above the
		/// highest kind assigned in NextToken (148).
		/// </summary>
		public const int maxT = 149;
		public const int noSym = 149;
		/// <summary>
		/// _EOF is the kind returned at end of input, from state -1.
		/// </summary>
		public const int _EOF = 0;
		/// <summary>
		/// Kinds 1 to 8 are token classes set by the state machine in NextToken; kinds 9 to 16 are
		/// set by CheckLiteral.
		/// </summary>
		public const int _integer = 1;
		public const int _real = 2;
		public const int _ODBCDateTime = 3;
		public const int _NonQuotedIdentifier = 4;
		public const int _QuotedIdentifier = 5;
		public const int _HexLiteral = 6;
		public const int _ASCIIStringLiteral = 7;
		public const int _Variable = 8;
		/// <summary>
		/// _AVG to _VARIANCE are kinds 9 to 16, given by CheckLiteral to the aggregate names; the
		/// same constants are reused as plain numbers 10 to 16 when indexing ignore and start.
		/// </summary>
		public const int _AVG = 9;
		public const int _MIN = 10;
		public const int _MAX = 11;
		public const int _SUM = 12;
		public const int _COUNT = 13;
		public const int _RANGE = 14;
		public const int _STDEV = 15;
		public const int _VARIANCE = 16;
		/// <summary>
		/// Fills the two tables NextToken reads: ignore marks codes 1 through 32 as skippable, and
		/// start maps a first character code to the state where scanning begins.
		/// </summary>
		public override void InitInternal()
		{
			ignore[1] = true;
			ignore[2] = true;
			ignore[3] = true;
			ignore[4] = true;
			ignore[5] = true;
			ignore[6] = true;
			ignore[7] = true;
			ignore[8] = true;
			ignore[9] = true;
			// _MIN through _VARIANCE equal 10 to 16 here, so indices 1 to 32 form one unbroken
			// run.
			ignore[_MIN] = true;
			ignore[_MAX] = true;
			ignore[_SUM] = true;
			ignore[_COUNT] = true;
			ignore[_RANGE] = true;
			ignore[_STDEV] = true;
			ignore[_VARIANCE] = true;
			ignore[17] = true;
			ignore[18] = true;
			ignore[19] = true;
			ignore[20] = true;
			ignore[21] = true;
			ignore[22] = true;
			ignore[23] = true;
			ignore[24] = true;
			ignore[25] = true;
			ignore[26] = true;
			ignore[27] = true;
			ignore[28] = true;
			ignore[29] = true;
			ignore[30] = true;
			ignore[31] = true;
			ignore[32] = true;
			
			// init start
			start.DefaultState = 18;
			// Codes 1 to 32 map to state 0 (noSym); they reach the switch only when AllowSpaces is
			// false, since otherwise the skip loop consumes them first.
			start[(object) 1] = ((object) 0);
			start[(object) 2] = ((object) 0);
			start[(object) 3] = ((object) 0);
			start[(object) 4] = ((object) 0);
			start[(object) 5] = ((object) 0);
			start[(object) 6] = ((object) 0);
			start[(object) 7] = ((object) 0);
			start[(object) 8] = ((object) 0);
			start[(object) 9] = ((object) 0);
			start[(object) _MIN] = ((object) 0);
			start[(object) _MAX] = ((object) 0);
			start[(object) _SUM] = ((object) 0);
			start[(object) _COUNT] = ((object) 0);
			start[(object) _RANGE] = ((object) 0);
			start[(object) _STDEV] = ((object) 0);
			start[(object) _VARIANCE] = ((object) 0);
			start[(object) 17] = ((object) 0);
			start[(object) 18] = ((object) 0);
			start[(object) 19] = ((object) 0);
			start[(object) 20] = ((object) 0);
			start[(object) 21] = ((object) 0);
			start[(object) 22] = ((object) 0);
			start[(object) 23] = ((object) 0);
			start[(object) 24] = ((object) 0);
			start[(object) 25] = ((object) 0);
			start[(object) 26] = ((object) 0);
			start[(object) 27] = ((object) 0);
			start[(object) 28] = ((object) 0);
			start[(object) 29] = ((object) 0);
			start[(object) 30] = ((object) 0);
			start[(object) 31] = ((object) 0);
			start[(object) 32] = ((object) 0);
			// Key 33 ('!') opens the two-character comparisons handled in state 65.
			start[(object) 33] = ((object) 65);
			// A double quote starts a quoted identifier in state 19.
			start[(object) 34] = ((object) 19);
			// '#' is a one-character token through state 55.
			start[(object) 35] = ((object) 55);
			// '%' and '&', like '\\', '^', '`' and '}' further down, map to state 0 and yield
			// noSym.
			start[(object) 37] = ((object) 0);
			start[(object) 38] = ((object) 0);
			// A single quote starts a string literal in state 24.
			start[(object) 39] = ((object) 24);
			start[(object) 40] = ((object) 41);
			start[(object) 41] = ((object) 42);
			start[(object) 42] = ((object) 43);
			// '+' maps to state 46; '-' and '/' reach their own states only after the comment
			// checks in NextToken have declined them.
			start[(object) 43] = ((object) 46);
			start[(object) 44] = ((object) 40);
			start[(object) 45] = ((object) 47);
			// '.' goes to state 62, which can still become a real number such as ".5" or the pair
			// ".*".
			start[(object) 46] = ((object) 62);
			start[(object) 47] = ((object) 48);
			// '0' has its own state 29 so that a following 'x' can start a hex literal; '1' to '9'
			// go to state 28.
			start[(object) 48] = ((object) 29);
			start[(object) 49] = ((object) 28);
			start[(object) 50] = ((object) 28);
			start[(object) 51] = ((object) 28);
			start[(object) 52] = ((object) 28);
			start[(object) 53] = ((object) 28);
			start[(object) 54] = ((object) 28);
			start[(object) 55] = ((object) 28);
			start[(object) 56] = ((object) 28);
			start[(object) 57] = ((object) 28);
			// ':' goes to state 63, where it may pair with a second ':'.
			start[(object) 58] = ((object) 63);
			start[(object) 59] = ((object) 39);
			// '<' goes to state 64, '=' to 44, '>' to 66 and '?' to 54.
			start[(object) 60] = ((object) 64);
			start[(object) 61] = ((object) 44);
			start[(object) 62] = ((object) 66);
			start[(object) 63] = ((object) 54);
			// '@' starts a variable name in state 27.
			start[(object) 64] = ((object) 27);
			start[(object) 91] = ((object) 52);
			start[(object) 92] = ((object) 0);
			start[(object) 93] = ((object) 53);
			start[(object) 94] = ((object) 0);
			start[(object) 96] = ((object) 0);
			// '{' begins the brace-delimited literal that ends as _ODBCDateTime, handled from
			// state 8.
			start[(object) 123] = ((object) 8);
			// '|' must be doubled, as checked in state 49.
			start[(object) 124] = ((object) 49);
			start[(object) 125] = ((object) 0);
		}
		
		/// <summary>
		/// Re-kinds an unquoted identifier whose lowercased text matches a keyword. ToLower uses
		/// the current culture, and t.val keeps its original spelling. Unmatched words keep the
		/// kind set by the caller, _NonQuotedIdentifier. Example: "Select" lowers to "select" and
		/// becomes kind 34.
		/// </summary>
		public override void CheckLiteral(Token t)
		{
			// t.val must be non-null; NextToken sets it from the builder just before calling.
			switch (t.val.ToLower())
			{
				
				default: 
					break;
				
				case "avg": 
					t.kind = _AVG; break;
				
				case "min": 
					t.kind = _MIN; break;
				
				case "max": 
					t.kind = _MAX; break;
				
				case "sum": 
					t.kind = _SUM; break;
				
				case "count": 
					t.kind = _COUNT; break;
				
				case "range": 
					t.kind = _RANGE; break;
				
				case "stdev": 
					t.kind = _STDEV; break;
				
				case "variance": 
					t.kind = _VARIANCE; break;
				
				// Keyword kinds start at 18 but are not consecutive; gaps such as 23, 30 and 31
				// are kinds given to punctuation in NextToken.
				case "for": 
					t.kind = 18; break;
				
				case "read": 
					t.kind = 19; break;
				
				case "only": 
					t.kind = 20; break;
				
				case "update": 
					t.kind = 21; break;
				
				case "of": 
					t.kind = 22; break;
				
				case "order": 
					t.kind = 24; break;
				
				case "by": 
					t.kind = 25; break;
				
				case "asc": 
					t.kind = 26; break;
				
				case "desc": 
					t.kind = 27; break;
				
				case "union": 
					t.kind = 28; break;
				
				case "all": 
					t.kind = 29; break;
				
				case "where": 
					t.kind = 32; break;
				
				case "having": 
					t.kind = 33; break;
				
				case "select": 
					t.kind = 34; break;
				
				case "skip": 
					t.kind = 35; break;
				
				case "first": 
					t.kind = 36; break;
				
				case "limit": 
					t.kind = 37; break;
				
				case "middle": 
					t.kind = 38; break;
				
				case "distinct": 
					t.kind = 39; break;
				
				case "unique": 
					t.kind = 40; break;
				
				case "group": 
					t.kind = 41; break;
				
				case "as": 
					t.kind = 45; break;
				
				case "from": 
					t.kind = 46; break;
				
				case "cross": 
					t.kind = 47; break;
				
				case "join": 
					t.kind = 48; break;
				
				case "inner": 
					t.kind = 49; break;
				
				case "left": 
					t.kind = 50; break;
				
				case "right": 
					t.kind = 51; break;
				
				case "full": 
					t.kind = 52; break;
				
				case "outer": 
					t.kind = 53; break;
				
				case "on": 
					t.kind = 54; break;
				
				case "or": 
					t.kind = 55; break;
				
				case "and": 
					t.kind = 56; break;
				
				case "not": 
					t.kind = 57; break;
				
				case "true": 
					t.kind = 58; break;
				
				case "false": 
					t.kind = 59; break;
				
				case "is": 
					t.kind = 60; break;
				
				case "null": 
					t.kind = 61; break;
				
				case "like": 
					t.kind = 62; break;
				
				case "escape": 
					t.kind = 63; break;
				
				case "between": 
					t.kind = 64; break;
				
				case "in": 
					t.kind = 65; break;
				
				case "exists": 
					t.kind = 66; break;
				
				case "some": 
					t.kind = 67; break;
				
				case "any": 
					t.kind = 68; break;
				
				case "rowid": 
					t.kind = 75; break;
				
				case "row": 
					t.kind = 80; break;
				
				case "set": 
					t.kind = 81; break;
				
				case "multiset": 
					t.kind = 82; break;
				
				case "list": 
					t.kind = 83; break;
				
				case "case": 
					t.kind = 84; break;
				
				case "when": 
					t.kind = 85; break;
				
				case "then": 
					t.kind = 86; break;
				
				case "else": 
					t.kind = 87; break;
				
				case "end": 
					t.kind = 88; break;
				
				case "year": 
					t.kind = 89; break;
				
				case "month": 
					t.kind = 90; break;
				
				case "day": 
					t.kind = 91; break;
				
				case "hour": 
					t.kind = 92; break;
				
				case "minute": 
					t.kind = 93; break;
				
				case "second": 
					t.kind = 94; break;
				
				case "fraction": 
					t.kind = 95; break;
				
				case "int": 
					t.kind = 96; break;
				
				case "integer": 
					t.kind = 97; break;
				
				case "smallint": 
					t.kind = 98; break;
				
				case "int8": 
					t.kind = 99; break;
				
				case "smallfloat": 
					t.kind = 100; break;
				
				case "real": 
					t.kind = 101; break;
				
				case "text": 
					t.kind = 102; break;
				
				case "byte": 
					t.kind = 103; break;
				
				case "date": 
					t.kind = 104; break;
				
				case "boolean": 
					t.kind = 105; break;
				
				case "blob": 
					t.kind = 106; break;
				
				case "clob": 
					t.kind = 107; break;
				
				case "collection": 
					t.kind = 108; break;
				
				case "char": 
					t.kind = 109; break;
				
				case "character": 
					t.kind = 110; break;
				
				case "nchar": 
					t.kind = 111; break;
				
				case "lvarchar": 
					t.kind = 112; break;
				
				case "serial": 
					t.kind = 113; break;
				
				case "serial8": 
					t.kind = 114; break;
				
				case "float": 
					t.kind = 115; break;
				
				case "double": 
					t.kind = 116; break;
				
				case "precision": 
					t.kind = 117; break;
				
				case "nvarchar": 
					t.kind = 118; break;
				
				case "varchar": 
					t.kind = 119; break;
				
				case "varying": 
					t.kind = 120; break;
				
				case "decimal": 
					t.kind = 121; break;
				
				case "dec": 
					t.kind = 122; break;
				
				case "numeric": 
					t.kind = 123; break;
				
				case "money": 
					t.kind = 124; break;
				
				case "interval": 
					t.kind = 125; break;
				
				case "datetime": 
					t.kind = 126; break;
				
				case "to": 
					t.kind = 127; break;
				
				case "cast": 
					t.kind = 128; break;
				
				case "extend": 
					t.kind = 129; break;
				
				case "current": 
					t.kind = 131; break;
				
				case "current_role": 
					t.kind = 132; break;
				
				case "default_role": 
					t.kind = 133; break;
				
				case "dbservername": 
					t.kind = 134; break;
				
				case "sitename": 
					t.kind = 135; break;
				
				case "today": 
					t.kind = 136; break;
				
				case "user": 
					t.kind = 137; break;
				
				case "units": 
					t.kind = 138; break;
				
				case "curval": 
					t.kind = 139; break;
				
				case "nextval": 
					t.kind = 140; break;
				
				}
		}
		/// <summary>
		/// Returns one token per call and leaves ch on the first character after it. Each switch
		/// case is a scanner state: it appends the current character through valCh, advances with
		/// NextCh and jumps on with goto, or it sets t.kind and breaks. A state with no legal
		/// continuation sets noSym, while the text read so far still becomes t.val.
		/// </summary>
		public override Token NextToken()
		{
			
			
			// Skipping stops at end of input or at the first code not marked in ignore.
			if (ch != EOF && AllowSpaces)
			{
				while (ch != EOF && ignore[ch])
					NextCh();
			}
			
			if (AllowComments)
			{
				// && binds tighter than ||, so Comment0 runs only on '/' and Comment1 only on '-'.
				// After a comment the method calls itself so whitespace and further comments are
				// skipped again; each consecutive comment adds one level of recursion.
				if (ch == '/' && Comment0() || ch == '-' && Comment1())
					return NextToken();
			}
			
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			Token t = new Token();
			// Position is recorded before any character is consumed; col is 1-based, e.g. pos 17
			// with lineStart 10 gives column 8.
			t.pos.pos = pos;
			t.pos.col = (pos - lineStart) + 1;
			t.pos.line = line;
			int state;
			// State -1 stands for end of input; otherwise start gives the first state, its
			// DefaultState 18 covering codes without an entry.
			if (ch == EOF)
			{
				state = - 1;
			}
			else
			{
				state = (int) start[ch];
			}
			// The first character is taken before the switch, so every token except end of input
			// consumes at least one character.
			builder.Append(valCh);
			NextCh();
			
			switch (state)
			{
				
				case - 1: 
					t.kind = _EOF;
					break;
				
				// State 0: a character with no token of its own, returned alone as noSym.
				case 0: 
					t.kind = noSym; 
					break;
								
				// State 1 is reached from '.' followed by a digit: it reads fraction digits and
				// then an optional exponent; ".25" ends here as _real.
				case 1: 
					while (ch >= '0' && ch <= '9')
					{
						builder.Append(valCh);
						NextCh();
					}
					
					if (ch == 'e')
					{
						builder.Append(valCh);
						NextCh(); goto case 2;
					}
					t.kind = _real;
					break;
				
				
				// States 2 to 4 read the exponent after state 1: a sign is optional but at least
				// one digit must follow, so ".5e" or ".5e+" end as noSym.
				case 2: 
					if (ch >= '0' && ch <= '9')
					{
						builder.Append(valCh);
						NextCh(); goto case 4;
					}
					else if (ch == '+' || ch == '-')
					{
						builder.Append(valCh);
						NextCh(); goto case 3;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				case 3: 
					if (ch >= '0' && ch <= '9')
					{
						builder.Append(valCh);
						NextCh(); goto case 4;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				case 4: 
					while (ch >= '0' && ch <= '9')
					{
						builder.Append(valCh);
						NextCh();
					}
					
					t.kind = _real;
					break;
				
				
				// States 5 to 7 do the same for an exponent right after integer digits: "1e5" runs
				// through 28, 5 and 7 and ends as _real.
				case 5: 
					if (ch >= '0' && ch <= '9')
					{
						builder.Append(valCh);
						NextCh(); goto case 7;
					}
					else if (ch == '+' || ch == '-')
					{
						builder.Append(valCh);
						NextCh(); goto case 6;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				case 6: 
					if (ch >= '0' && ch <= '9')
					{
						builder.Append(valCh);
						NextCh(); goto case 7;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				case 7: 
					while (ch >= '0' && ch <= '9')
					{
						builder.Append(valCh);
						NextCh();
					}
					
					t.kind = _real;
					break;
				
				
				// State 8 follows '{': optional whitespace, then 't' or 'd'. Trace for "{ts 'x'}":
				// '{' 8, 't' 30, 's' 10, ' ' 11, quote 13, 'x', quote 14, '}' 17, kind
				// _ODBCDateTime.
				case 8: 
					if (ch >= '\u0009' && ch <= '\n' || ch == '\r' || ch == ' ')
					{
						builder.Append(valCh);
						NextCh(); goto case 9;
					}
					else if (ch == 't')
					{
						builder.Append(valCh);
						NextCh(); goto case 30;
					}
					else if (ch == 'd')
					{
						builder.Append(valCh);
						NextCh(); goto case 10;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				case 9: 
					if (ch == 't')
					{
						builder.Append(valCh);
						NextCh(); goto case 30;
					}
					else if (ch == 'd')
					{
						builder.Append(valCh);
						NextCh(); goto case 10;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				// State 10: after the type letter comes optional whitespace, an optional 'n', then
				// the opening quote.
				case 10: 
					if (ch >= '\u0009' && ch <= '\n' || ch == '\r' || ch == ' ')
					{
						builder.Append(valCh);
						NextCh(); goto case 11;
					}
					else if (ch == '\'')
					{
						builder.Append(valCh);
						NextCh(); goto case 13;
					}
					else if (ch == 'n')
					{
						builder.Append(valCh);
						NextCh(); goto case 12;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				case 11: 
					if (ch == '\'')
					{
						builder.Append(valCh);
						NextCh(); goto case 13;
					}
					else if (ch == 'n')
					{
						builder.Append(valCh);
						NextCh(); goto case 12;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				case 12: 
					if (ch == '\'')
					{
						builder.Append(valCh);
						NextCh(); goto case 13;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				// State 13 reads the quoted value up to the next quote; reaching EOF first yields
				// noSym.
				case 13: 
					while (true)
					{
						if (ch == '\'' || ch == EOF)
							break;
						else
						{
							builder.Append(valCh); NextCh();
						}
					}
					
					if (ch == '\'')
					{
						builder.Append(valCh);
						NextCh(); goto case 14;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				// State 14 follows a closing quote: a second quote continues the value through
				// state 16, so doubled quotes stay inside it; otherwise optional whitespace and
				// '}' finish the literal.
				case 14: 
					if (ch >= '\u0009' && ch <= '\n' || ch == '\r' || ch == ' ')
					{
						builder.Append(valCh);
						NextCh(); goto case 15;
					}
					else if (ch == '}')
					{
						builder.Append(valCh);
						NextCh(); goto case 17;
					}
					else if (ch == '\'')
					{
						builder.Append(valCh);
						NextCh(); goto case 16;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				case 15: 
					if (ch == '}')
					{
						builder.Append(valCh);
						NextCh(); goto case 17;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				case 16: 
					while (true)
					{
						if (ch == '\'' || ch == EOF)
							break;
						else
						{
							builder.Append(valCh); NextCh();
						}
					}
					
					if (ch == '\'')
					{
						builder.Append(valCh);
						NextCh(); goto case 14;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				case 17: 
					t.kind = _ODBCDateTime;
					break;
				
				
				// State 18, unquoted identifier: accepts '\0', digits, ASCII letters, '_', '$' and
				// every code from '~' up. It is the only state that sets t.val itself, calls
				// CheckLiteral and returns directly, bypassing the common end of the method.
				case 18: 
					while (true)
					{
						if ((ch == '\0' || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~') || ch == '$')
						{
							builder.Append(valCh); NextCh();
						}
						else
						{
							break;
						}
					}
					
					t.kind = _NonQuotedIdentifier;
					t.val = builder.ToString();
					CheckLiteral(t);
					return t;
				
				
				// States 19 to 21, quoted identifier: text runs up to a double quote, and a second
				// double quote right after it continues the name. "a""b" passes 19, 20, 21, 20 and
				// ends as _QuotedIdentifier with the quotes kept in t.val; EOF before the closing
				// quote gives noSym.
				case 19: 
					while (true)
					{
						if (ch == '"' || ch == EOF)
							break;
						else
						{
							builder.Append(valCh); NextCh();
						}
					}
					
					if (ch == '"')
					{
						builder.Append(valCh);
						NextCh(); goto case 20;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				case 20: 
					if (ch == '"')
					{
						builder.Append(valCh);
						NextCh(); goto case 21;
					}
					else
					{
						t.kind = _QuotedIdentifier;
						break;
					}
				
				
				case 21: 
					while (true)
					{
						if (ch == '"' || ch == EOF)
							break;
						else
						{
							builder.Append(valCh); NextCh();
						}
					}
					
					if (ch == '"')
					{
						builder.Append(valCh);
						NextCh(); goto case 20;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				// States 22 and 23 read hex digits after "0x"; only lowercase 'a' to 'f' are
				// tested, and at least one digit is required. "0x1f" runs through 29, 22 and 23.
				case 22: 
					if (ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f')
					{
						builder.Append(valCh);
						NextCh(); goto case 23;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				case 23: 
					while (ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f')
					{
						builder.Append(valCh);
						NextCh();
					}
					
					t.kind = _HexLiteral;
					break;
				
				
				// States 24 to 26 mirror the quoted identifier for single-quoted strings: 'it''s'
				// passes 24, 25, 26, 25 and ends as _ASCIIStringLiteral.
				case 24: 
					while (true)
					{
						if (ch == '\'' || ch == EOF)
							break;
						else
						{
							builder.Append(valCh); NextCh();
						}
					}
					
					if (ch == '\'')
					{
						builder.Append(valCh);
						NextCh(); goto case 25;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				case 25: 
					if (ch == '\'')
					{
						builder.Append(valCh);
						NextCh(); goto case 26;
					}
					else
					{
						t.kind = _ASCIIStringLiteral;
						break;
					}
				
				
				case 26: 
					while (true)
					{
						if (ch == '\'' || ch == EOF)
							break;
						else
						{
							builder.Append(valCh); NextCh();
						}
					}
					
					if (ch == '\'')
					{
						builder.Append(valCh);
						NextCh(); goto case 25;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				// State 27, after '@': same character set as state 18, but the result stays
				// _Variable and is never checked against keywords.
				case 27: 
					while (true)
					{
						if ((ch == '\0' || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~') || ch == '$')
						{
							builder.Append(valCh); NextCh();
						}
						else
						{
							break;
						}
					}
					
					t.kind = _Variable;
					break;
				
				
				// State 28, integer digits: '.' moves to the fraction states from 31, 'e' to the
				// exponent states 5 to 7, and anything else ends an _integer such as "42".
				case 28: 
					while (ch >= '0' && ch <= '9')
					{
						builder.Append(valCh);
						NextCh();
					}
					
					if (ch == '.')
					{
						builder.Append(valCh);
						NextCh(); goto case 31;
					}
					else if (ch == 'e')
					{
						builder.Append(valCh);
						NextCh(); goto case 5;
					}
					else
					{
						t.kind = _integer;
						break;
					}
				
				
				// State 29 is a leading '0': it behaves like state 28 but also accepts 'x' for
				// hex; "0" alone is an _integer.
				case 29: 
					if (ch >= '0' && ch <= '9')
					{
						builder.Append(valCh);
						NextCh(); goto case 28;
					}
					else if (ch == '.')
					{
						builder.Append(valCh);
						NextCh(); goto case 31;
					}
					else if (ch == 'e')
					{
						builder.Append(valCh);
						NextCh(); goto case 5;
					}
					else if (ch == 'x')
					{
						builder.Append(valCh);
						NextCh(); goto case 22;
					}
					else
					{
						t.kind = _integer;
						break;
					}
				
				
				// State 30, after "{t": 's' continues to state 10, while whitespace, a quote or
				// 'n' are accepted directly.
				case 30: 
					if (ch >= '\u0009' && ch <= '\n' || ch == '\r' || ch == ' ')
					{
						builder.Append(valCh);
						NextCh(); goto case 11;
					}
					else if (ch == 's')
					{
						builder.Append(valCh);
						NextCh(); goto case 10;
					}
					else if (ch == '\'')
					{
						builder.Append(valCh);
						NextCh(); goto case 13;
					}
					else if (ch == 'n')
					{
						builder.Append(valCh);
						NextCh(); goto case 12;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				// States 31 to 38 read the part after the decimal point and its exponent. "1.5e-3"
				// runs through 28, 31, 32, 34, 38 and 37 and ends as _real; "1." alone stops in 31
				// as _real.
				case 31: 
					if (ch >= '0' && ch <= '9')
					{
						builder.Append(valCh);
						NextCh(); goto case 32;
					}
					else if (ch == 'e')
					{
						builder.Append(valCh);
						NextCh(); goto case 33;
					}
					else
					{
						t.kind = _real;
						break;
					}
				
				
				case 32: 
					while (ch >= '0' && ch <= '9')
					{
						builder.Append(valCh);
						NextCh();
					}
					
					if (ch == 'e')
					{
						builder.Append(valCh);
						NextCh(); goto case 34;
					}
					else
					{
						t.kind = _real;
						break;
					}
				
				
				case 33: 
					if (ch >= '0' && ch <= '9')
					{
						builder.Append(valCh);
						NextCh(); goto case 35;
					}
					else if (ch == '+' || ch == '-')
					{
						builder.Append(valCh);
						NextCh(); goto case 36;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				case 34: 
					if (ch >= '0' && ch <= '9')
					{
						builder.Append(valCh);
						NextCh(); goto case 37;
					}
					else if (ch == '+' || ch == '-')
					{
						builder.Append(valCh);
						NextCh(); goto case 38;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				case 35: 
					while (ch >= '0' && ch <= '9')
					{
						builder.Append(valCh);
						NextCh();
					}
					
					t.kind = _real;
					break;
				
				
				case 36: 
					if (ch >= '0' && ch <= '9')
					{
						builder.Append(valCh);
						NextCh(); goto case 35;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				case 37: 
					while (ch >= '0' && ch <= '9')
					{
						builder.Append(valCh);
						NextCh();
					}
					
					t.kind = _real;
					break;
				
				
				case 38: 
					if (ch >= '0' && ch <= '9')
					{
						builder.Append(valCh);
						NextCh(); goto case 37;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				// This state and the others below that only set a kind are finished one- or
				// two-character tokens, entered straight from the start table or by a goto.
				case 39: 
					t.kind = 17;
					break;
				
				
				case 40: 
					t.kind = 23;
					break;
				
				
				case 41: 
					t.kind = 30;
					break;
				
				
				case 42: 
					t.kind = 31;
					break;
				
				
				case 43: 
					t.kind = 42;
					break;
				
				
				case 44: 
					t.kind = 43;
					break;
				
				
				case 45: 
					t.kind = 44;
					break;
				
				
				case 46: 
					t.kind = 69;
					break;
				
				
				case 47: 
					t.kind = 70;
					break;
				
				
				case 48: 
					t.kind = 71;
					break;
				
				
				// State 49: '|' must be followed by a second '|' (state 50); a lone '|' is noSym.
				case 49: 
					if (ch == '|')
					{
						builder.Append(valCh);
						NextCh(); goto case 50;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				case 50: 
					t.kind = 72;
					break;
				
				
				case 51: 
					t.kind = 73;
					break;
				
				
				case 52: 
					t.kind = 76;
					break;
				
				
				case 53: 
					t.kind = 77;
					break;
				
				
				case 54: 
					t.kind = 78;
					break;
				
				
				case 55: 
					t.kind = 130;
					break;
				
				
				case 56: 
					t.kind = 141;
					break;
				
				
				case 57: 
					t.kind = 142;
					break;
				
				
				case 58: 
					t.kind = 143;
					break;
				
				
				case 59: 
					t.kind = 144;
					break;
				
				
				case 60: 
					t.kind = 146;
					break;
				
				
				case 61: 
					t.kind = 147;
					break;
				
				
				// State 62, after '.': a digit turns it into a real number through state 1, and
				// '*' completes the token of state 45; otherwise the '.' alone is kind 74.
				case 62: 
					if (ch >= '0' && ch <= '9')
					{
						builder.Append(valCh);
						NextCh(); goto case 1;
					}
					else if (ch == '*')
					{
						builder.Append(valCh);
						NextCh(); goto case 45;
					}
					else
					{
						t.kind = 74;
						break;
					}
				
				
				// State 63: "::" reaches state 51, and a single ':' is kind 79.
				case 63: 
					if (ch == ':')
					{
						builder.Append(valCh);
						NextCh(); goto case 51;
					}
					else
					{
						t.kind = 79;
						break;
					}
				
				
				// State 64, after '<': "<>" goes to 56 and "<=" to 58, and a lone '<' is kind 145.
				case 64: 
					if (ch == '>')
					{
						builder.Append(valCh);
						NextCh(); goto case 56;
					}
					else if (ch == '=')
					{
						builder.Append(valCh);
						NextCh(); goto case 58;
					}
					else
					{
						t.kind = 145;
						break;
					}
				
				
				// State 65, after '!': only "!=", "!>" and "!<" are tokens; '!' by itself is
				// noSym.
				case 65: 
					if (ch == '=')
					{
						builder.Append(valCh);
						NextCh(); goto case 57;
					}
					else if (ch == '>')
					{
						builder.Append(valCh);
						NextCh(); goto case 59;
					}
					else if (ch == '<')
					{
						builder.Append(valCh);
						NextCh(); goto case 61;
					}
					else
					{
						t.kind = noSym; 
						break;
					}
				
				
				// State 66, after '>': ">=" goes to 60, and a lone '>' is kind 148.
				case 66: 
					if (ch == '=')
					{
						builder.Append(valCh);
						NextCh(); goto case 60;
					}
					else
					{
						t.kind = 148; break;
					}
				
				}
			// Every state except 18 ends here; t.val holds all characters appended, including
			// those of a token that ended as noSym.
			t.val = builder.ToString();
			return t;
		}

		protected bool Comment0()
		{
			int level = 1, line0 = line, lineStart0 = lineStart, pos0 = pos;
			int oldBufferPos = fBuffer.Pos; int oldCh = ch; char oldValCh = valCh;
			NextCh(); 
			if (ch == '*')
			{
				NextCh();
				for (; ; )
				{
					if (ch == '*')
					{
						NextCh();
						if (ch == '/')
						{
							--level;
							if (level == 0)
							{ 
								// oldEols receives how far the line counter moved while reading
								// the comment.
								oldEols = line - line0;
								NextCh();
								return true;
							}
							NextCh();
						}
					}
					else if (ch == EOF)
						return false;
					else
						NextCh();
				}
			}
			// _COUNT equals 13, so this compares the peeked character with code 13; on a match,
			// line is stepped back and lineStart restored before the rewind.
			if (ch == _COUNT)
			{
				line--;
				lineStart = lineStart0;
			}

			// Restoring pos, the buffer position, ch and valCh together returns the reader to the
			// '/' so NextToken continues as if nothing was read.
			pos = pos0; fBuffer.Pos = oldBufferPos; ch = oldCh; valCh = oldValCh;
			return false;
		}
		
		/// <summary>
		/// Uses the same save, check and rewind scheme as Comment0, but for "--": a single '-' is
		/// restored and scanned as an operator.
		/// </summary>
		protected bool Comment1()
		{
			int level = 1, line0 = line, lineStart0 = lineStart, pos0 = pos;
			int oldBufferPos = fBuffer.Pos; int oldCh = ch; char oldValCh = valCh;
			NextCh();
			if (ch == '-')
			{
				NextCh();
				for (; ; )
				{
					// A "--" comment ends at a carriage return (13) or a line feed (10). That
					// character is used up with the comment, and a line feed after a CR is left
					// for the whitespace skip.
					if (ch == 13 || ch == 10)
					{
						--level;
						if (level == 0)
						{ 
							oldEols = line - line0;
							NextCh();
							return true;
						}
						NextCh();
					}
					else if (ch == EOF)
						return false;
					else
						NextCh();
				}
			}
			// As in Comment0, _COUNT here means code 13.
			if (ch == _COUNT)
			{
				line--;
				lineStart = lineStart0;
			}

			// Rewinds to the '-' so NextToken can scan it as a token.
			pos = pos0; fBuffer.Pos = oldBufferPos; ch = oldCh; valCh = oldValCh;
			return false;
		}
		} // end Scanner
	}
