/*
 * Holds the settings of a custom error condition and checks measured values against them. The
 * settings are a watch code, two on/off flags, a time limit in minutes and a list of
 * CustomConditionMember rules. Every constructor first fills the properties from the inherited
 * ErrorConditionValue, using defaults when it is empty. It then passes GetErrorConditionValue to
 * SetCallBack; that method packs the properties back into ErrorConditionValue as five positional
 * BSTRX items. CheckCondition reads only the rule list. It returns true as soon as any enabled
 * rule matches the average, minimum or maximum it is given.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    public class TBLErrorCondition_Custom : TBLErrorCondition
    {
        // ----- Property関連 -----
        // C06601
        public string CustomWatchCD
        {
            get;
            set;
        }

        // C06602
        public bool UseConditional
        {
            get;
            set;
        }

        // C06611
        public CustomConditionMember[] CustomConditionMembers
        {
            get;
            set;
        }
        /// <summary>
        /// The rule list is stored as one Plain-style BSTRX string with one encoded member per
        /// item. The getter would throw if CustomConditionMembers were null, but every constructor
        /// sets it through SetErrorConditionValue.
        /// </summary>
        protected string CustomConditionStrings
        {
            get
            {
                BSTRX aEncoder = new BSTRX(CustomConditionMembers.Length);
                for (int i = 0; i < CustomConditionMembers.Length; i++) aEncoder[i] = CustomConditionMembers[i].EncodeString;
                return aEncoder.Plain;
            }
            set
            {
                // Null or empty text gives an empty array, so the getter then encodes zero items
                // instead of failing.
                if (string.IsNullOrEmpty(value))
                {
                    CustomConditionMembers = new CustomConditionMember[0];
                    return;
                }

                BSTRX aDecoder = new BSTRX(value, BSTRX.StringStyle.Plain);
                List<CustomConditionMember> aCustomConditionMemberList = new List<CustomConditionMember>();
                // Each item goes through the CustomConditionMember string constructor in stored
                // order, so a malformed item throws a parse exception here.
                foreach (string aEncodeString in aDecoder.Items) aCustomConditionMemberList.Add(new CustomConditionMember(aEncodeString));
                CustomConditionMembers = aCustomConditionMemberList.ToArray();
            }
        }

        // C06621
        public bool UseLimit
        {
            get;
            set;
        }

        // C06622
        public int LimitMinutes
        {
            get;
            set;
        }

        // ----- メソッド関連 -----
        public TBLErrorCondition_Custom() : base(ErrorConditionTypeCode.Custom) 
        {
            // Decoding has to run before the callback is set, because GetErrorConditionValue reads
            // the properties this call fills in.
            SetErrorConditionValue();
            this.SetCallBack(GetErrorConditionValue);
        }

        public TBLErrorCondition_Custom(SqlDataReader inSqlReader) : base(inSqlReader)
        {
            SetErrorConditionValue();
            this.SetCallBack(GetErrorConditionValue);
        }

        public TBLErrorCondition_Custom(string inEncodeString) : base(inEncodeString)
        {
            SetErrorConditionValue();
            this.SetCallBack(GetErrorConditionValue);
        }

        /// <summary>
        /// Fills the properties from ErrorConditionValue. An empty value gives the defaults: no
        /// watch code, both flags on, a limit of 15 minutes and no rules.
        /// </summary>
        private void SetErrorConditionValue()
        {
            if (this.ErrorConditionValue.Length == 0)
            {
                this.CustomWatchCD = string.Empty;
                this.UseConditional = true;
                this.CustomConditionStrings = string.Empty;
                this.UseLimit = true;
                this.LimitMinutes = 15;
                return;
            }

            // Items 0 to 4 must stay in the same order as in GetErrorConditionValue. bool.Parse
            // and int.Parse throw FormatException if an item does not hold the text they expect.
            BSTRX aDecoder = new BSTRX(this.ErrorConditionValue, BSTRX.StringStyle.Base64Extension);
            this.CustomWatchCD = aDecoder[0];
            this.UseConditional = bool.Parse(aDecoder[1]);
            // Item 2 is itself a Plain-style BSTRX string of members, nested inside this
            // Base64Extension string.
            this.CustomConditionStrings = aDecoder[2];
            this.UseLimit = bool.Parse(aDecoder[3]);
            this.LimitMinutes = int.Parse(aDecoder[4]);
        }

        /// <summary>
        /// Writes all five properties back into ErrorConditionValue, in the positions
        /// SetErrorConditionValue reads them from.
        /// </summary>
        private void GetErrorConditionValue()
        {
            BSTRX aEncoder = new BSTRX(5);
            aEncoder[0] = CustomWatchCD;
            aEncoder[1] = UseConditional.ToString();
            aEncoder[2] = CustomConditionStrings;
            aEncoder[3] = UseLimit.ToString();
            aEncoder[4] = LimitMinutes.ToString();

            this.ErrorConditionValue = aEncoder.Base64Extension;
        }

        /// <summary>
        /// Rules are combined with OR and checked in array order, skipping disabled ones. With no
        /// enabled rule, or an empty list, the result is false. Example: a rule with target
        /// Average, operator Greater and value 80, given average 85, returns true at the first
        /// comparison.
        /// </summary>
        public bool CheckCondition(float inCustomValue_Average, float inCustomValue_Minimum, float inCustomValue_Maximum)
        {
            // Loop
            foreach (CustomConditionMember anItem in CustomConditionMembers)
            if (anItem.Enable)
            {
                float aTargetValue;
                // Any target that is neither Average nor Minimum is compared with the maximum.
                if (anItem.ConditionalTarget == ConditionalTargetCode.Average) aTargetValue = inCustomValue_Average;
                else if (anItem.ConditionalTarget == ConditionalTargetCode.Minimum) aTargetValue = inCustomValue_Minimum;
                else aTargetValue = inCustomValue_Maximum;

                // The operators are tested in this order; any code that is none of the five named
                // here falls through to the not-equal test in the last branch.
                if (anItem.ConditionalOperator == ConditionalOperatorCode.Greater) // 最も使われる可能性があると思われるので、最初の比較とする。　 
                {
                    if (aTargetValue > anItem.ConditionalValue) return true;
                }
                else if (anItem.ConditionalOperator == ConditionalOperatorCode.GreaterEqual) 
                {
                    if (aTargetValue >= anItem.ConditionalValue) return true;
                }
                else if (anItem.ConditionalOperator == ConditionalOperatorCode.Equal)
                {
                    if (aTargetValue == anItem.ConditionalValue) return true;
                }
                else if (anItem.ConditionalOperator == ConditionalOperatorCode.LessEqual)
                {
                    if (aTargetValue <= anItem.ConditionalValue) return true;
                }
                else if (anItem.ConditionalOperator == ConditionalOperatorCode.Less)
                {
                    if (aTargetValue < anItem.ConditionalValue) return true;
                }
                else
                {
                    if (aTargetValue != anItem.ConditionalValue) return true;
                }
            }

            // if で一度も、帰らなかった場合
            return false;
        }
    }

    /// <summary>
    /// A single comparison rule: whether it is enabled, which aggregate it looks at, the operator
    /// and the threshold. It is stored as four Plain-style BSTRX items.
    /// </summary>
    public class CustomConditionMember
    {
        // ----- Property関連 -----
        public bool Enable
        {
            get;
            set;
        }

        public ConditionalTargetCode ConditionalTarget
        {
            get;
            set;
        }

        public ConditionalOperatorCode ConditionalOperator
        {
            get;
            set;
        }

        public float ConditionalValue
        {
            get;
            set;
        }

        // ----- メソッド関連 -----
        // コンストラクタ
        public CustomConditionMember()
        {
            // A new rule is enabled and tests whether the average equals 0.
            this.Enable = true;
            this.ConditionalTarget = ConditionalTargetCode.Average; // 通常は、平均でいっか。
            this.ConditionalOperator = ConditionalOperatorCode.Equal;
            this.ConditionalValue = 0.0f;
        }

        public CustomConditionMember(string inEncodeString)
        {
            // Decoding goes through the private EncodeString setter. A string that does not hold
            // four items in the expected form throws a parse exception.
            this.EncodeString = inEncodeString;
        }

        public string EncodeString
        {
            get
            {
                // The enums are written as integers, and the setter casts them back in the same
                // positions 0 to 3.
                BSTRX aEncoder = new BSTRX(4);
                aEncoder[0] = this.Enable.ToString();
                aEncoder[1] = ((int)this.ConditionalTarget).ToString();
                aEncoder[2] = ((int)this.ConditionalOperator).ToString();
                aEncoder[3] = this.ConditionalValue.ToString();
                return aEncoder.Plain;
            }
            private set
            {
                BSTRX aDecoder = new BSTRX(value, BSTRX.StringStyle.Plain);
                this.Enable = bool.Parse(aDecoder[0]);
                this.ConditionalTarget = (ConditionalTargetCode)int.Parse(aDecoder[1]);
                this.ConditionalOperator = (ConditionalOperatorCode)int.Parse(aDecoder[2]);
                this.ConditionalValue = float.Parse(aDecoder[3]);
            }
        }
    }
}
