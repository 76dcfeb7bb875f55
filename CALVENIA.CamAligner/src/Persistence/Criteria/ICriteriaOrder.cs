/*
 * An order's criteria give access only to its vehicle.
 */
namespace CALVENIA.CamAligner.Persistence.Criteria
{
    public interface ICriteriaOrder
    {
        ICriteriaVehicle Vehicle { get; }
    }
}
