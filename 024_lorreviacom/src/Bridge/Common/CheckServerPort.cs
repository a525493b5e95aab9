/*
 * Validates URLs and port numbers against a configured list of allowed ports. The constructor
 * parses each input string into an inclusive port range. CheckPortNumber tests a port against
 * those ranges. The static CheckURL overloads first pass the URL to CheckMethod.CheckURL for its
 * own checks, then apply the given CheckServerPort instance's port check to the resulting Uri.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    public class CheckServerPort
    {

        /// <summary>
        /// CheckURL casts CheckMethod's result into this enum by numeric value, so a failing code
        /// from CheckMethod keeps its number; these values must line up with CheckMethod's for the
        /// names to match.
        /// </summary>
        public enum CheckURLResult
        {
            OK = 100,
            HostNotFound = 200,
            IPTypeError = 300,
            URLFormatError = 400,
            PortNumberError = 500
        }

        /// <summary>
        /// 正常なURLであるかチェックする
        /// </summary>
        /// <param name="inURL"></param>
        /// <param name="inCheckServerPort"></param>
        /// <param name="inCheckURLType"></param>
        /// <returns></returns>
        /// <remarks>false = 正常では無い URLだと判断</remarks>

        public static CheckURLResult CheckURL(string inURL, CheckServerPort inCheckServerPort, CheckMethod.CheckURLTypeCode inCheckURLType)
        {
            // Discards the parsed Uri for callers that only need the result code.
            Uri u;
            return CheckURL(inURL, inCheckServerPort, inCheckURLType, out u);
        }

        /// <summary>
        /// 正常なURLであるかチェックする
        /// </summary>
        /// <param name="inURL"></param>
        /// <param name="inCheckServerPort"></param>
        /// <param name="inCheckURLType"></param>
        /// <param name="outUri"></param>
        /// <returns></returns>
        /// <remarks>false = 正常では無い URLだと判断</remarks>

        public static CheckURLResult CheckURL(string inURL, CheckServerPort inCheckServerPort, CheckMethod.CheckURLTypeCode inCheckURLType, out Uri outUri)
        {
            CheckMethod.CheckURLResult r = CheckMethod.CheckURL(inURL, inCheckURLType, out outUri);
            // Any failure from the URL check is returned unchanged, so the port is only checked
            // for URLs that passed it.
            if (r != CheckMethod.CheckURLResult.OK)
                return (CheckURLResult)r;
            // Uri.Port falls back to the scheme's default when the URL has no explicit port, e.g.
            // 443 for https, so that default must be in an allowed range.
            if (inCheckServerPort.CheckPortNumber(outUri.Port) == false)
                return CheckURLResult.PortNumberError;
            return CheckURLResult.OK;
        }

        public PortRange[] PortRanges { get; private set; }

        /// <summary>
        /// ポート番号が許可ポート番号の中に含まれていたらOK
        /// </summary>
        /// <param name="inPortNumber"></param>
        /// <returns></returns>
        /// <remarks>False=許可範囲以外</remarks>
        public bool CheckPortNumber(int inPortNumber)
        {
            // Linear scan with inclusive bounds: with ranges 80 and 8000-8080, port 8080 passes
            // and 8081 fails; with no ranges, every port returns false.
            for (var i = 0; i <= PortRanges.Length - 1; i++)
            {
                if (inPortNumber >= PortRanges[i].Low && inPortNumber <= PortRanges[i].High)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// PortNumberの整合性をチェック
        /// </summary>
        /// <param name="inCSVStrings"></param>
        /// <remarks></remarks>
        public CheckServerPort(string[] inCSVStrings)
        {
            // One range per input string, in input order; an empty input array leaves every port
            // rejected.
            PortRanges = new PortRange[inCSVStrings.Length];
            for (var i = 0; i <= inCSVStrings.Length - 1; i++)
            {
                string st = inCSVStrings[i].Trim();
                // Each trimmed string is split as CSV: one item is a single port, two items are a
                // Low,High pair, and any other count throws.
                var c = new CSV(st, CSV.StringStyle.Plain);
                if (c.Items.Length == 1)
                {
                    // TryParse writes straight into the array element, which works because
                    // PortRange is a struct stored in the array.
                    if (int.TryParse(c[0], out PortRanges[i].Low) == false)
                        throw new UserException("PortRange Error(LowValue):" + st);
                    // A single port becomes a range of one, e.g. "443" becomes 443..443.
                    PortRanges[i].High = PortRanges[i].Low;
                }
                else if (c.Items.Length == 2)
                {
                    if (int.TryParse(c[0], out PortRanges[i].Low) == false)
                        throw new UserException("PortRange Error(LowValue):" + st);
                    if (int.TryParse(c[1], out PortRanges[i].High) == false)
                        throw new UserException("PortRange Error(HighValue):" + st);
                    // Reversed pairs such as "9000,8000" throw rather than being swapped.
                    if (PortRanges[i].Low > PortRanges[i].High)
                        throw new UserException("PortRange Error(Low>High):" + st);
                }
                else
                    throw new UserException("PortRange Error(ItemCount):" + st);
            }
        }

        /// <summary>
        /// Inclusive port range; Low equals High for a single port.
        /// </summary>
        public struct PortRange
        {
            public int Low;
            public int High;
        }

    }
}
