/*
 * Holds the outcome of one lookup. ParseReponse fills it, and Search fills it on failure. When
 * Success is false, ErrorMessage explains why. When Success is true, ResultType names the last
 * section that was mapped.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GARDANIA.RegoCheck.Common
{
    public class SearchResult
    {
        public bool Success { get; set; }
        public bool ShowSearchAgainButton { get; set; }
        public String ErrorMessage { get; set; }

        public String PlateNumber { get; set; }
        public String VIN { get; set; }
        public String Description{get;set;}
        public string LAM { get; set; }
        public bool IsLAM { get; set; }

        public String PurposeOfUse { get; set; }
        public String Status { get; set; }
        /// <summary>
        /// Expiry is the formatted dd/MM/yyyy text, and DateOfExpiry keeps the same date as a
        /// DateTime.
        /// </summary>
        public String Expiry { get; set; }
        public String COIExpiry { get; set; }
        public DateTime DateOfExpiry { get; set; }
        public DateTime COIEOTExpiry { get; set; }
        /// <summary>
        /// True only when the last inspection certificate has a real expiry date and the configured
        /// certificate type.
        /// </summary>
        public bool hasCOI { get; set; }
        public String ResultType { get; set; }


        /// <summary>
        /// Set to VIN, HIN, SIN or HIN/SIN, to say what kind of identifier the VIN property holds.
        /// </summary>
        public String VINSINHINLabel { get; set; }


        public String Model { get; set; }
        public String Manufacturer { get; set; }

        public String Hin { get; set; }
        public string ATM { get; set; }
        /// <summary>
        /// Each Has flag is set together with the value it pairs with. ParseReponse sets the pair
        /// only when the mass threshold is exceeded.
        /// </summary>
        public bool HasATM { get; set; }
        public string Tare { get; set; }
        public bool HasTare { get; set; }
        public string NRTC { get; set; }
        public bool HasNRTC { get; set; }
        public string GVM { get; set; }
        public bool HasGVM { get; set; }
        public string GCM { get; set; }
        public bool HasGCM { get; set; }

    }
}
