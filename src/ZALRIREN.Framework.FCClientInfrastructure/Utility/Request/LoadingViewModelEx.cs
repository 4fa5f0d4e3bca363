using System;
using System.Threading.Tasks;
using System.Windows;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.FCClientInfrastructure.Utility.Request
{
    /// <summary>
    /// Runs work off the UI thread while the view model is busy, then its callback on the UI
    /// thread. An exception in the work is logged through the view model's LoggerContext.
    /// busyMode names the kind of busy indicator and waitTime a wait limit; -1, the only wait
    /// the callers pass, waits until the work ends.
    /// </summary>
    public static class LoadingViewModelEx
    {
        /// <summary>
        /// Calls the service with the data center; the callback gets its response, or null when
        /// the call threw.
        /// </summary>
        public static void BusyAndServiceExecute(this FCViewModelBase viewModel, IDataCenterContext dataCenterContext, int busyMode,
            Func<IDataCenterContext, ServerResponse> service, Action<ServerResponse> callback, int waitTime = -1)
        {
            Execute(viewModel, () => service(dataCenterContext), callback);
        }

        public static void BusyAndServiceExecute(this FCViewModelBase viewModel, IDataCenterContext dataCenterContext,
            Func<IDataCenterContext, ServerResponse> service, Action<ServerResponse> callback)
        {
            // busyMode 0.
            BusyAndServiceExecute(viewModel, dataCenterContext, 0, service, callback);
        }

        /// <summary>
        /// Runs the work, then completed, also when the work threw.
        /// </summary>
        public static void BusyAndAsyncExecute(this FCViewModelBase viewModel, int busyMode, Action work, Action completed = null, int waitTime = -1)
        {
            // The Action is wrapped as a Func returning null, so one Execute serves both kinds of
            // work; completed ignores that null.
            Execute<object>(viewModel, () =>
            {
                work();
                return null;
            }, _ => completed?.Invoke());
        }

        public static void BusyAndAsyncExecute(this FCViewModelBase viewModel, Action work, Action completed)
        {
            BusyAndAsyncExecute(viewModel, 0, work, completed);
        }

        private static void Execute<T>(FCViewModelBase viewModel, Func<T> work, Action<T> callback)
        {
            // Read before BeginBusy: with no WPF Application, Current is null and this line throws
            // before the busy count rises.
            var dispatcher = Application.Current.Dispatcher;
            // Runs on the caller's thread, so IsBusy is already true when the method returns; each
            // call has exactly one EndBusy, posted below.
            viewModel.BeginBusy();
            Task.Run(() =>
            {
                // Stays default, null for reference types, when the work throws; that null is what
                // the callback then receives.
                T result = default(T);
                try
                {
                    result = work();
                }
                catch (Exception ex)
                {
                    viewModel.LoggerContext.Logger.Error(ex.Message, ex);
                }
                // Posted even after an exception, so the busy count always comes back down.
                dispatcher.BeginInvoke(new Action(() =>
                {
                    // EndBusy runs before the callback, so a throwing callback cannot leave the
                    // view model busy.
                    viewModel.EndBusy();
                    callback?.Invoke(result);
                }));
            });
        }
    }
}
