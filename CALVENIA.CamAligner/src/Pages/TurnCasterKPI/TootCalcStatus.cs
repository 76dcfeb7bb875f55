/*
 * Undefined (the default), OK, only the first or only the second value OK, or failed.
 */
namespace CALVENIA.CamAligner.Pages.TurnCasterKPI;

public enum TootCalcStatus
{
    Undefined,
    OK,
    OnlyFirstValueOk,
    OnlySecondValueOk,
    Failed,
}
