using System.Globalization;
using System.Reflection;
using System.Resources;

namespace CALVENIA.HomeBase.Services.Resources
{
    /// <summary>
    /// The strings an assembly registers with ResourceService.RegisterStrings: its embedded resources
    /// under the base name, loaded again in the new language at each language change.
    /// </summary>
    internal class ResourceAssembly
    {
        private readonly ResourceManager _resourceManager;

        public ResourceAssembly(Assembly assembly, string resourceDirectory, string language, string baseResourceName)
        {
            _resourceManager = new ResourceManager(baseResourceName, assembly);
        }

        private ResourceSet _strings;

        public void Load(string language)
        {
            _strings = _resourceManager.GetResourceSet(new CultureInfo(language), true, true);
        }
    }
}
