/*
 * Wraps two blocking server calls used by the basket instruction screens. InsexchCancelRzrq puts
 * every given instruction id into one batch cancel request with the same reason, sends it through
 * LSControllerEQ and returns the results the server sent back. Any failure is rethrown as an
 * OException carrying the RzrqInsCancelFail message. getWfInstanceIdService looks up the workflow
 * instance for an instruction id and modification index, and gives -1 when the server returns
 * null.
 */
using System;
using System.Collections.Generic;
using BRITEREX.GlobalContext;
using BRITEREX.Service;
using BRITEREX.Cache.Service;
using BRITEREX.Cache;
using BRITEREX.Cache.EquityCache;
using BRITEREX.Common;
using BRITEREX.TaskWF;
using BRITEREX.Service.EQ;
using BRITEREX.EquityCommon;
using BRITEREX.Menu.Ins.RzrqPackageIns.Properties;

namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    public class AdminService
    {
        #region 方法实现:public List<hspub_opubinscancelreturn> InsexchCancelRzrq(List<IInsViewModel> args, string cancelReason) ...
        public List<hspub_opubinscancelreturn> InsexchCancelRzrq(List<IInsViewModel> args, string cancelReason)
        {
            LSINPUT_融资融券公共_融资融券指令批量撤销 lvinput = new LSINPUT_融资融券公共_融资融券指令批量撤销();
            // An empty args list still sends a request, just one with no items.
            foreach (IInsViewModel temp in args)
            {
                zlpub_oinscancelbatch item = new zlpub_oinscancelbatch();
                item.InsId = temp.InsId;
                item.CancelReason = cancelReason;
                lvinput.ZlpubOinscancelbatch.Add(item);
            }
            List<hspub_opubinscancelreturn> cancelResults = new List<hspub_opubinscancelreturn>();
            {
                LSOUTPUT_融资融券公共_融资融券指令批量撤销 lvresult;
                try
                {
                    // A null result also ends in the catch below: the OException thrown for it is
                    // caught there and wrapped again as the inner exception of a new OException.
                    lvresult = GContext.Get<LSControllerEQ>().LS_融资融券公共_融资融券指令批量撤销.Call(lvinput, -1);
                    if (lvresult == null)
                        throw new OException(Resources.RzrqInsCancelFail, Resources.ResultReturnNull, true);
                }
                catch (Exception ex)
                {
                    throw new OException(Resources.RzrqInsCancelFail, ex, true);
                }
                // The list holds only the entries the server returned, so it can be shorter than
                // args or in another order; callers match entries by InsId.
                cancelResults.AddRange(lvresult.HspubOpubinscancelreturn);
                return cancelResults;
            }
        }
        #endregion

        #region 方法实现： public int getWfInstanceIdService(int insId,int modifyId)
        /// <summary>
        /// 根据指令获取Id
        /// </summary>
        /// <param name="insId"></param>
        /// <param name="modifyId"></param>
        /// <returns></returns>
        public int getWfInstanceIdService(int insId, int modifyId)
        {
            // This value is kept when result is null; exceptions thrown by Call are not caught
            // here and reach the caller.
            int retWfInstanceId = -1;
            LSINPUT_审批管理_根据指令获取流程实例 input = new LSINPUT_审批管理_根据指令获取流程实例()
            {
                IndexDailyModify = modifyId,
                InsId = insId
            };
            LSOUTPUT_审批管理_根据指令获取流程实例 result = GContext.Get<LSController>().LS_审批管理_根据指令获取流程实例.Call(input, -1);

            if (result != null)
            {
                retWfInstanceId = result.WfInstanceId;
            }
            return retWfInstanceId;

        }
        #endregion
    }

    
}
