/*
 * Declares a void delegate type that receives one TruckAlignerMessage.
 */
namespace CALVENIA.TAsync
{
    public delegate void DelegateHandlerRouteRequest(TruckAlignerMessage msg);
}
