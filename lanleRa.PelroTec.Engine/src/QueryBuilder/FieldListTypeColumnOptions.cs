/*
 * Settings for the type column of the field list, drawn third (DrawOrder 2) with margin 5 in gray
 * text. Font style, color and a Case value each follow the base's compare, store and notify
 * pattern. The DrawOrder and Margin overrides restate DefaultValue attributes that match the
 * constructor.
 */
using System.ComponentModel;
using System.Drawing;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class FieldListTypeColumnOptions : FieldListBaseColumnOptions
    {
        private FontStyle _fontStyle;
        private Color _color = SystemColors.GrayText;
        private FieldTypeCase _case;

        public FieldListTypeColumnOptions(UpdatablePersistent parent)
            : base(parent)
        {
            base.DrawOrder = 2;
            base.Margin = 5;
        }

        [DefaultValue(2)]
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

        [DefaultValue(FieldTypeCase.Lowercase)]
        public FieldTypeCase Case
        {
            get { return _case; }
            set { SetCase(value); }
        }

        /// <summary>
        /// Copies the base values, then font style, color and case from a type options source, all inside
        /// one update bracket so EndUpdate always runs.
        /// </summary>
        public override void Assign(object source)
        {
            BeginUpdate();
            try
            {
                base.Assign(source);
                if (source is FieldListTypeColumnOptions)
                {
                    FontStyle = ((FieldListTypeColumnOptions)source).FontStyle;
                    Color = ((FieldListTypeColumnOptions)source).Color;
                    Case = ((FieldListTypeColumnOptions)source).Case;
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
        /// The designer's Reset command finds this private method by name; it restores
        /// SystemColors.GrayText, the starting color of the field.
        /// </summary>
        private void ResetColor()
        {
            SetColor(SystemColors.GrayText);
        }

        /// <summary>
        /// The value is stored as given, so a number cast to FieldTypeCase that the enum does not
        /// define is kept too.
        /// </summary>
        private void SetCase(FieldTypeCase value)
        {
            if (_case != value)
            {
                _case = value;
                NotifyUpdated();
            }
        }
    }
}
