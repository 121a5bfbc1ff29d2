/*
 * Stores a saved search result as a row in a SQLite table.
 */
using System;
using SQLite;

namespace GARDANIA.RegoCheck.Common
{
    public class Favourite : IPersistable
    {
        /// <summary>
        /// SQLite assigns Id when the row is inserted, and it is the table's key.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string PlateNumber { get; set; }
        public string ItemGuid { get; set; }
        public string Description { get; set; }
        public string VIN{get;set;}
        public string VINSINHINLabel{get;set;}
        public string VehicleType{get;set;}
        public DateTime FavouritedDate { get; set; }
        public DateTime UpdateDate { get; set; }
    }
}
