/*
 * Gives WPF code three lookups on an assembly's compiled resources: listing resource keys,
 * checking whether one exists, and loading an image as a frozen BitmapImage. Image paths go
 * through pack URIs, and a failed load returns null rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Media.Imaging;

namespace CALVENIA.WPFUtilities
{
    public class ResourceHelper       
    {
        /// <summary>
        /// This is an iterator, so nothing runs until it is enumerated; the finally block releases
        /// the ResourceManager's cached sets when enumeration ends or the enumerator is disposed.
        /// </summary>
        public static IEnumerable<object> GetResourcePaths(Assembly assembly)
        {
            CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            // WPF stores compiled assembly resources under the "<assembly name>.g" resource name.
            string resName = assembly.GetName().Name + ".g";
            var resourceManager = new ResourceManager(resName, assembly);

            try
            {
                var resourceSet = resourceManager.GetResourceSet(cultureInfo, true, true);
                foreach (System.Collections.DictionaryEntry entry in resourceSet)
                {
                    yield return entry.Key;
                }
            }
            finally
            {
                resourceManager.ReleaseAllResources();
            }
        }

        public static bool ResourceExists(Assembly assembly, string resourcePath)
        {
            // The argument is lowercased first, so it only matches keys that are themselves stored
            // in lowercase.
            return GetResourcePaths(assembly).Contains(resourcePath.ToLowerInvariant());
        }

        public static Assembly GetAssemblyByName(string name)
        {
            // SingleOrDefault returns null when no loaded assembly has the name and throws when
            // several do.
            return AppDomain.CurrentDomain.GetAssemblies().
                   SingleOrDefault(assembly => assembly.GetName().Name == name);
        }

        public static BitmapImage LoadBitmapFromResource(string pathInApplication, Assembly assembly = null)
        {
            if (pathInApplication.Contains("pack://"))
            {
                try
                {
                    BitmapImage biFromUri = new BitmapImage(new Uri(pathInApplication, UriKind.Absolute));
                    // Freezing makes the image read-only so it can be used from other threads.
                    biFromUri.Freeze();
                    return biFromUri;
                }
                catch (Exception)
                {
                    return null;
                }
            }

            if (assembly == null)
                assembly = Assembly.GetCallingAssembly();

            if (pathInApplication[0] == '/')
                pathInApplication = pathInApplication.Substring(1);

            try
            {
                string sMyPath = $"pack://application:,,,/{assembly.GetName().Name};component/{pathInApplication}";
                var bi = new BitmapImage(new Uri(sMyPath, UriKind.Absolute));

                bi.Freeze();
                return bi;
            }
            catch
            {
                return null;
            }
        }
    }
}
