/*
 * Two data classes for template parameters. TemplateFundParamEntity is a grid row:
 * Browsable(false) hides ConfigId, FieldId and OrderId, and the remaining properties get headers
 * and fixed column widths. ColumnEditor is set to true only on OrderWithChinese, FaName and
 * Remark, and OrderWithChinese also names ORepositoryItemComboBox. FaFund holds just a field id,
 * an order id and a valuation name.
 */
using System.ComponentModel;

using O.BizControl.BaseControl;
using O.BizControl.GridControls;
using O.Common.GlobalContext;
using O.Common.Public;
using O.Common.Thread;
using O.EquityCommon;


namespace O.Menu.Manage.ValuationImport
{
    /// <summary>
    /// 实体
    /// </summary>
    public class TemplateFundParamEntity
    {
        #region --private memeber--
        private int _configId;
        private int _fieldId;
        private int _orderId;       //序操作
        private string _fieldName;
        private bool _isNull;       //必填
        private string _orderWithChinese;//关联表格
        private string _faName;     //估值表名称
        private string _remark;
        #endregion
        #region --property--
        /// <summary>
        /// 参配置序号
        /// </summary>
        [Browsable(false)]
        public int ConfigId
        {
            // Browsable(false) keeps this out of the grid's columns, but the value still travels
            // with the row object.
            get { return _configId; }
            set { _configId = value; }
        }
        /// <summary>
        /// 字段序号
        /// </summary>
        [Browsable(false)]
        public int FieldId
        {
            get { return _fieldId; }
            set { _fieldId = value; }
        }
        /// <summary>
        /// 序列号
        /// </summary>
        [Browsable(false)]
        public int OrderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }

        
        /// <summary>
        /// 本系统字段名
        /// </summary>
        [DisplayName(@"本系统字段名")]    //把列名显示成自己想要的
        [Browsable(true)]
        [ColumnWidth(160)]
        [ColumnSorted(false)]
        [ColumnEditor(false)]
        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        /// <summary>
        /// 是否必填
        /// </summary>
        [DisplayName(@"是否必填")]    //把列名显示成自己想要的
        [Browsable(true)]
        [ColumnWidth(100)]
        [ColumnSorted(false)]
        [ColumnEditor(false)]
        public bool isNull
        {
            // The property is spelled isNull in lower case, so any code that binds to it by name
            // must use that spelling; its header marks required fields.
            get { return _isNull; }
            set { _isNull = value; }
        }
        /// <summary>
        /// 关联表格
        /// </summary>
        [DisplayName(@"字段在文件中的哪一列")]    //把列名显示成自己想要的
        [Browsable(true)]
        [ColumnWidth(200)]
        [ColumnEditor(true,typeof(ORepositoryItemComboBox))]
        public string OrderWithChinese
        {
            // The only column given a specific editor type; its header asks which column of the
            // imported file holds this field.
            get { return _orderWithChinese; }
            set { _orderWithChinese = value; }

        }
        /// <summary>
        /// 估值表名称
        /// </summary>
        [DisplayName(@"估值名称")]    //把列名显示成自己想要的
        [Browsable(true)]
        [ColumnWidth(260)]
        [ColumnSorted(false)]
        [ColumnEditor(true)]
        public string FaName
        {
            // FaName and Remark are the two widest columns, at 260 each.
            get { return _faName; }
            set { _faName = value; }
        }

        /// <summary>
        /// 说明
        /// </summary>
        [DisplayName(@"字段说明")]    //把列名显示成自己想要的
        [Browsable(true)]
        [ColumnWidth(260)]
        [ColumnSorted(false)]
        [ColumnEditor(true)]
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        #endregion

    }

    /// <summary>
    /// A slimmer form of the row above, keeping FieldId, OrderId and FaName but no config id,
    /// display text or grid attributes.
    /// </summary>
    public class FaFund
    {
        #region --property--
        /// <summary>
        /// 字段序号
        /// </summary>
        public int FieldId
        {
            get;
            set;
        }
        /// <summary>
        /// 操作序号
        /// </summary>
        public int OrderId
        {
            get;
            set;
        }
        /// <summary>
        /// 估值名称
        /// </summary>
        public string FaName
        {
            get;
            set;
        }
        #endregion
    }
}
