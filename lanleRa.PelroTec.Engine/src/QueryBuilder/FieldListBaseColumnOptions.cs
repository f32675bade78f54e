/*
 * Common settings shared by every column of a table's field list: visibility, draw position,
 * margin, width and text placed before and after the value. Each setter ignores an unchanged value
 * and otherwise stores it and calls NotifyUpdated, and the parent given to the constructor is
 * passed straight to the base. Assign copies all six values from another instance inside one
 * BeginUpdate/EndUpdate bracket. The properties are virtual so subclasses can redeclare them with
 * their own DefaultValue attributes.
 */
using System.ComponentModel;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class FieldListBaseColumnOptions : UpdatablePersistent
    {
        private bool _visible = true;
        /// <summary>
        /// Ranks the columns: FieldListOptions sorts its four column objects by this value in
        /// ascending order.
        /// </summary>
        private int _drawOrder = 0;
        private int _margin = 3;
        private int _width = 0;
        private string _prefix = "";
        private string _postfix = "";

        public FieldListBaseColumnOptions(UpdatablePersistent parent)
            : base(parent)
        {
        }

        [DefaultValue(true)]
        public virtual bool Visible
        {
            get { return _visible; }
            set { SetVisible(value); }
        }

        [DefaultValue(0)]
        public virtual int DrawOrder
        {
            get { return _drawOrder; }
            set { SetDrawOrder(value); }
        }

        [DefaultValue(3)]
        public virtual int Margin
        {
            get { return _margin; }
            set { SetMargin(value); }
        }

        [DefaultValue(0)]
        public virtual int Width
        {
            get { return _width; }
            set { SetWidth(value); }
        }

        [DefaultValue("")]
        public string Prefix
        {
            get { return _prefix; }
            set { SetPrefix(value); }
        }

        [DefaultValue("")]
        public string Postfix
        {
            get { return _postfix; }
            set { SetPostfix(value); }
        }

        /// <summary>
        /// The base copy runs first. When source is another column options object, each value is
        /// set through its property, so only values that differ trigger NotifyUpdated, and the
        /// finally always closes the bracket. A source of any other type leaves these values
        /// untouched.
        /// </summary>
        public override void Assign(object source)
        {
            BeginUpdate();
            try
            {
                base.Assign(source);
                if (source is FieldListBaseColumnOptions)
                {
                    Visible = ((FieldListBaseColumnOptions)source).Visible;
                    DrawOrder = ((FieldListBaseColumnOptions)source).DrawOrder;
                    Width = ((FieldListBaseColumnOptions)source).Width;
                    Margin = ((FieldListBaseColumnOptions)source).Margin;
                    Prefix = ((FieldListBaseColumnOptions)source).Prefix;
                    Postfix = ((FieldListBaseColumnOptions)source).Postfix;
                }
            }
            finally
            { EndUpdate(); }
        }

        private void SetVisible(bool visible)
        {
            if (_visible != visible)
            {
                _visible = visible;
                NotifyUpdated();
            }
        }

        private void SetDrawOrder(int drawOrder)
        {
            if (_drawOrder != drawOrder)
            {
                _drawOrder = drawOrder;
                NotifyUpdated();
            }
        }

        private void SetMargin(int margin)
        {
            if (_margin != margin)
            {
                _margin = margin;
                NotifyUpdated();
            }
        }

        private void SetWidth(int width)
        {
            if (_width != width)
            {
                _width = width;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Strings compare by value here, so assigning an equal string is ignored, while null
        /// differs from the empty default and is stored.
        /// </summary>
        private void SetPrefix(string prefix)
        {
            if (_prefix != prefix)
            {
                _prefix = prefix;
                NotifyUpdated();
            }
        }

        private void SetPostfix(string postfix)
        {
            if (_postfix != postfix)
            {
                _postfix = postfix;
                NotifyUpdated();
            }
        }
    }
}
