/*
 * Base favorites entry whose constructor sets ModelType to Favorites; subclass constructors run
 * afterwards and overwrite it.
 */
namespace EVVOVEL.Common.Model
{
    public class FavoritesModel : BaseItemModel
    {
        public FavoritesModel(string id, string name, string description, string containerId, string containerName)
            : base(id, name, description, containerId, containerName)
        {
            ModelType = ModelType.Favorites;
        }
    }
}
