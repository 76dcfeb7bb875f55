/*
 * Declares the data-access contract for tire rows that belong to wheels and extends IEntity. Tires
 * are managed one at a time, per wheel, or in bulk through a DataSet.
 */
using System.Data;

namespace CALVENIA.HomeBase.cs
{
    public interface ITires : IEntity
    {
        /// <summary>
        /// Takes the tire's tread-pattern image as a raw byte array, alongside its measurements and
        /// the manufacture and model strings.
        /// </summary>
        int Add(int wheelId, int tireNumber, double size, double lifeTime, double pressure, double balanceInOvality, double rimDeviation, string manufacture, string model, double patternInner, double patternCenter, double patternInnerCenter, double patternOuter, double height, double width, double aspectRatio, int radialConstructionType, byte[] patternImage, int tireType, int diagnosticIssue);
        int Add(Tire tire);

        void Update(int tireId, int wheelId, int tireNumber, double size, double lifeTime, double pressure, double balanceInOvality, double rimDeviation, string manufacture, string model, double patternInner, double patternCenter, double patternInnerCenter, double patternOuter, double height, double width, double aspectRatio, int radialConstructionType, byte[] patternImage, int tireType, int diagnosticIssue);
        void Update(Tire tire);

        void Delete(int TireId);
        /// <summary>
        /// Removes tires by WheelId rather than TireId; it is the only delete here scoped to a
        /// wheel.
        /// </summary>
        void DeleteAllByWheel(int WheelId);

        Tire Find(int TireId);
        Tire[] FindTires(int WheelId);
        int Fill(DataSet dataSet);
        int Fill(DataSet dataSet, int WheelId);
        int Update(DataSet dataSet);
    }
}
