/*
 * Wraps a payment card model for display, copying its bank image and card code and building a
 * masked card number in the constructor. The masked text keeps only the last four digits and
 * replaces each earlier character with "X".
 */
using System.Text;
using Shared.Connect.Controller.Wallet;
using Shared.Core.MVVM;

namespace Shared.Business.PartnerComponents.GalteTix.Wallet
{
    public class PaymentCardViewModel : BindableBase
    {
        string _cardNumberDisplay;
        string _bankImage;

        public PaymentCardViewModel(PaymentCardModel model)
        {
            BankImage = model.BankImageUrl;
            CardNumber = model.CardCode;
            var cardNumberDisplay = "";
            try
            {
                // Codes of three characters or fewer leave the display empty. Example:
                // "1234567890" gives six X characters plus "7890", so "XXXXXX7890".
                if (model.CardCode.Length > 3)
                {
                    cardNumberDisplay = CardNumber.Substring(model.CardCode.Length - 4);
                    var stringBuilder = new StringBuilder();
                    for (var i = model.CardCode.Length - 4; i > 0; i--)
                    {
                        stringBuilder.Append("X");
                    }

                    stringBuilder.Append(cardNumberDisplay);
                    cardNumberDisplay = stringBuilder.ToString();
                }
            }
            catch
            {
            }

            CardNumberDisplay = cardNumberDisplay;
        }

        public string BankImage
        {
            get => _bankImage;

            set => SetProperty(ref _bankImage, value);
        }

        public string CardNumberDisplay
        {
            get => _cardNumberDisplay;

            set => SetProperty(ref _cardNumberDisplay, value);
        }

        public string CardNumber { get; set; }
    }
}
