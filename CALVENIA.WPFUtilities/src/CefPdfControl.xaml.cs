using System;
using System.Windows;
using System.Windows.Controls;

using CefSharp;

using CALVENIA.Math;
using CALVENIA.WPFUtilities.HtmlContainer;

namespace CALVENIA.WPFUtilities
{
	/// <summary>
	/// A simple user control to Embed PDF files.
	/// Based on CefSharp.
	/// </summary>
	public partial class CefPdfControl :UserControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CefPdfControl"/> class.
		/// </summary>
		public CefPdfControl()
		{
			// Handlers are hooked after InitializeComponent because Browser only exists from then
			// on.
			this.InitializeComponent();

			// for error logging
			this.Browser.LoadError += this.Browser_LoadError;
			this.Browser.ConsoleMessage += this.Browser_ConsoleMessage;

			this.Browser.FrameLoadEnd += this.Browser_FrameLoadEnd;
			this.Browser.IsBrowserInitializedChanged += this.Browser_IsBrowserInitializedChanged;

			this.Browser.DownloadHandler = new DownloadHandler();
		}

		private bool _isLoaded;

		/// <summary>
		/// Runs the first initialization only; a bookmark requested before the browser was ready is
		/// replayed here.
		/// </summary>
		private void Browser_IsBrowserInitializedChanged(object sender,DependencyPropertyChangedEventArgs e)
		{
			if ( !this._isLoaded )
			{
				this._isLoaded = true;
				// if it is loaded lets call the goto bookmark function with the saved bookmark
				this.GotoBookMark(this._bookmarkSaved);
			}
		}

		private void Browser_FrameLoadEnd(object sender,FrameLoadEndEventArgs e)
		{
			// FrameLoadEnd is raised off the UI thread, so setting Address goes through the
			// Dispatcher.
			this.Browser.Dispatcher.Invoke(delegate
			{
				// The stored URL is cleared before use, so the next FrameLoadEnd, caused by
				// loading it, finds it empty and leaves the PDF shown instead of reloading it.
				var url = this._urlToLoad;
				this._urlToLoad = "";
				if ( url != "" )
				{
					this.Browser.Address = url;
				}
			});
		}

		private void Browser_ConsoleMessage(object sender,ConsoleMessageEventArgs e)
		{
			Console.WriteLine("CefPdfControl: " + e.Message);
		}

		private void Browser_LoadError(object sender,LoadErrorEventArgs e)
		{
			Console.WriteLine("CefPdfControl: " + e.ErrorCode.ToString() + ": " + e.ErrorText);
		}

		private string _urlToLoad = "";

		/// <summary>
		/// Stores the path of the file to show; it is loaded when a bookmark is navigated to.
		/// </summary>
		/// <param name="file"> the path to the file to load  </param>
		/// <returns>
		/// Always returns true.
		/// </returns>
		public bool LoadFile(string file)
		{
			this._file = file.Replace("\\","/");

			return true;
		}

		private string _file;

		/// <summary>
		/// Navigates to the given BookMark/Named dest.
		/// Bear in mind that the BookMark has to be valid.
		/// </summary>
		/// <param name="bookmark">
		/// The BookMark is the named dest as per the specification.
		/// A portion of the PDF Specification Release 1.4 reads as follows
		/// <remarks>If the name argument is a string, the destination to use
		/// is located by looking up the string in the document’s name tree,
		/// which associates each destination name with a corresponding dictionary
		/// object that identifies the destination. (For details, see the discussion of 
		/// name trees under “Name Objects” on page 28.) The name-tree lookup yields a 
		/// destination array. (If the lookup is unsuccessful, the action is ignored.)</remarks>
		/// </param>
		public void GotoBookMark(string bookmark)
		{
			if ( this._isLoaded )
			{
				// The PDF URL is loaded in two steps: about:blank first, then the stored URL once
				// that frame finishes. Jumping to a new named destination in the same file this
				// way forces a full reload.
				this._urlToLoad = "file:///" + this._file + "#pagemode=bookmarks&nameddest=" + bookmark;
				this.Browser.Load("about:blank");
			}
			else
			{
				// Before the browser is ready only the latest bookmark is kept; earlier ones are
				// overwritten.
				this._bookmarkSaved = bookmark;
			}
		}

		private string _bookmarkSaved;

		/// <summary>
		/// Invokes the search action based on a given parameter.
		/// </summary>
		/// <param name="searchString">
		///	the string to search in the pdf for 
		/// </param>
		public void Search(string searchString)
		{
			var browserHost = this.Browser.GetBrowserHost();

			// Searches forward, case-insensitively, as a new search each time.
			browserHost.Find(searchString,true,false,true);
		}
	}
}
