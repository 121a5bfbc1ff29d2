/*
 * Fetches in-app messages for a platform from a remote endpoint and keeps a local SQLite record of
 * which ones have been seen. GetAppMessage returns only unseen messages, and ViewedAppMessage
 * marks one as seen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARDANIA.RegoCheck.Common;

namespace GARDANIA.RegoCheck
{
    public class AppMessageService : IAppMessageService
    {
        public async Task<List<AppMessage>> GetAppMessage(string platform)
        {
            var httpClient = new HttpClient();
            var url = "https://app-messages.example/appmessage?appName=regocheck&platform=" + platform;

            var appMessages = await httpClient.Get<List<AppMessage>>(url);
            
            var msg = new List<AppMessage>();
            
            // A null or empty response yields an empty list, never null. Each message is matched
            // by Id against local AppMessageView rows; e.g. if Ids 3 and 5 arrive and 3 was
            // viewed, only 5 is returned.
            if (appMessages != null && appMessages.Any())
            {
                var sqlrepository = new SqlRepository<AppMessageView>();

                foreach (var message in appMessages)
                {
                    if (!sqlrepository.Find(view => view.MessageId == message.Id).Any())
                    {
                        msg.Add(message);
                    }
                }
            }

            return msg;
        }

        public async Task<bool> ViewedAppMessage(AppMessage message)
        {
            var sqlRepository = new SqlRepository<AppMessageView>();
            var m = new AppMessageView
            {
                MessageId = message.Id,
                UpdateDate = DateTime.Now
            };

            // Inserts only when no row exists for this message Id, so repeat calls keep the first
            // view date. The result is true either way.
            if (sqlRepository.Find(view => view.MessageId == message.Id).FirstOrDefault() == null)
            {
                await sqlRepository.Upsert(m);
            }
            return true;
        }
    }

}
