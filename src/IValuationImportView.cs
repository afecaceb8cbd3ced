/*
 * Declares view callbacks for reporting an error, showing a list of import confirmation results,
 * refreshing, and resetting status from an integer count.
 */
using System;
using System.Collections.Generic;
using O.Common.Public;


namespace O.Menu.Manage.ValuationImport
{
    public interface IValuationImportView
    {

        void OnError(Exception error);

        void ShowImportResult(List<ImportConfirmResultEntity> resultResult);

        void DoRefresh();

        void ResetViewStatus(int count);
    }
}
