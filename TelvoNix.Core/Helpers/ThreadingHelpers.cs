/*
 * Queues an action on the UI thread and returns without waiting for it to run.
 */
using System;
using Xamarin.Forms;

namespace TelvoNix.Core.Helpers
{
    public static class ThreadingHelpers
    {
        public static void InvokeOnMainThread(Action action)
        {
            Device.BeginInvokeOnMainThread(action);
        }
    }
}
