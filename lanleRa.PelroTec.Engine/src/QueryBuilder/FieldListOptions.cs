/*
 * Gathers the field list settings: four column option objects (mark, name, type, description) plus
 * list-wide values for the asterisk item, default width, sort type and key-fields-first. The
 * column objects are created once in the constructor with this instance as their parent and are
 * never replaced; assigning one of the properties copies values into the existing object through
 * Assign. OrderedColumnList holds the same four objects sorted by DrawOrder and is rebuilt
 * whenever DoUpdated runs, before the base handling, so it follows the current draw orders.
 * Dispose clears the list and disposes each column object.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Options that control the behavior of the TFieldList.
    /// </summary>
    public class FieldListOptions : UpdatablePersistent
    {
        private readonly QueryBuilder _queryBuilder;
        private FieldListMarkColumnOptions _markColumnOptions;
        private FieldListNameColumnOptions _nameColumnOptions;
        private FieldListTypeColumnOptions _typeColumnOptions;
        private FieldListDescriptionColumnOptions _descriptionColumnOptions;
        private bool _hideAsteriskItem;

        /// <summary>
        /// After UpdateOrderedColumnsList this always holds exactly the four column objects. The
        /// same list instance is handed out by OrderedColumnList, so callers see it refilled in
        /// place.
        /// </summary>
        private List<FieldListBaseColumnOptions> _orderedColumnList
            = new List<FieldListBaseColumnOptions>();

        private int _defaultFieldListWidth = 140;
        private FieldListSortType _sortType;
        private bool _keyFieldsFirst = true;

        /// <summary>
        /// Initializes a new instance of the FieldListOptions class.
        /// </summary>
        public FieldListOptions(QueryBuilder queryBuilder)
            : base(null)
        {
            _queryBuilder = queryBuilder;
            BeginUpdate();
            try
            {
                _markColumnOptions
                    = new FieldListMarkColumnOptions(this);
                _nameColumnOptions
                    = new FieldListNameColumnOptions(this);
                _typeColumnOptions
                    = new FieldListTypeColumnOptions(this);
                _descriptionColumnOptions
                    = new FieldListDescriptionColumnOptions(this);
            }
            finally { EndUpdate(); }
            // Called after all four column objects exist, because UpdateOrderedColumnsList reads
            // each property. With the default draw orders 0, 1, 2 and 3 the list becomes mark,
            // name, type, description.
            UpdateOrderedColumnsList();
        }

        [Browsable(false)]
        public QueryBuilder QueryBuilder
        {
            get { return _queryBuilder; }
        }

        /// <summary>
        /// ExpandableObjectConverter lets the property grid open these options as a nested tree.
        /// Content serialization makes the designer write their individual values instead of
        /// creating a new object.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DesignerSerializationVisibility
            (DesignerSerializationVisibility.Content)]
        [Description("")]
        public FieldListMarkColumnOptions MarkColumnOptions
        {
            get { return _markColumnOptions; }
            set { SetMarkColumnOptions(value); }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DesignerSerializationVisibility
            (DesignerSerializationVisibility.Content)]
        [Description("")]
        public FieldListNameColumnOptions NameColumnOptions
        {
            get { return _nameColumnOptions; }
            set { SetNameColumnOptions(value); }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DesignerSerializationVisibility
            (DesignerSerializationVisibility.Content)]
        [Description("")]
        public FieldListTypeColumnOptions TypeColumnOptions
        {
            get { return _typeColumnOptions; }
            set { SetTypeColumnOptions(value); }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DesignerSerializationVisibility
            (DesignerSerializationVisibility.Content)]
        [Description("")]
        public FieldListDescriptionColumnOptions DescriptionColumnOptions
        {
            get { return _descriptionColumnOptions; }
            set { SetDescriptionColumnOptions(value); }
        }

        /// <summary>
        /// Hidden from both the property grid and IntelliSense; it is derived data rebuilt from
        /// DrawOrder, not a setting.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public List<FieldListBaseColumnOptions> OrderedColumnList
        {
            get { return _orderedColumnList; }
        }

        [DefaultValue(false)]
        public bool HideAsteriskItem
        {
            get { return _hideAsteriskItem; }
            set { SetHideAsteriskItem(value); }
        }

        [DefaultValue(140)]
        public int DefaultFieldListWidth
        {
            get { return _defaultFieldListWidth; }
            set { SetDefaultFieldListWidth(value); }
        }

        [DefaultValue(FieldListSortType.None)]
        public FieldListSortType SortType
        {
            get { return _sortType; }
            set { SetSortType(value); }
        }

        [DefaultValue(true)]
        public bool KeyFieldsFirst
        {
            get { return _keyFieldsFirst; }
            set { SetKeyFieldsFirst(value); }
        }

        /// <summary>
        /// The list is cleared before the column objects are disposed, and base disposal runs last.
        /// </summary>
        public override void Dispose()
        {
            _orderedColumnList.Clear();
            _markColumnOptions.Dispose();
            _nameColumnOptions.Dispose();
            _typeColumnOptions.Dispose();
            _descriptionColumnOptions.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Each of the four column assignments lands in the matching setter, which pulls values
        /// into the existing object, so references to the column objects held elsewhere stay valid.
        /// </summary>
        public override void Assign(object source)
        {
            BeginUpdate();
            try
            {
                base.Assign(source);
                if (source is FieldListOptions)
                {
                    MarkColumnOptions
                        = ((FieldListOptions)source).MarkColumnOptions;
                    NameColumnOptions
                        = ((FieldListOptions)source).NameColumnOptions;
                    TypeColumnOptions
                        = ((FieldListOptions)source).TypeColumnOptions;
                    DescriptionColumnOptions
                        = ((FieldListOptions)source).DescriptionColumnOptions;
                    HideAsteriskItem
                        = ((FieldListOptions)source).HideAsteriskItem;
                    DefaultFieldListWidth
                        = ((FieldListOptions)source).DefaultFieldListWidth;
                    SortType
                        = ((FieldListOptions)source).SortType;
                    KeyFieldsFirst
                        = ((FieldListOptions)source).KeyFieldsFirst;
                }
            }
            finally { EndUpdate(); }
        }

        /// <summary>
        /// The list is re-sorted first, so whatever base.DoUpdated triggers already finds it in the
        /// new order, e.g. with description first after DescriptionColumnOptions.DrawOrder goes
        /// from 3 to -1.
        /// </summary>
        protected override void DoUpdated()
        {
            UpdateOrderedColumnsList();
            base.DoUpdated();
        }

        /// <summary>
        /// The reference check skips self-assignment. Otherwise the values are copied into the
        /// existing object, so _markColumnOptions itself is never replaced; the three setters below
        /// work the same way.
        /// </summary>
        private void SetMarkColumnOptions(FieldListMarkColumnOptions options)
        {
            if (_markColumnOptions != options)
            {
                _markColumnOptions.Assign(options);
            }
        }

        private void SetNameColumnOptions(FieldListNameColumnOptions options)
        {
            if (_nameColumnOptions != options)
            {
                _nameColumnOptions.Assign(options);
            }
        }

        private void SetTypeColumnOptions(FieldListTypeColumnOptions options)
        {
            if (_typeColumnOptions != options)
            {
                _typeColumnOptions.Assign(options);
            }
        }

        private void SetDescriptionColumnOptions
            (FieldListDescriptionColumnOptions options)
        {
            if (_descriptionColumnOptions != options)
            {
                _descriptionColumnOptions.Assign(options);
            }
        }

        private void SetHideAsteriskItem(bool value)
        {
            if (_hideAsteriskItem != value)
            {
                _hideAsteriskItem = value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Stores the value as given; unlike the other setters it has no compare step and does not
        /// call NotifyUpdated.
        /// </summary>
        private void SetDefaultFieldListWidth(int value)
        {
            _defaultFieldListWidth = value;
        }

        private void UpdateOrderedColumnsList()
        {
            _orderedColumnList.Clear();
            _orderedColumnList.Add(MarkColumnOptions);
            _orderedColumnList.Add(NameColumnOptions);
            _orderedColumnList.Add(TypeColumnOptions);
            _orderedColumnList.Add(DescriptionColumnOptions);
            // List.Sort is not stable, so columns with equal DrawOrder may come out in either
            // order; if mark and description both have 0, either may be drawn first.
            _orderedColumnList.Sort(new OrderedColumnsListCompare());
        }

        private class OrderedColumnsListCompare
            : IComparer<FieldListBaseColumnOptions>
        {
            /// <summary>
            /// Comparing rather than subtracting keeps the result correct for extreme values such
            /// as int.MinValue against 1, where subtraction would overflow.
            /// </summary>
            int IComparer<FieldListBaseColumnOptions>.Compare
                (FieldListBaseColumnOptions c1, FieldListBaseColumnOptions c2)
            {
                if (c1.DrawOrder < c2.DrawOrder)
                {
                    return -1;
                }
                else if (c1.DrawOrder > c2.DrawOrder)
                {
                    return 1;
                }
                return 0;
            }
        }

        private void SetSortType(FieldListSortType value)
        {
            if (_sortType != value)
            {
                _sortType = value;
                NotifyUpdated();
            }
        }

        private void SetKeyFieldsFirst(bool value)
        {
            if (_keyFieldsFirst != value)
            {
                _keyFieldsFirst = value;
                NotifyUpdated();
            }
        }
    }
}
