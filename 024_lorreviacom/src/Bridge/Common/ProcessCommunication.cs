using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// プロセス間通信(ProcessCommunication)機能を表します。
	/// </summary>
	public class ProcessCommunication : MarshalByRefObject
	{
		#region Protected class method
		/// <summary>
		/// クライアント側のオブジェクトを登録します。
		/// </summary>
		protected static void SetClientObject(Type inType)
		{
			// This is a double check: the flag is tested without the mutex, then tested again
			// inside it, so that only one thread registers the client channel for the process.
			if (s_EnterdClientChannel == false)
			{
				using (new WaitMutex("lorrevia.com.Bridge.Common.ProcessCommunication.ClientChannel"))
				{
					//他スレッドによる先行取得チェック.
					if (s_EnterdClientChannel == false)
					{
						//クライアントチャンネルを先に登録.
						ChannelServices.RegisterChannel(new IpcClientChannel(), true);
						s_EnterdClientChannel = true;
					}
				}
			}

			string tmpChannelName = GetChannelName(inType);

			if (FindChannelName(tmpChannelName) == false)
			{
				using (new WaitMutex("lorrevia.com.Bridge.Common.ProcessCommunication.ChannelName"))
				{
					//他スレッドによる先行取得チェック.
					if (FindChannelName(tmpChannelName))
						return;

					//クライアント側のオブジェクトを登録.
					RemotingConfiguration.RegisterWellKnownClientType(inType, "ipc://" + tmpChannelName + "/" + "action");
					// Recording the name means later calls for the same type skip the
					// registration.
					s_ChannelNameList.Add(tmpChannelName);
				}
			}
		}
		private static bool FindChannelName(string inChannelName)
		{
			foreach (string tmpString in s_ChannelNameList)
				if (tmpString == inChannelName)
					return true;

			return false;
		}
		private static string GetChannelName(Type inType)
		{
			return "AppBridge_" + inType.Name;
		}
		/// <summary>
		/// サーバー側のオブジェクトを登録します。
		/// </summary>
		protected static void SetServerObject(Type inType)
		{
			// サーバー側のチャンネルを登録.
			// IPCを使ったプロセス間通信
			Hashtable tmpProps = new Hashtable();

			tmpProps["portName"] = GetChannelName(inType);
			tmpProps["authorizedGroup"] = System.Security.Principal.WindowsIdentity.GetCurrent().Name;

			ChannelServices.RegisterChannel(new IpcServerChannel(tmpProps, null), true);

			// サーバー側のオブジェクトを登録.
			RemotingConfiguration.RegisterWellKnownServiceType(inType, "action", WellKnownObjectMode.Singleton);
		}
		#endregion
		static bool s_EnterdClientChannel = false;
		static List<string> s_ChannelNameList = new List<string>();
	}
}
