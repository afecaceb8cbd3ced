// 替代品：Microsoft.Office.Interop.Excel。Excel 是宿主程序，这里不重建：只有 CopySpecialExcel 调用的成员，
// 打开工作簿即抛出“本机没有 Excel”。
using System;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat
    {
        xlOpenXMLWorkbook = 51
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }

    public interface Workbook
    {
        void SaveAs(object fileName, object fileFormat, object password, object writeResPassword, object readOnlyRecommended, object createBackup,
            XlSaveAsAccessMode accessMode, object conflictResolution, object addToMru, object textCodepage, object textVisualLayout, object local);

        void Close(object saveChanges, object fileName, object routeWorkbook);
    }

    public interface Workbooks
    {
        Workbook Open(string fileName, object updateLinks, object readOnly, object format, object password, object writeResPassword, object ignoreReadOnlyRecommended,
            object origin, object delimiter, object editable, object notify, object converter, object addToMru, object local, object corruptLoad);

        void Close();
    }

    public interface Application
    {
        bool DisplayAlerts { get; set; }

        Workbooks Workbooks { get; }

        void Quit();
    }

    /// <summary>
    /// Workbooks returns this same object, and Quit and Close do nothing, unlike Excel interop,
    /// where they act on a running Excel instance.
    /// </summary>
    public class ApplicationClass : Application, Workbooks
    {
        public bool DisplayAlerts { get; set; }

        public Workbooks Workbooks
        {
            get { return this; }
        }

        public Workbook Open(string fileName, object updateLinks, object readOnly, object format, object password, object writeResPassword, object ignoreReadOnlyRecommended,
            object origin, object delimiter, object editable, object notify, object converter, object addToMru, object local, object corruptLoad)
        {
            throw new NotSupportedException("本机没有 Excel，无法转换文件：" + fileName);
        }

        public void Close()
        {
        }

        public void Quit()
        {
        }
    }
}
