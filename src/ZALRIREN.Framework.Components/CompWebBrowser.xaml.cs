/*
 * Hosts a WebView2 browser in a WPF user control that opens a start URL with the signed-in user's
 * token set as a cookie. The constructor requires a non-null token and sets Source, which starts
 * WebView2 initialization. The completion handler then exposes the optional interop object to page
 * script, writes the token cookie for the start URL's host and navigates again. Each completed
 * navigation goes back through the dispatcher to close the loading overlay and reset the view's
 * vertical offset.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Alnonex.Framework.Api;
using ZALRIREN.Framework.WebBrowser;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;
using System.Linq;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// Interaction logic for CcompWebBrowser.xaml
    /// </summary>
    public partial class CcompWebBrowser : UserControl
    {
        private readonly IContext _context;
        private readonly ILoggerContext _loggerContext;
        private IWebInterop _webInterop;
        /// <summary>
        /// Null or empty means there is no page to open: Initialize points Source at a built-in
        /// browser page, and the initialization handler shows an inline HTML message instead.
        /// </summary>
        private string _startUrl { get; set; }
        private readonly Dictionary<string, string> _cookieDictionary = new Dictionary<string, string>();

        public CcompWebBrowser(string startUrl, IContext context, ILoggerContext loggerContext, IWebInterop webInterop = null)
        {
            InitializeComponent();
            _context = context;
            _loggerContext = loggerContext;
            _startUrl = startUrl;
            _webInterop = webInterop;
            Initialize();
        }

        private void Initialize()
        {
            if (_context.UserToken == null)
            {
                throw new InvalidOperationException("用户登录失效");
            }
            // The handler must be attached before Source is assigned, because that assignment is
            // what starts CoreWebView2 initialization and raises this event.
            webBrowser.CoreWebView2InitializationCompleted += WebBrowser_CoreWebView2InitializationCompleted;
            webBrowser.Source = !string.IsNullOrEmpty(_startUrl) ? new Uri(_startUrl) : new Uri("edge://settings");
        }

        private void WebBrowser_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            try
            {
                if (_webInterop != null)
                {
                    // Page script can reach this object under _webInterop.Name through the
                    // WebView2 host-object bridge.
                    webBrowser.CoreWebView2.AddHostObjectToScript(_webInterop.Name, _webInterop);
                }
                webBrowser.CoreWebView2.NavigationCompleted += (o, args) =>
                {
                    DelayToShowWebView();
                };
                if (!string.IsNullOrEmpty(_context.UserToken))
                {
                    // Only a non-empty token becomes a cookie; Initialize already rejects null, so
                    // this test only skips the empty string.
                    _cookieDictionary.Add("token", _context.UserToken);
                }

                if (string.IsNullOrEmpty(_startUrl))
                {
                    webBrowser.NavigateToString("<html><h1>访问地址失效</h1></html>");
                }
                else
                {
                    string domain = new Uri(_startUrl).Host;
                    // Select is lazy, so each cookie is created as the loop reaches it; the domain
                    // is only the start URL's host, and path "/" covers every path on it.
                    var list = _cookieDictionary.Select(item => webBrowser.CoreWebView2.CookieManager.CreateCookie(item.Key, item.Value, domain, "/"));
                    foreach (CoreWebView2Cookie c in list)
                    {
                        webBrowser.CoreWebView2.CookieManager.AddOrUpdateCookie(c);
                    }
                    // Navigates once the token cookie is in place, so the first request carries it.
                    webBrowser.Source = new Uri(_startUrl);
                }
            }
            catch (Exception ex)
            {
                // Any failure here, such as a start URL that Uri cannot parse, is logged and not
                // rethrown, so no further navigation happens.
                _loggerContext.Logger.Error(ex);
            }
        }

        private void DelayToShowWebView()
        {
            // The continuation is not guaranteed to run on the UI thread, so the visual changes
            // are passed to Dispatcher.Invoke.
            Task.Delay(0).ContinueWith(t =>
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    Loading.IsOpen = false;
                    webBrowser.InvalidateVisual();
                    translateTransform.Y = 0;
                }));
            });
        }
    }
}
