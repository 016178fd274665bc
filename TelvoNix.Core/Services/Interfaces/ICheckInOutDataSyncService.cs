/*
 * Declares pushing check-in and check-out data to a server, and checking whether offline data is
 * available.
 */
using System;
using System.Threading.Tasks;

namespace TelvoNix.Core.Services.Interfaces
{
    public interface ICheckInOutDataSyncService
    {
        Task<bool> PushDataToServer(Action<string, double> action);
        Task<bool> GetOfflineDataAvailable();
    }
}
