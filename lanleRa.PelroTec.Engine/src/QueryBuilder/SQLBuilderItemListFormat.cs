/*
 * Holds one layout option for comma-separated lists in generated SQL: whether a line break follows
 * each item. The setter calls NotifyUpdated only on a real change. Assign copies the flag from
 * another instance of the same type inside a BeginUpdate/EndUpdate bracket and passes any other
 * source to the base class.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Класс, описывающий форматирование списка (т.е. чего-либо, разделенного запятой)
    /// Является потомком UpdatablePersistent, поэтому может быть загружен/сохранен
    /// </summary>
    public class SQLBuilderItemListFormat : UpdatablePersistent
    {
        /// <summary>
        /// Starts as false, matching DefaultValue(false), so a fresh instance counts as unchanged
        /// for tools that read that attribute.
        /// </summary>
        private bool _newLineAfterItem = false;
        [System.ComponentModel.DefaultValue(false)]
        public bool NewLineAfterItem
        {
            get { return _newLineAfterItem; }
            set { SetNewLineAfterItem(value); }
        }

        /// <summary>
        /// конструктор
        /// </summary>
        /// <param name="parent"></param>
        public SQLBuilderItemListFormat(UpdatablePersistent parent) : base(parent)
        { 
        }

        #region setters&getters
        /// <summary>
        /// устанавливает значение _newLineAfterItem
        /// </summary>
        /// <param name="value">устанавливаемое значение</param>
        private void SetNewLineAfterItem(bool value)
        {
            // Setting the same value again does nothing, so repeated assignments raise no extra
            // update notifications.
            if (_newLineAfterItem != value)
            {
                _newLineAfterItem = value;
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
            if (source is SQLBuilderItemListFormat)
            {
                BeginUpdate();
                try
                {
                    NewLineAfterItem = ((SQLBuilderItemListFormat)source).NewLineAfterItem;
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
