/*
 * Holds the settings of the add-object dialog: start position, list view style, small and large
 * image lists with one image index per object kind, minimum and current size, which object kinds
 * to list, and grouping. Each public property forwards to a private setter, and that setter stores
 * the value and calls NotifyUpdated only when the value changes. Assigning the current value again
 * therefore sends no notification. Width and Height also read from, and write back from, the
 * dialog form that the owning QueryBuilder keeps in _addObjectForm once that form exists. Assign
 * copies another instance's settings inside one BeginUpdate/EndUpdate pair.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class AddObjectFormOptions : UpdatablePersistent
    {
        /// <summary>
        /// Each field's initializer matches the DefaultValue attribute on its property, which the
        /// Windows Forms designer compares against when deciding whether to serialize the value.
        /// </summary>
        private FormStartPosition _position = FormStartPosition.CenterParent;
        private View _style = View.List;
        /// <summary>
        /// Every object kind starts at image index -1; no index is checked against the image lists
        /// here.
        /// </summary>
        private int _imageIndexTables = -1;
        private int _imageIndexViews = -1;
        private int _imageIndexProcs = -1;
        private int _imageIndexSynonyms = -1;
        private int _imageIndexQueries = -1;
        /// <summary>
        /// The minimum size and the starting width and height are all 430, so the default width and
        /// height equal the minimum.
        /// </summary>
        private System.Drawing.Size _minimumSize = new Size(430, 430);
        private int _width = 430;
        private int _height = 430;
        private bool _showViews = true;
        private bool _showTables = true;
        private bool _showProcedures = true;
        private bool _showSynonyms = true;

        /// <summary>
        /// The owner passed to the constructor; GetWidth, GetHeight, SetWidth and SetHeight
        /// dereference it and its _addObjectForm, so it must not be null when those run.
        /// </summary>
        private QueryBuilder _queryBuilder;
        private ImageList _imageListSmall;
        private ImageList _imageListLarge;
        private bool _visualGrouping;

        /// <summary>
        /// Stores the owning builder; the base is given null.
        /// </summary>
        public AddObjectFormOptions(QueryBuilder owner)
            : base(null)
        {
            _queryBuilder = owner;
        }

        /// <summary>
        /// This is the compare-then-notify pattern every setter here follows: assigning the current
        /// value neither changes nor notifies anything.
        /// </summary>
        private void SetPosition(System.Windows.Forms.FormStartPosition value)
        {
            if (_position != value)
            {
                _position = value;
                NotifyUpdated();
            }
        }

        [DefaultValue(View.List)]
        [Description("Specifies how to display items in the object list.")]
        public System.Windows.Forms.View ListViewStyle
        {
            get
            {
                return _style;
            }
            set
            {
                SetStyle(value);
            }
        }


        private void SetStyle(System.Windows.Forms.View value)
        {
            if (_style != value)
            {
                _style = value;
                NotifyUpdated();
            }
        }
        private void SetImageListSmall(ImageList value)
        {
            if (_imageListSmall != value)
            {
                _imageListSmall = value;
                NotifyUpdated();
            }
        }

        [DefaultValue(null)]
        [Description("Image list for small icons display modes.")]
        public ImageList ImageListSmall
        {
            get
            {
                return _imageListSmall;
            }
            set
            {
                SetImageListSmall(value);
            }
        }

        private void SetImageListLarge(ImageList value)
        {
            if (_imageListLarge != value)
            {
                _imageListLarge = value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Image list for large icons display modes.
        /// </summary>
        [DefaultValue(null)]
        [Description("Image list for large icons display modes.")]
        public ImageList ImageListLarge
        {
            get
            {
                return _imageListLarge;
            }
            set
            {
                SetImageListLarge(value);
            }
        }

        private void SetImageIndexTables(int value)
        {
            if (_imageIndexTables != value)
            {
                _imageIndexTables = value;
                NotifyUpdated();
            }
        }

        [DefaultValue(-1)]
        public int ImageIndexTables
        {
            get
            {
                return _imageIndexTables;
            }
            set
            {
                SetImageIndexTables(value);
            }
        }

        private void SetImageIndexViews(int value)
        {
            if (_imageIndexViews != value)
            {
                _imageIndexViews = value;
                NotifyUpdated();
            }
        }

        [DefaultValue(-1)]
        public int ImageIndexViews
        {
            get
            {
                return _imageIndexViews;
            }
            set
            {
                SetImageIndexViews(value);
            }
        }

        /// <summary>
        /// Unlike the other setters it has no equality check, so assigning the same size still
        /// calls NotifyUpdated.
        /// </summary>
        private void SetMinimumSize(System.Drawing.Size value)
        {
            _minimumSize = value;
            NotifyUpdated();
        }

        /// <summary>
        /// In design mode, or before the dialog form exists, the stored _height is the answer.
        /// Otherwise the live form's current height wins, so a resize made on the form shows up
        /// here without any setter being called.
        /// </summary>
        private int GetHeight()
        {
            
            if (_queryBuilder.IsDesignMode || _queryBuilder._addObjectForm == null)
                return _height;
            else
                return _queryBuilder._addObjectForm.GetForm().Height;
        }

        /// <summary>
        /// Mirrors GetHeight: it returns the stored _width in design mode or when there is no form,
        /// and the form's live width otherwise.
        /// </summary>
        private int GetWidth()
        {

            if (_queryBuilder.IsDesignMode || _queryBuilder._addObjectForm == null)
                return _width;
            else
                return _queryBuilder._addObjectForm.GetForm().Width;
        }


        /// <summary>
        /// Compares with the stored _height, not the live size, so at run time setting a value
        /// equal to _height does nothing even if the form has been resized since. After notifying,
        /// if the form exists and its height still differs, _height is overwritten with the form's
        /// height. For example, with _height at 430, setting 500 while the form remains 480 tall
        /// leaves _height at 480.
        /// </summary>
        private void SetHeight(int value)
        {
            if (_height != value)
            {
                _height = value;
                NotifyUpdated();
                if (_queryBuilder._addObjectForm != null && _queryBuilder._addObjectForm.GetForm().Height != _height)
                    _height = _queryBuilder._addObjectForm.GetForm().Height;
            }
        }

        /// <summary>
        /// Works like SetHeight for width: store, notify, then take the form's width back if a form
        /// exists and differs, so _width ends equal to the live width whenever a form is present.
        /// </summary>
        private void SetWidth(int value)
        {
            if (_width != value)
            {
                _width = value;
                NotifyUpdated();
                if (_queryBuilder._addObjectForm != null && _queryBuilder._addObjectForm.GetForm().Width != _width)
                    _width = _queryBuilder._addObjectForm.GetForm().Width;
            }
        }

        private void SetImageIndexProcs(int value)
        {
            if (_imageIndexProcs != value)
            {
                _imageIndexProcs = value;
                NotifyUpdated();
            }
        }

        private void SetImageIndexSynonyms(int value)
        {
            if (_imageIndexSynonyms != value)
            {
                _imageIndexSynonyms = value;
                NotifyUpdated();
            }
        }

        private void SetImageIndexQueries(int value)
        {
            if (_imageIndexQueries != value)
            {
                _imageIndexQueries = value;
                NotifyUpdated();
            }
        }

        [DefaultValue(-1)]
        public int ImageIndexProcs
        {
            get
            {
                return _imageIndexProcs;
            }
            set
            {
                SetImageIndexProcs(value);
            }
        }

        [DefaultValue(-1)]
        public int ImageIndexSynonyms
        {
            get
            {
                return _imageIndexSynonyms;
            }
            set
            {
                SetImageIndexSynonyms(value);
            }
        }

        [DefaultValue(-1)]
        public int ImageIndexQueries
        {
            get
            {
                return _imageIndexQueries;
            }
            set
            {
                SetImageIndexQueries(value);
            }
        }

        [DefaultValue(FormStartPosition.CenterParent)]
        public System.Windows.Forms.FormStartPosition Position
        {
            get
            {
                return _position;
            }
            set
            {
                SetPosition(value);
            }
        }

        /// <summary>
        /// Unlike the other properties, this one has no DefaultValue attribute.
        /// </summary>
        public System.Drawing.Size MinimumSize
        {
            get
            {
                return _minimumSize;
            }
            set
            {
                SetMinimumSize(value);
            }
        }

        /// <summary>
        /// The getter goes through GetWidth, so at run time this reports the form's width rather
        /// than the stored field.
        /// </summary>
        [DefaultValue(430)]
        public int Width
        {
            get
            {
                return GetWidth();
            }
            set
            {
                SetWidth(value);
            }
        }

        [DefaultValue(430)]
        public int Height
        {
            get
            {
                return GetHeight();
            }
            set
            {
                SetHeight(value);
            }
        }

        /// <summary>
        /// The four Show flags all start true and notify only when they change.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowTables
        {
            get
            {
                return _showTables;
            }
            set
            {
                SetShowTables(value);
            }
        }

        [DefaultValue(true)]
        public bool ShowViews
        {
            get
            {
                return _showViews;
            }
            set
            {
                SetShowViews(value);
            }
        }

        [DefaultValue(true)]
        public bool ShowProcedures
        {
            get
            {
                return _showProcedures;
            }
            set
            {
                SetShowProcedures(value);
            }
        }

        [DefaultValue(true)]
        public bool ShowSynonyms
        {
            get
            {
                return _showSynonyms;
            }
            set
            {
                SetShowSynonyms(value);
            }
        }

        private void SetShowTables(bool value)
        {
            if (_showTables != value)
            {
                _showTables = value;
                NotifyUpdated();
            }
        }

        private void SetShowViews(bool value)
            {
                if (_showViews != value)
                {
                    _showViews = value;
                    NotifyUpdated();
                }
            }

        private void SetShowProcedures(bool value)
        {
            if (_showProcedures != value)
            {
                _showProcedures = value;
                NotifyUpdated();
            }
        }

        private void SetShowSynonyms(bool value)
        {
            if (_showSynonyms != value)
            {
                _showSynonyms = value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Starts false, and like the Show flags notifies only on change.
        /// </summary>
        [DefaultValue(false)]
        public bool VisualGrouping
        {
            get
            {
                return _visualGrouping;
            }
            set
            {
                SetVisualGrouping(value);
            }
        }

        private void SetVisualGrouping (bool value)
        {
            if (_visualGrouping != value)
            {
                _visualGrouping = value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Only an AddObjectFormOptions source is handled; any other object, including null, leaves
        /// this instance untouched. Position, style, image lists, image indexes and sizes are
        /// copied between BeginUpdate and EndUpdate, with EndUpdate in finally so the pair stays
        /// balanced if a setter throws. Width and Height are read through the source's getters, so
        /// at run time they carry the source's live form size. SetWidth and SetHeight may then
        /// replace those values with this owner's live form size.
        /// </summary>
        public override void Assign(object source)
        {
            if (source is AddObjectFormOptions)
            {
                BeginUpdate();
                try
                {
                    Position = ((AddObjectFormOptions)(source)).Position;
                    ListViewStyle = ((AddObjectFormOptions)(source)).ListViewStyle;
                    ImageListSmall = ((AddObjectFormOptions)(source)).ImageListSmall;
                    ImageListLarge = ((AddObjectFormOptions)(source)).ImageListLarge;
                    ImageIndexTables = ((AddObjectFormOptions)(source)).ImageIndexTables;
                    ImageIndexViews = ((AddObjectFormOptions)(source)).ImageIndexViews;
                    ImageIndexProcs = ((AddObjectFormOptions)(source)).ImageIndexProcs;
                    ImageIndexSynonyms = ((AddObjectFormOptions)(source)).ImageIndexSynonyms;
                    ImageIndexQueries = ((AddObjectFormOptions)(source)).ImageIndexQueries;
                    MinimumSize = ((AddObjectFormOptions)(source)).MinimumSize;
                    Width = ((AddObjectFormOptions)(source)).Width;
                    Height = ((AddObjectFormOptions)(source)).Height;
                    ShowTables = ((AddObjectFormOptions)(source)).ShowTables;
                    ShowViews = ((AddObjectFormOptions)(source)).ShowViews;
                    ShowProcedures = ((AddObjectFormOptions)(source)).ShowProcedures;
                    ShowSynonyms = ((AddObjectFormOptions)(source)).ShowSynonyms;
                    VisualGrouping = ((AddObjectFormOptions)(source)).VisualGrouping;
                }
                finally
                {
                    EndUpdate();
                }
            }
        }
    }
}
