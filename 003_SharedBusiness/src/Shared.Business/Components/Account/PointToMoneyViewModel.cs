using System;
using Shared.Business.Storage;
using Shared.Connect.Http;
using Shared.Core.MVVM;

namespace Shared.Business.Components.Account
{
    /// <summary>
    /// View model of PointToMoneyPage: the customer's current bonus points (from the server) and how many of
    /// them are chosen to exchange, by slider or typed, never more than the balance. The opener's Callback
    /// receives the balance read.
    /// </summary>
    public class PointToMoneyViewModel : ViewModel
    {
        private int _maxPoint;
        private int _valueExchange;
        private string _currentPointStr;
        private bool _isHaveError;

        public PointToMoneyViewModel()
        {
            OnTextChangeCommand = new DelegateCommand(() => IsHaveError = ValueExchange > MaxPoint);
        }

        public Action<int> Callback { get; set; }

        public DelegateCommand OnTextChangeCommand { get; }

        public int MaxPoint
        {
            get => _maxPoint;
            set => SetProperty(ref _maxPoint, value);
        }

        public int ValueExchange
        {
            get => _valueExchange;
            set => SetProperty(ref _valueExchange, Math.Max(0, value));
        }

        public string CurrentPointStr
        {
            get => _currentPointStr;
            set => SetProperty(ref _currentPointStr, value);
        }

        public bool IsHaveError
        {
            get => _isHaveError;
            set => SetProperty(ref _isHaveError, value);
        }

        public override async void OnCreateView()
        {
            base.OnCreateView();

            if (!IsShowConnectedNetwork())
            {
                return;
            }

            await new BonusPointsController()
                .OnSubscribe(new BonusPointsRequest { Username = SessionStore.User?.Phone, Page = 1, PageSize = 1 })
                .OnComplete(response =>
                {
                    MaxPoint = response.CurrentPoints;
                    CurrentPointStr = response.CurrentPoints.ToString();
                    Callback?.Invoke(response.CurrentPoints);
                });
        }
    }
}
