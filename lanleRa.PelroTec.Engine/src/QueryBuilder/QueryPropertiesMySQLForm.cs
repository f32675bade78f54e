/*
 * Lets the user edit the MySQL-specific parts of one SELECT: option flags, the cache hint, an INTO
 * OUTFILE or DUMPFILE target, GROUP BY WITH ROLLUP, LIMIT/OFFSET and the lock mode. LoadProps
 * casts the edited object down to its select and GROUP BY extenders and keeps them in fields. It
 * then copies their state into the controls. SaveProps writes the controls back through those same
 * references, so it depends on LoadProps having run first. CheckCanClose parses the numeric boxes
 * that SaveProps will parse. The CheckedChanged handlers form chains (INTO to OUTFILE to each
 * FIELDS/LINES checkbox to its edit box, and LIMIT to OFFSET) in which a control is enabled only
 * while its parent is both checked and enabled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Loads MySQL SELECT options from the query into the controls and writes them back on save.
    /// Enablement of dependent controls is kept in sync by the CheckedChanged handlers.
    /// </summary>
    public class QueryPropertiesMySQLForm : BasePropertiesForm
    {
        /// <summary>
        /// Set by LoadProps and written back through by SaveProps. They stay null until LoadProps
        /// has run.
        /// </summary>
        UnionSubQuery usq;
        /// <summary>
        /// The union subquery's select expression. LoadProps uses it only to reach its extender.
        /// </summary>
        SQLSubQuerySelectExpression q;
        /// <summary>
        /// Holds the option flags, INTO target, LIMIT and lock mode that most of LoadProps and
        /// SaveProps read and write. Inside the CheckedChanged handlers, the EventArgs parameter is
        /// also named e and hides this field.
        /// </summary>
        MySQLSubQuerySelectExpressionExtender e;
        /// <summary>
        /// The GROUP BY extender. Only its WithRollup flag is read and written here.
        /// </summary>
        MySQLGroupByListExtender ge;

        private System.Windows.Forms.Button bOk;
        private System.Windows.Forms.Panel panel1;		   
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage pageOptions;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TabPage pageSelectInto;
        private System.Windows.Forms.TabPage pageLock;
        private System.Windows.Forms.CheckBox cbStraightJoin;
        private System.Windows.Forms.CheckBox cbHighPriority;
        private System.Windows.Forms.CheckBox cbCalcFoundRows;
        private System.Windows.Forms.CheckBox cbSmallResult;
        private System.Windows.Forms.CheckBox cbBufferResult;
        private System.Windows.Forms.CheckBox cbBigResult;
        /// <summary>
        /// rbCache and rbNoCache share groupBox1, so checking one unchecks the other. The designer
        /// starts with rbCache checked.
        /// </summary>
        private System.Windows.Forms.RadioButton rbCache;
        private System.Windows.Forms.CheckBox cbCacheOp;
        private System.Windows.Forms.RadioButton rbNoCache;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox cbGroupByWithRollup;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox eFTerm;
        private System.Windows.Forms.CheckBox cbFTerminated;
        /// <summary>
        /// rbOutFile and rbDumpFile share pageSelectInto, so they exclude each other. Only
        /// rbOutFile has a CheckedChanged handler, and that handler also runs when choosing
        /// DUMPFILE unchecks it.
        /// </summary>
        private System.Windows.Forms.RadioButton rbOutFile;
        private System.Windows.Forms.RadioButton rbDumpFile;
        private System.Windows.Forms.TextBox eFileName;
        private System.Windows.Forms.CheckBox cbInto;
        private System.Windows.Forms.CheckBox cbFEnclosed;
        private System.Windows.Forms.TextBox eFEnc;
        private System.Windows.Forms.TextBox eFEsc;
        private System.Windows.Forms.CheckBox cbFEscaped;
        private System.Windows.Forms.CheckBox cbFEnclosedOpt;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox cbRStarting;
        private System.Windows.Forms.TextBox eRTerm;
        private System.Windows.Forms.CheckBox cbRTerminated;
        private System.Windows.Forms.TextBox eRStart;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox cbOffset;
        private System.Windows.Forms.TextBox eLimit;
        private System.Windows.Forms.CheckBox cbLimit;
        private System.Windows.Forms.GroupBox groupBox6;
        /// <summary>
        /// Neither lock radio button is checked by the designer. Only LoadProps or the user selects
        /// one.
        /// </summary>
        private System.Windows.Forms.RadioButton rbLockInShareMode;
        private System.Windows.Forms.RadioButton rbLockForUpdate;
        private System.Windows.Forms.CheckBox cbLock;
        private System.Windows.Forms.TextBox eOffset;
        private System.Windows.Forms.Button bCancel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public QueryPropertiesMySQLForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Called after InitializeComponent so that every control it is handed already exists.
            Helpers.Localizer.LocalizeForm(this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bOk = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.pageOptions = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbGroupByWithRollup = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbNoCache = new System.Windows.Forms.RadioButton();
            this.rbCache = new System.Windows.Forms.RadioButton();
            this.cbCacheOp = new System.Windows.Forms.CheckBox();
            this.cbCalcFoundRows = new System.Windows.Forms.CheckBox();
            this.cbSmallResult = new System.Windows.Forms.CheckBox();
            this.cbBufferResult = new System.Windows.Forms.CheckBox();
            this.cbBigResult = new System.Windows.Forms.CheckBox();
            this.cbStraightJoin = new System.Windows.Forms.CheckBox();
            this.cbHighPriority = new System.Windows.Forms.CheckBox();
            this.pageSelectInto = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.eRTerm = new System.Windows.Forms.TextBox();
            this.cbRTerminated = new System.Windows.Forms.CheckBox();
            this.eRStart = new System.Windows.Forms.TextBox();
            this.cbRStarting = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.eFEsc = new System.Windows.Forms.TextBox();
            this.cbFEscaped = new System.Windows.Forms.CheckBox();
            this.cbFEnclosedOpt = new System.Windows.Forms.CheckBox();
            this.eFEnc = new System.Windows.Forms.TextBox();
            this.cbFEnclosed = new System.Windows.Forms.CheckBox();
            this.eFTerm = new System.Windows.Forms.TextBox();
            this.cbFTerminated = new System.Windows.Forms.CheckBox();
            this.rbOutFile = new System.Windows.Forms.RadioButton();
            this.rbDumpFile = new System.Windows.Forms.RadioButton();
            this.eFileName = new System.Windows.Forms.TextBox();
            this.cbInto = new System.Windows.Forms.CheckBox();
            this.pageLock = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.rbLockInShareMode = new System.Windows.Forms.RadioButton();
            this.rbLockForUpdate = new System.Windows.Forms.RadioButton();
            this.cbLock = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.eOffset = new System.Windows.Forms.TextBox();
            this.cbOffset = new System.Windows.Forms.CheckBox();
            this.eLimit = new System.Windows.Forms.TextBox();
            this.cbLimit = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.pageOptions.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pageSelectInto.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pageLock.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // bOk
            // 
            this.bOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOk.Location = new System.Drawing.Point(310, 8);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 1;
            this.bOk.Text = "OK";
            this.bOk.UseVisualStyleBackColor = true;
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(391, 8);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 0;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bCancel);
            this.panel1.Controls.Add(this.bOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 283);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(478, 43);
            this.panel1.TabIndex = 2;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.pageOptions);
            this.tabControl.Controls.Add(this.pageSelectInto);
            this.tabControl.Controls.Add(this.pageLock);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(478, 283);
            this.tabControl.TabIndex = 3;
            // 
            // pageOptions
            // 
            this.pageOptions.Controls.Add(this.groupBox2);
            this.pageOptions.Controls.Add(this.groupBox1);
            this.pageOptions.Location = new System.Drawing.Point(4, 22);
            this.pageOptions.Name = "pageOptions";
            this.pageOptions.Padding = new System.Windows.Forms.Padding(3);
            this.pageOptions.Size = new System.Drawing.Size(470, 257);
            this.pageOptions.TabIndex = 0;
            this.pageOptions.Text = "General";
            this.pageOptions.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbGroupByWithRollup);
            this.groupBox2.Location = new System.Drawing.Point(6, 174);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(454, 48);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "GROUP BY";
            // 
            // cbGroupByWithRollup
            // 
            this.cbGroupByWithRollup.AutoSize = true;
            this.cbGroupByWithRollup.Location = new System.Drawing.Point(9, 19);
            this.cbGroupByWithRollup.Name = "cbGroupByWithRollup";
            this.cbGroupByWithRollup.Size = new System.Drawing.Size(101, 17);
            this.cbGroupByWithRollup.TabIndex = 0;
            this.cbGroupByWithRollup.Text = "WITH ROLLUP";
            this.cbGroupByWithRollup.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbNoCache);
            this.groupBox1.Controls.Add(this.rbCache);
            this.groupBox1.Controls.Add(this.cbCacheOp);
            this.groupBox1.Controls.Add(this.cbCalcFoundRows);
            this.groupBox1.Controls.Add(this.cbSmallResult);
            this.groupBox1.Controls.Add(this.cbBufferResult);
            this.groupBox1.Controls.Add(this.cbBigResult);
            this.groupBox1.Controls.Add(this.cbStraightJoin);
            this.groupBox1.Controls.Add(this.cbHighPriority);
            this.groupBox1.Location = new System.Drawing.Point(8, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(454, 162);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // rbNoCache
            // 
            this.rbNoCache.AutoSize = true;
            this.rbNoCache.Location = new System.Drawing.Point(251, 64);
            this.rbNoCache.Name = "rbNoCache";
            this.rbNoCache.Size = new System.Drawing.Size(110, 17);
            this.rbNoCache.TabIndex = 8;
            this.rbNoCache.Text = "SQL_NO_CACHE";
            this.rbNoCache.UseVisualStyleBackColor = true;
            // 
            // rbCache
            // 
            this.rbCache.AutoSize = true;
            this.rbCache.Checked = true;
            this.rbCache.Location = new System.Drawing.Point(251, 41);
            this.rbCache.Name = "rbCache";
            this.rbCache.Size = new System.Drawing.Size(88, 17);
            this.rbCache.TabIndex = 7;
            this.rbCache.TabStop = true;
            this.rbCache.Text = "SQL_CACHE";
            this.rbCache.UseVisualStyleBackColor = true;
            // 
            // cbCacheOp
            // 
            this.cbCacheOp.Location = new System.Drawing.Point(236, 19);
            this.cbCacheOp.Name = "cbCacheOp";
            this.cbCacheOp.Size = new System.Drawing.Size(215, 17);
            this.cbCacheOp.TabIndex = 6;
            this.cbCacheOp.Text = "Cache Option:";
            this.cbCacheOp.UseVisualStyleBackColor = true;
            this.cbCacheOp.CheckedChanged += new System.EventHandler(this.cbCacheOp_CheckedChanged);
            // 
            // cbCalcFoundRows
            // 
            this.cbCalcFoundRows.AutoSize = true;
            this.cbCalcFoundRows.Location = new System.Drawing.Point(9, 134);
            this.cbCalcFoundRows.Name = "cbCalcFoundRows";
            this.cbCalcFoundRows.Size = new System.Drawing.Size(164, 17);
            this.cbCalcFoundRows.TabIndex = 5;
            this.cbCalcFoundRows.Text = "SQL_CALC_FOUND_ROWS";
            this.cbCalcFoundRows.UseVisualStyleBackColor = true;
            // 
            // cbSmallResult
            // 
            this.cbSmallResult.AutoSize = true;
            this.cbSmallResult.Location = new System.Drawing.Point(9, 111);
            this.cbSmallResult.Name = "cbSmallResult";
            this.cbSmallResult.Size = new System.Drawing.Size(137, 17);
            this.cbSmallResult.TabIndex = 4;
            this.cbSmallResult.Text = "SQL_SMALL_RESULT";
            this.cbSmallResult.UseVisualStyleBackColor = true;
            // 
            // cbBufferResult
            // 
            this.cbBufferResult.AutoSize = true;
            this.cbBufferResult.Location = new System.Drawing.Point(9, 88);
            this.cbBufferResult.Name = "cbBufferResult";
            this.cbBufferResult.Size = new System.Drawing.Size(144, 17);
            this.cbBufferResult.TabIndex = 3;
            this.cbBufferResult.Text = "SQL_BUFFER_RESULT";
            this.cbBufferResult.UseVisualStyleBackColor = true;
            // 
            // cbBigResult
            // 
            this.cbBigResult.AutoSize = true;
            this.cbBigResult.Location = new System.Drawing.Point(9, 65);
            this.cbBigResult.Name = "cbBigResult";
            this.cbBigResult.Size = new System.Drawing.Size(120, 17);
            this.cbBigResult.TabIndex = 2;
            this.cbBigResult.Text = "SQL_BIG_RESULT";
            this.cbBigResult.UseVisualStyleBackColor = true;
            // 
            // cbStraightJoin
            // 
            this.cbStraightJoin.AutoSize = true;
            this.cbStraightJoin.Location = new System.Drawing.Point(9, 42);
            this.cbStraightJoin.Name = "cbStraightJoin";
            this.cbStraightJoin.Size = new System.Drawing.Size(111, 17);
            this.cbStraightJoin.TabIndex = 1;
            this.cbStraightJoin.Text = "STRAIGHT_JOIN";
            this.cbStraightJoin.UseVisualStyleBackColor = true;
            // 
            // cbHighPriority
            // 
            this.cbHighPriority.AutoSize = true;
            this.cbHighPriority.Location = new System.Drawing.Point(9, 19);
            this.cbHighPriority.Name = "cbHighPriority";
            this.cbHighPriority.Size = new System.Drawing.Size(110, 17);
            this.cbHighPriority.TabIndex = 0;
            this.cbHighPriority.Text = "HIGH_PRIORITY";
            this.cbHighPriority.UseVisualStyleBackColor = true;
            // 
            // pageSelectInto
            // 
            this.pageSelectInto.Controls.Add(this.groupBox4);
            this.pageSelectInto.Controls.Add(this.groupBox3);
            this.pageSelectInto.Controls.Add(this.rbOutFile);
            this.pageSelectInto.Controls.Add(this.rbDumpFile);
            this.pageSelectInto.Controls.Add(this.eFileName);
            this.pageSelectInto.Controls.Add(this.cbInto);
            this.pageSelectInto.Location = new System.Drawing.Point(4, 22);
            this.pageSelectInto.Name = "pageSelectInto";
            this.pageSelectInto.Padding = new System.Windows.Forms.Padding(3);
            this.pageSelectInto.Size = new System.Drawing.Size(470, 257);
            this.pageSelectInto.TabIndex = 1;
            this.pageSelectInto.Text = "INTO Clause";
            this.pageSelectInto.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.eRTerm);
            this.groupBox4.Controls.Add(this.cbRTerminated);
            this.groupBox4.Controls.Add(this.eRStart);
            this.groupBox4.Controls.Add(this.cbRStarting);
            this.groupBox4.Location = new System.Drawing.Point(112, 178);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(352, 73);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "LINES";
            // 
            // eRTerm
            // 
            this.eRTerm.Location = new System.Drawing.Point(129, 40);
            this.eRTerm.Name = "eRTerm";
            this.eRTerm.Size = new System.Drawing.Size(42, 20);
            this.eRTerm.TabIndex = 9;
            this.eRTerm.Text = "\\n";
            // 
            // cbRTerminated
            // 
            this.cbRTerminated.AutoSize = true;
            this.cbRTerminated.Location = new System.Drawing.Point(9, 42);
            this.cbRTerminated.Name = "cbRTerminated";
            this.cbRTerminated.Size = new System.Drawing.Size(114, 17);
            this.cbRTerminated.TabIndex = 8;
            this.cbRTerminated.Text = "TERMINATED BY";
            this.cbRTerminated.UseVisualStyleBackColor = true;
            this.cbRTerminated.CheckedChanged += new System.EventHandler(this.cbRTerminated_CheckedChanged);
            // 
            // eRStart
            // 
            this.eRStart.Location = new System.Drawing.Point(129, 17);
            this.eRStart.Name = "eRStart";
            this.eRStart.Size = new System.Drawing.Size(42, 20);
            this.eRStart.TabIndex = 7;
            // 
            // cbRStarting
            // 
            this.cbRStarting.AutoSize = true;
            this.cbRStarting.Location = new System.Drawing.Point(9, 19);
            this.cbRStarting.Name = "cbRStarting";
            this.cbRStarting.Size = new System.Drawing.Size(98, 17);
            this.cbRStarting.TabIndex = 7;
            this.cbRStarting.Text = "STARTING BY";
            this.cbRStarting.UseVisualStyleBackColor = true;
            this.cbRStarting.CheckedChanged += new System.EventHandler(this.cbRStarting_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.eFEsc);
            this.groupBox3.Controls.Add(this.cbFEscaped);
            this.groupBox3.Controls.Add(this.cbFEnclosedOpt);
            this.groupBox3.Controls.Add(this.eFEnc);
            this.groupBox3.Controls.Add(this.cbFEnclosed);
            this.groupBox3.Controls.Add(this.eFTerm);
            this.groupBox3.Controls.Add(this.cbFTerminated);
            this.groupBox3.Location = new System.Drawing.Point(112, 78);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(352, 94);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "FIELDS";
            // 
            // eFEsc
            // 
            this.eFEsc.Location = new System.Drawing.Point(129, 63);
            this.eFEsc.Name = "eFEsc";
            this.eFEsc.Size = new System.Drawing.Size(42, 20);
            this.eFEsc.TabIndex = 6;
            this.eFEsc.Text = "\\\\";
            // 
            // cbFEscaped
            // 
            this.cbFEscaped.AutoSize = true;
            this.cbFEscaped.Location = new System.Drawing.Point(9, 65);
            this.cbFEscaped.Name = "cbFEscaped";
            this.cbFEscaped.Size = new System.Drawing.Size(93, 17);
            this.cbFEscaped.TabIndex = 5;
            this.cbFEscaped.Text = "ESCAPED BY";
            this.cbFEscaped.UseVisualStyleBackColor = true;
            this.cbFEscaped.CheckedChanged += new System.EventHandler(this.cbFEscaped_CheckedChanged);
            // 
            // cbFEnclosedOpt
            // 
            this.cbFEnclosedOpt.AutoSize = true;
            this.cbFEnclosedOpt.Location = new System.Drawing.Point(177, 42);
            this.cbFEnclosedOpt.Name = "cbFEnclosedOpt";
            this.cbFEnclosedOpt.Size = new System.Drawing.Size(93, 17);
            this.cbFEnclosedOpt.TabIndex = 4;
            this.cbFEnclosedOpt.Text = "OPTIONALLY";
            this.cbFEnclosedOpt.UseVisualStyleBackColor = true;
            // 
            // eFEnc
            // 
            this.eFEnc.Location = new System.Drawing.Point(129, 40);
            this.eFEnc.Name = "eFEnc";
            this.eFEnc.Size = new System.Drawing.Size(42, 20);
            this.eFEnc.TabIndex = 3;
            // 
            // cbFEnclosed
            // 
            this.cbFEnclosed.AutoSize = true;
            this.cbFEnclosed.Location = new System.Drawing.Point(9, 42);
            this.cbFEnclosed.Name = "cbFEnclosed";
            this.cbFEnclosed.Size = new System.Drawing.Size(101, 17);
            this.cbFEnclosed.TabIndex = 2;
            this.cbFEnclosed.Text = "ENCLOSED BY";
            this.cbFEnclosed.UseVisualStyleBackColor = true;
            this.cbFEnclosed.CheckedChanged += new System.EventHandler(this.cbFEnclosed_CheckedChanged);
            // 
            // eFTerm
            // 
            this.eFTerm.Location = new System.Drawing.Point(129, 17);
            this.eFTerm.Name = "eFTerm";
            this.eFTerm.Size = new System.Drawing.Size(42, 20);
            this.eFTerm.TabIndex = 1;
            this.eFTerm.Text = "\\t";
            // 
            // cbFTerminated
            // 
            this.cbFTerminated.AutoSize = true;
            this.cbFTerminated.Location = new System.Drawing.Point(9, 19);
            this.cbFTerminated.Name = "cbFTerminated";
            this.cbFTerminated.Size = new System.Drawing.Size(114, 17);
            this.cbFTerminated.TabIndex = 0;
            this.cbFTerminated.Text = "TERMINATED BY";
            this.cbFTerminated.UseVisualStyleBackColor = true;
            this.cbFTerminated.CheckedChanged += new System.EventHandler(this.cbFTerminated_CheckedChanged);
            // 
            // rbOutFile
            // 
            this.rbOutFile.AutoSize = true;
            this.rbOutFile.Checked = true;
            this.rbOutFile.Location = new System.Drawing.Point(112, 55);
            this.rbOutFile.Name = "rbOutFile";
            this.rbOutFile.Size = new System.Drawing.Size(70, 17);
            this.rbOutFile.TabIndex = 3;
            this.rbOutFile.TabStop = true;
            this.rbOutFile.Text = "OUTFILE";
            this.rbOutFile.UseVisualStyleBackColor = true;
            this.rbOutFile.CheckedChanged += new System.EventHandler(this.rbOutFile_CheckedChanged);
            // 
            // rbDumpFile
            // 
            this.rbDumpFile.AutoSize = true;
            this.rbDumpFile.Location = new System.Drawing.Point(27, 55);
            this.rbDumpFile.Name = "rbDumpFile";
            this.rbDumpFile.Size = new System.Drawing.Size(79, 17);
            this.rbDumpFile.TabIndex = 2;
            this.rbDumpFile.Text = "DUMPFILE";
            this.rbDumpFile.UseVisualStyleBackColor = true;
            // 
            // eFileName
            // 
            this.eFileName.Location = new System.Drawing.Point(27, 29);
            this.eFileName.Name = "eFileName";
            this.eFileName.Size = new System.Drawing.Size(435, 20);
            this.eFileName.TabIndex = 1;
            this.eFileName.Text = "filename.dat";
            // 
            // cbInto
            // 
            this.cbInto.AutoSize = true;
            this.cbInto.Location = new System.Drawing.Point(8, 6);
            this.cbInto.Name = "cbInto";
            this.cbInto.Size = new System.Drawing.Size(52, 17);
            this.cbInto.TabIndex = 0;
            this.cbInto.Text = "INTO";
            this.cbInto.UseVisualStyleBackColor = true;
            this.cbInto.CheckedChanged += new System.EventHandler(this.cbInto_CheckedChanged);
            // 
            // pageLock
            // 
            this.pageLock.Controls.Add(this.groupBox6);
            this.pageLock.Controls.Add(this.groupBox5);
            this.pageLock.Location = new System.Drawing.Point(4, 22);
            this.pageLock.Name = "pageLock";
            this.pageLock.Padding = new System.Windows.Forms.Padding(3);
            this.pageLock.Size = new System.Drawing.Size(470, 257);
            this.pageLock.TabIndex = 2;
            this.pageLock.Text = "LIMIT && LOCK";
            this.pageLock.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.rbLockInShareMode);
            this.groupBox6.Controls.Add(this.rbLockForUpdate);
            this.groupBox6.Controls.Add(this.cbLock);
            this.groupBox6.Location = new System.Drawing.Point(6, 60);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(458, 48);
            this.groupBox6.TabIndex = 4;
            this.groupBox6.TabStop = false;
            // 
            // rbLockInShareMode
            // 
            this.rbLockInShareMode.AutoSize = true;
            this.rbLockInShareMode.Location = new System.Drawing.Point(169, 18);
            this.rbLockInShareMode.Name = "rbLockInShareMode";
            this.rbLockInShareMode.Size = new System.Drawing.Size(111, 17);
            this.rbLockInShareMode.TabIndex = 2;
            this.rbLockInShareMode.TabStop = true;
            this.rbLockInShareMode.Text = "IN SHARE MODE";
            this.rbLockInShareMode.UseVisualStyleBackColor = true;
            // 
            // rbLockForUpdate
            // 
            this.rbLockForUpdate.AutoSize = true;
            this.rbLockForUpdate.Location = new System.Drawing.Point(69, 18);
            this.rbLockForUpdate.Name = "rbLockForUpdate";
            this.rbLockForUpdate.Size = new System.Drawing.Size(94, 17);
            this.rbLockForUpdate.TabIndex = 1;
            this.rbLockForUpdate.TabStop = true;
            this.rbLockForUpdate.Text = "FOR UPDATE";
            this.rbLockForUpdate.UseVisualStyleBackColor = true;
            // 
            // cbLock
            // 
            this.cbLock.AutoSize = true;
            this.cbLock.Location = new System.Drawing.Point(9, 19);
            this.cbLock.Name = "cbLock";
            this.cbLock.Size = new System.Drawing.Size(54, 17);
            this.cbLock.TabIndex = 0;
            this.cbLock.Text = "LOCK";
            this.cbLock.UseVisualStyleBackColor = true;
            this.cbLock.CheckedChanged += new System.EventHandler(this.cbLock_CheckedChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.eOffset);
            this.groupBox5.Controls.Add(this.cbOffset);
            this.groupBox5.Controls.Add(this.eLimit);
            this.groupBox5.Controls.Add(this.cbLimit);
            this.groupBox5.Location = new System.Drawing.Point(6, 6);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(458, 48);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            // 
            // eOffset
            // 
            this.eOffset.Location = new System.Drawing.Point(222, 17);
            this.eOffset.Name = "eOffset";
            this.eOffset.Size = new System.Drawing.Size(68, 20);
            this.eOffset.TabIndex = 3;
            this.eOffset.Text = "0";
            // 
            // cbOffset
            // 
            this.cbOffset.AutoSize = true;
            this.cbOffset.Location = new System.Drawing.Point(149, 19);
            this.cbOffset.Name = "cbOffset";
            this.cbOffset.Size = new System.Drawing.Size(67, 17);
            this.cbOffset.TabIndex = 2;
            this.cbOffset.Text = "OFFSET";
            this.cbOffset.UseVisualStyleBackColor = true;
            this.cbOffset.CheckedChanged += new System.EventHandler(this.cbOffset_CheckedChanged);
            // 
            // eLimit
            // 
            this.eLimit.Location = new System.Drawing.Point(69, 17);
            this.eLimit.Name = "eLimit";
            this.eLimit.Size = new System.Drawing.Size(68, 20);
            this.eLimit.TabIndex = 1;
            this.eLimit.Text = "0";
            // 
            // cbLimit
            // 
            this.cbLimit.AutoSize = true;
            this.cbLimit.Location = new System.Drawing.Point(9, 19);
            this.cbLimit.Name = "cbLimit";
            this.cbLimit.Size = new System.Drawing.Size(54, 17);
            this.cbLimit.TabIndex = 0;
            this.cbLimit.Text = "LIMIT";
            this.cbLimit.UseVisualStyleBackColor = true;
            this.cbLimit.CheckedChanged += new System.EventHandler(this.cbLimit_CheckedChanged);
            // 
            // QueryPropertiesMySQLForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(478, 326);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "QueryPropertiesMySQLForm";
            this.Text = "Query Properties";
            this.panel1.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.pageOptions.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pageSelectInto.ResumeLayout(false);
            this.pageSelectInto.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.pageLock.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Fills the controls from the edited query. After each checkbox or radio button is
        /// assigned, its handler is called directly, so Enabled states match the loaded values even
        /// when Checked did not change. Parents are set before children because child handlers read
        /// the parent's Enabled state.
        /// </summary>
        protected override void LoadProps()
        {
            base.LoadProps();

            // These casts throw InvalidCastException unless obj is a UnionSubQuery whose select
            // and GROUP BY extenders are the MySQL types.
            usq = (UnionSubQuery)obj;
            // q is only an intermediate step to its extender and is not used by SaveProps.
            q = usq.QueryAST;
            e = (MySQLSubQuerySelectExpressionExtender)q.Extender;
            ge = (MySQLGroupByListExtender)usq.CriteriaList.GroupByAST.Extender;

            // Each test masks Options with one flag and compares the result to that flag. For
            // example, Options = HighPriority | StraightJoin checks exactly those two boxes and
            // leaves the other four unchecked.
            cbHighPriority.Checked = (e.Options & MySQLSubQuerySelectOption.HighPriority) ==
                MySQLSubQuerySelectOption.HighPriority;
            cbStraightJoin.Checked = (e.Options & MySQLSubQuerySelectOption.StraightJoin) ==
                MySQLSubQuerySelectOption.StraightJoin;
            cbSmallResult.Checked = (e.Options & MySQLSubQuerySelectOption.SQLSmallResult) ==
                MySQLSubQuerySelectOption.SQLSmallResult;
            cbBigResult.Checked = (e.Options & MySQLSubQuerySelectOption.SQLBigResult) ==
                MySQLSubQuerySelectOption.SQLBigResult;
            cbBufferResult.Checked = (e.Options & MySQLSubQuerySelectOption.SQLBufferResult) ==
                MySQLSubQuerySelectOption.SQLBufferResult;
            cbCalcFoundRows.Checked = (e.Options & MySQLSubQuerySelectOption.SQLCalcFoundRows) ==
                MySQLSubQuerySelectOption.SQLCalcFoundRows;
            // The value is still loaded above and written in SaveProps while the box is disabled,
            // so an existing flag is kept on older servers.
            cbCalcFoundRows.Enabled = ((MySQLSyntaxProvider)SQLContext.SyntaxProvider).ServerVersionInt > 40000;

            // The cache option counts as on when either cache flag is present.
            cbCacheOp.Checked = ((e.Options & MySQLSubQuerySelectOption.SQLNoCache) == MySQLSubQuerySelectOption.SQLNoCache) ||
                ((e.Options & MySQLSubQuerySelectOption.SQLCache) == MySQLSubQuerySelectOption.SQLCache);
            // Setting Checked to the value it already holds raises no CheckedChanged event, so the
            // handler is called directly to bring the radio buttons' Enabled state in line with
            // the loaded value.
            cbCacheOp_CheckedChanged(this, EventArgs.Empty);
            if (cbCacheOp.Checked)
            {
                // If both cache flags are set, SQL_CACHE wins. Checking rbNoCache unchecks rbCache
                // because they share a container.
                rbCache.Checked = (e.Options & MySQLSubQuerySelectOption.SQLCache) == MySQLSubQuerySelectOption.SQLCache;
                if (!rbCache.Checked)
                    rbNoCache.Checked = (e.Options & MySQLSubQuerySelectOption.SQLNoCache) == MySQLSubQuerySelectOption.SQLNoCache;
            }

            cbInto.Checked = e.IntoFile != null;
            // When IntoFile is null this call disables OUTFILE, DUMPFILE and the file name, and
            // through rbOutFile's handler disables every FIELDS and LINES control.
            cbInto_CheckedChanged(this, EventArgs.Empty);
            if (cbInto.Checked)
            {
                if (e.IntoFile is MySQLSelectIntoOutfile)
                {
                    rbOutFile.Checked = true;
                    // If rbOutFile was already checked no event fires, so this direct call is what
                    // refreshes the FIELDS and LINES controls. If the event did fire, the handler
                    // simply runs twice with the same result.
                    rbOutFile_CheckedChanged(this, EventArgs.Empty);

                    MySQLSelectIntoOutfile ofile = (MySQLSelectIntoOutfile)e.IntoFile;
                    cbFTerminated.Checked = ofile.FieldsTerminatedBy != null;
                    if (ofile.FieldsTerminatedBy != null)
                        eFTerm.Text = ofile.FieldsTerminatedBy.Token.Trim(new char[2] { '\'', '"' });
                    else
                        eFTerm.Text = "";
                    cbFEnclosed.Checked = ofile.FieldsEnclosedBy != null;
                    if (ofile.FieldsEnclosedBy != null)
                        eFEnc.Text = ofile.FieldsEnclosedBy.Token.Trim(new char[2] { '\'', '"' });
                    else
                        eFEnc.Text = "";
                    // OPTIONALLY is loaded, and saved at 831, independently of whether ENCLOSED BY
                    // is present.
                    cbFEnclosedOpt.Checked = ofile.FieldsEnclosedByOptionally;
                    // When ESCAPED BY is absent, the escape box falls back to the designer's
                    // default text. The other FIELDS and LINES boxes are cleared instead.
                    cbFEscaped.Checked = ofile.FieldsEscapedBy != null;
                    if (ofile.FieldsEscapedBy != null)
                        eFEsc.Text = ofile.FieldsEscapedBy.Token.Trim(new char[2] { '\'', '"' });
                    else
                        eFEsc.Text = "\\\\";
                    cbRStarting.Checked = ofile.LinesStartingBy != null;
                    if (ofile.LinesStartingBy != null)
                        eRStart.Text = ofile.LinesStartingBy.Token.Trim(new char[2] { '\'', '"' });
                    else
                        eRStart.Text = "";
                    cbRTerminated.Checked = ofile.LinesTerminatedBy != null;
                    if (ofile.LinesTerminatedBy != null)
                        eRTerm.Text = ofile.LinesTerminatedBy.Token.Trim(new char[2] { '\'', '"' });
                    else
                        eRTerm.Text = "";

                    // The file name is unquoted the same way. SaveProps re-adds single quotes.
                    eFileName.Text = e.IntoFile.FileName.Token.Trim(new char[2] { '\'', '"' });                    
                }
                else
                {
                    // Selecting DUMPFILE unchecks OUTFILE. The handler call then disables the
                    // FIELDS and LINES options, which apply only to OUTFILE.
                    rbDumpFile.Checked = true;
                    rbOutFile_CheckedChanged(this, EventArgs.Empty);

                    eFileName.Text = e.IntoFile.FileName.Token.Trim(new char[2] { '\'', '"' });
                }
            }

            // WITH ROLLUP comes from the GROUP BY extender, not from the select extender.
            cbGroupByWithRollup.Checked = ge.WithRollup;

            cbLimit.Checked = (e.Limit != null);
            cbLimit_CheckedChanged(this, EventArgs.Empty);
            if (e.Limit != null)
            {
                // Shown as plain decimal text so that CheckCanClose and SaveProps can parse it
                // back with int.Parse.
                eLimit.Text = e.Limit.Limit.ToString();
                // Both offset-bearing limit types count as having an offset, and each is read
                // through its own cast.
                cbOffset.Checked = e.Limit is SQLOffsetLimit || e.Limit is SQLLimitOffset;
                // Called directly so the offset box follows the loaded state even when Checked was
                // already this value.
                cbOffset_CheckedChanged(this, EventArgs.Empty);
                if (cbOffset.Checked)
                {
                    if (e.Limit is SQLOffsetLimit)
                        eOffset.Text = ((SQLOffsetLimit)e.Limit).Offset.ToString();
                    else
                        eOffset.Text = ((SQLLimitOffset)e.Limit).Offset.ToString();
                }
            }

            // The handler call enables or disables both lock radio buttons to match the loaded
            // mode.
            cbLock.Checked = (e.Lock != MySQLSubQueryLockMode.None);
            cbLock_CheckedChanged(this, EventArgs.Empty);
            // Only one of the two radio buttons can match the loaded mode.
            if (e.Lock != MySQLSubQueryLockMode.None)
            {
                rbLockForUpdate.Checked = (e.Lock == MySQLSubQueryLockMode.ForUpdate);
                rbLockInShareMode.Checked = (e.Lock == MySQLSubQueryLockMode.LockInShare);
            }

            // The dialog always opens on the General tab, whatever tab was shown last.
            tabControl.SelectedTab = pageOptions;
        }

        /// <summary>
        /// Sets or clears only the bits of op, leaving every other option flag as it was.
        /// </summary>
        private void ProcessOption(bool b, MySQLSubQuerySelectOption op)
        {
            // Example: with Options = HighPriority | SQLCache, ProcessOption(false, SQLCache)
            // leaves HighPriority, and ProcessOption(true, SQLBigResult) gives HighPriority |
            // SQLCache | SQLBigResult.
            if (b)
                e.Options |= op;
            else
                e.Options &= ~op;
        }

        /// <summary>
        /// Writes Text wrapped in single quotes into AString, creating the token only when it is
        /// null. When Used is false, the token is set to null so its clause is dropped. It is
        /// passed by ref because the field itself may be replaced.
        /// </summary>
        private void ProcessStringLiteral(bool Used, ref AstTokenString AString, string Text)
        {
            // Example: Used true and Text "," set the token to "','". An existing token object is
            // reused and only its text replaced.
            if (Used)
            {
                if (AString == null)
                    AString = new AstTokenString(SQLContext);
                AString.Token = '\'' + Text + '\'';
            }
            else
                AString = null;
        }

        protected override void SaveProps()
        {
            base.SaveProps();

            // Each call touches only its own flag, so these six calls can run in any order.
            ProcessOption(cbHighPriority.Checked, MySQLSubQuerySelectOption.HighPriority);
            ProcessOption(cbBigResult.Checked, MySQLSubQuerySelectOption.SQLBigResult);
            ProcessOption(cbBufferResult.Checked, MySQLSubQuerySelectOption.SQLBufferResult);
            ProcessOption(cbStraightJoin.Checked, MySQLSubQuerySelectOption.StraightJoin);
            ProcessOption(cbSmallResult.Checked, MySQLSubQuerySelectOption.SQLSmallResult);
            ProcessOption(cbCalcFoundRows.Checked, MySQLSubQuerySelectOption.SQLCalcFoundRows);
            // With the cache option on, exactly one radio button is checked, so one flag is set
            // and the other cleared. With it off, both are cleared.
            if (cbCacheOp.Checked)
            {
                ProcessOption(rbCache.Checked, MySQLSubQuerySelectOption.SQLCache);
                ProcessOption(rbNoCache.Checked, MySQLSubQuerySelectOption.SQLNoCache);
            }
            else
            {
                e.Options &= ~MySQLSubQuerySelectOption.SQLCache;
                e.Options &= ~MySQLSubQuerySelectOption.SQLNoCache;
            }

            // The INTO target is rebuilt from the controls on every save. The previous OUTFILE or
            // DUMPFILE object is discarded.
            e.IntoFile = null;
            if (cbInto.Checked)
            {
                if (rbOutFile.Checked)
                {
                    // A new OUTFILE object is built, so its FIELDS and LINES tokens start unset.
                    // Each is then filled or left null by ProcessStringLiteral.
                    MySQLSelectIntoOutfile ofile = new MySQLSelectIntoOutfile(SQLContext);
                    e.IntoFile = ofile;

                    // The edit text is written as typed between single quotes. For example, the
                    // default two-character text \t becomes the token '\t'.
                    ProcessStringLiteral(cbFTerminated.Checked, ref ofile.FieldsTerminatedBy, eFTerm.Text);
                    ProcessStringLiteral(cbFEnclosed.Checked, ref ofile.FieldsEnclosedBy, eFEnc.Text);
                    ofile.FieldsEnclosedByOptionally = cbFEnclosedOpt.Checked;
                    ProcessStringLiteral(cbFEscaped.Checked, ref ofile.FieldsEscapedBy, eFEsc.Text);
                    ProcessStringLiteral(cbRStarting.Checked, ref ofile.LinesStartingBy, eRStart.Text);
                    ProcessStringLiteral(cbRTerminated.Checked, ref ofile.LinesTerminatedBy, eRTerm.Text);
                }
                else
                {
                    // DUMPFILE takes no FIELDS or LINES settings. Whatever those controls hold is
                    // ignored here.
                    e.IntoFile = new MySQLSelectIntoDumpFile(SQLContext);
                }

                // Both OUTFILE and DUMPFILE store the file name wrapped in single quotes.
                e.IntoFile.FileName = new AstTokenString(SQLContext, '\'' + eFileName.Text + '\'');
            }

            // Written unconditionally, so unchecking the box clears WITH ROLLUP on the GROUP BY
            // list.
            ge.WithRollup = cbGroupByWithRollup.Checked;

            // In the no-offset branch the exact-type check means any SQLLimitOffset or
            // SQLOffsetLimit is replaced by a plain SQLLimit. The offset is dropped rather than
            // kept.
            if (cbLimit.Checked)
            {
                if (cbOffset.Checked)
                {
                    // An offset form the query already uses, either SQLLimitOffset or
                    // SQLOffsetLimit, is kept so its syntax survives. Only a missing or plain
                    // limit is replaced with SQLLimitOffset.
                    if ((e.Limit == null) || ((!(e.Limit is SQLLimitOffset)) && (!(e.Limit is SQLOffsetLimit))))
                        e.Limit = new SQLLimitOffset(SQLContext);
                    // After the replacement above, the limit is one of the two offset types, so
                    // the cast in the else branch always matches.
                    if (e.Limit is SQLLimitOffset)
                        ((SQLLimitOffset)e.Limit).Offset = int.Parse(eOffset.Text);
                    else
                        ((SQLOffsetLimit)e.Limit).Offset = int.Parse(eOffset.Text);
                }
                else
                    if ((e.Limit == null) || (e.Limit.GetType() != typeof(SQLLimit)))
                        e.Limit = new SQLLimit(SQLContext);
                // Throws on text that is not an integer; CheckCanClose applies the same parse.
                e.Limit.Limit = int.Parse(eLimit.Text);
            }
            else
                e.Limit = null;

            if (cbLock.Checked)
            {
                // LOCK can be checked with neither radio button selected, since the designer
                // checks neither. That case saves as no lock.
                if (rbLockForUpdate.Checked)
                    e.Lock = MySQLSubQueryLockMode.ForUpdate;
                else if (rbLockInShareMode.Checked)
                    e.Lock = MySQLSubQueryLockMode.LockInShare;
                else
                    e.Lock = MySQLSubQueryLockMode.None;
            }
            else
                e.Lock = MySQLSubQueryLockMode.None;
        }

        /// <summary>
        /// The parse results are discarded. The calls exist only to throw FormatException or
        /// OverflowException for text that SaveProps would also fail to parse. Negative numbers
        /// pass.
        /// </summary>
        protected override void CheckCanClose()
        {
            base.CheckCanClose();

            if (cbLimit.Checked)
            {
                int.Parse(eLimit.Text);
                // The offset text is checked only while LIMIT is on, matching SaveProps, which
                // ignores OFFSET otherwise.
                if (cbOffset.Checked)
                    int.Parse(eOffset.Text);
            }
        }

        /// <summary>
        /// Disabling the radio buttons keeps their Checked values. SaveProps clears both cache
        /// flags while the box is off, whatever they show.
        /// </summary>
        private void cbCacheOp_CheckedChanged(object sender, EventArgs e)
        {
            rbCache.Enabled = cbCacheOp.Checked;
            rbNoCache.Enabled = cbCacheOp.Checked;
        }

        /// <summary>
        /// Top of the INTO chain. It is called both as an event handler and directly from
        /// LoadProps.
        /// </summary>
        private void cbInto_CheckedChanged(object sender, EventArgs e)
        {
            rbOutFile.Enabled = cbInto.Checked;
            rbDumpFile.Enabled = cbInto.Checked;
            // Changing Enabled raises no CheckedChanged, so the FIELDS and LINES controls, which
            // depend on rbOutFile.Enabled, are refreshed by hand.
            rbOutFile_CheckedChanged(this, EventArgs.Empty);
            eFileName.Enabled = cbInto.Checked;
        }

        /// <summary>
        /// Runs as an event and also directly from rbOutFile's handler after that handler changes
        /// this checkbox's Enabled state.
        /// </summary>
        private void cbFTerminated_CheckedChanged(object sender, EventArgs e)
        {
            // Requiring Enabled as well as Checked means the box is disabled whenever any control
            // above it in the chain (INTO, OUTFILE) is turned off.
            eFTerm.Enabled = cbFTerminated.Checked && cbFTerminated.Enabled;
        }

        /// <summary>
        /// OPTIONALLY is enabled only together with the ENCLOSED BY text box, but its Checked value
        /// is kept and saved even while it is disabled.
        /// </summary>
        private void cbFEnclosed_CheckedChanged(object sender, EventArgs e)
        {
            eFEnc.Enabled = cbFEnclosed.Checked && cbFEnclosed.Enabled;
            cbFEnclosedOpt.Enabled = cbFEnclosed.Checked && cbFEnclosed.Enabled;
        }

        /// <summary>
        /// Follows the same Checked-and-Enabled rule as the other FIELDS boxes.
        /// </summary>
        private void cbFEscaped_CheckedChanged(object sender, EventArgs e)
        {
            eFEsc.Enabled = cbFEscaped.Checked && cbFEscaped.Enabled;
        }

        /// <summary>
        /// Enables the FIELDS and LINES checkboxes only when OUTFILE is selected and INTO is on.
        /// Choosing DUMPFILE unchecks rbOutFile, which raises this handler, so no separate DUMPFILE
        /// handler is needed.
        /// </summary>
        private void rbOutFile_CheckedChanged(object sender, EventArgs e)
        {
            // Each Enabled change below is followed by that checkbox's handler, because its edit
            // box depends on the checkbox's own Enabled state and would otherwise stay stale.
            cbFTerminated.Enabled = rbOutFile.Checked && rbOutFile.Enabled;
            cbFTerminated_CheckedChanged(this, EventArgs.Empty);
            cbFEnclosed.Enabled = rbOutFile.Checked && rbOutFile.Enabled;
            cbFEnclosed_CheckedChanged(this, EventArgs.Empty);
            cbFEscaped.Enabled = rbOutFile.Checked && rbOutFile.Enabled;
            cbFEscaped_CheckedChanged(this, EventArgs.Empty);
            cbRStarting.Enabled = rbOutFile.Checked && rbOutFile.Enabled;
            cbRStarting_CheckedChanged(this, EventArgs.Empty);
            cbRTerminated.Enabled = rbOutFile.Checked && rbOutFile.Enabled;
            cbRTerminated_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The STARTING BY text box is enabled only while its checkbox is both checked and enabled.
        /// </summary>
        private void cbRStarting_CheckedChanged(object sender, EventArgs e)
        {
            eRStart.Enabled = cbRStarting.Checked && cbRStarting.Enabled;
        }

        /// <summary>
        /// The LINES TERMINATED BY text box follows the same rule.
        /// </summary>
        private void cbRTerminated_CheckedChanged(object sender, EventArgs e)
        {
            eRTerm.Enabled = cbRTerminated.Checked && cbRTerminated.Enabled;
        }

        /// <summary>
        /// The limit box and the OFFSET checkbox follow LIMIT. The offset box is then refreshed
        /// because it depends on cbOffset.Enabled.
        /// </summary>
        private void cbLimit_CheckedChanged(object sender, EventArgs e)
        {
            eLimit.Enabled = cbLimit.Checked;
            cbOffset.Enabled = cbLimit.Checked;
            cbOffset_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// With LIMIT off, cbOffset is disabled, so the offset box stays disabled even if OFFSET
        /// remains checked.
        /// </summary>
        private void cbOffset_CheckedChanged(object sender, EventArgs e)
        {
            eOffset.Enabled = cbOffset.Checked && cbOffset.Enabled;
        }

        /// <summary>
        /// The lock radio buttons keep their Checked state while disabled. SaveProps stores no lock
        /// when LOCK is unchecked.
        /// </summary>
        private void cbLock_CheckedChanged(object sender, EventArgs e)
        {
            rbLockForUpdate.Enabled = cbLock.Checked;
            rbLockInShareMode.Enabled = cbLock.Checked;
        }
    }
}
