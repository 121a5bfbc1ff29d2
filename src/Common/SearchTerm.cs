/*
 * Stored record of one vehicle search, kept as a SQLite table row with an auto-incremented key; it
 * holds the plate or VIN searched, the result's description and label, and two timestamps, plus
 * two read-only display strings built from those fields.
 */
using SQLite;
using System;

namespace GARDANIA.RegoCheck.Common
{
    public class SearchTerm : IPersistable
    {
        /// <summary>
        /// Stays 0 until the row is inserted and SQLite assigns a key; SearchViewModel treats 0 as
        /// never saved.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id
        {
            get;set;
        }
        public string Plate
        {
            get; set;
        }
        public string VIN
        {
            get; set;
        }
        public string ItemGuid
        {
            get; set;
        }
        public DateTime SearchedDate
        {
            get;
            set;
        }
        public string SearchedItemDescription
        {
            get;
            set;
        }
        public DateTime UpdateDate
        {
            get;
            set;
        }

        public string VINSINHINLabel
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public string ListTitle => SearchedItemDescription;

        /// <summary>
        /// Only a null VIN drops the VIN part; an empty VIN still gives "ABC123  VIN:" for plate
        /// ABC123, with two spaces before the label.
        /// </summary>
        public string ListSubTitle {
            get
            {
                if (VIN != null)
                {
                    return $"{Plate}  VIN:{VIN}";
                }
                else
                {
                    return $"{Plate} ";
                }    
            }
        }
    }
}
