// Stand-in for the trading back-end server: market data, trading days, attachments and bond
// pricing, from its own reference data and what was uploaded.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace TradingBackend
{
    public partial class TradingServer
    {
        private readonly Dictionary<long, JObject> _files = new Dictionary<long, JObject>();
        private readonly Dictionary<long, byte[]> _fileBytes = new Dictionary<long, byte[]>();

        #region 债券与交易日

        private JObject FindBond(JToken code, JToken marketNo)
        {
            var bond = Reference("bonds").FirstOrDefault(b => Same(b["SecurityCode"], code)
                && (marketNo == null || marketNo.Type == JTokenType.Null || Same(b["MarketNo"], marketNo)));
            if (bond == null) throw new RefusedException("债券不存在：" + code);
            return (JObject)bond;
        }

        /// <summary>
        /// Bonds whose code or name holds match_str, in the markets of market_no_list ("31,1")
        /// when it is given.
        /// </summary>
        private JToken SearchBonds(JToken request)
        {
            var text = Get(request, "match_str")?.ToString() ?? "";
            var markets = (Get(request, "market_no_list")?.ToString() ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            return Page(Reference("bonds").Where(b =>
                (b["SecurityCode"].ToString().IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0
                    || b["SecurityName"].ToString().IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                && (markets.Length == 0 || markets.Contains(b["MarketNo"].ToString()))), request);
        }

        private static DateTime ToDate(JToken value)
        {
            if (value == null || !DateTime.TryParseExact(value.ToString(), new[] { "yyyyMMdd", "yyyy-MM-dd" },
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                throw new RefusedException("日期无效：" + value);
            return date;
        }

        /// <summary>
        /// Every day from marketDate to EndDate; Monday to Friday, holidays aside, are trading
        /// days.
        /// </summary>
        private JToken TradeDays(JToken request)
        {
            var holidays = Reference("holidays").Select(h => h.ToString()).ToList();
            var days = new JArray();
            for (var day = ToDate(Get(request, "marketDate")); day <= ToDate(Get(request, "EndDate")); day = day.AddDays(1))
            {
                days.Add(new JObject
                {
                    ["Date"] = day.ToString("yyyy-MM-dd"),
                    ["IsTradeDay"] = day.DayOfWeek != DayOfWeek.Saturday && day.DayOfWeek != DayOfWeek.Sunday
                        && !holidays.Contains(day.ToString("yyyyMMdd"))
                });
            }
            return days;
        }

        #endregion

        #region 附件

        private JToken UploadFile(JToken request)
        {
            var answer = new JArray();
            foreach (var item in Get(request, "attachment")?.Children() ?? Enumerable.Empty<JToken>())
            {
                var bytes = Convert.FromBase64String(Get(item, "file_bytes")?.ToString() ?? "");
                var id = NextId();
                var name = Get(item, "file_name")?.ToString();
                var file = new JObject
                {
                    ["fileId"] = id,
                    ["fileStoreName"] = id + "_" + name,
                    ["fileOriginName"] = name,
                    ["fileSize"] = bytes.Length,
                    ["fileType"] = Get(request, "file_type"),
                    ["createUtime"] = Now()
                };
                _files[id] = file;
                _fileBytes[id] = bytes;
                answer.Add(file);
            }
            return answer;
        }

        /// <summary>
        /// One file id ("3") gives that file's bytes; several ("3,7,12") give one zip of them.
        /// </summary>
        private JToken DownloadFile(JToken request)
        {
            var ids = (Get(request, "file_id")?.ToString() ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => long.TryParse(x.Trim(), out var id) && _files.ContainsKey(id) ? id : throw new RefusedException("文件不存在：" + x))
                .ToList();
            if (ids.Count == 0) throw new RefusedException("未指定文件");
            if (ids.Count == 1) return new JValue(_fileBytes[ids[0]]);
            using (var stream = new MemoryStream())
            {
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Create))
                {
                    foreach (var id in ids)
                    {
                        using (var entry = zip.CreateEntry(_files[id]["fileStoreName"].ToString()).Open())
                        {
                            entry.Write(_fileBytes[id], 0, _fileBytes[id].Length);
                        }
                    }
                }
                return new JValue(stream.ToArray());
            }
        }

        #endregion

        #region 债券定价

        /// <summary>
        /// The coupon period that holds the settle date: its start, its end, and the number of
        /// coupons still to pay from its end on.
        /// </summary>
        private static void CouponPeriod(JObject bond, DateTime settle, out DateTime last, out DateTime next, out int count)
        {
            var valueDate = ToDate(bond["ValueDate"]);
            var maturity = ToDate(bond["MaturityDate"]);
            if (settle < valueDate || settle >= maturity) throw new RefusedException("结算日不在债券存续期内");
            var months = 12 / bond["PayFrequency"].Value<int>();
            next = maturity;
            count = 1;
            while (next.AddMonths(-months) > settle)
            {
                next = next.AddMonths(-months);
                count++;
            }
            last = next.AddMonths(-months) < valueDate ? valueDate : next.AddMonths(-months);
        }

        /// <summary>
        /// Accrued interest per 100 of face value: the period's coupon times the part of the
        /// period already run.
        /// </summary>
        private static double AccruedInterest(JObject bond, DateTime settle)
        {
            CouponPeriod(bond, settle, out var last, out var next, out _);
            return bond["CouponRate"].Value<double>() / bond["PayFrequency"].Value<int>()
                * (settle - last).TotalDays / (next - last).TotalDays;
        }

        /// <summary>
        /// Dirty price per 100 of face value at an annual yield given as a fraction (0.0312 is
        /// 3.12%), as the client keeps yields: the remaining coupons and the face value, discounted
        /// per period.
        /// </summary>
        private static double DirtyPrice(JObject bond, DateTime settle, double yield)
        {
            CouponPeriod(bond, settle, out var last, out var next, out var count);
            var frequency = bond["PayFrequency"].Value<int>();
            var coupon = bond["CouponRate"].Value<double>() / frequency;
            var rate = 1 + yield / frequency;
            var w = (next - settle).TotalDays / (next - last).TotalDays;
            var price = 100 / Math.Pow(rate, w + count - 1);
            for (var k = 0; k < count; k++) price += coupon / Math.Pow(rate, w + k);
            return price;
        }

        private JToken BondAccruedInterest(JToken request)
        {
            var key = Get(request, "securityKey");
            var bond = FindBond(Get(key, "security_code"), Get(key, "market_no"));
            return new JObject { ["accrued_interest"] = AccruedInterest(bond, ToDate(Get(request, "settle_date"))) };
        }

        /// <summary>
        /// From the one element given (clean or dirty price, maturity or exercise yield) computes
        /// the others; the reference bonds have no exercise dates, so both yields are the same.
        /// </summary>
        private JToken BondPrice(JToken request)
        {
            var key = Get(request, "security_key");
            var bond = FindBond(Get(key, "security_code"), Get(key, "market_no"));
            var settle = ToDate(Get(request, "settle_date"));
            var given = Get(request, "bond_price") ?? new JObject();
            var interest = AccruedInterest(bond, settle);
            double? Given(string name) => given[name]?.Value<double?>();

            double dirty;
            double yield;
            if (Given("clean_price") != null || Given("dirty_price") != null)
            {
                dirty = Given("clean_price") + interest ?? Given("dirty_price").Value;
                double low = -0.2, high = 1;
                for (var i = 0; i < 100; i++)
                {
                    yield = (low + high) / 2;
                    if (DirtyPrice(bond, settle, yield) > dirty) low = yield;
                    else high = yield;
                }
                yield = (low + high) / 2;
            }
            else
            {
                yield = Given("maturity_yield") ?? Given("exercise_yield") ?? throw new RefusedException("缺少价格或收益率");
                dirty = DirtyPrice(bond, settle, yield);
            }
            return new JObject
            {
                ["clean_price"] = dirty - interest,
                ["dirty_price"] = dirty,
                ["maturity_yield"] = yield,
                ["exercise_yield"] = yield
            };
        }

        #endregion
    }
}
