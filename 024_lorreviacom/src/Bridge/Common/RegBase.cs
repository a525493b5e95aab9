/*
 * Builds a registry path under Software and Bridge from a system code and a module code, then
 * opens that key under HKEY_CURRENT_USER or HKEY_LOCAL_MACHINE for derived classes to read or
 * write. The constructors only store the hive, the two codes and the write flag. The key is opened
 * on the first read of RegistryKey and kept in m_RegistryKey. The release routine registered with
 * DisposeBase closes it and clears the field. The path is recomputed on each read of Path, but the
 * cached key is not reopened unless the field has been cleared.
 */
using Microsoft.Win32;
using System.Text;

namespace lorrevia.com.Bridge.Common {
    /// <summary>Ｂｒｉｄｇｅのレジストリを操作する基底クラス</summary>
    public class RegBase : DisposeBase {
        /// <summary>
        /// Selects the hive opened by the RegistryKey getter: Machine maps to Registry.LocalMachine
        /// and User maps to Registry.CurrentUser.
        /// </summary>
        public enum RegTypeCode {
            /// <summary>Ｌｏｃａｌ　Ｍａｃｈｉｎｅのレジストリ</summary>
            Machine,
            /// <summary>Ｃｕｒｒｅｎｔ　Ｕｓｅｒのレジストリ</summary>
            User
        }
        /// <summary>操作するレジストリの種別</summary>
        private RegTypeCode m_RegType;
        /// <summary>操作するレジストリのシステムＣＤ</summary>
        private string m_SystemCD;
        /// <summary>操作するレジストリのモジュールＣＤ</summary>
        private string m_ModuleCD;
        /// <summary>フルアクセス権無しでもＬＯＣＡＬ－ＭＡＣＨＩＮＥにフルアクセスするか否かの値</summary>
        private bool m_UseWrite;
        /// <summary>操作するレジストリのキー（パス）</summary>
        private RegistryKey m_RegistryKey;

        // + + + + + プロパティ + + + + +

        /// <summary>操作するレジストリの種別</summary>
        public RegTypeCode RegType {
            get {
                return m_RegType;
            }
        }

        /// <summary>操作するレジストリのシステムＣＤ</summary>
        public string SystemCD {
            get {
                return m_SystemCD;
            }
        }

        /// <summary>操作するレジストリのモジュールＣＤ</summary>
        public string ModuleCD {
            get {
                return m_ModuleCD;
            }
        }

        /// <summary>フルアクセス権が軽いアカウントでのみ使用する値、フルアクセス権の場合は何の効果も無い</summary>
        public bool UseWrite {
            get {
                return m_UseWrite;
            }
        }

        /// <summary>操作するレジストリのパス</summary>
        public string Path {
            // The result has two, three or four segments joined by Constants.RegistrySeparator.
            // For example, SystemCD "ABC" with ModuleCD "M1" gives Software, Bridge, ABC, M1.
            // SystemCD "ABC" with an empty ModuleCD gives Software, Bridge, ABC.
            get {
                // 値が変わる可能性がある為、その都度作成

                // ---------- ---------- ---------- ----------
                StringBuilder wStringBuilder = new StringBuilder();

                // ---------- ---------- ---------- ----------
                wStringBuilder.Append("Software");
                wStringBuilder.Append( Constants.RegistrySeparator );
                wStringBuilder.Append("Bridge");

                // ---------- ---------- ---------- ----------
                // システムＣＤが指定されている場合
                if ( m_SystemCD.Length != 0 ) {
                    wStringBuilder.Append( Constants.RegistrySeparator );
                    // The segment is not always the raw code, because GetSystemCD swaps the shared
                    // Bridge system code for a fixed folder name.
                    wStringBuilder.Append( GetSystemCD() );

                    // ---------- ---------- ----------
                    // モジュールＣＤが指定されている場合
                    if (m_ModuleCD.Length != 0) {
                        wStringBuilder.Append( Constants.RegistrySeparator );
                        wStringBuilder.Append(m_ModuleCD);
                    }
                }

                // ---------- ---------- ---------- ----------
                // Ｂｒｉｄｇｅ共通の場合
                return wStringBuilder.ToString();
            }
        }

        /// <summary>操作するレジストリのキー（パス）</summary>
        protected RegistryKey RegistryKey {
            get {
                // The key is opened only once and reused until doRelease clears it. Later changes
                // to Path therefore do not affect an already opened key.
                if ( m_RegistryKey == null ) {
                    switch ( m_RegType ) {
                        // ---------- ---------- ----------
                        // Ｕｓｅｒへの接続
                        case RegTypeCode.User:
                            // CreateSubKey opens the key if it exists and creates it otherwise,
                            // returning it writable, so the current-user branch can always write.
                            m_RegistryKey = Registry.CurrentUser.CreateSubKey(Path);
                            if (m_RegistryKey == null) {
                                throw new UserException("RegistryKey is null");
                            }
                            // In the Machine branch, a true UseWrite uses CreateSubKey, which
                            // needs write access to HKEY_LOCAL_MACHINE. Otherwise OpenSubKey opens
                            // the key read-only.
                            break;
                        // ---------- ---------- ----------
                        // Machineへの接続
                        case RegTypeCode.Machine:
                            // ---------- ----------
                            if (m_UseWrite) {
                                // Writeを使用する場合（フルアクセス権を持つアカウントが必要）
                                m_RegistryKey = Registry.LocalMachine.CreateSubKey(Path);
                            }
                            else {
                                // Writeを使用しない場合（フルアクセス権が無くても使用可能）
                                m_RegistryKey = Registry.LocalMachine.OpenSubKey(Path);
                            }
                            break;
                    }
                }
                // In the Machine read-only case OpenSubKey returns null when the key does not
                // exist, and no exception is raised. Callers can therefore receive null, and
                // because the cache is still null, the next read tries to open the key again.
                return m_RegistryKey;
            }
        }
        /// <summary>ＳｙｓｔｅｍＣＤに応じたパスを返す</summary>
        /// <returns>ＳｙｓｔｅｍＣＤを含んだパス</returns>
        private string GetSystemCD() {
            // ---------- ---------- ---------- ----------
            // ＣｏｍｍｏｎＶａｌｕｅｓパターン
            if ( m_SystemCD == BRGEnvironments.BridgeSystemCD ) {
                // Requests for the shared Bridge system code are stored under this folder instead
                // of under a folder named after the code.
                return "CommonValues";
            }

            // ---------- ---------- ---------- ----------
            // ＳＣＳＴＳＣＤパターン
            return m_SystemCD;
        }

