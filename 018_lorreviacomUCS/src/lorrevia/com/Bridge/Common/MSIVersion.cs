/*
 * Reads the ProductVersion property from a Windows Installer package and checks it against an
 * expected major, minor and build. GetProductVersionString queries the package's Property table.
 * On any failure it keeps the exception in Exception and returns false instead of throwing.
 * CheckProductVersion builds on it by splitting the string into three non-negative numbers and
 * comparing each in turn.
 */
namespace lorrevia.com.Bridge.Common
{
    using System;
    using WindowsInstaller;

    public class MSIVersion
    {
        public string ProductVersionString { get; private set; }
        public int Major { get; private set; }
        public int Minor { get; private set; }
        public int Build { get; private set; }
        public Exception Exception { get; private set; }
        public enum CheckProductVersionResultCode : int
        {
            OK = 100,
            ProductVersionGetError = 200,
            ProductVersionFormatError = 210,
            VersionUnmatch = 300,
        }

        public bool GetProductVersionString(string inFilePath)
        {
            try
            {
                Installer l_Installer = ((WindowsInstaller.Installer)(new Installer()));
                Database l_Database = l_Installer.OpenDatabase(inFilePath, MsiOpenDatabaseMode.msiOpenDatabaseModeReadOnly);
                View l_View = l_Database.OpenView("SELECT Value FROM Property WHERE Property='ProductVersion'");
                l_View.Execute(null);
                Record l_Record = l_View.Fetch();
                // No row means the package has no ProductVersion; the UserException thrown here is
                // caught below and kept in Exception.
                if (l_Record == null)
                {
                    throw new UserException("WindowsInstallder Fetch Error");
                }
                try
                {
                    ProductVersionString = l_Record.get_StringData(1).Trim();
                }
                catch (Exception)
                {
                    throw new UserException("WindowsInstallder StringData Error");
                }
                return true;
            }
            catch (Exception e)
            {
                Exception = e;
                return false;
            }
        }
        public CheckProductVersionResultCode CheckProductVersion(string inFilePath, int inMajor, int inMinor, int inBuild)
        {
            if (GetProductVersionString(inFilePath) == false)
            {
                return CheckProductVersionResultCode.ProductVersionGetError;
            }
            var l_Versions = ProductVersionString.Split(new char[] { '.' });
            if (l_Versions.Length != 3)
            {
                return CheckProductVersionResultCode.ProductVersionFormatError;
            }
            Major = doTryParse(l_Versions[0]);
            if (Major < 0)
            {
                return CheckProductVersionResultCode.ProductVersionFormatError;
            }
            Minor = doTryParse(l_Versions[1]);
            if (Minor < 0)
            {
                return CheckProductVersionResultCode.ProductVersionFormatError;
            }
            Build = doTryParse(l_Versions[2]);
            if (Build < 0)
            {
                return CheckProductVersionResultCode.ProductVersionFormatError;
            }


            // Parts are compared as integers, so 1.02.3 matches an expected 1, 2, 3.
            if (Major != inMajor)
            {
                return CheckProductVersionResultCode.VersionUnmatch;
            }
            if (Minor != inMinor)
            {
                return CheckProductVersionResultCode.VersionUnmatch;
            }
            if (Build != inBuild)
            {
                return CheckProductVersionResultCode.VersionUnmatch;
            }
            return CheckProductVersionResultCode.OK;
        }
        /// <summary>
        /// Trims the text, then returns -1 if it is not an int or is negative, so callers can treat
        /// any negative result as the one failure signal.
        /// </summary>
        private int doTryParse(string inString)
        {
            int l_Ret;
            if (int.TryParse(inString.Trim(), out l_Ret) == false)
            {
                return -1;
            }
            if (l_Ret < 0)
            {
                return -1;
            }
            return l_Ret;
        }
    }
}
