/*
 * Holds the wizard's settings. Refresh reloads the shared INI settings and creates new INIAgentSRV
 * and INIWatchSRV objects, and Save writes everything back. If the object is released before Save
 * has finished, its release routine calls Refresh again, so the shared settings are reloaded
 * rather than left holding values that were never saved.
 */
using System.IO;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Watch;

namespace UCSServiceControl
{
    public class WizardObject : DisposeBase
    {
        private bool m_IsSaved;

        private INIAgentSRV m_INIAgentSRV;
        public INIAgentSRV INIAgentSRV
        {
            get { return m_INIAgentSRV; }
        }
        private INIWatchSRV m_INIWatchSRV;
        public INIWatchSRV INIWatchSRV
        {
            get { return m_INIWatchSRV; }
        }

        public WizardObject()
        {
            // Release is registered with DisposeBase before the first load. m_IsSaved starts
            // false, so a release without a completed Save triggers Refresh.
            SetRelease();
            m_IsSaved = false;
            Refresh();
        }

        private void SetRelease()
        {
            SetRelease(new ReleaseMethod(Release));
        }

        private void Release()
        {
            if (m_IsSaved == false)
            {
                Refresh();
            }
        }

        public void Refresh()
        {
            INISystem.Refresh();
            RefreshINIFile();
        }

        /// <summary>
        /// The agent and watch settings are new objects on every call, so references taken earlier
        /// from the INIAgentSRV or INIWatchSRV properties no longer point at the current ones.
        /// </summary>
        public void RefreshINIFile()
        {
            INISystem.Reload();
            INIConditionSRV.INIInstance.Reload();//INIConditionSRV
            INIAgentENV.Reload();
            INIInstanceConditionENV.Reload();
            INIInstanceConditionENV_Azure.Reload();
            INIInstanceConditionENV_Amazon.Reload();
        
            m_INIAgentSRV = new INIAgentSRV();
            m_INIWatchSRV = new INIWatchSRV();
            INIWatchSRV_EventLog.Reload();
            INIMemoryWatch.Reload();
        }

        public void Save()
        {
            INISystem.Save();
            if (INISystem.CheckExistsUCSRootFolder() == false)
            {
                Directory.CreateDirectory(INISystem.UCSRootFolderPath);
            }
            FileControl.SetEveryoneFullControl2Folder(INISystem.UCSRootFolderPath);
            FileControl.SetEveryoneFullControl2Folder(BRGEnvironments.RootFolderPath);

            INIConditionSRV.INIInstance.Save();//INIConditionSRV
            // Only one instance environment file is saved, chosen by AgentNodeType: AzureVM saves
            // the Azure file, AWSEC2 the Amazon file, and any other type the generic file.
            if (INIAgentENV.AgentNodeType == AgentNodeTypeCode.AzureVM)
            {
                INIInstanceConditionENV_Azure.Save();
            }
            else if (INIAgentENV.AgentNodeType == AgentNodeTypeCode.AWSEC2)
            {
                INIInstanceConditionENV_Amazon.Save();
            }
            else
            {
                INIInstanceConditionENV.Save();
            }
            CreatePoolFolderOwnerCD(INIAgentENV.OwnerCD);

            m_INIAgentSRV.Save();

            // The ping, HTTP and TCP port settings are copied in from the agent flags before
            // m_INIWatchSRV.Save, so the saved watch settings include them.
            WTCPing.SetConfigFromINIDownload(m_INIWatchSRV, INIAgentENV.UsePing);
            WTCHttp.SetConfigFromINIDownload(m_INIWatchSRV, INIAgentENV.UseHttp);
            WTCTCPPort.SetConfigFromINIDownload(m_INIWatchSRV, INIAgentENV.UseTCPPort);
            m_INIWatchSRV.Save();

            INIWatchSRV_EventLog.Save();
            INIMemoryWatch.Save();

            // The flag is set only at the very end, so if any earlier step throws it stays false
            // and Release will still reload.
            m_IsSaved = true;
        }

        private void CreatePoolFolderOwnerCD(string inOwnerCD)
        {
            FileControl.CreateFolder(Path.Combine(INISystem.PoolFolderPath, inOwnerCD));
        }
    }
}
