namespace Xamarin.Forms { }
