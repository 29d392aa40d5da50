/*
 * Links a PackageInsQueryPanel to background work for three jobs: cancelling basket instructions,
 * refreshing the instruction caches and looking up a workflow instance id. Each interface method
 * hands a private worker to the shared AsyncManager. Each worker sends its result back to the
 * panel through CallView, and AdminService makes the server calls. Cancel and lookup restart: a
 * running call of the same worker is stopped before a new one begins. A cache refresh is ignored
 * while one is still running.
 */
using System;
using System.Collections.Generic;
using BRITEREX.BizControl.Rzrq;
using BRITEREX.Common;
using BRITEREX.Service.EQ;
using BRITEREX.GlobalContext;
using BRITEREX.Cache.EquityCache;
using BRITEREX.Cache;
using BRITEREX.Service;
using BRITEREX.TaskWF;

namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    public class RzrqPackageInsPanelPresenter : IRzrqPackageInsPanelPresenter
    {
        #region 全局变量
        private PackageInsQueryPanel localView;
        private AdminService localService;
        private AsyncManager localAsyncManager;


        #endregion

        #region 方法实现:public RzrqPackageInsPanelPresenter ...
        public RzrqPackageInsPanelPresenter(PackageInsQueryPanel view)
        {
            localView = view;
            localService = new AdminService();
            localAsyncManager = new AsyncManager(
                errmsg => view.FailHandle(errmsg));
        }

        #endregion

        #region 方法实现:IRzrqPackageInsPanelPresenter.InsCancel ...
        void IRzrqPackageInsPanelPresenter.InsCancel(List<IInsViewModel> insList, string remark)
        {
            // Stopping the running cancel means the newest list and remark win, but insCancel
            // never reads NeedStop, so a request already sent by the stopped call is not
            // withdrawn.
            if (localAsyncManager.IsRunning<List<IInsViewModel>, string>(insCancel))
                localAsyncManager.StopInvoke<List<IInsViewModel>, string>(insCancel);

            localAsyncManager.BeginInvoke<List<IInsViewModel>, string>(insCancel, insList, remark);
        }
        #endregion

        #region 方法实现:IRzrqPackageInsPanelPresenter.CacheRefresh ...
        void IRzrqPackageInsPanelPresenter.CacheRefresh()
        {
            // Unlike cancel and lookup, a refresh request made while one is running is dropped.
            if (localAsyncManager.IsRunning(cacheRefresh))
                return;

            localAsyncManager.BeginInvoke(cacheRefresh);
        }
        #endregion


        #region 方法实现:private void insCancel(AsyncContext context, List<IInsViewModel> insList,string remark) ...
        private void insCancel(AsyncContext context, List<IInsViewModel> insList, string remark)
        {
            try
            {
                // One InsCancelOut is built per input instruction before the server call, so the
                // list sent to CancelCallback always matches insList in count and order, whatever
                // the server returns.
                List<InsCancelOut> cancelList = new List<InsCancelOut>();
                foreach (IInsViewModel temp in insList)
                {
                    InsCancelOut item = new InsCancelOut(temp);
                    cancelList.Add(item);
                }
                var cancelResults = localService.InsexchCancelRzrq(insList, remark);
                foreach (IInsViewModel temp in insList)
                {
                    var result = cancelResults.Find(item => item.InsId == temp.InsId);
                    // If insList holds the same InsId twice, Find returns the first InsCancelOut
                    // both times, so the second copy keeps the values its constructor gave it.
                    var cancelOut = cancelList.Find(item => item.InsId == temp.InsId);
                    // Example: the server returns results for ids 1 and 2 but not 3, so entry 3
                    // gets ErrorNo -1 and a "no result returned" message instead of being left
                    // out.
                    cancelOut.ErrorNo = result == null ? -1 : result.ErrorNo;
                    cancelOut.ErrorInfo = result == null ? "未返回撤销结果" : result.ErrorInfo;
                }
                localAsyncManager.CallView(localView.CancelCallback, cancelList);
            }
            catch (Exception ex)
            {
                // Every failure here, including the OException from AdminService, is wrapped again
                // and CancelCallback is not called; the exception goes on to the AsyncManager
                // whose error callback was set in the constructor.
                throw new OException("两融篮子指令撤销失败,指令请求子程序失败", ex, true);
            }
        }
        #endregion

        #region 方法实现:private void cacheRefresh ...
        private void cacheRefresh(AsyncContext context)
        {
            try
            {
                // NeedStop is also checked before the first reload, so a call stopped early
                // reloads nothing but still runs the finally.
                if (context.NeedStop)
                    return;

                ((ICacheInfo)GContext.Get<BRITEREX.Cache.EquityCache.IClientCacheReader>().EquityIns).RefreshFromServer();
                if (context.NeedStop)
                    return;

                ((ICacheInfo)GContext.Get<BRITEREX.Cache.EquityCache.IClientCacheReader>().EquityInsStock).RefreshFromServer();
            }
            finally
            {
                // RefreshCacheEnd is called on success, after a stop, and when a reload throws.
                localAsyncManager.CallView(localView.RefreshCacheEnd);
            }
        }
        #endregion

        #region 方法实现: private void getWfInstanceId(AsyncContext context, int insId,int modifyId)
        /// <summary>
        /// 根据指令获取Id
        /// </summary>
        /// <param name="context"></param>
        /// <param name="insId"></param>
        /// <param name="modifyId"></param>
        private void getWfInstanceId(AsyncContext context, int insId, int modifyId)
        {
            try
            {
                int wfinsId = localService.getWfInstanceIdService(insId,modifyId);
                // A stop that arrives after the lookup throws the id away, so a lookup that has
                // been replaced cannot overwrite the result of the newer one.
                if (context.NeedStop)
                {
                    return;
                }
                // When the server returned null the service gives -1, and that value is passed on
                // unchanged, so WfInstanceIdCallBack receives -1 for "not found".
                localAsyncManager.CallView(localView.WfInstanceIdCallBack, wfinsId);
            }
            catch (Exception)
            {

                // The plain throw rethrows the same exception object with its original stack
                // trace.
                throw;
            }
            
        }
        #endregion

        #region 方法实现：void IRzrqPackageInsPanelPresenter.GetWfInstanceId(int insId, int modifyId)
        void IRzrqPackageInsPanelPresenter.GetWfInstanceId(int insId, int modifyId)
        {
            if (localAsyncManager.IsRunning<int, int>(getWfInstanceId))
                localAsyncManager.StopInvoke<int, int>(getWfInstanceId);

            localAsyncManager.BeginInvoke<int, int>(getWfInstanceId, insId, modifyId);
        }
        #endregion
    }
}
