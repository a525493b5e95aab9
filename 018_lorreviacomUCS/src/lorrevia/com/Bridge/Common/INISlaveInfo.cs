/*
 * Reads and writes slave settings in SlaveInfo.ini with no key prefix. It adds one extra key,
 * UseServiceCheckViaLeading, to the shared set handled by INISlaveInfo_Common. It overrides the
 * base load, clear and write steps, so the base Save covers the extra key too.
 */
namespace lorrevia.com.Bridge.Common
{
    public class INISlaveInfo : INISlaveInfo_Common
    {
        private const string c_FileName = "SlaveInfo.ini";

        // 特別項目
        #region "UseServiceCheckViaLeading"
        private const string c_UseServiceCheckViaLeading = "UseServiceCheckViaLeading";
        private bool m_UpdatedUseServiceCheckViaLeading;
        private bool m_UseServiceCheckViaLeading;
        public bool UseServiceCheckViaLeading
        {
            get
            {
                return m_UseServiceCheckViaLeading;
            }
            set
            {
                if (m_UseServiceCheckViaLeading != value)
                {
                    m_UpdatedUseServiceCheckViaLeading = true;
                    m_UseServiceCheckViaLeading = value;
                }
            }
        }
        #endregion

        public INISlaveInfo()
            : base(BRGEnvironments.BridgeSystemCD, new INIFile(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath, c_FileName, false, false))
        {
        }
        /// <summary>
        /// Runs from the base constructor. Setting through the property marks the key, and the base
        /// then calls ClearUpdate, which reaches the override below and removes the mark.
        /// </summary>
        protected override void LoadItem()
        {
            base.LoadItem();
            UseServiceCheckViaLeading = INIFile[c_UseServiceCheckViaLeading].GetBoolSingleValue(false);
        }
        protected override void ClearUpdate()
        {
            base.ClearUpdate();
            m_UpdatedUseServiceCheckViaLeading = false;
        }
        protected override void SetUpdate()
        {
            if (m_UpdatedUseServiceCheckViaLeading)
            {
                // Written before base.SetUpdate, because the base ends by calling ClearUpdate,
                // which through the override clears this flag as well.
                INIFile[c_UseServiceCheckViaLeading].SetBoolSingleValue(UseServiceCheckViaLeading);
            }
            base.SetUpdate();
        }
    }
}
