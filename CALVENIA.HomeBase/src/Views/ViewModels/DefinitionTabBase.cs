/*
 * Holds the state shared by every definition tab: the order subject, a list of navigable child
 * steps, and the Active, HasData and HasSelectedData flags that the owning tab view reads to
 * enable its commands. New, Edit and Delete are empty virtual hooks that derived tabs override.
 * HasData raises PropertyChanged, but HasSelectedData raises HasSelectedDataChanged, which the
 * owning view subscribes to. The navigation parent setter keeps only two parent types.
 */
using System;
using System.Collections.Generic;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.WPFUtilities;

namespace CALVENIA.HomeBase.Views.ViewModels
{
	public class DefinitionTabBase : ViewModelBase, INavigableChildren, INavigable
	{
		/// <summary>
		/// Assigned only through NavigationParent; a value of any other type leaves it unchanged.
		/// </summary>
		protected ViewModelBase navigationParent;
		protected IOrderSubject orderSubject;

		public enum Tabs
		{
			Axle,
			Frame,
			Model,
			Tire
		}

        public Tabs TabType { get; set; }

        public Enum TabItems => Tabs.Axle;

        public event EventHandler HasSelectedDataChanged;

        public dynamic Language => _languageService.Translate;

        protected bool active = false;
		/// <summary>
		/// Starts true, so a tab counts as having data until a derived tab sets it otherwise.
		/// </summary>
		protected bool hasData = true;
		protected List<INavigable> children = new List<INavigable>();
        private bool _hasSelectedData = true;
		private readonly ILanguageService _languageService = ServiceManager.Services.Service<ILanguageService>();

		public DefinitionTabBase(IOrderSubject orderSubject)
		{
			this.orderSubject = orderSubject;
		}

        public IOrderSubject OrderSubject => orderSubject;

        public IEnumerable<INavigable> NavigableChildren
		{
			get => children;
			// The setter discards its value; the child list changes only through the protected
			// field.
			set { }
        }

        public virtual bool Active
		{
			get => active;
            set
            {
                // Only stores the flag here; derived tabs override Active to load their data when
                // activated.
                if (active != value) { active = value; 
                }
            }
        }

        public INavigable NavigationParent
        {
            set
            {
                // Any other parent type, including null, matches no case and keeps the previous
                // parent.
                switch (value)
                {
                    case DefinitionTabViewModel ap:
                        navigationParent = ap;
                        break;
                    case HomeBase.Controls.ControlViewModels.NewOrderNavigationViewModel nv:
                        navigationParent = nv;
                        break;
                }
            }
        }

        public bool ShowCommandBar => true;


		public virtual void New()
		{

		}
		public virtual void Edit()
		{

		}
		public virtual void Delete()
		{

		}

		public virtual bool HasData
		{
            get => hasData;
            set
            {
                if (hasData != value)
                {
                    hasData = value;
                    OnPropertyChanged(nameof(HasData));
                }
            }
        }
        public virtual bool HasSelectedData 
        { 
            get => _hasSelectedData; 
            set
            {
                if (_hasSelectedData == value) return;
                _hasSelectedData = value;
                // The owning DefinitionTabViewModel listens for this to recompute its Edit and
                // Delete state.
                HasSelectedDataChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }
    }
}
