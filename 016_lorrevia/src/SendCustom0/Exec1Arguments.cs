/*
 * Validates the command-line switches of the custom send and keeps the accepted values as
 * read-only properties for Exec1. The constructor reads every switch and then calls one check
 * method per value; each check returns either the normalised value or a default, or throws
 * ErrorException with a resource message. The calls must keep their order: the watch name and the
 * three values read CustomStatus, the minimum and maximum read CustomValue_Average, and key 1 and
 * key 4 default to the order name and the key string. An optional -df INI file supplies the owner
 * and node identifiers after it is matched against the agent settings.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;
using System.Collections.Generic;
using System.IO;

namespace SendCustom0
{
    /// <summary>
    /// 引数チェック
    /// </summary>
    public class Exec1Arguments
    {
        // カスタム順序名 カスタムキー文字列 カスタム値文字列
        public Exec1 Exec1 { get; private set; }   // フレームワーク本体
        public string CustomOrderName { get; private set; } // カスタム順序名
        public string CustomKeyString { get; private set; } // カスタムキー文字列
        public string CustomValueString { get; private set; } // カスタム値文字列

        public string CustomKey1 { get; private set; }        // カスタムキー１
        public string CustomKey2 { get; private set; }        // カスタムキー２
        public string CustomKey3 { get; private set; }        // カスタムキー３
        public string CustomKey4 { get; private set; }        // カスタムキー４
        public string CustomKey5 { get; private set; }        // カスタムキー５

        // カスタムステータス カスタム監視名 カスタム値
        public MNTCustomBase.CustomStatusCode CustomStatus { get; private set; }      // ステータス
        public string CustomWatchCD { get; private set; }     // 監視名
        /// <summary>
        /// 0 when -s is given, because -v is then forbidden.
        /// </summary>
        public float CustomValue_Average { get; private set; }   // 観測値（平均）
        public float CustomValue_Minimum { get; private set; }   // 観測値（最小）
        public float CustomValue_Maximum { get; private set; }   // 観測値（最大）

        // INIファイル
        public string OwnerID { get; private set; }
        /// <summary>
        /// OwnerID, OwnerCD and NodeID are null unless -df names an INI file that passes
        /// doCheckINIDownload.
        /// </summary>
        public string OwnerCD { get; private set; }
        public string NodeID { get; private set; }


        // ----------メッセージID定義----------

        /// <summary>
        /// 対象のキーワードを指定してください
        /// （%s1%）
        /// </summary>
        private const string c_C860 = "C860";

        /// <summary>
        /// コマンド引数（%s1%）に指定された文字列が不正です
        /// </summary>
        private const string c_C861 = "C861";

        /// <summary>
        /// %xxxxxxxxxxxxxxxx%はカスタムステータスに値が指定されていないと使用できません
        /// </summary>
        private const string c_C862 = "C862";

        /// <summary>
        /// 対象INIファイル設定値(%s1%)は対象INIファイルと一致しません
        /// </summary>
        private const string c_C863 = "C863";

        /// <summary>
        /// 対象INIファイル(%s1%)がありません
        /// </summary>
        private const string c_C864 = "C864";

        /// <summary>
        /// マルチインスタンスモードでは実行できません
        /// </summary>
        private const string c_C865 = "C865";

        /// <summary>
        /// カスタム監視が０です
        /// </summary>
        private const string c_C866 = "C866";


        /// <summary>
        /// 引数をチェックします
        /// </summary>
        /// <param name="inExec1">アプリケーション本体</param>
        /// <returns>チェックされた引数クラスの値</returns>
        public Exec1Arguments(Exec1 inExec1)
        {
            // Stored first because every check builds its error text through Exec1.MyResource.
            Exec1 = inExec1;

            // Runs before any switch is read, so if it fails no argument is examined.
            CommandEnvironments.Check_Custom(this.Exec1.MyResource);

            // 値の取得
            EXEArguments thisEXEArgments = new EXEArguments(new Dictionary<string, string>()
            {
                { "-on", string.Empty },
                { "-ks", string.Empty },
                { "-vs", string.Empty },
                { "-k1", string.Empty },
                { "-k2", string.Empty },
                { "-k3", string.Empty },
                { "-k4", string.Empty },
                { "-k5", string.Empty },
                { "-s", string.Empty },
                { "-cd", string.Empty },
                { "-v", string.Empty },
                { "-vmin", string.Empty },
                { "-vmax", string.Empty },
                { "-df", string.Empty },
            });

            // 値のチェック
            this.CustomOrderName = doCheckCustomOrderName("-on", thisEXEArgments["-on"]);
            // From here on the order matters, because later checks read properties set by earlier
            // ones.
            this.CustomKeyString = doCheckCustomKeyString("-ks", thisEXEArgments["-ks"]);
            this.CustomValueString = doCheckCustomValueString("-vs", thisEXEArgments["-vs"]);

            // An absent -k1 falls back to the checked order name, and -k4 falls back to the key
            // string, which is itself empty when -ks is absent; keys 2, 3 and 5 default to empty.
            this.CustomKey1 = doCheckCustomKey("-k1", thisEXEArgments["-k1"], this.CustomOrderName);
            this.CustomKey2 = doCheckCustomKey("-k2", thisEXEArgments["-k2"], string.Empty);
            this.CustomKey3 = doCheckCustomKey("-k3", thisEXEArgments["-k3"], string.Empty);
            this.CustomKey4 = doCheckCustomKey("-k4", thisEXEArgments["-k4"], this.CustomKeyString);
            this.CustomKey5 = doCheckCustomKey("-k5", thisEXEArgments["-k5"], string.Empty);

            // CustomStatus must be set before the watch name and value checks, which branch on
            // whether it is Unknown.
            this.CustomStatus = doCheckCustomStatus("-s", thisEXEArgments["-s"]);
            this.CustomWatchCD = doCheckCustomWatchCD("-cd", thisEXEArgments["-cd"]);

            // The average comes before the minimum and maximum because both default to it and are
            // bounded by it.
            this.CustomValue_Average = doCheckCustomValue_Average("-v", thisEXEArgments["-v"]);
            this.CustomValue_Minimum = doCheckCustomValue_Minimum("-vmin", thisEXEArgments["-vmin"]);
            this.CustomValue_Maximum = doCheckCustomValue_Maximum("-vmax", thisEXEArgments["-vmax"]);

            // Sets OwnerID, OwnerCD and NodeID as a side effect instead of returning a value.
            doCheckINIDownload("-df", thisEXEArgments["-df"]);
        }

        /// <summary>
        /// カスタム順序名をチェックします
        /// </summary>
        /// <param name="inKeyword">キーワード</param>
        /// <param name="inCustomOrderName">カスタム順序名</param>
        /// <returns>チェックされたカスタム順序名</returns>
        private string doCheckCustomOrderName(string inKeyword, string inCustomOrderName)
        {
            // 値をチェック
            if (string.IsNullOrEmpty(inCustomOrderName))
            {
                // 32:対象のキーワードを指定してください
                throw new ErrorException(Exec1.MyResource.GetMessage(c_C860, inKeyword));
            }
            string thisResult;
            // The order name is mandatory: empty input throws C860 and input that
            // Code_CustomOrderName rejects throws C861; the value returned is the checker's out
            // value, not necessarily the raw input.
            if (Code_CustomOrderName.Check(inCustomOrderName, out thisResult) != Code_CustomOrderName.CheckResultCode.OK)
            {
                // 33:コマンド引数（%s1%）に指定された文字列が不正です
                throw new ErrorException(Exec1.MyResource.GetMessage(c_C861, inKeyword));
            }

            return thisResult;
        }

        /// <summary>
        /// カスタムキー文字列をチェックします
        /// </summary>
        /// <param name="inKeyword">キーワード</param>
        /// <param name="inCustomKeyString">カスタムキー文字列</param>
        /// <returns>チェックされたカスタムキー文字列</returns>
        private string doCheckCustomKeyString(string inKeyword, string inCustomKeyString)
        {
            // An absent -ks gives an empty string, which also becomes the default for key 4.
            if (string.IsNullOrEmpty(inCustomKeyString))
            {
                // 任意指定なので、存在しなくてもよい
                return string.Empty;
            }
            else
            {
                // 値をチェック
                string thisResult;
                if (Code_CustomKeyString.Check(inCustomKeyString, out thisResult) != Code_CustomKeyString.CheckResultCode.OK)
                {
                    // 33:コマンド引数（%s1%）に指定された文字列が不正です
                    throw new ErrorException(Exec1.MyResource.GetMessage(c_C861, inKeyword));
                }
                return thisResult;
            }
        }

        /// <summary>
        /// カスタム値文字列をチェックします
        /// </summary>
        /// <param name="inKeyword">キーワード</param>
        /// <param name="inCustomValueString">カスタム値文字列</param>
        /// <returns>チェックされたカスタム値文字列</returns>
        private string doCheckCustomValueString(string inKeyword, string inCustomValueString)
        {
            // An absent -vs gives an empty string; otherwise the checker's out value is returned.
            if (string.IsNullOrEmpty(inCustomValueString))
            {
                // 任意指定なので、存在しなくてもよい
                return string.Empty;
            }
            else
            {
                // 値をチェック
                string thisResult;
                if (Code_CustomValueString.Check(inCustomValueString, out thisResult) != Code_CustomValueString.CheckResultCode.OK)
                {
                    // 33:コマンド引数（%s1%）に指定された文字列が不正です
                    throw new ErrorException(Exec1.MyResource.GetMessage(c_C861, inKeyword));
                }
                return thisResult;
            }
        }

        /// <summary>
        /// カスタムステータスをチェックします
        /// </summary>
        /// <param name="inKeyword">キーワード</param>
        /// <param name="inCustomStatus">カスタムステータス</param>
        /// <returns>チェックされたカスタムステータス</returns>
        private MNTCustomBase.CustomStatusCode doCheckCustomStatus(string inKeyword, string inCustomStatus)
        {
            // An absent -s maps to Unknown, which the later checks read as "no status given" and
            // which then makes -cd and -v required.
            if (string.IsNullOrEmpty(inCustomStatus))
            {
                // 値が指定されていないときは Unknown
                return MNTCustomBase.CustomStatusCode.Unknown;
            }
            else
            {
                MNTCustomBase.CustomStatusCode thisResult;
                // Parsing ignores case; text that names no member throws C861.
                if (EnumMethod.TryParse(inCustomStatus, true, out thisResult) == false)
                {
                    // 33:コマンド引数（%s1%）に指定された文字列が不正です
                    throw new ErrorException(Exec1.MyResource.GetMessage(c_C861, inKeyword));
                }
                // An explicit Unknown is rejected too, so Unknown only comes from an absent
                // switch.
                if(thisResult == MNTCustomBase.CustomStatusCode.Unknown)
                {
                    // 33:コマンド引数（%s1%）に指定された文字列が不正です
                    throw new ErrorException(Exec1.MyResource.GetMessage(c_C861, inKeyword));
                }
                return thisResult;
            }
        }

        /// <summary>
        /// カスタム監視名をチェックします
        /// </summary>
        /// <param name="inKeyword">キーワード</param>
        /// <param name="inCustomWatchCD">カスタム監視名</param>
        /// <returns>チェックされたカスタム監視名</returns>
        private string doCheckCustomWatchCD(string inKeyword, string inCustomWatchCD)
        {
            // The watch name and the status exclude each other: with no status, -cd is required
            // (C860); with a status, -cd must be absent (C862) and the name is empty.
            if (string.IsNullOrEmpty(inCustomWatchCD))
            {
                // 値が指定されていないときは Unknown もしくは エラー
                if (this.CustomStatus == MNTCustomBase.CustomStatusCode.Unknown)
                {
                    // 32:対象のキーワードを指定してください
                    throw new ErrorException(Exec1.MyResource.GetMessage(c_C860, inKeyword));
                }
                return string.Empty;
            }
            else
            {
                if(this.CustomStatus != MNTCustomBase.CustomStatusCode.Unknown)
                {
                    // 34:%xxxxxxxxxxxxxxxx%はカスタムステータスに値が指定されていないと使用できません
                    throw new ErrorException(Exec1.MyResource.GetMessage(c_C862, inKeyword));
                }

                string thisResult;
                if (Code_CustomWatchCD.Check(inCustomWatchCD, out thisResult) != Code_CustomWatchCD.CheckResultCode.OK)
                {
                    // 33:コマンド引数（%s1%）に指定された文字列が不正です
                    throw new ErrorException(Exec1.MyResource.GetMessage(c_C861, inKeyword));
                }

                return thisResult;
            }
        }

        /// <summary>
        /// カスタム値（平均）をチェックします
        /// </summary>
        /// <param name="inKeyword">キーワード</param>
        /// <param name="inCustomValue">カスタム値（平均）</param>
        /// <returns>チェックされたカスタム値（平均）</returns>
        private float doCheckCustomValue_Average(string inKeyword, string inCustomValue)
        {
            // Same rule as the watch name: without a status -v is required, and with a status -v
            // is forbidden and the average is 0.
            if (string.IsNullOrEmpty(inCustomValue))
            {
                // 値が指定されていないときは Unknown もしくは エラー
                if (this.CustomStatus == MNTCustomBase.CustomStatusCode.Unknown)
                {
                    // 32:対象のキーワードを指定してください
                    throw new ErrorException(Exec1.MyResource.GetMessage(c_C860, inKeyword));
                }
                return 0.0f;
            }
            else
            {
                if (this.CustomStatus != MNTCustomBase.CustomStatusCode.Unknown)
                {
                    // 34:%xxxxxxxxxxxxxxxx%はカスタムステータスに値が指定されていないと使用できません
                    throw new ErrorException(Exec1.MyResource.GetMessage(c_C862, inKeyword));
                }

                float thisValue;
                // float.TryParse reads the text with the current culture's number format; text it
                // cannot read throws C861.
                if (float.TryParse(inCustomValue, out thisValue) == false)
                {
                    // 33:コマンド引数（%s1%）に指定された文字列が不正です
                    throw new ErrorException(Exec1.MyResource.GetMessage(c_C861, inKeyword));
                }
                return thisValue;
            }
        }

        /// <summary>
        /// カスタム値（最小）をチェックします
        /// </summary>
        /// <param name="inKeyword">キーワード</param>
        /// <param name="inCustomValue">カスタム値（最小）</param>
        /// <returns>チェックされたカスタム値（最小）</returns>
        private float doCheckCustomValue_Minimum(string inKeyword, string inCustomValue)
        {
            // An absent -vmin copies the average, so when a status is given the minimum is also 0.
            if (string.IsNullOrEmpty(inCustomValue))
            {
                // 値が指定されていないときは、平均値と同じ値にする
                return this.CustomValue_Average;
            }
            else
            {
                if (this.CustomStatus != MNTCustomBase.CustomStatusCode.Unknown)
                {
                    // 34:%xxxxxxxxxxxxxxxx%はカスタムステータスに値が指定されていないと使用できません
                    throw new ErrorException(Exec1.MyResource.GetMessage(c_C862, inKeyword));
                }

                float thisValue;
                if (float.TryParse(inCustomValue, out thisValue) == false)
                {
                    // 33:コマンド引数（%s1%）に指定された文字列が不正です
                    throw new ErrorException(Exec1.MyResource.GetMessage(c_C861, inKeyword));
                }

                // The minimum may not exceed the average: with -v 5, a -vmin of 3 passes and a
                // -vmin of 6 throws C862.
                if(thisValue > this.CustomValue_Average)
                {
                    throw new ErrorException(Exec1.MyResource.GetMessage(c_C862, inKeyword));
                }

                return thisValue;
            }
        }

        /// <summary>
        /// カスタム値（最大）をチェックします
        /// </summary>
        /// <param name="inKeyword">キーワード</param>
        /// <param name="inCustomValue">カスタム値（最大）</param>
        /// <returns>チェックされたカスタム値（最大）</returns>
        private float doCheckCustomValue_Maximum(string inKeyword, string inCustomValue)
        {
            // An absent -vmax copies the average, so minimum ≤ average ≤ maximum still holds when
            // neither bound is given.
            if (string.IsNullOrEmpty(inCustomValue))
            {
                // 値が指定されていないときは、平均値と同じ値にする
                return this.CustomValue_Average;
            }
            else
            {
                if (this.CustomStatus != MNTCustomBase.CustomStatusCode.Unknown)
                {
                    // 34:%xxxxxxxxxxxxxxxx%はカスタムステータスに値が指定されていないと使用できません
                    throw new ErrorException(Exec1.MyResource.GetMessage(c_C862, inKeyword));
                }

                float thisValue;
                if (float.TryParse(inCustomValue, out thisValue) == false)
                {
                    // 33:コマンド引数（%s1%）に指定された文字列が不正です
                    throw new ErrorException(Exec1.MyResource.GetMessage(c_C861, inKeyword));
                }

                // The maximum may not be below the average: with -v 5, a -vmax of 8 passes and a
                // -vmax of 4 throws C862.
                if (thisValue < this.CustomValue_Average)
                {
                    throw new ErrorException(Exec1.MyResource.GetMessage(c_C862, inKeyword));
                }

                return thisValue;
            }
        }

        /// <summary>
        /// カスタムキー文字列をチェックします
        /// </summary>
        /// <param name="inKeyword">キーワード</param>
        /// <param name="inCustomKey">カスタムキー文字列</param>
        /// <param name="inDefault">デフォルト値</param>
        /// <returns>チェックされたカスタムキー文字列</returns>
        private string doCheckCustomKey(string inKeyword, string inCustomKey, string inDefault)
        {
            // The caller's default is returned unchanged, without passing through Code_CustomKey.
            if (string.IsNullOrEmpty(inCustomKey))
            {
                return inDefault;
            }
            else
            {
                string thisOutString;
                if (Code_CustomKey.Check(inCustomKey, out thisOutString) != Code_CustomKey.CheckResultCode.OK)
                {
                    // 33:コマンド引数（%s1%）に指定された文字列が不正です
                    throw new ErrorException(Exec1.MyResource.GetMessage(c_C861, inKeyword));
                }

                return thisOutString;
            }
        }

        /// <summary>
        /// INIダウンロードファイルをチェックします
        /// </summary>
        /// <param name="inKeyword">キーワード</param>
        /// <param name="inValue">INIダウンロードファイル</param>
        private void doCheckINIDownload(string inKeyword, string inValue)
        {
            // Without -df the owner and node identifiers stay null and are passed on to MNTCustom0
            // as null.
            if (string.IsNullOrEmpty(inValue))
            {
                OwnerID = null;
                OwnerCD = null;
                NodeID = null;
            }
            else
            {
                // A path that does not name an existing file throws C864 before the INI file is
                // read.
                if (File.Exists(inValue) == false)
                {
                    // 25:対象INIファイル(%s1%)がありません
                    throw new ErrorException(Exec1.MyResource.GetMessage(c_C864));
                }

                // INIファイル
                INIDownload thisINIDownload = new INIDownload(inValue);
                // A differing owner ID is rejected with C863 unless the agent itself is the UCS
                // owner, in which case any owner ID in the file is accepted.
                if (INIAgentENV.OwnerID != thisINIDownload.OwnerID)
                {
                    if (INIAgentENV.IsUCSOwner == false)
                    {
                        // 24:対象INIファイル設定値(%s1%)は対象INIファイルと一致しません
                        throw new ErrorException(Exec1.MyResource.GetMessage(c_C863));
                    }
                }

                // An INI file for a multi-instance node is refused with C865, and one with custom
                // watching turned off is refused with C866.
                if (thisINIDownload.IsMultiInstanceNode)
                {
                    // 27:マルチインスタンスモードでは実行できません
                    throw new ErrorException(Exec1.MyResource.GetMessage(c_C865));
                }

                if (thisINIDownload.UseCustomWatch == false)
                {
                    // 28:カスタム監視が０です
                    throw new ErrorException(Exec1.MyResource.GetMessage(c_C866));
                }

                // Copied only after all three checks pass, so a rejected file never leaves these
                // properties half-filled.
                OwnerID = thisINIDownload.OwnerID;
                OwnerCD = thisINIDownload.OwnerCD;
                NodeID = thisINIDownload.NodeID;
            }
        }
    }
}
