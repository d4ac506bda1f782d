/*
 * Backs the account page: the constructor creates five commands, starts an asynchronous
 * bonus-point fetch, builds the fixed menu list and reads the member-card and bonus-point flags
 * from configuration. The point balance comes back through the BonusPointsController callback and
 * is written to BonusPoints through SetProperty. That same fetch also runs when the refresh
 * command fires. The detail, member-card and exchange commands act only when UseMemberCard is set,
 * and only after a fetched card passes the status check. List taps are passed to the tapped row's
 * own Action delegate.
 */
using Shared.Business.Resources;
using Shared.Connect.Http;
using Shared.Core.MVVM;
using Syncfusion.ListView.XForms;
using System;
using System.Collections.ObjectModel;

namespace Shared.Business.Components.Account
{
    public class AccountPageViewModel : ViewModel
    {
        /// <summary>
        /// Backing store for AccountItemList, filled by GenerateSupportItemInfo. The setter assigns
        /// it directly without SetProperty, so replacing the whole list raises no property change,
        /// while adds and removes still notify through the ObservableCollection.
        /// </summary>
        private ObservableCollection<AccountItemInfo> _accountItemList;
        public DelegateCommand BonusPointDetailCommand { get; set; }
        public DelegateCommand TapMemberCardCommand { get; set; }
        public DelegateCommand ExchangePointCommand { get; set; }
        public DelegateCommand<object> ListViewTapCommand { get; set; }
        public DelegateCommand RefreshBonusPointCommand { get; set; }

        public ObservableCollection<AccountItemInfo> AccountItemList
        {
            get { return _accountItemList; }
            set { _accountItemList = value; }
        }

        private int _bonusPoints;

        public int BonusPoints
        {
            get => _bonusPoints;
            set => SetProperty(ref _bonusPoints, value);
        }

        private bool _useMemberCard;

        public bool UseMemberCard
        {
            get => _useMemberCard;
            set
            {
                SetProperty(ref _useMemberCard, value);
            }
        }

        private bool _useBonusPoint;

        public bool UseBonusPoint
        {
            get => _useBonusPoint;
            set
            {
                SetProperty(ref _useBonusPoint, value);
            }
        }

        public bool IsDriverJoinApp { get; set; }

        /// <summary>
        /// Here, We generate the item shows in accountpage
        /// </summary>
        public AccountPageViewModel()
        {
            // All five commands are created with the same 500 ms interval.
            ListViewTapCommand = new DelegateCommand<object>(ListViewTapItem,intervalMS:500);
            RefreshBonusPointCommand = new DelegateCommand(RefreshBonusPoint, intervalMS: 500);
            BonusPointDetailCommand = new DelegateCommand(BonusPointDetail, intervalMS: 500);
            TapMemberCardCommand = new DelegateCommand(TapMemberCard, intervalMS: 500);
            ExchangePointCommand = new DelegateCommand(OnExchangePoint, intervalMS: 500);

            // GetBonusPoint is async void, so the constructor does not wait for it. BonusPoints
            // stays 0 until a response arrives, which can be after the flags below have been set.
            GetBonusPoint();
            GenerateSupportItemInfo();

            // These two flags are read once here. UseMemberCard gates the detail, member-card and
            // exchange commands.
            var memberCardAndBonusConfig = Config.ConfigParam.GetMemberCardAndBonusPointConfig();
            UseMemberCard = memberCardAndBonusConfig.UseMemberCard;
            UseBonusPoint = memberCardAndBonusConfig.UseBonusPoint;
            IsDriverJoinApp = Config.ConfigParam.GetBoolean("DRIVER_JOIN_APP");
        }

