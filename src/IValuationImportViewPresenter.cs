/*
 * Declares presenter operations for importing a list of files, paged querying with optional date
 * and fund filters, holding local query results, and getting a last trade date.
 */
using System.Collections.Generic;
using O.Common.Public;

namespace O.Menu.Manage.ValuationImport
{
    public interface IValuationImportViewPresenter
    {
        void ImportData(List<FileNameInfo> list);


        /// <summary>
        /// These default values are filled in at the call site only when the caller holds a
        /// reference typed as this interface.
        /// </summary>
        void QueryData(int page, int date = 0, string fundId = "");

        List<QueryDetailEntity> LocalData { get; set; }

        int GetLastTradeDate();
    }
}
