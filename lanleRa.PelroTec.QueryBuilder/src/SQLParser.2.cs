using System;
using System.Text;
using System.Windows.Forms;
using System.Collections;

namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// Token class. Represents a lexical token
    /// </summary>
    public class Token
    {
        public int kind;      // token kind	
        public Pos pos;       // token position
        public string val;    // token value
    }

    /// <summary>
    /// Error class
    /// </summary>
    public class SQLError : Exception
    {
        /// <summary>
        /// The message gets a localized suffix formatted with the token value, line and column, or
        /// an empty value and -1 for both when the token is null.
        /// </summary>
        public SQLError(string msg, Token token)
            : base(String.Format(msg + "\n" + Helpers.Localizer.GetString("strUnexpectedTokenAt", Helpers.strUnexpectedTokenAt),
                token != null ? token.val : "",
                token != null ? (object)token.pos.line : -1,
                token != null ? (object)token.pos.col : -1))
        {		// Costructor for error messages
            if (token != null)
            {
                ErrorPos = token.pos;						 // Set error position
                ErrorTokenValue = token.val;			// Set error token
            } else
            {
                ErrorTokenValue = "";
                // Without a token the error position is set to -1 for pos and col, leaving the
                // line at its default.
                ErrorPos.pos = -1;
                ErrorPos.col = -1;
            }
        }
        /// <summary>
        /// Used for unknown object names, so no source position applies.
        /// </summary>
        public SQLError(string msg, string token)
            : base(String.Format(msg + "\n" + Helpers.Localizer.GetString("strUnknownObjectName", Helpers.strUnknownObjectName), token))
        {		// Constructor for Parser errors
            if (token != null)
            {
                ErrorTokenValue = token;			// Set error token
                ErrorPos.pos = -1;
                ErrorPos.col = -1;
            }
        }
        public Pos ErrorPos;					// Error position
        public string ErrorTokenValue;		// Token value in which error had been occurred
    }//SQLError


    /// Builds SQL text piece by piece: keywords, identifiers, symbols,
    /// numbers and strings, with indentation, spaces and new lines
    /// according to the formatting settings.
    public class SQLBuilder : UpdatablePersistent
    {
        MetadataContainer fMetadataContainer;

        /// <summary>
        /// A margin of 0 or less means no wrapping; SetRightMargin then turns the weight into
        /// Int32.MaxValue.
        /// </summary>
        private int fRightMargin = 80;

        protected string fNewLine = "\r\n";       // line separator used when writing new lines

        /// <summary>
        /// Stack of absolute indents stored as boxed doubles; fIndentIndex is the top, and -1 means
        /// no indentation.
        /// </summary>
        System.Collections.ArrayList fIndents = new System.Collections.ArrayList();
        int fIndentIndex = -1;

        /// <summary>
        /// True right after a new line so a second NewLine in a row writes nothing.
        /// </summary>
        bool fNewLineWasWritten;
        /// <summary>
        /// A requested space is held back until the next element is written, so trailing spaces
        /// before a new line are dropped.
        /// </summary>
        bool fSpaceWritten;
        /// <summary>
        /// Lowest new line index asked for among the pending spaces; Int32.MaxValue when none is
        /// pending.
        /// </summary>
        int fSpaceNewLineIndex;

        SQLBuilderSelectFormat fSubFmt;
        SQLBuilderSelectFormat fMainFmt;

        IdentQuotation fQuoteIdentifiers = IdentQuotation.IfNeed;

        string fResult = "";

        KeywordFormat fKeywordFormat;

        /// <summary>
        /// Width budget in the same units as CalcWeight; starts at 80 to match the default margin.
        /// </summary>
        protected double fRightWeight = 80;

        SQLBuilderSelectFormat fDerFmt;

        ObjectPrefixSkippingEnum fObjectPrefixSkipping;

        bool fUseAltNames;

        OuterKeywordInLinks fOuterKeywordInLinks;

        bool fParenthesizeANDGroups = true;

        bool fParenthesizeSingleCriterion;

        /// <summary>
        /// A reference to a metadata container component. It will be needed when searching for names defined in metadata
        /// </summary>
        public MetadataContainer MetadataContainer
        {
            get
            {
                return fMetadataContainer;
            }
            set
            {
                SetMetadataContainer(value);
            }
        }

        public string Result { get { return fResult; } }

        /// <summary>
        /// Number of symbols per line. Set this property to 0 in order to build all SQL on one line.
        /// </summary>
        [System.ComponentModel.DefaultValue(80)]
        public int RightMargin { get { return fRightMargin; } set { SetRightMargin(value); } }

        /// <summary>
        /// Specifies how keywords will be built. 
        /// kfUppercase - keyword to be written in the UPPER CASE; 
        /// kfLowercase - keyword to be written in the lower case; 
        /// kfFirstUpper - the first letter of keyward is in the UPPER CASE
        /// </summary>
        [System.ComponentModel.DefaultValue(KeywordFormat.FirstUpper)]
        public KeywordFormat KeywordFormat { get { return fKeywordFormat; } set { SetKeywordFormat(value); } }

        /// <summary>
        /// Enables/Disables using of quotation symbols for identifiers
        /// </summary>
        [System.ComponentModel.DefaultValue(IdentQuotation.IfNeed)]
        public IdentQuotation QuoteIdentifiers { get { return fQuoteIdentifiers; } set { SetQuoteIdentifiers(value); } }

        /// <summary>
        /// Some SQLBuilder settings are store in fMainFmt. Use this property to get access to them
        /// </summary>
        public SQLBuilderSelectFormat MainQueryFormat { get { return fMainFmt; } set { SetMainFmt(value); } }

        /// <summary>
        /// Some SQLBuilder settings are store in fSubFmt. Use this property to get access to them
        /// </summary>
        public SQLBuilderSelectFormat ExpressionsSubQueryFormat { get { return fSubFmt; } set { SetSubFmt(value); } }

        /// <summary>
        /// Some SQLBuilder settings are store in fDerFmt. Use this property to get access to them
        /// </summary>
        public SQLBuilderSelectFormat FromSubQueryFormat { get { return fDerFmt; } set { SetDerFmt(value); } }

        /// <summary>
        /// Specifies wheter remove (or not) prefixes of object names during syntax check and building
        /// </summary>
        [System.ComponentModel.DefaultValue(ObjectPrefixSkippingEnum.SkipAll)]
        public ObjectPrefixSkippingEnum ObjectPrefixSkipping { get { return fObjectPrefixSkipping; } set { SetObjectPrefixSkipping(value); } }

        /// <summary>
        /// Use it for choosing between using alt-names or not
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool UseAltNames { get { return fUseAltNames; } set { SetUseAltNames(value); } }

        /// <summary>
        /// This setting specifies how to treat the second link expression if outer keyword is omitted (auto, join, left outer or right outer)
        /// </summary>
        [System.ComponentModel.DefaultValue(OuterKeywordInLinks.DontCare)]
        public OuterKeywordInLinks OuterKeywordInLinks { get { return fOuterKeywordInLinks; } set { SetOuterKeywordInLinks(value); } }

        /// <summary>
        /// Decides whether to write criteria groups in parentheses (true, default) or only when needed (when there are different operators in a group) (false)
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool ParenthesizeANDGroups { get { return fParenthesizeANDGroups; } set { SetParenthesizeANDGroups(value); } }

        /// <summary>
        /// Decides whether to always write parentheses around warious groups or only one item groups when needed.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool ParenthesizeSingleCriterion { get { return fParenthesizeSingleCriterion; } set { SetParenthesizeSingleCriterion(value); } }

        public SQLBuilder(UpdatablePersistent parent)
            : base(parent)
        {		// Constructor 
            fUseAltNames = true;							// By default in generated SQL alternate column names will be used

            // The three formats start alike; only the expression subquery format is made more
            // compact, keeping keywords and joins on one line.
            fMainFmt = new SQLBuilderSelectFormat(this);// Creating main format object in order to place settings pereferred for building main queries.
            fSubFmt = new SQLBuilderSelectFormat(this);// Creating more strict format settings for building experssion subqueries
            fSubFmt.MainPartsFromNewLine = false;			// Prohibit placing keywords from new line in expression subqueries
            fSubFmt.FromClauseFormat.NewLineAfterDatasource = false;		// Prohibit new line after datasources in expression subqueries
            fSubFmt.FromClauseFormat.NewLineAfterJoin = false;		// Prohibit placing keywords from new line in expression subqueries
            fDerFmt = new SQLBuilderSelectFormat(this);	// Creating format settings for building subqueries in the from clause
        }//--- Constructor ---

        private void SetRightMargin(int value)
        {		// fRightMargin property Write method
            if (fRightMargin != value)
            {
                fRightMargin = value;
                if (fRightMargin > 0)							// Assigning weighted value for the margin
                    fRightWeight = fRightMargin;
                else															// no margin
                    fRightWeight = Int32.MaxValue;
                NotifyUpdated();
            }
        }//--- SetRightMargin ---

        private void SetMainFmt(SQLBuilderSelectFormat value)
        {
            fMainFmt.Assign(value);
        }

        private void SetSubFmt(SQLBuilderSelectFormat value)
        {
            fSubFmt.Assign(value);
        }

        private void SetDerFmt(SQLBuilderSelectFormat value)
        {
            // Like the main and sub formats, this copies the settings instead of replacing
            // the reference, so the source object is not shared.
            fDerFmt.Assign(value);
        }//--- SetMainFmt, SetSubFmt, SetDerFmt ---

        private void SetKeywordFormat(KeywordFormat value)
        {	// fKeywordFormat property Write method
            if (fKeywordFormat != value)
            {
                fKeywordFormat = value;
                NotifyUpdated();
            }
        }//--- SetKeywordFormat ---

        private void SetQuoteIdentifiers(IdentQuotation value)
        {	// fQuoteIdentifiers property Write method
            if (fQuoteIdentifiers != value)
            {
                fQuoteIdentifiers = value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Builds the result by concatenation, so long queries cost time that grows with the square
        /// of their length.
        /// </summary>
        protected void WriteStringToResult(string s)
        {
            fResult = fResult + s;
        }

        /// <summary>
        /// Flushes a pending space just before something visible is written.
        /// </summary>
        protected void CheckSpaceWritten()
        {
            if (fSpaceWritten)
            {
                fSpaceWritten = false;
                SpaceInternal(fSpaceNewLineIndex);
            }
        }

        protected double CurrentIndent()
        {
            if (fIndentIndex == -1)
                return 0;
            else
                return (double)fIndents[fIndentIndex];
        }

        protected virtual double CalcWeight(string elVal)
        {
            return elVal.Length;
        }

        /// <summary>
        /// Converts the indent width into a count of spaces rounded up, for example an indent of
        /// 4.5 with a space weight of 1 gives 5 spaces.
        /// </summary>
        protected void WriteIndent()
        {
            double i;
            double w;
            int j;
            int index;
            System.Text.StringBuilder sb;

            // Current indentation
            i = CurrentIndent();
            if (i > 0)
            {
                // size of one symbol
                w = CalcWeight(" ");
                j = (int)Math.Ceiling(i / w);
                sb = new System.Text.StringBuilder();
                sb.Length = j;
                for (index = 0; index < j; index++)
                    sb[index] = ' ';
                WriteStringToResult(sb.ToString());
            }//if
        }

        protected virtual void DoAddIndent(double indent)
        {		// Use it for increasing build indentation in query result string
            fIndentIndex++;

            // Grows the stack in steps of ten, so it never has to resize on every push.
            if (fIndents.Count < (fIndentIndex + 1))
            {
                // Adds boxed ints while reads cast to double, so only slots already written
                // through the assignment below may be read.
                for (int i = 0; i < 10; i++)
                    fIndents.Add(0);
            }

            // Each level adds its indent to the one below it, so nested indents of 2 and 4 give 6.
            if (fIndentIndex > 0)
                fIndents[fIndentIndex] = (double)fIndents[fIndentIndex - 1] + indent;
            else
                fIndents[fIndentIndex] = indent;
        }//- DoAddIndent -

        protected virtual void DoEndIndent()
        {
            // No check for underflow; calls must pair with AddIndent or CurrentIndent will read a
            // negative index.
            fIndentIndex--;
        }

        protected virtual void BeginBuildInternal()
        {
            fResult = "";
        }

        protected virtual void EndBuildInternal()
        {

        }

        protected virtual void SpaceInternal(int newLineIndex)
        {
            // Goes through WriteSymbol, which also clears the new line flag.
            WriteSymbol(" ");
        }

        protected virtual void NewLineInternal()
        {
            WriteSymbol(fNewLine);
        }

        protected virtual void GoodNewLinePosInternal(int newLineIndex)
        {

        }

        protected virtual void WriteKeywordInternal(string keyword)
        {
            WriteStringToResult(keyword);
        }

        protected virtual void WriteIdentifierInternal(string identifier)
        {
            WriteStringToResult(identifier);
        }

        protected virtual void WriteBuiltinInternal(string builtin)
        {
            WriteStringToResult(builtin);
        }

        protected virtual void WriteSymbolInternal(string symbol)
        {
            WriteStringToResult(symbol);
        }

        protected virtual void WriteNumberInternal(string number)
        {
            WriteStringToResult(number);
        }

        protected virtual void WriteStringInternal(string str)
        {
            WriteStringToResult(str);
        }

        public void BeginBuild()
        {
            BeginBuildInternal();

            // Resets the indent stack and starts as if after a new line, so the first element gets
            // no leading space or line break.
            fIndentIndex = -1;
            WriteIndent();

            fNewLineWasWritten = true;
            fSpaceWritten = false;
            fSpaceNewLineIndex = Int32.MaxValue;
        }

        public void EndBuild()
        {
            EndBuildInternal();
        }//

        /// <summary>
        /// Repeated calls keep one pending space, remembering the lowest new line index given.
        /// </summary>
        public void Space(int newLineIndex)
        {
            if (!fSpaceWritten)
            {
                fSpaceWritten = true;
                fSpaceNewLineIndex = newLineIndex;
            }
            else
            if (newLineIndex < fSpaceNewLineIndex)
                fSpaceNewLineIndex = newLineIndex;
        }

        public void Space()
        {
            // Index 3 is the default used when a caller gives no preference.
            Space(3);
        }

        public virtual void AddIndent(double indent)
        {		// Use it for increasing build indentation in query result string
            DoAddIndent(indent);
        }//--- AddIndent ---

        public virtual void EndIndent()
        {
            DoEndIndent();
        }//--- EndIndent ---

        /// <summary>
        /// Drops any pending space, since a line break replaces it.
        /// </summary>
        public void NewLine()
        {
            fSpaceWritten = false;
            if (!fNewLineWasWritten)
            {
                NewLineInternal();
                // The indent in force now is written at the start of the new line.
                WriteIndent();
            }
            fNewLineWasWritten = true;
            fSpaceWritten = false;
        }

        public void NewLineOrSpace(bool newLine, int newLineIndex)
        {
            if (newLine)
                NewLine();
            else
                Space(newLineIndex);
        }

        public void NewLineOrSpace(bool newLine)
        {
            // Index 1 is used when the caller only decides between a line break and a space.
            NewLineOrSpace(newLine, 1);
        }

        public void GoodNewLinePos(int newLineIndex)
        {
            GoodNewLinePosInternal(newLineIndex);
        }

        public void WriteKeyword(string keyword)
        {
            CheckSpaceWritten();
            // FirstUpper and any other format write the keyword exactly as the caller gives it.
            switch (fKeywordFormat)
            {
                case KeywordFormat.UpperCase:
                    WriteKeywordInternal(keyword.ToUpper());
                    break;
                case KeywordFormat.LowerCase:
                    WriteKeywordInternal(keyword.ToLower());
                    break;
                default:
                    WriteKeywordInternal(keyword);
                    break;
            }
            fNewLineWasWritten = false;
        }

        public void WriteBuiltin(string builtin)
        {
            CheckSpaceWritten();
            WriteBuiltinInternal(builtin);
            fNewLineWasWritten = false;
        }

        public void WriteKeywordAndSpace(string keyword, int newLineIndex)
        {
            WriteKeyword(keyword);
            Space(newLineIndex);
        }

        public void WriteKeywordAndSpace(string keyword)
        {
            WriteKeywordAndSpace(keyword, 3);
        }

        public void WriteIdentifier(string identifier)
        {
            CheckSpaceWritten();
            WriteIdentifierInternal(identifier);
            fNewLineWasWritten = false;
        }

        public void WriteSymbol(string symbol)
        {
            CheckSpaceWritten();
            WriteSymbolInternal(symbol);
            fNewLineWasWritten = false;
        }

        public void WriteNumber(string number)
        {
            CheckSpaceWritten();
            WriteNumberInternal(number);
            fNewLineWasWritten = false;
        }

        public void WriteString(string str)
        {
            CheckSpaceWritten();
            WriteStringInternal(str);
            fNewLineWasWritten = false;
        }

        public void SetObjectPrefixSkipping(ObjectPrefixSkippingEnum value)
        {
            if (fObjectPrefixSkipping != value)
            {
                fObjectPrefixSkipping = value;

                NotifyUpdated();
            }
        }

        private void SetMetadataContainer(MetadataContainer value)
        {
            if (fMetadataContainer != value)
            {
                fMetadataContainer = value;
                NotifyUpdated();
            }
        }

        private void SetUseAltNames(bool value)
        {
            if (fUseAltNames != value)
            {
                fUseAltNames = value;

                NotifyUpdated();
            }
        }

        public override void Assign(object source)
        {
            if (source is SQLBuilder)
            {
                // Batches the property changes so listeners get one update notification rather
                // than one per setting.
                BeginUpdate();
                try
                {
                    RightMargin = ((SQLBuilder)source).RightMargin;
                    KeywordFormat = ((SQLBuilder)source).KeywordFormat;
                    QuoteIdentifiers = ((SQLBuilder)source).QuoteIdentifiers;
                    MainQueryFormat = ((SQLBuilder)source).MainQueryFormat;
                    ExpressionsSubQueryFormat = ((SQLBuilder)source).ExpressionsSubQueryFormat;
                    // Copies the source's derived format settings, as SetDerFmt does, and only
                    // the settings listed here are copied; outer join and parenthesis options are
                    // left as they are.
                    FromSubQueryFormat = ((SQLBuilder)source).FromSubQueryFormat;
                    ObjectPrefixSkipping = ((SQLBuilder)source).ObjectPrefixSkipping;
                    UseAltNames = ((SQLBuilder)source).UseAltNames;
                }
                finally
                {
                    EndUpdate();
                }
            }
            else
            {
                base.Assign(source);
            }
        }

        private void SetOuterKeywordInLinks(OuterKeywordInLinks outerKeywordInLinks)
        {
            if (fOuterKeywordInLinks != outerKeywordInLinks)
            {
                fOuterKeywordInLinks = outerKeywordInLinks;
                NotifyUpdated();
            }
        }

        private void SetParenthesizeANDGroups(bool value)
        {
            if (value != this.ParenthesizeANDGroups)
            {
                fParenthesizeANDGroups = value;
                NotifyUpdated();
            }
        }

        private void SetParenthesizeSingleCriterion(bool value)
        {
            if (value != ParenthesizeSingleCriterion)
            {
                fParenthesizeSingleCriterion = value;
                NotifyUpdated();
            }
        }
    }


    class SQLBuilderPlainText: SQLBuilder
    {
        public SQLBuilderPlainText(UpdatablePersistent parent): base(parent)
        {
        }
    }

    /// <summary>
    /// Because fNewLine is a space, NewLine just writes a space, and WriteIndent always sees an
    /// indent of 0 since the indent overrides do nothing.
    /// </summary>
    class SQLBuilderFast : SQLBuilder
    {
        /* 
         * Writes everything on one line: new lines are replaced with spaces
         * and indentation is ignored.
         * */

        public SQLBuilderFast(UpdatablePersistent parent)
            : base(parent)
        {
            fNewLine = " ";
        }

        protected override void DoAddIndent(double indent)
        {

        }

        protected override void DoEndIndent()
        {

        }
    }

}
