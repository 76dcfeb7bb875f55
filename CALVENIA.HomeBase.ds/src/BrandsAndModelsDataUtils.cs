/*
 * Keeps brands and their models in two XML files: a shipped default file beside the executing
 * assembly and a custom file under the common application data folder. The readers parse either
 * file into Brand and BrandModel objects and tag each model with the file it came from.
 * GetBrandsAndModels then merges the custom entries onto the defaults. The edit methods load the
 * custom document, or a fresh empty Brands root when the file is absent, change it and save it
 * back; deleting a default entry rewrites the shipped file instead. Edit and export methods log
 * exceptions to the console, and only the database export reports failure, through its boolean
 * result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Xml.Linq;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.HomeBase.ds
{
    public class BrandsAndModelsDataUtils
    {
        /// <summary>
        /// Shipped file, resolved against the folder that holds the executing assembly.
        /// </summary>
        private const string DefaultBrandsAndModelsFilename = "brandsAndModels.xml";
        /// <summary>
        /// File for user additions and database exports; its folder comes from
        /// GetCustomBrandsAndModelsXmlFilePath.
        /// </summary>
        private const string CustomBrandsAndModelsFilename = "customBrandsAndModels.xml";

        /// <summary>
        /// Appends a new Brand element to the custom file whether or not one with that name is
        /// already there. A null or empty model name gives an empty Models element, because
        /// XElement ignores null content.
        /// </summary>
        public static void AddManufacturerAndModel(string manufacturerName, string modelName)
        {
            try
            {
                XDocument doc = LoadCustomBrandsAndModelsXml();

                doc.Root.Add(
                    new XElement("Brand",
                        new XAttribute("Name", manufacturerName),
                            new XElement("Models",
                            !string.IsNullOrEmpty(modelName) ? new XElement("Model", new XAttribute("Name", modelName)) : null)));

                doc.Save(GetCustomBrandsAndModelsXmlFilePath());
            }
            catch (Exception e)
            {
                Console.WriteLine("Error adding manufacturer and model: " + e.Message);
            }
        }

        public static void AddModel(string manufacturerName, string modelName)
        {
            try
            {
                XDocument doc = LoadCustomBrandsAndModelsXml();

                // Brands match case-insensitively. First throws when the brand is absent from the
                // custom file, for example a brand that exists only in the default file; the catch
                // then logs it and nothing is saved.
                XElement manufacturerElement = (from x in doc.Root.Descendants("Brand")
                                               where ((string)x.Attribute("Name")).ToLower() == manufacturerName.ToLower()
                                               select x).First();

                // Creates the Models container for a brand that was written without one, so the
                // Add below has a parent.
                if (manufacturerElement.Element("Models") == null)
                {
                    manufacturerElement.Add(new XElement("Models"));
                }

                manufacturerElement.Element("Models")
                                   .Add(new XElement("Model", new XAttribute("Name", modelName)));

                doc.Save(GetCustomBrandsAndModelsXmlFilePath());
            }
            catch (Exception e)
            {
                Console.WriteLine("Error adding model: " + e.Message);
            }
        }

        /// <summary>
        /// A default model lives in the shipped file, so it is removed there and the new name is
        /// added to the custom file under the same brand. A custom model is renamed in place.
        /// </summary>
        public static void UpdateManufacturerAndModel(string manufacturerName, BrandModel oldModel, string newModelName)
        {
            try
            {
                // DeleteModel below saves only the default file, so this custom document, loaded
                // beforehand, is still current when it is saved at the end.
                XDocument doc = LoadCustomBrandsAndModelsXml();
                XElement root = doc.Root;

                if (oldModel.IsDefault)
                {
                    //delete the default model
                    DeleteModel(manufacturerName, oldModel);

                    XElement manufacturerElement = (from x in root.Descendants("Brand")
                                                    where ((string)x.Attribute("Name")).ToLower() == manufacturerName.ToLower()
                                                    select x).FirstOrDefault();

                    // The brand may exist only in the default file, so a new Brand element is
                    // created in the custom file to hold the renamed model.
                    if (manufacturerElement == null)
                    {
                        root.Add(new XElement("Brand",
                                              new XAttribute("Name", manufacturerName),
                                              new XElement("Models", new XElement("Model", new XAttribute("Name", newModelName)))));
                    }
                    else
                    {
                        //check to see if the manufacturer has models
                        if (manufacturerElement.Element("Models") == null)
                        {
                            manufacturerElement.Add(new XElement("Models"));
                        }

                        manufacturerElement.Element("Models").Add(new XElement("Model", new XAttribute("Name", newModelName)));
                    }

                }
                else
                {
                    (from x in (from xx in root.Descendants("Brand")
                               where ((string)xx.Attribute("Name")).ToLower() == manufacturerName.ToLower()
                               select xx).First()
                                .Element("Models").Descendants("Model")
                               where ((string)x.Attribute("Name")).ToLower() == oldModel.Name.ToLower()
                              select x).First().SetAttributeValue("Name", newModelName);
                }

                // In the custom-model branch, an unknown brand or model makes First throw, so the
                // catch logs it and this save is skipped.
                doc.Save(GetCustomBrandsAndModelsXmlFilePath());

            }
            catch (Exception e)
            {
                Console.WriteLine("Error updating manufacturer and model: " + e.Message);
            }
        }

        /// <summary>
        /// Removes the brand from the custom file first, then from the shipped file. A brand
        /// missing from either file is skipped there, but an exception in the first step stops the
        /// second.
        /// </summary>
        public static void DeleteManufacturer(string selectedManufacturer)
        {
            try
            {
                DeleteManufacturerFromXml(selectedManufacturer, false);
                DeleteManufacturerFromXml(selectedManufacturer, true);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error deleting manufacturer: " + e.Message);
            }
        }

        /// <summary>
        /// isDefault picks both the file to load and the file to save, so each document is written
        /// back to the file it came from.
        /// </summary>
        private static void DeleteManufacturerFromXml(string selectedManufacturer, bool isDefault)
        {
            // The shipped file is opened from the assembly folder, not the current working
            // directory.
            XDocument doc = isDefault ? XDocument.Load(GetDefaultBrandsAndModelsXmlFilePath()) : LoadCustomBrandsAndModelsXml();

            XElement manufacturer = (from x in doc.Root.Descendants("Brand")
                                     where ((string)x.Attribute("Name")).ToLower() == selectedManufacturer.ToLower()
                                     select x).FirstOrDefault();

            // No match means no save, so a missing custom file is not created here.
            if (manufacturer != null)
            {
                manufacturer.Remove();

                string brandsAndModelFilePath = isDefault ? GetDefaultBrandsAndModelsXmlFilePath() : GetCustomBrandsAndModelsXmlFilePath();
                doc.Save(brandsAndModelFilePath);
            }
        }

        /// <summary>
        /// The model's IsDefault flag, set when it was parsed, decides whether the shipped or the
        /// custom file is edited. Names match case-insensitively; if the brand or the model is
        /// missing, First throws, the catch logs it and no file is written.
        /// </summary>
        public static void DeleteModel(string selectedManufacturer, BrandModel selectedModel)
        {
            try
            {
                XDocument doc = selectedModel.IsDefault ? 
                    XDocument.Load(GetDefaultBrandsAndModelsXmlFilePath()) : LoadCustomBrandsAndModelsXml();

                (from x in (from xx in doc.Root.Descendants("Brand")
                            where ((string)xx.Attribute("Name")).ToLower() == selectedManufacturer.ToLower()
                            select xx).First()
                             .Element("Models").Descendants("Model")
                            where ((string)x.Attribute("Name")).ToLower() == selectedModel.Name.ToLower()
                            select x).First().Remove();

                string brandsAndModelFilePath = selectedModel.IsDefault ? GetDefaultBrandsAndModelsXmlFilePath() : GetCustomBrandsAndModelsXmlFilePath();
                doc.Save(brandsAndModelFilePath);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error deleting model: " + e.Message);
            }
        }

        /// <summary>
        /// Brands match by exact, case-sensitive name, and SingleOrDefault throws if the default
        /// list holds that name twice. Example: default Acme [A, B] plus custom Acme [B, C] gives
        /// Acme [A, B, C], with C added as a new BrandModel whose IsDefault is false.
        /// </summary>
        public static List<Brand> GetBrandsAndModels()
        {
            IList<Brand> defaultBrands = ParseBrandsAndModelsXmlFromFile(GetDefaultBrandsAndModelsXmlFilePath(), true);
            // A missing or unreadable custom file parses to an empty list, so the defaults come
            // back unchanged.
            foreach (var customBrand in ParseBrandsAndModelsXmlFromFile(GetCustomBrandsAndModelsXmlFilePath(), false))
            {
                Brand brand = defaultBrands.SingleOrDefault(x => x.Name == customBrand.Name);
                if (brand != null)
                {
                    // Only names not already in the default brand are added, compared
                    // case-sensitively; Except also drops names repeated within the custom list.
                    var models =
                        customBrand.Models.Select(x => x.Name)
                            .Except(brand.Models.Select(x => x.Name))
                                .Select(x => new BrandModel { Name = x });

                    brand.Models.AddRange(models);
                }
                else
                {
                    // A custom-only brand is appended whole, and its models keep IsDefault false.
                    defaultBrands.Add(customBrand);
                }
            }

            return defaultBrands.ToList();
        }

        /// <summary>
        /// Reads only the custom file, so every model comes back with IsDefault false; a missing
        /// file gives an empty list.
        /// </summary>
        public static List<Brand> GetCustomBrandsAndModels()
        {
            return ParseBrandsAndModelsXmlFromFile(GetCustomBrandsAndModelsXmlFilePath(), false).ToList();
        }

        /// <summary>
        /// Writes the current brands and models comboboxes from the database to the customBrandsAndModels.xml file
        /// </summary>
        public static bool WriteBrandsAndModelsFromDatabaseToXml(Stream xmlFileStream = null)
        {
            try
            {
                IList<Brand> defaultBrands = null;
                // A supplied stream replaces the shipped file as the source of default brands for
                // this comparison.
                if (xmlFileStream != null)
                {
                    defaultBrands = ParseBrandsAndModelsXmlFromStream(xmlFileStream, true);
                }
                else
                {
                    defaultBrands = ParseBrandsAndModelsXmlFromFile(GetDefaultBrandsAndModelsXmlFilePath(), true);
                }

                Manufacturers manufacturers = new Manufacturers();
                Models models = new Models();

                // Each manufacturer row from the database is checked against the defaults, so only
                // entries the shipped list lacks are exported.
                Manufacturer[] manufacturerRows = manufacturers.GetAll();

                //get the existing xml customBrandsAndModels.xml
                XDocument doc = LoadCustomBrandsAndModelsXml();
                // If an existing file's root has another name, brands is null, the Add below
                // throws and the method returns false.
                XElement brands = doc.Element("Brands");

                //build the xml from the database
                foreach (Manufacturer manufacturer in manufacturerRows)
                {
                    CALVENIA.HomeBase.cs.Model[] modelRows = models.FindByManufacturer(manufacturer.ManufacturerId);

                    // A manufacturer unknown to the defaults is written with all its models, or
                    // with no Models element when it has none; this name match is case-sensitive.
                    if (!defaultBrands.Any(x => x.Name == manufacturer.ManufacturesName) &&
                        !string.IsNullOrEmpty(manufacturer.ManufacturesName))
                    {
                        XElement brand = new XElement("Brand", new XAttribute("Name", manufacturer.ManufacturesName));
                        if (modelRows.Any())
                        {
                            XElement modelsElement = new XElement("Models", modelRows.Select(model => new XElement("Model", new XAttribute("Name", model.ModelsName))));

                            brand.Add(modelsElement);
                        }

                        brands.Add(brand);
                    }
                    else
                    {
                        // For a manufacturer already in the defaults, only the models the defaults
                        // lack are exported. Example: database models [X, Y, Z] against default
                        // [X] write a Brand with Y and Z, and when nothing is left no Brand is
                        // written. A manufacturer with an empty name also lands here, matches no
                        // default brand and has all its models written.
                        IEnumerable<string> writeModels =
                            (modelRows.Select(x => x.ModelsName)).Except(
                                defaultBrands.Where(x => x.Name == manufacturer.ManufacturesName).SelectMany(x => x.Models)
                                      .Select(x => x.Name));

                        if (writeModels.Any())
                        {
                            XElement brand = new XElement("Brand", new XAttribute("Name", manufacturer.ManufacturesName));

                            XElement modelsElement = new XElement("Models", writeModels.Select(model => new XElement("Model", new XAttribute("Name", model))));

                            brand.Add(modelsElement);

                            brands.Add(brand);
                        }
                    }
                }

                // New Brand elements are added after whatever the custom file already held, then
                // the whole document is saved.
                doc.Save(GetCustomBrandsAndModelsXmlFilePath());

                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error creating brands and models xml from database: " + e.Message);
                return false;
            }

        }

        /// <summary>
        /// Any load or parse failure, including a missing file, is logged and returns an empty
        /// list, so callers cannot tell a failure from an empty file.
        /// </summary>
        private static IList<Brand> ParseBrandsAndModelsXmlFromFile(string xmlFilePath, bool isDefault)
        {
            List<Brand> brands = new List<Brand>();

            try
            {
                XDocument doc = XDocument.Load(xmlFilePath);

                brands = ParseBrandsAndModelsXml(isDefault, doc);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error parsing brands and models: " + e.Message);
            }

            return brands;

        }

        /// <summary>
        /// Same as the file variant but reads from a caller-supplied stream, which this method does
        /// not dispose.
        /// </summary>
        private static IList<Brand> ParseBrandsAndModelsXmlFromStream(Stream xmlFileStream, bool isDefault)
        {
            List<Brand> brands = new List<Brand>();

            try
            {
                XDocument doc = XDocument.Load(xmlFileStream);

                brands = ParseBrandsAndModelsXml(isDefault, doc);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error parsing brands and models: " + e.Message);
            }

            return brands;

        }

        /// <summary>
        /// isDefault is stamped on every parsed model, and DeleteModel and
        /// UpdateManufacturerAndModel later use it to choose which file to edit.
        /// </summary>
        private static List<Brand> ParseBrandsAndModelsXml(bool isDefault, XDocument doc)
        {
            List<Brand> brands = new List<Brand>();

            // Element names are qualified with the root's default namespace, so a file that
            // declares xmlns on its root still matches.
            XNamespace ns = doc.Root.GetDefaultNamespace();

            // Brand elements without a Name attribute are skipped. Descendants searches the whole
            // document, so a Brand at any depth counts.
            foreach (var xElement in doc.Descendants(ns + "Brand").Where(x => x.HasAttributes && x.Attribute("Name") != null))
            {
                string brandName = xElement.Attribute("Name")?.Value;

                Brand newBrand = new Brand { Name = brandName };

                // A brand with no Model elements is kept with an empty Models list.
                if (!xElement.Descendants(ns + "Model").Any())
                {
                    brands.Add(newBrand);
                    continue;
                }

                // Models without a Name are dropped, so a brand whose Model elements all lack
                // names still ends up with an empty list. Models nested anywhere under the brand
                // are collected, not only those directly inside Models.
                var modelNames =
                    xElement.Descendants(ns + "Model").Where(x => x.HasAttributes && x.Attribute("Name") != null)
                          .Select(x => x.Attribute("Name")?.Value ?? string.Empty).ToList();

                foreach (var modelName in modelNames)
                {
                    newBrand.Models.Add(new BrandModel { Name = modelName, IsDefault = isDefault });
                }

                brands.Add(newBrand);
            }

            return brands;
        }

        /// <summary>
        /// Flattens an XML stream into one XmlBrandModel per model, each carrying its brand name
        /// and its Type attribute, or an empty string when that is absent. A brand with no Model
        /// elements yields one row with only Brand set. On error the rows gathered so far are
        /// returned.
        /// </summary>
        public static IList<XmlBrandModel> ParseBrandsAndModelXml(Stream xmlFileStream)
        {
            List<XmlBrandModel> xmlBrandModels = new List<XmlBrandModel>();

            try
            {
                var defaultBrandsAndModelsXmlFilePath = GetDefaultBrandsAndModelsXmlFilePath();

                string modelElementKey = "Model";
                string brandElementKey = "Brand";
                string nameAttributeKey = "Name";
                string typeAttributeKey = "Type";

                XDocument doc = XDocument.Load(xmlFileStream);

                XNamespace ns = doc.Root.GetDefaultNamespace();

                foreach (var xmlBrandElement in doc.Descendants(ns + brandElementKey).Where(x => x.HasAttributes && x.Attribute(nameAttributeKey) != null))
                {
                    string brandName = xmlBrandElement.Attribute(nameAttributeKey)?.Value;

                    if (!xmlBrandElement.Descendants(ns + modelElementKey).Any())
                    {
                        xmlBrandModels.Add(new XmlBrandModel { Brand = brandName });
                    }
                    else
                    {
                        // Here a brand whose Model elements all lack Name adds no row at all,
                        // whereas a brand with no Model elements got a row above.
                        List<XmlBrandModel> modelsForBrand = xmlBrandElement.Descendants(ns + modelElementKey).Where(x => x.HasAttributes && x.Attribute(nameAttributeKey) != null)
                          .Select(x => new XmlBrandModel
                          {
                              Brand = brandName,
                              Name = x.Attribute(nameAttributeKey)?.Value ?? string.Empty,
                              Type = x.Attribute(typeAttributeKey)?.Value ?? string.Empty
                          }).ToList();

                        xmlBrandModels.AddRange(modelsForBrand);
                    }                  
                }               
            }
            catch (Exception e)
            {
                Console.WriteLine("Error parsing brands and models: " + e.Message);
            }

            return xmlBrandModels;
        }

        /// <summary>
        /// A missing custom file yields an in-memory document with an empty Brands root; the file
        /// itself is created only when a caller saves.
        /// </summary>
        private static XDocument LoadCustomBrandsAndModelsXml()
        {
            string brandsAndModelFilePath = GetCustomBrandsAndModelsXmlFilePath();

            if (File.Exists(brandsAndModelFilePath))
            {
                return XDocument.Load(brandsAndModelFilePath);
            }

            return new XDocument(new XElement("Brands"));
        }

        //The path to the custom brands and models xml is not the same as the application's path on the server.
        //The xml is created in the CALVENIA\Homebase4 folder under the common application data folder.
        private static string GetCustomBrandsAndModelsXmlFilePath()
        {
            //CALVENIA/Homebase4 - Each User that logs on to the PC has Read/Write access to this folder
            string dbFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CALVENIA", "Homebase4");
            // Folder creation and the permission change happen only when the Homebase4 folder does
            // not exist yet.
            if (!Directory.Exists(dbFolderPath))
            {
                Directory.CreateDirectory(dbFolderPath);

                // The rule is set on the parent CALVENIA folder with container and object
                // inheritance flags, granting the built-in Users group Modify rights that
                // subfolders and files can inherit.
                var parentDirectory = Directory.GetParent(dbFolderPath);

                string parentPath = parentDirectory.FullName;
                DirectorySecurity ds = Directory.GetAccessControl(parentPath);

                FileSystemAccessRule accessRules = new FileSystemAccessRule(
                  new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null),
                  FileSystemRights.Modify,
                  InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                  PropagationFlags.None,
                  AccessControlType.Allow);

                ds.AddAccessRule(accessRules);
                Directory.SetAccessControl(parentPath, ds);
            }

            return Path.Combine(dbFolderPath, CustomBrandsAndModelsFilename);
        }

        /// <summary>
        /// DeleteManufacturerFromXml and DeleteModel also save to this path, so those deletes need
        /// write access to the assembly folder.
        /// </summary>
        private static string GetDefaultBrandsAndModelsXmlFilePath()
        {
            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), DefaultBrandsAndModelsFilename);
        }
    }
}
