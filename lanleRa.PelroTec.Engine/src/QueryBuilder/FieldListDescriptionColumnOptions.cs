/*
 * Settings for the description column of the field list, which starts hidden, drawn fourth
 * (DrawOrder 3) and with margin 5. The constructor writes those starting values through the base
 * properties. The overrides exist only to redeclare DefaultValue attributes that match them, so
 * the designer treats false, 3 and 5 as the defaults here. Its own font style, color and
 * long-description flag follow the base's compare, store and notify pattern.
 */
using System.ComponentModel;
using System.Drawing;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class FieldListDescriptionColumnOptions : FieldListBaseColumnOptions
    {
        private FontStyle _fontStyle;
        private Color _color = Color.LightBlue;
        private bool _useLongDescription;

        public FieldListDescriptionColumnOptions(UpdatablePersistent parent)
            : base(parent)
        {
            base.Visible = false;
            base.DrawOrder = 3;
            base.Margin = 5;
        }

        [DefaultValue(false)]
        public override bool Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        [DefaultValue(3)]
        public override int DrawOrder
        {
            get { return base.DrawOrder; }
            set { base.DrawOrder = value; }
        }

        [DefaultValue(5)]
        public override int Margin
        {
            get { return base.Margin; }
            set { base.Margin = value; }
        }

        [DefaultValue(false)]
        public bool UseLongDescription
        {
            get { return _useLongDescription; }
            set { SetUseLongDescription(value); }
        }

        [DefaultValue(FontStyle.Regular)]
        public FontStyle FontStyle
        {
            get { return _fontStyle; }
            set { SetFontStyle(value); }
        }

        public Color Color
        {
            get { return _color; }
            set { SetColor(value); }
        }

        /// <summary>
        /// The base values and the font style and color copied here all share one
        /// BeginUpdate/EndUpdate bracket.
        /// </summary>
        public override void Assign(object source)
        {
            BeginUpdate();
            try
            {
                base.Assign(source);
                if (source is FieldListDescriptionColumnOptions)
                {
                    FontStyle = ((FieldListDescriptionColumnOptions)source).FontStyle;
                    Color = ((FieldListDescriptionColumnOptions)source).Color;
                    UseLongDescription = ((FieldListDescriptionColumnOptions)source).UseLongDescription;
                }
            }
            finally
            { EndUpdate(); }
        }

        private void SetFontStyle(FontStyle fontStyle)
        {
            if (_fontStyle != fontStyle)
            {
                _fontStyle = fontStyle;
                NotifyUpdated();
            }
        }

        private void SetColor(Color color)
        {
            if (_color != color)
            {
                _color = color;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// The designer's Reset command finds this private method by name; it restores the
        /// LightBlue starting color set on the field.
        /// </summary>
        private void ResetColor()
        {
            _color = Color.LightBlue;
        }

        private void SetUseLongDescription(bool value)
        {
            if (_useLongDescription != value)
            {
                _useLongDescription = value;
                NotifyUpdated();
            }
        }
    }
}
