/*
 * Internal void delegate type that takes one wave resource name string.
 */
namespace CALVENIA.TAsync
{
    internal delegate
    void PlayWavResourceDelegate(string wav);
}
