/*
 * Swaps views inside one host panel so that a single view is shown and active at a time. A view is
 * either passed in ready-made or built by reflection from a short name added to the namespace
 * prefix. It is then docked into MainPanel, given the stored order subject and activated. The
 * outgoing view is deactivated, disposed and detached from its order subject. MainPanel must be
 * set before any activation. The static helpers build and release standalone panels that the
 * manager does not track.
 */
using System;
using System.Windows.Forms;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.cs;
using CALVENIA.Utilities;


using CALVENIA.HomeBase.Controls;

namespace CALVENIA.HomeBase.Views
{
    public class ViewManager :IObserver
    {
		private ViewMode _currentViewMode = ViewMode.None;
		private bool _typeChecking = true;

        private const string _assemblyPath = "CALVENIA.HomeBase.Views.View";

        private ScrollableControl _mainPanel;
        private ViewBase _currentView;

		private Form _owner;
        private OrderSubject _orderSubject;

        private static object CreateViewInstance(string viewName)
        {
            // The type name is the namespace plus the view name, e.g. "Tires" gives
            // CALVENIA.HomeBase.Views.ViewTires. A name that is not assembly-qualified is looked
            // up only in the calling assembly and mscorlib.
            return Activator.CreateInstance(Type.GetType(_assemblyPath + viewName));
        }

		/// <summary>
		/// Matches the current view's full type name against the prefix plus viewName, and the
		/// stored mode against viewMode. While a view exists, the stored mode is overwritten even
		/// on a mismatch. For example, with ViewTires shown in mode None, ("Tires", X) returns
		/// false and stores X, and an identical repeat returns true. With no current view it
		/// returns false and the mode is left untouched.
		/// </summary>
		private bool IsViewTypeActive(string viewName, ViewMode viewMode)
		{
			if (_currentView != null)
			{
				if (_currentView.GetType().ToString() == _assemblyPath + viewName && _currentViewMode == viewMode)
				{
					_currentViewMode = viewMode;
					return true;
				}
				else
				{
					_currentViewMode = viewMode;
					return false;
				}
			}
			return false;
		}
		private bool UseTypeChecking
		{
			get { return _typeChecking; }
			set { _typeChecking = value; }
		}

		public bool Visible
		{
			get
			{
				return _mainPanel.Visible;
			}
			set
			{
				_mainPanel.Visible = value;
			}
		}

		public Form Owner
		{
			set { _owner = value; }
		}

		public ViewBase CurrentView
        {
            get { return _currentView; }
        }
        public ScrollableControl MainPanel
        {
			get { return _mainPanel; }
			set { _mainPanel = value; }
        }

        /// <summary>
        /// Passing null does nothing. Passing the current view again clears it from the panel,
        /// re-adds it and reactivates it without disposing it. This overload sets neither the order
        /// subject nor the stored mode.
        /// </summary>
        public void ActivateView(ViewBase viewControl)
        {
			
			if (viewControl != null)
            {
				if (_currentView != null && _currentView != viewControl)
				{
					_currentView.Deactivate();
					_currentView.Dispose();
					_currentView.OrderSubject = null;
				}

				_currentView = viewControl;

				// Clear removes any controls still left in the panel.
				_mainPanel.Controls.Clear();
				viewControl.Dock = DockStyle.Fill;
				_mainPanel.Controls.Add(viewControl);
				_mainPanel.PerformLayout();
				_currentView.Activate();
				
			}
		}

		/// <summary>
		/// Will only update the current visible view
		/// </summary>
		public void UpdateCurrentView()
		{
			_currentView?.UpdateView();
		}

