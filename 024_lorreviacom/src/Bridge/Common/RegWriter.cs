/*
 * Writes typed settings into the RegBase key for a registry type and optional system and module
 * codes, passing true to every base constructor where RegReader passes nothing. Numbers and
 * booleans are stored as their ToString text, so each Save method pairs with the RegReader getter
 * that parses the same text back.
 */
namespace lorrevia.com.Bridge.Common {
  public class RegWriter : RegBase {

    #region constructor

    public RegWriter(RegTypeCode inRegType) : base(inRegType, true) {
    }

    public RegWriter(RegTypeCode inRegType, string inSystemCD) : base(inRegType, inSystemCD, true) {
    }

    public RegWriter(RegTypeCode inRegType, string inSystemCD, string inModuleCD) : base(inRegType, inSystemCD, inModuleCD, true) {
    }
    #endregion

    public void SaveString(string inKey, string inValue) {
      RegistryKey.SetValue(inKey, inValue);
    }

    /// <summary>
    /// Encodes with ConvertMethod.String2Base64Extension before storing; GetBase64ExtensionString
    /// decodes it.
    /// </summary>
    public void SaveBase64ExtensionString(string inKey, string inValue) {
      inValue = ConvertMethod.String2Base64Extension(inValue);
      RegistryKey.SetValue(inKey, inValue);
    }


    public void SaveInt(string inKey, int inValue) {
      RegistryKey.SetValue(inKey, inValue.ToString());
    }

    public void SaveLong(string inKey, long inValue) {
      RegistryKey.SetValue(inKey, inValue.ToString());
    }

    public void SaveDecimal(string inKey, decimal inValue) {
      RegistryKey.SetValue(inKey, inValue.ToString());
    }

    public void SaveUint(string inKey, uint inValue) {
      RegistryKey.SetValue(inKey, inValue.ToString());
    }

    public void SaveUlong(string inKey, ulong inValue) {
      RegistryKey.SetValue(inKey, inValue.ToString());
    }

    /// <summary>
    /// The text uses the current culture, so a value saved and read under different cultures may
    /// not parse the same way.
    /// </summary>
    public void SaveSingle(string inKey, float inValue) {
      RegistryKey.SetValue(inKey, inValue.ToString());
    }

    public void SaveDouble(string inKey, double inValue) {
      RegistryKey.SetValue(inKey, inValue.ToString());
    }

    /// <summary>
    /// Stores the SaveDateTime form, which GetUTCDateTime passes to UTCDateTime.Parse.
    /// </summary>
    public void SaveUTCDateTime(string inKey, UTCDateTime inValue) {
      RegistryKey.SetValue(inKey, inValue.SaveDateTime);
    }

    /// <summary>
    /// Stores "True" or "False", which GetBool reads back through bool.Parse.
    /// </summary>
    public void SaveBool(string inKey, bool inValue) {
      RegistryKey.SetValue(inKey, inValue.ToString());
    }

    /// <summary>
    /// Removes the named value, after which GetString and the other getters return their default.
    /// </summary>
    public void Delete(string inKey) {
      RegistryKey.DeleteValue(inKey, false);
    }
  }
}
