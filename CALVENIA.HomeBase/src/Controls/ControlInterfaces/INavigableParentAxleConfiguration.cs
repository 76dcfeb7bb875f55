/*
 * Exposes a readable and settable active axle configuration to implementing types.
 */
using CALVENIA.HomeBase.Data;

namespace CALVENIA.HomeBase.Controls.ControlInterfaces
{
    internal interface INavigableParentAxleConfiguration
    {
        AxleConfiguration ActiveAxleConfiguration { get; set; }
    }
}
