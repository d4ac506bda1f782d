namespace Shared.Connect.Controller.ApiPromotion;

public enum CompanyPromotionStatusEnum
{
    /// <summary>
    /// None, 0, is the default whenever a status is left unset.
    /// </summary>
    None = 0,
    
    /// <summary>
    /// Có khuyến mại ở mức công ty trên toàn bộ khu vực
    /// </summary>
    Active = 1
}
