/*
 * Represents a favorites entry for a server, holding its address, login credentials and the IsES
 * flag. One constructor derives the model type from that flag and the other takes the type
 * explicitly. Equals compares the identifying and credential fields.
 */
using System;

namespace EVVOVEL.Common.Model
{
    public class FavoritesServerModel : FavoritesModel
    {
        public string Address { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool IsES { get; set; }

        public FavoritesServerModel(string id, string name, string description, string address,
            string username, string password, string containerId, string containerName, bool isES)
            : base(id, name, description, containerId, containerName)
        {
            Address = address;
            UserName = username;
            Password = password;
            IsES = isES;
            // True IsES selects FavoritesESServer and false selects the other server type. This
            // overwrites the Favorites type set by the base constructor.
            ModelType = IsES ? ModelType.FavoritesESServer : ModelType.FavoritesNiagaraServer;
        }

        public FavoritesServerModel(ModelType type, string id, string name, string description, string address,
            string username, string password, string containerId, string containerName, bool isES)
            : base(id, name, description, containerId, containerName)
        {
            Address = address;
            UserName = username;
            Password = password;
            IsES = isES;
            // The type is taken as given, so it need not agree with isES.
            ModelType = type;
        }

        /// <summary>
        /// IsES is not compared directly, only through ModelType. A null argument, or a null field
        /// on this instance, throws NullReferenceException.
        /// </summary>
        public bool Equals(FavoritesServerModel serverModel)
        {
            if (Address.Equals(serverModel.Address) && Description.Equals(serverModel.Description) && Id.Equals(serverModel.Id) 
                && ContainerItemId.Equals(serverModel.ContainerItemId) && ContainerItemName.Equals(serverModel.ContainerItemName) 
                && UserName.Equals(serverModel.UserName) && Password.Equals(serverModel.Password) && (ModelType.Equals(serverModel.ModelType)
                && Name.Equals(serverModel.Name)))
            {
                return true;
            }
            return false;
        }
    }
}
