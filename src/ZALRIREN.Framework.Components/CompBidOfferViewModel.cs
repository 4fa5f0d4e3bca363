/*
 * Holds the five-level sale and buy rows and eight summary figures for one product. Each change
 * builds a fresh QuoteBidOfferInfo and swaps it into CurrentBidOfferInfo. The constructor, a null
 * product and an unrecognised code all go through Clear, which fills every row with null prices
 * and zero amounts so the layout keeps its full shape. OnProductInfoChanged fills the same rows
 * with fixed literal figures, chosen by the first character of the product code. Summary colours
 * come from three brushes built from application resources, picked by comparing each value with
 * the previous close.
 */
using ZALRIREN.Framework.Models;
using System.Windows;

namespace ZALRIREN.Framework.Components
{

    /// <summary>
    /// Building either state needs Application.Current to be non-null and to hold the three
    /// resource keys as Color values; otherwise the lookup or the cast throws.
    /// </summary>
    public class CompBidOfferViewModel : ViewModelBase
    {
        /// <summary>
        /// Never null after construction because the constructor calls Clear. Every update replaces
        /// this reference instead of editing the collections inside it.
        /// </summary>
        private QuoteBidOfferInfo _currentBidOfferInfo;

        public CompBidOfferViewModel()
        {
            // Runs before any product arrives, so bindings start with ten empty order rows and
            // eight blank figures rather than a null object.
            Clear();
        }

        public QuoteBidOfferInfo CurrentBidOfferInfo
        {
            get { return _currentBidOfferInfo; }
            set { SetProperty(ref _currentBidOfferInfo, value); }
        }

