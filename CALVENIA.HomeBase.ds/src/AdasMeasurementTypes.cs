/*
 * Gives read access to AdasMeasurementType rows: Find fetches one by key and Fill loads the whole
 * table into a DataSet. There is no write method.
 */
using System.ComponentModel;
using System.Data;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.ds.StoredProcedures;
using static CALVENIA.HomeBase.ds.TableAccess;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// API interface for AdasMeasurementType
    /// </summary>
    public class AdasMeasurementTypes : Component, IAdasMeasurementTypes
    {
        /// <summary>
        /// f maps a column name to its raw value, so one mapper serves any source that can be
        /// indexed by column name; each value passes through Get&lt;T&gt; with the property's type.
        /// </summary>
        private static AdasMeasurementType Read(System.Func<string, object> f)
        {
            return new AdasMeasurementType { AdasMeasurementTypeId = Get<int>(f("AdasMeasurementTypeId")), AdasTypeId = Get<int>(f("AdasTypeId")), Description = Get<string>(f("Description")) };
        }

        public AdasMeasurementType Find(int adasMeasurementTypeId)
        {
            return Run(c => ReadOne(AdasMeasurementTypesSql.Select(adasMeasurementTypeId, c, null), Read),
                c => ReadOne(AdasMeasurementTypesSQLite.Select(adasMeasurementTypeId, c, null), Read), null);
        }

        public int Fill(DataSet dataset)
        {
            return TableAccess.Fill(dataset, "AdasMeasurementTypes", "spgen_AdasMeasurementTypesSelectAll", "SELECT * FROM AdasMeasurementTypes");
        }
    }
}