        public void ActivateView(string viewName, ViewMode viewMode = ViewMode.None)
        {
            if (viewName == null) return;

			if(_typeChecking)
			{
				if (!IsViewTypeActive(viewName, viewMode))
				{
					var module = CreateViewInstance(viewName) as ViewBase;

					if (module != null)
					{
						module.Dock = DockStyle.Fill;
						module.OrderSubject = _orderSubject; //to be used to get the current object

						module.SuspendLayout();
						module.Parent = _mainPanel;
						module.ResumeLayout();

						if (_currentView != null)
						{
							_currentView.Deactivate();
							_currentView.Dispose();
							_currentView.OrderSubject = null;
							_currentView = null;
						}

						_currentView = module;
						
						if (viewMode == ViewMode.None)
							_currentView.Activate();
						else
							_currentView.Activate(viewMode);
					}
					else
					{
						// Reached only when the created object is not a ViewBase. An unknown name
						// already fails inside CreateViewInstance, because Type.GetType returns
						// null there.
						throw new Exception("The panel " + _assemblyPath + viewName + " do not exists");
					}
				} else
				{
					//  if list of tires is already displayed and order subject has changed reload the view
					if (viewName == "Tires" || viewName == "Axles")
					{
						// For these two names, a repeat request still builds a fresh view and
						// replaces the current one, activating it without viewMode. A repeat for
						// any other name leaves the view as it is.
						var module = CreateViewInstance(viewName) as ViewBase;

						if (module != null)
						{
							module.Dock = DockStyle.Fill;
							module.OrderSubject = _orderSubject; //to be used to get the current object
							module.SuspendLayout();
							module.Parent = _mainPanel;
							module.ResumeLayout();

							if (_currentView != null)
							{
								_currentView.Deactivate();
								_currentView.Dispose();
								_currentView.OrderSubject = null;
								_currentView = null;
							}

							_currentView = module;

								_currentView.Activate();
						}
						else
						{
							throw new Exception("The panel " + _assemblyPath + viewName + " do not exists");
						}
					}
				}
			} else
			{
				var view = CreateViewInstance(viewName) as ViewBase;
				if (view != null)
				{
					_currentView = view;
					_currentView.OrderSubject = _orderSubject; //to be used to get the current object
					_mainPanel.Controls.Clear();
					view.Dock = DockStyle.Fill;
					_mainPanel.Controls.Add(view);
					_mainPanel.PerformLayout();
					_currentView.Activate();
				}
			}

        }


		public void DeactivateCurrentView()
		{
			if (_currentView == null) return;

			// If a teardown step throws, the error is logged and the later steps are skipped, so
			// _currentView can stay set.
			try
			{
			_currentView.Deactivate();
			_currentView.Dispose();
			_currentView.OrderSubject = null;
			_currentView = null;
			}
			catch (Exception ex)
			{
				Global.MainLog.Error("DeactivateCurrentView", ex);
			}
		}


		public IOrderSubject OrderSubject
		{
			// Null is stored as is. An IOrderSubject that is not an OrderSubject throws
			// InvalidCastException.
			set { _orderSubject = (OrderSubject)value; }
		}

		
		public static Panel CreateViewPanel(string viewName, ViewMode viewMode = ViewMode.None)
		{

			var module = CreateViewInstance(viewName) as ViewBase;

			if (module != null)
			{
				// Tag holds the view so DisposeViewPanel can reach it. The order subject comes
				// from the command service, not from this manager.
				Panel p = new Panel() { Dock = DockStyle.Fill, Tag = module};
				
				module.Dock = DockStyle.Fill;
				module.OrderSubject = CALVENIA.HomeBase.Services.ServiceManager.Services.Service<ICommandService>().OrderSubject; //to be used to get the current object
				
				module.SuspendLayout();
				module.Parent = p;
				module.ResumeLayout();
				
				if (viewMode == ViewMode.None)
					module.Activate();
				else
					module.Activate(viewMode);

				module.PerformLayout();
				return p;
			}

			return null;
		}

		public static void DisposeViewPanel(Panel p)
		{
			ViewBase module = p?.Tag as ViewBase;
			
			if (module != null)
			{
				module.Deactivate();
			}
		}

	}

	
}
