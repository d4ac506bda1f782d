namespace Shared.Business.Components.Promotion
{
    /// <summary>
    /// A list of the promotion tab (news or codes) that the tab reloads and updates.
    /// </summary>
    public interface IPromotionTab
    {
        void Reload();

        void Update();
    }
}
