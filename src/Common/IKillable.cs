/*
 * Declares a single parameterless void method, KillMe, for implementers.
 */
namespace GARDANIA.RegoCheck.Common
{
    public interface IKillable
    {
        void KillMe();
    }
}
