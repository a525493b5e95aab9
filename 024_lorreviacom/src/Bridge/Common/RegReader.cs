/*
 * Reads typed settings from the registry key that RegBase opens for a registry type and optional
 * system and module codes, falling back to a caller default. Each getter returns the default when
 * the key is absent, the value is missing or its text is empty. Otherwise it parses the value's
 * ToString text, so malformed text throws from the Parse call instead of falling back.
 */
namespace lorrevia.com.Bridge.Common {
  public class RegReader : RegBase {
    #region constructor

    public RegReader(RegTypeCode inRegType) : base(inRegType) {
    }

    public RegReader(RegTypeCode inRegType, string inSystemCD) : base(inRegType, inSystemCD) {
    }

    public RegReader(RegTypeCode inRegType, string inSystemCD, string inModuleCD) : base(inRegType, inSystemCD, inModuleCD) {
    }
    #endregion

    /// <summary>
    /// GetValue is given string.Empty as its fallback, so a missing value reads as empty text and
    /// yields inDefault. A stored value of any type is returned as its ToString text.
    /// </summary>
    public string GetString(string inKey, string inDefault) {

      if (RegistryKey == null) return inDefault;

      object aObj = RegistryKey.GetValue(inKey, string.Empty);
      string aValue = aObj.ToString();

      if (aValue.Length == 0) return inDefault;

      return aValue;
    }

    /// <summary>
    /// Stored text is decoded with ConvertMethod.Base64Extension2String, the counterpart of
    /// RegWriter.SaveBase64ExtensionString.
    /// </summary>
    public string GetBase64ExtensionString(string inKey, string inDefault) {
      if (RegistryKey == null) return inDefault;

      object aObj = RegistryKey.GetValue(inKey, string.Empty);
      string aValue = aObj.ToString();

      if (aValue.Length == 0) return inDefault;

      return ConvertMethod.Base64Extension2String(aValue);
    }


    /// <summary>
    /// For example, "42" gives 42 and empty text gives inDefault, while "abc" or "1.5" throws
    /// instead of falling back.
    /// </summary>
    public int GetInt(string inKey, int inDefault) {

      if (RegistryKey == null) return inDefault;

      object aObj = RegistryKey.GetValue(inKey, string.Empty);
      string aValue = aObj.ToString();

      if (aValue.Length == 0) return inDefault;

      return int.Parse(aValue);
    }

    public long GetLong(string inKey, long inDefault) {
      if (RegistryKey == null) return inDefault;

      object aObj = RegistryKey.GetValue(inKey, string.Empty);
      string aValue = aObj.ToString();

      if (aValue.Length == 0) return inDefault;

      return long.Parse(aValue);
    }

    /// <summary>
    /// decimal.Parse uses the current culture, as does RegWriter's ToString, so the stored text
    /// must match the reading thread's culture.
    /// </summary>
    public decimal GetDecimal(string inKey, decimal inDefault) {
      if (RegistryKey == null) return inDefault;

      object aObj = RegistryKey.GetValue(inKey, string.Empty);
      string aValue = aObj.ToString();

      if (aValue.Length == 0) return inDefault;

      return decimal.Parse(aValue);

    }

    /// <summary>
    /// A negative number throws from uint.Parse rather than returning inDefault.
    /// </summary>
    public uint GetUint(string inKey, uint inDefault) {
      if (RegistryKey == null) return inDefault;

      object aObj = RegistryKey.GetValue(inKey, string.Empty);
      string aValue = aObj.ToString();

      if (aValue.Length == 0) return inDefault;

      return uint.Parse(aValue);

    }

    public ulong GetUlong(string inKey, ulong inDefault) {
      if (RegistryKey == null) return inDefault;

      object aObj = RegistryKey.GetValue(inKey, string.Empty);
      string aValue = aObj.ToString();

      if (aValue.Length == 0) return inDefault;

      return ulong.Parse(aValue);

    }
    public float GetSingle(string inKey, float inDefault) {
      if (RegistryKey == null) return inDefault;

      object aObj = RegistryKey.GetValue(inKey, string.Empty);
      string aValue = aObj.ToString();

      if (aValue.Length == 0) return inDefault;

      return float.Parse(aValue);

    }

    public double GetDouble(string inKey, double inDefault) {
      if (RegistryKey == null) return inDefault;

      object aObj = RegistryKey.GetValue(inKey, string.Empty);
      string aValue = aObj.ToString();

      if (aValue.Length == 0) return inDefault;

      return double.Parse(aValue);

    }
    
    /// <summary>
    /// Parses with UTCDateTime.Parse; this is the read side of RegWriter.SaveUTCDateTime.
    /// </summary>
    public UTCDateTime GetUTCDateTime(string inKey, UTCDateTime inDefault) {
      if (RegistryKey == null) return inDefault;

      object aObj = RegistryKey.GetValue(inKey, string.Empty);
      string aValue = aObj.ToString();

      if (aValue.Length == 0) return inDefault;

      return UTCDateTime.Parse(aValue);
    }


    /// <summary>
    /// Accepts "1" and "0" in addition to bool.Parse's case-insensitive "True" and "False"; text
    /// such as "yes" throws.
    /// </summary>
    public bool GetBool(string inKey, bool inDefault) {
      if (RegistryKey == null) return inDefault;

      object aObj = RegistryKey.GetValue(inKey, string.Empty);
      string aValue = aObj.ToString();

      if (aValue.Length == 0) return inDefault;

      if (aValue == "1") return true;
      if (aValue == "0") return false;
      return bool.Parse(aValue);
    }
  }
}
