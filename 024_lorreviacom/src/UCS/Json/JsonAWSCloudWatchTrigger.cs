/*
 * Maps the Trigger object of a CloudWatch alarm notification to and from JSON through the JsonBase
 * helpers, with one property per JSON key. Unlike JsonAWSCloudWatchMessage, both helper calls pass
 * true as a second argument.
 */
using System.Runtime.Serialization;

using Common = lorrevia.com.Bridge.Common;
using Json = lorrevia.com.Bridge.Json;


namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAWSCloudWatchTrigger : Json::JsonBase
    {

        #region JSON 文字列からオブジェクトを生成
        public static JsonAWSCloudWatchTrigger GetObject(string inJsonString)
        {
            return Json::JsonBase.Deserialize<JsonAWSCloudWatchTrigger>(inJsonString, true);
        }
        #endregion

        #region オブジェクトから JSON 文字列を生成
        public static string GetJsonString(JsonAWSCloudWatchTrigger inJsonAWSNotificationTrigger)
        {
            return Serialize<JsonAWSCloudWatchTrigger>(inJsonAWSNotificationTrigger, true);
        }
        #endregion

        #region コンストラクタ

        public JsonAWSCloudWatchTrigger()
        {
        }

        #endregion

        #region 公開メソッド

        public override string GetJsonString() { return GetJsonString(this); }

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// Every key name is set explicitly, so renaming a property leaves its JSON key unchanged.
        /// </summary>
        [DataMember(Name = "MetricName")]
        public string MetricName { get; set; }

        [DataMember(Name = "Namespace")]
        public string Namespace { get; set; }

        [DataMember(Name = "StatisticType")]
        public string StatisticType { get; set; }

        [DataMember(Name = "Statistic")]
        public string Statistic { get; set; }

        [DataMember(Name = "Unit")]
        public string Unit { get; set; }

        /// <summary>
        /// Dimensions is the only nested value, an array of JsonAWSCloudWatchTriggerDimention
        /// objects.
        /// </summary>
        [DataMember(Name = "Dimensions")]
        public JsonAWSCloudWatchTriggerDimention[] Dimensions { get; set; }

        /// <summary>
        /// Period, EvaluationPeriods and Threshold are held as strings, so callers must convert
        /// them before doing any arithmetic.
        /// </summary>
        [DataMember(Name = "Period")]
        public string Period { get; set; }

        [DataMember(Name = "EvaluationPeriods")]
        public string EvaluationPeriods { get; set; }

        [DataMember(Name = "ComparisonOperator")]
        public string ComparisonOperator { get; set; }

        [DataMember(Name = "Threshold")]
        public string Threshold { get; set; }

        [DataMember(Name = "TreatMissingData")]
        public string TreatMissingData { get; set; }

        /// <summary>
        /// Like the other members, this one is not marked IsRequired, so a missing key leaves it
        /// null.
        /// </summary>
        [DataMember(Name = "EvaluateLowSampleCountPercentile")]
        public string EvaluateLowSampleCountPercentile { get; set; }

        #endregion

    }
}
