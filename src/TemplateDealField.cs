/*
 * Defines the column names a deal template can use and builds the default column layout for a new
 * template. The name constants feed both the required-column check and the default entries, so the
 * two stay consistent. GetDealColumns returns nine subject columns and two fund columns, and
 * IsRequired sets each column's isNull flag.
 */
using System.Collections.Generic;


namespace O.Menu.Manage.ValuationImport
{
    public class TemplateDealField
    {
        //财务科目编码
        public const string CNS_财务科目编码 = "财务科目编码";

        //财务科目名称
        public const string CNS_财务科目名称 = "财务科目名称";

        //交易市场
        public const string CNS_交易市场 = "交易市场";

        //证券代码
        public const string CNS_证券代码 = "证券代码";

        //持仓成本
        public const string CNS_持仓成本 = "持仓成本";

        /// <summary>
        /// Like the other constants, its value is exactly the column header text.
        /// </summary>
        public const string CNS_证券数量 = "证券数量";

        //证券价格
        public const string CNS_证券价格 = "证券价格";

        //证券市值
        public const string CNS_证券市值 = "证券市值";

        //估值增值
        public const string CNS_估值增值 = "估值增值";

        //产品份额 
        public const string CNS_产品份额 = "产品份额";

        //产品净值 
        public const string CNS_产品净值 = "产品净值";

        /// <summary>
        /// 是否为必填列
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public static bool IsRequired(string columnName)
        {
            if (columnName == CNS_财务科目编码)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 新建模板默认列样式
        /// </summary>
        /// <returns></returns>
        public static TemplateParamEntity GetDealColumns()
        {
            // A fresh entity and fresh column objects are built on every call, so callers can edit
            // the result without affecting other templates.
            TemplateParamEntity item = new TemplateParamEntity();
            List<TemplateSubjectParamEntity> subjectParamList = new List<TemplateSubjectParamEntity>();
            // Subject FieldIds run 1, 2 and then 4 to 10, skipping 3. Only this first entry gets
            // isNull true, since IsRequired holds only for CNS_财务科目编码.
            subjectParamList.Add(new TemplateSubjectParamEntity() { FieldId = 1, FieldName = TemplateDealField.CNS_财务科目编码, isNull = TemplateDealField.IsRequired(TemplateDealField.CNS_财务科目编码), Remark = "" });
            subjectParamList.Add(new TemplateSubjectParamEntity() { FieldId = 2, FieldName = TemplateDealField.CNS_财务科目名称, isNull = TemplateDealField.IsRequired(TemplateDealField.CNS_财务科目名称), Remark = "" });
            subjectParamList.Add(new TemplateSubjectParamEntity() { FieldId = 4, FieldName = TemplateDealField.CNS_交易市场, isNull = TemplateDealField.IsRequired(TemplateDealField.CNS_交易市场), Remark = "" });
            subjectParamList.Add(new TemplateSubjectParamEntity() { FieldId = 5, FieldName = TemplateDealField.CNS_证券代码, isNull = TemplateDealField.IsRequired(TemplateDealField.CNS_证券代码), Remark = "" });
            subjectParamList.Add(new TemplateSubjectParamEntity() { FieldId = 6, FieldName = TemplateDealField.CNS_持仓成本, isNull = TemplateDealField.IsRequired(TemplateDealField.CNS_持仓成本), Remark = "" });
            subjectParamList.Add(new TemplateSubjectParamEntity() { FieldId = 7, FieldName = TemplateDealField.CNS_证券数量, isNull = TemplateDealField.IsRequired(TemplateDealField.CNS_证券数量), Remark = "" });
            // Only the price and market value columns carry a remark; the others get empty
            // strings.
            subjectParamList.Add(new TemplateSubjectParamEntity() { FieldId = 8, FieldName = TemplateDealField.CNS_证券价格, isNull = TemplateDealField.IsRequired(TemplateDealField.CNS_证券价格), Remark = "请填写<估值参考价格>关联字段的相应科目<原始金额>字段" });
            subjectParamList.Add(new TemplateSubjectParamEntity() { FieldId = 9, FieldName = TemplateDealField.CNS_证券市值, isNull = TemplateDealField.IsRequired(TemplateDealField.CNS_证券市值), Remark = "请填写<估值参考价格>关联字段的相应科目<原始金额>字段" });
            subjectParamList.Add(new TemplateSubjectParamEntity() { FieldId = 10, FieldName = TemplateDealField.CNS_估值增值, isNull = TemplateDealField.IsRequired(TemplateDealField.CNS_估值增值), Remark = "" });


            List<TemplateFundParamEntity> fundParamList = new List<TemplateFundParamEntity>();
            // Fund FieldIds start again at 1, numbered separately from the subject list.
            fundParamList.Add(new TemplateFundParamEntity() { FieldId = 1, FieldName = TemplateDealField.CNS_产品份额, isNull = TemplateDealField.IsRequired(TemplateDealField.CNS_产品份额), Remark = "" });
            fundParamList.Add(new TemplateFundParamEntity() { FieldId = 2, FieldName = TemplateDealField.CNS_产品净值, isNull = TemplateDealField.IsRequired(TemplateDealField.CNS_产品净值), Remark = "" });

            // The columns are appended to the entity's own collections rather than assigned, so
            // TemplateParamEntity must create both lists itself.
            item.SubjectParamEntity.AddRange(subjectParamList);
            item.FundParamEntity.AddRange(fundParamList);

            return item;
        }
    }
}
