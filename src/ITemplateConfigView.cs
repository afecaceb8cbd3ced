/*
 * Declares view callbacks for reporting an error, finishing template and template-parameter edits,
 * refreshing templates, and receiving a template id.
 */
using System;
using O.Common.Public;

namespace O.Menu.Manage.ValuationImport
{
    public interface ITemplateConfigView
    {
        void OnError(Exception exception);

        void FinishTemplateEdit();

        void FinishTemplateParamEdit();

        void RefreshTemplate();

        void SetDealParam(int templateId);
    }
}
