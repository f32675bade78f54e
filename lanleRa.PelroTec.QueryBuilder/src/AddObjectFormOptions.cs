/*
 * Holds the display settings of the add-object form: start position, list view style, small and
 * large image lists with an image index per object kind, minimum and current size, and which
 * object kinds are shown. The owning QueryBuilder is kept so that Width and Height can report the
 * live form size once that form exists outside design mode. Every property setter goes through a
 * private Set method, and every Set method except SetMinimumSize compares first and calls
 * NotifyUpdated only when the value actually changes. Assign copies another instance's settings
 * through those same setters between BeginUpdate and EndUpdate.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class AddObjectFormOptions : UpdatablePersistent
    {
        /// <summary>
        /// Owner passed to the constructor; GetWidth, GetHeight, SetWidth and SetHeight all
        /// dereference it, so a null owner fails on any size access.
        /// </summary>
        private QueryBuilder fQueryBuilder;
        private FormStartPosition fPosition;
        private View fStyle;
        private ImageList fImageListSmall;
        private ImageList fImageListLarge;
        private int fImageIndexTables;
        private int fImageIndexViews;
        private int fImageIndexProcs;
        private int fImageIndexSynonyms;
        private Size fMinimumSize;
        /// <summary>
        /// Stored size, returned by Width and Height in design mode or while no add-object form
        /// exists; otherwise the getters return the live form size instead.
        /// </summary>
        private int fWidth;
        private int fHeight;
        private int fImageIndexQueries;
        private bool fShowViews;
        private bool fShowTables;
        private bool fShowProcedures;
        private bool fShowSynonyms;

        // Properties
        [DefaultValue(View.List), Description("Specifies how to display items in the object list.")]
        public View ListViewStyle
        {
            get
            {
                return fStyle;
            }

            set
            {
                SetStyle(value);
            }
        }

        [DefaultValue(null), Description("Image list for small icons display modes.")]
        public ImageList ImageListSmall
        {
            get
            {
                return fImageListSmall;
            }

            set
            {
                SetImageListSmall(value);
            }
        }

        [DefaultValue(null), Description("Image list for large icons display modes.")]
        public ImageList ImageListLarge
        {
            get
            {
                return fImageListLarge;
            }

            set
            {
                SetImageListLarge(value);
            }
        }

        [DefaultValue(-1)]
        public int ImageIndexTables
        {
            get
            {
                return fImageIndexTables;
            }

            set
            {
                SetImageIndexTables(value);
            }
        }

        [DefaultValue(-1)]
        public int ImageIndexViews
        {
            get
            {
                return fImageIndexViews;
            }

            set
            {
                SetImageIndexViews(value);
            }
        }

        [DefaultValue(-1)]
        public int ImageIndexProcs
        {
            get
            {
                return fImageIndexProcs;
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
                return fImageIndexSynonyms;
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
                return fImageIndexQueries;
            }

            set
            {
                SetImageIndexQueries(value);
            }
        }

        [DefaultValue(FormStartPosition.CenterParent)]
        public FormStartPosition Position
        {
            get
            {
                return fPosition;
            }

            set
            {
                SetPosition(value);
            }
        }

        public Size MinimumSize
        {
            get
            {
                return fMinimumSize;
            }

            set
            {
                SetMinimumSize(value);
            }
        }

        /// <summary>
        /// Reads through GetWidth, so at run time with an open form it reports that form's width
        /// rather than the last value assigned here.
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

        [DefaultValue(true)]
        public bool ShowTables
        {
            get
            {
                return fShowTables;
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
                return fShowViews;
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
                return fShowProcedures;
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
                return fShowSynonyms;
            }

            set
            {
                SetShowSynonyms(value);
            }
        }

        /// <summary>
        /// Starting values match the DefaultValue attributes on the properties: CenterParent, List,
        /// -1 for every image index, 430 for both dimensions and true for every Show flag; both
        /// image lists stay null.
        /// </summary>
        public AddObjectFormOptions(QueryBuilder Owner)
            : base(null)
        {
            fQueryBuilder = Owner;
            fPosition = FormStartPosition.CenterParent;
            fStyle = View.List;
            fImageIndexTables = -1;
            fImageIndexViews = -1;
            fImageIndexProcs = -1;
            fImageIndexSynonyms = -1;
            fImageIndexQueries = -1;
            // The minimum size starts equal to the default width and height.
            fMinimumSize = new Size(430, 430);
            fWidth = 430;
            fHeight = 430;
            fShowTables = true;
            fShowViews = true;
            fShowProcedures = true;
            fShowSynonyms = true;
        }

        private void SetPosition(FormStartPosition Value)
        {
            // Assigning the current value is a no-op that raises no NotifyUpdated; the other
            // compare-first setters below follow the same rule.
            if (fPosition != Value)
            {
                fPosition = Value;
                NotifyUpdated();
            }
        }

        private void SetStyle(View Value)
        {
            if (fStyle != Value)
            {
                fStyle = Value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Image lists are compared by reference, so assigning a different ImageList instance
        /// notifies even if its images are the same.
        /// </summary>
        private void SetImageListSmall(ImageList Value)
        {
            if (fImageListSmall != Value)
            {
                fImageListSmall = Value;
                NotifyUpdated();
            }
        }

        private void SetImageListLarge(ImageList Value)
        {
            if (fImageListLarge != Value)
            {
                fImageListLarge = Value;
                NotifyUpdated();
            }
        }

        private void SetImageIndexTables(int Value)
        {
            if (fImageIndexTables != Value)
            {
                fImageIndexTables = Value;
                NotifyUpdated();
            }
        }

        private void SetImageIndexViews(int Value)
        {
            if (fImageIndexViews != Value)
            {
                fImageIndexViews = Value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Unlike the other setters, this one calls NotifyUpdated on every assignment, even when
        /// the size is unchanged.
        /// </summary>
        private void SetMinimumSize(Size Value)
        {
            fMinimumSize = Value;
            NotifyUpdated();
        }

        /// <summary>
        /// Outside design mode, once the form exists its live Height takes precedence over fHeight,
        /// so a resize done on the form is reported without being stored here.
        /// </summary>
        private int GetHeight()
        {
            if (fQueryBuilder.IsDesignMode || fQueryBuilder.fAddObjectForm == null)
            {
                return fHeight;
            }
            else
            {
                return fQueryBuilder.fAddObjectForm.Height;
            }
        }

        private int GetWidth()
        {
            if (fQueryBuilder.IsDesignMode || fQueryBuilder.fAddObjectForm == null)
            {
                return fWidth;
            }
            else
            {
                return fQueryBuilder.fAddObjectForm.Width;
            }
        }

        /// <summary>
        /// After storing and notifying, fHeight is re-read from an existing form whose Height
        /// differs, so the stored value follows what the form really has. Example: form at 430,
        /// Height = 500; if the form is still 430 after NotifyUpdated, fHeight goes back to 430 and
        /// a later Height = 500 notifies again.
        /// </summary>
        private void SetHeight(int Value)
        {
            if (fHeight != Value)
            {
                fHeight = Value;
                NotifyUpdated();
                if (fQueryBuilder.fAddObjectForm != null && fQueryBuilder.fAddObjectForm.Height != fHeight)
                {
                    fHeight = fQueryBuilder.fAddObjectForm.Height;
                }
            }
        }

        /// <summary>
        /// Same store, notify and re-read sequence as SetHeight, applied to the width.
        /// </summary>
        private void SetWidth(int Value)
        {
            if (fWidth != Value)
            {
                fWidth = Value;
                NotifyUpdated();
                if (fQueryBuilder.fAddObjectForm != null && fQueryBuilder.fAddObjectForm.Width != fWidth)
                {
                    fWidth = fQueryBuilder.fAddObjectForm.Width;
                }
            }
        }

        private void SetImageIndexProcs(int Value)
        {
            if (fImageIndexProcs != Value)
            {
                fImageIndexProcs = Value;
                NotifyUpdated();
            }
        }

        private void SetImageIndexSynonyms(int Value)
        {
            if (fImageIndexSynonyms != Value)
            {
                fImageIndexSynonyms = Value;
                NotifyUpdated();
            }
        }

        private void SetImageIndexQueries(int Value)
        {
            if (fImageIndexQueries != Value)
            {
                fImageIndexQueries = Value;
                NotifyUpdated();
            }
        }

        private void SetShowProcedures(bool Value)
        {
            if (fShowProcedures != Value)
            {
                fShowProcedures = Value;
                NotifyUpdated();
            }
        }

        private void SetShowSynonyms(bool Value)
        {
            if (fShowSynonyms != Value)
            {
                fShowSynonyms = Value;
                NotifyUpdated();
            }
        }

        private void SetShowTables(bool Value)
        {
            if (fShowTables != Value)
            {
                fShowTables = Value;
                NotifyUpdated();
            }
        }

        private void SetShowViews(bool Value)
        {
            if (fShowViews != Value)
            {
                fShowViews = Value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Copies all settings, the Show flags included, within one update. Non-matching
        /// sources are ignored.
        /// </summary>
        public override void Assign(object Source)
        {
            if (Source is AddObjectFormOptions)
            {
                BeginUpdate();
                // Each copy goes through the public setter, so only values that differ from the
                // current ones call NotifyUpdated, except MinimumSize, which always does.
                Position = ((AddObjectFormOptions)Source).Position;
                ListViewStyle = ((AddObjectFormOptions)Source).ListViewStyle;
                ImageListSmall = ((AddObjectFormOptions)Source).ImageListSmall;
                ImageListLarge = ((AddObjectFormOptions)Source).ImageListLarge;
                ImageIndexTables = ((AddObjectFormOptions)Source).ImageIndexTables;
                ImageIndexViews = ((AddObjectFormOptions)Source).ImageIndexViews;
                ImageIndexProcs = ((AddObjectFormOptions)Source).ImageIndexProcs;
                ImageIndexSynonyms = ((AddObjectFormOptions)Source).ImageIndexSynonyms;
                ImageIndexQueries = ((AddObjectFormOptions)Source).ImageIndexQueries;
                MinimumSize = ((AddObjectFormOptions)Source).MinimumSize;
                // Width and Height are read through the source's getters, so a source with a live
                // form copies that form's current size; each then passes through SetWidth or
                // SetHeight, which can reset it to this owner's form size.
                Width = ((AddObjectFormOptions)Source).Width;
                Height = ((AddObjectFormOptions)Source).Height;
                ShowTables = ((AddObjectFormOptions)Source).ShowTables;
                ShowViews = ((AddObjectFormOptions)Source).ShowViews;
                ShowProcedures = ((AddObjectFormOptions)Source).ShowProcedures;
                ShowSynonyms = ((AddObjectFormOptions)Source).ShowSynonyms;
                EndUpdate();
            }
        }
    }
}
