namespace DevExpress.DashboardWin.Native {
    partial class RelativeDateTimePeriodControl {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.CheckEdit ceIncludeCurrent;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lciIncludeCurrent;
        private DevExpress.XtraEditors.CheckEdit ceNext;
        private DevExpress.XtraEditors.CheckEdit ceToDate;
        private DevExpress.XtraEditors.CheckEdit ceLast;
        private DevExpress.XtraEditors.CheckEdit ceOneNext;
        private DevExpress.XtraEditors.CheckEdit ceThis;
        private DevExpress.XtraEditors.CheckEdit cePrevious;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem lciLast;
        private DevExpress.XtraLayout.LayoutControlItem lciPrevious;
        private DevExpress.XtraLayout.LayoutControlItem lciThis;
        private DevExpress.XtraLayout.LayoutControlItem lciNext;
        private DevExpress.XtraLayout.LayoutControlItem lciToDate;
        private DevExpress.XtraLayout.LayoutControlItem lciNextOne;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.SpinEdit seNext;
        private DevExpress.XtraEditors.SpinEdit seLast;
        private DevExpress.XtraLayout.LayoutControlItem lciNextPeriodCount;
        private DevExpress.XtraLayout.LayoutControlItem lciNextPeriodsCount;

        void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevExpress.DashboardWin.Native.RelativeDateTimePeriodControl));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.ceOneNext = new DevExpress.XtraEditors.CheckEdit();
            this.ceToDate = new DevExpress.XtraEditors.CheckEdit();
            this.ceThis = new DevExpress.XtraEditors.CheckEdit();
            this.seNext = new DevExpress.XtraEditors.SpinEdit();
            this.ceNext = new DevExpress.XtraEditors.CheckEdit();
            this.cePrevious = new DevExpress.XtraEditors.CheckEdit();
            this.seLast = new DevExpress.XtraEditors.SpinEdit();
            this.ceIncludeCurrent = new DevExpress.XtraEditors.CheckEdit();
            this.ceLast = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciLast = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciIncludeCurrent = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciPrevious = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciThis = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciNext = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciToDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciNextOne = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciNextPeriodCount = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciNextPeriodsCount = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceOneNext.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceToDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceThis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seNext.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceNext.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cePrevious.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seLast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceIncludeCurrent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIncludeCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPrevious)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciThis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciToDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNextOne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNextPeriodCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNextPeriodsCount)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.ceOneNext);
            this.layoutControl1.Controls.Add(this.ceToDate);
            this.layoutControl1.Controls.Add(this.ceThis);
            this.layoutControl1.Controls.Add(this.seNext);
            this.layoutControl1.Controls.Add(this.ceNext);
            this.layoutControl1.Controls.Add(this.cePrevious);
            this.layoutControl1.Controls.Add(this.seLast);
            this.layoutControl1.Controls.Add(this.ceIncludeCurrent);
            this.layoutControl1.Controls.Add(this.ceLast);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(726, 217, 879, 602);
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // ceOneNext
            // 
            resources.ApplyResources(this.ceOneNext, "ceOneNext");
            this.ceOneNext.Name = "ceOneNext";
            this.ceOneNext.Properties.Caption = resources.GetString("ceOneNext.Properties.Caption");
            this.ceOneNext.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceOneNext.StyleController = this.layoutControl1;
            // 
            // ceToDate
            // 
            resources.ApplyResources(this.ceToDate, "ceToDate");
            this.ceToDate.Name = "ceToDate";
            this.ceToDate.Properties.Caption = resources.GetString("ceToDate.Properties.Caption");
            this.ceToDate.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceToDate.StyleController = this.layoutControl1;
            // 
            // ceThis
            // 
            resources.ApplyResources(this.ceThis, "ceThis");
            this.ceThis.Name = "ceThis";
            this.ceThis.Properties.Caption = resources.GetString("ceThis.Properties.Caption");
            this.ceThis.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceThis.StyleController = this.layoutControl1;
            // 
            // seNext
            // 
            resources.ApplyResources(this.seNext, "seNext");
            this.seNext.Name = "seNext";
            this.seNext.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("seNext.Properties.Buttons"))))});
            this.seNext.Properties.IsFloatValue = false;
            this.seNext.Properties.Mask.EditMask = resources.GetString("seNext.Properties.Mask.EditMask");
            this.seNext.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.seNext.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seNext.StyleController = this.layoutControl1;
            // 
            // ceNext
            // 
            resources.ApplyResources(this.ceNext, "ceNext");
            this.ceNext.Name = "ceNext";
            this.ceNext.Properties.Caption = resources.GetString("ceNext.Properties.Caption");
            this.ceNext.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceNext.StyleController = this.layoutControl1;
            // 
            // cePrevious
            // 
            resources.ApplyResources(this.cePrevious, "cePrevious");
            this.cePrevious.Name = "cePrevious";
            this.cePrevious.Properties.Caption = resources.GetString("cePrevious.Properties.Caption");
            this.cePrevious.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.cePrevious.StyleController = this.layoutControl1;
            // 
            // seLast
            // 
            resources.ApplyResources(this.seLast, "seLast");
            this.seLast.Name = "seLast";
            this.seLast.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("seLast.Properties.Buttons"))))});
            this.seLast.Properties.IsFloatValue = false;
            this.seLast.Properties.Mask.EditMask = resources.GetString("seLast.Properties.Mask.EditMask");
            this.seLast.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.seLast.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seLast.StyleController = this.layoutControl1;
            // 
            // ceIncludeCurrent
            // 
            resources.ApplyResources(this.ceIncludeCurrent, "ceIncludeCurrent");
            this.ceIncludeCurrent.Name = "ceIncludeCurrent";
            this.ceIncludeCurrent.Properties.Caption = resources.GetString("ceIncludeCurrent.Properties.Caption");
            this.ceIncludeCurrent.StyleController = this.layoutControl1;
            // 
            // ceLast
            // 
            resources.ApplyResources(this.ceLast, "ceLast");
            this.ceLast.Name = "ceLast";
            this.ceLast.Properties.Caption = resources.GetString("ceLast.Properties.Caption");
            this.ceLast.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceLast.StyleController = this.layoutControl1;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1,
            this.lciLast,
            this.lciIncludeCurrent,
            this.lciPrevious,
            this.lciThis,
            this.lciNext,
            this.lciToDate,
            this.lciNextOne,
            this.emptySpaceItem2,
            this.lciNextPeriodCount,
            this.lciNextPeriodsCount});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 0, 8, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(483, 194);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(329, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 3, 2);
            this.emptySpaceItem1.Size = new System.Drawing.Size(149, 24);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciLast
            // 
            this.lciLast.Control = this.ceLast;
            this.lciLast.Location = new System.Drawing.Point(165, 0);
            this.lciLast.Name = "lciLast";
            this.lciLast.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 3);
            this.lciLast.Size = new System.Drawing.Size(52, 24);
            this.lciLast.TextSize = new System.Drawing.Size(0, 0);
            this.lciLast.TextVisible = false;
            // 
            // lciIncludeCurrent
            // 
            this.lciIncludeCurrent.Control = this.ceIncludeCurrent;
            this.lciIncludeCurrent.Location = new System.Drawing.Point(0, 102);
            this.lciIncludeCurrent.Name = "lciIncludeCurrent";
            this.lciIncludeCurrent.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 2, 50, 2);
            this.lciIncludeCurrent.Size = new System.Drawing.Size(478, 84);
            this.lciIncludeCurrent.TextSize = new System.Drawing.Size(0, 0);
            this.lciIncludeCurrent.TextVisible = false;
            // 
            // lciPrevious
            // 
            this.lciPrevious.Control = this.cePrevious;
            this.lciPrevious.Location = new System.Drawing.Point(0, 0);
            this.lciPrevious.Name = "lciPrevious";
            this.lciPrevious.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 3);
            this.lciPrevious.Size = new System.Drawing.Size(165, 24);
            this.lciPrevious.TextSize = new System.Drawing.Size(0, 0);
            this.lciPrevious.TextVisible = false;
            // 
            // lciThis
            // 
            this.lciThis.Control = this.ceThis;
            this.lciThis.Location = new System.Drawing.Point(0, 24);
            this.lciThis.Name = "lciThis";
            this.lciThis.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 18, 2);
            this.lciThis.Size = new System.Drawing.Size(165, 39);
            this.lciThis.TextSize = new System.Drawing.Size(0, 0);
            this.lciThis.TextVisible = false;
            // 
            // lciNext
            // 
            this.lciNext.Control = this.ceNext;
            this.lciNext.Location = new System.Drawing.Point(165, 24);
            this.lciNext.Name = "lciNext";
            this.lciNext.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 18, 2);
            this.lciNext.Size = new System.Drawing.Size(52, 39);
            this.lciNext.TextSize = new System.Drawing.Size(0, 0);
            this.lciNext.TextVisible = false;
            // 
            // lciToDate
            // 
            this.lciToDate.Control = this.ceToDate;
            this.lciToDate.Location = new System.Drawing.Point(165, 63);
            this.lciToDate.Name = "lciToDate";
            this.lciToDate.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 18, 2);
            this.lciToDate.Size = new System.Drawing.Size(313, 39);
            this.lciToDate.TextSize = new System.Drawing.Size(0, 0);
            this.lciToDate.TextVisible = false;
            // 
            // lciNextOne
            // 
            this.lciNextOne.Control = this.ceOneNext;
            this.lciNextOne.Location = new System.Drawing.Point(0, 63);
            this.lciNextOne.Name = "lciNextOne";
            this.lciNextOne.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 18, 2);
            this.lciNextOne.Size = new System.Drawing.Size(165, 39);
            this.lciNextOne.TextSize = new System.Drawing.Size(0, 0);
            this.lciNextOne.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(329, 24);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(149, 39);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciNextPeriodCount
            // 
            this.lciNextPeriodCount.Control = this.seLast;
            this.lciNextPeriodCount.Location = new System.Drawing.Point(217, 0);
            this.lciNextPeriodCount.Name = "lciNextPeriodCount";
            this.lciNextPeriodCount.Size = new System.Drawing.Size(112, 24);
            this.lciNextPeriodCount.TextSize = new System.Drawing.Size(0, 0);
            this.lciNextPeriodCount.TextVisible = false;
            // 
            // lciNextPeriodsCount
            // 
            this.lciNextPeriodsCount.Control = this.seNext;
            this.lciNextPeriodsCount.Location = new System.Drawing.Point(217, 24);
            this.lciNextPeriodsCount.Name = "lciNextPeriodsCount";
            this.lciNextPeriodsCount.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 16, 2);
            this.lciNextPeriodsCount.Size = new System.Drawing.Size(112, 39);
            this.lciNextPeriodsCount.TextSize = new System.Drawing.Size(0, 0);
            this.lciNextPeriodsCount.TextVisible = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.MinimumSize = new System.Drawing.Size(483, 194);
            this.Name = "RelativeDateTimePeriodControl";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ceOneNext.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceToDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceThis.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seNext.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceNext.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cePrevious.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seLast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceIncludeCurrent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIncludeCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPrevious)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciThis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciToDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNextOne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNextPeriodCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNextPeriodsCount)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
