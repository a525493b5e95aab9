/*
 * Turns one CSV string of return codes into entries that all carry the same NotRelay tag,
 * rejecting empty, non-integer and negative items. Compare orders the entries by code, ascending.
 */
using lorrevia.com.Bridge.Common;
using System.Collections.Generic;

namespace lorrevia.com.UCS.Relay.Common
{
    public class INIOwnerSetting_ReturnCode
    {
        public int ReturnCode { get; private set; }
        public bool NotRelay { get; private set; }


        public INIOwnerSetting_ReturnCode(int inReturnCode, bool inNotRelay)
        {
            ReturnCode = inReturnCode;
            NotRelay = inNotRelay;
        }

        static public INIOwnerSetting_ReturnCode[] GetReturnCodes(string inCSVString, bool inNotRelay)
        {
            var list = new List<INIOwnerSetting_ReturnCode>();

            var csv = new CSV(inCSVString, CSV.StringStyle.Plain);
            foreach (var ItemString in csv.Items)
                list.Add(doGetReturnCode(ItemString, inNotRelay));

            return list.ToArray();
        }

        static private INIOwnerSetting_ReturnCode doGetReturnCode(string inItemString, bool inNotRelay)
        {
            // Every rejection carries inNotRelay, so the exception shows which of the two lists
            // held the bad item.
            if (inItemString.Length == 0)
                throw new ReturnCodeException("ReturnCode Invalid String:<Empty>", inNotRelay);

            int v;
            // int.TryParse with its default integer style also accepts surrounding white space and
            // a leading sign, so " +5 " parses as 5.
            if (!int.TryParse(inItemString, out v))
                throw new ReturnCodeException("Invalid ReturnCode String:" + inItemString, inNotRelay);

            if (v < 0)
                throw new ReturnCodeException("Invalid ReturnCode Value:" + inItemString, inNotRelay);

            return new INIOwnerSetting_ReturnCode(v, inNotRelay);
        }

        static public int Compare(INIOwnerSetting_ReturnCode inX, INIOwnerSetting_ReturnCode inY)
        {
            // For entries built by doGetReturnCode both codes are 0 or more, so the difference
            // stays within int range and its sign gives the order.
            return inX.ReturnCode - inY.ReturnCode;
        }
    }
}
