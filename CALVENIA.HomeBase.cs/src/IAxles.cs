/*
 * Declares the data-access contract for axle rows and extends IEntity. Axles are added, updated,
 * deleted and looked up one at a time, per frame, or in bulk through a DataSet.
 */
using System.Data;

namespace CALVENIA.HomeBase.cs
{
    public interface IAxles : IEntity
    {
        int Add(int frameId, int axleNumber, int axleType, double totalToe, double toot20Left, double toot20Right, double tootMaxLeft, double tootMaxRight, double outOfSquare, int parallelGroup, double ratio, double twinSteer, double twinsteerPlay, double axlePlay, bool driven);
        /// <summary>
        /// Same as the previous overload, plus steeringWheel and parallelism. The shorter Add and
        /// the field-list Update do not accept these two values.
        /// </summary>
        int Add(int frameId, int axleNumber, int axleType, double totalToe, double toot20Left, double toot20Right, double tootMaxLeft, double tootMaxRight, double outOfSquare, int parallelGroup, double ratio, double twinSteer, double twinsteerPlay, double axlePlay, bool driven, double steeringWheel, double parallelism);
        int Add(Axle axle);

        void Update(int axleId, int frameId, int axleNumber, int axleType, double totalToe, double toot20Left, double toot20Right, double tootMaxLeft, double tootMaxRight, double outOfSquare, int parallelGroup, double ratio, double twinSteer, double twinsteerPlay, double axlePlay, bool driven);
        void Update(Axle axle);

        void Delete(int AxleId);

        Axle Find(int AxleId);
        Axle[] FindAxles(int FrameId);
        int Fill(DataSet dataSet);
        int Fill(DataSet dataSet, int FrameId);
        /// <summary>
        /// Unlike the Axle overload, this DataSet form returns an int.
        /// </summary>
        int Update(DataSet dataSet);
    }
}
