namespace O.Menu.Manage.ValuationImport
{
	partial class SetTemplatePanel
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 组件设计器生成的代码

		private void InitializeComponent()
		{
			this.gcSelectTemplate = new O.BizControl.GridControls.OGridControl();
			this.gvSelectTemplate = new O.BizControl.GridControls.OGridView();
			this.oPnlBtn = new O.BizControl.BaseControl.OPanel();
			this.btnSetTemplate = new O.BizControl.BaseControl.OFlatButton();
			this.oSeparateLabel3 = new O.BizControl.BaseControl.OSeparateLabel();
			this.oPnlAll = new O.BizControl.BaseControl.OPanel();
			this.oSeparateLabel2 = new O.BizControl.BaseControl.OSeparateLabel();
			this.oPnlRight = new O.BizControl.BaseControl.OPanel();
			this.oPnlLeft = new O.BizControl.BaseControl.OPanel();
			this.gc_company = new O.BizControl.GridControls.OGridControl();
			this.gv_company = new O.BizControl.GridControls.OGridView();
			this.oPnlSearch = new O.BizControl.BaseControl.OPanel();
			this.SearchBox_company = new O.BizControl.BaseControl.OSearchBox();
			((System.ComponentModel.ISupportInitialize)(this.gcSelectTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvSelectTemplate)).BeginInit();
			this.oPnlBtn.SuspendLayout();
			this.oPnlAll.SuspendLayout();
			this.oPnlRight.SuspendLayout();
			this.oPnlLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gc_company)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gv_company)).BeginInit();
			this.oPnlSearch.SuspendLayout();
			this.SuspendLayout();
			// 
			// gcSelectTemplate
			// 
			this.gcSelectTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gcSelectTemplate.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gcSelectTemplate.Location = new System.Drawing.Point(0, 40);
			this.gcSelectTemplate.MainView = this.gvSelectTemplate;
			this.gcSelectTemplate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gcSelectTemplate.Name = "gcSelectTemplate";
			this.gcSelectTemplate.Size = new System.Drawing.Size(979, 721);
			this.gcSelectTemplate.TabIndex = 0;
			this.gcSelectTemplate.UseDisabledStatePainter = false;
			this.gcSelectTemplate.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvSelectTemplate});
			// 
			// gvSelectTemplate
			// 
			this.gvSelectTemplate.GridControl = this.gcSelectTemplate;
			this.gvSelectTemplate.GridViewName = "gvSelectTemplate";
			this.gvSelectTemplate.Name = "gvSelectTemplate";
			this.gvSelectTemplate.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gvSelectTemplate.RefreshDataAction = null;
			this.gvSelectTemplate.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gvTemplate_CustomColumnDisplayText);
			this.gvSelectTemplate.DoubleClick += new System.EventHandler(this.gvTemplate_DoubleClick);
			// 
			// oPnlBtn
			// 
			this.oPnlBtn.BackColorStyle = O.BizControl.BaseControl.PnlBackColorEnum.Content;
			this.oPnlBtn.Controls.Add(this.btnSetTemplate);
			this.oPnlBtn.Controls.Add(this.oSeparateLabel3);
			this.oPnlBtn.Dock = System.Windows.Forms.DockStyle.Top;
			this.oPnlBtn.Location = new System.Drawing.Point(0, 0);
			this.oPnlBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.oPnlBtn.Name = "oPnlBtn";
			this.oPnlBtn.Size = new System.Drawing.Size(979, 40);
			this.oPnlBtn.TabIndex = 1;
			// 
			// btnSetTemplate
			// 
			this.btnSetTemplate.ButtonStyleEx = O.BizControl.BaseControl.FlatButtonStyleEx.Primary;
			this.btnSetTemplate.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 10F);
			this.btnSetTemplate.Location = new System.Drawing.Point(13, 5);
			this.btnSetTemplate.Name = "btnSetTemplate";
			this.btnSetTemplate.Size = new System.Drawing.Size(75, 30);
			this.btnSetTemplate.TabIndex = 16;
			this.btnSetTemplate.Text = "设置模板";
			this.btnSetTemplate.Click += new System.EventHandler(this.btnSetTemplate_Click);
			// 
			// oSeparateLabel3
			// 
			this.oSeparateLabel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.oSeparateLabel3.Location = new System.Drawing.Point(0, 39);
			this.oSeparateLabel3.Name = "oSeparateLabel3";
			this.oSeparateLabel3.Size = new System.Drawing.Size(979, 1);
			this.oSeparateLabel3.TabIndex = 15;
			this.oSeparateLabel3.UseBorderColorStyle = true;
			// 
			// oPnlAll
			// 
			this.oPnlAll.BackColorStyle = O.BizControl.BaseControl.PnlBackColorEnum.Content;
			this.oPnlAll.Controls.Add(this.oSeparateLabel2);
			this.oPnlAll.Controls.Add(this.oPnlRight);
			this.oPnlAll.Controls.Add(this.oPnlLeft);
			this.oPnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
			this.oPnlAll.Location = new System.Drawing.Point(0, 0);
			this.oPnlAll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.oPnlAll.Name = "oPnlAll";
			this.oPnlAll.Size = new System.Drawing.Size(1177, 761);
			this.oPnlAll.TabIndex = 2;
			// 
			// oSeparateLabel2
			// 
			this.oSeparateLabel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.oSeparateLabel2.Location = new System.Drawing.Point(198, 0);
			this.oSeparateLabel2.Name = "oSeparateLabel2";
			this.oSeparateLabel2.SeparateDirection = O.BizControl.BaseControl.SeparateDirection.Vertical;
			this.oSeparateLabel2.Size = new System.Drawing.Size(1, 761);
			this.oSeparateLabel2.TabIndex = 2;
			this.oSeparateLabel2.UseBorderColorStyle = true;
			// 
			// oPnlRight
			// 
			this.oPnlRight.BackColorStyle = O.BizControl.BaseControl.PnlBackColorEnum.Content;
			this.oPnlRight.Controls.Add(this.gcSelectTemplate);
			this.oPnlRight.Controls.Add(this.oPnlBtn);
			this.oPnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.oPnlRight.Location = new System.Drawing.Point(198, 0);
			this.oPnlRight.Name = "oPnlRight";
			this.oPnlRight.Size = new System.Drawing.Size(979, 761);
			this.oPnlRight.TabIndex = 2;
			// 
			// oPnlLeft
			// 
			this.oPnlLeft.BackColorStyle = O.BizControl.BaseControl.PnlBackColorEnum.Content;
			this.oPnlLeft.Controls.Add(this.gc_company);
			this.oPnlLeft.Controls.Add(this.oPnlSearch);
			this.oPnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.oPnlLeft.Location = new System.Drawing.Point(0, 0);
			this.oPnlLeft.Name = "oPnlLeft";
			this.oPnlLeft.Size = new System.Drawing.Size(198, 761);
			this.oPnlLeft.TabIndex = 1;
			// 
			// gc_company
			// 
			this.gc_company.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gc_company.Location = new System.Drawing.Point(0, 47);
			this.gc_company.MainView = this.gv_company;
			this.gc_company.Name = "gc_company";
			this.gc_company.Size = new System.Drawing.Size(198, 714);
			this.gc_company.TabIndex = 1;
			this.gc_company.UseDisabledStatePainter = false;
			this.gc_company.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gv_company});
			// 
			// gv_company
			// 
			this.gv_company.GridControl = this.gc_company;
			this.gv_company.GridViewName = "gv_company";
			this.gv_company.Name = "gv_company";
			this.gv_company.OptionsView.ShowColumnHeaders = false;
			this.gv_company.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gv_company.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gv_company.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gv_company.RefreshDataAction = null;
			this.gv_company.ImageCellCustomImage += new System.EventHandler<O.BizControl.GridControls.ImageCellCustomImageArgs>(this.gv_company_ImageCellCustomImage);
			this.gv_company.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gv_company_FocusedRowChanged);
			// 
			// oPnlSearch
			// 
			this.oPnlSearch.BackColorStyle = O.BizControl.BaseControl.PnlBackColorEnum.Content;
			this.oPnlSearch.Controls.Add(this.SearchBox_company);
			this.oPnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
			this.oPnlSearch.Location = new System.Drawing.Point(0, 0);
			this.oPnlSearch.Name = "oPnlSearch";
			this.oPnlSearch.Size = new System.Drawing.Size(198, 47);
			this.oPnlSearch.TabIndex = 0;
			// 
			// SearchBox_company
			// 
			this.SearchBox_company.BackColor = System.Drawing.Color.Transparent;
			this.SearchBox_company.EmptyTextTip = "搜索公司";
			this.SearchBox_company.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.SearchBox_company.Location = new System.Drawing.Point(5, 8);
			this.SearchBox_company.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.SearchBox_company.Name = "SearchBox_company";
			this.SearchBox_company.Padding = new System.Windows.Forms.Padding(1);
			this.SearchBox_company.Size = new System.Drawing.Size(182, 28);
			this.SearchBox_company.TabIndex = 0;
			this.SearchBox_company.Value = "";
			this.SearchBox_company.ValueChanged += new System.EventHandler(this.SearchBox_company_ValueChanged);
			// 
			// SetTemplatePanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.oPnlAll);
			this.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "SetTemplatePanel";
			this.Size = new System.Drawing.Size(1177, 761);
			((System.ComponentModel.ISupportInitialize)(this.gcSelectTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvSelectTemplate)).EndInit();
			this.oPnlBtn.ResumeLayout(false);
			this.oPnlAll.ResumeLayout(false);
			this.oPnlRight.ResumeLayout(false);
			this.oPnlLeft.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gc_company)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gv_company)).EndInit();
			this.oPnlSearch.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private O.BizControl.GridControls.OGridControl gcSelectTemplate;
		private O.BizControl.GridControls.OGridView gvSelectTemplate;
		private O.BizControl.BaseControl.OPanel oPnlBtn;
		private O.BizControl.BaseControl.OPanel oPnlAll;
		private O.BizControl.BaseControl.OPanel oPnlLeft;
		private O.BizControl.GridControls.OGridControl gc_company;
		private O.BizControl.GridControls.OGridView gv_company;
		private O.BizControl.BaseControl.OPanel oPnlSearch;
		private O.BizControl.BaseControl.OSearchBox SearchBox_company;
		private O.BizControl.BaseControl.OPanel oPnlRight;
		private O.BizControl.BaseControl.OSeparateLabel oSeparateLabel2;
		private O.BizControl.BaseControl.OSeparateLabel oSeparateLabel3;
		private O.BizControl.BaseControl.OFlatButton btnSetTemplate;
	}
}
