// 替代品：客户端表格控件（O.BizControl.GridControls）、产品下拉框（O.BizControl）与结果对话框（O.EquityCommon）。
// 列的宽度、编辑方式、数字格式、图片取自行类型上的特性；产品取自逻辑服务。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using O.BizControl.BaseControl;
using O.BizControl.GridControls;
using O.Common.GlobalContext;
using O.Common.LogicService;
using O.Common.Skin;

namespace O.BizControl.GridControls
{
    #region 列特性

    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnWidthAttribute : Attribute
    {
        public ColumnWidthAttribute(int width)
        {
            this.Width = width;
        }

        public int Width { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class TreeColumnWidthAttribute : ColumnWidthAttribute
    {
        public TreeColumnWidthAttribute(int width)
            : base(width)
        {
        }
    }

    /// <summary>
    /// 列是否可编辑，以及编辑器类型（空为文本）
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnEditorAttribute : Attribute
    {
        public ColumnEditorAttribute(bool editable, Type editorType = null)
        {
            this.Editable = editable;
            this.EditorType = editorType;
        }

        public bool Editable { get; private set; }

        public Type EditorType { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnSortedAttribute : Attribute
    {
        public ColumnSortedAttribute(bool sorted)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnColorAttribute : Attribute
    {
        public ColumnColorAttribute(OSkinManager.ColorSetEnum color)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnFontAttribute : Attribute
    {
        public ColumnFontAttribute(bool bold)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class CellDictionaryAttribute : Attribute
    {
        public CellDictionaryAttribute(int dictionaryNo)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class CellCustomImageAttribute : Attribute
    {
    }

    public enum NumberDisplayFormat
    {
        Without,
        WithComma
    }

    /// <summary>
    /// 数字列的格式：WithComma 按格式串显示，Without 原样显示
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CellNumberDisplayFormatAttribute : Attribute
    {
        public CellNumberDisplayFormatAttribute(NumberDisplayFormat format, string formatString)
        {
            this.Format = format;
            this.FormatString = formatString;
        }

        public NumberDisplayFormat Format { get; private set; }

        public string FormatString { get; private set; }
    }

    #endregion

    public class ORepositoryItemComboBox : RepositoryItemComboBox
    {
    }

    public class ImageCellCustomImageArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }

        public OSkinManager.ImageSetEnum ImageEnum { get; set; }
    }

    public class OGridControl : DevExpress.XtraGrid.GridControl
    {
        public Color HeaderLineColor { get; set; }

        public bool IsDrawBottomLine { get; set; }

        public bool IsDrawHeaderLine { get; set; }
    }

    /// <summary>
    /// 客户端表格视图：列设置取自行类型的特性
    /// </summary>
    public class OGridView : GridView
    {
        public string GridViewName { get; set; }

        public bool IsCustomSort { get; set; }

        public object OFindControlView { get; set; }

        public Action RefreshDataAction { get; set; }

        public event EventHandler<ImageCellCustomImageArgs> ImageCellCustomImage;

        protected override void InitColumn(GridColumn column)
        {
            ColumnWidthAttribute width = column.Property.GetCustomAttribute<ColumnWidthAttribute>();
            ColumnEditorAttribute editor = column.Property.GetCustomAttribute<ColumnEditorAttribute>();
            if (width != null)
            {
                column.Width = width.Width;
            }
            column.OptionsColumn.AllowEdit = editor != null && editor.Editable;
            if (editor != null && editor.EditorType != null)
            {
                column.ColumnEdit = (RepositoryItemComboBox)Activator.CreateInstance(editor.EditorType);
            }
            column.IsImage = column.Property.IsDefined(typeof(CellCustomImageAttribute));
        }

        protected override string FormatValue(GridColumn column, object value)
        {
            CellNumberDisplayFormatAttribute format = column.Property.GetCustomAttribute<CellNumberDisplayFormatAttribute>();
            if (format != null && format.Format == NumberDisplayFormat.WithComma)
            {
                return string.Format(format.FormatString, value);
            }
            return base.FormatValue(column, value);
        }

        protected override Image GetCellImage(GridColumn column)
        {
            ImageCellCustomImageArgs e = new ImageCellCustomImageArgs { Column = column };
            if (this.ImageCellCustomImage != null)
            {
                this.ImageCellCustomImage(this, e);
            }
            return e.ImageEnum == OSkinManager.ImageSetEnum.None ? null : OSkinManager.ImagePools.操作图标_点号;
        }
    }

    public class OTreeListColumn : DevExpress.XtraTreeList.Columns.TreeListColumn
    {
        public bool IsCustomImageColumn { get; set; }
    }

    /// <summary>
    /// 客户端树列表：ShowOperatorButton 时每行有“改”“删”按钮
    /// </summary>
    public class OTreeList : DevExpress.XtraTreeList.TreeList
    {
        public OTreeList()
        {
            this.Grid.CellContentClick += (s, e) =>
            {
                MouseEventHandler click = e.ColumnIndex < 0 || e.RowIndex < 0 ? null
                    : this.Grid.Columns[e.ColumnIndex].Name == "Update" ? this.OnUpdateClick
                    : this.Grid.Columns[e.ColumnIndex].Name == "Delete" ? this.OnDeleteClick : null;
                if (click != null)
                {
                    this.Grid.FocusedHandle = e.RowIndex;
                    click(this, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                }
            };
        }

        public bool ShowOperatorButton { get; set; }

        public int FixedLineWidth { get; set; }

        public bool ShowNodeImage { get; set; }

        public bool UseDisabledStatePainter { get; set; }

        public event MouseEventHandler OnUpdateClick;

        public event MouseEventHandler OnDeleteClick;

        protected override void BuildColumns(Type rowType)
        {
            base.BuildColumns(rowType);
            if (this.ShowOperatorButton)
            {
                this.Grid.Columns.Add(new DataGridViewButtonColumn { Name = "Update", Text = "改", UseColumnTextForButtonValue = true, Width = 26 });
                this.Grid.Columns.Add(new DataGridViewButtonColumn { Name = "Delete", Text = "删", UseColumnTextForButtonValue = true, Width = 26 });
            }
        }
    }
}

namespace O.BizControl
{
    /// <summary>
    /// 产品下拉框：公司（CompanyID 为空取登录公司）的产品，Value 为产品编号，"" 为全部
    /// </summary>
    public class MultiComboFund : OLabelComboBox
    {
        public MultiComboFund()
        {
            this.KeyName = "FundId";
            this.VisibleColumnNames = "FundName";
            this.AllItemCaption = "全部产品";
            this.AllItemValue = "";
            this.AllItemVisible = true;
        }

        public int? CompanyID { get; set; }

        public string MarketLimit { get; set; }

        public void RefreshData()
        {
            LSINPUT_产品_根据公司序号查找产品信息 input = new LSINPUT_产品_根据公司序号查找产品信息
            {
                CompanyId = this.CompanyID ?? GContext.Get<IAppSession>().CompanyId,
                PageSize = 2000
            };
            string value = this.Value;
            this.DataSource = GContext.Get<LSController>().LS_产品_根据公司序号查找产品信息.Call(input, -1).Rows;
            this.Value = value;
        }
    }
}

namespace O.EquityCommon
{
    /// <summary>
    /// 批量操作结果对话框：“完成 N 条估值表”与每条的结果
    /// </summary>
    public class EntrustOrInsResult<T> : FlatForm
    {
        private readonly List<T> _list;
        private readonly OLabel _summary = new OLabel { Dock = DockStyle.Top, Height = 30, TextAlign = ContentAlignment.MiddleLeft };

        public EntrustOrInsResult(List<T> list, string title, bool showAll)
        {
            this._list = list;
            this.Text = title;
            this.ClientSize = new Size(720, 360);
            OGridControl grid = new OGridControl { Dock = DockStyle.Fill };
            grid.MainView = new OGridView();
            grid.DataSource = list;
            OFlatButton ok = new OFlatButton { Text = "确定", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom, Height = 30 };
            this.AcceptButton = ok;
            this.CancelButton = ok;
            this.Controls.Add(grid);
            this.Controls.Add(this._summary);
            this.Controls.Add(ok);
        }

        public string Active { get; set; }

        public string Noun { get; set; }

        public string Unit { get; set; }

        public bool SaveColumnOrder { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this._summary.Text = string.Format("{0} {1} {2}{3}", this.Active, this._list.Count, this.Unit, this.Noun);
        }
    }
}
