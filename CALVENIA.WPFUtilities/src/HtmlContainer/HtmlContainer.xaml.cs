/*
 * Hosts a Chromium browser in a WPF user control, loads a page from an assembly's resources and
 * runs setup JavaScript once the page is ready. LoadHtml resets the script flags and loads the
 * page. Then, depending on WaitFor, either the browser's loading-finished event or the bound
 * listener's framework-ready signal starts RunPostRenderScripts. That method runs PostRenderScript
 * and then any queued script, and sets HasPostRenderScriptExecuted only when both succeed.
 * ExecuteJavaScript and ExecuteJavaScriptFunction read those flags: they queue scripts before the
 * setup run, wait while it is in progress, and evaluate directly after it.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CefSharp;
using CefSharp.Wpf;
using CALVENIA.WPFUtilities.Annotations;
using JetBrains.Annotations;

namespace CALVENIA.WPFUtilities.HtmlContainer
{
    /// <summary>
    /// Interaction logic for HtmlContainer.xaml
    /// </summary>
    public partial class HtmlContainer : UserControl, INotifyPropertyChanged
    {
        private Assembly _resourceAssembly;
        private string _url;
        private string _postRenderScript;
        private bool _postRenderScriptExecuted;
        private bool _postRenderScriptExecuting;
        /// <summary>
        /// BlankPage starts true, so scripts sent before the first LoadHtml call are queued rather
        /// than evaluated in a browser with no page loaded.
        /// </summary>
        private bool _blankPage = true;

        /// <summary>
        /// Holds scripts queued by ExecuteJavaScript before the setup run. RunPostRenderScripts
        /// evaluates it after PostRenderScript and clears it only after success, so a failed run
        /// keeps it for the next load.
        /// </summary>
        private string _postRenderExtraScript = string.Empty;

        /// <summary>
        /// Defaults to PAGE_LOAD, so the setup run starts from the browser's loading-finished event
        /// unless a caller switches to the framework-ready signal.
        /// </summary>
        private LoadedEvents _waitFor = LoadedEvents.PAGE_LOAD;

        /// <summary>
        /// The available events to wait for prior to executing the PostRenderScript
        /// </summary>
        public enum LoadedEvents
        {
            /// <summary>
            /// The page load event expected as defined by the WebBrowser
            /// </summary>
            PAGE_LOAD = 0,
            /// <summary>
            /// Framework must stand loaded
            /// </summary>
            CREATEJS_FRAMEWORK_READY = 1,
            // The page load under the names the camera aligner's containers use
            Loaded = PAGE_LOAD,
            /// <summary>
            /// Every alias has the value 0, so setting WaitFor to any of them behaves exactly like
            /// PAGE_LOAD in the equality checks of the two handlers.
            /// </summary>
            DomContentLoaded = PAGE_LOAD,
            DocumentCompleted = PAGE_LOAD,
            DocumentReady = PAGE_LOAD,
            NavigationCompleted = PAGE_LOAD,
            PageContentLoaded = PAGE_LOAD
        }

        /// <summary>
        /// Receives calls from page script; its two events are hooked in the constructor and lead
        /// to OnCreateJsReady and OnJsEventReceived.
        /// </summary>
        private readonly ScriptedMethodsBoundObject _jsEventListener = new ScriptedMethodsBoundObject();
        private readonly Guid _id;
        private readonly ChromiumWebBrowser _browser;

        /// <summary>
        /// Invoked with this control as sender each time the bound listener reports a page event;
        /// while it is null, those events are dropped.
        /// </summary>
        public EventHandler<StringEventArgs> JsEventReceived;

        #region Constructors

        /// <summary>
        /// Width-to-height factor for the browser. With 1.6, a height of 300 gives a width of 480,
        /// while NaN or a value within 0.001 of zero gives a width equal to the height.
        /// </summary>
        public double Ratio { get; set; } = 1.6;

        public HtmlContainer()
        {
            this.InitializeComponent();

            // In the designer nothing else is created, so _browser stays null there.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            _id = Guid.NewGuid();
            _jsEventListener.OnCreateJsReady += OnCreateJsReady;
            _jsEventListener.OnJsEventReceived += OnJsEventReceived;
            _browser = CefBrowserFactory.CreateBrowserInstance();
            _browser.PreviewMouseRightButtonUp += Browser_PreviewMouseRightButton;
            // The listener is registered for synchronous calls (isAsync false) under the name
            // animationStatus, the name page script uses to reach it.
            _browser.JavascriptObjectRepository.Register("animationStatus", _jsEventListener, isAsync: false, options: BindingOptions.DefaultBinder);
            
            _browser.LoadingStateChanged += OnLoadStateChange;
            // Width is recomputed on every size change of the container, so it keeps tracking the
            // browser's current height through Ratio.
            RootContainer.SizeChanged += RootContainer_SizeChanged;
            RootContainer.Children.Add(_browser);
            _browser.Width = CalculateWidht();
        }

        private void RootContainer_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            _browser.Width = CalculateWidht();
        }

        private double CalculateWidht()
        {
            return double.IsNaN(Ratio) || System.Math.Abs(Ratio) < 0.001 ? _browser.ActualHeight : _browser.ActualHeight * Ratio;
        }

        private void OnJsEventReceived(object sender, StringEventArgs e)
        {
            JsEventReceived?.Invoke(this, e);
        }

        #endregion

        #region Properties

        public Assembly ResourceAssembly
        {
            get => _resourceAssembly;
            set
            {
                _resourceAssembly = value;
                OnPropertyChanged();
            }
        }

        public string Url
        {
            get => _url;
            set
            {
                _url = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Script is run once the HTML document has completely finished loading.
        /// </summary>
        public string PostRenderScript
        {
            get => _postRenderScript;
            set
            {
                _postRenderScript = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Indicator if the post render script has been executed
        /// </summary>
        public bool HasPostRenderScriptExecuted
        {
            get => _postRenderScriptExecuted;
            set
            {
                _postRenderScriptExecuted = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Indicator if the post render script is currently executing
        /// </summary>
        public bool PostRenderScriptExecuting
        {
            get => _postRenderScriptExecuting;
            set
            {
                _postRenderScriptExecuting = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Indicator if the current preview is the blank page
        /// </summary>
        public bool BlankPage
        {
            get => _blankPage;
            set
            {
                _blankPage = value;
                OnPropertyChanged();
            }
        }

        public LoadedEvents WaitFor
        {
            get => _waitFor;
            set
            {
                _waitFor = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Ignores any sender other than this control's own listener; a run starts only when
        /// WaitFor is CREATEJS_FRAMEWORK_READY.
        /// </summary>
        public async void OnCreateJsReady(object sender, EventArgs args)
        {
            if (!sender.Equals(_jsEventListener))
                return;

            if (_waitFor == LoadedEvents.CREATEJS_FRAMEWORK_READY)
                await RunPostRenderScripts();
        }

        private async Task RunPostRenderScripts()
        {
            // Polls every 20 ms, for up to 10 seconds, until the main frame accepts JavaScript. If
            // it never does, the method returns with both flags unchanged, and queued scripts wait
            // for a later run.
            if (!_browser.CanExecuteJavascriptInMainFrame)
            {
                DateTime abortTime = DateTime.Now.AddSeconds(10);
                while (DateTime.Compare(DateTime.Now, abortTime) < 0)
                {
                    await Task.Delay(TimeSpan.FromMilliseconds(20));
                    if (_browser.CanExecuteJavascriptInMainFrame)
                        break;
                }
            }
            if(!_browser.CanExecuteJavascriptInMainFrame)
                return;

            // While this flag is set, ExecuteJavaScript waits instead of queuing; every return
            // path after this point resets it.
            PostRenderScriptExecuting = true;
            if (!string.IsNullOrWhiteSpace(PostRenderScript))
            {
                var response = await BrowserEvaluateScriptWithRetryAsync(PostRenderScript, TimeSpan.FromSeconds(10), true);
                // With silentFail the helper returns null or an unsuccessful response instead of
                // throwing. A failed setup script therefore leaves HasPostRenderScriptExecuted
                // false and skips the queued script.
                if (response == null || !response.Success)
                {
                    PostRenderScriptExecuting = false;
                    return;
                }
            }

            if (!string.IsNullOrWhiteSpace(_postRenderExtraScript))
            {
                var response = await BrowserEvaluateScriptWithRetryAsync(_postRenderExtraScript, TimeSpan.FromSeconds(10), true);
                if (response == null || !response.Success)
                {
                    PostRenderScriptExecuting = false;
                    return;
                }

                _postRenderExtraScript = string.Empty;      //Clear out any addition script so that it only is called once
            }
            PostRenderScriptExecuting = false;
            // Set last, only after both scripts have succeeded; ExecuteJavaScript treats it as the
            // signal that scripts may now run directly.
            HasPostRenderScriptExecuted = true;
        }

        /// <summary>
        /// Retries the evaluation every 25 ms until it succeeds or the elapsed time exceeds
        /// timeout. The time check follows each attempt, so at least one attempt is always made,
        /// and a slow evaluation can run past the limit. With silentFail, thrown exceptions are
        /// swallowed and the last response, possibly null, is returned. Without it, an exception
        /// aborts at once, and a final failure throws with the browser's message.
        /// </summary>
        private async Task<JavascriptResponse> BrowserEvaluateScriptWithRetryAsync(string script, TimeSpan timeout, bool silentFail)
        {
            JavascriptResponse scriptExecution = null;
            System.Diagnostics.Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();
            TimeSpan loopTime = TimeSpan.FromMilliseconds(25);
            while (scriptExecution == null || !scriptExecution.Success)
            {
                try
                {
                    scriptExecution = await _browser.EvaluateScriptAsync(script);
                }
                catch (Exception e)
                {
                    if (!silentFail)
                        throw new Exception("Could not execute script: " + e.Message);
                }
                if (stopWatch.ElapsedMilliseconds > timeout.TotalMilliseconds)
                    break;
                await Task.Delay(loopTime);
            }
            stopWatch.Stop();
            // && binds tighter than ||, so this reads as (a successful response) or silentFail.
            if (scriptExecution != null && scriptExecution.Success || silentFail)
                return scriptExecution;
            var message = scriptExecution?.Message ?? string.Empty;
            throw new Exception("Script failed: " + message);
        }

        /// <summary>
        /// Executes a javascript function found in the global scope of the browser
        /// </summary>
        /// <param name="functionName">Name of the function to execute</param>
        /// <param name="arguments">List of arguments to call the function with. Note: Arg count must match function exactly.</param>
        public async void ExecuteJavaScriptFunction(string functionName, params object[] arguments)
        {
            // For example, ExecuteJavaScriptFunction("setValue", "a'b", 1.5, true, null, new[] {
            // 1, 2 }) builds setValue('a\'b', 1.5, true, null, [1, 2]); before evaluation.
            string script = BuildJavaScriptForExecutingFunction(functionName, arguments);
            await ExecuteJavaScript(script);
        }

        /// <summary>
        /// Executes arbitrary javascript in the browser based on string. Can be so simple that is only a function name Note: 'func' NOT 'func();'
        /// </summary>
        /// <param name="script">JavaScript to be executed</param>
        public async Task ExecuteJavaScript(string script)
        {
            // Before LoadHtml has been called, the script is appended to the pending script with a
            // separating semicolon. The first append of f() to the empty string gives ";f()",
            // which evaluates as an empty statement followed by the call.
            if (BlankPage)
            {
                _postRenderExtraScript += _postRenderExtraScript.EndsWith(";") ? script : ";" + script;
                return;
            }

            // After LoadHtml but before the setup run begins, scripts are queued so they run after
            // PostRenderScript in that same run.
            if (!HasPostRenderScriptExecuted && !PostRenderScriptExecuting)
            {
                _postRenderExtraScript += _postRenderExtraScript.EndsWith(";") ? script : ";" + script;
                return;
            }

            // While the setup run is in progress, waits up to 10 seconds in 20 ms steps for it to
            // finish. If it has not finished by then, the script is dropped without being queued.
            if (!HasPostRenderScriptExecuted && PostRenderScriptExecuting)
            {
                DateTime abortTime = DateTime.Now.AddSeconds(10);
                while (DateTime.Compare(DateTime.Now, abortTime) < 0)
                {
                    if (HasPostRenderScriptExecuted)
                        break;
                    await Task.Delay(TimeSpan.FromMilliseconds(20));
                }

                if (!HasPostRenderScriptExecuted)
                    return;
            }

            // Evaluation is attempted once with no retry; the response is not inspected and
            // exceptions are discarded.
            if (!_browser.CanExecuteJavascriptInMainFrame) return;
            try
            {
                await _browser.EvaluateScriptAsync(script);
            }
            catch (Exception)
            {
                
            }
            
        }

        /// <summary>
        /// Runs once the browser finishes initializing; LoadHtml then removes this subscription.
        /// </summary>
        private void OnIsBrowserInitializedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (_browser.IsBrowserInitialized)
                LoadHtml();
        }

        /// <summary>
        /// Causes browser to load the html. 
        /// </summary>
        public void LoadHtml()
        {
            // Reset first, so ExecuteJavaScript queues scripts for the new page instead of sending
            // them to the previous one.
            PostRenderScriptExecuting = false;
            HasPostRenderScriptExecuted = false;

            // When called before initialization, it only subscribes and returns; the handler calls
            // LoadHtml again once the browser is ready.
            if (!_browser.IsBrowserInitialized)
            {
                _browser.IsBrowserInitializedChanged += OnIsBrowserInitializedChanged;
                return;
            }

            _browser.IsBrowserInitializedChanged -= OnIsBrowserInitializedChanged;

            if (_browser.IsBrowserInitialized)
            {
                BlankPage = false;
                // The address joins the factory's protocol prefix, the simple name of
                // ResourceAssembly, the fixed segment /resourceBasePath/ and Url. ResourceAssembly
                // must be set before this point, or GetName is called on null.
                var url = (CefBrowserFactory.Protocol+ResourceAssembly.GetName().Name + "/resourceBasePath/" + Url);
                _browser.Load(url);
            }
        }

        /// <summary>
        /// Ignores the start of loading. Each change to not-loading, including later navigations,
        /// starts a setup run when WaitFor is PAGE_LOAD.
        /// </summary>
        private async void OnLoadStateChange(object sender, LoadingStateChangedEventArgs e)
        {
            if (e.IsLoading)
                return;

            if (_waitFor == LoadedEvents.PAGE_LOAD)
                await RunPostRenderScripts();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Renders an object as an acceptable JavaScript arg that is passed into the browser
        /// It is NOT a call to create a JS object
        /// This object will be recreated in the browser scope
        /// </summary>
        /// <param name="value">Value to be encoded for JS</param>
        /// <returns>An acceptable s trings representation of JS arg value</returns>
        private string EncodeArg(object value)
        {
            // Strings and any type not matched below are quoted and escaped through their ToString
            // text. Arrays recurse element by element, so nested arrays produce nested JavaScript
            // arrays.
            if (value == null)
            {
                return "null";
            }

            if (value is string)
            {
                return $"'{EscapeJsString(value.ToString())}'";
            }

            if (value is bool)
            {
                var b = (bool)value;
                if (!b)
                    return "false";
                return "true";
            }

            if (value is double)
            {
                var d = (double)value;
                if (double.IsNaN(d))
                    return "NaN";
                // ToString follows the current culture and can give a comma decimal separator, as
                // in 1,5. Replacing it gives 1.5, which parses as a JavaScript number.
                return value.ToString().Replace(',', '.');
            }

            if (value is float)
            {
                var f = (float)value;
                if (float.IsNaN(f))
                    return "NaN";
                return value.ToString().Replace(',', '.');
            }

            if (value is  float || value is int || value is uint)
            {
                return value.ToString().Replace(',', '.');
            }

            // An empty array gives [], since the loop never runs; the EndsWith("[") test keeps the
            // separator off the first element.
            if (value is Array array)
            {
                var retVal = "[";
                foreach (var elem in array)
                {
                    var val = EncodeArg(elem);
                    retVal += retVal.EndsWith("[") ? val : ", " + val;
                }
                retVal += "]";
                return retVal;
            }

            return $"'{EscapeJsString(value.ToString())}'";
        }

        private static string EscapeJsString(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text ?? string.Empty;
            // Backslashes are doubled first, so the backslashes added afterwards for quotes and
            // line breaks are not doubled again; for example, it's becomes it\'s.
            return text.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        private string BuildJavaScriptForExecutingFunction(string functionName, object[] args)
        {
            // A null or empty argument list yields a bare call such as f();.
            if (args == null || args.Length == 0)
                return functionName + "();";

            var functionCall = functionName + "(";

            foreach (var obj in args)
            {
                var val = EncodeArg(obj);
                functionCall += functionCall.EndsWith("(") ? val : ", " + val;
            }
            
            functionCall += ");";

            return functionCall;
        }

        /// <summary>
        /// Joins parameters with ? or, if url already has a query, with &amp;. "page.html" with
        /// "a=1" gives "page.html?a=1", and "page.html?x=2" gives "page.html?x=2&amp;a=1".
        /// </summary>
        private string AppendQueryParams(string url, string parameters)
        {
            if (string.IsNullOrWhiteSpace(parameters))
                return url;
            if (url.Contains("?"))
                return url + "&" + parameters;
            return url + "?" + parameters;
        }

        #endregion

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills in the calling property's name, so each setter raises a
            // notification for itself.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void Browser_PreviewMouseRightButton(object sender, MouseButtonEventArgs e)
        {
            // Marking the preview event handled stops the right-button release from reaching the
            // browser.
            e.Handled = true;
        }

        #endregion
    }
}
