using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.Threading;
using System.Windows.Threading;
using WpfThreading = System.Windows.Threading;

namespace CALVENIA.HomeBase.Windows
{
    /// <summary>
    /// For showing the loading splashscree
    /// </summary>
    public partial class LoadingScreen : Window
    {
        /// <summary>
        /// For holding the loading screen in the thread, which can NOT be the
        /// active thread for the application.
        /// </summary>
        static LoadingScreen _loadingScreen;

        /// <summary>
        /// For holding the scope of the second thread
        /// </summary>
        static Thread _thread;

        /// <summary>
        /// Signalled once the loading screen thread has created its window
        /// </summary>
        static readonly ManualResetEvent _screenCreated = new ManualResetEvent(false);
        
        /// <summary>
        /// The default constructor.
        /// </summary>
        public LoadingScreen()
        {
            // DataContext is set to the window itself before InitializeComponent so the Image and
            // Animate bindings in the markup resolve against this instance.
            this.DataContext = this;
            InitializeComponent();
        }

        /// <summary>
        /// Gets the current image
        /// </summary>
        public BitmapImage Image
        {
            // Each read builds a new BitmapImage from a relative URI, so the binding gets a fresh
            // object rather than a cached one.
            get { return new BitmapImage(new Uri("../../../Images/gearwheel.png", UriKind.Relative)); }
        }

        /// <summary>
        /// Gets if to animate
        /// </summary>
        public bool Animate
        {
            get
            {
                // Always true, so the DataTrigger starts the endless two-second rotation as soon
                // as the window binds.
                return true;
            }
        }

        /// <summary>
        /// For starting the active window, in this case the LoadingScreen.
        /// </summary>
        public static void Activate()
        {
            // Check that the loading screen is not active
            if (_thread != null)
            {
                // Show (again)
                _loadingScreen.Dispatcher.Invoke(new Action(() => ShowScreen()));
                // A later call reuses the existing thread and only shows a new window on that
                // thread's dispatcher, so at most one loading thread is ever started.
                return;
            }

            // Otherwise, create a new thread and activate the window.
            // Set the attributes of the thread
            _thread = new Thread(new ThreadStart(ThreadStartingPoint));
            // WPF windows need an STA thread; without this the window constructor throws.
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Name = "Loadingscreen";
            // As a background thread it never keeps the process alive after the main UI thread
            // exits, even if its dispatcher keeps running.
            _thread.IsBackground = true;

            // Show the thread
            _thread.Start();
            // Wait until the window exists, so a following DeActivate can close it.
            _screenCreated.WaitOne();
        }

        /// <summary>
        /// For showing the LoadingScreen on the active dispatcher
        /// </summary>
        private static void ShowScreen()
        {
            // The window is created here, on the thread that runs ShowScreen, so it belongs to
            // that thread's dispatcher and must be touched only through it.
            _loadingScreen = new LoadingScreen();
            _loadingScreen.Show();
        }

        /// <summary>
        /// The simplest method in case of the current thread is Dispatcher
        /// </summary>
        private static void ThreadStartingPoint()
        {
            // Open up the loading screen
            try
            {
                ShowScreen();
            }
            finally
            {
                _screenCreated.Set();
            }

            // Start Dispatcher
            WpfThreading.Dispatcher.Run();
        }

        /// <summary>
        /// For deactivating the LoadingScreen.
        /// </summary>
        public static void DeActivate()
        {
            // Check for non-loaded loadingscreen
            if (_loadingScreen == null)
                return; // Return early

            // Use the current LoadingScreen, and invoke its closing.
            if (_loadingScreen.Dispatcher.CheckAccess())
                _loadingScreen.Close();
            else
                _loadingScreen.Dispatcher.Invoke(DispatcherPriority.Normal, new ThreadStart(_loadingScreen.Close));
        }
    }
}
