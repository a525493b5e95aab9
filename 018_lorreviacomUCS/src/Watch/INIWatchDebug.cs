/*
 * Reads debug values for one key from UCSWatchDebug.ini when DebugEnable is true, and hands them
 * out one at a time in a repeating cycle. The file is read once, in the constructor, so each
 * instance holds a snapshot.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Watch
{
    public class INIWatchDebug
    {
        #region プロパティ

        public bool DebugEnable { get; private set; }
        public bool KeyEnable
        {
            get
            {
                if (this.DebugEnable == false)
                    return false;

                if (this.ValueStrings.Length == 0)
                    return false;

                return true;
            }
        }
        public string Key { get; private set; }
        public int ValueIndex { get; private set; }
        public string[] ValueStrings { get; private set; }

        #endregion

        private string c_FileName = "UCSWatchDebug.ini";
        private string c_DebugEnable = "DebugEnable";

        public INIWatchDebug(string inKey)
        {
            INIFile w_INIFile = new INIFile(UCSEnvironments.BRGEnvironments.INIFileFolderPath, this.c_FileName, false, false);

            this.DebugEnable = w_INIFile[this.c_DebugEnable].GetBoolSingleValue(false);
            // When debugging is off, Key and ValueStrings stay unset, so callers check KeyEnable
            // before using GetNextValue.
            if (this.DebugEnable == false)
                return;

            this.Key = inKey;
            this.ValueIndex = 0;
            this.ValueStrings = w_INIFile[this.Key].Params;
        }
        
        public string GetNextValue()
        {
            string w_Value;
            if (this.ValueStrings.Length > this.ValueIndex)
            {
                w_Value = this.ValueStrings[this.ValueIndex];
                this.ValueIndex += 1;
            }
            else
            {
                // Past the end, the value wraps to the first entry and the next index becomes 1.
                // With values a,b,c the calls return a, b, c, a, b.
                w_Value = this.ValueStrings[0];
                this.ValueIndex = 1;
            }

            return w_Value;
        }

        public float GetNextValue_Float()
        {
            return float.Parse(this.GetNextValue());
        }
    }
}
