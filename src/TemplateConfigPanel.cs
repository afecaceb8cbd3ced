/*
 * Windows Forms control for managing import templates. A tree on the left lists templates from the
 * presenter, and two grids on the right show the subject and fund column-mapping rows of the
 * focused template. Tree events and buttons call the presenter to add, rename, delete or save
 * templates. The public view callbacks re-invoke themselves on the UI thread and refresh the tree.
 * The tree is backed by _templateDs and the grids by the two lists inside _templateParam; those
 * lists are refilled in place from TemplateCache so the grid bindings stay valid. Edit mode is
 * tracked only by btnSave's caption, which switches between "编辑" and "保存".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using O.Common.Public;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using O.Common.GlobalContext;
using HSUCF.Controls;
using O.EquityCommon;
using O.BizControl.BaseControl;
using O.BizControl.GridControls;
using O.Common.Skin;

namespace O.Menu.Manage.ValuationImport
{
	/// <summary>
	/// Implements ITemplateConfigView so that the presenter built in the constructor can call back
	/// into this control.
	/// </summary>
	[ToolboxItem(true)]
	public class TemplateConfigPanel : OUserControl, ITemplateConfigView
	{
		/// <summary>
		/// Full template list bound to the tree; RefreshTemplate clears and refills this same
		/// instance, and the search filter builds separate lists from it.
		/// </summary>
		private List<TemplateEntity> _templateDs;
		/// <summary>
		/// Stays null in the designer, which is why OnLoad returns before anything would use it.
		/// </summary>
		private TemplateConfigPresenter _pres;
		/// <summary>
		/// Its SubjectParamEntity and FundParamEntity lists are the grids' data sources; replacing
		/// the object requires rebinding both grids, as RefreshTemplate does.
		/// </summary>
		private TemplateParamEntity _templateParam;

		private IContainer components;
		private OPanel pnlButton;
		private OSeparateLabel oSeparateLabel1;
		private OFlatButton btnCancel;
		private OFlatButton btnSave;
		private OSplitter oSplitter1;
		private OPanel pnlLeft;
		private OPanel pnlTopLeft;
		private OSeparateLabel oSeparateLabel4;
		private OButton btnAdd;
		private OSearchBox searchBoxBasket;
		private OLabel lblDaoru;
		private OGridControl gcParam;
		private OGridView gvParam;
		private OPanel pnlDataSet;
		private OTreeList treelistTemplate;
		private OTreeListColumn oTreeListColumnId;
		private OTreeListColumn oTreeListColumnName;
		private OTreeListColumn oTreeListColumnOperatorCell;
		private OPanel oPanelSubject;
		private OLabelSeparatorLine OLabelSubject;
		private OPanel oPanelFund;
		private OLabelSeparatorLine oLabelSFund;
		private OGridControl gcFundParam;
		private OGridView gvFundParam;
		private OLabelNumericUpDown oLabelNumbericUpDownDataSet;
		private OPanel oPanelSp1;
		private OPanel oPanelsp2;

		public TemplateConfigPanel()
		{
			InitializeComponent();
			_templateDs = new List<TemplateEntity>();
			_templateParam = new TemplateParamEntity();
			// In design mode no presenter exists, so the control can render in the designer
			// without data access.
			if (!FormHelper.IsDesignMode())
			{
				_pres = new TemplateConfigPresenter(this);
			}
		}

		#region 事件方法

		protected override void OnLoad(EventArgs e)
		{
			if (FormHelper.IsDesignMode())
			{
				return;
			}
			base.OnLoad(e);
			// Operators whose type is not '2' can browse templates but cannot add templates, use
			// the rename/delete buttons or enter edit mode.
			if (GContext.Get<IAppSession>().OperatorInfo.OperatorType != '2')
			{
				this.btnAdd.Visible = false;
				this.btnSave.Enabled = false;
				this.treelistTemplate.ShowOperatorButton = false;
			}
			// Binds the grids to the parameter lists before the tree is filled, so a focus change
			// finds the grids already bound.
			Init();
			IsEnable(false);
			RefreshTemplate();
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			TemplateEntity templateEntity = new TemplateEntity();
			using (AddTemplateDialog addTemplateDialog = new AddTemplateDialog())
			{
				if (addTemplateDialog.ShowDialog(this.FindForm()) != DialogResult.OK)
				{
					return;
				}
				templateEntity.TemplateName = addTemplateDialog.TemplateName;
				// The name is checked only after OK; null or empty shows an error and nothing is
				// added, while a whitespace-only name passes.
				if (templateEntity.TemplateName == "" || templateEntity.TemplateName == null)
				{
					OMsgBoxUtility.ShowError(this.FindForm(), "新建的模板的模板名称不能为空！");
				}
				else if (OMsgBoxUtility.ShowConfirmYesNo(this.FindForm(), "您新建的模板中没有值！确定增加模板吗？"))
				{
					//增加模版配置
					_pres.AddTemplate(templateEntity);
					return;
				}
			}
		}

		private void treelistTemplate_OnDeleteClick(object sender, MouseEventArgs e)
		{
			DeleteTemplate();
		}

		private void treelistTemplate_OnUpdateClick(object sender, MouseEventArgs e)
		{
			ModifyTemplate();
		}

		/// <summary>
		/// Case-sensitive substring filter: "AB" matches "XABY" but not "xaby"; a blank or
		/// whitespace-only query rebinds the full list.
		/// </summary>
		private void searchBoxBasket_ValueChanged(object sender, EventArgs e)
		{
			List<TemplateEntity> result = new List<TemplateEntity>();
			string value = searchBoxBasket.Value;
			if (string.IsNullOrWhiteSpace(value))
			{
				treelistTemplate.DataSource = _templateDs;
				return;
			}

			result.Clear();
			foreach (TemplateEntity templateEntity in _templateDs)
			{
				if (templateEntity.TemplateName.Contains(value))
				{
					result.Add(templateEntity);
				}
			}
			treelistTemplate.DataSource = result;
		}

		private void treelistTemplate_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
		{
			var item = treelistTemplate.GetDataRecordByNode(treelistTemplate.FocusedNode) as TemplateEntity;
			// Nodes with TemplateId 0 are ignored, so the grids keep the previous template's rows.
			if (item != null && item.TemplateId != 0)
			{
				SetDealParam(item.TemplateId);
			}
		}

		private void treelistTemplate_SizeChanged(object sender, EventArgs e)
		{
			SizeChange();
		}

		/// <summary>
		/// Two-step button: with caption "编辑" a click only enters edit mode; with caption "保存" it
		/// validates and saves.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			TemplateEntity curTemplate = treelistTemplate.GetDataRecordByNode(treelistTemplate.FocusedNode) as TemplateEntity;
			if (curTemplate == null)
			{
				OMsgBoxUtility.ShowTips(this.FindForm(), "请选择要编辑的模板");
				return;
			}
			if (curTemplate.TemplateId <= 0)
			{
				OMsgBoxUtility.ShowTips(this.FindForm(), "请选择已创建的模板");
				return;
			}
			if (btnSave.Text == "编辑")
			{
				btnSave.Text = "保存";
				IsEnable(true);
				return;
			}

			// Validation failures return before the finally block, so edit mode stays on and the
			// user can fix the focused cell.
			if (!CheckMustField())
			{
				OMsgBoxUtility.ShowError(this.FindForm(), "模板中科目和金额必须配置！");
				return;
			}

			if (!CheckCostAndAssetField())
			{
				OMsgBoxUtility.ShowError(this.FindForm(), "成本价和市场价必须配置一个！");
				return;
			}
            // The finally block restores read-only mode and the "编辑" caption even if saving
            // throws; the exception still propagates.
            try
            {
                SaveTemplateParam();
            }            
            finally
            {
                IsEnable(false);
                btnSave.Text = "编辑";
            }
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
            // SetColumnEdit hides Cancel and disables the grids and spinner; it leaves the
            // per-column AllowEdit flags as they are.
            btnSave.Text = "编辑";
            SetColumnEdit(false);
            //放弃未保存的修改：重新读取模板明细
            TemplateCache.Instance.Refresh();
            treelistTemplate_FocusedNodeChanged(sender, null);
		}

		/// <summary>
		/// Rebuilds the combo items each time the cell editor is requested. Their text must match
		/// the cases in setCurrentOrderId exactly; "序号" has no case there and maps to 20.
		/// </summary>
		private void gvParam_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
		{
			if (e.Column.FieldName == "OrderWithChinese")
			{
				var edit = e.RepositoryItem as DevExpress.XtraEditors.Repository.RepositoryItemComboBox;
				if (edit == null)
				{
					return;
				}
				edit.Items.Clear();
				string[] strItems = new string[] { "序号", "Date(日期)", "Code(证券代码)", "StockName(证券名称)", "TradeAccount(交易账户)", "StockMarket(交易市场)", "BondMarket(证券市场)", "Cost(成本)", "Amount(数量)", "Currency(币种)", "Rate(利率)", "Volume(成交量-额)", "ExDate(除权除息日)", "RegisterDate(登记日)", "ExpirationDate(到期日)", "CravePrice(每份割价金额)", "ClosePrice(收盘价)", "ChangeMethod(数据变更方式)", "CheckMark(复核标识)", "AccountName(账户名称)", "Other(其他)" };
				foreach (string str in strItems)
				{
					edit.Items.Add(str);
				}
				// Removing the handler before adding it keeps a single subscription when the same
				// repository item is handed out again.
				edit.SelectedValueChanged -= this.OrderNameEditOnSelectedValueChanged;
				edit.SelectedValueChanged += this.OrderNameEditOnSelectedValueChanged;
				edit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
				e.RepositoryItem = edit;
			}
		}

		private void OrderNameEditOnSelectedValueChanged(object sender, EventArgs eventArgs)
		{
			string currentSelectedItem = "";
			DevExpress.XtraEditors.ComboBoxEdit line = sender as DevExpress.XtraEditors.ComboBoxEdit;
			if (line != null)
			{
				if (line.SelectedItem != null)
				{
					currentSelectedItem = line.SelectedItem.ToString().Trim();
				}
			}
			// The grid is bound directly to SubjectParamEntity, so the data-source index of the
			// focused row addresses the same entity; the display text and its numeric OrderId are
			// updated together.
			int dataSourceRowIndex = this.gvParam.GetDataSourceRowIndex(this.gvParam.FocusedRowHandle);
			this._templateParam.SubjectParamEntity[dataSourceRowIndex].OrderWithChinese = currentSelectedItem;
			_templateParam.SubjectParamEntity[dataSourceRowIndex].OrderId = setCurrentOrderId(currentSelectedItem);
		}

		/// <summary>
		/// Same combo set-up as the subject grid, but selections are written to FundParamEntity.
		/// </summary>
		private void gvFundParam_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
		{
			if (e.Column.FieldName == "OrderWithChinese")
			{
				var edit = e.RepositoryItem as DevExpress.XtraEditors.Repository.RepositoryItemComboBox;
				if (edit == null)
				{
					return;
				}
				edit.Items.Clear();
				string[] strItems = new string[] { "序号", "Date(日期)", "Code(证券代码)", "StockName(证券名称)", "TradeAccount(交易账户)", "StockMarket(交易市场)", "BondMarket(证券市场)", "Cost(成本)", "Amount(数量)", "Currency(币种)", "Rate(利率)", "Volume(成交量-额)", "ExDate(除权除息日)", "RegisterDate(登记日)", "ExpirationDate(到期日)", "CravePrice(每份割价金额)", "ClosePrice(收盘价)", "ChangeMethod(数据变更方式)", "CheckMark(复核标识)", "AccountName(账户名称)", "Other(其他)" };
				foreach (string str in strItems)
				{
					edit.Items.Add(str);
				}
				edit.SelectedValueChanged += this.OrderNameEditOnSelectedValueChangedForFund;
				edit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
				e.RepositoryItem = edit;
			}
		}

		private void OrderNameEditOnSelectedValueChangedForFund(object sender, EventArgs eventArgs)
		{
			string currentSelectedItem = "";
			DevExpress.XtraEditors.ComboBoxEdit line = sender as DevExpress.XtraEditors.ComboBoxEdit;
			if (line != null)
			{
				if (line.SelectedItem != null)
				{
					currentSelectedItem = line.SelectedItem.ToString().Trim();
				}
			}
			int dataSourceRowIndex = this.gvFundParam.GetDataSourceRowIndex(this.gvFundParam.FocusedRowHandle);
			this._templateParam.FundParamEntity[dataSourceRowIndex].OrderWithChinese = currentSelectedItem;
			_templateParam.FundParamEntity[dataSourceRowIndex].OrderId = setCurrentOrderId(currentSelectedItem);
		}

		/// <summary>
		/// Maps a combo caption to its numeric order id, e.g. "Cost(成本)" gives 7; "序号",
		/// "Other(其他)", an empty string or any unknown text gives 20.
		/// </summary>
		private int setCurrentOrderId(string text)
		{
			int returnValue = 0;
			switch (text)
			{
				case "Date(日期)":
					returnValue = 1;
					break;
				case "Code(证券代码)":
					returnValue = 2;
					break;
				case "StockName(证券名称)":
					returnValue = 3;
					break;
				case "TradeAccount(交易账户)":
					returnValue = 4;
					break;
				case "StockMarket(交易市场)":
					returnValue = 5;
					break;
				case "BondMarket(证券市场)":
					returnValue = 6;
					break;
				case "Cost(成本)":
					returnValue = 7;
					break;
				case "Amount(数量)":
					returnValue = 8;
					break;
				case "Currency(币种)":
					returnValue = 9;
					break;
				case "Rate(利率)":
					returnValue = 10;
					break;
				case "Volume(成交量-额)":
					returnValue = 11;
					break;
				case "ExDate(除权除息日)":
					returnValue = 12;
					break;
				case "RegisterDate(登记日)":
					returnValue = 13;
					break;
				case "ExpirationDate(到期日)":
					returnValue = 14;
					break;
				case "CravePrice(每份割价金额)":
					returnValue = 15;
					break;
				case "ClosePrice(收盘价)":
					returnValue = 16;
					break;
				case "ChangeMethod(数据变更方式)":
					returnValue = 17;
					break;
				case "CheckMark(复核标识)":
					returnValue = 18;
					break;
				case "AccountName(账户名称)":
					returnValue = 19;
					break;
				default:
					returnValue = 20;
					break;
			}
			return returnValue;
		}
		#endregion


		#region private方法
		/// <summary>
		/// Toggles the Cancel button as well as everything IsDealEnable switches.
		/// </summary>
		private void IsEnable(bool enable)
		{
			this.btnCancel.Visible = enable;
			IsDealEnable(enable);
		}

		private void IsDealEnable(bool enable)
		{
			this.oLabelNumbericUpDownDataSet.Enabled = enable;
			this.gcParam.Enabled = enable;
			this.gcFundParam.Enabled = enable;
			// Each call also sets the whole view's Editable flag, so the last call on a view
			// decides whether that view is editable at all.
			SetColumnEdits(gvParam, new[] { "StartRow" }, enable);
			SetColumnEdits(gvParam, new[] { "OrderWithChinese" }, enable);
			SetColumnEdits(gvFundParam, new[] { "StartRow" }, enable);
			SetColumnEdits(gvFundParam, new[] { "OrderWithChinese" }, enable);
			SetColumnEdits(gvFundParam, new[] { "FundCode" }, enable);
		}

		private void SetColumnEdit(bool enable)
		{
			this.btnCancel.Visible = enable;
			this.oLabelNumbericUpDownDataSet.Enabled = enable;
			this.gcParam.Enabled = enable;
			this.gcFundParam.Enabled = enable;
		}

		/// <summary>
		/// An empty column array changes nothing; column names the view does not contain are
		/// skipped.
		/// </summary>
		public static void SetColumnEdits(OGridView gvData, string[] editColumn, bool canEdit)
		{
			if (editColumn.Length > 0)
			{
				gvData.OptionsBehavior.Editable = canEdit;
				for (int i = 0; i < editColumn.Length; i++)
				{
					if (gvData.Columns[editColumn[i]] != null)
					{
						gvData.Columns[editColumn[i]].OptionsColumn.AllowEdit = canEdit;
					}
				}
			}
		}

		/// <summary>
		/// Every subject row with isNull set needs a nonzero OrderId. The first row that fails is
		/// focused on its order cell with the editor open; FindIndex matches by reference to locate
		/// it.
		/// </summary>
		private bool CheckMustField()
		{
			foreach (TemplateSubjectParamEntity item in _templateParam.SubjectParamEntity)
			{
				if (item.isNull)
				{
					if (item.OrderId == 0)
                    {
                        gvParam.FocusedRowHandle = gvParam.GetRowHandle(_templateParam.SubjectParamEntity.FindIndex(temp => temp == item));
                        gvParam.FocusedColumn = gvParam.Columns["OrderWithChinese"];
                        gvParam.ShowEditor();
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Looks at the rows with FieldId 8 and 9 and fails only when both have OrderId 0; e.g. 7
		/// and 0 passes. If several rows share a FieldId, the last one wins.
		/// </summary>
		private bool CheckCostAndAssetField()
		{
			int cost = 0;
			int asset = 0;
			foreach (TemplateSubjectParamEntity item in _templateParam.SubjectParamEntity)
			{
				if (item.FieldId == 8 || item.FieldId == 9)
				{
					if (item.FieldId == 8)
					{
						cost = item.OrderId;
					}
					else
					{
						asset = item.OrderId;
					}
				}
			}

			if (cost == 0 && asset == 0)
			{

                // Only the column is focused here; the focused row stays wherever it was.
                gvParam.FocusedColumn = gvParam.Columns["OrderWithChinese"];
                gvParam.ShowEditor();
                return false;
 			}
            return true;
		}

		/// <summary>
		/// Re-reads the focused node; a null record returns silently because btnSave_Click has
		/// already checked it.
		/// </summary>
		private void SaveTemplateParam()
		{
			TemplateEntity curTemplate = treelistTemplate.GetDataRecordByNode(treelistTemplate.FocusedNode) as TemplateEntity;
			if (curTemplate == null)
			{
				return;
			}
			TemplateParamEntity templateParamEntity = FillTemplateParam();
			_pres.UpdateTemplateParam(templateParamEntity, curTemplate.TemplateId);
		}

		/// <summary>
		/// Stamps the spinner value on every subject row, e.g. 3 makes each StartRow 3. Fund rows
		/// are copied without a StartRow. The new container holds the same row objects, so the
		/// bound rows change too.
		/// </summary>
		private TemplateParamEntity FillTemplateParam()
		{
			TemplateParamEntity result = new TemplateParamEntity();
			foreach (TemplateSubjectParamEntity item in _templateParam.SubjectParamEntity)
			{
				item.StartRow = Convert.ToInt32(oLabelNumbericUpDownDataSet.Value);
				result.SubjectParamEntity.Add(item);
			}
			result.FundParamEntity.AddRange(_templateParam.FundParamEntity);
			return result;
		}


		private void Init()
		{
			// Later code refills these list instances rather than replacing them, so these
			// bindings stay valid.
			this.gcParam.DataSource = this._templateParam.SubjectParamEntity;
			this.gcFundParam.DataSource = this._templateParam.FundParamEntity;
		}

        /// <summary>
        /// The cache is reloaded first so the tree and later SetDealParam calls read current data.
        /// </summary>
        public void RefreshData()
        {
            TemplateCache.Instance.Refresh();
            RefreshTemplate();
        }

		#endregion

		#region 事件

		private void SizeChange()
		{
			// Reserves 52 pixels for the operator button column: a 212-pixel tree gives a
			// 160-pixel name column.
			treelistTemplate.Columns["TemplateName"].Width = this.treelistTemplate.Width - 52;
		}

		private void ModifyTemplate()
		{
			var curTemplate = treelistTemplate.GetDataRecordByNode(treelistTemplate.FocusedNode) as TemplateEntity;
			if (curTemplate == null || curTemplate.TemplateId <= 0)
				return;
			using (var dialog = new AddTemplateDialog { Text = "模板名称", TemplateName = curTemplate.TemplateName })
			{
				if (dialog.ShowDialog(this.FindForm()) != DialogResult.OK)
					return;
				var newTemplate = new TemplateEntity { TemplateId = curTemplate.TemplateId, TemplateName = dialog.TemplateName };
				if (!OMsgBoxUtility.ShowConfirmYesNo(this.FindForm(), "确定要修改模板吗？"))
					return;
				_pres.UpdateTemplate(newTemplate);
			}
		}

		private void DeleteTemplate()
		{
			var curTemplate = treelistTemplate.GetDataRecordByNode(treelistTemplate.FocusedNode) as TemplateEntity;
			if (curTemplate == null || curTemplate.TemplateId <= 0)
				return;
			if (!OMsgBoxUtility.ShowConfirmYesNo(this.FindForm(), "确定要删除模板吗？"))
				return;
			_pres.DeleteTemplate(curTemplate);
		}

		public void OnError(Exception exception)
		{
			// Invoke blocks the caller until the message box path has run on the UI thread.
			if (InvokeRequired)
			{
				Invoke(new Action<Exception>(OnError), new object[] { exception });
				return;
			}
			OMsgBoxUtility.ShowException(this.FindForm(), exception);
		}

		public void FinishTemplateEdit()
		{
			if (InvokeRequired)
			{
				Invoke(new Action(FinishTemplateEdit));
				return;
			}
			RefreshTemplate();
		}

		public void FinishTemplateParamEdit()
		{
			if (InvokeRequired)
			{
				Invoke(new Action(FinishTemplateParamEdit));
				return;
			}
			OMsgBoxUtility.ShowTips(this.FindForm(), "修改模板明细成功！");
			RefreshTemplate();
		}

		/// <summary>
		/// If the presenter throws, the error is shown and the tree binds whatever was loaded,
		/// usually nothing. With no templates, a fresh parameter object is bound and the spinner is
		/// reset to 1; RefreshDataSource makes the tree reread the list.
		/// </summary>
		public void RefreshTemplate()
		{
			_templateDs.Clear();
			try
			{
				_templateDs.AddRange(_pres.GetTemplateTree());
			}
			catch (Exception ex)
			{
				OnError(ex);
			}
			this.treelistTemplate.DataSource = _templateDs;
			if (_templateDs.Count <= 0)
			{
				_templateParam = new TemplateParamEntity();
				this.gcParam.DataSource = _templateParam.SubjectParamEntity;
				this.gcFundParam.DataSource = _templateParam.FundParamEntity;
				this.oLabelNumbericUpDownDataSet.Value = 1;
			}
			treelistTemplate.RefreshDataSource();
			SizeChange();
		}

		/// <summary>
		/// Refills the bound lists in place from the cached entry, whose rows are added as the same
		/// objects. The spinner takes the first subject row's StartRow; with no subject rows it
		/// keeps its previous value.
		/// </summary>
		public void SetDealParam(int templateId)
		{
			_templateParam.SubjectParamEntity.Clear();
			_templateParam.FundParamEntity.Clear();
			_templateParam.SubjectParamEntity.AddRange(TemplateCache.Instance.GetPK(templateId).CurrentDealParamList.SubjectParamEntity);
			_templateParam.FundParamEntity.AddRange(TemplateCache.Instance.GetPK(templateId).CurrentDealParamList.FundParamEntity);
			if (_templateParam.SubjectParamEntity.Count > 0)
			{
				this.oLabelNumbericUpDownDataSet.Value = _templateParam.SubjectParamEntity[0].StartRow;
			}
			this.gcParam.RefreshDataSource();
			this.gcFundParam.RefreshDataSource();
		}
		#endregion

		#region 组件设计器生成的代码

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: both grids and the start-row spinner begin disabled, the spinner allows
		/// 1 to 20, and btnSave starts with the "编辑" caption.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlButton = new OPanel();
			this.oSeparateLabel1 = new OSeparateLabel();
			this.btnCancel = new OFlatButton();
			this.btnSave = new OFlatButton();
			this.oSplitter1 = new OSplitter();
			this.pnlLeft = new OPanel();
			this.treelistTemplate = new OTreeList();
			this.oTreeListColumnId = new OTreeListColumn();
			this.oTreeListColumnName = new OTreeListColumn();
			this.oTreeListColumnOperatorCell = new OTreeListColumn();
			this.pnlTopLeft = new OPanel();
			this.oSeparateLabel4 = new OSeparateLabel();
			this.btnAdd = new OButton();
			this.searchBoxBasket = new OSearchBox();
			this.lblDaoru = new OLabel();
			this.gcParam = new OGridControl();
			this.gvParam = new OGridView();
			this.pnlDataSet = new OPanel();
			this.oPanelSubject = new OPanel();
			this.OLabelSubject = new OLabelSeparatorLine();
			this.oPanelFund = new OPanel();
			this.gcFundParam = new OGridControl();
			this.gvFundParam = new OGridView();
			this.oLabelSFund = new OLabelSeparatorLine();
			this.oLabelNumbericUpDownDataSet = new OLabelNumericUpDown();
			this.oPanelSp1 = new OPanel();
			this.oPanelsp2 = new OPanel();
			this.pnlButton.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treelistTemplate)).BeginInit();
			this.pnlTopLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcParam)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvParam)).BeginInit();
			this.pnlDataSet.SuspendLayout();
			this.oPanelSubject.SuspendLayout();
			this.oPanelFund.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcFundParam)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvFundParam)).BeginInit();
			this.oPanelSp1.SuspendLayout();
			this.oPanelsp2.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlButton
			// 
			this.pnlButton.BackColorStyle = PnlBackColorEnum.MainBackColor;
			this.pnlButton.Controls.Add(this.oSeparateLabel1);
			this.pnlButton.Controls.Add(this.btnCancel);
			this.pnlButton.Controls.Add(this.btnSave);
			this.pnlButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlButton.Location = new System.Drawing.Point(213, 0);
			this.pnlButton.Name = "pnlButton";
			this.pnlButton.Size = new System.Drawing.Size(964, 40);
			this.pnlButton.TabIndex = 18;
			// 
			// oSeparateLabel1
			// 
			this.oSeparateLabel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.oSeparateLabel1.Location = new System.Drawing.Point(0, 39);
			this.oSeparateLabel1.Name = "oSeparateLabel1";
			this.oSeparateLabel1.Size = new System.Drawing.Size(964, 1);
			this.oSeparateLabel1.TabIndex = 7;
			this.oSeparateLabel1.UseBorderColorStyle = true;
			// 
			// btnCancel
			// 
			this.btnCancel.ButtonStyleEx = FlatButtonStyleEx.Normal;
			this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 10F);
			this.btnCancel.Location = new System.Drawing.Point(94, 5);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 30);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "取消";
			this.btnCancel.Visible = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.ButtonStyleEx = FlatButtonStyleEx.Highlight;
			this.btnSave.Font = new System.Drawing.Font("微软雅黑", 10F);
			this.btnSave.Location = new System.Drawing.Point(15, 5);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 30);
			this.btnSave.TabIndex = 5;
			this.btnSave.Text = "编辑";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// oSplitter1
			// 
			this.oSplitter1.Location = new System.Drawing.Point(212, 0);
			this.oSplitter1.Name = "oSplitter1";
			this.oSplitter1.Size = new System.Drawing.Size(1, 761);
			this.oSplitter1.SplitColorStyle = OSkinManager.ColorSetEnum.SplitterColor;
			this.oSplitter1.TabIndex = 19;
			this.oSplitter1.TabStop = false;
			// 
			// pnlLeft
			// 
			this.pnlLeft.BackColorStyle = PnlBackColorEnum.MainBackColor;
			this.pnlLeft.Controls.Add(this.treelistTemplate);
			this.pnlLeft.Controls.Add(this.pnlTopLeft);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(212, 761);
			this.pnlLeft.TabIndex = 20;
			// 
			// treelistTemplate
			// 
			this.treelistTemplate.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
			this.oTreeListColumnId,
			this.oTreeListColumnName,
			this.oTreeListColumnOperatorCell});
			this.treelistTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treelistTemplate.FixedLineWidth = 1;
			this.treelistTemplate.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.treelistTemplate.Location = new System.Drawing.Point(0, 75);
			this.treelistTemplate.Name = "treelistTemplate";
			this.treelistTemplate.OptionsBehavior.AutoNodeHeight = false;
			this.treelistTemplate.OptionsBehavior.Editable = false;
			this.treelistTemplate.OptionsBehavior.EnableFiltering = true;
			this.treelistTemplate.OptionsPrint.AutoRowHeight = false;
			this.treelistTemplate.OptionsPrint.AutoWidth = false;
			this.treelistTemplate.OptionsPrint.PrintHorzLines = false;
			this.treelistTemplate.OptionsPrint.PrintVertLines = false;
			this.treelistTemplate.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treelistTemplate.OptionsSelection.MultiSelect = true;
			this.treelistTemplate.OptionsView.AutoWidth = false;
			this.treelistTemplate.OptionsView.EnableAppearanceEvenRow = true;
			this.treelistTemplate.OptionsView.EnableAppearanceOddRow = true;
			this.treelistTemplate.OptionsView.ShowColumns = false;
			this.treelistTemplate.OptionsView.ShowHorzLines = false;
			this.treelistTemplate.OptionsView.ShowIndicator = false;
			this.treelistTemplate.OptionsView.ShowVertLines = false;
			this.treelistTemplate.ShowNodeImage = true;
			this.treelistTemplate.ShowOperatorButton = true;
			this.treelistTemplate.Size = new System.Drawing.Size(212, 686);
			this.treelistTemplate.TabIndex = 6;
			this.treelistTemplate.UseDisabledStatePainter = false;
			this.treelistTemplate.OnUpdateClick += new System.Windows.Forms.MouseEventHandler(this.treelistTemplate_OnUpdateClick);
			this.treelistTemplate.OnDeleteClick += new System.Windows.Forms.MouseEventHandler(this.treelistTemplate_OnDeleteClick);
			this.treelistTemplate.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treelistTemplate_FocusedNodeChanged);
			this.treelistTemplate.SizeChanged += new System.EventHandler(this.treelistTemplate_SizeChanged);
			// 
			// oTreeListColumnId
			// 
			this.oTreeListColumnId.Caption = "oTreeListColumnId";
			this.oTreeListColumnId.FieldName = "TemplateId";
			this.oTreeListColumnId.IsCustomImageColumn = false;
			this.oTreeListColumnId.Name = "oTreeListColumnId";
			this.oTreeListColumnId.OptionsColumn.AllowEdit = false;
			// 
			// oTreeListColumnName
			// 
			this.oTreeListColumnName.Caption = "oTreeListColumnName";
			this.oTreeListColumnName.FieldName = "TemplateName";
			this.oTreeListColumnName.IsCustomImageColumn = false;
			this.oTreeListColumnName.MinWidth = 31;
			this.oTreeListColumnName.Name = "oTreeListColumnName";
			this.oTreeListColumnName.OptionsColumn.AllowEdit = false;
			this.oTreeListColumnName.Visible = true;
			this.oTreeListColumnName.VisibleIndex = 0;
			// 
			// oTreeListColumnOperatorCell
			// 
			this.oTreeListColumnOperatorCell.Caption = "oTreeListColumnOperatorCell";
			this.oTreeListColumnOperatorCell.FieldName = "OperatorCell";
			this.oTreeListColumnOperatorCell.IsCustomImageColumn = false;
			this.oTreeListColumnOperatorCell.Name = "oTreeListColumnOperatorCell";
			this.oTreeListColumnOperatorCell.OptionsColumn.AllowEdit = false;
			this.oTreeListColumnOperatorCell.Visible = true;
			this.oTreeListColumnOperatorCell.VisibleIndex = 1;
			// 
			// pnlTopLeft
			// 
			this.pnlTopLeft.BackColorStyle = PnlBackColorEnum.MainBackColor;
			this.pnlTopLeft.Controls.Add(this.oSeparateLabel4);
			this.pnlTopLeft.Controls.Add(this.btnAdd);
			this.pnlTopLeft.Controls.Add(this.searchBoxBasket);
			this.pnlTopLeft.Controls.Add(this.lblDaoru);
			this.pnlTopLeft.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTopLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlTopLeft.Name = "pnlTopLeft";
			this.pnlTopLeft.Size = new System.Drawing.Size(212, 75);
			this.pnlTopLeft.TabIndex = 3;
			// 
			// oSeparateLabel4
			// 
			this.oSeparateLabel4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.oSeparateLabel4.Location = new System.Drawing.Point(0, 74);
			this.oSeparateLabel4.Name = "oSeparateLabel4";
			this.oSeparateLabel4.SeparateStyle = SeparateStyle.Dotted;
			this.oSeparateLabel4.Size = new System.Drawing.Size(212, 1);
			this.oSeparateLabel4.TabIndex = 7;
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAdd.ButtonStyle = OButtonStyle.Add;
			this.btnAdd.Location = new System.Drawing.Point(180, 43);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(24, 22);
			this.btnAdd.TabIndex = 6;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// searchBoxBasket
			// 
			this.searchBoxBasket.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.searchBoxBasket.BackColor = System.Drawing.Color.Transparent;
			this.searchBoxBasket.EmptyTextTip = "搜索模板";
			this.searchBoxBasket.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.searchBoxBasket.Location = new System.Drawing.Point(6, 2);
			this.searchBoxBasket.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.searchBoxBasket.Name = "searchBoxBasket";
			this.searchBoxBasket.Padding = new System.Windows.Forms.Padding(1);
			this.searchBoxBasket.Size = new System.Drawing.Size(197, 30);
			this.searchBoxBasket.TabIndex = 2;
			this.searchBoxBasket.Value = "";
			this.searchBoxBasket.ValueChanged += new System.EventHandler(this.searchBoxBasket_ValueChanged);
			// 
			// lblDaoru
			// 
			this.lblDaoru.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblDaoru.Location = new System.Drawing.Point(3, 40);
			this.lblDaoru.Name = "lblDaoru";
			this.lblDaoru.Size = new System.Drawing.Size(71, 26);
			this.lblDaoru.TabIndex = 0;
			this.lblDaoru.Text = "导入模板";
			this.lblDaoru.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// gcParam
			// 
			this.gcParam.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gcParam.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gcParam.Enabled = false;
			this.gcParam.HeaderLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.gcParam.IsDrawBottomLine = false;
			this.gcParam.IsDrawHeaderLine = true;
			this.gcParam.Location = new System.Drawing.Point(0, 69);
			this.gcParam.MainView = this.gvParam;
			this.gcParam.Name = "gcParam";
			this.gcParam.Size = new System.Drawing.Size(964, 418);
			this.gcParam.TabIndex = 21;
			this.gcParam.UseDisabledStatePainter = false;
			this.gcParam.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvParam});
			// 
			// gvParam
			// 
			this.gvParam.GridControl = this.gcParam;
			this.gvParam.GridViewName = "TemplateConfigPanel_gvParam";
			this.gvParam.IsCustomSort = false;
			this.gvParam.Name = "gvParam";
			this.gvParam.OFindControlView = null;
			this.gvParam.OptionsCustomization.AllowSort = false;
			this.gvParam.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gvParam.RefreshDataAction = null;
			this.gvParam.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gvParam_CustomRowCellEdit);
			// 
			// pnlDataSet
			// 
			this.pnlDataSet.BackColorStyle = PnlBackColorEnum.MainBackColor;
			this.pnlDataSet.Controls.Add(this.oLabelNumbericUpDownDataSet);
			this.pnlDataSet.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDataSet.Location = new System.Drawing.Point(0, 0);
			this.pnlDataSet.Margin = new System.Windows.Forms.Padding(3, 20, 3, 40);
			this.pnlDataSet.Name = "pnlDataSet";
			this.pnlDataSet.Size = new System.Drawing.Size(964, 43);
			this.pnlDataSet.TabIndex = 22;
			// 
			// oPanelSubject
			// 
			this.oPanelSubject.BorderColorStyle = PnlBorderColorEnum.None;
			this.oPanelSubject.Controls.Add(this.gcParam);
			this.oPanelSubject.Controls.Add(this.oPanelSp1);
			this.oPanelSubject.Controls.Add(this.pnlDataSet);
			this.oPanelSubject.Dock = System.Windows.Forms.DockStyle.Fill;
			this.oPanelSubject.Location = new System.Drawing.Point(213, 40);
			this.oPanelSubject.Name = "oPanelSubject";
			this.oPanelSubject.Size = new System.Drawing.Size(964, 487);
			this.oPanelSubject.TabIndex = 23;
			// 
			// OLabelSubject
			// 
			this.OLabelSubject.Dock = System.Windows.Forms.DockStyle.Fill;
			this.OLabelSubject.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.OLabelSubject.IsLineVisible = true;
			this.OLabelSubject.LabelInterval = 0;
			this.OLabelSubject.LabelText = "科目参数";
			this.OLabelSubject.LineInterval = 0;
			this.OLabelSubject.LineLabelInterval = 0;
			this.OLabelSubject.LineSize = new System.Drawing.Size(1, 6);
			this.OLabelSubject.LineStyle = LineType.DashLine;
			this.OLabelSubject.Location = new System.Drawing.Point(0, 0);
			this.OLabelSubject.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.OLabelSubject.MaximumSize = new System.Drawing.Size(1300, 14);
			this.OLabelSubject.MinimumSize = new System.Drawing.Size(100, 14);
			this.OLabelSubject.Name = "OLabelSubject";
			this.OLabelSubject.Size = new System.Drawing.Size(964, 14);
			this.OLabelSubject.SkinType = SkinType.Default;
			this.OLabelSubject.TabIndex = 23;
			this.OLabelSubject.TabStop = false;
			// 
			// oPanelFund
			// 
			this.oPanelFund.BorderColorStyle = PnlBorderColorEnum.None;
			this.oPanelFund.Controls.Add(this.gcFundParam);
			this.oPanelFund.Controls.Add(this.oPanelsp2);
			this.oPanelFund.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.oPanelFund.Location = new System.Drawing.Point(213, 527);
			this.oPanelFund.Name = "oPanelFund";
			this.oPanelFund.Size = new System.Drawing.Size(964, 234);
			this.oPanelFund.TabIndex = 24;
			// 
			// gcFundParam
			// 
			this.gcFundParam.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gcFundParam.HeaderLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.gcFundParam.IsDrawHeaderLine = true;
			this.gcFundParam.Location = new System.Drawing.Point(0, 21);
			this.gcFundParam.MainView = this.gvFundParam;
			this.gcFundParam.Name = "gcFundParam";
			this.gcFundParam.Size = new System.Drawing.Size(964, 213);
			this.gcFundParam.TabIndex = 25;
			this.gcFundParam.UseDisabledStatePainter = false;
			this.gcFundParam.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvFundParam});
			// 
			// gvFundParam
			// 
			this.gvFundParam.GridControl = this.gcFundParam;
			this.gvFundParam.IsCustomSort = false;
			this.gvFundParam.Name = "gvFundParam";
			this.gvFundParam.OFindControlView = null;
			this.gvFundParam.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gvFundParam.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gvFundParam.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gvFundParam.RefreshDataAction = null;
			this.gvFundParam.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gvFundParam_CustomRowCellEdit);
			// 
			// oLabelSFund
			// 
			this.oLabelSFund.Dock = System.Windows.Forms.DockStyle.Fill;
			this.oLabelSFund.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.oLabelSFund.IsLineVisible = true;
			this.oLabelSFund.LabelInterval = 0;
			this.oLabelSFund.LabelText = "基金参数";
			this.oLabelSFund.LineInterval = 0;
			this.oLabelSFund.LineLabelInterval = 0;
			this.oLabelSFund.LineSize = new System.Drawing.Size(1, 6);
			this.oLabelSFund.LineStyle = LineType.DashLine;
			this.oLabelSFund.Location = new System.Drawing.Point(0, 0);
			this.oLabelSFund.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.oLabelSFund.MaximumSize = new System.Drawing.Size(1300, 14);
			this.oLabelSFund.MinimumSize = new System.Drawing.Size(100, 14);
			this.oLabelSFund.Name = "oLabelSFund";
			this.oLabelSFund.Size = new System.Drawing.Size(964, 14);
			this.oLabelSFund.SkinType = SkinType.Default;
			this.oLabelSFund.TabIndex = 24;
			this.oLabelSFund.TabStop = false;
			// 
			// oLabelNumbericUpDownDataSet
			// 
			this.oLabelNumbericUpDownDataSet.Enabled = false;
			this.oLabelNumbericUpDownDataSet.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.oLabelNumbericUpDownDataSet.FontSizeType = FontSizeType.Normal;
			this.oLabelNumbericUpDownDataSet.Increment = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.oLabelNumbericUpDownDataSet.LabelText = "起始行";
			this.oLabelNumbericUpDownDataSet.LabelUnitWidth = 50;
			this.oLabelNumbericUpDownDataSet.LabelWidth = 60;
			this.oLabelNumbericUpDownDataSet.Location = new System.Drawing.Point(5, 7);
			this.oLabelNumbericUpDownDataSet.Maximum = new decimal(new int[] {
			20,
			0,
			0,
			0});
			this.oLabelNumbericUpDownDataSet.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.oLabelNumbericUpDownDataSet.Name = "oLabelNumbericUpDownDataSet";
			this.oLabelNumbericUpDownDataSet.NumericUpDownUnit = "行";
			this.oLabelNumbericUpDownDataSet.Size = new System.Drawing.Size(162, 28);
			this.oLabelNumbericUpDownDataSet.TabIndex = 2;
			this.oLabelNumbericUpDownDataSet.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// oPanelSp1
			// 
			this.oPanelSp1.Controls.Add(this.OLabelSubject);
			this.oPanelSp1.Dock = System.Windows.Forms.DockStyle.Top;
			this.oPanelSp1.Location = new System.Drawing.Point(0, 43);
			this.oPanelSp1.Name = "oPanelSp1";
			this.oPanelSp1.Size = new System.Drawing.Size(964, 26);
			this.oPanelSp1.TabIndex = 24;
			// 
			// oPanelsp2
			// 
			this.oPanelsp2.Controls.Add(this.oLabelSFund);
			this.oPanelsp2.Dock = System.Windows.Forms.DockStyle.Top;
			this.oPanelsp2.Location = new System.Drawing.Point(0, 0);
			this.oPanelsp2.Name = "oPanelsp2";
			this.oPanelsp2.Size = new System.Drawing.Size(964, 21);
			this.oPanelsp2.TabIndex = 25;
			// 
			// TemplateConfigPanel
			// 
			this.Controls.Add(this.oPanelSubject);
			this.Controls.Add(this.oPanelFund);
			this.Controls.Add(this.pnlButton);
			this.Controls.Add(this.oSplitter1);
			this.Controls.Add(this.pnlLeft);
			this.Name = "TemplateConfigPanel";
			this.Size = new System.Drawing.Size(1177, 761);
			this.pnlButton.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treelistTemplate)).EndInit();
			this.pnlTopLeft.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gcParam)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvParam)).EndInit();
			this.pnlDataSet.ResumeLayout(false);
			this.oPanelSubject.ResumeLayout(false);
			this.oPanelFund.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gcFundParam)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvFundParam)).EndInit();
			this.oPanelSp1.ResumeLayout(false);
			this.oPanelsp2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
