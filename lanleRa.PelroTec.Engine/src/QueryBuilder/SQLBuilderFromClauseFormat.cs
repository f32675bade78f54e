/*
 * Holds the layout options for the FROM part of generated SQL: whether a line break follows each
 * data source, whether one follows each join, and a nested condition format for join conditions.
 * Each option goes through a private setter that calls NotifyUpdated only when the value really
 * changes. Assign copies the options from another instance of the same type inside a
 * BeginUpdate/EndUpdate bracket.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Класс, описывающий форматирование FROM-части запроса
    /// Является потомком UpdatablePersistent, поэтому может быть загружен/сохранен
    /// </summary>
    public class SQLBuilderFromClauseFormat : UpdatablePersistent
    {
        /// <summary>
        /// Has no initializer, so it starts as false, which matches DefaultValue(false). Tools that
        /// read DefaultValueAttribute, such as property grids and designer serializers, treat false
        /// as the value not to mark or store.
        /// </summary>
        private bool _newLineAfterDatasource;
        [System.ComponentModel.DefaultValue(false)]
        public bool NewLineAfterDatasource
        {
            get { return _newLineAfterDatasource; }
            set { SetNewLineAfterDatasource(value); }
        }

        /// <summary>
        /// Starts as true. The initializer and DefaultValue(true) must stay the same, or a fresh
        /// instance looks changed to tools that compare against the attribute.
        /// </summary>
        private bool _newLineAfterJoin = true;
        [System.ComponentModel.DefaultValue(true)]
        public bool NewLineAfterJoin
        {
            get { return _newLineAfterJoin; }
            set { SetNewLineAfterJoin(value); }
        }

        private SQLBuilderConditionFormat _joinConditionFormat;
        public SQLBuilderConditionFormat JoinConditionFormat
        {
            get { return _joinConditionFormat; }
            set { SetJoinConditionFormat(value); }
        }

        /// <summary>
        /// конструктор
        /// </summary>
        /// <param name="parent"></param>
        public SQLBuilderFromClauseFormat(UpdatablePersistent parent)
            : base(parent)
        {
            // The join condition format is owned by this object and is created once here with this
            // as its parent. The property setter never replaces it; it copies into it through
            // Assign.
            _joinConditionFormat = new SQLBuilderConditionFormat(this);
        }

        #region setters&getters
        /// <summary>
        /// устанавливает значение _newLineAfterDatasource
        /// </summary>
        /// <param name="value">устанавливаемое значение</param>
        private void SetNewLineAfterDatasource(bool value)
        {
            if (_newLineAfterDatasource != value)
            {
                _newLineAfterDatasource = value;
                NotifyUpdated();
            }
        }
        
        /// <summary>
        /// устанавливает значение _newLineAfterJoin
        /// </summary>
        /// <param name="value">устанавливаемое значение</param>
        private void SetNewLineAfterJoin(bool value)
        {
            if (_newLineAfterJoin != value)
            {
                _newLineAfterJoin = value;
                NotifyUpdated();
            }
        }
        /// <summary>
        /// устанавливает значение _joinConditionFormat
        /// </summary>
        /// <param name="value">устанавливаемое значение</param>
        private void SetJoinConditionFormat(SQLBuilderConditionFormat value)
        {
            _joinConditionFormat.Assign(value);
        }
        #endregion
        /// <summary>
        /// выполняет на объекте присваивание объекта source, в случае совпадения типов,
        /// копируя его свойства
        /// </summary>
        /// <param name="source">копируемый объект</param>
        public override void Assign(object source)
        {
            // The two line-break flags and the join condition format are copied for a matching
            // source. Any other kind of source is handed to the base Assign.
            if (source is SQLBuilderFromClauseFormat)
            {
                // EndUpdate sits in finally, so the update bracket is closed even if a property
                // setter throws.
                BeginUpdate();
                try
                {
                    NewLineAfterDatasource = ((SQLBuilderFromClauseFormat)source).NewLineAfterDatasource;
                    NewLineAfterJoin = ((SQLBuilderFromClauseFormat)source).NewLineAfterJoin;
                    JoinConditionFormat = ((SQLBuilderFromClauseFormat)source).JoinConditionFormat;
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
    }

}
