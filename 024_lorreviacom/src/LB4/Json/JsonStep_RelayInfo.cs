/*
 * Converts Step_RelayInfo elements between their JSON form and a compact text form, where each
 * element is written as StepCD, StepCD:code or StepCD:(code,code,...) and elements are joined by
 * commas. GetJsonStep_RelayInfos splits such text with doGetEncodeStrings, builds each element
 * through the EncodeString setter, and then rejects duplicate StepCDs; GetCSVString performs the
 * reverse. Parsing and Check both validate StepCD and replace it with the value that
 * Code_LB4StepCD.Check returns, and they throw JsonCheckException on failure. The duplicate test
 * runs after this replacement and compares case-insensitively, so it also catches StepCDs that
 * differ only in case.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

// 2020.11.19 [ST4改良] No.4 - LB4 API Phase 1
// 2021.02.26 [WD4S-10213] 大文字小文字区別なく、StepCD は重複不可とする。

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// [JSON出力元] APIコール元のStepに次に遷移すべきStep CDと、そのStep CDに遷移する条件となるReturn CD(複数指定可)の情報を提供するJSONデータ構成【エレメント(親配列要素)】
    /// [JSON出力:親] /api/Task/GetIDs, /api/Task/Get, /api/Task/GetByID <- JsonTask_Step_Instance.Step_SelectInfos[], /api/Task/GetTransportIDs, /api/Task/GetTransport <- JsonTask_Detail.Step_SelectInfos[]
    /// [JSON出力:子] /api/Task/GetIDs, /api/Task/Get, /api/Task/GetByID, /api/Task/GetTransportIDs, /api/Task/GetTransport JsonStep_RelayInfo[] 
    /// </summary>
    [DataContract]
    public class JsonStep_RelayInfo : JsonBase
    {
        /// <summary>
        /// Add Graph Edge結果のSelectReturnCDsをCSVカラム文字列で渡す場合、カンマで区切られた一つの文字列内で、
        /// Step_RelayInfoのエレメント(親配列要素)のStepCDとSelectReturnCDsのセパレータとして使う文字
        /// </summary>
        public const string c_Separator = ":";


        #region #staticメソッドの実装(c_Separator使用関連)

        /// <summary>
        /// StepCD:SelectReturnCDsの文字列(制約文字)を引数で与えた個数の要素を持つ配列構造に変換
        /// </summary>
        /// <param name="inCSVString">私達がAdd Graph Edge結果のSelectReturnCDをCSVカラム文字列にしたときに分割に使われるカンマ","を含んだ文字列。StepCD内のカンマは制約文字列で表現されて来るので、カンマ単位の分割結果を集約したSelectReturnCDを再構成する。</param>
        /// <returns></returns>
        public static JsonStep_RelayInfo[] GetJsonStep_RelayInfos(string inCSVString)
        {
            // Elements are collected in input order; the duplicate check at the end sorts them.
            List<JsonStep_RelayInfo> anInstance = new List<JsonStep_RelayInfo>();

            // The text is split on top-level commas only, so "A:1,B:(2,3)" yields "A:1" and
            // "B:(2,3)" rather than three pieces.
            foreach (string something in doGetEncodeStrings(inCSVString))
            {
                string aString = something.Trim();
                // Blank pieces are skipped, so an empty input, a trailing comma or ", ," yields no
                // element instead of an invalid StepCD.
                if (aString.Length == 0) continue;
                // Each piece is parsed by the constructor's EncodeString setter, which can throw
                // JsonCheckException for a bad StepCD or return code list.
                anInstance.Add(new JsonStep_RelayInfo(aString));
            }

            JsonStep_RelayInfo[] anInstanceArray = anInstance.ToArray();
            // The array is sorted in place by StepCD here, so callers receive it in StepCD order
            // and not in input order.
            CheckJsonStep_RelayInfos_Duplicate(anInstanceArray);
            return anInstanceArray;
        }

        /// <summary>
        /// inCSVStringをカラム文字列に見せかけて分割し、制約文字列を考慮して戻す
        /// </summary>
        /// <param name="inCSVString"></param>
        /// <returns></returns>
        private static string[] doGetEncodeStrings(string inCSVString)
        {
            List<string> aList = new List<string>();
            StringBuilder aSB = new StringBuilder();
            // Set while inside a parenthesised return code list. Nesting is not counted, so the
            // first ')' ends the list.
            bool inArgment = false;

            for (int i = 0; i < inCSVString.Length; i++)
            {
                if (inArgment)
                {
                    // The closing ')' itself is still appended below, which keeps "(2,3)" intact
                    // for the setter to strip.
                    if (inCSVString[i] == ')') inArgment = false;
                }
                else
                {
                    // Only commas outside parentheses end a piece, and the comma itself is
                    // dropped.
                    if (inCSVString[i] == ',')
                    {
                        aList.Add(aSB.ToString());
                        aSB = new StringBuilder();
                        continue;
                    }
                    else if (inCSVString[i] == '(')
                    {
                        inArgment = true;
                    }
                }
                // Every character except a top-level comma is copied, parentheses included.
                aSB.Append(inCSVString[i]);
            }

            // The last piece is added even when it is empty, so "" returns one empty string and
            // "A," returns "A" and "". The caller drops these by trimming and skipping.
            aList.Add(aSB.ToString());
            return aList.ToArray();
        }

        /// <summary>
        /// JsonStep_RelayInfo配列の各要素をチェックし、IDの重複データがあれば例外発行
        /// </summary>
        /// <param name="inJsonStep_RelayInfos"></param>
        public static void CheckJsonStep_RelayInfos(JsonStep_RelayInfo[] inJsonStep_RelayInfos)
        {
            // Check may rewrite each StepCD, so it has to run before the duplicate test below
            // compares them.
            foreach (JsonStep_RelayInfo aJsonStep_RelayInfo in inJsonStep_RelayInfos)
            {
                aJsonStep_RelayInfo.Check();
            }
            CheckJsonStep_RelayInfos_Duplicate(inJsonStep_RelayInfos);
        }

        /// <summary>
        /// JsonStep_RelayInfo配列からIDの重複データをチェックし、重複していたら例外発行
        /// </summary>
        /// <param name="inJsonStep_RelayInfos"></param>
        public static void CheckJsonStep_RelayInfos_Duplicate(JsonStep_RelayInfo[] inJsonStep_RelayInfos)
        {
            // Sorting puts equal StepCDs next to each other, so one pass over neighbours finds any
            // duplicate. This reorders the caller's array.
            Array.Sort(inJsonStep_RelayInfos,Compare);

            for (int i=1;i<inJsonStep_RelayInfos.Length;i++)
            {
                // Compare ignores case, so "step1" and "STEP1" count as a duplicate pair.
                if (Compare(inJsonStep_RelayInfos[i-1],inJsonStep_RelayInfos[i])==0)
                {
                    // The message shows the encoded form of the second element of the clashing
                    // pair.
                    throw new JsonCheckException(JsonCheckException.ReasonCode.Duplicate, "Step_RelayInfo Duplication:"+ inJsonStep_RelayInfos[i].EncodeString);
                }
            }
        }


        /// <summary>
        /// アレイからCSVのカラム文字に変換
        /// </summary>
        /// <param name="inJsonStep_RelayInfos"></param>
        /// <returns></returns>
        public static string GetCSVString(JsonStep_RelayInfo[] inJsonStep_RelayInfos)
        {
            // An empty array gives an empty string, which GetJsonStep_RelayInfos reads back as an
            // empty array.
            if (inJsonStep_RelayInfos.Length == 0) return string.Empty;

            // Commas go between elements with no spaces. Because lists of two or more codes are
            // wrapped in parentheses, the result splits back the same way, for example
            // "A:1,B:(2,3)".
            StringBuilder aSB = new StringBuilder(inJsonStep_RelayInfos[0].EncodeString);
            for (int i = 1; i < inJsonStep_RelayInfos.Length; i++)
            {
                aSB.Append(',');
                aSB.Append(inJsonStep_RelayInfos[i].EncodeString);
            }
            return aSB.ToString();
        }

        #endregion #staticメソッドの実装(c_Separator使用関連)
        #region #JsonBase関連staticメソッド

        /// <summary>
        /// JSON データを文字列から取得
        /// </summary>
        /// <param name="inJsonString">JSON 文字列</param>
        /// <returns>取得した JSON データ</returns>
        public static JsonStep_RelayInfo GetObject(string inJsonString) { return Deserialize<JsonStep_RelayInfo>(inJsonString); }

        /// <summary>
        /// JSON データを文字列に変換
        /// </summary>
        /// <param name="inJsonStep_RelayInfo"> JSON データ</param>
        /// <returns>JSON 文字列</returns>
        public static string GetJsonString(JsonStep_RelayInfo inJsonStep_RelayInfo) { return Serialize<JsonStep_RelayInfo>(inJsonStep_RelayInfo); }

    #endregion

    #region #生成子(Public)

    /// <summary>
    /// 生成子
    /// </summary>
    public JsonStep_RelayInfo()
    {
    }

    /// <summary>
    /// 生成子
    /// c_Separator規則に従って、複数Step_RelayInfo要素をカンマで区切る形式でStep_RelayInfo要素を復元して生成
    /// </summary>
    /// <param name="inEncodeString">Step_RelayInfo要素をEncodeString形式で書き出したものを復元して生成。</param>
    public JsonStep_RelayInfo(string inEncodeString)
    {
        // All parsing and validation happen in the private EncodeString setter, so a malformed
        // string makes this constructor throw JsonCheckException.
        this.EncodeString = inEncodeString;
    }

    #endregion

    #region #Publicメソッドの実装

        /// <summary>
        /// The serializer ignores this property; only StepID, StepCD and SelectReturnCDs travel in
        /// JSON. StepID is not part of the encoded text and is lost in a round trip through it.
        /// </summary>
        [IgnoreDataMember]
        public string EncodeString
        {
            // c_Separator規則に従って、Step_RelayInfo要素を文字列に書き出す
            get
            {
                // With no return codes the element is just its StepCD, for example "A".
                if (this.SelectReturnCDs.Length == 0) return this.StepCD;

                StringBuilder aSB = new StringBuilder();

                aSB.Append(this.StepCD);
                aSB.Append(c_Separator);

                // A single code is written bare, for example "A:5". Two or more are parenthesised,
                // for example "A:(2,3)", so their inner commas survive doGetEncodeStrings.
                if (this.SelectReturnCDs.Length == 1)
                    aSB.Append(this.SelectReturnCDs[0]);
                else
                {
                    aSB.Append("(");
                    aSB.Append(this.SelectReturnCDsString);
                    aSB.Append(")");
                }

                return aSB.ToString();
            }

            // c_Separator規則に従って、複数Step_RelayInfo要素をカンマで区切る形式でStep_RelayInfo要素を復元して生成
            private set
            {
                // Only the first ':' splits StepCD from the code part; anything after it belongs
                // to the codes.
                int cp = value.IndexOf(c_Separator);
                string resultCD;
                // No separator means the whole value is the StepCD and there are no codes.
                if (cp < 0)
                {
                    this.StepCD = value;
                    resultCD = null;
                }
                else if (cp == 0)
                {
                    // A leading separator leaves StepCD empty, and the StepCD check below decides
                    // whether that is accepted.
                    this.StepCD = string.Empty;
                    resultCD = value;
                }
                else if (cp == value.Length - 1)
                {
                    // A trailing separator, as in "A:", gives StepCD "A" and an empty code part,
                    // which becomes an empty array below.
                    this.StepCD = value.Substring(0, value.Length - 1);
                    resultCD = string.Empty;
                }
                else
                {
                    // Example: "B:(2,3)" gives StepCD "B" and code part "(2,3)".
                    this.StepCD = value.Substring(0, cp);
                    resultCD = value.Substring(cp + 1, value.Length - cp - 1);
                }// if (cp < 0) - else if(cp == 0) - else if(cp == value.Length - 1) - else

                // 正規化と大文字小文字の修正
                string closeStepCD;
                // The StepCD is validated before any codes are parsed, so a bad StepCD is reported
                // even when the codes are also bad.
                Code_LB4StepCD.CheckResultCode aCheckResultCode = Code_LB4StepCD.Check(this.StepCD, out closeStepCD);
                if (aCheckResultCode != Code_LB4StepCD.CheckResultCode.OK) throw new JsonCheckException("Step_RelayInfo Invalid StepCD(" + aCheckResultCode.ToString() + ")");
                this.StepCD = closeStepCD;

                // Covers both the missing and the empty code part; either way the element gets an
                // empty array, which the getter writes back as the bare StepCD.
                if (string.IsNullOrEmpty(resultCD))
                {
                    this.SelectReturnCDs = new int[0];
                    return;
                }
                // Only one pair of enclosing parentheses is removed, so "(2,3)" becomes "2,3" and
                // a bare "5" is left as it is.
                if (resultCD.StartsWith("(") && resultCD.EndsWith(")")) resultCD = resultCD.Substring(1, resultCD.Length - 2);

                // 正規化
                int[] mergedReturnCDs;
                // The code text is parsed into integers. Any result other than OK aborts the parse
                // and leaves no codes assigned.
                Code_LB4BaseInts.SplitResultCode aSplitResultCode = Code_LB4BaseInts.SplitCSVString(resultCD, out mergedReturnCDs);
                if (aSplitResultCode != Code_LB4BaseInts.SplitResultCode.OK)
                {
                    JsonCheckException.ReasonCode reasonCode = JsonCheckException.ReasonCode.General;
                    // A Duplicate result is passed on as ReasonCode.Duplicate so callers can tell
                    // a repeated return code apart from other format errors; all other failures
                    // become General.
                    if (aSplitResultCode== Code_LB4BaseInts.SplitResultCode.Duplicate) reasonCode = JsonCheckException.ReasonCode.Duplicate;
                    throw new JsonCheckException(reasonCode, "Step_RelayInfo Invalid SelectReturnCD(" + aSplitResultCode.ToString() + ")");
                }

                this.SelectReturnCDs = mergedReturnCDs;
            }// set
        }// EncodeString

        /// <summary>
        /// インスタンスのプロパティのチェック・クローズを行う。
        /// JsonCheckExceptionを発生させる。
        /// ※ チェック・クローズ時にパラメータが変更になる可能性がある。
        /// </summary>
        public void Check()
        {
            // 正規化と大文字小文字の修正
            string closeStepCD;
            // Same StepCD rule as the EncodeString setter, applied to objects that were filled
            // from JSON rather than from encoded text.
            Code_LB4StepCD.CheckResultCode aCheckResultCode = Code_LB4StepCD.Check(this.StepCD, out closeStepCD);
            if (aCheckResultCode != Code_LB4StepCD.CheckResultCode.OK) throw new JsonCheckException("Step_RelayInfo Invalid StepCD(" + aCheckResultCode.ToString() + ")");
            this.StepCD = closeStepCD;

            // 正規化
            Code_LB4ReturnCDs.CheckResultCode aCodeCheckResultCode = Code_LB4ReturnCDs.Check(this.SelectReturnCDs);
            // SelectReturnCDs is only validated here and is not reassigned.
            if (aCodeCheckResultCode != Code_LB4ReturnCDs.CheckResultCode.OK)
            {
                JsonCheckException.ReasonCode reasonCode = JsonCheckException.ReasonCode.General;
                // A repeated return code maps to ReasonCode.Duplicate, matching the mapping used
                // when parsing text.
                if (aCodeCheckResultCode == Code_LB4ReturnCDs.CheckResultCode.Duplicate) reasonCode = JsonCheckException.ReasonCode.Duplicate;
                throw new JsonCheckException(reasonCode, "Step_RelayInfo Invalid SelectReturnCD(" + aCodeCheckResultCode.ToString() + ")");
            }
        }// Check()

        #endregion Publicメソッドの実装

        #region ========  オーバーライドメソッドの実装  ========

        /// <summary>
        /// JSON 文字列を取得
        /// </summary>
        /// <returns>JSON 文字列</returns>
        public override string GetJsonString() { return GetJsonString(this); }

        #endregion ====  オーバーライドメソッドの実装  ========

        #region #IDEメンバー整理

#pragma warning disable CS1591

        /// <summary>
        /// プロパティ:Step_RelayInfo.StepID
        /// 入力(/api/Task/GetByID) 必須
        /// 出力(/api/Task/GetGraph, /api/Task/GetTransport) 必須
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string StepID { get; set; }

        /// <summary>
        /// プロパティ:Step_RelayInfo.StepCD
        /// 入力(/api/Task/GetByID) 必須
        /// 出力(/api/Task/GetGraph, /api/Task/GetTransport) 必須
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string StepCD { get; set; }

        /// <summary>
        /// プロパティ:Step_RelayInfo.SelectReturnCDs
        /// 入力(/api/Task/GetByID) 必須
        /// 出力(/api/Task/GetGraph, /api/Task/GetTransport) 必須
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public int[] SelectReturnCDs { get; set; }

        /// <summary>
        /// SelectReturnCDsのカンマ区切り表示
        /// </summary>
        [IgnoreDataMember]
        public string SelectReturnCDsString { get { return Code_LB4BaseInts.MergeCSVString(this.SelectReturnCDs); } }



    #pragma warning restore CS1591

        #endregion #IDEメンバー整理

        #region #Static総称メソッドの実装(IComparable使用関連)

        /// <summary>
        /// Step_RelayInfo要素の大小比較
        /// </summary>
        /// <param name="inX"></param>
        /// <param name="inY"></param>
        /// <returns></returns>
        public static int Compare(JsonStep_RelayInfo inX, JsonStep_RelayInfo inY)
        {
            // Compares case-insensitively by StepCD alone, so StepID and SelectReturnCDs play no
            // part in sorting or in duplicate detection.
            return string.Compare(inX.StepCD, inY.StepCD, true);
        }

        #endregion #Static総称メソッドの実装(IComparable使用関連)

    }// JsonStep_RelayInfo
}
