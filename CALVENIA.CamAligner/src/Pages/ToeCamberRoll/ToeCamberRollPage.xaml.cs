/*
 * Hosts a WPF page whose DataContext is a ToeCamberRollPage_ViewModel created by the page itself,
 * and passes activation changes on to that view model. Setting Active stores the flag and raises
 * ActiveChanged. The constructor subscribes the page's own handler, which awaits ActivateAsync on
 * true and DeActivateAsync on false.
 */
using CALVENIA.CamAligner.Interfaces;
using System.CodeDom.Compiler;
using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows;
using CALVENIA.CamAligner.HtmlContainerUtils.ToeCamberRoll;
using CALVENIA.CamAligner.Pages.ToeCamberRoll;
using CALVENIA.CamAligner.HtmlContainerUtils;
using CALVENIA.CamAligner.Pages;

namespace CALVENIA.CamAligner.Pages.ToeCamberRoll
{
    /// <summary>
    /// Page for ToeCamberRoll
    /// </summary>
    public partial class ToeCamberRollPage : UserControl, IPage
    {
        private bool _active;

        /// <summary>
        /// OnActivation
        /// </summary>
        public event EventHandler<bool> ActiveChanged;
        /// <summary>
        /// DataContext is cast on each call, so replacing it with another type makes activation
        /// throw InvalidCastException.
        /// </summary>
        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
            {
                await ((ToeCamberRollPage_ViewModel)DataContext).ActivateAsync();
            }
            else
            {
                await ((ToeCamberRollPage_ViewModel)DataContext).DeActivateAsync();
            }
        }

        /// <summary>
        /// If the page is active or not
        /// </summary>
        public bool Active
        {
            get { return _active; }
            set 
            { 
                _active = value; 
                // Raised on every assignment, even an unchanged value, so setting true twice runs
                // ActivateAsync twice.
                ActiveChanged?.Invoke(this, value);
            }
        }
        /// <summary>
        /// Constructor for <see cref="ToeCamberRollPage"/> class.
        /// </summary>
        public ToeCamberRollPage()
        {
            InitializeComponent();
            // Must be set before Active changes, since the handler reads DataContext.
            DataContext = new ToeCamberRollPage_ViewModel();

            ActiveChanged += OnActiveChanged;
        }

        /// <summary>
        /// Gets or Sets the pages instance
        /// </summary>
        public UserControl Instance 
        { 
            // Always returns this page; the setter discards any assigned value.
            get => this; 
            set 
            { } 
        }
    }
}
