// 替代品：DevExpress 树列表（XtraTreeList）与页签（XtraTab），建在 DataGridView 与 TabControl 上，只有本模块用到的部分。
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>
    /// 树节点：行句柄
    /// </summary>
    public class TreeListNode
    {
        /// <summary>
        /// Holds only a row index, and FocusedNode builds a new node on each read, so two reads are
        /// never the same object. DevExpress nodes are persistent and have parents and children.
        /// </summary>
        public int Id { get; internal set; }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        private int _width = 100;

        internal DataGridViewColumn GridColumn;

        public string Caption { get; set; }

        public string FieldName { get; set; }

        public string Name { get; set; }

        public int MinWidth { get; set; }

        public bool Visible { get; set; }

        public int VisibleIndex { get; set; }

        public ViewOptions OptionsColumn { get; } = new ViewOptions();

        public int Width
        {
            get { return this._width; }
            set
            {
                this._width = Math.Max(value, this.MinWidth);
                if (this.GridColumn != null)
                {
                    this.GridColumn.Width = this._width;
                }
            }
        }
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
        public TreeListColumn this[string fieldName]
        {
            get { return this.Find(x => x.FieldName == fieldName); }
        }
    }
}

namespace DevExpress.XtraTreeList
{
    public class FocusedNodeChangedEventArgs : EventArgs
    {
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    /// <summary>
    /// 树列表（本模块只用一层）：每个数据对象一行
    /// </summary>
    public class TreeList : UserControl, ISupportInitialize
    {
        private object _dataSource;

        internal readonly RowGrid Grid = new RowGrid();

        public TreeList()
        {
            this.Grid.CellValue = (column, row, handle) =>
            {
                PropertyInfo property = column.Tag as PropertyInfo;
                return property == null ? null : property.GetValue(row, null);
            };
            this.Grid.FocusedChanged += (s, e) =>
            {
                if (this.FocusedNodeChanged != null)
                {
                    this.FocusedNodeChanged(this, new FocusedNodeChangedEventArgs());
                }
            };
            this.Controls.Add(this.Grid);
        }

        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();

        public ViewOptions OptionsBehavior { get; } = new ViewOptions();

        public ViewOptions OptionsPrint { get; } = new ViewOptions();

        public ViewOptions OptionsSelection { get; } = new ViewOptions();

        public ViewOptions OptionsView { get; } = new ViewOptions();

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        public object DataSource
        {
            get { return this._dataSource; }
            set
            {
                this._dataSource = value;
                this.Grid.Source = value as IList;
                // Columns are built only on the first assignment, from the visible columns that
                // match properties. Every record becomes a top-level row, with no parent-child
                // nesting as in DevExpress.
                if (this.Grid.Columns.Count == 0 && value != null)
                {
                    this.BuildColumns(value.GetType().GetGenericArguments().First());
                }
                this.RefreshDataSource();
            }
        }

        public TreeListNode FocusedNode
        {
            get { return this.Grid.FocusedHandle < 0 ? null : new TreeListNode { Id = this.Grid.FocusedHandle }; }
        }

        public object GetDataRecordByNode(TreeListNode node)
        {
            return node == null ? null : this.Grid.GetItem(node.Id);
        }

        public void RefreshDataSource()
        {
            this.Grid.Reload();
        }

        /// <summary>
        /// 可见且在行类型中有属性的列
        /// </summary>
        protected virtual void BuildColumns(Type rowType)
        {
            this.Grid.ColumnHeadersVisible = this.OptionsView.ShowColumns;
            foreach (TreeListColumn column in this.Columns.Where(x => x.Visible).OrderBy(x => x.VisibleIndex))
            {
                PropertyInfo property = rowType.GetProperty(column.FieldName);
                if (property == null)
                {
                    continue;
                }
                // Cells are always read-only here, whatever OptionsColumn.AllowEdit says, while
                // DevExpress tree cells are editable by default.
                column.GridColumn = new DataGridViewTextBoxColumn { Name = column.FieldName, HeaderText = column.Caption, Width = column.Width, Tag = property, ReadOnly = true, SortMode = DataGridViewColumnSortMode.NotSortable };
                this.Grid.Columns.Add(column.GridColumn);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        /// <summary>
        /// Stored but never applied, so the page stays shown, whereas in DevExpress false hides the
        /// tab.
        /// </summary>
        public bool PageVisible { get; set; } = true;
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        public XtraTabPage Page { get; internal set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    /// <summary>
    /// 页签控件：显示后为当前页也触发一次 SelectedPageChanged
    /// </summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public event TabPageChangedEventHandler SelectedPageChanged;

        public XtraTabPage SelectedTabPage
        {
            get { return this.SelectedTab as XtraTabPage; }
            set
            {
                if (this.TabPages.Contains(value))
                {
                    this.SelectedTab = value;
                }
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this.OnSelectedIndexChanged(EventArgs.Empty);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (this.SelectedPageChanged != null && this.Created)
            {
                this.SelectedPageChanged(this, new TabPageChangedEventArgs { Page = this.SelectedTabPage });
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
