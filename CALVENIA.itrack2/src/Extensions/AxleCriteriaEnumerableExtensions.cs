/*
 * Adds each axle criterion to an itrackAxleList2 with the frame number of its criteria frame,
 * grouping by FrameCriteriaId so that each frame is read only once.
 */
namespace CALVENIA.itrack2.Extensions
{
    using HomeBase.cs;
    using System.Collections.Generic;
    using System.Linq;
    using VectorAxleList;
    using Persistance;

    public static class AxleCriteriaEnumerableExtensions
    {
        public static void AddToITrackAxleList(this IEnumerable<AxleCriteria> axleCriteriaList, bool isRightSteered, itrackAxleList2 axleList)
        {
            var groupedByCriteriaFrame = axleCriteriaList.GroupBy(x => x.FrameCriteriaId);

            foreach (var current in groupedByCriteriaFrame)
            {
                // One database lookup per group; isRightSteered is passed unchanged to every axle
                // that is added.
                int frameNumber = DbHandler.Instance.GetCriteriaFrame(current.Key).FrameNumber;

                foreach (AxleCriteria data in current)
                {
                    axleList.Add(data.AxleType, data.Driven, isRightSteered, frameNumber);
                }
            }
        }
    }
}
