/*
 * Forward, reverse or no beam; Forward is the default value.
 */
namespace CALVENIA.CamAligner.Pages.MultiRoll.Models;

public enum CameraBeam
{
    Forward,
    Reverse,
    NoBeam
}
