namespace Shared.Business.Config
{
    /// <summary>
    /// A config object read from a JSON setting (ConfigParam.GetMapJsonObj) and kept in memory
    /// </summary>
    public interface IConstant
    {
    }
}
