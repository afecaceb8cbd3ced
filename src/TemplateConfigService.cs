/*
 * Wraps the LSController services for templates: creating, renaming, deleting and listing
 * templates, and adding, reading and updating each template's parameter rows. A template's
 * parameters come in two lists: subject parameters map to jy_odataimport rows and fund parameters
 * map to jy_ofaimportfundtempparam rows. Each write method sends both lists in one call, with
 * every row stamped with the given template ID. GetColumnTemplateList combines the two reads: it
 * fetches the template list and one parameter set, then splits the parameters by ConfigId into
 * each ColumnTemplate. Service error 610005 is turned into a readable message when adding or
 * deleting a template, and the other methods wrap failures with a Chinese message.
 */
using System;
using System.Collections.Generic;
using O.Common.GlobalContext;
using O.Common.LogicService;
using O.Common.Public;
using O.Common.Config;
namespace O.Menu.Manage.ValuationImport
{
    public class TemplateConfigService
    {
        private IOperatorInfo _operatorInfo = null;
        public TemplateConfigService()
        {
            _operatorInfo = GContext.Get<IAppSession>().OperatorInfo;
        }
        /// <summary>
        /// 添加估值导入模版配置
        /// </summary>
        /// <param name="templateName">模版名称</param>
        /// <returns>模版ID</returns>
        public int AddTemplateService(string templateName)
        {
            try
            {
                LSINPUT_财务管理_估值导入模版新增 relationIn = new LSINPUT_财务管理_估值导入模版新增()
                {
                    ConfigName = templateName
                };
                LSOUTPUT_财务管理_估值导入模版新增 relationOut = GContext.Get<LSController>().LS_财务管理_估值导入模版新增.Call(relationIn, -1);
                // The new template's ConfigId comes from the service output; it is the kind of ID
                // that AddTemplateParamService takes to attach parameters.
                return relationOut.ConfigId;
            }
            catch (ServiceCallerException ex)
            {
                // Error number 610005 becomes a plain Exception saying the template name is a
                // duplicate. Any other ServiceCallerException is rethrown unchanged with its stack
                // trace, and other exception types are not caught here at all.
                if (ex.ErrorNo == 610005)
                {
                    throw new Exception("模版名称重复");
                }
                else
                {
                    throw;
                }
            }

        }
        /// <summary>
        /// 查询估值导入模版配置
        /// </summary>
        /// <returns>模版列表</returns>
        public List<ColumnTemplate> GetColumnTemplateList()
        {
            List<ColumnTemplate> temList = new List<ColumnTemplate>();
            try
            {
                LSINPUT_财务管理_估值导入模版查询 input = new LSINPUT_财务管理_估值导入模版查询()
                {
                    ConfigName = ""
                };
                List<LSOUTPUT_财务管理_估值导入模版查询> output = GContext.Get<LSController>().LS_财务管理_估值导入模版查询.Call(input, -1);
                // Parameters are read once, with ConfigId 0, before the empty check, and are then
                // split per template below instead of being queried once per template.
                TemplateParamEntity paramEntity = SelectTemplateParamService(0);
                if (output == null || output.Count == 0)
                {
                    return temList;
                }
                foreach (LSOUTPUT_财务管理_估值导入模版查询 temp in output)
                {
                    ColumnTemplate tem = new ColumnTemplate
                    {
                        TemplateID = temp.ConfigId,
                        TemplateName = temp.ConfigName
                    };
                    // FindAll keeps only the parameter rows whose ConfigId equals this template's
                    // ID, which depends on SelectTemplateParamService keeping each row's own
                    // ConfigId. For example, rows for IDs 1, 1 and 2 give template 1 two rows and
                    // template 2 one row.
                    TemplateParamEntity to = new TemplateParamEntity
                    {
                        FundParamEntity = paramEntity.FundParamEntity.FindAll(x => x.ConfigId == tem.TemplateID),
                        SubjectParamEntity = paramEntity.SubjectParamEntity.FindAll(x => x.ConfigId == tem.TemplateID)
                    };
                    // The filtered parameters are handed to the template before it is added, so
                    // each listed template carries its own parameter rows.
                    tem.UpdateParam(to);
                    temList.Add(tem);
                }
            }
            catch (Exception ex)
            {
                // Failures, including those already wrapped by SelectTemplateParamService, are
                // rethrown as OException with the inner message appended to the text.
                throw new OException("查询模版配置信息失败\r\n" + ex.Message, ex, false);
            }
            return temList;
        }
        /// <summary>
        /// 更新估值导入模版配置
        /// </summary>
        /// <param name="configId">模版ID</param>
        /// <param name="newConfigName">新模版名称</param>
        public void UpdateTemplateService(int configId, string newConfigName)
        {
            try
            {
                LSINPUT_财务管理_估值导入模版更新 relationIn = new O.Common.LogicService.LSINPUT_财务管理_估值导入模版更新()
                {
                    ConfigId = configId,
                    ConfigName = newConfigName
                };
                // Only the name is changed, by ConfigId; the template's parameter rows are not
                // touched by this call.
                GContext.Get<LSController>().LS_财务管理_估值导入模版更新.Call(relationIn, -1);
            }
            catch (Exception ex)
            {
                throw new Exception("编辑模版配置信息失败\r\n", ex);
            }
        }
        /// <summary>
        /// 删除估值导入模版配置
        /// </summary>
        /// <param name="configId">模版ID</param>
        public void DeleteTemplateService(int configId)
        {
            try
            {
                LSINPUT_财务管理_估值导入模版删除 relationIn = new LSINPUT_财务管理_估值导入模版删除()
                {
                    ConfigId = configId
                };
                GContext.Get<LSController>().LS_财务管理_估值导入模版删除.Call(relationIn, -1);
            }
            catch (ServiceCallerException ex)
            {
                // Here the same error number 610005 is reported as needing the template's fund
                // links removed before deleting, a different message from the one used when
                // adding; other service errors are rethrown unchanged.
                if (ex.ErrorNo == 610005)
                {
                    throw new Exception("请先解除模版与基金的关系,再删除模板");
                }
                else
                {
                    throw;
                }
            }
            
        }
        /// <summary>
        /// 添加估值导入模版的参数关系
        /// </summary>
        /// <param name="paramList">模版参数实体</param>
        /// <param name="templateId">估值导入模版ID</param>
        public void AddTemplateParamService(TemplateParamEntity paramList, int templateId)
        {
            try
            {
                // Every subject and fund row is stamped with templateId, ignoring any ConfigId
                // already on the entities, and both lists travel in one call. A null paramList
                // throws at the first foreach and is wrapped like any other failure.
                LSINPUT_财务管理_估值导入模版参数新增 relationIn = new LSINPUT_财务管理_估值导入模版参数新增();
                foreach (TemplateSubjectParamEntity temp in paramList.SubjectParamEntity)
                {
                    relationIn.Rows.Add(new jy_odataimport
                    {
                        ConfigId = templateId,
                        FieldId = temp.FieldId,
                        OrderId = temp.OrderId,
                        Remark = temp.Remark,
                        StartRow = temp.StartRow
                    });
                }
                // Fund parameters have no StartRow, and their FaName is stored as FieldName, the
                // reverse of the mapping in SelectTemplateParamService.
                foreach (TemplateFundParamEntity temp in paramList.FundParamEntity)
                {
                    relationIn.Fafundtempparams.Add(new jy_ofaimportfundtempparam
                    {
                        ConfigId = templateId,
                        FieldId = temp.FieldId,
                        OrderId = temp.OrderId,
                        Remark = temp.Remark,
                        FieldName = temp.FaName
                    });
                }
                GContext.Get<LSController>().LS_财务管理_估值导入模版参数新增.Call(relationIn, -1);
            }
            catch (Exception ex)
            {
                throw new Exception("添加模版配置信息失败\r\n", ex);
            }
        }
        /// <summary>
        /// 查询估值导入模版的参数关系
        /// </summary>
        /// <param name="configId">估值导入模版ID</param>
        /// <returns>估值导入模版参数实体</returns>
        public TemplateParamEntity SelectTemplateParamService(int configId)
        {
            try
            {
                TemplateParamEntity paramList = new TemplateParamEntity();
                LSINPUT_财务管理_估值导入模版参数查询 relationIn = new LSINPUT_财务管理_估值导入模版参数查询()
                {
                    ConfigId = configId
                };
                LSOUTPUT_财务管理_估值导入模版参数查询 relationOut = GContext.Get<LSController>().LS_财务管理_估值导入模版参数查询.Call(relationIn, -1);
                // A null service result returns the freshly created entity with nothing added to
                // it.
                if (relationOut == null)
                {
                    return paramList;
                }
                // Each row keeps its own ConfigId rather than configId, which is what lets
                // GetColumnTemplateList split one query's rows across templates.
                foreach (jy_odataimport temp in relationOut.Rows)
                {
                    paramList.SubjectParamEntity.Add(new TemplateSubjectParamEntity
                    {
                        FieldId = temp.FieldId,
                        OrderId = temp.OrderId,
                        Remark = temp.Remark,
                        StartRow = temp.StartRow,
                        ConfigId = temp.ConfigId
                    });
                }
                // FieldName from the service maps back to FaName, so a parameter saved by
                // AddTemplateParamService reads back with the same name.
                foreach (jy_ofaimportfundtempparam temp in relationOut.Fafundtempparams)
                {
                    paramList.FundParamEntity.Add(new TemplateFundParamEntity
                    {
                        FaName = temp.FieldName,
                        FieldId = temp.FieldId,
                        OrderId = temp.OrderId,
                        Remark = temp.Remark,
                        ConfigId = temp.ConfigId
                    });
                }
                return paramList;
            }
            catch (Exception ex)
            {
                throw new Exception("查询配置模版信息失败\r\n", ex);
            }
        }
        /// <summary>
        /// 更新估值导入模版的参数关系
        /// </summary>
        /// <param name="paramList">模版参数实体</param>
        /// <param name="templateId">估值导入模版ID</param>
        public void UpdateTemplateParamService(TemplateParamEntity paramList, int templateId)
        {
            try
            {
                // Builds the same two row lists as AddTemplateParamService, each row stamped with
                // templateId, but sends them to the update service instead.
                LSINPUT_财务管理_估值导入模版参数更新 relationIn = new LSINPUT_财务管理_估值导入模版参数更新();
                foreach (TemplateSubjectParamEntity temp in paramList.SubjectParamEntity)
                {
                    relationIn.Rows.Add(new jy_odataimport
                    {
                        ConfigId = templateId,
                        FieldId = temp.FieldId,
                        OrderId = temp.OrderId,
                        Remark = temp.Remark,
                        StartRow = temp.StartRow
                    });
                }
                foreach (TemplateFundParamEntity temp in paramList.FundParamEntity)
                {
                    relationIn.Fafundtempparams.Add(new jy_ofaimportfundtempparam
                    {
                        ConfigId = templateId,
                        FieldId = temp.FieldId,
                        OrderId = temp.OrderId,
                        Remark = temp.Remark,
                        FieldName = temp.FaName
                    });
                }
                GContext.Get<LSController>().LS_财务管理_估值导入模版参数更新.Call(relationIn, -1);
            }
            catch (Exception ex)
            {
                // The failure is wrapped with the update message and the original kept as the
                // inner exception, like the other parameter methods.
                throw new Exception("更新模版配置信息失败\r\n", ex);
            }
        }
    }
}
