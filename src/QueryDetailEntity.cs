/*
 * Holds one row of a valuation query result for display in a grid. Each property's column settings
 * are set through attributes: System.ComponentModel's DisplayName supplies the Chinese header
 * text, and Browsable(false) marks FundId, UnitCost and PositionType as not browsable. Attributes
 * from the grid and skin namespaces carry the width, colour set, bold font and number format
 * string. The class has no behaviour or shared state, and attributes only take effect where other
 * code reads them by reflection.
 */
using O.BizControl.GridControls;
using System.ComponentModel;
using O.Common.Skin;
using O.Common.Public;

namespace O.Menu.Manage.ValuationImport
{
    /// <summary>
    /// 估值查询实体类
    /// </summary>
    public class QueryDetailEntity
    {
        /// <summary>
        /// The import date is kept as an int rather than a DateTime, so sorting and comparing on it
        /// are numeric.
        /// </summary>
        [ColumnWidth(90)]
        [Browsable(true)]
        [DisplayName("导入日期")]
        [CellNumberDisplayFormat(NumberDisplayFormat.Without, "{0:N2}")]
        public int ImportDate { get; set; }

        [ColumnWidth(90)]
        [Browsable(true)]
        [DisplayName("估值日期")]
        [CellNumberDisplayFormat(NumberDisplayFormat.Without, "{0:N2}")]
        public int BusinessDate { get; set; }

        /// <summary>
        /// Not browsable, so the product is identified on screen through FundName while this id
        /// stays on the object.
        /// </summary>
        [Browsable(false)]
        [DisplayName("导入产品")]
        public int FundId { get; set; }

        [ColumnWidth(150)]
        [Browsable(true)]
        [DisplayName("产品名称")]
        public string FundName { get; set; }

        [ColumnWidth(130)]
        [Browsable(true)]
        [DisplayName("财务科目编码")]
        public string SubjectNo { get; set; }

        [ColumnWidth(120)]
        [Browsable(true)]
        [DisplayName("财务科目名称")]
        public string SubjectName { get; set; }

        /// <summary>
        /// WithComma with {0:N3} shows three decimals with digit grouping, so under an en-US
        /// culture 1234567.8914 appears as 1,234,567.891.
        /// </summary>
        [ColumnWidth(140)]
        [ColumnColorAttribute(OSkinManager.ColorSetEnum.ValuationImportInside)]
        [ColumnFontAttribute(true)]
        [Browsable(true)]
        [DisplayName("财务科目余额")]
        [CellNumberDisplayFormat(NumberDisplayFormat.WithComma, "{0:N3}")]
        public double SubjectValue { get; set; }

        [ColumnWidth(80)]
        [Browsable(true)]
        [DisplayName("交易市场")]
        public string MarketName { get; set; }

        [ColumnColorAttribute(OSkinManager.ColorSetEnum.ValuationImportCode)]
        [ColumnFontAttribute(true)]
        [ColumnWidth(80)]
        [Browsable(true)]
        [DisplayName("证券代码")]
        public string ReportCode { get; set; }

        [ColumnWidth(80)]
        [ColumnColorAttribute(OSkinManager.ColorSetEnum.ValuationImportName)]
        [Browsable(true)]
        [DisplayName("证券名称")]
        public string StockName { get; set; }

        /// <summary>
        /// {0:N0} rounds for display only, so 1500.6 shows as 1,501 while the stored double keeps
        /// the fraction.
        /// </summary>
        [ColumnWidth(80)]
        [ColumnColorAttribute(OSkinManager.ColorSetEnum.ValuationImportAmount)]
        [ColumnFontAttribute(true)]
        [Browsable(true)]
        [DisplayName("证券数量")]
        [CellNumberDisplayFormat(NumberDisplayFormat.WithComma, "{0:N0}")]
        public double StockAmount { get; set; }

        /// <summary>
        /// It carries the same width, colour, font and format settings as the visible cost columns,
        /// but it is marked not browsable.
        /// </summary>
        [ColumnWidth(80)]
        [ColumnColorAttribute(OSkinManager.ColorSetEnum.ValuationImportInside)]
        [ColumnFontAttribute(true)]
        [Browsable(false)]
        [DisplayName("单位成本")]
        [CellNumberDisplayFormat(NumberDisplayFormat.WithComma, "{0:N3}")]
        public double UnitCost { get; set; }

        [ColumnWidth(150)]
        [ColumnColorAttribute(OSkinManager.ColorSetEnum.ValuationImportInside)]
        [ColumnFontAttribute(true)]
        [Browsable(true)]
        [DisplayName("持仓成本")]
        [CellNumberDisplayFormat(NumberDisplayFormat.WithComma, "{0:N3}")]
        public double ValuationCost { get; set; }

        [ColumnWidth(70)]
        [ColumnColorAttribute(OSkinManager.ColorSetEnum.ValuationImportPrice)]
        [ColumnFontAttribute(true)]
        [Browsable(true)]
        [DisplayName("证券价格")]
        [CellNumberDisplayFormat(NumberDisplayFormat.WithComma, "{0:N3}")]
        public double ValuationPrice { get; set; }

        [ColumnWidth(150)]
        [ColumnColorAttribute(OSkinManager.ColorSetEnum.ValuationImportInside)]
        [ColumnFontAttribute(true)]
        [Browsable(true)]
        [DisplayName("证券市值")]
        [CellNumberDisplayFormat(NumberDisplayFormat.WithComma, "{0:N3}")]
        public double ValuationAsset { get; set; }

        [ColumnWidth(130)]
        [ColumnColorAttribute(OSkinManager.ColorSetEnum.ValuationImportInside)]
        [ColumnFontAttribute(true)]
        [Browsable(true)]
        [DisplayName("估值增值")]
        [CellNumberDisplayFormat(NumberDisplayFormat.WithComma, "{0:N3}")]
        public double ValuationAssetAdd { get; set; }

        /// <summary>
        /// This is a single char code. Like FundId and UnitCost it is not browsable, although it
        /// also sets a column width and a CellDictionaryAttribute value.
        /// </summary>
        [ColumnWidth(70)]
        [Browsable(false)]
        [CellDictionaryAttribute(40350)]
        [DisplayName("多空方向")]
        public char PositionType { get; set; }
    }
}
