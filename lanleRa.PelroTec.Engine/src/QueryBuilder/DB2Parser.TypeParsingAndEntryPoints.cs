/*
 * Turns DB2 type declarations, interval and date/time fields, built-in date function names and
 * keywords used as identifiers into syntax nodes, and exposes the base parser's entry points.
 * Every branch is chosen by reading GetWayNode().Data rather than by inspecting the current token,
 * and Get() then consumes the matching tokens. Back-to-back reads, as in the optional National
 * followed by the Char/Character switch, return separate decisions, so adding, dropping or moving
 * one GetWayNode read shifts the meaning of every later read. The type helpers all write into one
 * AstNodeWithList that SQLType creates and passes down by reference. Any choice value a switch
 * does not list raises a plain Exception with the text "Inadmissible value."
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class DB2Parser:BaseParser
	{
		/// <summary>
		/// Produces either a user-defined type from SQLTypeUser or a standard type whose Tokens
		/// list is filled with fixed keyword spellings, symbols and numbers. The first decision
		/// picks between the two. For a standard type, the second decision picks the family: double
		/// precision, character/bit, decimal, time, or interval.
		/// </summary>
		public void SQLType(out SQLType  st)
		{
			// Holds the standard-type node only while its token list is being filled; st is the
			// value the caller sees.
			SQLTypeStandard 	standardType;
			// Shared sink for every keyword, symbol and number of a standard type; the field
			// helpers append to this same instance.
			AstNodeWithList 	tokens;

			{
				// Data 0 hands the whole type to SQLTypeUser. Data 1 builds the standard type in
				// place.
				switch(GetWayNode().Data)
				{
					case 0: 
						SQLTypeUser(out st);
						break;
					case 1: 
						{
							// The node is assigned to st before any token is read. If a later
							// branch throws, the out value is never seen, because the exception
							// leaves the method.
							standardType = new SQLTypeStandard(SQLContext);
							tokens = new AstNodeWithList(SQLContext);
							// Tokens is linked before the list is filled, so every Add call below
							// lands directly in the node's own list.
							standardType.Tokens = tokens;
							st = standardType;
							
							{
								// Family choice. Each family writes its own fixed spelling, so the
								// source text's casing is not kept; for example, "double
								// precision" always becomes the keywords Double and Precision.
								switch(GetWayNode().Data)
								{
									case 0: 
										// Two Get calls consume the two words of the type before
										// the two keywords are recorded.
										Get();
										Get();
										tokens.AddKeyword("Double");
										tokens.AddKeyword("Precision", true);
										break;
									// Character and bit family, followed by one optional length
									// shared by all five alternatives.
									case 1: 
										{
											{
												switch(GetWayNode().Data)
												{
													case 0: 
														{
															// Optional National prefix. Only Data 1 consumes the
															// token and adds the keyword plus a space, so that
															// the next keyword does not run into it.
															if(GetWayNode().Data == 1)
																{ Get(); tokens.AddKeyword("National"); tokens.AddSpace(); };
															{
																// A separate decision from the National one just
																// read: 0 means Char and 1 means Character.
																switch(GetWayNode().Data)
																{
																	case 0: 
																		Get();
																		tokens.AddKeyword("Char");
																		break;
																	case 1: 
																		Get();
																		tokens.AddKeyword("Character");
																		break;
																	default: 
																		throw new Exception("Inadmissible value.");
																}
															}
															// Optional trailing Varying. For example, "NATIONAL
															// CHARACTER VARYING" gives National, a space,
															// Character, Varying.
															if(GetWayNode().Data == 1)
																{ Get(); tokens.AddKeyword("Varying", true); };
														}
														break;
													// VarChar is a single keyword and takes no Varying
													// suffix here; only the length option after the
													// switch applies.
													case 1: 
														Get();
														tokens.AddKeyword("VarChar");
														break;
													// NChar can itself take a Varying suffix.
													case 2: 
														Get();
														tokens.AddKeyword("NChar");
														if(GetWayNode().Data == 1)
															{ Get(); tokens.AddKeyword("Varying", true); };
														break;
													// Alternative 3 is Bit with an optional Varying;
													// alternative 4 is Float.
													case 3: 
														Get();
														tokens.AddKeyword("Bit");
														if(GetWayNode().Data == 1)
															{ Get(); tokens.AddKeyword("Varying", true); };
														break;
													case 4: 
														Get();
														tokens.AddKeyword("Float");
														break;
													default: 
														throw new Exception("Inadmissible value.");
												}
											}
											// Optional length in parentheses. The first Get
											// consumes "(", the second consumes the number, and
											// t.val is then that number's text; the last Get
											// consumes ")". For example, "VARCHAR(20)" gives
											// VarChar ( 20 ).
											if(GetWayNode().Data == 1)
												{ Get(); Get(); tokens.AddSymbol("("); tokens.AddNumber(t.val); tokens.AddSymbol(")"); Get(); };
										}
										break;
									// Exact numeric types: Decimal, Dec or Numeric, each written
									// with its own spelling, plus an optional precision and scale.
									case 2: 
										{
											{
												switch(GetWayNode().Data)
												{
													case 0: 
														Get();
														tokens.AddKeyword("Decimal");
														break;
													case 1: 
														Get();
														tokens.AddKeyword("Dec");
														break;
													case 2: 
														Get();
														tokens.AddKeyword("Numeric");
														break;
													default: 
														throw new Exception("Inadmissible value.");
												}
											}
											// The scale is an option nested inside the precision,
											// so it exists only after a precision. Trace for
											// "DECIMAL(10,2)": Decimal, Get "(", Get 10, then (
											// and 10 are added; the inner read is 1, so Get ",",
											// Get 2, then , and 2 are added; finally ")" is added
											// and consumed. Result: Decimal ( 10 , 2 ).
											if(GetWayNode().Data == 1)
												{ Get(); Get(); tokens.AddSymbol("("); tokens.AddNumber(t.val); if(GetWayNode().Data == 1) { Get(); Get(); tokens.AddSymbol(","); tokens.AddNumber(t.val); }; tokens.AddSymbol(")"); Get(); };
										}
										break;
									// Time or TimeStamp, each with an optional precision and then
									// an optional time-zone clause, read in that order.
									case 3: 
										{
											{
												switch(GetWayNode().Data)
												{
													case 0: 
														Get();
														tokens.AddKeyword("Time");
														break;
													case 1: 
														Get();
														tokens.AddKeyword("TimeStamp");
														break;
													default: 
														throw new Exception("Inadmissible value.");
												}
											}
											// Fractional precision uses the same "(", number, ")"
											// consumption pattern as the character length.
											if(GetWayNode().Data == 1)
												{ Get(); Get(); tokens.AddSymbol("("); tokens.AddNumber(t.val); tokens.AddSymbol(")"); Get(); };
											// Three Get calls consume the three words of the
											// clause. Each word is written as a separate keyword,
											// so "TIMESTAMP(6) WITH TIME ZONE" gives TimeStamp ( 6
											// ) With Time Zone.
											if(GetWayNode().Data == 1)
												{ Get(); Get(); Get(); tokens.AddKeyword("With", true); tokens.AddKeyword("Time", true); tokens.AddKeyword("Zone", true); };
										}
										break;
									// Interval type. The space after Interval keeps it apart from
									// the field keyword that follows. Data 0 reads a range (start
									// TO end) and Data 1 reads one field.
									case 4: 
										Get();
										tokens.AddKeyword("Interval");
										tokens.AddSpace();
										{
											switch(GetWayNode().Data)
											{
												case 0: 
													startField(tokens);
													// This Get consumes the TO between the two fields;
													// the To keyword is written by hand with a space on
													// each side. Trace for "INTERVAL DAY(2) TO
													// SECOND(3)": Interval, space, Day ( 2 ), space, To,
													// space, Second ( 3 ).
													Get();
													tokens.AddSpace();
													tokens.AddKeyword("To", true);
													tokens.AddSpace();
													endField(tokens);
													break;
												case 1: 
													// A lone field is the only place where Second may
													// carry both a leading and a fractional precision.
													singleDatetimeField(tokens);
													break;
												default: 
													throw new Exception("Inadmissible value.");
											}
										}
										break;
									default: 
										throw new Exception("Inadmissible value.");
								}
							}

						}
						break;
					default: 
						// Reached when the first decision is neither user type nor standard type.
						throw new Exception("Inadmissible value.");					
				}
			}

		}

		/// <summary>
		/// Start of an interval range. It can only be Year, Month, Day, Hour or Minute, never
		/// Second, and it takes at most one precision number.
		/// </summary>
		public void startField(AstNodeWithList  l)
		{

			{
				nonSecondDatetimeField(l);
				// Optional leading precision: "(" and the number are consumed, the number is taken
				// from t.val, then ")" is consumed.
				if(GetWayNode().Data == 1)
					{ Get(); Get(); l.AddSymbol("("); l.AddNumber(t.val); l.AddSymbol(")"); Get(); };
			}

		}

		/// <summary>
		/// End of an interval range. It may be a non-second field without precision, or Second with
		/// at most one precision number. For example, "HOUR TO MINUTE" ends with a bare Minute.
		/// </summary>
		public void endField(AstNodeWithList  l)
		{

			{
				switch(GetWayNode().Data)
				{
					case 0: 
						nonSecondDatetimeField(l);
						break;
					// Second is consumed and written here directly, because nonSecondDatetimeField
					// has no Second choice.
					case 1: 
						{
							Get();
							l.AddKeyword("Second");
							if(GetWayNode().Data == 1)
								{ Get(); Get(); l.AddSymbol("("); l.AddNumber(t.val); l.AddSymbol(")"); Get(); };
						}
						break;
					default: 
						throw new Exception("Inadmissible value.");
				}
			}

		}

		/// <summary>
		/// Single interval field. A non-second field takes one optional number, while Second takes
		/// an optional leading precision and, inside it, an optional fractional precision.
		/// </summary>
		public void singleDatetimeField(AstNodeWithList  l)
		{

			{
				switch(GetWayNode().Data)
				{
					case 0: 
						{
							nonSecondDatetimeField(l);
							if(GetWayNode().Data == 1)
								{ Get(); Get(); l.AddSymbol("("); l.AddNumber(t.val); l.AddSymbol(")"); Get(); };
						}
						break;
					// Trace for "INTERVAL SECOND(6,2)": Second, then ( 6, then the inner read is
					// 1, so , 2, then ). The fractional part can only appear after a leading
					// precision.
					case 1: 
						{
							Get();
							l.AddKeyword("Second");
							if(GetWayNode().Data == 1)
								{ Get(); Get(); l.AddSymbol("("); l.AddNumber(t.val); if(GetWayNode().Data == 1) { Get(); Get(); l.AddSymbol(","); l.AddNumber(t.val); }; l.AddSymbol(")"); Get(); };
						}
						break;
					default: 
						throw new Exception("Inadmissible value.");
				}
			}

		}

		/// <summary>
		/// Shared by the start field, the end field and the single field, so the set of non-second
		/// units is defined in this one place. Data 0 through 4 map to Year, Month, Day, Hour and
		/// Minute in that order.
		/// </summary>
		public void nonSecondDatetimeField(AstNodeWithList  l)
		{

			{
				switch(GetWayNode().Data)
				{
					case 0: 
						Get();
						l.AddKeyword("Year");
						break;
					case 1: 
						Get();
						l.AddKeyword("Month");
						break;
					case 2: 
						Get();
						l.AddKeyword("Day");
						break;
					case 3: 
						Get();
						l.AddKeyword("Hour");
						break;
					case 4: 
						Get();
						l.AddKeyword("Minute");
						break;
					// Second is deliberately absent; any value outside 0 to 4 throws.
					default: 
						throw new Exception("Inadmissible value.");
				}
			}

		}

		/// <summary>
		/// Builds a qualified name holding one built-in date or time function name. The name is
		/// written with the fixed spelling of the chosen alternative rather than the source text,
		/// so "days" becomes Days.
		/// </summary>
		public void builtInFunctionName(out SQLQualifiedName  qn)
		{

			{
				// qn is created before the switch and receives exactly one AddBuiltin on every
				// normal path, so a returned name never has more than one part.
				qn = new SQLQualifiedName(SQLContext);
				switch(GetWayNode().Data)
				{
					case 0: 
						Get();
						qn.AddBuiltin("Day");
						break;
					case 1: 
						Get();
						qn.AddBuiltin("Days");
						break;
					case 2: 
						Get();
						qn.AddBuiltin("Hour");
						break;
					case 3: 
						Get();
						qn.AddBuiltin("Microsecond");
						break;
					case 4: 
						Get();
						qn.AddBuiltin("Minute");
						break;
					case 5: 
						Get();
						qn.AddBuiltin("Month");
						break;
					case 6: 
						Get();
						qn.AddBuiltin("Second");
						break;
					case 7: 
						Get();
						qn.AddBuiltin("Year");
						break;
					default: 
						throw new Exception("Inadmissible value.");
				}
			}

		}

		/// <summary>
		/// Accepts a keyword in a position that expects an identifier. Every one of the 486
		/// alternatives, 0 through 485, does the same single Get and builds no node, so the only
		/// effect is to consume exactly one token.
		/// </summary>
		public void keywordAsIdentifier()
		{

			{
				// The value only has to fall in the listed range; which keyword it stood for does
				// not change what this method does.
				switch(GetWayNode().Data)
				{
					case 0: 
						Get();
						break;
					case 1: 
						Get();
						break;
					case 2: 
						Get();
						break;
					case 3: 
						Get();
						break;
					case 4: 
						Get();
						break;
					case 5: 
						Get();
						break;
					case 6: 
						Get();
						break;
					case 7: 
						Get();
						break;
					case 8: 
						Get();
						break;
					case 9: 
						Get();
						break;
					case 10: 
						Get();
						break;
					case 11: 
						Get();
						break;
					case 12: 
						Get();
						break;
					case 13: 
						Get();
						break;
					case 14: 
						Get();
						break;
					case 15: 
						Get();
						break;
					case 16: 
						Get();
						break;
					case 17: 
						Get();
						break;
					case 18: 
						Get();
						break;
					case 19: 
						Get();
						break;
					case 20: 
						Get();
						break;
					case 21: 
						Get();
						break;
					case 22: 
						Get();
						break;
					case 23: 
						Get();
						break;
					case 24: 
						Get();
						break;
					case 25: 
						Get();
						break;
					case 26: 
						Get();
						break;
					case 27: 
						Get();
						break;
					case 28: 
						Get();
						break;
					case 29: 
						Get();
						break;
					case 30: 
						Get();
						break;
					case 31: 
						Get();
						break;
					case 32: 
						Get();
						break;
					case 33: 
						Get();
						break;
					case 34: 
						Get();
						break;
					case 35: 
						Get();
						break;
					case 36: 
						Get();
						break;
					case 37: 
						Get();
						break;
					case 38: 
						Get();
						break;
					case 39: 
						Get();
						break;
					case 40: 
						Get();
						break;
					case 41: 
						Get();
						break;
					case 42: 
						Get();
						break;
					case 43: 
						Get();
						break;
					case 44: 
						Get();
						break;
					case 45: 
						Get();
						break;
					case 46: 
						Get();
						break;
					case 47: 
						Get();
						break;
					case 48: 
						Get();
						break;
					case 49: 
						Get();
						break;
					case 50: 
						Get();
						break;
					case 51: 
						Get();
						break;
					case 52: 
						Get();
						break;
					case 53: 
						Get();
						break;
					case 54: 
						Get();
						break;
					case 55: 
						Get();
						break;
					case 56: 
						Get();
						break;
					case 57: 
						Get();
						break;
					case 58: 
						Get();
						break;
					case 59: 
						Get();
						break;
					case 60: 
						Get();
						break;
					case 61: 
						Get();
						break;
					case 62: 
						Get();
						break;
					case 63: 
						Get();
						break;
					case 64: 
						Get();
						break;
					case 65: 
						Get();
						break;
					case 66: 
						Get();
						break;
					case 67: 
						Get();
						break;
					case 68: 
						Get();
						break;
					case 69: 
						Get();
						break;
					case 70: 
						Get();
						break;
					case 71: 
						Get();
						break;
					case 72: 
						Get();
						break;
					case 73: 
						Get();
						break;
					case 74: 
						Get();
						break;
					case 75: 
						Get();
						break;
					case 76: 
						Get();
						break;
					case 77: 
						Get();
						break;
					case 78: 
						Get();
						break;
					case 79: 
						Get();
						break;
					case 80: 
						Get();
						break;
					case 81: 
						Get();
						break;
					case 82: 
						Get();
						break;
					case 83: 
						Get();
						break;
					case 84: 
						Get();
						break;
					case 85: 
						Get();
						break;
					case 86: 
						Get();
						break;
					case 87: 
						Get();
						break;
					case 88: 
						Get();
						break;
					case 89: 
						Get();
						break;
					case 90: 
						Get();
						break;
					case 91: 
						Get();
						break;
					case 92: 
						Get();
						break;
					case 93: 
						Get();
						break;
					case 94: 
						Get();
						break;
					case 95: 
						Get();
						break;
					case 96: 
						Get();
						break;
					case 97: 
						Get();
						break;
					case 98: 
						Get();
						break;
					case 99: 
						Get();
						break;
					case 100: 
						Get();
						break;
					case 101: 
						Get();
						break;
					case 102: 
						Get();
						break;
					case 103: 
						Get();
						break;
					case 104: 
						Get();
						break;
					case 105: 
						Get();
						break;
					case 106: 
						Get();
						break;
					case 107: 
						Get();
						break;
					case 108: 
						Get();
						break;
					case 109: 
						Get();
						break;
					case 110: 
						Get();
						break;
					case 111: 
						Get();
						break;
					case 112: 
						Get();
						break;
					case 113: 
						Get();
						break;
					case 114: 
						Get();
						break;
					case 115: 
						Get();
						break;
					case 116: 
						Get();
						break;
					case 117: 
						Get();
						break;
					case 118: 
						Get();
						break;
					case 119: 
						Get();
						break;
					case 120: 
						Get();
						break;
					case 121: 
						Get();
						break;
					case 122: 
						Get();
						break;
					case 123: 
						Get();
						break;
					case 124: 
						Get();
						break;
					case 125: 
						Get();
						break;
					case 126: 
						Get();
						break;
					case 127: 
						Get();
						break;
					case 128: 
						Get();
						break;
					case 129: 
						Get();
						break;
					case 130: 
						Get();
						break;
					case 131: 
						Get();
						break;
					case 132: 
						Get();
						break;
					case 133: 
						Get();
						break;
					case 134: 
						Get();
						break;
					case 135: 
						Get();
						break;
					case 136: 
						Get();
						break;
					case 137: 
						Get();
						break;
					case 138: 
						Get();
						break;
					case 139: 
						Get();
						break;
					case 140: 
						Get();
						break;
					case 141: 
						Get();
						break;
					case 142: 
						Get();
						break;
					case 143: 
						Get();
						break;
					case 144: 
						Get();
						break;
					case 145: 
						Get();
						break;
					case 146: 
						Get();
						break;
					case 147: 
						Get();
						break;
					case 148: 
						Get();
						break;
					case 149: 
						Get();
						break;
					case 150: 
						Get();
						break;
					case 151: 
						Get();
						break;
					case 152: 
						Get();
						break;
					case 153: 
						Get();
						break;
					case 154: 
						Get();
						break;
					case 155: 
						Get();
						break;
					case 156: 
						Get();
						break;
					case 157: 
						Get();
						break;
					case 158: 
						Get();
						break;
					case 159: 
						Get();
						break;
					case 160: 
						Get();
						break;
					case 161: 
						Get();
						break;
					case 162: 
						Get();
						break;
					case 163: 
						Get();
						break;
					case 164: 
						Get();
						break;
					case 165: 
						Get();
						break;
					case 166: 
						Get();
						break;
					case 167: 
						Get();
						break;
					case 168: 
						Get();
						break;
					case 169: 
						Get();
						break;
					case 170: 
						Get();
						break;
					case 171: 
						Get();
						break;
					case 172: 
						Get();
						break;
					case 173: 
						Get();
						break;
					case 174: 
						Get();
						break;
					case 175: 
						Get();
						break;
					case 176: 
						Get();
						break;
					case 177: 
						Get();
						break;
					case 178: 
						Get();
						break;
					case 179: 
						Get();
						break;
					case 180: 
						Get();
						break;
					case 181: 
						Get();
						break;
					case 182: 
						Get();
						break;
					case 183: 
						Get();
						break;
					case 184: 
						Get();
						break;
					case 185: 
						Get();
						break;
					case 186: 
						Get();
						break;
					case 187: 
						Get();
						break;
					case 188: 
						Get();
						break;
					case 189: 
						Get();
						break;
					case 190: 
						Get();
						break;
					case 191: 
						Get();
						break;
					case 192: 
						Get();
						break;
					case 193: 
						Get();
						break;
					case 194: 
						Get();
						break;
					case 195: 
						Get();
						break;
					case 196: 
						Get();
						break;
					case 197: 
						Get();
						break;
					case 198: 
						Get();
						break;
					case 199: 
						Get();
						break;
					case 200: 
						Get();
						break;
					case 201: 
						Get();
						break;
					case 202: 
						Get();
						break;
					case 203: 
						Get();
						break;
					case 204: 
						Get();
						break;
					case 205: 
						Get();
						break;
					case 206: 
						Get();
						break;
					case 207: 
						Get();
						break;
					case 208: 
						Get();
						break;
					case 209: 
						Get();
						break;
					case 210: 
						Get();
						break;
					case 211: 
						Get();
						break;
					case 212: 
						Get();
						break;
					case 213: 
						Get();
						break;
					case 214: 
						Get();
						break;
					case 215: 
						Get();
						break;
					case 216: 
						Get();
						break;
					case 217: 
						Get();
						break;
					case 218: 
						Get();
						break;
					case 219: 
						Get();
						break;
					case 220: 
						Get();
						break;
					case 221: 
						Get();
						break;
					case 222: 
						Get();
						break;
					case 223: 
						Get();
						break;
					case 224: 
						Get();
						break;
					case 225: 
						Get();
						break;
					case 226: 
						Get();
						break;
					case 227: 
						Get();
						break;
					case 228: 
						Get();
						break;
					case 229: 
						Get();
						break;
					case 230: 
						Get();
						break;
					case 231: 
						Get();
						break;
					case 232: 
						Get();
						break;
					case 233: 
						Get();
						break;
					case 234: 
						Get();
						break;
					case 235: 
						Get();
						break;
					case 236: 
						Get();
						break;
					case 237: 
						Get();
						break;
					case 238: 
						Get();
						break;
					case 239: 
						Get();
						break;
					case 240: 
						Get();
						break;
					case 241: 
						Get();
						break;
					case 242: 
						Get();
						break;
					case 243: 
						Get();
						break;
					case 244: 
						Get();
						break;
					case 245: 
						Get();
						break;
					case 246: 
						Get();
						break;
					case 247: 
						Get();
						break;
					case 248: 
						Get();
						break;
					case 249: 
						Get();
						break;
					case 250: 
						Get();
						break;
					case 251: 
						Get();
						break;
					case 252: 
						Get();
						break;
					case 253: 
						Get();
						break;
					case 254: 
						Get();
						break;
					case 255: 
						Get();
						break;
					case 256: 
						Get();
						break;
					case 257: 
						Get();
						break;
					case 258: 
						Get();
						break;
					case 259: 
						Get();
						break;
					case 260: 
						Get();
						break;
					case 261: 
						Get();
						break;
					case 262: 
						Get();
						break;
					case 263: 
						Get();
						break;
					case 264: 
						Get();
						break;
					case 265: 
						Get();
						break;
					case 266: 
						Get();
						break;
					case 267: 
						Get();
						break;
					case 268: 
						Get();
						break;
					case 269: 
						Get();
						break;
					case 270: 
						Get();
						break;
					case 271: 
						Get();
						break;
					case 272: 
						Get();
						break;
					case 273: 
						Get();
						break;
					case 274: 
						Get();
						break;
					case 275: 
						Get();
						break;
					case 276: 
						Get();
						break;
					case 277: 
						Get();
						break;
					case 278: 
						Get();
						break;
					case 279: 
						Get();
						break;
					case 280: 
						Get();
						break;
					case 281: 
						Get();
						break;
					case 282: 
						Get();
						break;
					case 283: 
						Get();
						break;
					case 284: 
						Get();
						break;
					case 285: 
						Get();
						break;
					case 286: 
						Get();
						break;
					case 287: 
						Get();
						break;
					case 288: 
						Get();
						break;
					case 289: 
						Get();
						break;
					case 290: 
						Get();
						break;
					case 291: 
						Get();
						break;
					case 292: 
						Get();
						break;
					case 293: 
						Get();
						break;
					case 294: 
						Get();
						break;
					case 295: 
						Get();
						break;
					case 296: 
						Get();
						break;
					case 297: 
						Get();
						break;
					case 298: 
						Get();
						break;
					case 299: 
						Get();
						break;
					case 300: 
						Get();
						break;
					case 301: 
						Get();
						break;
					case 302: 
						Get();
						break;
					case 303: 
						Get();
						break;
					case 304: 
						Get();
						break;
					case 305: 
						Get();
						break;
					case 306: 
						Get();
						break;
					case 307: 
						Get();
						break;
					case 308: 
						Get();
						break;
					case 309: 
						Get();
						break;
					case 310: 
						Get();
						break;
					case 311: 
						Get();
						break;
					case 312: 
						Get();
						break;
					case 313: 
						Get();
						break;
					case 314: 
						Get();
						break;
					case 315: 
						Get();
						break;
					case 316: 
						Get();
						break;
					case 317: 
						Get();
						break;
					case 318: 
						Get();
						break;
					case 319: 
						Get();
						break;
					case 320: 
						Get();
						break;
					case 321: 
						Get();
						break;
					case 322: 
						Get();
						break;
					case 323: 
						Get();
						break;
					case 324: 
						Get();
						break;
					case 325: 
						Get();
						break;
					case 326: 
						Get();
						break;
					case 327: 
						Get();
						break;
					case 328: 
						Get();
						break;
					case 329: 
						Get();
						break;
					case 330: 
						Get();
						break;
					case 331: 
						Get();
						break;
					case 332: 
						Get();
						break;
					case 333: 
						Get();
						break;
					case 334: 
						Get();
						break;
					case 335: 
						Get();
						break;
					case 336: 
						Get();
						break;
					case 337: 
						Get();
						break;
					case 338: 
						Get();
						break;
					case 339: 
						Get();
						break;
					case 340: 
						Get();
						break;
					case 341: 
						Get();
						break;
					case 342: 
						Get();
						break;
					case 343: 
						Get();
						break;
					case 344: 
						Get();
						break;
					case 345: 
						Get();
						break;
					case 346: 
						Get();
						break;
					case 347: 
						Get();
						break;
					case 348: 
						Get();
						break;
					case 349: 
						Get();
						break;
					case 350: 
						Get();
						break;
					case 351: 
						Get();
						break;
					case 352: 
						Get();
						break;
					case 353: 
						Get();
						break;
					case 354: 
						Get();
						break;
					case 355: 
						Get();
						break;
					case 356: 
						Get();
						break;
					case 357: 
						Get();
						break;
					case 358: 
						Get();
						break;
					case 359: 
						Get();
						break;
					case 360: 
						Get();
						break;
					case 361: 
						Get();
						break;
					case 362: 
						Get();
						break;
					case 363: 
						Get();
						break;
					case 364: 
						Get();
						break;
					case 365: 
						Get();
						break;
					case 366: 
						Get();
						break;
					case 367: 
						Get();
						break;
					case 368: 
						Get();
						break;
					case 369: 
						Get();
						break;
					case 370: 
						Get();
						break;
					case 371: 
						Get();
						break;
					case 372: 
						Get();
						break;
					case 373: 
						Get();
						break;
					case 374: 
						Get();
						break;
					case 375: 
						Get();
						break;
					case 376: 
						Get();
						break;
					case 377: 
						Get();
						break;
					case 378: 
						Get();
						break;
					case 379: 
						Get();
						break;
					case 380: 
						Get();
						break;
					case 381: 
						Get();
						break;
					case 382: 
						Get();
						break;
					case 383: 
						Get();
						break;
					case 384: 
						Get();
						break;
					case 385: 
						Get();
						break;
					case 386: 
						Get();
						break;
					case 387: 
						Get();
						break;
					case 388: 
						Get();
						break;
					case 389: 
						Get();
						break;
					case 390: 
						Get();
						break;
					case 391: 
						Get();
						break;
					case 392: 
						Get();
						break;
					case 393: 
						Get();
						break;
					case 394: 
						Get();
						break;
					case 395: 
						Get();
						break;
					case 396: 
						Get();
						break;
					case 397: 
						Get();
						break;
					case 398: 
						Get();
						break;
					case 399: 
						Get();
						break;
					case 400: 
						Get();
						break;
					case 401: 
						Get();
						break;
					case 402: 
						Get();
						break;
					case 403: 
						Get();
						break;
					case 404: 
						Get();
						break;
					case 405: 
						Get();
						break;
					case 406: 
						Get();
						break;
					case 407: 
						Get();
						break;
					case 408: 
						Get();
						break;
					case 409: 
						Get();
						break;
					case 410: 
						Get();
						break;
					case 411: 
						Get();
						break;
					case 412: 
						Get();
						break;
					case 413: 
						Get();
						break;
					case 414: 
						Get();
						break;
					case 415: 
						Get();
						break;
					case 416: 
						Get();
						break;
					case 417: 
						Get();
						break;
					case 418: 
						Get();
						break;
					case 419: 
						Get();
						break;
					case 420: 
						Get();
						break;
					case 421: 
						Get();
						break;
					case 422: 
						Get();
						break;
					case 423: 
						Get();
						break;
					case 424: 
						Get();
						break;
					case 425: 
						Get();
						break;
					case 426: 
						Get();
						break;
					case 427: 
						Get();
						break;
					case 428: 
						Get();
						break;
					case 429: 
						Get();
						break;
					case 430: 
						Get();
						break;
					case 431: 
						Get();
						break;
					case 432: 
						Get();
						break;
					case 433: 
						Get();
						break;
					case 434: 
						Get();
						break;
					case 435: 
						Get();
						break;
					case 436: 
						Get();
						break;
					case 437: 
						Get();
						break;
					case 438: 
						Get();
						break;
					case 439: 
						Get();
						break;
					case 440: 
						Get();
						break;
					case 441: 
						Get();
						break;
					case 442: 
						Get();
						break;
					case 443: 
						Get();
						break;
					case 444: 
						Get();
						break;
					case 445: 
						Get();
						break;
					case 446: 
						Get();
						break;
					case 447: 
						Get();
						break;
					case 448: 
						Get();
						break;
					case 449: 
						Get();
						break;
					case 450: 
						Get();
						break;
					case 451: 
						Get();
						break;
					case 452: 
						Get();
						break;
					case 453: 
						Get();
						break;
					case 454: 
						Get();
						break;
					case 455: 
						Get();
						break;
					case 456: 
						Get();
						break;
					case 457: 
						Get();
						break;
					case 458: 
						Get();
						break;
					case 459: 
						Get();
						break;
					case 460: 
						Get();
						break;
					case 461: 
						Get();
						break;
					case 462: 
						Get();
						break;
					case 463: 
						Get();
						break;
					case 464: 
						Get();
						break;
					case 465: 
						Get();
						break;
					case 466: 
						Get();
						break;
					case 467: 
						Get();
						break;
					case 468: 
						Get();
						break;
					case 469: 
						Get();
						break;
					case 470: 
						Get();
						break;
					case 471: 
						Get();
						break;
					case 472: 
						Get();
						break;
					case 473: 
						Get();
						break;
					case 474: 
						Get();
						break;
					case 475: 
						Get();
						break;
					case 476: 
						Get();
						break;
					case 477: 
						Get();
						break;
					case 478: 
						Get();
						break;
					case 479: 
						Get();
						break;
					case 480: 
						Get();
						break;
					case 481: 
						Get();
						break;
					case 482: 
						Get();
						break;
					case 483: 
						Get();
						break;
					case 484: 
						Get();
						break;
					case 485: 
						Get();
						break;
					// Any value above 485 or below 0 throws, so the decision list and this case
					// list must have the same length.
					default: 
						throw new Exception("Inadmissible value.");
				}
			}

		}

		/// <summary>
		/// Each overridden WayCalc entry fills the given WayPointList by delegating to the grammar
		/// rule with the same stem. The Parse override that follows it runs that same rule and
		/// returns its node, so each pair starts from one shared root rule.
		/// </summary>
		public override void ParseSelectWayCalc(WayPointList ways)
		{
			selectStatementWayCalc(ways);
		}

		/// <summary>
		/// Runs the full select-statement rule; the out value becomes the return value, and any
		/// inadmissible choice surfaces as the rule's Exception.
		/// </summary>
		public override SQLSelectStatement ParseSelect()
		{
			SQLSelectStatement rValue;
			selectStatement(out rValue);
			return rValue;
		}

		/// <summary>
		/// Subqueries use the subSelectStatement rule, not the top-level selectStatement one.
		/// </summary>
		public override void ParseSubQueryWayCalc(WayPointList ways)
		{
			subSelectStatementWayCalc(ways);
		}

		public override SQLSubSelectStatement ParseSubQuery()
		{
			SQLSubSelectStatement rValue;
			subSelectStatement(out rValue);
			return rValue;
		}

		/// <summary>
		/// Object names are read through the dbObject rule.
		/// </summary>
		public override void ParseObjectNameWayCalc(WayPointList ways)
		{
			dbObjectWayCalc(ways);
		}

		public override SQLDatabaseObject ParseObjectName()
		{
			SQLDatabaseObject rValue;
			dbObject(out rValue);
			return rValue;
		}

		/// <summary>
		/// General expressions use expression. Logical expressions have their own pair below built
		/// on expressionLogical.
		/// </summary>
		public override void ParseExpressionWayCalc(WayPointList ways)
		{
			expressionWayCalc(ways);
		}

		public override SQLExpressionItem ParseExpression()
		{
			SQLExpressionItem rValue;
			expression(out rValue);
			return rValue;
		}

		public override void ParseSelectItemWayCalc(WayPointList ways)
		{
			selectItemWayCalc(ways);
		}

		public override SQLSelectItem ParseSelectItem()
		{
			SQLSelectItem rValue;
			selectItem(out rValue);
			return rValue;
		}

		/// <summary>
		/// Starts from expressionLogical, a different root from ParseExpression, so conditions and
		/// plain expressions may accept different input.
		/// </summary>
		public override void ParseLogicalExpressionWayCalc(WayPointList ways)
		{
			expressionLogicalWayCalc(ways);
		}

		public override SQLExpressionItem ParseLogicalExpression()
		{
			SQLExpressionItem rValue;
			expressionLogical(out rValue);
			return rValue;
		}

		/// <summary>
		/// A from-source is read through subTableSource for both the way calculation and the parse.
		/// </summary>
		public override void ParseFromSourceWayCalc(WayPointList ways)
		{
			subTableSourceWayCalc(ways);
		}

		public override SQLFromSource ParseFromSource()
		{
			SQLFromSource rValue;
			subTableSource(out rValue);
			return rValue;
		}

		/// <summary>
		/// Identifier pair built on the identifier rule.
		/// </summary>
		public override void ParseIdentifierWayCalc(WayPointList ways)
		{
			identifierWayCalc(ways);
		}

		/// <summary>
		/// Returns the token produced by the identifier rule unchanged.
		/// </summary>
		public override AstTokenIdentifier ParseIdentifier()
		{
			AstTokenIdentifier rValue;
			identifier(out rValue);
			return rValue;
		}

	} // end parser class
}
