/*
 * Declares view callbacks for showing a tip string, reporting an error, and finishing template and
 * template-parameter edits.
 */
using System;
using O.Common.Public;

namespace O.Menu.Manage.ValuationImport
{
    public interface IValuationImportTemplateConfigView
    {
        void ShowTips(string tip);

        void OnError(Exception exception);

        void FinishTemplateEdit();

        void FinishTemplateParamEdit();

    }
}
