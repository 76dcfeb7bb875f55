/*
 * Switches between WinForms panels hosted one at a time inside a shared main panel.
 * PanelAppManager keeps a static list of named PanelApp entries, each holding factory and callback
 * delegates. Initialize must run before Add, because each entry copies the main panel reference
 * when it is added. Showing a name hides the current entry, which may dispose its panel, then
 * creates the new panel on first display or after disposal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace CALVENIA.HomeBase.Utils
{
    class PanelApp
    {
        private Panel _panel;
        public Func<Panel> OnCreate;
        public Action<Panel> OnDispose;
        public Action<Panel> OnShow;
        public Action<Panel> OnHide;

        public Panel Panel { get => _panel; }
        public string Name { get; set; }
        public bool DisposeOnHide { get; set; }
        public Panel MainPanel { get; set; }

        public void Show()
        {
            if (_panel == null)
            {
                // The panel is built lazily, on first show or again after Dispose cleared it.
                _panel = OnCreate();
                _panel.Name = Name;
            }
            // Clearing removes whatever panel was hosted before, so the main panel holds only this
            // one.
            MainPanel.Controls.Clear();
            MainPanel.Controls.Add(_panel);
            _panel.SuspendLayout();
            _panel.Parent = MainPanel;
            _panel.ResumeLayout();
            OnShow?.Invoke(_panel);
            _panel.Visible = true;
            MainPanel.PerformLayout();
            MainPanel.Focus();
        }

        public void Dispose()
        {
            if (_panel != null)
            {
                _panel.Visible = false;
            }
            // OnDispose runs even when no panel exists, and then it receives null, so handlers
            // must allow for that.
            OnDispose?.Invoke(_panel);
            _panel = null;
        }

        public void Hide()
        {
            if (_panel != null)
            {
                _panel.Visible = false;
                OnHide?.Invoke(_panel);
                // With DisposeOnHide set, the panel is released after hiding, so the next Show
                // calls OnCreate again.
                if (DisposeOnHide)
                {
                    Dispose();
                }
            }
        }
    }

    class PanelAppManager
    {
        private static Panel _mainPanel;
        private static PanelApp _currentApp;

        public static void Initialize(Panel mainPanel)
        {
            _mainPanel = mainPanel;
        }
        static readonly List<PanelApp> _apps = new List<PanelApp>();
        /// <summary>
        /// A duplicate name is ignored, so the first registration for a name stays; Replace is the
        /// way to swap it.
        /// </summary>
        public static void Add(string appName, Func<Panel> onCreate, Action<Panel> onDispose, bool disposeOnHide = false)
        {
            if (GetApp(appName) != null)
            {
                return;
            }
            _apps.Add(new PanelApp()
            {
                Name = appName,
                OnCreate = onCreate,
                OnDispose = onDispose,
                MainPanel = _mainPanel,
                DisposeOnHide = disposeOnHide
            });
        }
        public static void Replace(string name, Func<Panel> create, Action<Panel> dispose, bool disposeOnHide = false)
        {
            var app = GetApp(name);
            if (app != null)
            {
                // The old entry's panel is disposed before the new registration is added under the
                // same name.
                app.Dispose();
                _apps.Remove(app);
            }
            Add(name, create, dispose, disposeOnHide);
        }
        private static PanelApp GetApp(string name)
        {
            var list = _apps.Where(x => x.Name == name);
            if (list.Any())
            {
                return list.First();
            }
            return null;
        }

        public static void Show(string name)
        {
            PanelApp app = GetApp(name);
            if (app != null)
            {
                // Showing the current app again does nothing, so OnShow does not fire a second
                // time.
                if (_currentApp == app)
                {
                    return;
                }
                if (_currentApp != null)
                {
                    _currentApp.Hide();
                }
                _currentApp = app;
                app.Show();
            }
        }

        public static Panel GetPanel(string name)
        {
            // The name must be registered, since GetApp returns null otherwise. A registered app
            // whose panel has not been created yet gives null.
            return GetApp(name).Panel;
        }

        /// <summary>
        /// Callbacks can only be attached to names that were already added; unknown names are
        /// silently ignored.
        /// </summary>
        public static void OnShow(string name, Action<Panel> action)
        {
            PanelApp app = GetApp(name);
            if (app != null)
            {
                app.OnShow = action;
            }
        }

        public static void OnHide(string name, Action<Panel> action)
        {
            PanelApp app = GetApp(name);
            if (app != null)
            {
                app.OnHide = action;
            }
        }
    }
}
