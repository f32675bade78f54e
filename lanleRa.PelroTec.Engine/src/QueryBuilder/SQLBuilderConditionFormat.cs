/*
 * Holds two layout settings for conditions, where line breaks go and how far nested conditions are
 * indented, and calls NotifyUpdated whenever either one changes. Assign copies both inside one
 * update bracket.
 */
using System.ComponentModel;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLBuilderConditionFormat : UpdatablePersistent
    {
        public SQLBuilderConditionFormat(UpdatablePersistent parent) : base(parent)
        {
        }

        /// <summary>
        /// The initial value matches the DefaultValue attribute below, which the designer compares
        /// against when deciding what to save.
        /// </summary>
        private SQLBuilderConditionFormatNL _newLineAfter = SQLBuilderConditionFormatNL.TopmostOr;

        [DefaultValue(SQLBuilderConditionFormatNL.TopmostOr)]
        public SQLBuilderConditionFormatNL NewLineAfter
        {
            get
            {
                return _newLineAfter;
            }
            set
            {
                SetNewLineAfter(value);
            }
        }

        /// <summary>
        /// Extra indent for nested conditions, 2 by default. The setter does no range check, so
        /// zero or negative values are stored as given.
        /// </summary>
        private int _indentNestedConditions = 2;

        [DefaultValue(2)]
        public int IndentNestedConditions
        {
            get
            {
                return _indentNestedConditions;
            }
            set
            {
                SetIndentNestedConditions(value);
            }
        }

        private void SetNewLineAfter(SQLBuilderConditionFormatNL value)
        {
            if (_newLineAfter != value)
            {
                _newLineAfter = value;
                this.NotifyUpdated();
            }
        }

        private void SetIndentNestedConditions(int value)
        {
            if (value != _indentNestedConditions)
            {
                _indentNestedConditions = value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Copies both settings from another SQLBuilderConditionFormat between BeginUpdate and
        /// EndUpdate, with EndUpdate in finally; any other source goes to the base Assign.
        /// </summary>
        public override void Assign(object source)
        {
            if (source is SQLBuilderConditionFormat)
            {
                BeginUpdate();
                try
                {
                    NewLineAfter = ((SQLBuilderConditionFormat)source).NewLineAfter;
                    IndentNestedConditions = ((SQLBuilderConditionFormat)source).IndentNestedConditions;
                }
                finally
                {
                    EndUpdate();
                }
                return;
            }
            base.Assign(source);
        }
    }
}
