/*
 * Declares three void panel operations: cancel IInsViewModel rows with a remark, refresh cache,
 * and an id-pair call.
 */
using System.Collections.Generic;


namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    public interface IRzrqPackageInsPanelPresenter
    {
        void InsCancel(List<IInsViewModel> insList, string remark);
        void CacheRefresh();
        void GetWfInstanceId(int insId, int modifyId);
    }
}
