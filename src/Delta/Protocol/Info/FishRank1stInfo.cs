/*
 * Declares an empty protocol class with no fields, methods or behaviour.
 */
namespace Delta.Protocol
{
    public class FishRank1stInfo
    {
    }
}
