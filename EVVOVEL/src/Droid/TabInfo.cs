namespace EVVOVEL.Droid
{
    /// <summary>
    /// The list a row belongs to, compared with CustomSystemTabFragment.TabSelected.
    /// </summary>
    public enum TabInfo
    {
        SystemView = Constants.SystemTab,
        CustomList = Constants.CustomTab
    }
}
