/*
 * Declares a single parameterless, void cache refresh operation for an admin presenter.
 */
namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    public interface IAdminPresenter
    {
        void CacheRefresh();
    }
}
