/*
 * SQLite row recording that the message with MessageId was viewed and when; the database generates
 * its Id.
 */
using System;
using SQLite;
using GARDANIA.RegoCheck.Common;

namespace GARDANIA.RegoCheck
{
    public class AppMessageView : IPersistable
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public int MessageId { get; set; }

        public string Title { get; set; }

        public DateTime UpdateDate { get; set; }
    }
}
