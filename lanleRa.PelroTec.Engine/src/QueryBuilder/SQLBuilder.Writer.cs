/*
 * Accumulates SQL text token by token for a caller that walks a query tree, and holds the
 * formatting settings that caller reads. Writers such as WriteKeyword, WriteIdentifier and
 * WriteSymbol first flush any pending space, then append through a virtual Internal hook that a
 * subclass can redirect. Spaces and line breaks are deferred: Space only records that one is owed,
 * NewLine writes a break plus the current indent at most once in a row, and an indent stack driven
 * by AddIndent and EndIndent decides how far new lines are pushed in. A build starts with
 * BeginBuild, which clears Result and resets this state, and every setting setter calls
 * NotifyUpdated only when the value actually changes.
 */
using System;
using System.Text;
using System.Collections;
using System.ComponentModel;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLBuilderElement
    {
        public SQLBuilderElementType ElementType;
        public int NewLineIndex;
        public double AddIndent;
        public double Weight;
        public string Val;
        public string ValToWrite;
    }

    public class SQLBuilder : UpdatablePersistent
    {
        /// <summary>
        /// Three separate format objects are made: one for the main query, one for subqueries
        /// inside expressions and one for the FromSubQueryFormat property. The expression-subquery
        /// format keeps its main parts, data sources and joins on the current line, so such a
        /// subquery stays inline, while the other two keep their own defaults. Alternate names
        /// start switched on.
        /// </summary>
        public SQLBuilder(UpdatablePersistent parent) : base(parent)
        {
            _useAltNames = true;
            _mainFmt = new SQLBuilderSelectFormat(this);
            _subFmt = new SQLBuilderSelectFormat(this);
            _subFmt.MainPartsFromNewLine = false;
            _subFmt.FromClauseFormat.NewLineAfterDatasource = false;
            _subFmt.FromClauseFormat.NewLineAfterJoin = false;
            _derFmt = new SQLBuilderSelectFormat(this);
        }

        /// <summary>
        /// Disposes the three format objects before the base.
        /// </summary>
        public override void Dispose()
        {
            _derFmt.Dispose();
            _subFmt.Dispose();
            _mainFmt.Dispose();
            base.Dispose();
        }

        private MetadataContainer _metadataContainer;

        public MetadataContainer MetadataContainer
        {
            get
            {
                return _metadataContainer;
            }
            set
            {
                SetMetadataContainer(value);
            }
        }

        /// <summary>
        /// Target line width; zero or below means no limit, see SetRightMargin.
        /// </summary>
        private int _rightMargin = 80;

        [DefaultValue(80)]
        public int RightMargin
        {
            get
            {
                return _rightMargin;
            }
            set
            {
                SetRightMargin(value);
            }
        }

        /// <summary>
        /// Text that NewLineInternal writes for a line break; SQLBuilderFast sets it to a single
        /// space.
        /// </summary>
        protected string _newLine = "\r\n";
        /// <summary>
        /// Stack of cumulative indents indexed by _indentIndex, where -1 means no indent. It grows
        /// in blocks of ten and never shrinks, so EndIndent only moves the index.
        /// </summary>
        private System.Collections.ArrayList _indents = new System.Collections.ArrayList();
        private int _indentIndex = -1;
        private IdentQuotation _quoteIdentifiers = IdentQuotation.IfNeed;
        private string fResult = "";
        /// <summary>
        /// Right margin as a width in CalcWeight units, kept in step with _rightMargin by
        /// SetRightMargin.
        /// </summary>
        protected double fRightWeight = 80.0;
        /// <summary>
        /// True right after a line break or at the start of a build, so a second NewLine in a row
        /// writes nothing; every write method sets it back to false.
        /// </summary>
        private bool _newLineWasWritten;
        /// <summary>
        /// A space has been asked for but not yet written; it is emitted only when the next token
        /// is written, so a line break can still take its place.
        /// </summary>
        private bool _spaceWritten;
        /// <summary>
        /// Smallest newLineIndex passed to Space since the pending space was recorded, handed to
        /// SpaceInternal when the space is flushed.
        /// </summary>
        private int _spaceNewLineIndex;
        private SQLBuilderSelectFormat _subFmt;
        private SQLBuilderSelectFormat _mainFmt;
        private KeywordFormat _keywordFormat;
        private bool fParenthesizeANDGroups = true;

        public string Result
        {
            get
            {
                return fResult;
            }
        }

        /// <summary>
        /// Example: 100 gives a weight of 100.0, while 0 or -5 gives Int32.MaxValue, a width that
        /// is never reached. Setting the same value again raises no update.
        /// </summary>
        private void SetRightMargin(int value)
        {
            if (_rightMargin != value)
            {
                _rightMargin = value;
                if (_rightMargin > 0)
                    fRightWeight = _rightMargin;
                else
                    fRightWeight = Int32.MaxValue;
                NotifyUpdated();
            }
        }

		[DefaultValue(KeywordFormat.FirstUpper)]
        public KeywordFormat KeywordFormat
        {
            get
            {
                return _keywordFormat;
            }
            set
            {
                SetKeywordFormat(value);
            }
        }

        [DefaultValue(IdentQuotation.IfNeed)]
        public IdentQuotation QuoteIdentifiers
        {
            get
            {
                return _quoteIdentifiers ;
            }
            set
            {
                SetQuoteIdentifiers(value) ;
            }
        }

        private SQLBuilderSelectFormat _derFmt;

        public SQLBuilderSelectFormat MainQueryFormat
        {
            get
            {
                return _mainFmt;
            }
            set
            {
                SetMainFmt(value);
            }
        }

        public SQLBuilderSelectFormat ExpressionsSubQueryFormat
        {
            get
            {
                return _subFmt;
            }
            set
            {
                SetSubFmt(value);
            }
        }

        public SQLBuilderSelectFormat FromSubQueryFormat
        {
            get
            {
                return _derFmt;
            }
            set
            {
                SetDerFmt(value);
            }
        }

        private ObjectPrefixSkippingEnum _objectPrefixSkipping;

        [DefaultValue(ObjectPrefixSkippingEnum.SkipAll)]
        public ObjectPrefixSkippingEnum ObjectPrefixSkipping
        {
            get
            {
                return _objectPrefixSkipping;
            }
            set
            {
                SetObjectPrefixSkipping(value);
            }
        }

        private bool _useAltNames;

        [DefaultValue(true)]
        public bool UseAltNames
        {
            get
            {
                return _useAltNames;
            }
            set
            {
                SetUseAltNames(value);
            }
        }

        [DefaultValue(true)]
        public bool ParenthesizeANDGroups
        {
            get
            {
                return fParenthesizeANDGroups;
            }
            set
            {
                SetParenthesizeANDGroups(value);
            }
        }

        private bool fParenthesizeSingleCriterion = false;

        [DefaultValue(false)]
        public bool ParenthesizeSingleCriterion
        {
            get
            {
                return fParenthesizeSingleCriterion;
            }
            set
            {
                SetParenthesizeSingleCriterion(value);
            }
        }

        private SkipKeywordMode _outerKeywordInLinks;

        [DefaultValue(SkipKeywordMode.DontCare)]
        public SkipKeywordMode OuterKeywordInLinks
        {
            get
            {
                return _outerKeywordInLinks;
            }
            set
            {
                SetOuterKeywordInLinks(value);
            }
        }

        private SkipKeywordMode _innerKeywordInLinks;

        [DefaultValue(SkipKeywordMode.DontCare)]
        public SkipKeywordMode InnerKeywordInLinks
        {
            get
            {
                return _innerKeywordInLinks;
            }
            set
            {
                SetInnerKeywordInLinks(value);
            }
        }

        private SkipKeywordMode _asKeywordInExpressionAlias;

        [DefaultValue(SkipKeywordMode.DontCare)]
        public SkipKeywordMode AsKeywordInExpressionAlias
        {
            get
            {
                return _asKeywordInExpressionAlias;
            }
            set
            {
                SetAsKeywordInExpressionAlias(value);
            }
        }

        private SkipKeywordMode _asKeywordInObjectAlias;

        [DefaultValue(SkipKeywordMode.DontCare)]
        public SkipKeywordMode AsKeywordInObjectAlias
        {
            get
            {
                return _asKeywordInObjectAlias;
            }
            set
            {
                SetAsKeywordInObjectAlias(value);
            }
        }

        private bool _expandVirtualFields;

        [DefaultValue(false)]
        public bool ExpandVirtualFields
        {
            get
            {
                return _expandVirtualFields;
            }
            set
            {
                SetExpandVirtualFields(value);
            }
        }

        private bool _expandVirtualObjects;

        [DefaultValue(false)]
        public bool ExpandVirtualObjects
        {
            get
            {
                return _expandVirtualObjects;
            }
            set
            {
                SetExpandVirtualObjects(value);
            }
        }

        /// <summary>
        /// Same pattern as every setting setter here: the value is stored and NotifyUpdated is
        /// called only when it differs, so assigning the current value sends no notification.
        /// </summary>
        public void SetObjectPrefixSkipping(ObjectPrefixSkippingEnum value)
        {
            if (_objectPrefixSkipping != value)
            {
                _objectPrefixSkipping = value;
                NotifyUpdated();
            }
        }

         private void SetMetadataContainer(MetadataContainer value)
        {
            // Compares references, so swapping in a different container instance notifies even if
            // its content is equal.
            if (!object.ReferenceEquals(_metadataContainer,value))
            {
                _metadataContainer = value;
                NotifyUpdated();
            }
        }

        private void SetUseAltNames(bool value)
        {
            if (_useAltNames != value)
            {
                _useAltNames = value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Copies the settings into the format object made in the constructor instead of replacing
        /// it, so references handed out earlier keep seeing the builder's format and Dispose still
        /// disposes the owned instance.
        /// </summary>
        private void SetMainFmt(SQLBuilderSelectFormat value)
        {
            _mainFmt.Assign(value);
        }

        private void SetSubFmt(SQLBuilderSelectFormat value)
        {
            _subFmt.Assign(value);
        }

        private void SetDerFmt(SQLBuilderSelectFormat value)
        {
            _derFmt.Assign(value);
        }

        private void SetKeywordFormat(KeywordFormat value)
        {
            if (_keywordFormat != value)
            {
                _keywordFormat = value;
                NotifyUpdated();
            }
        }

        private void SetQuoteIdentifiers(IdentQuotation value)
        {
            if (_quoteIdentifiers != value)
            {
                _quoteIdentifiers = value;
                NotifyUpdated();
            }
        }    

        /// <summary>
        /// Every Internal write hook in this class ends here, appending to fResult.
        /// </summary>
        protected void WriteStringToResult(string s)
        {
            fResult = fResult + s;
        }

        /// <summary>
        /// Flushes a pending space before the next token. The flag is cleared before SpaceInternal
        /// runs because SpaceInternal writes through WriteSymbol, which calls back into this
        /// method; clearing it first stops that call from writing a second space.
        /// </summary>
        protected void CheckSpaceWritten()
        {
            if (_spaceWritten)
            {
                _spaceWritten = false;
                this.SpaceInternal(_spaceNewLineIndex);
            }
        }

        /// <summary>
        /// Top of the indent stack, or 0 when nothing has been pushed.
        /// </summary>
        protected double CurrentIndent()
        {
            if (_indentIndex == -1)
                return 0.0;
            else
                return (double)_indents[_indentIndex];
        }

        /// <summary>
        /// Width of a text fragment, one unit per character here; WriteIndent converts indents
        /// through it, so a subclass can measure differently.
        /// </summary>
        protected virtual double CalcWeight(string elVal)
        {
            return elVal.Length;
        }

        /// <summary>
        /// Writes enough spaces to cover the current indent, rounded up. With an indent of 4.5 and
        /// a space weight of 1, Ceiling gives 5 spaces; an indent of 0 or less writes nothing.
        /// </summary>
        protected void WriteIndent()
        {
            double indent = CurrentIndent();
            if (indent > 0)
            {
                double  SpaceLen = CalcWeight(" ");
                int SpaceCnt = (int)Math.Ceiling(indent / SpaceLen);
                StringBuilder s = new StringBuilder();
                s.Length = SpaceCnt;
                for (int i = 0; i < SpaceCnt; i++)
                    s[i] = ' ';
                WriteStringToResult(s.ToString());
            }
        }

        /// <summary>
        /// Pushes an indent relative to the enclosing one. Example: AddIndent(2) then AddIndent(4)
        /// stores 2 at index 0 and 6 at index 1, and EndIndent goes back to 2. When the index
        /// reaches the list size, ten more slots are appended; in this class a slot is always set
        /// here before CurrentIndent reads it.
        /// </summary>
        protected virtual void DoAddIndent(Double indent)
        {
            _indentIndex++;
            if (_indents.Count < _indentIndex + 1)
            {
                for (int i = 0; i < 10; i++)
                    _indents.Add(0);
            }
            if (_indentIndex > 0)
                _indents[_indentIndex] = (double)_indents[_indentIndex - 1] + indent;
            else
                _indents[_indentIndex] = indent;
        }

        /// <summary>
        /// Pops one level; the stored value stays and is overwritten by the next push. Calls pair
        /// with AddIndent.
        /// </summary>
        protected virtual void DoEndIndent()
        {
            _indentIndex--;
        }

        /// <summary>
        /// Clears the accumulated text; BeginBuild calls it before resetting the layout state.
        /// </summary>
        protected virtual void  BeginBuildInternal()
        {
            fResult = "";
        }

        protected virtual void EndBuildInternal()
        {
        }

        /// <summary>
        /// Writes the deferred space. The base ignores newLineIndex and passes it through only for
        /// overriders.
        /// </summary>
        protected virtual void SpaceInternal(int newLineIndex)
        {
            WriteSymbol(" ");
        }

        /// <summary>
        /// Goes through WriteSymbol. NewLine has already dropped any pending space, so none is
        /// written before the break.
        /// </summary>
        protected virtual void NewLineInternal()
        {
            WriteSymbol(_newLine);
        }

        /// <summary>
        /// Empty hook; GoodNewLinePos only reaches this, so in this class it has no effect.
        /// </summary>
        protected virtual void GoodNewLinePosInternal(int newLineIndex)
        {
        }

        /// <summary>
        /// The Write*Internal hooks all append text unchanged; a subclass can override each one to
        /// treat keywords, identifiers, built-ins, symbols, numbers and strings differently.
        /// </summary>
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

        /// <summary>
        /// Must run before any writing. The indent is reset to none, so WriteIndent writes nothing
        /// here, and marking a newline as already written turns a leading NewLine into a no-op, so
        /// the text never starts with a break.
        /// </summary>
        public void BeginBuild()
        {
            this.BeginBuildInternal();
            _indentIndex = -1;
            WriteIndent();
            _newLineWasWritten = true;
            _spaceWritten = false;
            _spaceNewLineIndex = Int32.MaxValue;
        }

        public void EndBuild()
        {
            this.EndBuildInternal();
        }

        /// <summary>
        /// Records a pending space instead of writing it. Repeated calls keep one space and the
        /// lowest index: Space(3) followed by Space(1) leaves one space with index 1.
        /// </summary>
        public void Space(int newLineIndex)
        {
            if (!_spaceWritten)
            {
                _spaceWritten = true;
                _spaceNewLineIndex = newLineIndex;
            }
            else if (newLineIndex < _spaceNewLineIndex)
            {
                _spaceNewLineIndex = newLineIndex;
            }
        }

        public void Space()
        {
            Space(3);
        }

        public virtual void AddIndent(double indent)
        {
            DoAddIndent(indent);
        }

        public virtual void EndIndent()
        {
            DoEndIndent();
        }

        /// <summary>
        /// Writes the break and the current indent only if something was written since the last
        /// break, so back-to-back calls give a single break. A pending space is dropped first, so no
        /// trailing space is written before the break. The flags are set after NewLineInternal
        /// because its WriteSymbol call clears _newLineWasWritten.
        /// </summary>
        public void NewLine()
        {
            _spaceWritten = false;
            if (!_newLineWasWritten)
            {
                NewLineInternal();
                WriteIndent();
            }
            _newLineWasWritten = true;
        }

        /// <summary>
        /// Either breaks the line or records a pending space, so a caller can let a format flag
        /// choose the separator.
        /// </summary>
        public void NewLineOrSpace(bool newLine, int newLineIndex)
        {
            if (newLine)
                NewLine();
            else
                Space(newLineIndex);
        }

        public void NewLineOrSpace(bool newLine)
        {
            NewLineOrSpace(newLine, 1);
        }

        public void GoodNewLinePos(int newLineIndex)
        {
            this.GoodNewLinePosInternal(newLineIndex);
        }

        /// <summary>
        /// UpperCase and LowerCase convert with ToUpper and ToLower; any other setting, FirstUpper
        /// included, writes the keyword exactly as the caller spelled it.
        /// </summary>
        public void WriteKeyword(string keyword)
        {
            CheckSpaceWritten();
            switch (_keywordFormat)
            {
                case KeywordFormat.UpperCase:
                    this.WriteKeywordInternal(keyword.ToUpper());
                    break;
                case KeywordFormat.LowerCase:
                    this.WriteKeywordInternal(keyword.ToLower());
                    break;
                default:
                    this.WriteKeywordInternal(keyword);
                    break;
            }
            _newLineWasWritten = false;
        }

        public void WriteBuiltin(string builtin)
        {
            CheckSpaceWritten();
            this.WriteBuiltinInternal(builtin);
            _newLineWasWritten = false;
        }

        public void WriteKeywordAndSpace(string keyword,int newLineIndex)
        {
            WriteKeyword(keyword);
            Space(newLineIndex);
        }

        public void WriteKeywordAndSpace(string keyword)
        {
            WriteKeywordAndSpace(keyword,3);
        }

        public void WriteIdentifier(string identifier)
        {
            CheckSpaceWritten();
            WriteIdentifierInternal(identifier);
            _newLineWasWritten = false;
        }

        public void WriteSymbol(string symbol)
        {
            CheckSpaceWritten();
            WriteSymbolInternal(symbol);
            _newLineWasWritten = false;
        }

        public void WriteNumber(string number)
        {
            CheckSpaceWritten();
            WriteNumberInternal(number);
            _newLineWasWritten = false;
        }

        public void WriteString(string str)
        {
            CheckSpaceWritten();
            this.WriteStringInternal(str);
            _newLineWasWritten = false;
        }

        /// <summary>
        /// Copies settings from another SQLBuilder through the public setters, between BeginUpdate
        /// and EndUpdate, with EndUpdate in finally so it runs even if a setter throws. The format
        /// properties also go through their setters, so the main, expression and FROM formats are
        /// copied into the owned instances. Any other source goes to the base Assign.
        /// </summary>
        public override void Assign(object source)
        {
 	        if (source is SQLBuilder)
            {
                BeginUpdate();
                try
                {
                    RightMargin = ((SQLBuilder)source).RightMargin;
                    KeywordFormat = ((SQLBuilder)source).KeywordFormat;
                    QuoteIdentifiers = ((SQLBuilder)source).QuoteIdentifiers;
                    MainQueryFormat = ((SQLBuilder)source).MainQueryFormat;
                    ExpressionsSubQueryFormat = ((SQLBuilder)source).ExpressionsSubQueryFormat;
                    FromSubQueryFormat = ((SQLBuilder)source).FromSubQueryFormat;
                    ObjectPrefixSkipping = ((SQLBuilder)source).ObjectPrefixSkipping;
                    UseAltNames = ((SQLBuilder)source).UseAltNames;
                    ExpandVirtualFields = ((SQLBuilder)source).ExpandVirtualFields;
                    ExpandVirtualObjects = ((SQLBuilder)source).ExpandVirtualObjects;
                    ParenthesizeANDGroups = ((SQLBuilder)source).ParenthesizeANDGroups;
                    ParenthesizeSingleCriterion = ((SQLBuilder)source).ParenthesizeSingleCriterion;
                }
                finally
                {
                    EndUpdate();
                }
                return;
            }
            base.Assign(source);
        }        

        private void SetParenthesizeANDGroups(bool value)
        {
            if (value != ParenthesizeANDGroups)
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

        private void SetOuterKeywordInLinks(SkipKeywordMode outerKeywordInLinks)
        {
            if (_outerKeywordInLinks != outerKeywordInLinks)
            {
                _outerKeywordInLinks = outerKeywordInLinks;
                NotifyUpdated();
            }
        }

        private void SetInnerKeywordInLinks(SkipKeywordMode innerKeywordInLinks)
        {
            if (_innerKeywordInLinks != innerKeywordInLinks)
            {
                _innerKeywordInLinks = innerKeywordInLinks;
                NotifyUpdated();
            }
        }

        private void SetAsKeywordInExpressionAlias(SkipKeywordMode value)
        {
            if (_asKeywordInExpressionAlias != value)
            {
                _asKeywordInExpressionAlias = value;
                NotifyUpdated();
            }
        }

        private void SetAsKeywordInObjectAlias(SkipKeywordMode value)
        {
            if (_asKeywordInObjectAlias != value)
            {
                _asKeywordInObjectAlias = value;
                NotifyUpdated();
            }
        }

        private void SetExpandVirtualFields(bool value)
        {
            if (_expandVirtualFields != value)
            {
                _expandVirtualFields = value;
                NotifyUpdated();
            }
        }

        private void SetExpandVirtualObjects(bool value)
        {
            if (_expandVirtualObjects != value)
            {
                _expandVirtualObjects = value;
                NotifyUpdated();
            }
        }
    }
}
