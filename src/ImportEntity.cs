using System.ComponentModel;
using O.BizControl.GridControls;

namespace O.Menu.Manage.ValuationImport
{
    /// <summary>
    /// 估值表导入的一行
    /// </summary>
    public class ImportEntity
    {
        /// <summary>
        /// 产品代码
        /// </summary>
        public string FundCode { get; set; }

        /// <summary>
        /// 估值日期
        /// </summary>
        public int LiquidateDate { get; set; }

        /// <summary>
        /// 财务科目编码
        /// </summary>
        public string FaSubjectNo { get; set; }

        /// <summary>
        /// 财务科目名称
        /// </summary>
        public string FaSubjectName { get; set; }

        /// <summary>
        /// 交易市场
        /// </summary>
        public char MarketNoSrc { get; set; }

        /// <summary>
        /// 报表编码（证券代码）
        /// </summary>
        public string ReportCode { get; set; }

        /// <summary>
        /// DataService passes InvestType, TurnoverType and the other fields through unchanged to
        /// the import call. An unset char is '\0'.
        /// </summary>
        public char InvestType { get; set; }

        public char TurnoverType { get; set; }

        public string CurrencyNo { get; set; }

        public double ExchangePrice { get; set; }

        /// <summary>
        /// 证券数量
        /// </summary>
        public double StockAmount { get; set; }

        /// <summary>
        /// 持仓成本
        /// </summary>
        public double FaCost { get; set; }

        /// <summary>
        /// The Self values are sent with the import, but queries read back only FaCost, FaPrice,
        /// FaAsset and FaAssetAdd.
        /// </summary>
        public double FaCostSelf { get; set; }

        /// <summary>
        /// 证券价格
        /// </summary>
        public double FaPrice { get; set; }

        public double FaPriceSelf { get; set; }

        /// <summary>
        /// 证券市值
        /// </summary>
        public double FaAsset { get; set; }

        public double FaAssetSelf { get; set; }

        /// <summary>
        /// 估值增值
        /// </summary>
        public double FaAssetAdd { get; set; }
    }

    /// <summary>
    /// 估值表导入的产品数值（产品份额、产品净值……）
    /// </summary>
    public class ImportFundEntity
    {
        /// <summary>
        /// 资产类型，见 FaFundTypes
        /// </summary>
        public char FaType { get; set; }

        /// <summary>
        /// There is one value per FaType. DataService stamps each one with the fund code and date
        /// of the file's first data row.
        /// </summary>
        public double FaValue { get; set; }
    }

    /// <summary>
    /// 一个文件的导入结果
    /// </summary>
    public class ImportConfirmResultEntity
    {
        /// <summary>
        /// These set the result grid's column widths and headers: path 420, error number 60 and
        /// message 220.
        /// </summary>
        [ColumnWidth(420)]
        [DisplayName("文件路径")]
        public string FilePath { get; set; }

        [ColumnWidth(60)]
        [DisplayName("错误号")]
        public int ErrorNo { get; set; }

        [ColumnWidth(220)]
        [DisplayName("错误信息")]
        public string ErrorInfo { get; set; }
    }
}
