using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ServiceModel.DomainServices.Client.ApplicationServices;

namespace GridViewDemos
{
    public partial class App : Application
    {

        /// <summary>
        /// Handlers are attached before InitializeComponent so that an exception thrown while
        /// App.xaml loads still reaches Application_UnhandledException.
        /// </summary>
        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new MainPage();
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // If the app is running outside of the debugger then report the exception using
            // the browser's exception mechanism. On IE this will display it a yellow alert 
            // icon in the status bar and Firefox will display a script error.
            if (!System.Diagnostics.Debugger.IsAttached)
            {

                // NOTE: This will allow the application to continue running after an exception has been thrown
                // but not handled. 
                e.Handled = true;
                // Reporting is deferred to the dispatcher so the handler returns first; the args
                // object is captured and read later.
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            // Any failure while reporting, such as browser access being unavailable, is swallowed
            // so reporting can never raise a second unhandled exception.
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // The message is embedded in a double-quoted script string, so backslashes are
                // doubled first, double quotes become single quotes and line breaks become literal
                // \n; doubling backslashes after adding \n would corrupt those escapes.
                errorMsg = errorMsg.Replace(@"\", @"\\").Replace('"', '\'').Replace("\r\n", @"\n").Replace("\n", @"\n");

                // Throwing inside the page's script surfaces the error through the browser's own
                // error reporting rather than a dialog.
                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
    /// <summary>
    /// DomainContext for the currently running Web application.
    /// </summary>
    public sealed class WebContext : WebContextBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WebContext"/> class.
        /// </summary>
        public WebContext()
            : base()
        {
        }

        /// <summary>
        /// Gets the instance of <see cref="WebContext"/> for the currently running Web application.
        /// </summary>
        public static new WebContext Current
        {
            get
            {
                // The cast assumes the registered current context is a WebContext; any other
                // WebContextBase throws InvalidCastException here.
                return (WebContext)WebContextBase.Current;
            }
        }
    }
}
