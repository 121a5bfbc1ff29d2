/*
 * Plain data record for one in-app message from the message service, holding its target app and
 * platform, its text, and published and active flags.
 */
namespace GARDANIA.RegoCheck
{
    public class AppMessage
    {
        public AppMessage()
        {
        }
        public int Id { get; set; }

        public string AppName { get; set; }

        public string Platform { get; set; }

        public string Title { get; set; }
        public string MessageBody { get; set; }

        public bool IsPublished { get; set; }

        public bool IsActive { get; set; }
    }
}
