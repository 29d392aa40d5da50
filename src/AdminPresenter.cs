/*
 * Refreshes a set of client caches from the server on a background task for the
 * instruction-management view, then tells the view the update is over. The constructor sends
 * errors from that background work to the view's FailHandle. CacheRefresh starts cacheRefresh
 * unless it is already running. cacheRefresh reloads the caches one by one and checks between them
 * for a stop request.
 */
using BRITEREX.TaskWF;
using BRITEREX.Common;
using BRITEREX.Service.EQ;
using BRITEREX.GlobalContext;
using BRITEREX.Cache.EquityCache;
using BRITEREX.Cache;
using BRITEREX.Menu.Ins.RzrqPackageIns;
using BRITEREX.Service;
namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    public class AdminPresenter:IAdminPresenter
    {
        #region 全局变量
        private InsManageView localView;
        private AsyncManager localAsyncManager;
        #endregion



        #region 方法实现:public AdminPresenter ...
        public AdminPresenter(InsManageView view) 
        {
            localView = view;
            // The lambda captures the constructor argument, so FailHandle is called on the view
            // passed in here.
            localAsyncManager = new AsyncManager(
                errmsg => view.FailHandle(errmsg));
        }

        #endregion

        

        #region 方法实现:IAdminPresenter.CacheRefresh ...
        void IAdminPresenter.CacheRefresh() 
        {
            // A call made while a refresh is running is dropped, not queued, so at most one
            // refresh runs per presenter.
            if (localAsyncManager.IsRunning(cacheRefresh))
                return;

            localAsyncManager.BeginInvoke(cacheRefresh);
        }
        #endregion

        #region 方法实现:private void cacheRefresh ...
        private void cacheRefresh(AsyncContext context)
        {
            try
            {
                //更新股票指令
                ((ICacheInfo)GContext.Get<BRITEREX.Cache.EquityCache.IClientCacheReader>().SpotEntrust).RefreshFromServer();
                // A stop request skips the remaining caches, and the ones already reloaded keep
                // their new data.
                if (context.NeedStop)
                    return;

                ((ICacheInfo)GContext.Get<BRITEREX.Cache.EquityCache.IClientCacheReader>().SpotRealdeal).RefreshFromServer();
                if (context.NeedStop)
                    return;

                ((ICacheInfo)GContext.Get<BRITEREX.Cache.EquityCache.IClientCacheReader>().EquityInsRisk).RefreshFromServer();
                if (context.NeedStop)
                    return;

                //审批结果表
                ((ICacheInfo)GContext.Get<BRITEREX.Cache.IClientCacheReader>().InsApproveResult).RefreshFromServer();
                if (context.NeedStop)
                    return;

                ((ICacheInfo)GContext.Get<BRITEREX.Cache.EquityCache.IClientCacheReader>().EquityInsOperation).RefreshFromServer();
            }
            finally
            {
                // This runs in finally, so EndUpdate reaches the view on success, after a stop,
                // and when a refresh throws; in that last case the exception still leaves this
                // method.
                localAsyncManager.CallView(localView.EndUpdate);
            }
        }
        #endregion

    }
}
