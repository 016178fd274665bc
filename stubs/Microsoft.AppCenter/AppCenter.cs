// Stand-in for Microsoft.AppCenter: nothing is sent anywhere; logs go to the debug output.
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public enum LogLevel
    {
        Verbose,
        Debug,
        Info,
        Warn,
        Error,
        Assert,
        None
    }

    public static class AppCenter
    {
        static readonly Guid _installId = Guid.NewGuid();

        public static bool Configured { get; private set; }

        public static LogLevel LogLevel { get; set; } = LogLevel.Assert;

        /// <summary>
        /// Only marks the SDK configured; unlike App Center, the secret is ignored and none of the
        /// services is started.
        /// </summary>
        public static void Start(string appSecret, params Type[] services)
        {
            Configured = true;
        }

        public static Task<Guid?> GetInstallIdAsync()
        {
            return Task.FromResult<Guid?>(_installId);
        }
    }

    public static class AppCenterLog
    {
        public static void Info(string logTag, string message)
        {
            Debug.WriteLine($"{logTag}: {message}");
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static Task SetEnabledAsync(bool enabled)
        {
            return Task.CompletedTask;
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class ErrorReport
    {
        public Exception Exception { get; set; }
    }

    public static class Crashes
    {
        public static Task SetEnabledAsync(bool enabled)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Always false here, whatever happened in the last session.
        /// </summary>
        public static Task<bool> HasCrashedInLastSessionAsync()
        {
            return Task.FromResult(false);
        }

        public static Task<ErrorReport> GetLastSessionCrashReportAsync()
        {
            return Task.FromResult<ErrorReport>(null);
        }
    }
}
