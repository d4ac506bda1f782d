/*
 * Turns a server promotion record, in either of two shapes, into a list row ready for display.
 * Each constructor copies the raw fields and then works out the shown text: amount, cap, remaining
 * uses and time left. It also compares the promotion code with the code stored on the active
 * booking to pick the label text and colour. The tap command runs SelectPromotion, which hands the
 * code to the callback, or an empty string when this promotion is the one already stored.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Shared.Business.Resources;
using Strings = Shared.Business.Resources.Strings;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Http;
using Shared.Connect.Model;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Promotion
{
    public class PromotionItemViewModel
    {
        /// <summary>
        /// Receives the code chosen on tap; it stays null when no callback is passed, and the
        /// parameterless constructor never sets it.
        /// </summary>
        public Action<string> TapPromotionAction;
        public DelegateCommand TapPromotionCommand { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Banner { get; set; }
        public string MoneyStr { get; set; }
        public string RemainUser { get; set; }
        public string MaxMoneyStr { get; set; }
        public bool HasMaxMoney { get; set; }
        public string ExpDate { get; set; }
        public bool HaveExpireDate { get; set; }
        public string StrPromotion { get; set; }
        public Color TextColorPromotion { get; set; }
        public PromoteType PromoteType { get; set; }

        public int Money { get; set; }

        public long TimeEnd { get; set; }

        public bool IsUsed { get; set; }

        public int TimeLimited { get; set; }

        public string PromoteForCompanyIds { get; set; }

        public int TimeUsed { get; set; }

        public string Image { get; set; }
        public string DisplayBase64 => Image;

        public bool Highlight { get; set; }

        public string LinkWebView { get; set; }

        public bool IsDisplay { get; set; }

        public int MaxMoney { get; set; }

        public string BrandName { get; set; }
        
        public int BrandId { get; set; }
        public bool IsApplicable { set; get; }
        public List<string> BrandList { set; get; }

        public PromotionItemViewModel()
        {
            TapPromotionCommand = new DelegateCommand(SelectPromotion, 500);
        }
        public PromotionItemViewModel(PromotionCodeV4 promotion, Action<string> selectPromotion = null)
        {
            Name = promotion.Name;
            // V4 reads its code, type and banner from ConvertJsonCode, while V5 uses
            // PromotionModel directly.
            var model = promotion.ConvertJsonCode();
            Code = model.Code;
            PromoteType = model.PromoteType;
            Banner = model.Banner;
            Money = promotion.Money;
            TimeEnd = promotion.TimeEnd;
            IsUsed = promotion.IsUsed;
            TimeLimited = promotion.TimeLimited;
            PromoteForCompanyIds = promotion.PromoteForCompanyIds;
            TimeUsed = promotion.TimeUsed;
            // Only V4 passes the image through Utils.GetImageValid; V5 copies Image as given.
            Image = Utils.GetImageValid(promotion.Image, "");
            Highlight = promotion.Highlight;
            LinkWebView = promotion.LinkWebView;
            IsDisplay = promotion.IsDisplay;
            MaxMoney = promotion.MaxMoney;
            // V4 is applicable only when GetStateItem reports Allowed, whereas V5 is always marked
            // applicable.
            IsApplicable = promotion.GetStateItem() == StateDiscount.Allowed;

            TapPromotionAction = selectPromotion;
            MoneyStr = UiUtils.FormatMoneyByType(Money, PromoteType);
            MaxMoneyStr = string.Format(Strings.MaxMoneyStr, Utils.FormatVndMoney(MaxMoney));
            HasMaxMoney = MaxMoney > 0;
            // Nothing clamps this value: TimeLimited 5 and TimeUsed 2 give "x3", but TimeUsed 6
            // would give "x-1".
            RemainUser = "x" + (TimeLimited - TimeUsed).ToString();
            // The remaining time is server time subtracted from TimeEnd; it is formatted even when
            // TimeEnd is 0, and in that case HaveExpireDate comes out false.
            ExpDate = Utils.ConvertLongToHourDay(TimeEnd - NetStore.Current.RealServerTime);
            HaveExpireDate = TimeEnd > 0;
            // SessionStore.ActiveBooked must be non-null here. With no stored promotion the left
            // side is null, so the match holds only if this code is null as well.
            StrPromotion = (SessionStore.ActiveBooked.PromotionStore?.Code == model.Code) ? Strings.SUsePromotionAfter : Strings.SUsePromotion;
            // Uses the same match as the label: Primary colour for the stored promotion, red for
            // all others.
            TextColorPromotion = (SessionStore.ActiveBooked.PromotionStore?.Code == model.Code) ? Core.Resources.Colors.Primary : Resources.Colors.ColorRed;
            TapPromotionCommand = new DelegateCommand(SelectPromotion, 500);
        }
        public PromotionItemViewModel(PromotionCodeV5 promotion, Action<string> selectPromotion = null)
        {
            Name = promotion.Name;
            // A null PromotionModel is replaced by a fresh model, so the reads below do not throw
            // on it.
            var model = promotion.PromotionModel ?? new PromotionCodeModel();
            Code = model.Code;
            PromoteType = model.PromoteType;
            Banner = model.Banner;
            Money = promotion.Money;
            TimeEnd = promotion.TimeEnd;
            IsUsed = promotion.IsUsed;
            TimeLimited = promotion.TimeLimited;
            IsApplicable = true;
            PromoteForCompanyIds = promotion.PromoteForCompanyIds;
            TimeUsed = promotion.TimeUsed;
            Image = promotion.Image;
            Highlight = promotion.Highlight;
            LinkWebView = promotion.LinkWebView;
            IsDisplay = promotion.IsDisplay;
            MaxMoney = promotion.MaxMoney;
            TapPromotionAction = selectPromotion;
            MoneyStr = UiUtils.FormatMoneyByType(Money, PromoteType);
            MaxMoneyStr = string.Format(Strings.MaxMoneyStr, Utils.FormatVndMoney(MaxMoney));
            HasMaxMoney = MaxMoney > 0;
            RemainUser = "x" + (TimeLimited - TimeUsed).ToString();
            ExpDate = Utils.ConvertLongToHourDay(TimeEnd - NetStore.Current.RealServerTime);
            HaveExpireDate = TimeEnd > 0;
            StrPromotion = (SessionStore.ActiveBooked.PromotionStore?.Code == model.Code) ? Strings.SUsePromotionAfter : Strings.SUsePromotion;
            TextColorPromotion = (SessionStore.ActiveBooked.PromotionStore?.Code == model.Code) ? Core.Resources.Colors.Primary : Resources.Colors.ColorRed;
            TapPromotionCommand = new DelegateCommand(SelectPromotion, 500);
            // Only the V5 constructor fills BrandList; V4 and parameterless items leave it null.
            BrandList = promotion.BrandList;
        }

        /// <summary>
        /// Compares the current Code, not the model's. A match overwrites Code with an empty string
        /// for good, so later taps on this item also send an empty string. The callback is
        /// optional, and a null one makes the tap do nothing further.
        /// </summary>
        private void SelectPromotion()
        {
            if (SessionStore.ActiveBooked.PromotionStore?.Code == Code)
            {
                Code = string.Empty;
            }
            TapPromotionAction?.Invoke(Code);
        }
    }
}
