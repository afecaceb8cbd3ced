/*
 * Shows which templates are tied to each fund of one company and lets the user change them. For
 * operator type '2' a company list on the left sets _companyId; other operators use the session's
 * company and the list stays hidden. RefreshRelation passes _companyId to the presenter, and
 * CallBackGetRelation refills _relationList, which is the grid's bound list. Editing a row opens
 * AddTemplateRelation, whose callback DeleteAndSaveRelation removes the old relation, may add the
 * new one and then reloads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using O.BizControl.BaseControl;
using O.Common.GlobalContext;
using O.BizControl.GridControls;
using DevExpress.XtraGrid.Columns;
using O.Common.Skin;
using O.Common.Public;
using System.Windows.Forms;
using System.ComponentModel;

namespace O.Menu.Manage.ValuationImport
{
	[ToolboxItem(true)]
	public partial class SetTemplatePanel : OUserControl, ISetTemplateView
	{
		#region 成员变量
		private SetTemplatePresenter _pres;
		/// <summary>
		/// Both lists stay the same instances for the panel's life: the grids are bound to them
		/// once and are refreshed by Clear, AddRange and RefreshDataSource.
		/// </summary>
		private List<CompanyInfoViewModel> _companyList;
		private List<TemplateFundRelation> _relationList;
		/// <summary>
		/// Zero or less means no company is chosen yet, and RefreshRelation does nothing.
		/// </summary>
		private int _companyId;
		#endregion

		#region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		public SetTemplatePanel()
		{
			this._companyList = new List<CompanyInfoViewModel>();			
			this._relationList = new List<TemplateFundRelation>();

			// The presenter is only created outside the designer, so any code that uses _pres must
			// not run in design mode.
			if (!FormHelper.IsDesignMode())
			{
				this._pres = new SetTemplatePresenter(this);
			}
			InitializeComponent();
		}

		#endregion

		#region 方法
		#region override方法

		protected override void OnLoad(EventArgs e)
		{
			if (FormHelper.IsDesignMode())
			{
				return;
			}
			base.OnLoad(e);
			// The grid is bound to the empty list before any relations arrive.
			this.gcSelectTemplate.DataSource = this._relationList;

			var ctx = GContext.Get<IAppSession>();
			if (ctx.OperatorInfo.OperatorType == '2')
			{
				this._companyList.Clear();
				this._companyList.AddRange(_pres.GetAllCompany());
				this.gc_company.DataSource = this._companyList;
				this.gc_company.RefreshDataSource();
				this.oPnlLeft.Visible = true;
			}
			else
			{
				this._companyId = GContext.Get<IAppSession>().CompanyId;
				this.oPnlLeft.Visible = false;
				RefreshData();
			}
		}

		/// <summary>
		/// Reloads the cache and relations each time the panel becomes visible.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (this.Visible)
			{
				RefreshData();
			}
		}


		#endregion

		public void RefreshData()
		{
			// The template cache is refreshed first so that template names shown in the grid are
			// current.
			TemplateCache.Instance.Refresh();
			RefreshRelation();
		}

		private void RefreshRelation()
		{
			if (this._companyId <= 0)
			{				
				return;
			}			
			// Nothing is returned here; the grid is only updated when CallBackGetRelation or
			// OnError is called.
			this._pres.GetSingleRelation(this._companyId);
		}

		#region 公司列表

		/// <summary>
		/// 在这个GridControl中显示各种图片
		/// </summary>
		private void gv_company_ImageCellCustomImage(object sender, ImageCellCustomImageArgs e)
		{
			if (e.Column.FieldName != HSUCF.OriginalConst.UiConst.CUST_COL_STATUS)
			{
				return;
			}
			e.ImageEnum = OSkinManager.ImageSetEnum.Img_folder;
		}

		//选中了某一家公司
		private void gv_company_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			var row = this.gv_company.GetFocusedRow() as CompanyInfoViewModel;
			if (row == null)
			{
				return;
			}

			// Reselecting the same company does not trigger another reload.
			if (row.CompanyId != this._companyId)
			{
				this._companyId = row.CompanyId;
				this.RefreshRelation();
			}
		}

		/// <summary>
		/// 搜索公司
		/// </summary>
		private void SearchBox_company_ValueChanged(object sender, EventArgs e)
		{
			// The filter is cleared first, so an empty or blank search shows every company.
			this.gv_company.ActiveFilter.Clear();
			var searchStr = SearchBox_company.Value;
			if (string.IsNullOrWhiteSpace(searchStr))
			{
				return;
			}

			// Single quotes are doubled to keep the text a valid literal: a'b gives LIKE '%a''b%'.
			this.gv_company.ActiveFilter.NonColumnFilter = string.Format("[CompanyName] LIKE '%{0}%'", searchStr.Replace("'", "''"));
		}
		#endregion

		#region 模板列表

		private void gvTemplate_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
		{
			var row = this.gvSelectTemplate.GetRow(e.RowHandle) as TemplateFundRelation;
			if (row == null)
			{
				return;
			}

			// Only the template-name column is rewritten: ids [3, 7] display as the two cached
			// names joined by ";".
			if (e.Column.FieldName == TemplateBVI.NAME_TEMPLATE)
			{
				var nameSb = new StringBuilder();
				if (row.TemplateIdList.Count == 0)
				{
					e.DisplayText = "";
					return;
				}

				foreach (var id in row.TemplateIdList)
				{
					if (nameSb.Length == 0)
					{
						nameSb.Append(TemplateCache.Instance.GetPK(id).TemplateName);
					}
					else
					{
						nameSb.Append(";");
						nameSb.Append(TemplateCache.Instance.GetPK(id).TemplateName);
					}
				}

				e.DisplayText = nameSb.ToString();
			}
		}

		#endregion


		#region 按钮

		private void btnSetTemplate_Click(object sender, EventArgs e)
		{
			// Double-click uses this too; with no focused row nothing opens.
			var relationDA = this.gvSelectTemplate.GetFocusedRow() as TemplateFundRelation;
			if (relationDA == null)
			{
				return;
			}

			using (var frm = new AddTemplateRelation(relationDA, this.DeleteAndSaveRelation))
			{
				frm.ShowDialog(this.FindForm());
			}
		}

		private void DeleteAndSaveRelation(TemplateFundRelation oldRelation,TemplateFundRelation newRelation)
		{
			// The old relation is always deleted; a new one is added only if its list is non-empty
			// and its first id is positive, else the relation is simply removed.
			this._pres.DeleteSingleRelation(this._companyId, oldRelation);

			if (newRelation.TemplateIdList.Count <= 0)
			{
				this.RefreshRelation();
				return;
			}

			if (newRelation.TemplateIdList[0] > 0)
			{
				this._pres.AddSingleRelation(this._companyId, newRelation);
			}
			this.RefreshRelation();
		}



		private void gvTemplate_DoubleClick(object sender, EventArgs e)
		{
			this.btnSetTemplate_Click(sender, e);
		}

		#endregion

		#region 回调函数

		public void OnError(Exception exception)
		{
			// Callbacks may arrive off the UI thread, so they are re-invoked on it before touching
			// controls.
			if (this.InvokeRequired)
			{
				this.Invoke(new Action<Exception>(this.OnError), exception);
				return;
			}

			OMsgBoxUtility.ShowException(this.FindForm(), exception, true);
		}

		public void CallBackGetRelation(List<TemplateFundRelation> result)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new Action<List<TemplateFundRelation>>(this.CallBackGetRelation), result);
				return;
			}

			this._relationList.Clear();
			this._relationList.AddRange(result);
			this.gcSelectTemplate.RefreshDataSource();
		}

		#endregion

		#endregion
	}
}
