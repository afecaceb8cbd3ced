/*
 * Declares the view callbacks for reporting an error and for receiving a list of
 * TemplateFundRelation results.
 */
using System;
using System.Collections.Generic;
using O.Common.Public;

namespace O.Menu.Manage.ValuationImport
{
    public interface ISetTemplateView
    {
        void OnError(Exception exception);

        void CallBackGetRelation(List<TemplateFundRelation> result);      
    }

}
