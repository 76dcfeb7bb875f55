/*
 * Describes the read-only alignment criteria for one wheel: each angle limit is a (Lower, Upper)
 * pair, plus a name, a comment and whether the criteria apply to the right wheel.
 */
namespace CALVENIA.CamAligner.Persistence.Criteria
{
    public interface ICriteriaWheel
    {
        (double Lower, double Upper) ToeLimit { get; }
        (double Lower, double Upper) CamberLimit { get; }
        (double Lower, double Upper) CasterLimit { get; }
        (double Lower, double Upper) KPILimit { get; }
        (double Lower, double Upper) MaxTurnLeftLimit { get; }
        (double Lower, double Upper) MaxTurnRightLimit { get; }
        (double Lower, double Upper) TOOTLeftLimit { get; }
        (double Lower, double Upper) TOOTRightLimit { get; }
        string Name { get; }
        string Comment { get; }
        bool RightWheel { get; }
    }
}
