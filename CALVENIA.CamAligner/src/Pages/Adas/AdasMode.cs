/*
 * Nine ADAS modes; Ldws comes first and so is the default value.
 */
namespace CALVENIA.CamAligner.Pages.Adas;

public enum AdasMode
{
    Ldws,
    AccRadar,
    AccBraritia,
    ManMfc,
    Calibration,
    FLRFLC,
    FLSLPOS,
    SideRadar,
    MANRadar
}