        private async void GetBonusPoint()
        {
            if (!IsNetConnected())
            {
                // When offline, a WaitViewViewModel is switched into its no-network state.
                var vm = new WaitViewViewModel();
                vm.SetNotNetwork();
            }

            // Points are requested for the phone number of the current session user.
            BonusPointsRequest bonusPointsRequest = new BonusPointsRequest
            {
                Username = Storage.SessionStore.User.Phone
            };

            await new BonusPointsController()
                .OnSubscribe(bonusPointsRequest)
                .OnError((i, response) =>
                {
                })
                .OnComplete(response =>
                {
                    // A null response leaves the last known balance unchanged.
                    if (response != null)
                    {
                        BonusPoints = response.CurrentPoints;
                    }
                });
        }

        private void RefreshBonusPoint()
        {
            // Refresh reuses the same fetch path as the constructor.
            GetBonusPoint();
        }

        private async void BonusPointDetail()
        {
            // With UseMemberCard false, this command does nothing.
            if (UseMemberCard)
            {
                var memberCard = await MemberCard.MemberCardUtils.GetMemberCard(true);
                // Navigation happens only when the freshly fetched card's status passes
                // CheckValidMemberCard.
                if (MemberCard.MemberCardUtils.CheckValidMemberCard(memberCard.Status))
                {
                    PageMap.Next(new BonusPointDetailPage());
                }
            }
        }
        private async void TapMemberCard()
        {
            if (UseMemberCard)
            {
                var memberCard = await MemberCard.MemberCardUtils.GetMemberCard(true);
                // An invalid card status ends the command without showing the card page.
                if (!MemberCard.MemberCardUtils.CheckValidMemberCard(memberCard.Status))
                {
                    return;
                }
                PageMap.ShowMemberCardPage(memberCard);
            }
        }

        private async void OnExchangePoint()
        {
            if (UseMemberCard)
            {
                var memberCard = await MemberCard.MemberCardUtils.GetMemberCard(true);
                if (MemberCard.MemberCardUtils.CheckValidMemberCard(memberCard.Status))
                {
                    // The callback lets PointToMoneyPage write the new balance back into
                    // BonusPoints, so the page shows it without another fetch.
                    PageMap.Next(new PointToMoneyPage(value => BonusPoints = value));
                }
            }
        }

        private void GenerateSupportItemInfo()
        {
            //The order sequence corresponds to the 'Index' attribute.
            _accountItemList = new ObservableCollection<AccountItemInfo>()
            {
                new AccountItemInfo() { TitleName = Strings.UserDashboard, IconName = "\uF007", Action=()=>PageMap.NavigationNextPage.ShowAccountDetailPage(), Index=0},
                new AccountItemInfo() { TitleName = Strings.HomeFeedbackTitle, IconName = "\uF086", Action=()=>PageMap.Next(new Components.Support.FeedBackPage()),Index=1},
                new AccountItemInfo() { TitleName = Strings.HomeAboutTitle, IconName = "\uF05A", Action=()=>PageMap.Next(new Components.Support.AboutPage()),Index=2},
                new AccountItemInfo() { TitleName = Strings.HomeHelpTitle, IconName = "\uF059", Action=()=>PageMap.Next(new Components.Support.SupportPage()),Index=3},
                new AccountItemInfo() { TitleName = Strings.HomeLanguageTitle, IconName = "\uF57E", ImageSource = Languages.LanguageManager.Active.Flag, RightText=Languages.LanguageManager.Active.Native , Action=()=>Languages.LanguageListPopup.Show(), Index=4},
            };
        }

        private async void ListViewTapItem(object obj)
        {
            var arg = obj as ItemTappedEventArgs;
            // Only taps on Record items with data are handled; a null or non-tap argument, any
            // other ItemType, or a row without data returns at once.
            if (arg == null ||((ItemType)arg.ItemType != ItemType.Record) || arg.ItemData == null)
            {
                return;
            }
            // A failed cast or an exception thrown by the row's Action is caught here and goes no
            // further out of this async void handler.
            try
            {
                var item = (AccountItemInfo)arg.ItemData;
                item.Action.Invoke();
            }
            catch (Exception)
            {

            }
        }
    }
}
