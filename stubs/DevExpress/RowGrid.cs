// 替代品：DevExpress 表格与树列表共用的底层表格，建在 System.Windows.Forms.DataGridView 上。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    /// <summary>
    /// 表格、树列表的各组选项（只由设计器设置的为普通属性）
    /// </summary>
    public class ViewOptions
    {
        /// <summary>
        /// A single class stands in for every DevExpress option group. Of its flags, the grid and
        /// tree stubs read only Editable, AllowEdit, ShowColumnHeaders and ShowColumns, so setting
        /// the others changes nothing, unlike their DevExpress counterparts.
        /// </summary>
        public bool Editable { get; set; } = true;
        public bool AllowEdit { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowColumns { get; set; } = true;
        public XtraGrid.Views.Base.ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
        public bool AutoNodeHeight { get; set; }
        public bool EnableFiltering { get; set; }
        public bool AutoRowHeight { get; set; }
        public bool AutoWidth { get; set; }
        public bool PrintHorzLines { get; set; }
        public bool PrintVertLines { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowHorzLines { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ShowVertLines { get; set; }
    }

    /// <summary>
    /// 按行对象显示的表格：行取自数据源的快照，焦点行对象变化时通知
    /// </summary>
    internal class RowGrid : DataGridView
    {
        private object _focused;
        private bool _loading;

        /// <summary>
        /// 显示中的行对象，下标即行句柄
        /// </summary>
        internal readonly List<object> Items = new List<object>();

        internal IList Source;

        internal Func<object, bool> Filter;

        /// <summary>
        /// 单元格显示的值：列、行对象、行句柄
        /// </summary>
        internal Func<DataGridViewColumn, object, int, object> CellValue;

        internal event EventHandler FocusedChanged;

        public RowGrid()
        {
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeRows = false;
            this.RowHeadersVisible = false;
            this.MultiSelect = false;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.BackgroundColor = System.Drawing.SystemColors.Window;
            this.Dock = DockStyle.Fill;
            this.CurrentCellChanged += (s, e) => this.CheckFocus();
        }

        internal int FocusedHandle
        {
            get { return this.CurrentCell == null ? -1 : this.CurrentCell.RowIndex; }
            set { this.Focus(value, this.CurrentCell == null ? -1 : this.CurrentCell.ColumnIndex); }
        }

        internal object GetItem(int handle)
        {
            return handle >= 0 && handle < this.Items.Count ? this.Items[handle] : null;
        }

        /// <summary>
        /// 把焦点移到某行某列（列不可见时取第一可见列）
        /// </summary>
        internal void Focus(int handle, int column)
        {
            if (handle < 0 || handle >= this.Rows.Count)
            {
                return;
            }
            if (column < 0 || !this.Columns[column].Visible)
            {
                DataGridViewColumn first = this.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                if (first == null)
                {
                    return;
                }
                column = first.Index;
            }
            this.CurrentCell = this.Rows[handle].Cells[column];
        }

        /// <summary>
        /// 重新读取数据源
        /// </summary>
        internal void Reload()
        {
            int handle = Math.Max(this.FocusedHandle, 0);
            this._loading = true;
            this.Items.Clear();
            if (this.Source != null)
            {
                lock (this.Source)
                {
                    foreach (object item in this.Source)
                    {
                        if (this.Filter == null || this.Filter(item))
                        {
                            this.Items.Add(item);
                        }
                    }
                }
            }
            this.Rows.Clear();
            if (this.Items.Count > 0 && this.Columns.Count > 0)
            {
                this.Rows.Add(this.Items.Count);
                for (int i = 0; i < this.Items.Count; i++)
                {
                    this.FillRow(i);
                }
                this.Focus(Math.Min(handle, this.Items.Count - 1), -1);
            }
            this._loading = false;
            this.CheckFocus();
        }

        internal void FillRow(int handle)
        {
            foreach (DataGridViewColumn column in this.Columns)
            {
                this.Rows[handle].Cells[column.Index].Value = this.CellValue(column, this.Items[handle], handle);
            }
        }

        private void CheckFocus()
        {
            if (this._loading)
            {
                return;
            }
            object focused = this.GetItem(this.FocusedHandle);
            if (focused != this._focused)
            {
                this._focused = focused;
                if (this.FocusedChanged != null)
                {
                    this.FocusedChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