        private void Clear()
        {
            // FindResource throws if the key is absent, and the cast requires the resource to be a
            // Color, not a Brush.
            var foreground = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Application.Current.FindResource("Zalriren.Color.Ctrl.Fore"));
            var brush = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Application.Current.FindResource("TitileBackgroundColorOne"));
            var brush2 = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Application.Current.FindResource("TitileBackgroundColorTwo"));
            QuoteBidOfferInfo bidOfferInfo = new QuoteBidOfferInfo();
            // Sale rows go from the 卖五 label down to 卖一 and buy rows from 买一 to 买五. In the filled
            // branches, the last sale row and the first buy row hold the two nearest prices (1.980
            // and 1.979 for codes starting with 6). Both branches keep this order and count.
            bidOfferInfo.SaleBidInfos.Add(new QuoteBidInfo { Index = "卖五", Price = null, Amount = 0 });
            bidOfferInfo.SaleBidInfos.Add(new QuoteBidInfo { Index = "卖四", Price = null, Amount = 0 });
            bidOfferInfo.SaleBidInfos.Add(new QuoteBidInfo { Index = "卖三", Price = null, Amount = 0 });
            bidOfferInfo.SaleBidInfos.Add(new QuoteBidInfo { Index = "卖二", Price = null, Amount = 0 });
            bidOfferInfo.SaleBidInfos.Add(new QuoteBidInfo { Index = "卖一", Price = null, Amount = 0 });
            bidOfferInfo.BuyBidInfos.Add(new QuoteBidInfo { Index = "买一", Price = null, Amount = 0 });
            bidOfferInfo.BuyBidInfos.Add(new QuoteBidInfo { Index = "买二", Price = null, Amount = 0 });
            bidOfferInfo.BuyBidInfos.Add(new QuoteBidInfo { Index = "买三", Price = null, Amount = 0 });
            bidOfferInfo.BuyBidInfos.Add(new QuoteBidInfo { Index = "买四", Price = null, Amount = 0 });
            bidOfferInfo.BuyBidInfos.Add(new QuoteBidInfo { Index = "买五", Price = null, Amount = 0 });

            // All eight keys use the neutral brush because Value is null and there is nothing to
            // compare with Close.
            bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "成交", Value = null, Foreground = foreground });
            bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "均价", Value = null, Foreground = foreground });
            bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "涨跌", Value = null, Foreground = foreground });
            bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "开盘", Value = null, Foreground = foreground });
            bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "幅度", Value = null, Foreground = foreground });
            bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "昨收", Value = null, Foreground = foreground });
            bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "最低", Value = null, Foreground = foreground });
            bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "最高", Value = null, Foreground = foreground });

            // Close is nullable so the empty state can show no previous close. Price is
            // non-nullable and stays at its default 0 here.
            bidOfferInfo.Close = null;
            CurrentBidOfferInfo = bidOfferInfo;
        }

        public void OnProductInfoChanged(QuoteProductInfo productInfo)
        {
            // A null product resets to the empty layout rather than keeping the previous product's
            // figures.
            if (productInfo == null)
            {
                Clear();
                return;
            }

            // The brushes are rebuilt on every call, so a change to these resource colours shows
            // up the next time a product is passed in.
            var foreground = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Application.Current.FindResource("Zalriren.Color.Ctrl.Fore"));
            var brush = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Application.Current.FindResource("TitileBackgroundColorOne"));
            var brush2 = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Application.Current.FindResource("TitileBackgroundColorTwo"));
            QuoteBidOfferInfo bidOfferInfo = new QuoteBidOfferInfo();
            // Only the first character of Code picks the data set. Codes starting with 6 or 0 get
            // fixed literal quotes; anything else falls through to Clear. A null Code makes
            // StartsWith throw.
            if (productInfo.Code.StartsWith("6"))
            {
                bidOfferInfo.Close = 1.978m;
                bidOfferInfo.Price = 1.980m;

                bidOfferInfo.SaleBidInfos.Add(new QuoteBidInfo { Index = "卖五", Price = 1.987m, Amount = 797 });
                bidOfferInfo.SaleBidInfos.Add(new QuoteBidInfo { Index = "卖四", Price = 1.986m, Amount = 1000 });
                bidOfferInfo.SaleBidInfos.Add(new QuoteBidInfo { Index = "卖三", Price = 1.984m, Amount = 402 });
                bidOfferInfo.SaleBidInfos.Add(new QuoteBidInfo { Index = "卖二", Price = 1.982m, Amount = 3671 });
                bidOfferInfo.SaleBidInfos.Add(new QuoteBidInfo { Index = "卖一", Price = 1.980m, Amount = 2110 });
                bidOfferInfo.BuyBidInfos.Add(new QuoteBidInfo { Index = "买一", Price = 1.979m, Amount = 152960 });
                bidOfferInfo.BuyBidInfos.Add(new QuoteBidInfo { Index = "买二", Price = 1.978m, Amount = 55329 });
                bidOfferInfo.BuyBidInfos.Add(new QuoteBidInfo { Index = "买三", Price = 1.977m, Amount = 200000 });
                bidOfferInfo.BuyBidInfos.Add(new QuoteBidInfo { Index = "买四", Price = 1.976m, Amount = 195130 });
                bidOfferInfo.BuyBidInfos.Add(new QuoteBidInfo { Index = "买五", Price = 1.975m, Amount = 1540000 });
                // Colour rule used by most figures: equal to Close gives the neutral brush, above
                // gives the TitileBackgroundColorOne brush, below gives the
                // TitileBackgroundColorTwo brush. Here Price 1.980 is greater than Close 1.978, so
                // this row gets the first brush.
                bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "成交", Value = 1.980m, Foreground = bidOfferInfo.Price == bidOfferInfo.Close ? foreground : bidOfferInfo.Price > bidOfferInfo.Close ? brush : brush2 });
                bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "均价", Value = 1.982m, Foreground = 1.982m == bidOfferInfo.Close ? foreground : 1.982m > bidOfferInfo.Close ? brush : brush2});
                // 涨跌 and 幅度 are coloured by Price against Close rather than by their own value, so
                // their colour always matches the 成交 row.
                bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "涨跌", Value = 0.0005m, Foreground = bidOfferInfo.Price == bidOfferInfo.Close ? foreground : bidOfferInfo.Price > bidOfferInfo.Close ? brush : brush2 });
                bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "开盘", Value = 2.032m, Foreground = 2.032m == bidOfferInfo.Close ? foreground : 2.032m > bidOfferInfo.Close ? brush : brush2 });
                // 幅度 stores a preformatted string, which QuoteExtendInfo.Value accepts because it
                // is typed object; the other figures are decimals.
                bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "幅度", Value = "0.25%", Foreground = bidOfferInfo.Price == bidOfferInfo.Close ? foreground : bidOfferInfo.Price > bidOfferInfo.Close ? brush : brush2});
                // The previous close is the reference point itself, so it always takes the neutral
                // brush.
                bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "昨收", Value = bidOfferInfo.Close, Foreground = foreground  });
                // Traced: 1.975 is below 1.978 and gets the second brush, while 最高 2.700 is above
                // it and gets the first.
                bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "最低", Value = 1.975m, Foreground = 1.975m == bidOfferInfo.Close ? foreground : 1.975m > bidOfferInfo.Close ? brush : brush2 });
                bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "最高", Value = 2.700m, Foreground = 2.700m == bidOfferInfo.Close ? foreground : 2.700m > bidOfferInfo.Close ? brush : brush2 });
                // Assigned only after every row is added, so this property never exposes a
                // half-filled object.
                CurrentBidOfferInfo = bidOfferInfo;
            }
            else if (productInfo.Code.StartsWith("0"))
            {
                // Same structure as the code-6 branch with other literals. Here 开盘 3.743 and 最低
                // 3.742 are both above Close 3.728, so every compared row, including the low,
                // takes the first brush.
                bidOfferInfo.Close = 3.728m;
                bidOfferInfo.Price = 3.748m;

                bidOfferInfo.SaleBidInfos.Add(new QuoteBidInfo { Index = "卖五", Price = 3.753m, Amount = 17620 });
                bidOfferInfo.SaleBidInfos.Add(new QuoteBidInfo { Index = "卖四", Price = 3.752m, Amount = 18382 });
                bidOfferInfo.SaleBidInfos.Add(new QuoteBidInfo { Index = "卖三", Price = 3.751m, Amount = 20735 });
                bidOfferInfo.SaleBidInfos.Add(new QuoteBidInfo { Index = "卖二", Price = 3.750m, Amount = 36351 });
                bidOfferInfo.SaleBidInfos.Add(new QuoteBidInfo { Index = "卖一", Price = 3.749m, Amount = 24527 });
                bidOfferInfo.BuyBidInfos.Add(new QuoteBidInfo { Index = "买一", Price = 3.747m, Amount = 19744 });
                bidOfferInfo.BuyBidInfos.Add(new QuoteBidInfo { Index = "买二", Price = 3.746m, Amount = 42606 });
                bidOfferInfo.BuyBidInfos.Add(new QuoteBidInfo { Index = "买三", Price = 3.745m, Amount = 52702 });
                bidOfferInfo.BuyBidInfos.Add(new QuoteBidInfo { Index = "买四", Price = 3.744m, Amount = 101092 });
                bidOfferInfo.BuyBidInfos.Add(new QuoteBidInfo { Index = "买五", Price = 3.743m, Amount = 27638 });
                bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "成交", Value = 3.748m, Foreground = bidOfferInfo.Price == bidOfferInfo.Close ? foreground : bidOfferInfo.Price > bidOfferInfo.Close ? brush : brush2 });
                bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "均价", Value = 3.747m, Foreground = 3.747m == bidOfferInfo.Close ? foreground : 3.747m > bidOfferInfo.Close ? brush : brush2});
                bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "涨跌", Value = 0.020m, Foreground = bidOfferInfo.Price == bidOfferInfo.Close ? foreground : bidOfferInfo.Price > bidOfferInfo.Close ? brush : brush2 });
                bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "开盘", Value = 3.743m, Foreground = 3.743m == bidOfferInfo.Close ? foreground : 3.743m > bidOfferInfo.Close ? brush : brush2});
                bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "幅度", Value = "0.54%", Foreground = bidOfferInfo.Price == bidOfferInfo.Close ? foreground : bidOfferInfo.Price > bidOfferInfo.Close ? brush : brush2});
                bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "昨收", Value = bidOfferInfo.Close, Foreground = foreground });
                bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "最低", Value = 3.742m, Foreground = 3.742m == bidOfferInfo.Close ? foreground : 3.742m > bidOfferInfo.Close ? brush : brush2 });
                bidOfferInfo.QuoteExtendInfos.Add(new QuoteExtendInfo { Key = "最高", Value = 3.752m, Foreground = 3.752m == bidOfferInfo.Close ? foreground : 3.752m > bidOfferInfo.Close ? brush : brush2});
                CurrentBidOfferInfo = bidOfferInfo;
            }
            else
            {
                // Any code prefix other than 6 or 0 also resets to the empty layout.
                Clear();
            }
           
        }
    }

    /// <summary>
    /// The constructor creates all three collections so builders can call Add without null checks.
    /// The setters still allow a whole collection to be replaced.
    /// </summary>
    public class QuoteBidOfferInfo
    {
        public QuoteBidOfferInfo()
        {
            BuyBidInfos = new System.Collections.ObjectModel.ObservableCollection<QuoteBidInfo>();
            SaleBidInfos = new System.Collections.ObjectModel.ObservableCollection<QuoteBidInfo>();
            QuoteExtendInfos = new System.Collections.ObjectModel.ObservableCollection<QuoteExtendInfo>();
        }


        public System.Collections.ObjectModel.ObservableCollection<QuoteBidInfo> BuyBidInfos
        {
            get;
            set;
        }

        public System.Collections.ObjectModel.ObservableCollection<QuoteBidInfo> SaleBidInfos
        {
            get;
            set;
        }

        public System.Collections.ObjectModel.ObservableCollection<QuoteExtendInfo> QuoteExtendInfos
        {
            get;
            set;
        }

        public decimal Price
        {
            get;
            set;
        }

        public decimal? Close
        {
            get;
            set;
        }

    }
    public class QuoteExtendInfo
    {
        public string Key
        {
            get;
            set;
        }
        /// <summary>
        /// Typed object so one row can hold a decimal, a formatted string such as "0.25%", or null
        /// in the empty state.
        /// </summary>
        public object Value
        {
            get;
            set;
        }

        public System.Windows.Media.SolidColorBrush Foreground
        {
            get;
            set;
        }
    }

    public class QuoteBidInfo
    {
        /// <summary>
        /// Both members are nullable, but empty rows set only Price to null and keep Amount at 0.
        /// </summary>
        public int? Amount
        {
            get;set;
        }
        public decimal? Price
        {
            get;
            set;
        }

        public string Index
        {
            get; set;
        }
    }
}
