/*
 * Maps string keys to page types, creates each page lazily on its first switch and reuses that
 * single instance on later visits. Switch deactivates the current page, asks the host in
 * PageSwitcher to show the new one, raises OnPageSwitch, and marks the target active.
 * SwitchCommand exposes Switch to XAML bindings, with the key as the command parameter. All state
 * is static, so every host shares one page table and one current page.
 */
using CALVENIA.CamAligner.Interfaces;
using CALVENIA.WPFUtilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace CALVENIA.CamAligner
{
    public class PageDescriptor
    {
        public Type type;
        public IPage instance;
    }

    public static class Switcher
    {
        #region Private Properties

        /// <summary>
        /// Maps each key to its descriptor; the instance stays null until that page is shown for
        /// the first time.
        /// </summary>
        private static readonly Dictionary<string, PageDescriptor> Pages = new();
        /// <summary>
        /// The empty string matches no key at first, so the first Switch has no old page to
        /// deactivate.
        /// </summary>
        private static string _currentPage = "";

        #endregion Private Properties

        #region Public Properties

        public static IPageSwitcherHost PageSwitcher { get; set; }
        public static EventHandler<string> OnPageSwitch;

        public static void Switch(string page)
        {
            Pages.TryGetValue(_currentPage, out var endHostOld);
            // An unknown key leaves pg null, and the method only logs an error; the current page
            // stays unchanged.
            Pages.TryGetValue(page, out var pg);
            if (pg != null)
            {
                // Switching to the page already shown skips navigation and the event but still
                // sets Active to true again.
                if (page != _currentPage)
                {
                    if (endHostOld is { instance: not null })
                    {
                        endHostOld.instance.Active = false;
                    }
                    _currentPage = page;
                    if (pg.instance == null)
                    {
                        // Needs a parameterless constructor and a type that implements IPage; the
                        // created instance is reused from then on.
                        pg.instance = (IPage)Activator.CreateInstance(pg.type);
                    }
                    PageSwitcher.Navigate(pg.instance.Instance);

                    OnPageSwitch?.Invoke(null, page);
                }
                pg.instance.Active = true;
            }
            else
            {
                Global.Logger.Error("Switcher: Try to switch to NULL Page!");
            }
        }

        public static void Add(string page, Type control)
        {
            if (Pages.ContainsKey(page))
            {
                // Adding an existing key again drops its cached instance, so the next switch
                // creates a fresh page.
                Pages.Remove(page);
            }
            Pages.Add(page, new PageDescriptor { type = control, instance = null });
        }

        public static ICommand SwitchCommand { get; } = new SimpleCommand(o =>
        {
            Switch((string)o);
        });

        public static T GetPage<T>()
        {
            // Compares the exact runtime type, so subclasses do not match; returns null when no
            // created page has type T.
            return (T)Pages.FirstOrDefault(x => x.Value?.instance?.GetType() == typeof(T)).Value?.instance;
        }

        #endregion Public Properties
    }
}
