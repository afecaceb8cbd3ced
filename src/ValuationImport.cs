/*
 * Holds the data objects for template, company and fund handling, along with the row types whose
 * attributes control how grids and trees show them. ColumnTemplate fills a cache of subject and
 * fund field settings when it is constructed, using TemplateDealField.GetDealColumns. UpdateParam
 * then overwrites each cached entry with the incoming entry that shares its TemplateID and
 * FieldId. CompanyInfo and FundAsset are built from query result entities. TemplateParamEntity
 * groups the subject and fund setting lists, and TemplateSubjectParamEntity holds one field's
 * settings, including its column position in the imported file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using O.BizCommon.Cache;
using O.BizControl.BaseControl;
using O.BizControl.GridControls;
using O.Common.GlobalContext;
using O.Common.LogicService;
using O.Common.Public;
using O.BizControl;
using DevExpress.Utils;
using Control = System.Windows.Forms.Control;

namespace O.Menu.Manage.ValuationImport
{
    /// <summary>
    /// 自定义制作列模板
    /// </summary>
    public class ColumnTemplate
    {
        /// <summary>
        /// TemplateID is the key UpdateParam compares with each incoming entry's ConfigId; it stays
        /// 0 until it is set.
        /// </summary>
        private int _templateID;

        [Browsable(false)]
        public int TemplateID
        {
            get { return _templateID; }
            set { _templateID = value; }
        }

        private string _templateName;
        [ColumnWidth(155)]
        [DisplayName("模板名称")]
        [Browsable(false)]
        public string TemplateName
        {
            get { return _templateName; }
            set { _templateName = value; }
        }

        /// <summary>
        /// The cache is filled once by the constructor and has no setter, so UpdateParam changes
        /// the entries inside it in place rather than replacing the lists.
        /// </summary>
        private TemplateParamEntity _currentDealParamList;

        public TemplateParamEntity CurrentDealParamList
        {
            get { return _currentDealParamList; }
        }


        /// <summary>
        /// 更新缓存里的交易数据
        /// </summary>
        /// <param name="templateParams"></param>
        public void UpdateParam(TemplateParamEntity templateParams)
        {
            // The loops walk the cached entries, not the incoming ones. Incoming entries with no
            // cached counterpart are ignored, and cached entries with no match keep their old
            // values.
            foreach (var subject in _currentDealParamList.SubjectParamEntity)
            {
                MatchSubject(templateParams.SubjectParamEntity, subject);
            }

            foreach (var fund in _currentDealParamList.FundParamEntity)
            {
                MatchFund(templateParams.FundParamEntity, fund);
            }
        }

        /// <summary>
        /// 更新交易缓存中交易参数值
        /// </summary>
        /// <param name="source"></param>
        /// <param name="dest"></param>
        private void MatchSubject(List<TemplateSubjectParamEntity> source, TemplateSubjectParamEntity dest)
        {
            // Find returns the first match, so when the source holds two entries for the same
            // template and field, only the first is used. Example: with TemplateID 5 and
            // dest.FieldId 12, source entries (ConfigId 3, FieldId 12) and (5, 12) give the second
            // one.
            var param = source.Find(p => p.ConfigId == TemplateID && p.FieldId == dest.FieldId);

            if (param != null)
            {
                // ConfigId and FieldId are copied even though they already matched the lookup, so
                // after this step dest.ConfigId equals TemplateID.
                dest.ConfigId = param.ConfigId;
                dest.StartRow = param.StartRow;
                dest.FieldId = param.FieldId;
                dest.OrderId = param.OrderId;
                dest.Remark = param.Remark;
            }
        }

        /// <summary>
        /// 更新交易缓存对应的交易参数值
        /// </summary>
        /// <param name="source"></param>
        /// <param name="dest"></param>
        private void MatchFund(List<TemplateFundParamEntity> source, TemplateFundParamEntity dest)
        {
            // This uses the same lookup as MatchSubject. Fund entries carry FaName instead of
            // StartRow, so FaName is copied in its place.
            var param = source.Find(p => p.ConfigId == TemplateID && p.FieldId == dest.FieldId);

            if (param != null)
            {
                dest.ConfigId = param.ConfigId;
                dest.FieldId = param.FieldId;
                dest.OrderId = param.OrderId;
                dest.Remark = param.Remark;
                dest.FaName = param.FaName;
            }
        }

        /// <summary>
        /// The cache is loaded before TemplateID is assigned. UpdateParam should run only after
        /// TemplateID holds the intended template; otherwise the lookups match entries whose
        /// ConfigId is 0.
        /// </summary>
        public ColumnTemplate()
        {
            _currentDealParamList = TemplateDealField.GetDealColumns();
        }
    }

    /// <summary>
    /// Company record with its funds. FundAssetList starts empty in both constructors and has a
    /// private setter, so callers add funds to the existing list instead of assigning a new one.
    /// </summary>
    public class CompanyInfo
    {
        /// <summary>
        /// 公司编号
        /// </summary>
        public int CompanyId { get; set; }

        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 公司节点
        /// </summary>
        public int NodeId { get; private set; }

        /// <summary>
        /// 产品列表
        /// </summary>
        public List<FundAsset> FundAssetList { get; private set; }

        /// <summary>
        /// NodeId stays 0 here, since only the entity constructor can set it.
        /// </summary>
        public CompanyInfo()
        {
            FundAssetList = new List<FundAsset>();
        }

        public CompanyInfo(LSOUTPUT_系统类_公司节点查询 entity)
        {
            CompanyId = entity.CompanyId;
            CompanyName = entity.CompanyName;
            NodeId = entity.NodeId;
            FundAssetList = new List<FundAsset>();
        }
    }

    /// <summary>
    /// Fund read from a fund info entity. Its setters are internal, so after construction only code
    /// in the same assembly can change it.
    /// </summary>
    public class FundAsset
    {
        public int FundId { get; internal set; }

        public string FundName { get; internal set; }

        public List<string> PermitMarket { get; internal set; }

        public FundAsset(yh_ofundinfo entity)
        {
            FundId = entity.FundId;
            FundName = entity.FundName;
            // The comma-separated market text is split and empty parts are dropped. For example,
            // "A,,B," gives two entries, "A" and "B".
            PermitMarket = entity.PermitMarkets.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }
    }

    /// <summary>
    /// Row for a company list. LogoImage and CompanyName are shown, while CompanyId is marked
    /// Browsable(false) and only travels with the row.
    /// </summary>
    public class CompanyInfoViewModel
    {
        /// <summary>
        /// 公司图标
        /// </summary>
        private string _logoImage;

        [CellCustomImage]
        [DisplayName("图标")]
        [Browsable(true)]
        [ColumnWidth(30)]
        public string LogoImage
        {
            get { return _logoImage; }
            set { _logoImage = value; }
        }

        /// <summary>
        /// 公司别名
        /// </summary>
        private string _companyName;

        [ColumnWidth(140)]
        [Browsable(true)]
        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }

        /// <summary>
        /// 公司编号
        /// </summary>
        private int _companyId;

        [Browsable(false)]
        public int CompanyId
        {
            get { return _companyId; }
            set { _companyId = value; }
        }
    }

    /// <summary>
    /// Row for a template tree. TemplateId is hidden, and Image, TemplateName and OperateCell are
    /// shown. OperateCell has no Browsable attribute, which leaves it browsable by default.
    /// </summary>
    public class TemplateEntity
    {
        /// <summary>
        /// 图标
        /// </summary>
        private string _image;

        [ColumnWidth(30)]
        [Browsable(true)]
        [CellCustomImage]
        [DisplayName("图标")]
        public string Image
        {
            get { return _image; }
            set { _image = value; }
        }

        /// <summary>
        /// 模板编号
        /// </summary>
        private int _templateId;

        [Browsable(false)]
        public int TemplateId
        {
            get { return _templateId; }
            set { _templateId = value; }
        }

        /// <summary>
        /// 模板名称
        /// </summary>
        private string _templateName;

        [TreeColumnWidth(160)]
        [Browsable(true)]
        public string TemplateName
        {
            get { return _templateName; }
            set { _templateName = value; }
        }

        /// <summary>
        /// 操作
        /// </summary>
        private string _操作;

        [TreeColumnWidth(45)]
        public string OperateCell
        {
            get { return _操作; }
            set { _操作 = value; }
        }
    }

    /// <summary>
    /// Row tying a fund to its import templates and file settings. Only FundName and the four text
    /// settings are browsable; the ids and the fund code are hidden.
    /// </summary>
    public class TemplateFundRelation
    {
        /// <summary>
        /// 公司编号
        /// </summary>
        private int _companyId;

        [Browsable(false)]
        public int CompanyId
        {
            get { return _companyId; }
            set { _companyId = value; }
        }

        /// <summary>
        /// 产品编号
        /// </summary>
        private int _fundId;

        [Browsable(false)]
        public int FundId
        {
            get { return _fundId; }
            set { _fundId = value; }
        }

        /// <summary>
        /// 产品代码
        /// </summary>
        private string _fundCode;

        [Browsable(false)]
        public string FundCode
        {
            get { return _fundCode; }
            set { _fundCode = value; }
        }

        /// <summary>
        /// 产品名称
        /// </summary>
        private string _fundName;

        [DisplayName("产品名称")]
        [Browsable(true)]
        [ColumnWidth(200)]
        public string FundName
        {
            get { return _fundName; }
            set { _fundName = value; }
        }

        /// <summary>
        /// 模板编号列表（现货）
        /// </summary>
        private List<int> _templateIdList;

        /// <summary>
        /// The list starts empty from the constructor, but the public setter can replace it,
        /// including with null.
        /// </summary>
        [Browsable(false)]
        public List<int> TemplateIdList
        {
            get { return _templateIdList; }
            set { _templateIdList = value; }
        }

        /// <summary>
        /// 现货显示模板
        /// </summary>
        private string _spotTemplateDisplayText;

        [DisplayName("导入模板")]
        [Browsable(true)]
        [ColumnWidth(180)]
        public string SpotTemplateDisplayText
        {
            get { return _spotTemplateDisplayText; }
            set { _spotTemplateDisplayText = value; }
        }

        /// <summary>
        /// 估值匹配串
        /// </summary>
        private string _faimpSource;

        [DisplayName("估值匹配串")]
        [ColumnWidth(180)]
        [Browsable(true)]
        public string FaimpSource
        {
            get { return _faimpSource; }
            set { _faimpSource = value; }
        }

        /// <summary>
        /// 估值日期格式
        /// </summary>
        private string _fileDateFormat;

        [ColumnWidth(180)]
        [Browsable(true)]
        [DisplayName("估值日期格式")]
        public string FileDateFormat
        {
            get { return _fileDateFormat; }
            set { _fileDateFormat = value; }
        }

        /// <summary>
        /// 估值文件密码
        /// </summary>
        private string _filePassWord;

        [ColumnWidth(180)]
        [Browsable(true)]
        [DisplayName("估值文件密码")]
        public string FilePassWord
        {
            get { return _filePassWord; }
            set { _filePassWord = value; }
        }

        public TemplateFundRelation()
        {
            TemplateIdList = new List<int>();
        }
    }


    /// <summary>
    /// Pair of lists that UpdateParam reads from. Both start empty, so passing a fresh instance to
    /// UpdateParam finds no matches and leaves the cache unchanged.
    /// </summary>
    public class TemplateParamEntity
    {
        private List<TemplateSubjectParamEntity> _subjectParamEntity;
        private List<TemplateFundParamEntity> _fundParamEntity;

        /// <summary>
        /// 科目
        /// </summary>
        public List<TemplateSubjectParamEntity> SubjectParamEntity
        {
            get { return _subjectParamEntity; }
            set { _subjectParamEntity = value; }
        }

        /// <summary>
        /// 产品
        /// </summary>
        public List<TemplateFundParamEntity> FundParamEntity
        {
            get { return _fundParamEntity; }
            set { _fundParamEntity = value; }
        }

        public TemplateParamEntity()
        {
            _subjectParamEntity = new List<TemplateSubjectParamEntity>();
            _fundParamEntity = new List<TemplateFundParamEntity>();
        }
    }

    /// <summary>
    /// One field's settings. ConfigId ties it to a template, FieldId identifies the field, OrderId
    /// is its order number, and OrderWithChinese is the column text edited in the grid.
    /// MatchSubject keys on ConfigId and FieldId together.
    /// </summary>
    public class TemplateSubjectParamEntity
    {
        public TemplateSubjectParamEntity()
        {
        }

        /// <summary>
        /// 配置编号
        /// </summary>
        private int _configId;
        [Browsable(false)]
        public int ConfigId
        {
            get { return _configId; }
            set { _configId = value; }
        }

        /// <summary>
        /// 字段编号
        /// </summary>
        private int _fieldId;
        [Browsable(false)]
        public int FieldId
        {
            get { return _fieldId; }
            set { _fieldId = value; }
        }

        /// <summary>
        /// 顺序编号
        /// </summary>
        private int _orderId;
        [Browsable(false)]
        public int OrderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }

        /// <summary>
        /// 字段名称
        /// </summary>
        private string _fieldName;

        /// <summary>
        /// The field name is shown but has no editor, and MatchSubject does not copy it, so it
        /// keeps whatever the cache loaded.
        /// </summary>
        [DisplayName("本系统字段名")]
        [ColumnWidth(160)]
        [Browsable(true)]
        [ColumnEditor(false)]
        [ColumnSorted(false)]
        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        /// <summary>
        /// 是否必填
        /// </summary>
        private bool _isNull;

        [ColumnSorted(false)]
        [DisplayName("是否必填")]
        [ColumnEditor(false)]
        [Browsable(true)]
        [ColumnWidth(100)]
        public bool isNull
        {
            get { return _isNull; }
            set { _isNull = value; }
        }

        /// <summary>
        /// 顺序编号（中文）
        /// </summary>
        private string _orderWithChinese;

        /// <summary>
        /// This is the only property here whose editor is a combo box. UpdateParam copies OrderId
        /// but not this text.
        /// </summary>
        [Browsable(true)]
        [DisplayName("字段在文件中的哪一列")]
        [ColumnEditor(true, typeof(ORepositoryItemComboBox))]
        [ColumnWidth(200)]
        public string OrderWithChinese
        {
            get { return _orderWithChinese; }
            set { _orderWithChinese = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;

        /// <summary>
        /// Remark is editable in the grid and is also overwritten by MatchSubject when a matching
        /// entry arrives.
        /// </summary>
        [Browsable(true)]
        [ColumnSorted(false)]
        [DisplayName("字段说明")]
        [ColumnEditor(true)]
        [ColumnWidth(260)]
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// 开始行数
        /// </summary>
        private int _startRow;

        /// <summary>
        /// StartRow is hidden from the grid. MatchSubject copies it from the matched entry; fund
        /// entries have no such value.
        /// </summary>
        [Browsable(false)]
        public int StartRow
        {
            get { return _startRow; }
            set { _startRow = value; }
        }
    }
}
