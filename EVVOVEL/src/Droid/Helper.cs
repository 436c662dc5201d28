/*
 * Sets a drawable icon on each list item according to its model type, so list views can show the
 * matching picture. Two overloads do the same walk, one for a .NET List and one for an Android
 * JavaList. Each changes the items in place and hands back the same list object. Only items that
 * are BaseItemModel instances are touched, and the mapping is a single switch on ModelType. The
 * two switches have the same cases, except FavoritesLocal, which only the JavaList overload maps.
 */
using System.Collections.Generic;

using EVVOVEL.Common.Model;
using Android.Runtime;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Icon lookup for list items, keyed on their model type.
    /// </summary>
    public class Helper
    {
        /// <summary>
        /// To set icons based on model
        /// </summary>
        /// <param name="listOfItems"></param>
        /// <returns></returns>
        public static List<T> FixItemIcons<T>(List<T> listOfItems) where T : BaseModel
        {
            // Items are changed in place, and the same list is returned. Items that are not a
            // BaseItemModel, and Favorites or Item entries, keep their current icon.
            if (listOfItems.Count != 0)
            {
                // A null list throws at the Count check above. An empty list skips the loop and is
                // returned unchanged.
                foreach (T item in listOfItems)
                {
                    // The as cast gives null for items that are not BaseItemModel, and the null
                    // check below skips them.
                    BaseItemModel baseItemModel = item as BaseItemModel;

                    if (baseItemModel != null)
                    {
                        switch (baseItemModel.ModelType)
                        {
                            case ModelType.Favorites: break;
                            case ModelType.Item: break;
                            case ModelType.Server:
                            // Server and AutomationServer share the automation-server icon.
                            case ModelType.AutomationServer: baseItemModel.Icon = Resource.Drawable.AS20_GIcon; break;
                            case ModelType.EnterpriseServer: baseItemModel.Icon = Resource.Drawable.ES20_icon; break;
                            case ModelType.FavoritesFolder: baseItemModel.Icon = Resource.Drawable.folder; break;
                            // FavoritesServer reuses the automation-server icon that Server and
                            // AutomationServer get.
                            case ModelType.FavoritesServer: baseItemModel.Icon = Resource.Drawable.AS20_GIcon; break;
                            case ModelType.AnalogPoint: baseItemModel.Icon = Resource.Drawable.TI24_GIcon; break;
                            case ModelType.DigitalPoint: baseItemModel.Icon = Resource.Drawable.BV24_GIcon; break;
                            case ModelType.Folder: baseItemModel.Icon = Resource.Drawable.folder; break;
                            case ModelType.MultistatePoint: baseItemModel.Icon = Resource.Drawable.MV24_GIcon; break;
                            case ModelType.StringPoint: baseItemModel.Icon = Resource.Drawable.CSV24; break;
                            case ModelType.DateTimePoint: baseItemModel.Icon = Resource.Drawable.DTV24; break;
                            case ModelType.Structure: baseItemModel.Icon = Resource.Drawable.folder_graphics; break;
                            // Calendar has no statement of its own and falls through to Schedule,
                            // so both share one icon.
                            case ModelType.Calendar:
                            case ModelType.Schedule: baseItemModel.Icon = Resource.Drawable.align_24; break;
                            // A plain Point gets the same icon as DateTimePoint, and so does every
                            // type that reaches the default.
                            case ModelType.Point: baseItemModel.Icon = Resource.Drawable.DTV24; break;
                            case ModelType.AlarmPoint: baseItemModel.Icon = Resource.Drawable.AL24_GIcon; break;
                            case ModelType.TrendLog: baseItemModel.Icon = Resource.Drawable.trendicon_27; break;
                            case ModelType.Device: baseItemModel.Icon = Resource.Drawable.device; break;
                            case ModelType.Graphic: baseItemModel.Icon = Resource.Drawable.ge20; break;
                            // Any type not listed here falls back to the date-time icon.
                            default: baseItemModel.Icon = Resource.Drawable.DTV24; break;
                        }
                    }
                }
            }
            // The returned reference is the argument itself, so callers may ignore it or chain on
            // it.
            return listOfItems;
        }

        /// <summary>
        /// To set icons based on model
        /// </summary>
        /// <param name="listOfItems"></param>
        /// <returns></returns>
        public static JavaList<T> FixItemIcons<T>(JavaList<T> listOfItems) where T : BaseModel
        {
            // This is the same walk as the List overload: the JavaList is enumerated and its items
            // are changed in place, and a null list throws here at Count.
            if (listOfItems.Count != 0)
            {
                foreach (T item in listOfItems)
                {
                    BaseItemModel baseItemModel = item as BaseItemModel;

                    if (baseItemModel != null)
                    {
                        switch (baseItemModel.ModelType)
                        {
                            // Favorites and Item entries break without assigning, so they keep
                            // whatever Icon they already carry.
                            case ModelType.Favorites: break;
                            case ModelType.Item: break;
                            case ModelType.Server:
                                case ModelType.AutomationServer: baseItemModel.Icon = Resource.Drawable.AS20_GIcon; break;
                            case ModelType.EnterpriseServer: baseItemModel.Icon = Resource.Drawable.ES20_icon; break;
                            case ModelType.FavoritesFolder: baseItemModel.Icon = Resource.Drawable.folder; break;
                            case ModelType.FavoritesServer: baseItemModel.Icon = Resource.Drawable.AS20_GIcon; break;
                            // Only this overload has a FavoritesLocal case, which gives the
                            // enterprise-server icon. The List overload sends FavoritesLocal to
                            // its default date-time icon.
                            case ModelType.FavoritesLocal: baseItemModel.Icon = Resource.Drawable.ES20_icon; break;
                            case ModelType.AnalogPoint: baseItemModel.Icon = Resource.Drawable.TI24_GIcon; break;
                            case ModelType.DigitalPoint: baseItemModel.Icon = Resource.Drawable.BV24_GIcon; break;
                            case ModelType.Folder: baseItemModel.Icon = Resource.Drawable.folder; break;
                            case ModelType.MultistatePoint: baseItemModel.Icon = Resource.Drawable.MV24_GIcon; break;
                            case ModelType.StringPoint: baseItemModel.Icon = Resource.Drawable.CSV24; break;
                            case ModelType.DateTimePoint: baseItemModel.Icon = Resource.Drawable.DTV24; break;
                            case ModelType.Structure: baseItemModel.Icon = Resource.Drawable.folder_graphics; break;
                            // Calendar falls through to Schedule, as in the List overload.
                            case ModelType.Calendar:
                            case ModelType.Schedule: baseItemModel.Icon = Resource.Drawable.align_24; break;
                            case ModelType.Point: baseItemModel.Icon = Resource.Drawable.DTV24; break;
                            case ModelType.AlarmPoint: baseItemModel.Icon = Resource.Drawable.AL24_GIcon; break;
                            case ModelType.TrendLog: baseItemModel.Icon = Resource.Drawable.trendicon_27; break;
                            case ModelType.Device: baseItemModel.Icon = Resource.Drawable.device; break;
                            case ModelType.Graphic: baseItemModel.Icon = Resource.Drawable.ge20; break;
                            // Any other ModelType value gets the date-time icon.
                            default: baseItemModel.Icon = Resource.Drawable.DTV24; break;
                        }
                    }
                }
            }
            // Returns the same JavaList instance that was passed in.
            return listOfItems;
        }
    }
}
