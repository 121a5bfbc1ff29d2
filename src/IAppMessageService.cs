/*
 * Async contract that fetches app messages for a platform and reports one as viewed.
 */
using System.Threading.Tasks;

namespace GARDANIA.RegoCheck
{
    public interface IAppMessageService
    {
        Task<System.Collections.Generic.List<AppMessage>> GetAppMessage(string platform);

        Task<bool> ViewedAppMessage(AppMessage message);
    }
}
