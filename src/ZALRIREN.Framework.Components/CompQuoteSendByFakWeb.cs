/*
 * Opens the quote sending form as a modal dialog on behalf of a COM caller that looks it up as
 * "QuoteSendHelper". It holds the contexts that the form needs. QuoteSendByFak reports whether the
 * user confirmed the dialog.
 */
using ZALRIREN.Framework.Core.Cache;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Api;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// A dual class interface with COM visibility exposes the public members to COM clients,
    /// including late-bound callers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class CompQuoteSendByFakWeb : ZALRIREN.Framework.WebBrowser.IWebInterop
    {
        public string Name
        {
            get { return "QuoteSendHelper"; }
        }

        private IDataCenterContext _dataCenterContext;

        private ILoggerContext _loggerContext;

        private IContext _context;

        public CompQuoteSendByFakWeb(IDataCenterContext dataCenterContext, ILoggerContext loggerContext, IContext context)
        {
            _dataCenterContext = dataCenterContext;
            _loggerContext = loggerContext;
            _context = context;
        }

        public bool QuoteSendByFak()
        {
            // Owning the dialog by the main window keeps it above that window.
            var window = Application.Current.MainWindow;

            // The quote is not tied to an order: the form starts from an empty quote.
            var content = new CompQuoteSend();
            content.InitDataContext(_dataCenterContext, _loggerContext, new CompQuoteParameter(0, QuoteBusinessType.Create, new List<CacheItem<QueryOrder>>()));
            var dialog = new ZALRIREN.Framework.BaseControls.ZalrirenDialog
            {
                Buttons = ZALRIREN.Framework.BaseControls.Buttons.OKCancel,
                Title = "报价发送",
                Owner = window,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ShowMask = true,
                Content = content
            };

            // ShowDialog blocks until the user closes the dialog, so Result is final when it is
            // read.
            dialog.ShowDialog();
            // Cancel or any other non-OK result returns false.
            if (dialog.Result == ZALRIREN.Framework.BaseControls.Results.OK)
            {
                return true;
            }
            return false;
        }
    }
}
