/*
 * Reads one column reference into an SQLObjectColumn by asking GetWayNode for a decision value at
 * every branch point, and throws a plain Exception whenever a value has no matching branch. Four
 * nested tests, each needing a value of 1, decide how many qualifier blocks run. The deepest block
 * that runs is read first, and each block reads a name through the identifier method and then a
 * one-token separator through Get. A final switch then reads the column itself. Value 0 hands it
 * to the identifier method, while values 1 to 283 call Get and wrap t.val in a new
 * AstTokenIdentifier. Every part is passed to Insert with position 0.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal partial class AccessParser : BaseParser
    {
        #region Functions

        /// <summary>
        /// Builds c from the tokens at the current position, and c is the only result. Between one
        /// and five parts are inserted: one for each nested test that gives 1, counted from the
        /// outermost and stopping at the first that does not, plus the column. No separator switch
        /// follows the final switch, so whatever comes after the column is left for the caller.
        /// Every unmatched decision value throws Exception("Inadmissible value."), and this method
        /// catches none of them.
        /// </summary>
        public void dbColumn(out SQLObjectColumn c)
        {
            // c is created and bound to SQLContext before any decision is made, so every path that
            // returns normally has assigned the out parameter, as C# requires. Paths that throw
            // leave through the exception after c has already been set to this object.
            c = new SQLObjectColumn(SQLContext);
            // One local serves every block that calls the identifier method. Each value is passed
            // to Insert right after it is filled, so no block depends on what an earlier block
            // left in it. The local has the same name as the method, which is why the calls are
            // written this.identifier: a bare identifier(...) would resolve to the local variable,
            // not the method.
            AstTokenIdentifier identifier;
            // This is the outermost test. A value of 1 enters the block, which reads one qualifier
            // and its separator before the column. Any other value, including 0 or a negative,
            // skips all four blocks and leaves the final switch to read a lone column name.
            // Because the tests are nested, the fourth can only run after the first three have
            // each given 1.
            if (GetWayNode().Data == 1)
            {
                // The second test runs only after the first gave 1. If entered, its block runs
                // completely before the outer block's own identifier call, so the name it reads
                // comes earlier in the input. Example: values 1, 1, 0 give two qualifier parts,
                // read first by this block and then by the outer one.
                if (GetWayNode().Data == 1)
                {
                    // GetWayNode is called again at each test rather than once up front, so each
                    // test uses a fresh value obtained after the tests above it. With values 1, 1,
                    // 1, 0, three qualifiers are read, starting with this block's own name.
                    if (GetWayNode().Data == 1)
                    {
                        // This is the innermost test. A value of 1 here gives the deepest
                        // reference this method reads: four qualifiers and the column, five parts
                        // in all. There is no fifth test, so after this block the nesting only
                        // unwinds and a longer chain of qualifiers is not taken here.
                        if (GetWayNode().Data == 1)
                        {
                            // The first name of a fully qualified reference is read here, before
                            // any other part.
                            this.identifier(out identifier);
                            // Position 0 is used at every level. With all four tests giving 1, the
                            // Insert calls come in this order: this name, then the names of the
                            // third, second and first blocks, then the column. The column is
                            // therefore the last part given position 0.
                            c.Insert(0,identifier);

                            // The separator switch accepts exactly two values and handles them the
                            // same way. Both call Get and add nothing to c, so c does not record
                            // which of the two was seen. Any other value, such as 2 or -1, throws
                            // before the next level reads its name.
                            switch (GetWayNode().Data)
                            {
                                case 0:
                                    Get();
                                    break;
                                case 1:
                                    Get();
                                    break;
                                default:
                                    // The thrown type is plain System.Exception, made available by
                                    // the using directive. A caller that catches only a narrower
                                    // exception type will not intercept it.
                                    throw new Exception("Inadmissible value.");
                            }
                        }
                        // This is the third block's own name. It is reached whenever the first
                        // three tests gave 1, whether or not the fourth did. When the fourth test
                        // failed, this is the first part read and the first insert.
                        this.identifier(out identifier);
                        c.Insert(0,identifier);

                        // The same two-value separator rule applies here: 0 and 1 both call Get.
                        // The name read just before this switch has already been inserted, so it
                        // stays in c even if this switch throws.
                        switch (GetWayNode().Data)
                        {
                            case 0:
                                Get();
                                break;
                            case 1:
                                Get();
                                break;
                            default:
                                throw new Exception("Inadmissible value.");
                        }
                    }
                    // This is the second block's name. For values 1, 1, 0 it is the first part
                    // read. With 1, 1, 1 it is read after the third block's name and separator.
                    this.identifier(out identifier);
                    c.Insert(0,identifier);

                    // After this separator the first block's name comes next. A throw here stops
                    // before the outer block and the final switch, so c then holds only the names
                    // already inserted.
                    switch (GetWayNode().Data)
                    {
                        case 0:
                            Get();
                            break;
                        case 1:
                            Get();
                            break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }
                }
                // This is the first block's name, read last among the qualifiers and so directly
                // before the column. Example with values 1 and then 0: this is the only qualifier,
                // inserted first, and the column follows as the second insert.
                this.identifier(out identifier);
                c.Insert(0,identifier);

                // This last separator sits between the qualifiers and the column. Once Get has run
                // for it, control leaves every block and reaches the final switch.
                switch (GetWayNode().Data)
                {
                    case 0:
                        Get();
                        break;
                    case 1:
                        Get();
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
            }
            // The final switch reads the column whether or not any block ran. It accepts 284
            // values, 0 to 283, and any other value throws. A reference with no qualifier reaches
            // here straight from a failed first test, giving c exactly one part.
            switch (GetWayNode().Data)
            {
                // Value 0 is the only case that hands reading to the identifier method. The part
                // it returns is inserted at position 0, like every qualifier.
                case 0:
                    this.identifier(out identifier);
                    c.Insert(0, identifier);
                    break;
                // Values 1 to 283 all run the same two steps. Get is called first, and only then
                // is t.val read, so the name stored is the text present after Get returns. The
                // third constructor argument is false in every one of these cases, and the
                // identifier method is not used for any of them.
                case 1:
                    Get();
                    // In these cases the AstTokenIdentifier is built here from SQLContext and
                    // t.val, not by the identifier method. Every later case repeats this pattern.
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 2:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 3:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 4:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 5:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 6:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 7:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 8:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 9:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 10:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 11:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 12:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 13:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 14:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 15:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 16:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 17:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 18:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 19:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                // Trace with no qualifier and a final value of 20: the first test gives 0, all
                // blocks are skipped, Get runs, and c receives one part built from t.val. Insert
                // is called once in the whole method.
                case 20:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 21:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 22:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 23:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 24:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 25:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 26:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 27:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 28:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 29:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 30:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 31:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 32:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 33:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 34:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 35:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 36:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 37:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 38:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 39:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 40:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 41:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 42:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 43:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 44:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 45:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 46:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                // Trace with values 1 and 0 and then a final value of 47: the first block reads a
                // name and a separator, then this case calls Get and inserts the column. Insert
                // runs twice, with the column last.
                case 47:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 48:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 49:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 50:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 51:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 52:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 53:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 54:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 55:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 56:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 57:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 58:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 59:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 60:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 61:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 62:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 63:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 64:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                // In the identifier path, value 0 lets the identifier method fill the local. Here
                // the text comes from t.val after Get, and the local is not assigned at all, so it
                // keeps whatever a block last stored in it.
                case 65:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 66:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 67:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 68:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 69:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 70:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 71:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 72:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 73:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 74:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                // Each keyword case creates a new AstTokenIdentifier object, so no instance is
                // shared between calls or between cases.
                case 75:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 76:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 77:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 78:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 79:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 80:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 81:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 82:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 83:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 84:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 85:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 86:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 87:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 88:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 89:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 90:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 91:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 92:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 93:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 94:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 95:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 96:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 97:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 98:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 99:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                // With all four tests giving 1 and a final value of 100, GetWayNode is called nine
                // times: four tests, four separator switches and this switch. With the first test
                // giving 0 it is called only twice: one test and this switch.
                case 100:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 101:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 102:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 103:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 104:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 105:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 106:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 107:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 108:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 109:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 110:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 111:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 112:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 113:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 114:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                // The nested tests and the final switch are independent. A keyword column such as
                // value 115 is accepted after zero to four qualifiers alike, since no block checks
                // what the final switch will see.
                case 115:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 116:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 117:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 118:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 119:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 120:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 121:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 122:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 123:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 124:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 125:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 126:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 127:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 128:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 129:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                // Trace for two levels with a final value of 130: the tests give 1, 1, 0, so
                // GetWayNode is called three times for tests, twice for separators and once here,
                // six calls in all. Insert is called three times.
                case 130:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 131:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 132:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 133:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 134:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 135:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 136:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 137:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 138:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 139:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 140:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 141:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 142:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 143:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 144:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 145:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 146:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 147:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 148:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 149:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 150:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 151:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 152:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 153:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 154:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 155:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 156:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 157:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 158:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 159:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                // Every case from 1 to 283 runs identical statements, so the value chosen here
                // decides which label is matched but not which statements execute. The part's
                // content comes only from t.val.
                case 160:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 161:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 162:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 163:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 164:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 165:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 166:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 167:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 168:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 169:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 170:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 171:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 172:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 173:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 174:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                // The method returns right after this switch, so the inserts made in these cases
                // are the last changes the method makes to c.
                case 175:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 176:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 177:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 178:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 179:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 180:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 181:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 182:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 183:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 184:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 185:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 186:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 187:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 188:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 189:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                // Get is called exactly once per keyword case and once per separator. For a
                // reference with three qualifiers that ends at value 190, Get runs four times in
                // this method, not counting the identifier method.
                case 190:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 191:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 192:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 193:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 194:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 195:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 196:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 197:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 198:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 199:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 200:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 201:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 202:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 203:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 204:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 205:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 206:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 207:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 208:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 209:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 210:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 211:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 212:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 213:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 214:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 215:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 216:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 217:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 218:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 219:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                // Nothing after this switch reads a separator or checks the following token, so
                // once a case such as 220 finishes, the next decision belongs to the caller.
                case 220:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 221:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 222:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 223:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 224:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 225:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 226:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 227:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 228:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 229:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 230:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 231:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 232:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 233:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 234:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                // The order within each keyword case is fixed: GetWayNode picks the case, Get
                // runs, then the new part is built and inserted. Building the part before calling
                // Get would read t.val before Get has run.
                case 235:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 236:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 237:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 238:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 239:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 240:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 241:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 242:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 243:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 244:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 245:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 246:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 247:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 248:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 249:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                // Example at value 250 with no qualifier: two GetWayNode calls, one Get call, one
                // Insert, and no call to the identifier method at all.
                case 250:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 251:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 252:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 253:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 254:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 255:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 256:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 257:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 258:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 259:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 260:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 261:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 262:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 263:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 264:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                // Trace with four qualifiers ending at value 265: Insert is called five times, for
                // the names of the fourth, third, second and first blocks and then this column,
                // each at position 0.
                case 265:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 266:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 267:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 268:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 269:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 270:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 271:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 272:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 273:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 274:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 275:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 276:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 277:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 278:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 279:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 280:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 281:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                case 282:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                // 283 is the highest accepted value. 284 or above falls to default and throws, and
                // so does any negative value.
                case 283:
                    Get();
                    c.Insert(0,new AstTokenIdentifier(SQLContext, t.val, false));
                    break;
                // Default throws the same plain Exception with the same message as the separator
                // switches, so the message alone does not show whether the column or a separator
                // was rejected.
                default:
                    throw new Exception("Inadmissible value.");
            }
        }
        #endregion
    }
}
