/*
 * Holds the layout options for a whole SELECT statement: whether main parts start on a new line,
 * whether a line break follows part keywords, the indent inside a part and the global indent. It
 * also owns one nested format object for each of the select list, FROM, WHERE, GROUP BY, HAVING
 * and ORDER BY parts. The nested formats are created once in the constructor with this object as
 * parent; their setters copy into them with Assign instead of replacing them, and Dispose releases
 * them. Scalar setters call NotifyUpdated only on a real change. Assign copies every option from
 * another instance inside a BeginUpdate/EndUpdate bracket.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Класс, описывающий форматирование SELECT-запроса
    /// Является потомком UpdatablePersistent, поэтому может быть загружен/сохранен
    /// </summary>
    public class SQLBuilderSelectFormat : UpdatablePersistent
    {
        /// <summary>
        /// Starts as true, matching DefaultValue(true). The initializer and the attribute must
        /// agree, or a new instance looks changed to tools that read DefaultValueAttribute.
        /// </summary>
        private bool _mainPartsNL = true;
        [System.ComponentModel.DefaultValue(true)]
        public bool MainPartsFromNewLine
        {
            get { return _mainPartsNL; }
            set { SetMainPartsNL(value); }
        }

        private bool _newLineAfterPartKeywords = false;
        [System.ComponentModel.DefaultValue(false)]
        public bool NewLineAfterPartKeywords
        {
            get { return _newLineAfterPartKeywords; }
            set { SetNewLineAfterPartKeywords(value); }
        }

        /// <summary>
        /// Starts at 2, matching DefaultValue(2). The setter accepts any int, including negative
        /// ones.
        /// </summary>
        private int _indentInPart = 2;
        [System.ComponentModel.DefaultValue(2)]
        public int IndentInPart
        {
            get { return _indentInPart; }
            set { SetIndentInPart(value); }
        }

        /// <summary>
        /// The select list, GROUP BY and ORDER BY all use SQLBuilderItemListFormat, and WHERE and
        /// HAVING both use SQLBuilderConditionFormat. Each part still has its own instance, so
        /// changing one part leaves the others as they are.
        /// </summary>
        private SQLBuilderItemListFormat _selListFmt;
        public SQLBuilderItemListFormat SelectListFormat
        {
            get { return _selListFmt; }
            set { SetSelListFmt(value); }
        }

        private SQLBuilderFromClauseFormat _fromFmt;
        public SQLBuilderFromClauseFormat FromClauseFormat
        {
            get { return _fromFmt; }
            set { SetFromFmt(value); }
        }

        private SQLBuilderConditionFormat _whereFmt;
        public SQLBuilderConditionFormat WhereFormat
        {
            get { return _whereFmt; }
            set { SetWhereFmt(value); }
        }

        private SQLBuilderItemListFormat _groupByFmt;
        public SQLBuilderItemListFormat GroupByFormat
        {
            get { return _groupByFmt; }
            set { SetGrouByFmt(value); }
        }

        private SQLBuilderConditionFormat _havingFmt;
        public SQLBuilderConditionFormat HavingFormat
        {
            get { return _havingFmt; }
            set { SetHavingFmt(value); }
        }

        /// <summary>
        /// Starts at 0, matching DefaultValue(0); like IndentInPart it has no range check.
        /// </summary>
        private int _indentGlobal = 0;
        [System.ComponentModel.DefaultValue(0)]
        public int IndentGlobal
        {
            get { return _indentGlobal; }
            set { SetIndentGlobal(value); }
        }

        private SQLBuilderItemListFormat _orderByFmt;
        public SQLBuilderItemListFormat OrderByFormat
        {
            get { return _orderByFmt; }
            set { SetOrderByFmt(value); }
        }

        /// <summary>
        /// конструктор
        /// </summary>
        /// <param name="parent"></param>
        public SQLBuilderSelectFormat(UpdatablePersistent parent)
            : base(parent)
        {
            // Every nested format gets this object as parent. The fields are not reassigned after
            // this, so references handed out by the getters stay valid for the object's lifetime.
            _selListFmt = new SQLBuilderItemListFormat(this);
            _fromFmt = new SQLBuilderFromClauseFormat(this);
            _whereFmt = new SQLBuilderConditionFormat(this);
            _groupByFmt = new SQLBuilderItemListFormat(this);
            _havingFmt = new SQLBuilderConditionFormat(this);
            _orderByFmt = new SQLBuilderItemListFormat(this);
        }

        /// <summary>
        /// уничтожение объекта
        /// </summary>
        public override void Dispose()
        {
            // Nested formats are disposed in reverse order of creation, and all of them before the
            // base class.
            _orderByFmt.Dispose();
            _havingFmt.Dispose();
            _groupByFmt.Dispose();
            _whereFmt.Dispose();
            _fromFmt.Dispose();
            _selListFmt.Dispose();
            base.Dispose();
        }

        #region setters&getters
        /// <summary>
        /// устанавливает значение _indentGlobal
        /// </summary>
        /// <param name="value">устанавливаемое значение</param>
        private void SetIndentGlobal(int value)
        {
            if (_indentGlobal != value)
            {
                _indentGlobal = value;
                NotifyUpdated();
            }
        }
        /// <summary>
        /// устанавливает значение _fromFmt
        /// </summary>
        /// <param name="value">устанавливаемое значение</param>
        private void SetFromFmt(SQLBuilderFromClauseFormat value)
        {
            // Copies the settings into the existing FROM format instead of keeping the passed
            // object, so the owned instance and its parent link stay in place.
            _fromFmt.Assign(value);
        }
        /// <summary>
        /// устанавливает значение _groupByFmt
        /// </summary>
        /// <param name="value">устанавливаемое значение</param>
        private void SetGrouByFmt(SQLBuilderItemListFormat value)
        {
            _groupByFmt.Assign(value);
        }
        /// <summary>
        /// устанавливает значение _havingFmt
        /// </summary>
        /// <param name="value">устанавливаемое значение</param>
        private void SetHavingFmt(SQLBuilderConditionFormat value)
        {
            _havingFmt.Assign(value);
        }
        /// <summary>
        /// устанавливает значение _indentInPart
        /// </summary>
        /// <param name="value">устанавливаемое значение</param>
        private void SetIndentInPart(int value)
        {
            // Comparing first means assigning the current value raises no update notification.
            if (value != _indentInPart)
            {
                _indentInPart = value;
                NotifyUpdated();
            }
        }
        /// <summary>
        /// устанавливает значение _mainPartsNL
        /// </summary>
        /// <param name="value">устанавливаемое значение</param>
        private void SetMainPartsNL(bool value)
        {
            if (value != _mainPartsNL)
            {
                _mainPartsNL = value;
                NotifyUpdated();
            }
        }
        /// <summary>
        /// устанавливает значение _selListFmt
        /// </summary>
        /// <param name="value">устанавливаемое значение</param>
        private void SetSelListFmt(SQLBuilderItemListFormat value)
        {
            _selListFmt.Assign(value);
        }
        /// <summary>
        /// устанавливает значение _whereFmt
        /// </summary>
        /// <param name="value">устанавливаемое значение</param>
        private void SetWhereFmt(SQLBuilderConditionFormat value)
        {
            _whereFmt.Assign(value);
        }

        /// <summary>
        /// устанавливает значение _newLineAfterPartKeywords
        /// </summary>
        /// <param name="value">устанавливаемое значение</param>
        private void SetNewLineAfterPartKeywords(bool value)
        {
            if (value != _newLineAfterPartKeywords)
            {
                _newLineAfterPartKeywords = value;
                NotifyUpdated();
            }
        }
        #endregion
        
        /// <summary>
        /// выполняет на объекте присваивание объекта source, в случае совпадения типов,
        /// копируя его свойства
        /// </summary>
        /// <param name="source">копируемый объект</param>
        public override void Assign(object source)
        {
            if (source is SQLBuilderSelectFormat)
            {
                BeginUpdate();
                try
                {
                    // The four scalar options are copied first and the six nested formats after.
                    // Each nested copy goes through that format's own Assign, not a reference
                    // swap.
                    MainPartsFromNewLine = ((SQLBuilderSelectFormat)source).MainPartsFromNewLine;
                    NewLineAfterPartKeywords = ((SQLBuilderSelectFormat)source).NewLineAfterPartKeywords;
                    IndentInPart = ((SQLBuilderSelectFormat)source).IndentInPart;
                    IndentGlobal = ((SQLBuilderSelectFormat)source).IndentGlobal;
                    SelectListFormat = ((SQLBuilderSelectFormat)source).SelectListFormat;
                    FromClauseFormat = ((SQLBuilderSelectFormat)source).FromClauseFormat;
                    WhereFormat = ((SQLBuilderSelectFormat)source).WhereFormat;
                    GroupByFormat = ((SQLBuilderSelectFormat)source).GroupByFormat;
                    HavingFormat = ((SQLBuilderSelectFormat)source).HavingFormat;
                    OrderByFormat = ((SQLBuilderSelectFormat)source).OrderByFormat;
                }
                finally
                {
                    // EndUpdate in finally closes the update bracket even if one of the copies
                    // throws.
                    EndUpdate();
                }
            }
            // Unlike the FROM and item list formats, the base Assign runs here for a matching
            // source too, after the type-specific copy.
            base.Assign(source);
        }
        /// <summary>
        /// устанавливает значение _orderByFmt
        /// </summary>
        /// <param name="value">устанавливаемое значение</param>
        private void SetOrderByFmt(SQLBuilderItemListFormat value)
        {
            // Follows the same copy-into-owned-instance rule as the other nested format setters.
            _orderByFmt.Assign(value);
        }
    }


}
