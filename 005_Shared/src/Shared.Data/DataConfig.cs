/*
 * Ordered numeric levels under named members; the values rise down the list, and the first two
 * names share 7, so they compare equal and are interchangeable.
 */
namespace Shared.Data
{
    public enum DataConfig
    {
        Version14052020 = 7,
        Version22122020 = 7,
        Version09062021 = 8,
        Version20082021 = 11,
        Version16092021 = 12,
        Version06102021 = 14,
        Version121102021 = 16,
        Version20220104 = 22,
        Version20220317 = 23,
        Version20220608 = 24,
        Version20220820 = 28,
        Version20221222 = 29,
        Version20221226 = 30,
        Version20230217 = 31,
        Version20230504 = 32,
        Version20230602 = 33,
        Version20230607 = 34,
        Version20230608 = 35,
        Version20231018 = 36
    }
}
