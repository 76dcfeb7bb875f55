using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using CALVENIA.HomeBase;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;

namespace CALVENIA.HomeBase.Windows
{
	public partial class WPFWizard : Window
	{
        /// <summary>
        /// For holding a panel item. This structure is private because it should not
        /// be used outside of this class.
        /// </summary>
        private struct PanelItem
        {
            /// <summary>
            /// For holding the control that is to be displayed. This control should
            /// also implement the ILanguageService interface
            /// </summary>
            public UserControl Control;

            /// <summary>
            /// For holding the description for the control.
            /// </summary>
            public string Text;
        }

        /// <summary>
        /// For holding the panel items
        /// </summary>
        private List<PanelItem> panels = new List<PanelItem>();
        


        /// <summary>
        /// For holding the current panel in the wizard that is being displayed
        /// </summary>
        int CurrentPanel = 0;

        /// <summary>
        /// The default constructor for the wizard.
        /// </summary>
        public WPFWizard()
        {
            // The anonymous DataContext exposes Configuration and Language to the panel bindings.
            this.DataContext = new { Configuration = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration, Language = ServiceManager.Services.Service<ILanguageService>().Translate };
            InitializeComponent();
            
            // Populate the panels.
            // Start with the basics.
            panels.Add(new PanelItem{ Control = new Controls.WPFBasicSettings(), Text = "Language.Wizard_Basic" });
            // Panel order here is the order the wizard walks through; tile visibility depends on
            // the first and last index.
            panels.Add(new PanelItem{ Control = new Controls.Settings.ITrack.WPFEquipment(), Text = "Language.Wizard_Equipment" });
            panels.Add(new PanelItem{ Control = new Controls.Settings.ITrack.WPFCommunication(), Text = "Language.Wizard_Communication" });
        }

        /// <summary>
        /// For showing a panel
        /// </summary>
        private void DisplayPanel(int index)
        {
            // Normalize the index
            if (index < 0)
                index = 0;
            // With an empty list this yields -1, and indexing panels would then throw.
            if (index >= panels.Count)
                index = panels.Count - 1;

            // Turn on and off the leave button
            toolBar.ShowTile(0, index == 0);
            // Tile 0 shows only on the first panel and tile 1, previous, on every other panel.
            toolBar.ShowTile(1, index != 0);
            toolBar.ShowTile(2, index != (panels.Count - 1));
            // Tile 2, next, hides on the last panel, where tile 3, leave, appears instead.
            toolBar.ShowTile(3, index == (panels.Count - 1));

            // Clear the panels
            Panel.Children.Clear();
            // A UserControl can have only one parent, so the panel must be cleared before adding
            // the next control.
            Panel.Children.Add(panels[index].Control);

            // Bind the label
            PanelText.SetBinding(TextBlock.TextProperty, panels[index].Text);
        }

        /// <summary>
        /// For showing the dialog
        /// </summary>
        public new void ShowDialog()
        {
            // The first panel must be shown before the modal loop starts, since ShowDialog blocks
            // until the window closes.
            DisplayPanel(CurrentPanel);
            base.ShowDialog();
        }

        /// <summary>
        /// Leave wizard/save changes.
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The arguments of the event</param>
        private void LeaveTile_Click(object sender, EventArgs e)
        {
            this.DialogResult = true;
        }

        /// <summary>
        /// Move back a panel
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The argumnets of the event</param>
        private void PrevTile_Click(object sender, EventArgs e)
        {
            // CurrentPanel itself is never clamped; only the index shown is, so the counter can
            // leave the range if tiles allow it.
            DisplayPanel(--CurrentPanel);
        }

        /// <summary>
        /// Move forward a panel.
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The arguments of the event</param>
        private void NextTile_Click(object sender, EventArgs e)
        {
            DisplayPanel(++CurrentPanel);
        }

        /// <summary>
        /// Runs however the window closes, including cancel, and writes the configuration each
        /// time.
        /// </summary>
        private void WPFWizard_Dialog_Unloaded(object sender, RoutedEventArgs e)
        {
            ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.ShowWizard = true;
            ServiceManager.Services.Service<IConfigurationService>().Write();
        }
	}
}
