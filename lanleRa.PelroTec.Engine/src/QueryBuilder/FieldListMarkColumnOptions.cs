/*
 * Settings for the mark column of the field list, which draws first (DrawOrder 0) with margin 1
 * and width 0 and carries an icon that starts as the primary_key resource image. The constructor
 * sets these inside one BeginUpdate/EndUpdate bracket, and the overrides restate matching
 * DefaultValue attributes. Assign also copies the icon on top of the base values.
 */
using System.ComponentModel;
using System.Drawing;
using lanleRa.PelroTec.Engine.Properties;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class FieldListMarkColumnOptions : FieldListBaseColumnOptions
    {
        private Image _pkIcon;

        public FieldListMarkColumnOptions(UpdatablePersistent parent)
            : base(parent)
        {
            BeginUpdate();
            try
            {
                base.DrawOrder = 0;
                base.Margin = 1;
                base.Width = 0;
                _pkIcon = Resources.primary_key;
            }
            finally
            {
                EndUpdate();
            }
        }

        [DefaultValue(0)]
        public override int DrawOrder
        {
            get { return base.DrawOrder; }
            set { base.DrawOrder = value; }
        }

        [DefaultValue(1)]
        public override int Margin
        {
            get { return base.Margin; }
            set { base.Margin = value; }
        }

        [DefaultValue(0)]
        public override int Width
        {
            get { return base.Width; }
            set { base.Width = value; }
        }

        [DefaultValue(null)]
        public Image PKIcon
        {
            get { return _pkIcon; }
            set { SetPKIcon(value); }
        }

        public override void Assign(object source)
        {
            BeginUpdate();
            try
            {
                base.Assign(source);
                if (source is FieldListMarkColumnOptions)
                {
                    PKIcon = ((FieldListMarkColumnOptions)source).PKIcon;
                }
            }
            finally
            { EndUpdate(); }
        }

        /// <summary>
        /// Images are compared by reference, so a different Image with the same pixels still counts
        /// as a change. Only the reference is stored, so the image object is shared with whoever
        /// passed it in.
        /// </summary>
        private void SetPKIcon(Image icon)
        {
            if (_pkIcon != icon)
            {
                _pkIcon = icon;
                NotifyUpdated();
            }
        }
    }
}
