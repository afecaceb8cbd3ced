/*
 * Turns one NPOI cell into text. A formula is evaluated against the workbook, and if evaluation
 * throws, the result type Excel cached in the file decides which stored value is read. Numbers and
 * booleans go through ToString, while blank, error and other types give an empty string.
 */
using System;
using NPOI.SS.UserModel;

namespace O.Menu.Manage.ValuationImport
{
    /// <summary>
    /// Excel 单元格转文字
    /// </summary>
    public static class CellToString
    {
        /// <summary>
        /// 单元格的文字：字符串、数字、布尔，公式按工作簿计算，空白为 ""
        /// </summary>
        public static string ReadString(ICell cell, IWorkbook workbook)
        {
            CellType type = cell.CellType;
            if (type == CellType.Formula)
            {
                try
                {
                    CellValue value = workbook.GetCreationHelper().CreateFormulaEvaluator().Evaluate(cell);
                    // An evaluated error or blank result also gives an empty string.
                    return value.CellType == CellType.String ? value.StringValue
                        : value.CellType == CellType.Numeric ? value.NumberValue.ToString()
                        : value.CellType == CellType.Boolean ? value.BooleanValue.ToString() : "";
                }
                catch (Exception)
                {
                    //NPOI 算不出的公式（如 Mono 下公式缓存的下标错误）取文件中 Excel 保存的结果
                    type = cell.CachedFormulaResultType;
                }
            }
            switch (type)
            {
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Numeric:
                    // Uses current-culture ToString, so a date cell gives its serial number rather
                    // than a date.
                    return cell.NumericCellValue.ToString();
                case CellType.Boolean:
                    return cell.BooleanCellValue.ToString();
                default:
                    return "";
            }
        }
    }
}
