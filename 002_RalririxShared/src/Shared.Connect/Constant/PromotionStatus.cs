namespace Shared.Connect.Constant
{
    public enum PromotionStatus
    {
        /// <summary>
        /// Hợp lệ (Tồn tại, trong vòng thời gian, số lần sử dụng =0)
        /// </summary>
        Valid = 0,

        /// <summary>
        /// Đã sử dụng
        /// </summary>
        IsValid = 1,

        /// <summary>
        /// Quá hạn
        /// </summary>
        Overdate = 2,

        /// <summary>
        /// Không hợp lệ cho loại đối tượng này
        /// </summary>
        UserInValid = 3,

        /// <summary>
        /// Không đáp ứng đủ điều kiện group
        /// </summary>
        GroupInValid = 4,

        /// <summary>
        /// Không đáp ứng dk thời gian
        /// </summary>
        TimeInValid = 5,

        /// <summary>
        /// Không đáp ứng đk về khoảng cách giữa điểm 1-2 cho mã khuyến mại
        /// </summary>
        DistanceInValid = 6,

        /// <summary>
        /// Không đáp ứng đk số tiền thu của mã khuyến mại
        /// </summary>
        MoneyInValid = 7,

        /// <summary>
        /// Khuyến mại không tồn tại
        /// </summary>
        NotExists = 8,

        /// <summary>
        /// không có điểm đến
        /// </summary>
        DestinationRequire = 9,

        /// <summary>
        /// nhóm không hợp lệ để sử dụng
        /// </summary>
        GroupNotUse = 10,

        /// <summary>
        /// nằm ngoài vùng trọng lượng
        /// </summary>
        OutOfWeightRange = 11,

        /// <summary>
        /// số dư không đủ
        /// </summary>
        LowBalance = 12,

        /// <summary>
        /// Thẻ không hợp lệ
        /// </summary>
        InvalidCard = 13,

        /// <summary>
        /// Ngoài thời gian áp dụng
        /// </summary>
        OffTime = 14,

        /// <summary>
        /// Khu vực không khớp với lúc đăng ký thẻ
        /// </summary>
        NotAssociateCard = 15,

        // Other names the code uses: aliases of the values above, or new values
        Apply = Valid,
        /// <summary>
        /// Apply and Empty both equal Valid (0), the default. ToString on 0 may return any of the
        /// three names.
        /// </summary>
        Empty = Valid,
        /// <summary>
        /// Equals LowBalance (12).
        /// </summary>
        EnoughBalance = LowBalance,
        /// <summary>
        /// Equals InvalidCard (13).
        /// </summary>
        CardNotFoundOrCardActive = InvalidCard,
        /// <summary>
        /// New value, one past NotAssociateCard (15). VoucherApplyRequireRegister shares 16.
        /// </summary>
        RequireRegister = 16,
        VoucherApplyRequireRegister = RequireRegister,
    }
}
