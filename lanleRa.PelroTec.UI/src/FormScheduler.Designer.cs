namespace lanleRa.PelroTec.UI
{
    partial class FormScheduler
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormScheduler));
            this.cmbScheduleTask = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dateTimePickerStartTime = new System.Windows.Forms.DateTimePicker();
            this.txtTimeDummy = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.groupDaily = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownDaily = new System.Windows.Forms.NumericUpDown();
            this.groupWeekly = new System.Windows.Forms.GroupBox();
            this.chkSunday = new System.Windows.Forms.CheckBox();
            this.chkSaturday = new System.Windows.Forms.CheckBox();
            this.groupIdle = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.numericUpDownIdle = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.chkFriday = new System.Windows.Forms.CheckBox();
            this.chkThursday = new System.Windows.Forms.CheckBox();
            this.chkWednesday = new System.Windows.Forms.CheckBox();
            this.chkTuesday = new System.Windows.Forms.CheckBox();
            this.chkMonday = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDownWeekly = new System.Windows.Forms.NumericUpDown();
            this.groupMonthly = new System.Windows.Forms.GroupBox();
            this.chkDecember = new System.Windows.Forms.CheckBox();
            this.chkNovember = new System.Windows.Forms.CheckBox();
            this.chkOctober = new System.Windows.Forms.CheckBox();
            this.groupOnce = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.dateTimePickerOnce = new System.Windows.Forms.DateTimePicker();
            this.chkSeptember = new System.Windows.Forms.CheckBox();
            this.chkAugust = new System.Windows.Forms.CheckBox();
            this.chkJuly = new System.Windows.Forms.CheckBox();
            this.chkJune = new System.Windows.Forms.CheckBox();
            this.chkMay = new System.Windows.Forms.CheckBox();
            this.chkApril = new System.Windows.Forms.CheckBox();
            this.chkMarch = new System.Windows.Forms.CheckBox();
            this.chkFebuary = new System.Windows.Forms.CheckBox();
            this.chkJanuary = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbDays = new System.Windows.Forms.ComboBox();
            this.cmbWeek = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.numericUpDownMonthlyDays = new System.Windows.Forms.NumericUpDown();
            this.radioButtonThe = new System.Windows.Forms.RadioButton();
            this.radioButtonDay = new System.Windows.Forms.RadioButton();
            this.chkRunOnly = new System.Windows.Forms.CheckBox();
            this.chkEnabled = new System.Windows.Forms.CheckBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.chckRepe = new System.Windows.Forms.CheckBox();
            this.chkRepeat = new System.Windows.Forms.CheckBox();
            this.groupBoxRepeat = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.numericUpDownRepeatDuration = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.numericUpDownRepeatMinutes = new System.Windows.Forms.NumericUpDown();
            this.groupDaily.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDaily)).BeginInit();
            this.groupWeekly.SuspendLayout();
            this.groupIdle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIdle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWeekly)).BeginInit();
            this.groupMonthly.SuspendLayout();
            this.groupOnce.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonthlyDays)).BeginInit();
            this.groupBoxRepeat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRepeatDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRepeatMinutes)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbScheduleTask
            // 
            this.cmbScheduleTask.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScheduleTask.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbScheduleTask.FormattingEnabled = true;
            this.cmbScheduleTask.Items.AddRange(new object[] {
            "Daily",
            "Weekly",
            "Monthly",
            "Once",
            "At system startup",
            "At logon"});
            this.cmbScheduleTask.Location = new System.Drawing.Point(102, 33);
            this.cmbScheduleTask.Name = "cmbScheduleTask";
            this.cmbScheduleTask.Size = new System.Drawing.Size(121, 21);
            this.cmbScheduleTask.TabIndex = 7;
            this.cmbScheduleTask.SelectionChangeCommitted += new System.EventHandler(this.cmbScheduleTask_SelectionChangeCommitted);
            this.cmbScheduleTask.SelectedIndexChanged += new System.EventHandler(this.cmbScheduleTask_SelectedIndexChanged);
            // 
            // label1
            // 
            this.dexLabelProvider.SetLinkField(this.label1, "cmbScheduleTask");
            this.label1.Location = new System.Drawing.Point(9, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Schedule Task";
            // 
            // label3
            // 
            this.dexLabelProvider.SetLinkField(this.label3, "txtTimeDummy");
            this.label3.Location = new System.Drawing.Point(238, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Start Time";
            // 
            // dateTimePickerStartTime
            // 
            this.dateTimePickerStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerStartTime.Location = new System.Drawing.Point(319, 35);
            this.dateTimePickerStartTime.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerStartTime.Name = "dateTimePickerStartTime";
            this.dateTimePickerStartTime.ShowUpDown = true;
            this.dateTimePickerStartTime.Size = new System.Drawing.Size(105, 20);
            this.dateTimePickerStartTime.TabIndex = 11;
            // 
            // txtTimeDummy
            // 
            this.txtTimeDummy.BackColor = System.Drawing.SystemColors.Window;
            this.txtTimeDummy.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTimeDummy.Location = new System.Drawing.Point(322, 39);
            this.txtTimeDummy.Name = "txtTimeDummy";
            this.txtTimeDummy.Size = new System.Drawing.Size(100, 13);
            this.txtTimeDummy.TabIndex = 12;
            this.txtTimeDummy.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(this.btnSave, Microsoft.Dexterity.Shell.UI.DexButtonType.ToolbarWithSeparator);
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Image = global::lanleRa.PelroTec.UI.Properties.Resources._16_succeeded;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(-3, 0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(72, 24);
            this.btnSave.TabIndex = 13;
            this.btnSave.Text = "OK";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // groupDaily
            // 
            this.groupDaily.Controls.Add(this.label5);
            this.groupDaily.Controls.Add(this.label4);
            this.groupDaily.Controls.Add(this.numericUpDownDaily);
            this.groupDaily.Location = new System.Drawing.Point(7, 77);
            this.groupDaily.Name = "groupDaily";
            this.groupDaily.Size = new System.Drawing.Size(418, 163);
            this.groupDaily.TabIndex = 15;
            this.groupDaily.TabStop = false;
            this.groupDaily.Text = "Daily";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(121, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "day(s)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.dexLabelProvider.SetLinkField(this.label4, "txtDailyPickerDummy");
            this.label4.Location = new System.Drawing.Point(15, 27);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Every";
            // 
            // numericUpDownDaily
            // 
            this.numericUpDownDaily.Location = new System.Drawing.Point(55, 24);
            this.numericUpDownDaily.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownDaily.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownDaily.Name = "numericUpDownDaily";
            this.numericUpDownDaily.Size = new System.Drawing.Size(63, 20);
            this.numericUpDownDaily.TabIndex = 0;
            this.numericUpDownDaily.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // groupWeekly
            // 
            this.groupWeekly.Controls.Add(this.chkSunday);
            this.groupWeekly.Controls.Add(this.chkSaturday);
            this.groupWeekly.Controls.Add(this.groupIdle);
            this.groupWeekly.Controls.Add(this.chkFriday);
            this.groupWeekly.Controls.Add(this.chkThursday);
            this.groupWeekly.Controls.Add(this.chkWednesday);
            this.groupWeekly.Controls.Add(this.chkTuesday);
            this.groupWeekly.Controls.Add(this.chkMonday);
            this.groupWeekly.Controls.Add(this.label7);
            this.groupWeekly.Controls.Add(this.label6);
            this.groupWeekly.Controls.Add(this.numericUpDownWeekly);
            this.groupWeekly.Location = new System.Drawing.Point(6, 77);
            this.groupWeekly.Name = "groupWeekly";
            this.groupWeekly.Size = new System.Drawing.Size(418, 170);
            this.groupWeekly.TabIndex = 3;
            this.groupWeekly.TabStop = false;
            this.groupWeekly.Text = "Weekly";
            // 
            // chkSunday
            // 
            this.chkSunday.AutoSize = true;
            this.chkSunday.Location = new System.Drawing.Point(338, 49);
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.Size = new System.Drawing.Size(62, 17);
            this.chkSunday.TabIndex = 9;
            this.chkSunday.Text = "Sunday";
            this.chkSunday.UseVisualStyleBackColor = true;
            // 
            // chkSaturday
            // 
            this.chkSaturday.AutoSize = true;
            this.chkSaturday.Location = new System.Drawing.Point(338, 28);
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.Size = new System.Drawing.Size(68, 17);
            this.chkSaturday.TabIndex = 8;
            this.chkSaturday.Text = "Saturday";
            this.chkSaturday.UseVisualStyleBackColor = true;
            // 
            // groupIdle
            // 
            this.groupIdle.Controls.Add(this.label12);
            this.groupIdle.Controls.Add(this.numericUpDownIdle);
            this.groupIdle.Controls.Add(this.label11);
            this.groupIdle.Location = new System.Drawing.Point(0, 0);
            this.groupIdle.Name = "groupIdle";
            this.groupIdle.Size = new System.Drawing.Size(418, 170);
            this.groupIdle.TabIndex = 19;
            this.groupIdle.TabStop = false;
            this.groupIdle.Text = "Idle";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(261, 27);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(54, 13);
            this.label12.TabIndex = 2;
            this.label12.Text = "minutes(s)";
            // 
            // numericUpDownIdle
            // 
            this.numericUpDownIdle.Location = new System.Drawing.Point(211, 24);
            this.numericUpDownIdle.Name = "numericUpDownIdle";
            this.numericUpDownIdle.Size = new System.Drawing.Size(38, 20);
            this.numericUpDownIdle.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(15, 27);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(193, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Run when the system has been idle for ";
            // 
            // chkFriday
            // 
            this.chkFriday.AutoSize = true;
            this.chkFriday.Location = new System.Drawing.Point(241, 117);
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.Size = new System.Drawing.Size(54, 17);
            this.chkFriday.TabIndex = 7;
            this.chkFriday.Text = "Friday";
            this.chkFriday.UseVisualStyleBackColor = true;
            // 
            // chkThursday
            // 
            this.chkThursday.AutoSize = true;
            this.chkThursday.Location = new System.Drawing.Point(241, 94);
            this.chkThursday.Name = "chkThursday";
            this.chkThursday.Size = new System.Drawing.Size(70, 17);
            this.chkThursday.TabIndex = 6;
            this.chkThursday.Text = "Thursday";
            this.chkThursday.UseVisualStyleBackColor = true;
            // 
            // chkWednesday
            // 
            this.chkWednesday.AutoSize = true;
            this.chkWednesday.Location = new System.Drawing.Point(241, 71);
            this.chkWednesday.Name = "chkWednesday";
            this.chkWednesday.Size = new System.Drawing.Size(83, 17);
            this.chkWednesday.TabIndex = 5;
            this.chkWednesday.Text = "Wednesday";
            this.chkWednesday.UseVisualStyleBackColor = true;
            // 
            // chkTuesday
            // 
            this.chkTuesday.AutoSize = true;
            this.chkTuesday.Location = new System.Drawing.Point(241, 49);
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.Size = new System.Drawing.Size(67, 17);
            this.chkTuesday.TabIndex = 4;
            this.chkTuesday.Text = "Tuesday";
            this.chkTuesday.UseVisualStyleBackColor = true;
            // 
            // chkMonday
            // 
            this.chkMonday.AutoSize = true;
            this.chkMonday.Location = new System.Drawing.Point(241, 28);
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.Size = new System.Drawing.Size(64, 17);
            this.chkMonday.TabIndex = 3;
            this.chkMonday.Text = "Monday";
            this.chkMonday.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(146, 28);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(62, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Week(s) on";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 27);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Every";
            // 
            // numericUpDownWeekly
            // 
            this.numericUpDownWeekly.Location = new System.Drawing.Point(55, 25);
            this.numericUpDownWeekly.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownWeekly.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownWeekly.Name = "numericUpDownWeekly";
            this.numericUpDownWeekly.Size = new System.Drawing.Size(85, 20);
            this.numericUpDownWeekly.TabIndex = 0;
            this.numericUpDownWeekly.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // groupMonthly
            // 
            this.groupMonthly.Controls.Add(this.chkDecember);
            this.groupMonthly.Controls.Add(this.chkNovember);
            this.groupMonthly.Controls.Add(this.chkOctober);
            this.groupMonthly.Controls.Add(this.chkSeptember);
            this.groupMonthly.Controls.Add(this.chkAugust);
            this.groupMonthly.Controls.Add(this.chkJuly);
            this.groupMonthly.Controls.Add(this.chkJune);
            this.groupMonthly.Controls.Add(this.chkMay);
            this.groupMonthly.Controls.Add(this.chkApril);
            this.groupMonthly.Controls.Add(this.chkMarch);
            this.groupMonthly.Controls.Add(this.chkFebuary);
            this.groupMonthly.Controls.Add(this.chkJanuary);
            this.groupMonthly.Controls.Add(this.label9);
            this.groupMonthly.Controls.Add(this.cmbDays);
            this.groupMonthly.Controls.Add(this.cmbWeek);
            this.groupMonthly.Controls.Add(this.label8);
            this.groupMonthly.Controls.Add(this.numericUpDownMonthlyDays);
            this.groupMonthly.Controls.Add(this.radioButtonThe);
            this.groupMonthly.Controls.Add(this.radioButtonDay);
            this.groupMonthly.Location = new System.Drawing.Point(7, 77);
            this.groupMonthly.Name = "groupMonthly";
            this.groupMonthly.Size = new System.Drawing.Size(418, 170);
            this.groupMonthly.TabIndex = 10;
            this.groupMonthly.TabStop = false;
            this.groupMonthly.Text = "Monthly";
            // 
            // chkDecember
            // 
            this.chkDecember.AutoSize = true;
            this.chkDecember.Location = new System.Drawing.Point(326, 142);
            this.chkDecember.Name = "chkDecember";
            this.chkDecember.Size = new System.Drawing.Size(75, 17);
            this.chkDecember.TabIndex = 18;
            this.chkDecember.Text = "December";
            this.chkDecember.UseVisualStyleBackColor = true;
            // 
            // chkNovember
            // 
            this.chkNovember.AutoSize = true;
            this.chkNovember.Location = new System.Drawing.Point(326, 119);
            this.chkNovember.Name = "chkNovember";
            this.chkNovember.Size = new System.Drawing.Size(75, 17);
            this.chkNovember.TabIndex = 17;
            this.chkNovember.Text = "November";
            this.chkNovember.UseVisualStyleBackColor = true;
            // 
            // chkOctober
            // 
            this.chkOctober.AutoSize = true;
            this.chkOctober.Location = new System.Drawing.Point(326, 96);
            this.chkOctober.Name = "chkOctober";
            this.chkOctober.Size = new System.Drawing.Size(64, 17);
            this.chkOctober.TabIndex = 16;
            this.chkOctober.Text = "October";
            this.chkOctober.UseVisualStyleBackColor = true;
            // 
            // groupOnce
            // 
            this.groupOnce.Controls.Add(this.label10);
            this.groupOnce.Controls.Add(this.dateTimePickerOnce);
            this.groupOnce.Location = new System.Drawing.Point(5, 78);
            this.groupOnce.Name = "groupOnce";
            this.groupOnce.Size = new System.Drawing.Size(418, 170);
            this.groupOnce.TabIndex = 18;
            this.groupOnce.TabStop = false;
            this.groupOnce.Text = "Once";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 35);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(42, 13);
            this.label10.TabIndex = 1;
            this.label10.Text = "Run on";
            // 
            // dateTimePickerOnce
            // 
            this.dateTimePickerOnce.Location = new System.Drawing.Point(55, 31);
            this.dateTimePickerOnce.Name = "dateTimePickerOnce";
            this.dateTimePickerOnce.Size = new System.Drawing.Size(200, 20);
            this.dateTimePickerOnce.TabIndex = 0;
            // 
            // chkSeptember
            // 
            this.chkSeptember.AutoSize = true;
            this.chkSeptember.Location = new System.Drawing.Point(225, 142);
            this.chkSeptember.Name = "chkSeptember";
            this.chkSeptember.Size = new System.Drawing.Size(77, 17);
            this.chkSeptember.TabIndex = 15;
            this.chkSeptember.Text = "September";
            this.chkSeptember.UseVisualStyleBackColor = true;
            // 
            // chkAugust
            // 
            this.chkAugust.AutoSize = true;
            this.chkAugust.Location = new System.Drawing.Point(225, 119);
            this.chkAugust.Name = "chkAugust";
            this.chkAugust.Size = new System.Drawing.Size(59, 17);
            this.chkAugust.TabIndex = 14;
            this.chkAugust.Text = "August";
            this.chkAugust.UseVisualStyleBackColor = true;
            // 
            // chkJuly
            // 
            this.chkJuly.AutoSize = true;
            this.chkJuly.Location = new System.Drawing.Point(225, 96);
            this.chkJuly.Name = "chkJuly";
            this.chkJuly.Size = new System.Drawing.Size(44, 17);
            this.chkJuly.TabIndex = 13;
            this.chkJuly.Text = "July";
            this.chkJuly.UseVisualStyleBackColor = true;
            // 
            // chkJune
            // 
            this.chkJune.AutoSize = true;
            this.chkJune.Location = new System.Drawing.Point(124, 142);
            this.chkJune.Name = "chkJune";
            this.chkJune.Size = new System.Drawing.Size(49, 17);
            this.chkJune.TabIndex = 12;
            this.chkJune.Text = "June";
            this.chkJune.UseVisualStyleBackColor = true;
            // 
            // chkMay
            // 
            this.chkMay.AutoSize = true;
            this.chkMay.Location = new System.Drawing.Point(124, 119);
            this.chkMay.Name = "chkMay";
            this.chkMay.Size = new System.Drawing.Size(46, 17);
            this.chkMay.TabIndex = 11;
            this.chkMay.Text = "May";
            this.chkMay.UseVisualStyleBackColor = true;
            // 
            // chkApril
            // 
            this.chkApril.AutoSize = true;
            this.chkApril.Location = new System.Drawing.Point(124, 96);
            this.chkApril.Name = "chkApril";
            this.chkApril.Size = new System.Drawing.Size(46, 17);
            this.chkApril.TabIndex = 10;
            this.chkApril.Text = "April";
            this.chkApril.UseVisualStyleBackColor = true;
            // 
            // chkMarch
            // 
            this.chkMarch.AutoSize = true;
            this.chkMarch.Location = new System.Drawing.Point(18, 142);
            this.chkMarch.Name = "chkMarch";
            this.chkMarch.Size = new System.Drawing.Size(56, 17);
            this.chkMarch.TabIndex = 9;
            this.chkMarch.Text = "March";
            this.chkMarch.UseVisualStyleBackColor = true;
            // 
            // chkFebuary
            // 
            this.chkFebuary.AutoSize = true;
            this.chkFebuary.Location = new System.Drawing.Point(18, 119);
            this.chkFebuary.Name = "chkFebuary";
            this.chkFebuary.Size = new System.Drawing.Size(64, 17);
            this.chkFebuary.TabIndex = 8;
            this.chkFebuary.Text = "Febuary";
            this.chkFebuary.UseVisualStyleBackColor = true;
            // 
            // chkJanuary
            // 
            this.chkJanuary.AutoSize = true;
            this.chkJanuary.Location = new System.Drawing.Point(18, 96);
            this.chkJanuary.Name = "chkJanuary";
            this.chkJanuary.Size = new System.Drawing.Size(63, 17);
            this.chkJanuary.TabIndex = 7;
            this.chkJanuary.Text = "January";
            this.chkJanuary.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(228, 59);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "of the month(s)";
            // 
            // cmbDays
            // 
            this.cmbDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDays.FormattingEnabled = true;
            this.cmbDays.Items.AddRange(new object[] {
            "Monday",
            "Tuesday",
            "Wednesday",
            "Thursday",
            "Friday",
            "Saturday",
            "Sunday"});
            this.cmbDays.Location = new System.Drawing.Point(146, 55);
            this.cmbDays.Name = "cmbDays";
            this.cmbDays.Size = new System.Drawing.Size(77, 21);
            this.cmbDays.TabIndex = 5;
            // 
            // cmbWeek
            // 
            this.cmbWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWeek.FormattingEnabled = true;
            this.cmbWeek.Items.AddRange(new object[] {
            "First",
            "Second",
            "Third",
            "Fourth",
            "Last"});
            this.cmbWeek.Location = new System.Drawing.Point(68, 55);
            this.cmbWeek.Name = "cmbWeek";
            this.cmbWeek.Size = new System.Drawing.Size(72, 21);
            this.cmbWeek.TabIndex = 4;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(146, 31);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 13);
            this.label8.TabIndex = 3;
            this.label8.Text = "of the month(s)";
            // 
            // numericUpDownMonthlyDays
            // 
            this.numericUpDownMonthlyDays.Location = new System.Drawing.Point(68, 28);
            this.numericUpDownMonthlyDays.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.numericUpDownMonthlyDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMonthlyDays.Name = "numericUpDownMonthlyDays";
            this.numericUpDownMonthlyDays.Size = new System.Drawing.Size(72, 20);
            this.numericUpDownMonthlyDays.TabIndex = 2;
            this.numericUpDownMonthlyDays.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // radioButtonThe
            // 
            this.radioButtonThe.AutoSize = true;
            this.radioButtonThe.Location = new System.Drawing.Point(18, 57);
            this.radioButtonThe.Name = "radioButtonThe";
            this.radioButtonThe.Size = new System.Drawing.Size(44, 17);
            this.radioButtonThe.TabIndex = 1;
            this.radioButtonThe.TabStop = true;
            this.radioButtonThe.Text = "The";
            this.radioButtonThe.UseVisualStyleBackColor = true;
            this.radioButtonThe.CheckedChanged += new System.EventHandler(this.radioButtonThe_CheckedChanged);
            // 
            // radioButtonDay
            // 
            this.radioButtonDay.AutoSize = true;
            this.radioButtonDay.Location = new System.Drawing.Point(18, 29);
            this.radioButtonDay.Name = "radioButtonDay";
            this.radioButtonDay.Size = new System.Drawing.Size(44, 17);
            this.radioButtonDay.TabIndex = 0;
            this.radioButtonDay.TabStop = true;
            this.radioButtonDay.Text = "Day";
            this.radioButtonDay.UseVisualStyleBackColor = true;
            // 
            // chkRunOnly
            // 
            this.chkRunOnly.AutoSize = true;
            this.chkRunOnly.Location = new System.Drawing.Point(1, 1);
            this.chkRunOnly.Name = "chkRunOnly";
            this.chkRunOnly.Size = new System.Drawing.Size(122, 17);
            this.chkRunOnly.TabIndex = 17;
            this.chkRunOnly.Text = "Run only if logged in";
            this.chkRunOnly.UseVisualStyleBackColor = true;
            // 
            // chkEnabled
            // 
            this.chkEnabled.AutoSize = true;
            this.chkEnabled.Location = new System.Drawing.Point(234, 58);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Size = new System.Drawing.Size(65, 17);
            this.chkEnabled.TabIndex = 16;
            this.chkEnabled.Text = "Enabled";
            this.chkEnabled.UseVisualStyleBackColor = true;
            // 
            // txtUserName
            // 
            this.txtUserName.BackColor = System.Drawing.SystemColors.Window;
            this.txtUserName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUserName.Location = new System.Drawing.Point(104, 58);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(117, 13);
            this.txtUserName.TabIndex = 20;
            // 
            // label2
            // 
            this.dexLabelProvider.SetLinkField(this.label2, "txtUserName");
            this.label2.Location = new System.Drawing.Point(9, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Domain\\User";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label13
            // 
            this.dexLabelProvider.SetLinkField(this.label13, "txtPassword");
            this.label13.Location = new System.Drawing.Point(236, 58);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(73, 13);
            this.label13.TabIndex = 22;
            this.label13.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.BackColor = System.Drawing.SystemColors.Window;
            this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPassword.Location = new System.Drawing.Point(322, 58);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(100, 13);
            this.txtPassword.TabIndex = 23;
            // 
            // chckRepe
            // 
            this.chckRepe.AutoSize = true;
            this.chckRepe.Location = new System.Drawing.Point(57, 64);
            this.chckRepe.Name = "chckRepe";
            this.chckRepe.Size = new System.Drawing.Size(80, 17);
            this.chckRepe.TabIndex = 3;
            this.chckRepe.Text = "checkBox1";
            this.chckRepe.UseVisualStyleBackColor = true;
            // 
            // chkRepeat
            // 
            this.chkRepeat.AutoSize = true;
            this.chkRepeat.Location = new System.Drawing.Point(10, 21);
            this.chkRepeat.Name = "chkRepeat";
            this.chkRepeat.Size = new System.Drawing.Size(90, 17);
            this.chkRepeat.TabIndex = 24;
            this.chkRepeat.Text = "Repeat every";
            this.chkRepeat.UseVisualStyleBackColor = true;
            // 
            // groupBoxRepeat
            // 
            this.groupBoxRepeat.Controls.Add(this.label15);
            this.groupBoxRepeat.Controls.Add(this.numericUpDownRepeatDuration);
            this.groupBoxRepeat.Controls.Add(this.label14);
            this.groupBoxRepeat.Controls.Add(this.numericUpDownRepeatMinutes);
            this.groupBoxRepeat.Controls.Add(this.chkRepeat);
            this.groupBoxRepeat.Location = new System.Drawing.Point(6, 254);
            this.groupBoxRepeat.Name = "groupBoxRepeat";
            this.groupBoxRepeat.Size = new System.Drawing.Size(421, 53);
            this.groupBoxRepeat.TabIndex = 25;
            this.groupBoxRepeat.TabStop = false;
            this.groupBoxRepeat.Text = "Repeat";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(363, 23);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(43, 13);
            this.label15.TabIndex = 27;
            this.label15.Text = "minutes";
            // 
            // numericUpDownRepeatDuration
            // 
            this.numericUpDownRepeatDuration.Location = new System.Drawing.Point(301, 19);
            this.numericUpDownRepeatDuration.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.numericUpDownRepeatDuration.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownRepeatDuration.Name = "numericUpDownRepeatDuration";
            this.numericUpDownRepeatDuration.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownRepeatDuration.TabIndex = 26;
            this.numericUpDownRepeatDuration.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(165, 23);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(132, 13);
            this.label14.TabIndex = 25;
            this.label14.Text = "minutes, for the duration of";
            // 
            // numericUpDownRepeatMinutes
            // 
            this.numericUpDownRepeatMinutes.Location = new System.Drawing.Point(102, 18);
            this.numericUpDownRepeatMinutes.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.numericUpDownRepeatMinutes.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownRepeatMinutes.Name = "numericUpDownRepeatMinutes";
            this.numericUpDownRepeatMinutes.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownRepeatMinutes.TabIndex = 19;
            this.numericUpDownRepeatMinutes.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // FormScheduler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(435, 344);
            this.Controls.Add(this.groupBoxRepeat);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.groupOnce);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.groupMonthly);
            this.Controls.Add(this.groupDaily);
            this.Controls.Add(this.groupWeekly);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dateTimePickerStartTime);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbScheduleTask);
            this.Controls.Add(this.txtTimeDummy);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormScheduler";
            this.Text = "Schedule";
            this.Load += new System.EventHandler(this.FormScheduler_Load);
            this.groupDaily.ResumeLayout(false);
            this.groupDaily.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDaily)).EndInit();
            this.groupWeekly.ResumeLayout(false);
            this.groupWeekly.PerformLayout();
            this.groupIdle.ResumeLayout(false);
            this.groupIdle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIdle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWeekly)).EndInit();
            this.groupMonthly.ResumeLayout(false);
            this.groupMonthly.PerformLayout();
            this.groupOnce.ResumeLayout(false);
            this.groupOnce.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonthlyDays)).EndInit();
            this.groupBoxRepeat.ResumeLayout(false);
            this.groupBoxRepeat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRepeatDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRepeatMinutes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbScheduleTask;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dateTimePickerStartTime;
        private System.Windows.Forms.TextBox txtTimeDummy;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox groupDaily;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownDaily;
        private System.Windows.Forms.GroupBox groupWeekly;
        private System.Windows.Forms.CheckBox chkSunday;
        private System.Windows.Forms.CheckBox chkSaturday;
        private System.Windows.Forms.CheckBox chkFriday;
        private System.Windows.Forms.CheckBox chkThursday;
        private System.Windows.Forms.CheckBox chkWednesday;
        private System.Windows.Forms.CheckBox chkTuesday;
        private System.Windows.Forms.CheckBox chkMonday;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownWeekly;
        private System.Windows.Forms.GroupBox groupMonthly;
        private System.Windows.Forms.RadioButton radioButtonThe;
        private System.Windows.Forms.RadioButton radioButtonDay;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numericUpDownMonthlyDays;
        private System.Windows.Forms.ComboBox cmbWeek;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbDays;
        private System.Windows.Forms.CheckBox chkDecember;
        private System.Windows.Forms.CheckBox chkNovember;
        private System.Windows.Forms.CheckBox chkOctober;
        private System.Windows.Forms.CheckBox chkSeptember;
        private System.Windows.Forms.CheckBox chkAugust;
        private System.Windows.Forms.CheckBox chkJuly;
        private System.Windows.Forms.CheckBox chkJune;
        private System.Windows.Forms.CheckBox chkMay;
        private System.Windows.Forms.CheckBox chkApril;
        private System.Windows.Forms.CheckBox chkMarch;
        private System.Windows.Forms.CheckBox chkFebuary;
        private System.Windows.Forms.CheckBox chkJanuary;
        private System.Windows.Forms.GroupBox groupOnce;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DateTimePicker dateTimePickerOnce;
        private System.Windows.Forms.GroupBox groupIdle;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown numericUpDownIdle;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox chkRunOnly;
        private System.Windows.Forms.CheckBox chkEnabled;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.CheckBox chckRepe;
        private System.Windows.Forms.CheckBox chkRepeat;
        private System.Windows.Forms.GroupBox groupBoxRepeat;
        private System.Windows.Forms.NumericUpDown numericUpDownRepeatDuration;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown numericUpDownRepeatMinutes;
        private System.Windows.Forms.Label label15;
    }
}
