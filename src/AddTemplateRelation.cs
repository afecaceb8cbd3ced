/*
 * Lets the user bind a fund relation to one or more valuation templates plus optional file-import
 * settings. The constructor copies the company and fund identity from the passed relation into a
 * fresh relation and keeps the save callback. OnLoad fills the template combo from the template
 * cache through Init and pre-fills the inputs from the old relation. The OK handler validates the
 * inputs, fills the new relation and passes both old and new relations to the callback. The combo
 * value is a semicolon-joined list of template ids, which is both written on load and split on OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using O.BizControl.BaseControl;
using O.Common.GlobalContext;
using O.Common.Public;
using O.Common.Public.CommonData;
using O.EquityCommon.Valuation;

namespace O.Menu.Manage.ValuationImport
{
    public partial class AddTemplateRelation : FlatForm
    {
        /// <summary>
        /// Relation passed in by the caller; it is read for pre-filling and handed back unchanged
        /// as the first callback argument.
        /// </summary>
        private TemplateFundRelation _oldRelation;
        /// <summary>
        /// Relation built by this dialog; only company, fund and the fields set in btnOK_Click are
        /// filled.
        /// </summary>
        private TemplateFundRelation _newRelation;
        private readonly List<RelationCombo> _DataSource;
        private Action<TemplateFundRelation, TemplateFundRelation> _saveRelationAction;

        public AddTemplateRelation(TemplateFundRelation relation, Action<TemplateFundRelation, TemplateFundRelation> save)
        {
            // Created before the design-mode check, so the designer can build the form without a
            // relation; at run time a null relation would throw on the lines below.
            this._newRelation = new TemplateFundRelation();
            this._DataSource = new List<RelationCombo>();
            InitializeComponent();
            if (!FormHelper.IsDesignMode())
            {
                this._oldRelation = relation;
                this._saveRelationAction = save;
                this._newRelation.CompanyId = relation.CompanyId;
                this._newRelation.FundId = relation.FundId;
                this._newRelation.FundName = relation.FundName;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            if (FormHelper.IsDesignMode())
            {
                return;
            }
            base.OnLoad(e);
            // The combo uses the Simple style set in the designer, so these are suggestions and
            // the user can also type a format.
            this.olbDateFormat.Items = new string[] { "yyyy年mm月dd日", "yyyy-mm-dd", "yyyy/mm/dd", "yyyymmdd" };
            this.cboTemplateFund.VisibleColumnNames = "Name";
            this.cboTemplateFund.KeyName = "Id";
            Init();
            // Items are ordered by template id regardless of cache order.
            this.cboTemplateFund.DataSource = _DataSource.OrderBy(x => x.Id).ToList();
            // Pre-fill only when the old relation already has templates; ids [3, 7] become the
            // combo value "3;7".
            if (_oldRelation.TemplateIdList.Count > 0)
            {
                cboTemplateFund.Value = string.Join(";", _oldRelation.TemplateIdList);
                olbFaimpDataSource.Value = _oldRelation.FaimpSource;
                olbDateFormat.Value = _oldRelation.FileDateFormat;
                this.olbFilePassWord.Value = _oldRelation.FilePassWord;
            }
        }

        private void Init()
        {
            // On a null or empty cache, _DataSource stays empty and the combo shows no templates.
            List<ColumnTemplate> columnTemplates = TemplateCache.Instance.GetAll();
            if (columnTemplates == null || columnTemplates.Count <= 0)
                return;
            // Keeps a template only if its subject parameters contain a CODE column whose OrderId
            // is not StandardSubject; all others are dropped.
            columnTemplates.RemoveAll(x =>
            {
                List<TemplateSubjectParamEntity> columnTemplateParam = x.CurrentDealParamList.SubjectParamEntity;
                if (columnTemplateParam.Exists(p => p.FieldId == (int)SubjectColumn.CODE && p.OrderId != (int)TemplateOrderId.StandardSubject))
                {
                    return false;
                }
                return true;
            });
            if (columnTemplates.Count <= 0)
                return;
            columnTemplates.ForEach(x => _DataSource.Add(new RelationCombo() { Id = x.TemplateID, Name = string.Format("{0}(标准)", x.TemplateName) }));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this.cboTemplateFund.Value))
            {
                // Cleared first so repeated OK clicks after a failed check do not accumulate ids.
                this._newRelation.TemplateIdList.Clear();
                // "3;7" yields [3, 7]; empty pieces are skipped, and a non-numeric piece makes
                // int.Parse throw.
                var newValues = cboTemplateFund.Value.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
                this._newRelation.TemplateIdList.AddRange(newValues);
                //默认-客户端导入
                if (cboTemplateFund.Value == "-1")
                {
                    this._newRelation.FaimpSource = olbFaimpDataSource.Value;
                    this._newRelation.FileDateFormat = olbDateFormat.Value;
                    // The password is stored Base64-encoded, not as typed.
                    this._newRelation.FilePassWord = Base64Helper.Base64Encode(olbFilePassWord.Value);
                    // Set before the callback runs, so the form is already marked OK while the
                    // callback saves.
                    DialogResult = DialogResult.OK;
                    if (_saveRelationAction != null)
                    {
                        _saveRelationAction(_oldRelation, _newRelation);
                    }
                }
                else
                {
                    // The three checks require path and date format to be both filled or both
                    // empty, and reject a password when both are empty; each failure clears the
                    // new relation's import fields and keeps the dialog open.
                    if (!string.IsNullOrEmpty(olbDateFormat.Value.Trim()) && string.IsNullOrEmpty(olbFaimpDataSource.Value))
                    {
                        this._newRelation.FaimpSource = "";
                        this._newRelation.FileDateFormat = "";
                        this._newRelation.FilePassWord = "";
                        O.BizControl.BaseControl.OMsgBoxUtility.ShowTips(this.FindForm(), "请输入数据源文件存放位置，或当将日期格式留空", true);
                        return;
                    }
                    if (!string.IsNullOrEmpty(olbFaimpDataSource.Value) && string.IsNullOrEmpty(olbDateFormat.Value.Trim()))
                    {
                        this._newRelation.FaimpSource = "";
                        this._newRelation.FileDateFormat = "";
                        this._newRelation.FilePassWord = "";
                        O.BizControl.BaseControl.OMsgBoxUtility.ShowTips(this.FindForm(), "请选择数据源文件日期格式，或将数据源文件存放位置留空", true);
                        return;
                    }
                    if (string.IsNullOrEmpty(olbFaimpDataSource.Value) && string.IsNullOrEmpty(olbDateFormat.Value.Trim()) && !string.IsNullOrEmpty(olbFilePassWord.Value))
                    {
                        this._newRelation.FaimpSource = "";
                        this._newRelation.FileDateFormat = "";
                        this._newRelation.FilePassWord = "";
                        OMsgBoxUtility.ShowTips(this.FindForm(), "数据源文件日期格式和文件存放位置为必填项才可填写文件密码，请完成以上两项后再填写文件密码。", true);
                        return;
                    }
                    this._newRelation.FaimpSource = olbFaimpDataSource.Value;
                    this._newRelation.FileDateFormat = olbDateFormat.Value;
                    this._newRelation.FilePassWord = Base64Helper.Base64Encode(olbFilePassWord.Value);
                    DialogResult = DialogResult.OK;
                    if (_saveRelationAction != null)
                    {
                        _saveRelationAction(_oldRelation, _newRelation);
                    }
                }
            }
            else
            {
                O.BizControl.BaseControl.OMsgBoxUtility.ShowTips(this.FindForm(), "请选择要绑定的产品", true);
            }
        }

        /// <summary>
        /// The designer sets DialogResult.Cancel on this button, and that closes the dialog without
        /// this handler doing anything.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {

        }
    }

    /// <summary>
    /// Row bound to the template combo: Id is its key and Name is the visible column, as set in
    /// OnLoad.
    /// </summary>
    public class RelationCombo
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
