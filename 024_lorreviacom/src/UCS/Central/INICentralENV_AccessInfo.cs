/*
 * Resolves the central environment's database settings. Each value is read by key from
 * INICentralENV.INIFile, and the matching value from the UCSCommon common-DB access info is passed
 * as the fallback. All work happens once in the constructor, and the properties cannot be changed
 * from outside afterwards. The common-DB info object is only borrowed while values are copied and
 * is disposed when the constructor ends. Only the resulting plain ints and strings are kept.
 */
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    public class INICentralENV_AccessInfo
    {
        #region Const
        /// <summary>INI [CENTRALENV] ConnectionTimeoutSeconds </summary>
        private const string c_ConneectionTimeoutSeconds   = "ConnectionTimeoutSeconds" ;
        /// <summary>INI [CENTRALENV] CommandTimeoutSeconds </summary>
        private const string c_CommandTimeoutSeconds       = "CommandTimeoutSeconds" ;
        /// <summary>INI [CENTRALENV] LongUpdateCommandTimeoutSeconds </summary>
        private const string c_LongUpdateCommandTimeoutSeconds = "LongUpdateCommandTimeoutSeconds" ;
        /// <summary>INI [CENTRALENV] DBCreateCommandTimeoutSeconds </summary>
        private const string c_DBCreateCommandTimeoutSeconds = "DBCreateCommandTimeoutSeconds" ;
        /// <summary>INI [CENTRALENV] MaxPoolSize </summary>
        private const string c_MaxPoolSize                 = "MaxPoolSize" ;
        /// <summary>INI [CENTRALENV] CommonDBHost = </summary>
        private const string c_CommonDBHost                = "CommonDBHost" ; 
        /// <summary>INI [CENTRALENV] CommonDBPort = </summary>
        private const string c_CommonDBPort                = "CommonDBPort" ; 
        /// <summary>INI [CENTRALENV] CommonDBName = </summary>
        private const string c_CommonDBName                = "CommonDBName" ; 
        /// <summary>INI [CENTRALENV] CommonDBUser = </summary>
        private const string c_CommonDBUser                = "CommonDBUser" ; 
        /// <summary>INI [CENTRALENV] CommonDBPassword= </summary>
        private const string c_CommonDBPassword            = "CommonDBPassword" ; 
        #endregion

        public int ConnectionTimeoutSeconds       { get; private set ; }
        public int CommandTimeoutSeconds          { get; private set ; }
        public int LongUpdateCommandTimeoutSeconds { get; private set ; }
        public int DBCreateCommandTimeoutSeconds  { get; private set ; }
        public int MaxPoolSize                    { get; private set ; }
        public string CommonDBHost       { get; private set ; }
        public int CommonDBPort          { get; private set ; }
        public string CommonDBName       { get; private set ; }
        public string CommonDBUser       { get; private set ; }
        public string CommonDBPassword   { get; private set ; }

        public INICentralENV_AccessInfo()
        {
            using (INICommonDB_AccessInfo tmpInfo 
                = new INICommonDB_AccessInfo(INICommonDB_AccessInfo.DatabaseIDCode.UCSCommon))
            {
                // The key constant read here is spelled c_ConneectionTimeoutSeconds, but its value
                // is the INI key ConnectionTimeoutSeconds.
                ConnectionTimeoutSeconds = INICentralENV.INIFile[c_ConneectionTimeoutSeconds].GetIntSingleValue(tmpInfo.ConnectionTimeoutSeconds) ;
                CommandTimeoutSeconds    = INICentralENV.INIFile[c_CommandTimeoutSeconds].GetIntSingleValue(tmpInfo.CommandTimeoutSeconds) ;
                // This fallback is the only one that comes from an already-resolved property
                // rather than from the common-DB info. It therefore depends on
                // CommandTimeoutSeconds being assigned first. For example, CommandTimeoutSeconds =
                // 30 from the INI gives a default of 60 here, whatever the common-DB command
                // timeout is.
                LongUpdateCommandTimeoutSeconds = INICentralENV.INIFile[c_LongUpdateCommandTimeoutSeconds].GetIntSingleValue(CommandTimeoutSeconds * 2) ;
                // The INI key is DBCreateCommandTimeoutSeconds, but the fallback comes from the
                // differently named CreateDBTimeoutSeconds of the common-DB info.
                DBCreateCommandTimeoutSeconds  = INICentralENV.INIFile[c_DBCreateCommandTimeoutSeconds].GetIntSingleValue(tmpInfo.CreateDBTimeoutSeconds) ;
                MaxPoolSize              = INICentralENV.INIFile[c_MaxPoolSize].GetIntSingleValue(tmpInfo.MaxPoolSize) ;
                // The host falls back to the common-DB FQDN value.
                CommonDBHost             = INICentralENV.INIFile[c_CommonDBHost].GetStringSingleValue(tmpInfo.FQDN) ; 
                // The port is read as an int, unlike the host, name, user and password, which are
                // read as strings.
                CommonDBPort             = INICentralENV.INIFile[c_CommonDBPort].GetIntSingleValue(tmpInfo.Port) ; 
                CommonDBName             = INICentralENV.INIFile[c_CommonDBName].GetStringSingleValue(tmpInfo.DBName) ; 
                CommonDBUser             = INICentralENV.INIFile[c_CommonDBUser].GetStringSingleValue(tmpInfo.DBUser) ; 
                CommonDBPassword         = INICentralENV.INIFile[c_CommonDBPassword].GetStringSingleValue(tmpInfo.DBPassword) ; 
            }
        }
    }
}
