using System;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using CALVENIA.Metadata.Attributes;

namespace CALVENIA.Utilities
{
    /// <summary>
    /// Retrieve and format assembly info
    /// Reusable and library independent
    /// </summary>
    public class AssemblyInfo
    {
        #region Properties

        /// <summary>
        /// The title
        /// </summary>
        public string Title { get; private set; }
        /// <summary>
        /// The description
        /// </summary>
        public string Description { get; private set; }
        /// <summary>
        /// The company name
        /// </summary>
        public string Company { get; private set; }
        /// <summary>
        /// THe product/category name
        /// </summary>
        public string Product { get; private set; }
        /// <summary>
        /// The copyright
        /// </summary>
        public string Copyright { get; private set; }
        /// <summary>
        /// The trademark
        /// </summary>
        public string Trademark { get; private set; }
        /// <summary>
        /// The assembly version
        /// </summary>
        public string AssemblyVersion { get; private set; }
        /// <summary>
        /// The file version
        /// </summary>
        public string FileVersion { get; private set; }
        /// <summary>
        /// Flag if its beta
        /// </summary>
        public bool BetaVersion { get; private set; }
        /// <summary>
        /// reference to guid(used by windows products)
        /// </summary>
        public string Guid { get; private set; }
        /// <summary>
        /// which language is the default(different useful for internationalization)
        /// </summary>
        public string NeutralLanguage { get; private set; }
        /// <summary>
        /// Flag to exposed api(rare instance to use)
        /// </summary>
        public bool IsComVisible { get; private set; }

        #endregion


        
        /// <summary>
        /// Pulls out the metadata from the assemlby
        /// </summary>
        public AssemblyInfo(Assembly assembly)
        {
            var title = GetAssemblyAttribute<AssemblyTitleAttribute>(assembly);
            if (title != null)
                Title = title.Title;
            var description = GetAssemblyAttribute<AssemblyDescriptionAttribute>(assembly);
            if (description != null)
                Description = description.Description;
            var company = GetAssemblyAttribute<AssemblyCompanyAttribute>(assembly);
            if (company != null)
                Company = company.Company;
            var product = GetAssemblyAttribute<AssemblyProductAttribute>(assembly);
            if (product != null)
                Product = product.Product;
            var copyright = GetAssemblyAttribute<AssemblyCopyrightAttribute>(assembly);
            if (copyright != null)
                Copyright = copyright.Copyright;
            var trademark = GetAssemblyAttribute<AssemblyTrademarkAttribute>(assembly);
            if (trademark != null)
                Trademark = trademark.Trademark;
            AssemblyVersion = assembly.GetName().Version.ToString();
            
            var fileversion = GetAssemblyAttribute<AssemblyFileVersionAttribute>(assembly);
            if (fileversion != null)
                FileVersion = fileversion.Version;

            var betaversion = GetAssemblyAttribute<AssemblyBetaVersionAttribute>(assembly);
            if (betaversion != null)
                BetaVersion = betaversion.IsBeta;
            var guid = GetAssemblyAttribute<GuidAttribute>(assembly);
            if (guid != null)
                Guid = guid.Value;
            var neutral = GetAssemblyAttribute<NeutralResourcesLanguageAttribute>(assembly);
            if (neutral != null)
                NeutralLanguage = neutral.CultureName;
            var comvis = GetAssemblyAttribute<ComVisibleAttribute>(assembly);
            if (comvis != null)
                IsComVisible = comvis.Value;
        }
        
        /// <summary>
        /// Pulls in a given assembly metadata tag
        /// </summary>
        public static T GetAssemblyAttribute<T>(Assembly assembly) where T : Attribute
        {
            var attributes = assembly.GetCustomAttributes(typeof(T), true);
            if (attributes == null || attributes.Length == 0)
            {
                return null;
            }
            return (T)attributes[0];
        }
    }
}
