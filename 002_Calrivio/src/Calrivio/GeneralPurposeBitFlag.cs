/*
 * Gives each flag its own single bit, so flags combine and test with bitwise operators.
 */
namespace Calrivio
{
    enum GeneralPurposeBitFlag
    {
        FileIsEncrypted = (1 << 0),
        CompressionMethodType6_SlidingDictionary8K = (1 << 1),
        CompressionMethodType6_3_ShannonFanoTrees = (1 << 2),
        HasDataDiscriptor = (1 << 3)
    }
}
