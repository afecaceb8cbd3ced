/*
 * Manages the links between funds and templates for one company through the LSController logic
 * services. SelectTemplateFundService builds one TemplateFundRelation per distinct fund of the
 * company and fills in its template IDs and import settings from the relation query.
 * ConvertToFundmodel expands a relation into one jy_ofundmodel row per template ID, and
 * AddTemplateFundService and UpdateTemplateFundService send those rows in a single call. The four
 * service methods wrap any failure in a new Exception that carries a Chinese message and keeps the
 * original as its inner exception. Stored passwords come back only as asterisk masks.
 */
using System;
using System.Collections.Generic;
using System.Security;
using O.BizControl.BaseControl;
using O.Common.GlobalContext;
using O.Common.LogicService;
using O.Common.Public;
using O.Common.Config;
namespace O.Menu.Manage.ValuationImport
{
    public class SetTemplateService
    {
        private IOperatorInfo _operatorInfo = null;
        public SetTemplateService()
        {
            // The operator is read from the session once, when the service is constructed, not on
            // each call.
            _operatorInfo = GContext.Get<IAppSession>().OperatorInfo;
        }
        /// <summary>
        /// 添加模版产品关系
        /// </summary>
        /// <param name="companyId">公司ID</param>
        /// <param name="relation">模版产品关系实体</param>
        public void AddTemplateFundService(int companyId, TemplateFundRelation relation)
        {
            try
            {
                // A null relation is ignored without raising an error, so the caller gets no sign
                // that nothing was saved.
                if (relation == null)
                {
                    return ;
                }
                LSINPUT_财务管理_估值导入产品模版关系新增 relationIn = new LSINPUT_财务管理_估值导入产品模版关系新增();
                relationIn.Rows.AddRange(ConvertToFundmodel(relation));
                // A relation with no template IDs converts to zero rows, and in that case the
                // service is not called at all.
                if (relationIn.Rows.Count>0)
                {
                    GContext.Get<LSController>().LS_财务管理_估值导入产品模版关系新增.Call(relationIn,  -1);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("添加模版产品关系信息失败\r\n", ex);
            }
        }
        /// <summary>
        /// 删除模版产品关系
        /// </summary>
        /// <param name="companyId">公司ID</param>
        /// <param name="relationList">模版产品关系列表</param>
        public void DeleteTemplateFundService(int companyId, List<jy_ofundmodel> relationList)
        {
            try
            {
                // The rows go to the delete service exactly as given, with no conversion and no
                // empty-list check, and companyId is passed through to the call.
                LSINPUT_财务管理_估值导入产品模版关系删除 relationIn = new LSINPUT_财务管理_估值导入产品模版关系删除();
                relationIn.Rows.AddRange(relationList);
                GContext.Get<LSController>().LS_财务管理_估值导入产品模版关系删除.Call(relationIn, companyId);
            }
            catch (Exception ex)
            {
                throw new Exception("删除模版产品关系信息失败\r\n", ex);
            }
        }
        /// <summary>
        /// 更新模版产品关系
        /// </summary>
        /// <param name="companyId">公司ID</param>
        /// <param name="relation">模版产品关系实体</param>
        public void UpdateTemplateFundService(int companyId, TemplateFundRelation relation)
        {
            try
            {
                if (relation == null)
                {
                    return;
                }
                LSINPUT_财务管理_估值导入产品模版关系修改 relationIn = new LSINPUT_财务管理_估值导入产品模版关系修改();
                // This uses the same conversion as adding: one row per template ID, and no call
                // when the list is empty.
                relationIn.Rows.AddRange(ConvertToFundmodel(relation));
                if (relationIn.Rows.Count > 0)
                {
                    GContext.Get<LSController>().LS_财务管理_估值导入产品模版关系修改.Call(relationIn, -1);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("添加模版产品关系信息失败\r\n", ex);
            }
        }
        /// <summary>
        /// Returns whether any entry in result has relation's FundId. For an empty list the loop
        /// never runs, so the initial true is returned, which is why SelectTemplateFundService adds
        /// its first fund through a separate Count == 0 branch. Example: with FundIds {5, 8}, a
        /// relation FundId of 8 gives true, and 9 leaves false from the last iteration.
        /// </summary>
        public bool isContains(List<TemplateFundRelation> result, TemplateFundRelation relation)
        {
            bool temp = true;
            for (int i = 0; i < result.Count; i++)
            {
                if (result[i].FundId == relation.FundId)
                {
                    temp = true;
                    break;
                }
                else
                {
                    temp = false;
                }
            }
            return temp;
        }
        /// <summary>
        /// 查询模版产品关系
        /// </summary>
        /// <param name="companyId">公司ID</param>
        /// <returns>模版产品关系实体列表</returns>
        public List<TemplateFundRelation> SelectTemplateFundService(int companyId)
        {
            try
            {
                List<TemplateFundRelation> result = new List<TemplateFundRelation>();
                //由公司ID得到 公司实体

                CompanyInfo companyInfo = CompanyCache.Instance.GetPK(companyId);
                // Removes duplicates from the company's fund list by FundId; when a FundId
                // repeats, the first entry's name is kept.
                companyInfo.FundAssetList.ForEach(x =>
                {
                    TemplateFundRelation temp = new TemplateFundRelation();
                    temp.CompanyId = companyId;
                    temp.FundId = x.FundId;
                    temp.FundName = x.FundName;
                    if (result.Count > 0 && !isContains(result, temp))
                    {
                        result.Add(temp);

                    }
                    else if (result.Count == 0)
                    {
                        result.Add(temp);
                    }

                });
                //通过公司ID查询出该公司下所有的产品模版关系

                O.Common.LogicService.LSINPUT_财务管理_估值导入产品模版关系查询 relationIn = new LSINPUT_财务管理_估值导入产品模版关系查询();
                relationIn.CompanyId = companyId;
                List<LSOUTPUT_财务管理_估值导入产品模版关系查询> outList = GContext.Get<LSController>().LS_财务管理_估值导入产品模版关系查询.Call(relationIn, companyId);
                //循环比较查出的产品列表与基金组合中的产品列表是否有相同的，如果有，替换掉原来的老产品信息成新产品信息
                if (outList != null && outList.Count > 0)
                {
                    // Every result fund is matched against every returned row. Each matching row
                    // with a nonzero ConfigId appends its template ID, so a fund linked to
                    // templates 3 and 7 ends with TemplateIdList {3, 7}. FundCode and the import
                    // settings are overwritten on each match, so the values from the last matching
                    // row win.
                    foreach (TemplateFundRelation templateFund in result)
                    {
                        foreach (LSOUTPUT_财务管理_估值导入产品模版关系查询 temp in outList)
                        {
                            if (temp.ConfigId != 0 && templateFund.FundId == temp.FundId)
                            {
                                templateFund.TemplateIdList.Add(temp.ConfigId);
                                templateFund.FundCode = temp.FundCode;
                                templateFund.FaimpSource = string.IsNullOrWhiteSpace(temp.FaimpSource) ? "" : temp.FaimpSource;
                                templateFund.FileDateFormat = string.IsNullOrWhiteSpace(temp.FileDateFormat) ? "" : temp.FileDateFormat;
                                // The stored password goes through Base64Helper.Base64Decode only
                                // to measure its length. The relation holds that many asterisks,
                                // so a decoded value of "abc" becomes "***" and never the password
                                // itself.
                                templateFund.FilePassWord = string.IsNullOrWhiteSpace(temp.FilePassword) ? "" : GetPassWordDisplay(Base64Helper.Base64Decode(temp.FilePassword));
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("查询模版产品关系信息失败\r\n", ex);
            }
        }
        /// <summary>
        /// Expands a relation into one jy_ofundmodel per template ID and copies the company, fund
        /// and import settings into each row. For example, TemplateIdList {3, 7} yields two rows
        /// that differ only in ConfigId. A null relation or an empty list yields an empty list.
        /// Null or whitespace strings are stored as empty strings, and the password is copied as it
        /// stands in the relation.
        /// </summary>
        public List<jy_ofundmodel> ConvertToFundmodel(TemplateFundRelation relation)
        {
            List<jy_ofundmodel> result = new List<jy_ofundmodel>();
            if (relation == null)
            {
                return result;
            }
            if (relation.TemplateIdList.Count>0)
            {
                relation.TemplateIdList.ForEach(x =>
                {
                    jy_ofundmodel model = new jy_ofundmodel();
                    model.CompanyId = relation.CompanyId;
                    model.FundId = relation.FundId;
                    model.ConfigId = x;
                    model.FaimpSource = string.IsNullOrWhiteSpace(relation.FaimpSource) ? "" : relation.FaimpSource;
                    model.FileDateFormat = string.IsNullOrWhiteSpace(relation.FileDateFormat) ? "" : relation.FileDateFormat;
                    model.FilePassword = string.IsNullOrWhiteSpace(relation.FilePassWord) ? "" : relation.FilePassWord;
                    result.Add(model);
                }
                );
            }
            return result;
        }
        /// <summary>
        /// Builds a mask with one asterisk per character of str, so a 6-character input returns
        /// "******" and an empty string returns an empty string.
        /// </summary>
        public string GetPassWordDisplay(string str)
        {
            int length = str.Length;
            string result = "";
            for (int i = 0; i < length;i++ )
            {
                result = result + "*";
            }
            return result;
        }

    }

}
