/*
 * Keeps a registry that maps page keys to page types and switches the host between pages. Each
 * page is built on first use and that instance is reused afterwards. Switch deactivates the old
 * page, navigates PageSwitcher to the new one and raises OnPageSwitch. PageSwitcher must be set
 * before the first switch.
 */
using CALVENIA.CamAligner.Interfaces;
using CALVENIA.WPFUtilities;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace CALVENIA.CamAligner
{
    public class PageDescriptor
    {
        public System.Type type;
        public IPage instance;
    }

    public static class Switcher
    {
        public static System.EventHandler<string> OnPageSwitch;

        private static readonly Dictionary<string, PageDescriptor> Pages = new Dictionary<string, PageDescriptor>();

        /// <summary>
        /// Starts empty, so the first Switch has no page to deactivate.
        /// </summary>
        private static string _currentPage = "";

        public static IPageSwitcherHost PageSwitcher { get; set; }

        public static void Switch(string page)
        {
            Pages.TryGetValue(_currentPage, out var currentPageDescriptor);
            Pages.TryGetValue(page, out var pageDescriptor);

            // An unregistered key is only logged, and nothing else changes.
            if (pageDescriptor != null)
            {
                if (page != _currentPage)
                {
                    if (currentPageDescriptor?.instance != null)
                        currentPageDescriptor.instance.Active = false;

                    _currentPage = page;

                    if (pageDescriptor.instance == null)
                        pageDescriptor.instance = (IPage)System.Activator.CreateInstance(pageDescriptor.type);

                    PageSwitcher.Navigate(pageDescriptor.instance.Instance);
                    OnPageSwitch?.Invoke(null, page);
                }

                // This also runs when the key is already current. Switching to the page already
                // shown only reactivates it, without navigating or raising the event.
                pageDescriptor.instance.Active = true;
            }
            else
                Global.Logger.Error("Switcher: Try to switch to NULL Page!");
        }

        public static void Add(string page, System.Type control)
        {
            if (Pages.ContainsKey(page))
                Pages.Remove(page);

            Pages.Add(page, new PageDescriptor
            {
                type = control,
                instance = null
            });
        }

        public static T GetPage<T>()
        {
            // Matches the exact runtime type among the pages built so far, and returns null when
            // none of that type has been built.
            return (T)Pages.FirstOrDefault(x => x.Value?.instance?.GetType() == typeof(T)).Value?.instance;
        }

        /// <summary>
        /// The command parameter must be the page key as a string.
        /// </summary>
        public static ICommand SwitchCommand { get; } = new SimpleCommand(o => { Switch((string)o); });
    }
}
