/*
 * Settings for the name column of the field list, drawn second (DrawOrder 1). It keeps two text
 * styles: FontStyle and Color for ordinary fields, and PKFontStyle and PKColor, which start as
 * underlined window text. Every setter ignores an unchanged value and otherwise stores it and
 * calls NotifyUpdated. Assign copies all four values on top of the base values in one update
 * bracket.
 */
using System.ComponentModel;
using System.Drawing;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class FieldListNameColumnOptions : FieldListBaseColumnOptions
    {
        private FontStyle _fontStyle;
        private Color _color = SystemColors.WindowText;

        private FontStyle _pkFontStyle = FontStyle.Underline;
        private Color _pkColor = SystemColors.WindowText;

        public FieldListNameColumnOptions(UpdatablePersistent parent)
            : base(parent)
        {
            base.DrawOrder = 1;
        }

        [DefaultValue(1)]
        public override int DrawOrder
        {
            get { return base.DrawOrder; }
            set { base.DrawOrder = value; }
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

        [DefaultValue(FontStyle.Underline)]
        public FontStyle PKFontStyle
        {
            get { return _pkFontStyle; }
            set { SetPKFontStyle(value); }
        }

        public Color PKColor
        {
            get { return _pkColor; }
            set { SetPKColor(value); }
        }

        public override void Assign(object source)
        {
            BeginUpdate();
            try
            {
                base.Assign(source);
                if (source is FieldListNameColumnOptions)
                {
                    FontStyle = ((FieldListNameColumnOptions)source).FontStyle;
                    Color = ((FieldListNameColumnOptions)source).Color;
                    PKFontStyle = ((FieldListNameColumnOptions)source).PKFontStyle;
                    PKColor = ((FieldListNameColumnOptions)source).PKColor;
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

        /// <summary>
        /// Color equality compares the ARGB value together with the name and known-color state. A
        /// named color and a color built from the same ARGB numbers are therefore not equal, and
        /// the change is kept.
        /// </summary>
        private void SetColor(Color color)
        {
            if (_color != color)
            {
                _color = color;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// ResetColor and ResetPKColor are found by name by the designer's Reset command. Both
        /// restore SystemColors.WindowText, the system's current window text color.
        /// </summary>
        private void ResetColor()
        {
            _color = SystemColors.WindowText;
        }

        private void SetPKFontStyle(FontStyle fontStyle)
        {
            if (_pkFontStyle != fontStyle)
            {
                _pkFontStyle = fontStyle;
                NotifyUpdated();
            }
        }

        private void SetPKColor(Color color)
        {
            if (_pkColor != color)
            {
                _pkColor = color;
                NotifyUpdated();
            }
        }

        private void ResetPKColor()
        {
            _pkColor = SystemColors.WindowText;
        }
    }
}
