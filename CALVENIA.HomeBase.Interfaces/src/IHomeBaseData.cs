/*
 * Exposes the internal order DataSet; it is reached through IDataLayer.HomeBaseData.
 */
using System.Data;

namespace CALVENIA.HomeBase.Interfaces
{
    public interface IHomeBaseData
    {
        DataSet InternalOrderDataSet { get; }
    }
}
