using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class SybaseParser: BaseParser
	{
		/* production id:70
		Nonterminal: joinedTable
		Parent production: fromClause
		Way calculation function: joinedTableWayCalc
		*/
		public void joinedTable(
				out SQLFromSource js)
		{
			SQLJoinKind joinKind;
			// Each GetWayNode call reads the next recorded choice for this production, so the
			// calls below must stay in the order the grammar is walked. Values outside 0 to 3
			// reach the default and throw.
			switch(GetWayNode().Data)
			{
				case 0:
					/* production:83
					joinedTable = CROSS'JOIN'subTableSource. JoinKind := nil;
					`WayRef:83`
					*/
					/*action*/
					Get();
					/*146((CROSS)Terminal)*/
					subTableSource(
							out js);
					/*156(subTableSource)*/
					/*action*/
					js.JoinKind = null;
					// Both the comma and CROSS JOIN forms leave JoinKind null. Only CROSS APPLY,
					// below, gets a SQLJoinKindCross object.
					return;
				case 1:
					/* production:82
					joinedTable = ','subTableSource. JoinKind := nil;
					`WayRef:82`
					*/
					/*action*/
					Get();
					/*145((,)Terminal)*/
					subTableSource(
							out js);
					/*155(subTableSource)*/
					/*action*/
					js.JoinKind = null;
					return;
				// CROSS and APPLY are two tokens, so two Get calls run before the source is
				// parsed.
				case 2:
					/* production:84
					joinedTable = CROSS'APPLY'subTableSource. JoinKind := SQLJoinKindCross(SQLContext) {Sybase TSQL specific!!};
					`WayRef:84`
					*/
					/*action*/
					Get();
					/*147((CROSS)Terminal)*/
					/*action*/
					Get();
					/*148((APPLY)Terminal)*/
					subTableSource(
							out js);
					/*157(subTableSource)*/
					/*action*/
					js.JoinKind = new SQLJoinKindCross(SQLContext);
					// This return skips the ON clause. JoinOn stays unset for the comma, CROSS
					// JOIN and CROSS APPLY forms.
					return;
				case 3:
					/* production:81
					joinedTable = [ordinaryJoinKind]'JOIN'(subTableSource|tableSourceInner)'ON'expressionLogical.
					`WayRef:81`
					*/
					joinKind = null;
					// This switch sets joinKind before the JOIN keyword is consumed. Only the
					// no-keyword branch skips Get, and it consumes no token.
					switch(GetWayNode().Data)
					{
						case 0:
							/* production:79
							ordinaryJoinKind = innerOrOuterJoin joinHintOpt.
							`WayRef:79`
							*/
							switch(GetWayNode().Data)
							{
								// INNER consumes one token and never reads an OUTER choice.
								case 0:
									/* production:76
									innerOrOuterJoin = ['INNER'].
									`WayRef:76`
									*/
									/*action*/
									Get();
									/*150((INNER)Terminal)*/
									/*action*/
									joinKind = new SQLJoinKindInner(SQLContext);
									break;
								case 1:
									/* production:77
									innerOrOuterJoin = joinType ['OUTER'].
									`WayRef:77`
									*/
									switch(GetWayNode().Data)
									{
										case 0:
											/* production:72
											joinType = 'LEFT'.
											`WayRef:72`
											*/
											/*action*/
											Get();
											/*149((LEFT)Terminal)*/
											/*action*/
											joinKind = new SQLJoinKindLeft(SQLContext);
											break;
										case 1:
											/* production:73
											joinType = 'RIGHT'.
											`WayRef:73`
											*/
											/*action*/
											Get();
											/*151((RIGHT)Terminal)*/
											/*action*/
											joinKind = new SQLJoinKindRight(SQLContext);
											break;
										case 2:
											/* production:74
											joinType = 'FULL'.
											`WayRef:74`
											*/
											/*action*/
											Get();
											/*152((FULL)Terminal)*/
											/*action*/
											joinKind = new SQLJoinKindFull(SQLContext);
											break;
										default:
											// Only the three values set above are valid here. An
											// unexpected choice stops parsing instead of leaving
											// joinKind null before the OUTER cast.
											throw new System.Exception("Inadmissible value.");
									}
									// This runs only after LEFT, RIGHT or FULL set joinKind, never
									// after INNER. The cast to SQLJoinKindOuter depends on those
									// three kinds, and a choice of 1 here marks the OUTER keyword
									// as present.
									if(GetWayNode().Data == 1)
									{
										/* production:78
										innerOrOuterJoin = joinType ['OUTER'].
										`WayRef:78`
										*/
										/*action*/
										Get();
										/*153((OUTER)Terminal)*/
										/*action*/
										((SQLJoinKindOuter)(joinKind)).Outer = true;
									}
									break;
								default:
									throw new System.Exception("Inadmissible value.");
							}
							// The join hint is read and dropped, and nothing is stored on
							// joinKind. A choice of 1 means a hint follows the join type.
							if(GetWayNode().Data == 1)
							{
								/* production:80
								ordinaryJoinKind = innerOrOuterJoin joinHintOpt.
								`WayRef:80`
								*/
								joinHint();
							}
							break;
						// With no INNER, LEFT, RIGHT or FULL keyword, a bare JOIN still gets an
						// inner join kind, so joinKind is never null past this switch.
						case 1:
							/* production:75
							ordinaryJoinKind = .
							`WayRef:75`
							*/
							/*action*/
							joinKind = new SQLJoinKindInner(SQLContext);
							break;
						default:
							throw new System.Exception("Inadmissible value.");
					}
					/*action*/
					Get();
					/*154((JOIN)Terminal)*/
					switch(GetWayNode().Data)
					{
						case 0:
							/* production:88
							subTableSource = fromTableSource.
							LeftRecursion: Source: subTableSource - fromTableSource, Recursive path: subTableSource - joinedTable - fromClause - [t]selectStatement - tableSource - fromTableSource, Recursive refs: 82, 83, 84, 81 `WayRef:88`
							*/
							subTableSource(
									out js);
							/*156(subTableSource)*/
							break;
						// A nested run of joined tables is wrapped in a new SQLFromGroup.
						// tableSourceInner fills that group, and the join kind found above then
						// applies to the group as a whole.
						case 1:
							/* production:87
							subTableSource = tableSourceInner. js := SQLFromGroup.Create(SQLContext);
							`WayRef:87`
							*/
							/*action*/
							js = new SQLFromGroup(SQLContext);
							tableSourceInner(
									((SQLFromGroup)(js)));
							/*159(tableSourceInner)*/
							break;
						// Throwing here keeps js from staying unset before JoinKind is assigned.
						default:
							throw new System.Exception("Inadmissible value.");
					}
					/*action*/
					js.JoinKind = joinKind;
					// This consumes the ON keyword. The condition is then parsed straight into
					// js.JoinOn, so every ordinary join leaves here with both a kind and a
					// condition.
					Get();
					/*161(ON)Terminal)*/
					expressionLogical(
							out js.JoinOn);
					/*162(expressionLogical)*/
					return;
				default:
					// Only four forms of joined table exist, numbered 0 to 3.
					throw new System.Exception("Inadmissible value.");
			}
		}
		/* production id:154
		Nonterminal: aliasObject
		Parent production: aliasObject
		Way calculation function: aliasObjectWayCalc
		*/
		public void aliasObject(
				out SQLAliasObjectAlias a)
		{
			switch(GetWayNode().Data)
			{
				// The AS keyword is consumed first. The alias name is read after the switch.
				case 0:
					/* production:221
					aliasObject = possibleAliasIdentifier. a := SQLAliasObjectAsAlias(SQLContext);
					LeftRecursion: Source: aliasObject - possibleAliasIdentifier - keywordAsIdentifier, Recursive path: aliasObject - possibleAliasIdentifier - keywordAsIdentifier, Recursive refs: 221, 222 `WayRef:221`
					*/
					/*action*/
					Get();
					/*157(AS)Terminal)*/
					/*action*/
					a = new SQLAliasObjectAsAlias(SQLContext);
					break;
				// This branch consumes no token, so the identifier read below must be the alias
				// itself.
				case 1:
					/* production:222
					aliasObject = keywordAsIdentifier. a := SQLAliasObjectAlias(SQLContext);
					`WayRef:222`
					*/
					/*action*/
					a = new SQLAliasObjectAlias(SQLContext);
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			}
			// Both branches share this read. a is always assigned before this line, because the
			// default branch throws first.
			identifier(
					out a.Alias);
			/*144(identifier)*/
		}
		/* production id:316
		Nonterminal: functionParametersList
		Parent production: genericFunctionExpression
		Way calculation function: functionParametersListWayCalc
		*/
		public void functionParametersList(
				out AstNodeWithList parameters)
		{
			// The list is created before any choice is read, so a caller always gets a list, even
			// when it is empty.
			parameters = new AstNodeWithList(SQLContext);
			/* production:380
			functionParametersList = expression [functionParametersListTail]. parameters.Add(expression);
			`WayRef:380`
			*/
			if(GetWayNode().Data == 1)
			{
				/* production:475
				functionParametersListTail = ','expression [functionParametersListTail]. parameters.Add(expression)...;
				`WayRef:475`
				*/
				SQLExpressionItem parameter;
				expression(
						out parameter);
				/*188(expression)*/
				parameters.Add(parameter);
				// This loop consumes a comma before each later argument. For f(a, b, c) it runs
				// twice and the list ends with three items.
				while(GetWayNode().Data == 1)
				{
					/*action*/
					Get();
					/*378((,)Terminal)*/
					expression(
							out parameter);
					/*188(expression)*/
					parameters.Add(parameter);
				}
			}
		}
		/* production id:105
		Nonterminal: tableHint
		Parent production: tableSource
		Way calculation function: tableHintWayCalc
		*/
		public void tableHint()
		{
			// Hints are recognised and consumed only. No hint reaches the syntax tree, so this
			// method has no out value.
			switch(GetWayNode().Data)
			{
				// The first case consumes no token, so the hint is optional here and leaves the
				// input untouched.
				case 0:
					/* production:112
					tableHint = [NOLOCK]. ;
					`WayRef:112`
					*/
					break;
				case 1:
					/* production:96
					tableHint = (HOLDLOCK). ;
					`WayRef:96`
					*/
					/*action*/
					Get();
					/*158((HOLDLOCK)Terminal)*/
					break;
				case 2:
					/* production:97
					tableHint = (INDEX(IDENTIFIER)). ;
					`WayRef:97`
					*/
					/*action*/
					Get();
					/*159((INDEX)Terminal)*/
					break;
				case 3:
					/* production:98
					tableHint = (INDEX(IDENTIFIER IDENTIFIER)). ;
					`WayRef:98`
					*/
					/*action*/
					Get();
					/*160((INDEX)Terminal)*/
					break;
				case 4:
					/* production:99
					tableHint = (INDEX(NUMBER)). ;
					`WayRef:99`
					*/
					/*action*/
					Get();
					/*161((INDEX)Terminal)*/
					break;
				case 5:
					/* production:100
					tableHint = (INDEX(IDENTIFIER , NUMBER)). ;
					`WayRef:100`
					*/
					/*action*/
					Get();
					/*162((INDEX)Terminal)*/
					break;
				case 6:
					/* production:101
					tableHint = (NOEXPAND). ;
					`WayRef:101`
					*/
					/*action*/
					Get();
					/*163((NOEXPAND)Terminal)*/
					break;
				case 7:
					/* production:102
					tableHint = (PAGLOCK). ;
					`WayRef:102`
					*/
					/*action*/
					Get();
					/*164((PAGLOCK)Terminal)*/
					break;
				case 8:
					/* production:103
					tableHint = (READCOMMITTED). ;
					`WayRef:103`
					*/
					/*action*/
					Get();
					/*165((READCOMMITTED)Terminal)*/
					break;
				case 9:
					/* production:104
					tableHint = (READPAST). ;
					`WayRef:104`
					*/
					/*action*/
					Get();
					/*166((READPAST)Terminal)*/
					break;
				case 10:
					/* production:105
					tableHint = (ROWLOCK). ;
					`WayRef:105`
					*/
					/*action*/
					Get();
					/*167((ROWLOCK)Terminal)*/
					break;
				case 11:
					/* production:106
					tableHint = (TABLOCK). ;
					`WayRef:106`
					*/
					/*action*/
					Get();
					/*168((TABLOCK)Terminal)*/
					break;
				case 12:
					/* production:107
					tableHint = (TABLOCKX). ;
					`WayRef:107`
					*/
					/*action*/
					Get();
					/*169((TABLOCKX)Terminal)*/
					break;
				case 13:
					/* production:108
					tableHint = (UPDLOCK). ;
					`WayRef:108`
					*/
					/*action*/
					Get();
					/*170((UPDLOCK)Terminal)*/
					break;
				case 14:
					/* production:109
					tableHint = (XLOCK). ;
					`WayRef:109`
					*/
					/*action*/
					Get();
					/*171((XLOCK)Terminal)*/
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			}
		}
		/* production id:167
		Nonterminal: tableSourceInner
		Parent production: subTableSource
		Way calculation function: tableSourceInnerWayCalc
		*/
		public void tableSourceInner(
				SQLFromGroup fi)
		{
			SQLFromSource p;
			subTableSource(
					out p);
			/*165(subTableSource)*/
			fi.Add(p);
			// At least one joined table must follow the first source, so a group always holds two
			// or more entries.
			joinedTable(
					out p);
			/*164(joinedTable)*/
			fi.Add(p);
			// Each further choice of 1 adds one more joined table. Entries are added in source
			// order, left table first, so "a JOIN b ON x JOIN c ON y" fills the group as a, b, c.
			while(GetWayNode().Data == 1)
			{
				joinedTable(
						out p);
				/*164(joinedTable)*/
				fi.Add(p);
			}
		}
		/* production id:150
		Nonterminal: joinHint
		Parent production: ordinaryJoinKind
		Way calculation function: joinHintWayCalc
		*/
		public void joinHint()
		{
			// Join hints are consumed without being recorded, the same way table hints are.
			switch(GetWayNode().Data)
			{
				case 0:
					/* production:201
					joinHint = (LOOP). ;
					`WayRef:201`
					*/
					/*action*/
					Get();
					/*172((LOOP)Terminal)*/
					break;
				case 1:
					/* production:202
					joinHint = (HASH). ;
					`WayRef:202`
					*/
					/*action*/
					Get();
					/*173((HASH)Terminal)*/
					break;
				case 2:
					/* production:203
					joinHint = (MERGE). ;
					`WayRef:203`
					*/
					/*action*/
					Get();
					/*174((MERGE)Terminal)*/
					break;
				case 3:
					/* production:204
					joinHint = (REMOTE). ;
					`WayRef:204`
					*/
					/*action*/
					Get();
					/*175((REMOTE)Terminal)*/
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			}
		}
		/* production id:431
		Nonterminal: stringLiteral
		Parent production: literal
		Way calculation function: 
		*/
		public void stringLiteral(
				out AstTokenString sl)
		{
			/* production:747
			stringLiteral = ( STRING | VARCHAR ). sl := Ast.Token.String.Create(SQLContext, t.val);
			*/
			/*action*/
			Get();
			/*176((STRING)Terminal)*/
			/*action*/
			sl = new AstTokenString(SQLContext, t.val);
		}
		/* production id:181
		Nonterminal: systemVariable
		Parent production: variable
		Way calculation function: 
		*/
		public void systemVariable()
		{
			// Each system variable is a single token that is consumed and dropped. Any choice past
			// 32 throws.
			switch(GetWayNode().Data)
			{
				case 0:
					/* production:251
					systemVariable = ( '@@CURSOR_ROWS' ). ;
					`WayRef:251`
					*/
					/*action*/
					Get();
					/*177((@@CURSOR_ROWS)Terminal)*/
					break;
				case 1:
					/* production:252
					systemVariable = ( '@@DATEFIRST' ). ;
					`WayRef:252`
					*/
					/*action*/
					Get();
					/*178((@@DATEFIRST)Terminal)*/
					break;
				case 2:
					/* production:253
					systemVariable = ( '@@DBTS' ). ;
					`WayRef:253`
					*/
					/*action*/
					Get();
					/*179((@@DBTS)Terminal)*/
					break;
				case 3:
					/* production:254
					systemVariable = ( '@@ERROR' ). ;
					`WayRef:254`
					*/
					/*action*/
					Get();
					/*180((@@ERROR)Terminal)*/
					break;
				case 4:
					/* production:255
					systemVariable = ( '@@FETCH_STATUS' ). ;
					`WayRef:255`
					*/
					/*action*/
					Get();
					/*181((@@FETCH_STATUS)Terminal)*/
					break;
				case 5:
					/* production:256
					systemVariable = ( '@@IDENTITY' ). ;
					`WayRef:256`
					*/
					/*action*/
					Get();
					/*182((@@IDENTITY)Terminal)*/
					break;
				case 6:
					/* production:257
					systemVariable = ( '@@LANGID' ). ;
					`WayRef:257`
					*/
					/*action*/
					Get();
					/*183((@@LANGID)Terminal)*/
					break;
				case 7:
					/* production:258
					systemVariable = ( '@@LANGUAGE' ). ;
					`WayRef:258`
					*/
					/*action*/
					Get();
					/*184((@@LANGUAGE)Terminal)*/
					break;
				case 8:
					/* production:259
					systemVariable = ( '@@LOCK_TIMEOUT' ). ;
					`WayRef:259`
					*/
					/*action*/
					Get();
					/*185((@@LOCK_TIMEOUT)Terminal)*/
					break;
				case 9:
					/* production:260
					systemVariable = ( '@@MAX_CONNECTIONS' ). ;
					`WayRef:260`
					*/
					/*action*/
					Get();
					/*186((@@MAX_CONNECTIONS)Terminal)*/
					break;
				case 10:
					/* production:261
					systemVariable = ( '@@MAX_PRECISION' ). ;
					`WayRef:261`
					*/
					/*action*/
					Get();
					/*187((@@MAX_PRECISION)Terminal)*/
					break;
				case 11:
					/* production:262
					systemVariable = ( '@@MICROSOFTVERSION' ). ;
					`WayRef:262`
					*/
					/*action*/
					Get();
					/*188((@@MICROSOFTVERSION)Terminal)*/
					break;
				case 12:
					/* production:263
					systemVariable = ( '@@NESTLEVEL' ). ;
					`WayRef:263`
					*/
					/*action*/
					Get();
					/*189((@@NESTLEVEL)Terminal)*/
					break;
				case 13:
					/* production:264
					systemVariable = ( '@@OPTIONS' ). ;
					`WayRef:264`
					*/
					/*action*/
					Get();
					/*190((@@OPTIONS)Terminal)*/
					break;
				case 14:
					/* production:265
					systemVariable = ( '@@PACK_RECEIVED' ). ;
					`WayRef:265`
					*/
					/*action*/
					Get();
					/*191((@@PACK_RECEIVED)Terminal)*/
					break;
				case 15:
					/* production:266
					systemVariable = ( '@@PACK_SENT' ). ;
					`WayRef:266`
					*/
					/*action*/
					Get();
					/*192((@@PACK_SENT)Terminal)*/
					break;
				case 16:
					/* production:267
					systemVariable = ( '@@PACKET_ERRORS' ). ;
					`WayRef:267`
					*/
					/*action*/
					Get();
					/*193((@@PACKET_ERRORS)Terminal)*/
					break;
				case 17:
					/* production:268
					systemVariable = ( '@@PROCID' ). ;
					`WayRef:268`
					*/
					/*action*/
					Get();
					/*194((@@PROCID)Terminal)*/
					break;
				case 18:
					/* production:269
					systemVariable = ( '@@REMSERVER' ). ;
					`WayRef:269`
					*/
					/*action*/
					Get();
					/*195((@@REMSERVER)Terminal)*/
					break;
				case 19:
					/* production:270
					systemVariable = ( '@@ROWCOUNT' ). ;
					`WayRef:270`
					*/
					/*action*/
					Get();
					/*196((@@ROWCOUNT)Terminal)*/
					break;
				case 20:
					/* production:271
					systemVariable = ( '@@SERVERNAME' ). ;
					`WayRef:271`
					*/
					/*action*/
					Get();
					/*197((@@SERVERNAME)Terminal)*/
					break;
				case 21:
					/* production:272
					systemVariable = ( '@@SERVICENAME' ). ;
					`WayRef:272`
					*/
					/*action*/
					Get();
					/*198((@@SERVICENAME)Terminal)*/
					break;
				case 22:
					/* production:273
					systemVariable = ( '@@SPID' ). ;
					`WayRef:273`
					*/
					/*action*/
					Get();
					/*199((@@SPID)Terminal)*/
					break;
				case 23:
					/* production:274
					systemVariable = ( '@@TEXTSIZE' ). ;
					`WayRef:274`
					*/
					/*action*/
					Get();
					/*200((@@TEXTSIZE)Terminal)*/
					break;
				case 24:
					/* production:275
					systemVariable = ( '@@TIMETICKS' ). ;
					`WayRef:275`
					*/
					/*action*/
					Get();
					/*201((@@TIMETICKS)Terminal)*/
					break;
				case 25:
					/* production:276
					systemVariable = ( '@@TOTAL_ERRORS' ). ;
					`WayRef:276`
					*/
					/*action*/
					Get();
					/*202((@@TOTAL_ERRORS)Terminal)*/
					break;
				case 26:
					/* production:277
					systemVariable = ( '@@TOTAL_READ' ). ;
					`WayRef:277`
					*/
					/*action*/
					Get();
					/*203((@@TOTAL_READ)Terminal)*/
					break;
				case 27:
					/* production:278
					systemVariable = ( '@@TOTAL_WRITE' ). ;
					`WayRef:278`
					*/
					/*action*/
					Get();
					/*204((@@TOTAL_WRITE)Terminal)*/
					break;
				case 28:
					/* production:279
					systemVariable = ( '@@TRANCOUNT' ). ;
					`WayRef:279`
					*/
					/*action*/
					Get();
					/*205((@@TRANCOUNT)Terminal)*/
					break;
				case 29:
					/* production:280
					systemVariable = ( '@@VERSION' ). ;
					`WayRef:280`
					*/
					/*action*/
					Get();
					/*206((@@VERSION)Terminal)*/
					break;
				case 30:
					/* production:281
					systemVariable = ( '@@VERSIONTS' ). ;
					`WayRef:281`
					*/
					/*action*/
					Get();
					/*207((@@VERSIONTS)Terminal)*/
					break;
				case 31:
					/* production:282
					systemVariable = ( '@@TRANSTATE' ). ;
					`WayRef:282`
					*/
					/*action*/
					Get();
					/*208((@@TRANSTATE)Terminal)*/
					break;
				case 32:
					/* production:283
					systemVariable = ( '@@ANSI_WARNINGS' ). ;
					`WayRef:283`
					*/
					/*action*/
					Get();
					/*209((@@ANSI_WARNINGS)Terminal)*/
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			}
		}
		/* production id:154
		Nonterminal: keywordAsIdentifier
		Parent production: aliasObject
		Way calculation function: keywordAsIdentifierWayCalc
		*/
		public void keywordAsIdentifier()
		{
			// Each branch consumes one keyword token so that it can stand where a name is
			// expected. Choices 0 to 49 are valid, and any other value throws.
			switch(GetWayNode().Data)
			{
				case 0:
					/* production:223
					keywordAsIdentifier = ( 'AVG' ). ;
					`WayRef:223`
					*/
					/*action*/
					Get();
					/*210((AVG)Terminal)*/
					break;
				case 1:
					/* production:224
					keywordAsIdentifier = ( 'ASC' ). ;
					`WayRef:224`
					*/
					/*action*/
					Get();
					/*211((ASC)Terminal)*/
					break;
				case 2:
					/* production:225
					keywordAsIdentifier = ( 'CHAR' ). ;
					`WayRef:225`
					*/
					/*action*/
					Get();
					/*212((CHAR)Terminal)*/
					break;
				case 3:
					/* production:226
					keywordAsIdentifier = ( 'CHARACTER' ). ;
					`WayRef:226`
					*/
					/*action*/
					Get();
					/*213((CHARACTER)Terminal)*/
					break;
				case 4:
					/* production:227
					keywordAsIdentifier = ( 'CHECK' ). ;
					`WayRef:227`
					*/
					/*action*/
					Get();
					/*214((CHECK)Terminal)*/
					break;
				case 5:
					/* production:228
					keywordAsIdentifier = ( 'CONVERT' ). ;
					`WayRef:228`
					*/
					/*action*/
					Get();
					/*215((CONVERT)Terminal)*/
					break;
				case 6:
					/* production:229
					keywordAsIdentifier = ( 'COUNT' ). ;
					`WayRef:229`
					*/
					/*action*/
					Get();
					/*216((COUNT)Terminal)*/
					break;
				case 7:
					/* production:230
					keywordAsIdentifier = ( 'DATE' ). ;
					`WayRef:230`
					*/
					/*action*/
					Get();
					/*217((DATE)Terminal)*/
					break;
				case 8:
					/* production:231
					keywordAsIdentifier = ( 'DATETIME' ). ;
					`WayRef:231`
					*/
					/*action*/
					Get();
					/*218((DATETIME)Terminal)*/
					break;
				case 9:
					/* production:232
					keywordAsIdentifier = ( 'DAY' ). ;
					`WayRef:232`
					*/
					/*action*/
					Get();
					/*219((DAY)Terminal)*/
					break;
				case 10:
					/* production:233
					keywordAsIdentifier = ( 'DAYS' ). ;
					`WayRef:233`
					*/
					/*action*/
					Get();
					/*220((DAYS)Terminal)*/
					break;
				case 11:
					/* production:234
					keywordAsIdentifier = ( 'DEC' ). ;
					`WayRef:234`
					*/
					/*action*/
					Get();
					/*221((DEC)Terminal)*/
					break;
				case 12:
					/* production:235
					keywordAsIdentifier = ( 'DECIMAL' ). ;
					`WayRef:235`
					*/
					/*action*/
					Get();
					/*222((DECIMAL)Terminal)*/
					break;
				case 13:
					/* production:236
					keywordAsIdentifier = ( 'DEFAULT' ). ;
					`WayRef:236`
					*/
					/*action*/
					Get();
					/*223((DEFAULT)Terminal)*/
					break;
				case 14:
					/* production:237
					keywordAsIdentifier = ( 'DELETE' ). ;
					`WayRef:237`
					*/
					/*action*/
					Get();
					/*224((DELETE)Terminal)*/
					break;
				case 15:
					/* production:238
					keywordAsIdentifier = ( 'DESC' ). ;
					`WayRef:238`
					*/
					/*action*/
					Get();
					/*225((DESC)Terminal)*/
					break;
				case 16:
					/* production:239
					keywordAsIdentifier = ( 'END' ). ;
					`WayRef:239`
					*/
					/*action*/
					Get();
					/*226((END)Terminal)*/
					break;
				case 17:
					/* production:240
					keywordAsIdentifier = ( 'ESCAPE' ). ;
					`WayRef:240`
					*/
					/*action*/
					Get();
					/*227((ESCAPE)Terminal)*/
					break;
				case 18:
					/* production:241
					keywordAsIdentifier = ( 'EXISTS' ). ;
					`WayRef:241`
					*/
					/*action*/
					Get();
					/*228((EXISTS)Terminal)*/
					break;
				case 19:
					/* production:242
					keywordAsIdentifier = ( 'FIELD_NAME' ). ;
					`WayRef:242`
					*/
					/*action*/
					Get();
					/*229((FIELD_NAME)Terminal)*/
					break;
				case 20:
					/* production:243
					keywordAsIdentifier = ( 'FLOAT' ). ;
					`WayRef:243`
					*/
					/*action*/
					Get();
					/*230((FLOAT)Terminal)*/
					break;
				case 21:
					/* production:244
					keywordAsIdentifier = ( 'FORMAT' ). ;
					`WayRef:244`
					*/
					/*action*/
					Get();
					/*231((FORMAT)Terminal)*/
					break;
				case 22:
					/* production:245
					keywordAsIdentifier = ( 'HOUR' ). ;
					`WayRef:245`
					*/
					/*action*/
					Get();
					/*232((HOUR)Terminal)*/
					break;
				case 23:
					/* production:246
					keywordAsIdentifier = ( 'HOURS' ). ;
					`WayRef:246`
					*/
					/*action*/
					Get();
					/*233((HOURS)Terminal)*/
					break;
				case 24:
					/* production:247
					keywordAsIdentifier = ( 'INSERT' ). ;
					`WayRef:247`
					*/
					/*action*/
					Get();
					/*234((INSERT)Terminal)*/
					break;
				case 25:
					/* production:248
					keywordAsIdentifier = ( 'INTERSECTS' ). ;
					`WayRef:248`
					*/
					/*action*/
					Get();
					/*235((INTERSECTS)Terminal)*/
					break;
				case 26:
					/* production:249
					keywordAsIdentifier = ( 'INTERVAL' ). ;
					`WayRef:249`
					*/
					/*action*/
					Get();
					/*236((INTERVAL)Terminal)*/
					break;
				case 27:
					/* production:250
					keywordAsIdentifier = ( 'INTRO' ). ;
					`WayRef:250`
					*/
					/*action*/
					Get();
					/*237((INTRO)Terminal)*/
					break;
				case 28:
					/* production:251
					keywordAsIdentifier = ( 'INTTYPE' ). ;
					`WayRef:251`
					*/
					/*action*/
					Get();
					/*238((INTTYPE)Terminal)*/
					break;
				case 29:
					/* production:252
					keywordAsIdentifier = ( 'IQ' ). ;
					`WayRef:252`
					*/
					/*action*/
					Get();
					/*239((IQ)Terminal)*/
					break;
				case 30:
					/* production:253
					keywordAsIdentifier = ( 'ISNULL' ). ;
					`WayRef:253`
					*/
					/*action*/
					Get();
					/*240((ISNULL)Terminal)*/
					break;
				case 31:
					/* production:254
					keywordAsIdentifier = ( 'LAST' ). ;
					`WayRef:254`
					*/
					/*action*/
					Get();
					/*241((LAST)Terminal)*/
					break;
				case 32:
					/* production:255
					keywordAsIdentifier = ( 'LIMIT' ). ;
					`WayRef:255`
					*/
					/*action*/
					Get();
					/*242((LIMIT)Terminal)*/
					break;
				case 33:
					/* production:256
					keywordAsIdentifier = ( 'LOG' ). ;
					`WayRef:256`
					*/
					/*action*/
					Get();
					/*243((LOG)Terminal)*/
					break;
				case 34:
					/* production:257
					keywordAsIdentifier = ( 'LONG' ). ;
					`WayRef:257`
					*/
					/*action*/
					Get();
					/*244((LONG)Terminal)*/
					break;
				case 35:
					/* production:258
					keywordAsIdentifier = ( 'LOOP' ). ;
					`WayRef:258`
					*/
					/*action*/
					Get();
					/*245((LOOP)Terminal)*/
					break;
				case 36:
					/* production:259
					keywordAsIdentifier = ( 'MEMBER' ). ;
					`WayRef:259`
					*/
					/*action*/
					Get();
					/*246((MEMBER)Terminal)*/
					break;
				case 37:
					/* production:260
					keywordAsIdentifier = ( 'MIN' ). ;
					`WayRef:260`
					*/
					/*action*/
					Get();
					/*247((MIN)Terminal)*/
					break;
				case 38:
					/* production:261
					keywordAsIdentifier = ( 'MINUTE' ). ;
					`WayRef:261`
					*/
					/*action*/
					Get();
					/*248((MINUTE)Terminal)*/
					break;
				case 39:
					/* production:262
					keywordAsIdentifier = ( 'MINUTES' ). ;
					`WayRef:262`
					*/
					/*action*/
					Get();
					/*249((MINUTES)Terminal)*/
					break;
				case 40:
					/* production:263
					keywordAsIdentifier = ( 'MONTH' ). ;
					`WayRef:263`
					*/
					/*action*/
					Get();
					/*250((MONTH)Terminal)*/
					break;
				case 41:
					/* production:264
					keywordAsIdentifier = ( 'MONTHS' ). ;
					`WayRef:264`
					*/
					/*action*/
					Get();
					/*251((MONTHS)Terminal)*/
					break;
				case 42:
					/* production:265
					keywordAsIdentifier = ( 'NEXT' ). ;
					`WayRef:265`
					*/
					/*action*/
					Get();
					/*252((NEXT)Terminal)*/
					break;
				case 43:
					/* production:266
					keywordAsIdentifier = ( 'NOCOUNT' ). ;
					`WayRef:266`
					*/
					/*action*/
					Get();
					/*253((NOCOUNT)Terminal)*/
					break;
				case 44:
					/* production:267
					keywordAsIdentifier = ( 'NOTICE' ). ;
					`WayRef:267`
					*/
					/*action*/
					Get();
					/*254((NOTICE)Terminal)*/
					break;
				case 45:
					/* production:268
					keywordAsIdentifier = ( 'ORDER' ). ;
					`WayRef:268`
					*/
					/*action*/
					Get();
					/*255((ORDER)Terminal)*/
					break;
				case 46:
					/* production:269
					keywordAsIdentifier = ( 'OVER' ). ;
					`WayRef:269`
					*/
					/*action*/
					Get();
					/*256((OVER)Terminal)*/
					break;
				case 47:
					/* production:270
					keywordAsIdentifier = ( 'PIVOT' ). ;
					`WayRef:270`
					*/
					/*action*/
					Get();
					/*257((PIVOT)Terminal)*/
					break;
				case 48:
					/* production:271
					keywordAsIdentifier = ( 'PLAN' ). ;
					`WayRef:271`
					*/
					/*action*/
					Get();
					/*258((PLAN)Terminal)*/
					break;
				case 49:
					/* production:272
					keywordAsIdentifier = ( 'PREFIX' ). ;
					`WayRef:272`
					*/
					/*action*/
					Get();
					/*259((PREFIX)Terminal)*/
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			}
		}
		/// <summary>
		/// Each public entry point has a WayCalc partner that records the choices for the same
		/// nonterminal. The matching Parse method then reads those choices in order, so the two
		/// must name the same rule.
		/// </summary>
		public override void ParseSelectWayCalc(
				WayPointList ways)
		{
			selectStatementWayCalc(
					ways);
		}
		/// <summary>
		/// This returns the tree built by the selectStatement rule. It relies on ParseSelectWayCalc
		/// having prepared the way list first.
		/// </summary>
		public override SQLSelectStatement ParseSelect()
		{
			SQLSelectStatement node;
			selectStatement(
					out node);
			return node;
		}
		/// <summary>
		/// This prepares the choices for a database object name, which ParseObjectName then reads.
		/// </summary>
		public override void ParseObjectNameWayCalc(
				WayPointList ways)
		{
			dbObjectWayCalc(
					ways);
		}
		public override SQLDatabaseObject ParseObjectName()
		{
			SQLDatabaseObject node;
			dbObject(
					out node);
			return node;
		}
		/// <summary>
		/// This fills the choice list for a general expression. ParseExpression must use the same
		/// rule.
		/// </summary>
		public override void ParseExpressionWayCalc(
				WayPointList ways)
		{
			expressionWayCalc(
					ways);
		}
		public override SQLExpressionItem ParseExpression()
		{
			SQLExpressionItem node;
			expression(
					out node);
			return node;
		}
		/// <summary>
		/// This prepares the choices for a single select list item. ParseSelectItem reads them.
		/// </summary>
		public override void ParseSelectItemWayCalc(
				WayPointList ways)
		{
			selectItemWayCalc(
					ways);
		}
		public override SQLSelectItem ParseSelectItem()
		{
			SQLSelectItem node;
			selectItem(
					out node);
			return node;
		}
		/// <summary>
		/// A logical expression has its own rule, separate from a general expression, so its
		/// WayCalc and Parse methods must stay paired.
		/// </summary>
		public override void ParseLogicalExpressionWayCalc(
				WayPointList ways)
		{
			expressionLogicalWayCalc(
					ways);
		}
		public override SQLExpressionItem ParseLogicalExpression()
		{
			SQLExpressionItem node;
			expressionLogical(
					out node);
			return node;
		}
		/// <summary>
		/// A from source starts at subTableSource, the same rule the join parser uses for each side
		/// of a join.
		/// </summary>
		public override void ParseFromSourceWayCalc(
				WayPointList ways)
		{
			subTableSourceWayCalc(
					ways);
		}
		public override SQLFromSource ParseFromSource()
		{
			SQLFromSource node;
			subTableSource(
					out node);
			return node;
		}
		/// <summary>
		/// This prepares the choices for a lone identifier. ParseIdentifier reads them.
		/// </summary>
		public override void ParseIdentifierWayCalc(
				WayPointList ways)
		{
			identifierWayCalc(
					ways);
		}
		public override AstTokenIdentifier ParseIdentifier()
		{
			AstTokenIdentifier node;
			identifier(
					out node);
			return node;
		}
	}
}
