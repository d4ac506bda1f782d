namespace Shared.Connect.Constant
{
    /// <summary>
    /// Numbered by position from 0; inserting a member before DoInUi shifts its value.
    /// </summary>
    public enum TimeoutType
    {
        /// <summary>
        /// Chưa khởi tạo
        /// </summary>
        None,

        /// <summary>
        /// Login lại
        /// </summary>
        Relogin,

        /// <summary>
        /// Thực hiện hành động trên UI
        /// </summary>
        DoInUi
    }
}
