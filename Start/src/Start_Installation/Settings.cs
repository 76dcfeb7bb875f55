/*
 * Loads Setup.xml from the executing assembly's directory into a DataSet and exposes named columns
 * of the first row of its first table as properties. Initialize must run before the getters; until
 * then, or when a row or column is missing, each string getter returns an empty string instead of
 * throwing.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;

namespace Start_Installation
{
    static class Settings
    {
        private static DataSet _ds;

        public static void Initialize()
        {
            try
            {
                string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                StringReader stringReader = new StringReader(File.ReadAllText(Path.Combine(dir, "Setup.xml")));
                _ds = new DataSet();
                _ds.ReadXml(stringReader);
            }
            catch
            {
                // Any read or parse failure, including a missing file, is replaced by this general
                // exception, so the original error text is not passed on.
                throw new Exception("Failed to load Setup.xml");
            }
            
        }

        public static string Brand
        {
            get 
            {
                try
                {
                    return _ds.Tables[0].Rows[0]["Brand"].ToString();
                }
                catch
                {
                    return "";
                }
            }
        }
        
        public static string MsSql
        {
            get 
            {
                try
                {
                    return _ds.Tables[0].Rows[0]["MsSql"].ToString();
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Three outcomes: "1", "true" or "yes" in any case give true (e.g. "Yes" lowercases to
        /// "yes"); any other text such as "2" gives false; a missing column or unloaded data gives
        /// null, which Load's == true test treats like false.
        /// </summary>
        public static bool? MsSqlOverride
        {
            get
            {
                try
                {
                    string value = _ds.Tables[0].Rows[0]["MsSqlOverride"].ToString().ToLower();
                    if (value == "1" || value == "true" || value == "yes")
                    {
                        return true;
                    }
                    return false;
                }
                catch
                {
                    return null;
                }
            }
        }

        public static string Client
        {
            get 
            {
                try
                {
                    return _ds.Tables[0].Rows[0]["Client"].ToString();
                }
                catch
                {
                    return "";
                }
            }
        }

        public static string Instruction
        {
            get 
            {
                try
                {
                    // The column read is named Instructions, while the property name is singular.
                    return _ds.Tables[0].Rows[0]["Instructions"].ToString();
                }
                catch
                {
                    return "";
                }
            }
        }

    }
}
