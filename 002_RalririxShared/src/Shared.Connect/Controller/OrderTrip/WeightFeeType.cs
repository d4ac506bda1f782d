/*
 * Weight fee modes: fixed money, percent, or charged by weight.
 */
namespace Shared.Connect.Controller.OrderTrip;

public enum WeightFeeType
{
    Money = 0,
    Percent = 1,
    ByWeight = 2
}
