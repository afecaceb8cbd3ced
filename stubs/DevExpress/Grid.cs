// 替代品：DevExpress 表格（XtraGrid）与编辑器。DevExpress 不由任何包源提供，这里用 DataGridView 实现本模块用到的部分：
// 数据源为 List<T>，列取自行类型的公共属性，单元格编辑、下拉编辑、显示文字、过滤、焦点行与加载提示。
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        Default,
        Simple
    }

    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// 下拉编辑框
    /// </summary>
    public class ComboBoxEdit : ComboBox
    {
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// 下拉编辑器的设置：选项与选中事件
    /// </summary>
    public class RepositoryItemComboBox
    {
        public List<object> Items { get; } = new List<object>();

        /// <summary>
        /// Stored but never read: the stub's editor is always a typeable ComboBoxStyle.Simple box,
        /// whereas DevExpress DisableTextEditor makes the combo pick-only.
        /// </summary>
        public XtraEditors.Controls.TextEditStyles TextEditStyle { get; set; }

        public event EventHandler SelectedValueChanged;

        internal void RaiseSelectedValueChanged(ComboBoxEdit editor)
        {
            if (this.SelectedValueChanged != null)
            {
                this.SelectedValueChanged(editor, EventArgs.Empty);
            }
        }
    }
}

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// 表格控件：显示 MainView
    /// </summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        private readonly Label _loading = new Label { Text = "正在加载...", AutoSize = true, Visible = false, BackColor = SystemColors.Info };
        private BaseView _mainView;
        private object _dataSource;

        internal readonly RowGrid Grid = new RowGrid();

        public GridControl()
        {
            this.Controls.Add(this._loading);
            this.Controls.Add(this.Grid);
        }

        public BaseView MainView
        {
            get { return this._mainView; }
            set
            {
                this._mainView = value;
                value.GridControl = this;
            }
        }

        public ViewCollection ViewCollection { get; } = new ViewCollection();

        public Control EmbeddedNavigator { get; } = new Control();

        public bool UseDisabledStatePainter { get; set; }

        /// <summary>
        /// 数据源（List&lt;T&gt;）
        /// </summary>
        public object DataSource
        {
            get { return this._dataSource; }
            set
            {
                this._dataSource = value;
                // Columns come only from the first generic argument of the source's type, so a
                // DataTable or other non-generic list gets no columns here, unlike DevExpress,
                // which builds columns from such sources too.
                this.Grid.Source = value as IList;
                ((GridView)this._mainView).BuildColumns(value == null ? null : value.GetType().GetGenericArguments().FirstOrDefault());
                this.RefreshDataSource();
            }
        }

        /// <summary>
        /// 重新显示数据源
        /// </summary>
        public void RefreshDataSource()
        {
            this.Grid.Reload();
        }

        internal void ShowLoading(bool show)
        {
            this._loading.Location = new Point(Math.Max(0, (this.Width - this._loading.Width) / 2), Math.Max(0, (this.Height - this._loading.Height) / 2));
            this._loading.Visible = show;
            this._loading.BringToFront();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class ViewCollection : List<BaseView>
    {
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// 表格列：对应行类型的一个属性
    /// </summary>
    public class GridColumn
    {
        public string FieldName { get; set; }

        public string Caption { get; set; }

        public int Width { get; set; } = 100;

        public ViewOptions OptionsColumn { get; } = new ViewOptions();

        /// <summary>
        /// 下拉编辑器，没有则为文本编辑
        /// </summary>
        public RepositoryItemComboBox ColumnEdit { get; set; }

        public bool IsImage { get; set; }

        internal PropertyInfo Property;

        internal DataGridViewColumn ViewColumn;
    }

    public class GridColumnCollection : List<GridColumn>
    {
        public GridColumn this[string fieldName]
        {
            get { return this.Find(x => x.FieldName == fieldName); }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode
    {
        Default,
        Never
    }

    /// <summary>
    /// 视图
    /// </summary>
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public virtual GridControl GridControl { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// Carries no row handles, unlike DevExpress, whose arguments give the previous and new focused
    /// handles; handlers here must read FocusedRowHandle themselves.
    /// </summary>
    public class FocusedRowChangedEventArgs : EventArgs
    {
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }

        public int RowHandle { get; internal set; }

        public string DisplayText { get; set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    /// <summary>
    /// 视图的过滤条件
    /// </summary>
    public class ViewFilter
    {
        private readonly Action _changed;
        private string _nonColumnFilter;

        internal ViewFilter(Action changed)
        {
            this._changed = changed;
        }

        /// <summary>
        /// 形如 [字段] LIKE '%文字%' 的条件
        /// </summary>
        public string NonColumnFilter
        {
            get { return this._nonColumnFilter; }
            set
            {
                this._nonColumnFilter = value;
                this._changed();
            }
        }

        public void Clear()
        {
            this.NonColumnFilter = null;
        }

        /// <summary>
        /// Only a filter of the exact form "[Field] LIKE '%text%'" is understood, matched as a
        /// case-insensitive substring with '' read as one quote. Any other filter string lets every
        /// row through, whereas DevExpress parses its full criteria language.
        /// </summary>
        internal bool Match(object row)
        {
            Match like = Regex.Match(this._nonColumnFilter ?? "", @"^\[(\w+)\] LIKE '%(.*)%'$");
            if (!like.Success)
            {
                return true;
            }
            PropertyInfo property = row.GetType().GetProperty(like.Groups[1].Value);
            object value = property == null ? null : property.GetValue(row, null);
            return value != null && value.ToString().IndexOf(like.Groups[2].Value.Replace("''", "'"), StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class CustomRowCellEditEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }

        public RepositoryItemComboBox RepositoryItem { get; set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    /// <summary>
    /// 表格视图
    /// </summary>
    public class GridView : BaseView
    {
        private GridControl _gridControl;

        public GridView()
        {
            this.ActiveFilter = new ViewFilter(() => this.Grid.Reload());
        }

        public GridColumnCollection Columns { get; } = new GridColumnCollection();

        public ViewOptions OptionsBehavior { get; } = new ViewOptions();

        public ViewOptions OptionsView { get; } = new ViewOptions();

        public ViewOptions OptionsCustomization { get; } = new ViewOptions();

        public ViewFilter ActiveFilter { get; private set; }

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        public event CustomRowCellEditEventHandler CustomRowCellEdit;

        public event EventHandler DoubleClick;

        private RowGrid Grid
        {
            get { return this._gridControl.Grid; }
        }

        public override GridControl GridControl
        {
            get { return this._gridControl; }
            set
            {
                if (this._gridControl == value)
                {
                    return;
                }
                this._gridControl = value;
                RowGrid grid = value.Grid;
                grid.Filter = this.ActiveFilter.Match;
                grid.CellValue = (column, row, handle) => this.GetCellValue((GridColumn)column.Tag, row, handle);
                grid.FocusedChanged += (s, e) =>
                {
                    if (this.FocusedRowChanged != null)
                    {
                        this.FocusedRowChanged(this, new FocusedRowChangedEventArgs());
                    }
                };
                grid.CellDoubleClick += (s, e) =>
                {
                    // Raised only for double-clicks on a data cell, while the DevExpress GridView
                    // DoubleClick event also fires for double-clicks elsewhere in the view, such
                    // as on headers.
                    if (e.RowIndex >= 0 && this.DoubleClick != null)
                    {
                        this.DoubleClick(this, EventArgs.Empty);
                    }
                };
                grid.CellClick += (s, e) =>
                {
                    if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                    {
                        this.ShowEditor();
                    }
                };
                grid.CellBeginEdit += this.Grid_CellBeginEdit;
                grid.CellEndEdit += (s, e) => this.SetValue(e.RowIndex, (GridColumn)grid.Columns[e.ColumnIndex].Tag, grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            }
        }

        #region 行与焦点

        public int FocusedRowHandle
        {
            get { return this.Grid.FocusedHandle; }
            set { this.Grid.FocusedHandle = value; }
        }

        public GridColumn FocusedColumn
        {
            get { return this.Grid.CurrentCell == null ? null : (GridColumn)this.Grid.Columns[this.Grid.CurrentCell.ColumnIndex].Tag; }
            set
            {
                if (value != null && value.ViewColumn != null)
                {
                    this.Grid.Focus(this.FocusedRowHandle, value.ViewColumn.Index);
                }
            }
        }

        public object GetRow(int rowHandle)
        {
            return this.Grid.GetItem(rowHandle);
        }

        public object GetFocusedRow()
        {
            return this.GetRow(this.FocusedRowHandle);
        }

        public int GetDataSourceRowIndex(int rowHandle)
        {
            object row = this.GetRow(rowHandle);
            return row == null || this.Grid.Source == null ? -1 : this.Grid.Source.IndexOf(row);
        }

        public int GetRowHandle(int dataSourceIndex)
        {
            return dataSourceIndex < 0 || this.Grid.Source == null || dataSourceIndex >= this.Grid.Source.Count ? -1 : this.Grid.Items.IndexOf(this.Grid.Source[dataSourceIndex]);
        }

        public void ShowLoadingPanel()
        {
            this._gridControl.ShowLoading(true);
        }

        public void HideLoadingPanel()
        {
            this._gridControl.ShowLoading(false);
        }

        #endregion

        #region 列与编辑

        /// <summary>
        /// 按行类型的公共属性建列
        /// </summary>
        internal void BuildColumns(Type rowType)
        {
            if (rowType == null || this.Columns.Count > 0 && this.Columns[0].Property.ReflectedType == rowType)
            {
                return;
            }
            this.Columns.Clear();
            this.Grid.Columns.Clear();
            this.Grid.ColumnHeadersVisible = this.OptionsView.ShowColumnHeaders;
            foreach (PropertyInfo property in rowType.GetProperties())
            {
                BrowsableAttribute browsable = property.GetCustomAttribute<BrowsableAttribute>();
                if (browsable != null && !browsable.Browsable)
                {
                    continue;
                }
                DisplayNameAttribute displayName = property.GetCustomAttribute<DisplayNameAttribute>();
                GridColumn column = new GridColumn { FieldName = property.Name, Caption = displayName == null ? property.Name : displayName.DisplayName, Property = property };
                this.InitColumn(column);
                DataGridViewColumn gridColumn = column.IsImage ? new DataGridViewImageColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                gridColumn.Name = column.FieldName;
                gridColumn.HeaderText = column.Caption;
                gridColumn.Width = column.Width;
                // Clicking a header never sorts here, and AllowSort is ignored, unlike DevExpress,
                // which sorts on a header click by default.
                gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                gridColumn.Tag = column;
                column.ViewColumn = gridColumn;
                this.Columns.Add(column);
                this.Grid.Columns.Add(gridColumn);
            }
        }

        /// <summary>
        /// 由行类型的特性补充列设置
        /// </summary>
        protected virtual void InitColumn(GridColumn column)
        {
        }

        /// <summary>
        /// 单元格的文字（未被事件改写时）
        /// </summary>
        protected virtual string FormatValue(GridColumn column, object value)
        {
            return value == null ? "" : value.ToString();
        }

        /// <summary>
        /// 图片列的图片
        /// </summary>
        protected virtual Image GetCellImage(GridColumn column)
        {
            return null;
        }

        private object GetCellValue(GridColumn column, object row, int rowHandle)
        {
            if (column.IsImage)
            {
                return this.GetCellImage(column);
            }
            object value = column.Property.GetValue(row, null);
            CustomColumnDisplayTextEventArgs e = new CustomColumnDisplayTextEventArgs { Column = column, RowHandle = rowHandle, DisplayText = this.FormatValue(column, value) };
            if (this.CustomColumnDisplayText != null)
            {
                this.CustomColumnDisplayText(this, e);
            }
            return e.DisplayText;
        }

        public void ShowEditor()
        {
            if (this.Grid.CurrentCell != null && !this.Grid.IsCurrentCellInEditMode)
            {
                this.Grid.BeginEdit(true);
            }
        }

        private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            GridColumn column = (GridColumn)this.Grid.Columns[e.ColumnIndex].Tag;
            e.Cancel = true;
            if (!this.OptionsBehavior.Editable || !column.OptionsColumn.AllowEdit || column.IsImage || !column.Property.CanWrite)
            {
                return;
            }
            if (column.ColumnEdit == null)
            {
                e.Cancel = false;
                return;
            }
            this.ShowComboEditor(column, e.RowIndex);
        }

        /// <summary>
        /// 在单元格上打开下拉编辑
        /// </summary>
        private void ShowComboEditor(GridColumn column, int rowHandle)
        {
            CustomRowCellEditEventArgs args = new CustomRowCellEditEventArgs { Column = column, RepositoryItem = column.ColumnEdit };
            if (this.CustomRowCellEdit != null)
            {
                this.CustomRowCellEdit(this, args);
            }
            RepositoryItemComboBox item = args.RepositoryItem;
            XtraEditors.ComboBoxEdit editor = new XtraEditors.ComboBoxEdit { DropDownStyle = ComboBoxStyle.Simple };
            editor.Items.AddRange(item.Items.ToArray());
            Rectangle cell = this.Grid.GetCellDisplayRectangle(column.ViewColumn.Index, rowHandle, false);
            editor.SetBounds(this.Grid.Left + cell.Left, this.Grid.Top + cell.Top, cell.Width, Math.Max(cell.Height, this.Grid.Height - cell.Top));
            editor.SelectedIndexChanged += (s, e) =>
            {
                this.SetValue(rowHandle, column, editor.SelectedItem);
                item.RaiseSelectedValueChanged(editor);
                this.Grid.FillRow(rowHandle);
                this.Grid.Focus();
            };
            editor.Leave += (s, e) => this.Grid.BeginInvoke(new Action(editor.Dispose));
            this._gridControl.Controls.Add(editor);
            editor.BringToFront();
            editor.Focus();
        }

        private void SetValue(int rowHandle, GridColumn column, object value)
        {
            object row = this.GetRow(rowHandle);
            if (row != null && column.Property.CanWrite)
            {
                column.Property.SetValue(row, Convert.ChangeType(value ?? "", column.Property.PropertyType), null);
            }
        }

        #endregion
    }
}
