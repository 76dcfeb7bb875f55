using System.CodeDom.Compiler;
using System.Configuration;
using System.Runtime.CompilerServices;

namespace CALVENIA.HomeBase
{
	[GeneratedCode("System.Configuration.Design.SettingsSingleFileGenerator", "10.0.0.0"), CompilerGenerated()]
	internal sealed partial class PowerTrailConfiguration : ApplicationSettingsBase
	{

	}
}
