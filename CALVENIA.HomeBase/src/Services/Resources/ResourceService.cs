/*
 * Sets the thread cultures from the configured culture name, loads localized strings for that
 * language and then raises LanguageChanged. InitializeService subscribes to configuration changes
 * and runs LoadLanguageResources; a later change reloads only when the culture name differs.
 * String tables are read from the configured resource directory in .resx, .resources or a
 * key=value text format, falling back from the full culture to the neutral language to the
 * invariant file. GetString answers from a ResourceManager over the executing assembly's embedded
 * resources. Assemblies registered through RegisterStrings are loaded at registration and again on
 * each reload.
 */
using System;
using System.IO;
using System.Collections;
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.Text;
using System.Resources;

using CALVENIA.Interfaces;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase.Services.Resources {
	//**********************************************************
	
	public class ResourceService : 
		CALVENIA.HomeBase.Services.AbstractService, 
		IResourceService {

		/// <summary>
		/// Base file name that the language suffix and extension are appended to when building
		/// string file paths.
		/// </summary>
		private static readonly string _stringResources = "CALVENIA.HomeBase.Resources.Strings";

		/// <summary>
		/// Set on every load: true only when the UI culture's two-letter language is "he".
		/// </summary>
		private bool   _rightToLeftLanguage;

		private string _language = string.Empty;
		private string _resourceDirectory = string.Empty;
		/// <summary>
		/// ResourceAssembly objects added by RegisterStrings, reloaded in registration order
		/// whenever the language is reloaded.
		/// </summary>
		private ArrayList _resourceAssemblies = new ArrayList();

		private Hashtable _localStrings;

		private IConfigurationService _iconfigurationService;
		private ResourceManager _ResourceManager;

		//**********************************************************

		public event LanguageChangedEventHandler LanguageChanged;

		//**********************************************************

		public ResourceService() {
		}

		protected virtual void OnLanguageChanged(System.EventArgs e) {
			if (LanguageChanged != null) {
				LanguageChanged(this, e);
			}
		}

		//**********************************************************
		
		public override void InitializeService() {
			base.InitializeService();

			// The null check keeps a repeated InitializeService from subscribing the handler a
			// second time.
			if (_iconfigurationService == null) {
				_iconfigurationService = ServiceManager.Services.Service<IConfigurationService>();
				_iconfigurationService.ConfigurationChanged += _iconfigurationService_ConfigurationChanged;
			}

			LoadLanguageResources();
		}
		public override void UnloadService() {
			base.UnloadService();

			if (_iconfigurationService != null) {
				_iconfigurationService.ConfigurationChanged -= _iconfigurationService_ConfigurationChanged;
			}
		}
		//**********************************************************

		public bool RightToLeft {
			get {
				return this._rightToLeftLanguage;
			}
		}

		//**********************************************************
		
		private void LoadLanguageResources() {
			IHomeBaseConfiguration configuration = _iconfigurationService.HomeBaseConfiguration;
			
            _language			= configuration.CultureName;
			_resourceDirectory	= configuration.ResourceDirectory;

			try {
				// If this name is rejected, the catch retries with only the part before the first
				// hyphen, so "de-XX" becomes "de".
				Thread.CurrentThread.CurrentUICulture = new CultureInfo(_language);
				
				// "sr" gets its formatting culture from a numeric culture identifier instead of
				// from the name.
				if (_language == "sr") {
					Thread.CurrentThread.CurrentCulture = new CultureInfo(2074);
				} else {
					Thread.CurrentThread.CurrentCulture = new CultureInfo(_language);
				}

                // Group separators become a space, so 1234567 formatted with "N0" reads "1 234
                // 567".
                Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator = " ";
                Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyGroupSeparator = " ";
            } catch(Exception ex) {
				string message = ex.Message;

				// This fallback sets only the UI culture; if it also fails, both cultures keep
				// their earlier values and loading carries on.
				try {
					Thread.CurrentThread.CurrentUICulture = new CultureInfo(_language.Split('-')[0]);
                    Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator = " ";
                    Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyGroupSeparator = " ";
                } catch(Exception exc) {
					message = exc.Message;
				}
			}

			if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "he")
				this._rightToLeftLanguage = true;
			else
				this._rightToLeftLanguage = false;

			// Created once and reused across reloads; each lookup follows the thread's current UI
			// culture.
			if (_ResourceManager == null) {
				_ResourceManager = new ResourceManager("CALVENIA.HomeBase.Resources.Strings", System.Reflection.Assembly.GetExecutingAssembly());
			}

			if (_localStrings != null) {
				_localStrings = null;
			}

			// For "de-AT" this tries Strings.de-AT.resources, then Strings.de.resources, then
			// Strings.resources; _localStrings stays null if none of them exist.
			_localStrings = Load(_stringResources, _language);
			
			if ((_localStrings == null) && (_language.IndexOf('-') > 0)) {
				_localStrings = Load(_stringResources, _language.Split('-')[0]);
			}

			if (_localStrings == null) {
				_localStrings = Load(_stringResources, string.Empty);
			}

			foreach(ResourceAssembly assembly in this._resourceAssemblies) {
				assembly.Load(this._language);
			}

			// Raised after every load, even when no string file was found.
			this.OnLanguageChanged(System.EventArgs.Empty);
		}
		
				
		private Hashtable Load(string name, string language) {
			if (language == string.Empty) {
				return Load(_resourceDirectory + Path.DirectorySeparatorChar + name + ".resources");
			} else {
				return Load(_resourceDirectory + Path.DirectorySeparatorChar + name + "." + language + ".resources");
			}
		}

		/// <summary>
		/// Returns null only when the file does not exist; an existing file with an unrecognized
		/// extension gives an empty table. The extension is matched case-insensitively.
		/// </summary>
		private Hashtable Load(string fileName) {
			if (File.Exists(fileName)) {
				Hashtable localResources = new Hashtable();
				int maxLength			 = 0;

				switch(Path.GetExtension(fileName).ToUpper()) {
					case ".RESX": {
						ResXResourceReader reader = new ResXResourceReader(fileName);
						foreach(DictionaryEntry entry in reader) {
							// When a key repeats, the first value read is kept.
							if (!localResources.ContainsKey(entry.Key)) {
								maxLength = System.Math.Max(maxLength, entry.Key.ToString().Length);
								localResources.Add(entry.Key, entry.Value);
							}
						}
						reader.Close();
						break;
					}
					
					case ".RESOURCES": {
						ResourceReader reader = new ResourceReader(fileName);
						foreach(DictionaryEntry entry in reader) {
							if (!localResources.ContainsKey(entry.Key)) {
								maxLength = System.Math.Max(maxLength, entry.Key.ToString().Length);
								localResources.Add(entry.Key, entry.Value);
							}
						}
						
						reader.Close();
						break;
					}

					case ".TXT": {
						ReadTextResources(localResources, fileName);
						break;
					}
				}

				return localResources;
			} else {
				return null;
			}
		}

 		/// <summary>
 		/// Reads key=value lines into the table. Blank lines are skipped, lines starting with ';',
 		/// '#', a space or a tab are comments, and a "[strings]" header is accepted; any other
 		/// bracket line throws.
 		/// </summary>
 		void ReadTextResources(Hashtable hashtable, string filename) {
			StreamReader reader    = new StreamReader(filename, new UTF8Encoding(true), true);
			StringBuilder keyBuf   = new StringBuilder(255);
			StringBuilder valueBuf = new StringBuilder(2048);

			int data = reader.Read();
			while (data != -1) {
				if (data == '\n' || data == '\r') {
					data = reader.Read();
					continue;
				}
				if (data == ';' || data == '#' || data == ' ' || data == '\t') {
					reader.ReadLine();
					data = reader.Read();
					continue;
				}
				
				// inf suport for translators
				if (data == '[') {
					// The '[' has already been consumed, so the rest of the line must be exactly
					// "strings]".
					if (!reader.ReadLine().Equals("strings]")) {
						throw new Exception("INFFileBracket");
					}
					data = reader.Read();
					continue;
				}
				
				// get key
				keyBuf.Length = 0;
				// Reaching a line break before '=' throws; end of file just ends the key.
				while (data != '=') {
					if (data == '\r' || data == '\n') {
						throw new Exception("NoEqualsWithNewLine");
					}
					keyBuf.Append((char)data);
					data = reader.Read();
					if (data == -1) {
						break;
					}
				}

				if (keyBuf.Length == 0) {
					throw new Exception("NoEquals");
				}

				// Only one trailing space is removed, so "Title  = x" keeps the key "Title ".
				if (keyBuf[keyBuf.Length - 1] == ' ') {
					--keyBuf.Length;
				}
				
				// Likewise only one space after '=' is skipped.
				data = reader.Read();
				if (data == ' ') {
					data = reader.Read();
				}

				// get value
				valueBuf.Length = 0;
				while (data != -1 && data != '\r' && data != '\n') {
					// The escapes \n, \r, \t, \" and \\ are translated; any other character after
					// a backslash throws "BadEscape".
					if (data == '\\') {
						data = reader.Read();
						switch (data) {
							case 'n':
        						data = '\n';
								break;
							case 'r':
        						data = '\r';
								break;
							case 't':
        						data = '\t';
								break;
							case '"':
        						data = '"';
								break;
							case '\\':
								break;
							default:
								throw new Exception("BadEscape");
						}
					}

					if (data != 2573 && data != 0 && data != 3328) {	// Watch for the Unicode Byte Order Mark.
						valueBuf.Append((char)data);
					}			
					data = reader.Read();
					// A line ends at \r\n, \n or a lone \r; after a lone \r the character already
					// read becomes the first character of the next key.
					if (data == '\r') {
						data = reader.Read();
						if (data == -1 || data != '\n') {
							break;
						}
						data = reader.Read();	// ok parsed \r\n, move pointer behind !
						break;
					} else {
						if (data == '\n') {
							data = reader.Read();
							break;
						}
					}
				}

				// An empty value, as in "key=", throws "NoName".
				if (valueBuf.Length == 0) {
					throw new Exception("NoName");
				}

				// Unlike the .resx and .resources readers, a repeated key here throws from
				// Hashtable.Add.
				hashtable.Add(keyBuf.ToString(), valueBuf.ToString());
			}
			reader.Close();
		}

		//**********************************************************

		public string GetString(string name) {
			// A missing name throws ResourceNotFoundException instead of returning null, with the
			// name wrapped as ">name<".
			string returnValue = _ResourceManager.GetString(name);
			if (returnValue == null) {
				throw new ResourceNotFoundException("string >" + name + "<");
			}
			return returnValue;
		}

		//**********************************************************

		public void RegisterStrings(Assembly assembly, string baseResourceName) {
			// The assembly is loaded at once for the current language and is reloaded whenever the
			// language is reloaded.
			ResourceAssembly resourceAssembly = new ResourceAssembly(assembly, this._resourceDirectory, _language, baseResourceName);
			this._resourceAssemblies.Add(resourceAssembly);
			resourceAssembly.Load(this._language);
		}
		
		private void _iconfigurationService_ConfigurationChanged(object sender, string e) {
			// Only a changed culture name triggers a reload; other configuration changes are
			// ignored here.
			if (_language != _iconfigurationService.HomeBaseConfiguration.CultureName) {
				LoadLanguageResources();
			}
		}
	}
}
