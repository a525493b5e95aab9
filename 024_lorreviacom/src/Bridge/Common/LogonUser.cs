/*
 * Logs a Windows account on with the batch logon type through Native.LogonUser and keeps the
 * token, optionally with a loaded user profile and an environment block. The constructor only
 * stores credentials and flags and hands doRelease to the base class through AddRelease; Logon
 * does the work and must run before the handle fields hold anything. When a step fails, what was
 * acquired is released. A Win32Exception is kept in the Win32Exception property, and Logon returns
 * false. doRelease frees the profile and environment before closing the token they were made from.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace lorrevia.com.Bridge.Common {

    /// <summary>
    /// Logon user on Windows.
    /// </summary>
    public class LogonUser : DisposeBase {

        public string UserName { get; private set; }

        public string Password { get; private set; }

        public string Domain { get; private set; }

        /// <summary>
        /// LoadUserProfile flag.
        /// </summary>
        public bool LoadUserProfile { get; private set; }

        /// <summary>
        /// LoadEnvironments flag.
        /// </summary>
        public bool LoadEnvironments { get; private set; }

        /// <summary>
        /// Internal so other code in the assembly can use the token, profile and environment;
        /// IntPtr.Zero means not acquired.
        /// </summary>
        internal IntPtr m_UserToken = IntPtr.Zero;
        internal IntPtr m_UserProfile = IntPtr.Zero;
        internal IntPtr m_Environment = IntPtr.Zero;
        /// <summary>
        /// Set to CREATE_UNICODE_ENVIRONMENT only while an environment block exists, and reset to 0
        /// when the block is destroyed.
        /// </summary>
        internal UInt32 m_CreationFlags = 0x0;

        private const int c_LOGON32_LOGON_BATCH = 4;

        public Win32Exception Win32Exception { get; private set; }

        public LogonUser(string inUserName, string inPassword, string inDomain, bool inLoadUserProfile)
            : this(inUserName, inPassword, inDomain, inLoadUserProfile, false) {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inUserName"></param>
        /// <param name="inPassword"></param>
        /// <param name="inDomain"></param>
        /// <param name="inLoadUserProfile"></param>
        /// <param name="inLoadEnvironments"></param>
        public LogonUser(string inUserName, string inPassword, string inDomain, bool inLoadUserProfile, bool inLoadEnvironments) {
            this.AddRelease(this.doRelease);

            this.UserName = inUserName;
            this.Password = inPassword;
            this.Domain = inDomain;

            this.LoadUserProfile = inLoadUserProfile;
            this.LoadEnvironments = inLoadEnvironments;
        }

        public bool Logon() {


            try {
                IntPtr lUserToken = IntPtr.Zero;

                // The token goes into a local first, so m_UserToken is only set after a successful
                // logon.
                if ( !Native.LogonUser(this.UserName, this.Domain, this.Password,
                                    c_LOGON32_LOGON_BATCH,
                                    Native.LOGON32_PROVIDER_DEFAULT,
                                    ref lUserToken)) {

                    doRelease();
                    Native.ThrowLastError();
                }

                this.m_UserToken = lUserToken;

                if ( this.LoadUserProfile )
                    this.doLoadUserProfile();

                if ( this.LoadEnvironments )
                    this.doCreateEnvironmentBlock();

                return true;
            } catch ( Win32Exception e ) {
                // A Win32Exception is stored instead of thrown, so callers check the return value
                // and read this property; other exceptions are rethrown.
                this.Win32Exception = e;
                return false;
            } catch { 
                throw;
            }
        }

        private void doRelease() {

            // The profile and environment are only created after a token exists, so with no token
            // there is nothing to free.
            if ( this.m_UserToken == IntPtr.Zero )
                return;

            // The profile is unloaded while the token is still open, since UnloadUserProfile takes
            // the token.
            if ( this.m_UserProfile != IntPtr.Zero ) {
                if ( !Native.UnloadUserProfile(this.m_UserToken, this.m_UserProfile) )
                    Native.ThrowLastError();
                this.m_UserProfile = IntPtr.Zero;
            }

            if ( this.m_Environment != IntPtr.Zero ) {
                if ( !Native.DestroyEnvironmentBlock(this.m_Environment) )
                    Native.ThrowLastError();
                this.m_Environment = IntPtr.Zero;
                this.m_CreationFlags = 0;
            }

            Native.CloseHandle(this.m_UserToken);
            this.m_UserToken = IntPtr.Zero;
        }

        private void doLoadUserProfile() {

            Native.PROFILEINFO lProfileInfo = new Native.PROFILEINFO();
            // Win32 requires dwSize to hold the structure size before the call.
            lProfileInfo.dwSize = Marshal.SizeOf(lProfileInfo);
            lProfileInfo.lpUserName = this.UserName;

            // On failure the token is closed before throwing, so Logon returns false with nothing
            // held.
            if ( !Native.LoadUserProfile(this.m_UserToken, ref lProfileInfo) ) {
                doRelease();
                Native.ThrowLastError();
            }
            m_UserProfile = lProfileInfo.hProfile;
        }

        private void doCreateEnvironmentBlock() {

            // false asks CreateEnvironmentBlock for the user's own environment without inheriting
            // the current process's variables.
            if ( !Native.CreateEnvironmentBlock(out m_Environment, m_UserToken, false) ) {
                doRelease();
                Native.ThrowLastError();
            }
            m_CreationFlags = Native.CREATE_UNICODE_ENVIRONMENT;
        }
    }
}
