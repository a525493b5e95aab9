/*
 * Parses one CSV entry of exactly two items into a pair: a regular expression and an
 * AutoStartFuncCode name. Any other item count, or a name that does not parse, raises
 * UserException quoting the whole input.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    public class AutoStartMember
    {
        public string RegularExpression { get; private set; }
        private AutoStartFuncCode m_AutoStartFunc;
        public AutoStartFuncCode AutoStartFunc { get { return this.m_AutoStartFunc; } }

        public AutoStartMember(string inCSVString)
        {
            CSV tmpCSV = new CSV(inCSVString, CSV.StringStyle.Plain);
            if (tmpCSV.Items.Length != 2) throw new UserException("Invalid Server_Service_AutoStart(Length):" + inCSVString);
            this.RegularExpression = tmpCSV[0];
            if (!EnumMethod.TryParse(tmpCSV[1], true, out this.m_AutoStartFunc)) throw new UserException("Invalid Server_Service_AutoStart(Func):" + inCSVString);
        }
    }
}
