namespace O.Menu.Manage.ValuationImport
{
    /// <summary>
    /// 模板绑定表格的字段名
    /// </summary>
    public static class TemplateBVI
    {
        /// <summary>
        /// 显示模板名称的列
        /// </summary>
        public const string NAME_TEMPLATE = "SpotTemplateDisplayText";
    }
}
