/*
 * Runs one watch pass over a list of instances that persists across passes. Watch first refreshes
 * the list from Object_GetInstances, adding names not yet held and dropping held names that no
 * longer appear. It then calls Object_WriteInstance for each held instance. Per-instance flags and
 * the m_Before2020Message field keep a repeated failure, exception or listing error from being
 * logged again on every pass, until a later success logs recovery. Exceptions are rethrown unless
 * INIWatchSRV.IgnoreWatchException is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Resource;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// オブジェクトから監視する処理用WTCクラスの基本抽象クラスです。
    /// </summary>
	public abstract class WTCBase_Object : WTCBase
	{
		private UCSResource m_UCSResource;
		/// <summary>
		/// True while a listing failure has been reported with message 2020 and no successful
		/// listing has followed yet.
		/// </summary>
		private bool m_Before2020Message;
		/// <summary>
		/// Instances kept between passes, so their message flags survive from one Watch call to the
		/// next.
		/// </summary>
		private List<InstanceObject> m_InstanceObjectList;

		public WTCBase_Object(INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask, NTServiceBase inNTServiceBase, string inTaskCD, string inOwnerCD)
			: base(inINIWatchSRV, inINIWatchTask, inNTServiceBase, inTaskCD, inOwnerCD)
		{
			this.m_UCSResource = new UCSResource("WTCBase_Object");
			this.m_Before2020Message = false;
			this.m_InstanceObjectList = new List<InstanceObject>();
		}

		/// <summary>
		/// 1Watch回分の処理を行います。
		/// </summary>
		/// <returns></returns>
		public override int Watch()
		{
            // If listing fails and exceptions are ignored, the refresh returns early and this pass
            // uses the previous list unchanged.
            this.doRefreshInstanceObject();

			foreach (InstanceObject tmpInstanceObject in m_InstanceObjectList)
			{
				if (this.StateOfStopDemand)
				{
					return 0;
				}

				try
				{
					string tmpErrorMessage;
					// A success after an earlier error or exception logs the recovery message once and
					// clears the instance's flags.
					if (this.Object_WriteInstance(tmpInstanceObject, out tmpErrorMessage))
					{
						// success
						if (tmpInstanceObject.BeforeExceptionMessage || tmpInstanceObject.BeforeErrorMessage)
						{
							this.LogWriterForWTC.WriteLogWarningMessage(m_UCSResource, 2010, new string[] { tmpInstanceObject.InstanceName });
							tmpInstanceObject.ClearBeforeMessage();
						}
					}
					else
					{
						// failed
						if (!tmpInstanceObject.BeforeErrorMessage)
						{
							this.LogWriterForWTC.WriteLogWarningMessage(m_UCSResource, 2210, new string[] { tmpInstanceObject.InstanceName, tmpErrorMessage });
							tmpInstanceObject.SetBeforeErrorMessage();
						}
					}

				}
                catch (Exception e)
				{
					// Unless watch exceptions are ignored, the exception leaves Watch and the
					// remaining instances are skipped for this pass.
					if (!this.INIWatchSRV.IgnoreWatchException)
					{
						throw e;
					}

					// exception
					if (!tmpInstanceObject.BeforeExceptionMessage)
					{
						this.LogWriterForWTC.WriteLogWarningMessage(m_UCSResource, 2200, new string[] { tmpInstanceObject.InstanceName,
                                                                    UserException.GetExceptionMessage(e) });
						tmpInstanceObject.SetBeforeExceptionMessage();
					}
                    continue;
                }
			}	// loop by: instanceObject

			return 0;
		}

        /// <summary>
        /// 保持しているインスタンスの一覧を更新します。
        /// </summary>
        private void doRefreshInstanceObject()
        {
            InstanceObject[] tmpInstanceObjects;
            try
            {
                tmpInstanceObjects = this.Object_GetInstances();
                // The first successful listing after a logged failure writes message 2021 once and
                // clears the flag.
                if (this.m_Before2020Message)
                {
                    this.LogWriterForWTC.WriteLogWarningMessage(m_UCSResource, 2021, new string[0]);
                    this.m_Before2020Message = false;
                }
            }
            catch (Exception e)
            {
                if (!this.INIWatchSRV.IgnoreWatchException)
                {
                    throw e;
                }

                if (!this.m_Before2020Message)
                {
                    this.LogWriterForWTC.WriteLogWarningMessage(m_UCSResource, 2020, new string[] { UserException.GetExceptionMessage(e) });
                    this.m_Before2020Message = true;
                }
                return;
            }

            // Every held instance is unmarked here. doContainsKey marks it again when the fresh
            // list still names it, and the loop below removes any instance that stays unmarked.
            foreach (InstanceObject tmpInstanceObject in this.m_InstanceObjectList)
            {
                tmpInstanceObject.Checked = false;
            }

            foreach (InstanceObject tmpInstanceObject in tmpInstanceObjects)
            {
                // A stop part way through returns before the removal pass, so unmarked instances
                // remain in the list for now.
                if (this.StateOfStopDemand)
                {
                    return;
                }

                // Matching is by InstanceName only. A known name keeps the held object and its
                // flags, and the freshly listed object is discarded. When a name appears twice in
                // one listing, only the first object is added.
                if (!this.doContainsKey(tmpInstanceObject.InstanceName))
                {
                    this.LogWriterForWTC.WriteLogInformationMessage(m_UCSResource, 2000, new string[] { tmpInstanceObject.InstanceName });

                    tmpInstanceObject.Checked = true;
                    this.m_InstanceObjectList.Add(tmpInstanceObject);
                }
            }

            // Iterates over a copy because entries are removed from the list inside the loop.
            foreach (InstanceObject tmpInstanceObject in this.m_InstanceObjectList.ToArray())
            {
                if (this.StateOfStopDemand)
                {
                    return;
                }

                if (!tmpInstanceObject.Checked)
                {
                    this.LogWriterForWTC.WriteLogInformationMessage(m_UCSResource, 2900, new string[] { tmpInstanceObject.InstanceName });
                    this.m_InstanceObjectList.Remove(tmpInstanceObject);
                }
            }
        }

		/// <summary>
		/// 指定のインスタンス名が保持しているインスタンスオブジェクトに含まれるかどうかを取得します。
		/// </summary>
		/// <param name="inInstanceName"></param>
		/// <returns></returns>
		private bool doContainsKey(string inInstanceName)
		{
			// A linear search that also marks the match as seen, so this lookup doubles as the
			// mark step of the refresh.
			foreach (InstanceObject tmpInstanceObject in this.m_InstanceObjectList)
			{
				if (tmpInstanceObject.InstanceName == inInstanceName)
				{
					tmpInstanceObject.Checked = true;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// インスタンスオブジェクトの一覧を取得します。
		/// </summary>
		/// <returns></returns>
		protected abstract InstanceObject[] Object_GetInstances();

		/// <summary>
		/// 指定のインスタンスオブジェクトの書込みを行います。
		/// </summary>
		/// <param name="inInstanceObject"></param>
		/// <param name="outErrorMessage"></param>
		/// <returns>true:成功,false:失敗</returns>
		protected abstract bool Object_WriteInstance(InstanceObject inInstanceObject, out string outErrorMessage);
	}
}
