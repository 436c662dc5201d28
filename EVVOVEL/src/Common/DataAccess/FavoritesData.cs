/*
 * Keeps favourite servers and folders in a SQLite file, flattening each FavoritesModel into text
 * columns on insert and update and rebuilding the matching subclass on read. InsertFavorite and
 * UpdateFavorite share the same mapping: four common columns, then the server-only columns when
 * the item is a FavoritesServerModel, with TYPE recording which case applied. Both GetFavorites
 * overloads only build a where clause and leave the query and the row mapping to
 * GetFavoritesFromDb. Rows are addressed by the ID that SQLite assigns, which callers pass around
 * as a string. The write methods log and swallow exceptions, while the read methods let them
 * through.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Obmedor.Core.Data;
using EVVOVEL.Common.Model;
using System;
using Logger = Obmedor.Core.Logger;

namespace EVVOVEL.Common.DataAccess
{
    /// <summary>
    /// Stores favourite servers and folders in one table, told apart by the TYPE column.
    /// </summary>
    public class FavoritesData : SqlData
    {
        /// <summary>
        /// GetFavoritesFromDb reads each result row by these same strings, so a column stored under
        /// a different name makes that lookup throw KeyNotFoundException.
        /// </summary>
        const string TypeColumn = "TYPE";
        const string IdColumn = "ID";
        const string NameColumn = "NAME";
        const string DescriptionColumn = "DESCRIPTION";
        const string ServerAddressColumn = "SERVERADDRESS";
        const string UserNameColumn = "USERNAME";
        const string PasswordColumn = "PASSWORD";
        const string ContainerIdColumn = "CONTAINERID";
        const string ContainerNameColumn = "CONTAINERNAME";
        const string IsESColumn = "ISES";
        const string FavoritesTable = "Favorites";

        /// <summary>
        /// TYPE and ISES are compared with ==, which is ordinal and case-sensitive, so a stored
        /// "server" or "es" reads back as a folder or as false.
        /// </summary>
        const string SERVER = "Server";
        const string ES = "ES";
        const string AS = "AS";
        const string FOLDER = "Folder";

        /// <summary>
        /// This is a separate file from the alarm filter and trends databases.
        /// </summary>
        const string DBFILE = "EVVOVEL_Favorites.db";

        public FavoritesData()
        {
            // Set before any query so every call on this instance goes to the favourites file.
            DBFileName = DBFILE;
        }

        /// <summary>
        /// Declares the table with ID as its key; any failure is logged and swallowed, leaving the
        /// caller no sign that the table was not created.
        /// </summary>
        public void CreateFavoritesTable()
        {
            try
            {
                var columnNameToTypeMap = new Dictionary<string, string>();
                // ID is assigned by SQLite and is the key used for get, update and delete.
                columnNameToTypeMap.Add(IdColumn, "integer primary key autoincrement");
                columnNameToTypeMap.Add(NameColumn, "text");
                columnNameToTypeMap.Add(DescriptionColumn, "text");
                columnNameToTypeMap.Add(ServerAddressColumn, "text");
                columnNameToTypeMap.Add(UserNameColumn, "text");
                columnNameToTypeMap.Add(PasswordColumn, "text");
                columnNameToTypeMap.Add(ContainerIdColumn, "text");
                columnNameToTypeMap.Add(ContainerNameColumn, "text");
                columnNameToTypeMap.Add(IsESColumn, "text");
                columnNameToTypeMap.Add(TypeColumn, "text");
                ExecuteNonQuery(FavoritesTable, columnNameToTypeMap, QueryType.Create);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// No ID is put in the map, so SQLite gives each insert a new ID, and repeating an insert
        /// stores a second favourite with its own ID.
        /// </summary>
        public void InsertFavorite(FavoritesModel Item)
        {
            try
            {
                Dictionary<string, string> columnNameToValueMap = new Dictionary<string, string>();
                columnNameToValueMap.Add(ContainerIdColumn, Item.ContainerItemId);
                columnNameToValueMap.Add(ContainerNameColumn, Item.ContainerItemName);
                columnNameToValueMap.Add(NameColumn, Item.Name);
                columnNameToValueMap.Add(DescriptionColumn, Item.Description);

                // Only server favourites fill address, user name, password and ISES; folder rows
                // leave them empty.
                FavoritesServerModel favoritesServer = Item as FavoritesServerModel;
                if (favoritesServer != null)
                {
                    columnNameToValueMap.Add(TypeColumn, SERVER);
                    columnNameToValueMap.Add(ServerAddressColumn, favoritesServer.Address);
                    columnNameToValueMap.Add(UserNameColumn, favoritesServer.UserName);
                    columnNameToValueMap.Add(PasswordColumn, favoritesServer.Password);
                    // IsES is kept as the text "ES" or "AS".
                    string isES = favoritesServer.IsES ? ES : AS;
                    columnNameToValueMap.Add(IsESColumn, isES);
                }
                else
                {
                    // A folder row gets only TYPE beyond the four shared columns; on read it is
                    // rebuilt as a FavoritesFolderModel without address, user or password.
                    columnNameToValueMap.Add(TypeColumn, FOLDER);
                }
                ExecuteNonQuery(FavoritesTable, columnNameToValueMap, QueryType.Insert);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// ID is the primary key, so this list holds at most one favourite, or none when the id
        /// matches no row.
        /// </summary>
        public List<FavoritesModel> GetFavorites(string id)
        {
            // Quotes are doubled before the value is placed inside the single-quoted literal.
            string whereClause = string.Format(" {0} = '{1}'", IdColumn, EscapeSqlValue(id));
            return GetFavoritesFromDb(whereClause);
        }

        /// <summary>
        /// A null containerId becomes an empty literal, since string.Format writes null as empty,
        /// so the clause reads CONTAINERID = '' and matches only rows whose container id is empty
        /// text.
        /// </summary>
        public List<FavoritesModel> GetFavorites(string containerId, string name)
        {
            string whereClause;
            // A blank name widens the match to every favourite in the container.
            if (String.IsNullOrWhiteSpace(name))
            {
                 whereClause = string.Format(" {0} = '{1}'", ContainerIdColumn, EscapeSqlValue(containerId));
            }
            else
            {
                whereClause = string.Format(" {0} = '{1}' AND {2} = '{3}'", ContainerIdColumn, EscapeSqlValue(containerId), NameColumn, EscapeSqlValue(name));
            }
            return GetFavoritesFromDb(whereClause);
        }

        private List<FavoritesModel> GetFavoritesFromDb(string whereClause)
        {
            var query = string.Empty;
            // A null clause returns every favourite.
            if (whereClause != null)
            {
                query = "SELECT * FROM Favorites Where ";
                query += whereClause;
            }
            else
            {
                query = "SELECT * FROM Favorites";
            }
            // Each result row arrives as a dictionary keyed by column name, one per favourite.
            var resultDictionary = ExecuteQuery(query);

            var outputList = new List<FavoritesModel>();

            for (int i = 0; i < resultDictionary.Count; i++)
            {
                var dictionary = new Dictionary<string, string>();
                dictionary = resultDictionary[i];
                FavoritesModel model;
                // Any TYPE other than "Server" is read back as a folder.
                if (dictionary[TypeColumn] == SERVER)
                {
                    var isES = false;
                    // Any ISES text other than "ES" reads as false.
                    if (dictionary[IsESColumn] == ES)
                    {
                        isES = true;
                    }
                    // The server model gets the ID text, the four shared columns and the
                    // server-only columns, with isES already turned back into a bool.
                    model = new FavoritesServerModel(
                    dictionary[IdColumn],
                    dictionary[NameColumn],
                    dictionary[DescriptionColumn],
                    dictionary[ServerAddressColumn],
                    dictionary[UserNameColumn],
                    dictionary[PasswordColumn],
                    dictionary[ContainerIdColumn],
                    dictionary[ContainerNameColumn],
                    isES);
                }
                else
                {
                    model = new FavoritesFolderModel(
                    dictionary[IdColumn],
                    dictionary[NameColumn],
                    dictionary[DescriptionColumn],
                    dictionary[ContainerIdColumn],
                    dictionary[ContainerNameColumn]);
                }
                outputList.Add(model);
            }
            return outputList;
        }

        /// <summary>
        /// The id arrives as text but ID is an integer column, and SQLite applies the column's
        /// integer affinity to the literal. So "7" matches row 7, while text that is not a number
        /// matches nothing and nothing is deleted.
        /// </summary>
        public void DeleteFavorite(string id)
        {
            try
            {
                string whereClause = string.Format(" {0} = '{1}'", IdColumn, EscapeSqlValue(id));
                this.ExecuteNonQuery(FavoritesTable, null, QueryType.Delete, whereClause);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Rewrites all columns of the row with the given id, including TYPE, so an item can change
        /// between server and folder.
        /// </summary>
        public void UpdateFavorite(FavoritesModel Item, string id)
        {
            // Folder items send only TYPE and the four shared columns, so an update from server to
            // folder puts no new values in the address, user, password or ISES columns.
            try
            {
                Dictionary<string, string> columnNameToValueMap = new Dictionary<string, string>();
                columnNameToValueMap.Add(ContainerIdColumn, Item.ContainerItemId);
                columnNameToValueMap.Add(ContainerNameColumn, Item.ContainerItemName);
                columnNameToValueMap.Add(NameColumn, Item.Name);
                columnNameToValueMap.Add(DescriptionColumn, Item.Description);

                FavoritesServerModel favoritesServer = Item as FavoritesServerModel;
                if (favoritesServer != null)
                {
                    columnNameToValueMap.Add(TypeColumn, SERVER);
                    columnNameToValueMap.Add(ServerAddressColumn, favoritesServer.Address);
                    columnNameToValueMap.Add(UserNameColumn, favoritesServer.UserName);
                    columnNameToValueMap.Add(PasswordColumn, favoritesServer.Password);
                    string isES = favoritesServer.IsES ? ES : AS;
                    columnNameToValueMap.Add(IsESColumn, isES);
                }
                else
                {
                    columnNameToValueMap.Add(TypeColumn, FOLDER);
                }
                // Matches on the id argument, not on anything inside Item, so the caller chooses
                // which row is overwritten; an id with no row updates nothing.
                string whereClause = string.Format(" {0} = '{1}'", IdColumn, EscapeSqlValue(id));
                ExecuteNonQuery(FavoritesTable, columnNameToValueMap, QueryType.Update, whereClause);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Doubles single quotes so a value such as O'Neil stays inside its SQL string literal;
        /// null passes through.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
    }
}
