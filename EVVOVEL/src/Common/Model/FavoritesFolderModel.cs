/*
 * Represents a favorites entry of folder type. The constructor overwrites the Favorites type set
 * by the base constructor, and Equals compares five identifying text fields.
 */
using System;

namespace EVVOVEL.Common.Model
{
    public class FavoritesFolderModel : FavoritesModel
    {
        public FavoritesFolderModel(string id, string name, string description, string containerId,
            string containerName)
            : base(id, name, description, containerId, containerName)
        {
            ModelType = ModelType.FavoritesFolder;
        }

        /// <summary>
        /// This is an overload, not an override of object.Equals, so it runs only when the
        /// argument's static type is FavoritesFolderModel. A null argument, or a null field on this
        /// instance, throws NullReferenceException.
        /// </summary>
        public bool Equals(FavoritesFolderModel folderModel)
        {
            return Description.Equals(folderModel.Description) && Id.Equals(folderModel.Id) &&
                ContainerItemId.Equals(folderModel.ContainerItemId) && ContainerItemName.Equals(folderModel.ContainerItemName)
                && Name.Equals(folderModel.Name);
        }
    }
}