        /// <summary>
        /// レジストリを使用しないので特に使用することが無いコンストラクタ
        /// </summary>
        /// <param name="inRegType">使用するレジストリの種類</param>
        public RegBase(RegTypeCode inRegType)
            : this(inRegType, string.Empty, string.Empty, false) { }

        /// <summary>ＨＫＥＹ＿ＣＵＲＲＥＮＴ＿ＵＳＥＲ、又は、ＨＫＥＹ＿ＬＯＣＡＬ＿ＭＡＣＨＩＮＥに接続しレジストリを操作する為の基底となるコンストラクタ</summary>
        /// <param name="inRegType">使用するレジストリの種類</param>
        /// <param name="inSystemCD">使用するレジストリのシステムＣＤ</param>
        public RegBase(RegTypeCode inRegType, string inSystemCD)
            : this(inRegType, inSystemCD, string.Empty, false) { }

        /// <summary>ＨＫＥＹ＿ＣＵＲＲＥＮＴ＿ＵＳＥＲ、又は、ＨＫＥＹ＿ＬＯＣＡＬ＿ＭＡＣＨＩＮＥに接続しレジストリを操作する為の基底となるコンストラクタ</summary>
        /// <param name="inRegType">使用するレジストリの種類</param>
        /// <param name="inSystemCD">使用するレジストリのシステムＣＤ</param>
        /// <param name="inModuleCD">使用するレジストリのモジュールＣＤ</param>
        public RegBase(RegTypeCode inRegType, string inSystemCD, string inModuleCD)
            : this(inRegType, inSystemCD, inModuleCD, false) { }

        /// <summary>ＨＫＥＹ＿ＣＵＲＲＥＮＴ＿ＵＳＥＲ、又は、ＨＫＥＹ＿ＬＯＣＡＬ＿ＭＡＣＨＩＮＥに接続しレジストリを操作する為の基底となるコンストラクタ</summary>
        /// <param name="inRegType">使用するレジストリの種類</param>
        /// <param name="inUseWrite">フルアクセス権無しでもＬＯＣＡＬ－ＭＡＣＨＩＮＥにフルアクセスするか否かの値</param>
        public RegBase(RegTypeCode inRegType, bool inUseWrite)
            : this(inRegType, string.Empty, string.Empty, inUseWrite) { }

        /// <summary>ＨＫＥＹ＿ＣＵＲＲＥＮＴ＿ＵＳＥＲ、又は、ＨＫＥＹ＿ＬＯＣＡＬ＿ＭＡＣＨＩＮＥに接続しレジストリを操作する為の基底となるコンストラクタ</summary>
        /// <param name="inRegType">使用するレジストリの種類</param>
        /// <param name="inSystemCD">使用するレジストリのシステムＣＤ</param>
        /// <param name="inUseWrite">フルアクセス権無しでもＬＯＣＡＬ－ＭＡＣＨＩＮＥにフルアクセスするか否かの値</param>
        public RegBase(RegTypeCode inRegType, string inSystemCD, bool inUseWrite)
            : this(inRegType, inSystemCD, string.Empty, inUseWrite) { }

        /// <summary>ＨＫＥＹ＿ＣＵＲＲＥＮＴ＿ＵＳＥＲ、又は、ＨＫＥＹ＿ＬＯＣＡＬ＿ＭＡＣＨＩＮＥに接続しレジストリを操作する為の基底となるコンストラクタ</summary>
        /// <param name="inRegType">使用するレジストリの種類</param>
        /// <param name="inSystemCD">使用するレジストリのシステムＣＤ</param>
        /// <param name="inModuleCD">使用するレジストリのモジュールＣＤ</param>
        /// <param name="inUseWrite">フルアクセス権無しでもＬＯＣＡＬ－ＭＡＣＨＩＮＥにフルアクセスするか否かの値</param>
        public RegBase(RegTypeCode inRegType, string inSystemCD, string inModuleCD, bool inUseWrite) {
            // ---------- ---------- ---------- ----------
            // DisposeBaseへの登録
            AddRelease(new ReleaseMethod(doRelease));

            // ---------- ---------- ---------- ----------
            // プロパティの初期化
            m_RegType = inRegType;
            // The codes are stored without checks. A null code only fails later, when Path reads
            // its Length.
            m_SystemCD = inSystemCD;
            m_ModuleCD = inModuleCD;
            m_UseWrite = inUseWrite;
        }

        /// <summary>Ｂｒｉｄｇｅのレジストリを操作する基底クラスの解放</summary>
        private void doRelease() {
            // Closing the handle and then clearing the field means a later read of RegistryKey
            // opens a new handle rather than returning a closed one.
            if ( m_RegistryKey != null ) {
                m_RegistryKey.Close();
                m_RegistryKey = null;
            }
        }

    }
}
