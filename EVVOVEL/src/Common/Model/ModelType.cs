namespace EVVOVEL.Common.Model
{
    /// <summary>
    /// Model Type Enum
    /// </summary>
    public enum ModelType
    {
        /// <summary>
        /// Values are implicit positions, so inserting a member shifts every later number and
        /// anything persisted by number.
        /// </summary>
        Base,
        Structure,
        Folder,
        Favorites,
        EnterpriseServer,
        AutomationServer,
        FavoritesFolder,
        FavoritesServer,
        Item,
        Point,
        AnalogPoint,
        StringPoint,
        MultistatePoint,
        DigitalPoint,
        AlarmPoint,
        AlarmHeader,
        Schedule,
        Calendar, 
        TrendLog,
        DateTimePoint,
        Device,
        Server,
		Graphic,
		FavoritesLocal,
		// Favourite servers share the two favourite log-on kinds; one that is not IsES keeps the
		// favourite server's icon.
		FavoritesESServer = FavoritesLocal,
		FavoritesNiagaraServer = FavoritesServer
    }

    
}
