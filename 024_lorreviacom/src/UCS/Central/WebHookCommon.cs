/*
 * Checks and normalizes webhook destination addresses written as dot-separated text. The checks
 * run in order for Teams, then Slack, then Kicker, and the first match sets the normalized
 * address. Each check returns false when its feature is disabled in the system or central
 * settings. Kicker addresses also decode node and tag selectors, and CheckWebHookAddr encodes them
 * back as CSV. Two helpers fill the owner and token placeholders in relay URL templates.
 */
using System;
using System.Text;
using System.Web;
using lorrevia.com.Bridge;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.LB4.Common;

namespace lorrevia.com.UCS.Central{
		public class WebHookCommon{
			#region static メソッド
			public static bool CheckWebHookAddr(string inToAddr,out string outToAddr){
				string[]  l_ToItems;
				LB4_Additional_SelectNode_WebHook[]  l_LB4_Additional_SelectNodes;
				LB4_Additional_SelectTag_WebHook[]   l_LB4_Additional_SelectTags;

				// outToItems is used only when a check returns true; a failed check can leave it
				// partly filled.
				if(CheckTeamsAddr(inToAddr,out l_ToItems)){
					outToAddr=l_ToItems[0]+"."+l_ToItems[1];
					return true;
				}

				if(CheckSlackAddr(inToAddr,out l_ToItems)){
					outToAddr=l_ToItems[0]+"."+l_ToItems[1]+"."+l_ToItems[2];
					return true;
				}

				if(CheckKickerAddr(inToAddr,out l_ToItems,out l_LB4_Additional_SelectNodes,out l_LB4_Additional_SelectTags)){
					StringBuilder  l_SB=new StringBuilder();
					l_SB.Append(l_ToItems[0]);
					l_SB.Append(".");
					l_SB.Append(l_ToItems[1]);
					l_SB.Append(".");

					CSV  l_CSV1=new CSV(l_LB4_Additional_SelectNodes.Length);
					for(int s=0;s<l_LB4_Additional_SelectNodes.Length;s++){
						l_CSV1.Items[s]=l_LB4_Additional_SelectNodes[s].EncodeString;
					}
					l_SB.Append(l_CSV1.Plain);
					l_SB.Append(".");

					CSV  l_CSV2=new CSV(l_LB4_Additional_SelectTags.Length);
					for(int t=0;t<l_LB4_Additional_SelectTags.Length;t++){
						l_CSV2.Items[t]=l_LB4_Additional_SelectTags[t].EncodeString;
					}
					l_SB.Append(l_CSV2.Plain);

					outToAddr=l_SB.ToString();
					// An empty node or tag list leaves trailing separators. For example,
					// "Kicker.X" builds "kicker.<task>.." and becomes "kicker.<task>"; with nodes
					// but no tags, only the single trailing dot is removed. Empty nodes followed
					// by tags keep their inner "..".
					if(outToAddr.EndsWith("..")) outToAddr=outToAddr.Substring(0,outToAddr.Length-2);
					else if(outToAddr.EndsWith("."))  outToAddr=outToAddr.Substring(0,outToAddr.Length-1);
					return true;
				}

				outToAddr=string.Empty;
				return false;
			}

			public static bool CheckTeamsAddr(string inToAddr,out string[] outToItems){
				if(!INISystemValues.INIInstance.Teams_Enable){
					outToItems=new string[0];
					return false;
				}

				// At least two parts are needed, but only the first is checked here. The rest of
				// the address, dots included, is cut from the original after the first six
				// characters. For example, "TEAMS.a.b" gives ["teams","a.b"] and becomes
				// "teams.a.b".
				string[] l_ToItems=inToAddr.Split(new char[]{'.'});
				if(l_ToItems.Length<=1){
					outToItems=new string[0];
					return false;
				}

				outToItems=new string[2];
				outToItems[0]=l_ToItems[0].ToLower();//[0]Teams
				if(outToItems[0]!="teams") return false;

				outToItems[1]=inToAddr.Substring("Teams.".Length);
				if(!CheckMethod.RegularExpression(outToItems[1],INISystemValues.INIInstance.Teams_Pattern,false)) return false;
				return true;
			}

			public static bool CheckSlackAddr(string inToAddr,out string[] outToItems){
				if(!INISystemValues.INIInstance.Slack_Enable){
					outToItems=new string[0];
					return false;
				}

				// Exactly three parts are required: the keyword, a channel matching the channel
				// pattern, and a token matching either the user or the bot token pattern. Only the
				// keyword is lowercased in the output.
				outToItems=inToAddr.Split(new char[]{'.'});
				if(outToItems.Length!=3) return false;

				outToItems[0]=outToItems[0].ToLower();//[0]Slack
				if(outToItems[0]!="slack") return false;

				if(!CheckMethod.RegularExpression(outToItems[1],INISystemValues.INIInstance.Slack_Channel_Pattern,true)) return false;

				if( !CheckMethod.RegularExpression(outToItems[2],INISystemValues.INIInstance.Slack_UserToken_Pattern,true) &&
					!CheckMethod.RegularExpression(outToItems[2],INISystemValues.INIInstance.Slack_BotToken_Pattern,true)) return false;

				return true;
			}

			public static bool CheckKickerAddr(string inToAddr,out string[] outToItems,out LB4_Additional_SelectNode_WebHook[] outLB4_Additional_SelectNodes,out LB4_Additional_SelectTag_WebHook[] outLB4_Additional_SelectTags){
				if(!INICentralValues.INIInstance.LB4_Enable){
					outToItems=new string[0];
					outLB4_Additional_SelectNodes=new LB4_Additional_SelectNode_WebHook[0];
					outLB4_Additional_SelectTags=new LB4_Additional_SelectTag_WebHook[0];
					return false;
				}

				// A UserException from the keyword, task code or selector parsing counts as a
				// non-match; any other exception propagates to the caller.
				try{
					//kicker0-10.Default.AND1-2.CSV1.......4
					outToItems=inToAddr.Split(new char[]{'.'});

					// Two to four parts are accepted. Missing selector parts give empty arrays,
					// and any other count returns false.
					if(outToItems.Length==4){
						outToItems[0]=doGetKicker(outToItems[0]);
						outToItems[1]=doGetTaskCD(outToItems[1]);
						outLB4_Additional_SelectNodes=LB4_Additionals<LB4_Additional_SelectNode_WebHook>.GetMembers(outToItems[2]);
						outLB4_Additional_SelectTags=LB4_Additionals<LB4_Additional_SelectTag_WebHook>.GetMembers(outToItems[3]);
					}
					else if(outToItems.Length==3){
						outToItems[0]=doGetKicker(outToItems[0]);
						outToItems[1]=doGetTaskCD(outToItems[1]);
						outLB4_Additional_SelectNodes=LB4_Additionals<LB4_Additional_SelectNode_WebHook>.GetMembers(outToItems[2]);
						outLB4_Additional_SelectTags=new LB4_Additional_SelectTag_WebHook[0];
					}
					else if(outToItems.Length==2){
						outToItems[0]=doGetKicker(outToItems[0]);
						outToItems[1]=doGetTaskCD(outToItems[1]);
						outLB4_Additional_SelectNodes=new LB4_Additional_SelectNode_WebHook[0];
						outLB4_Additional_SelectTags=new LB4_Additional_SelectTag_WebHook[0];
					}
					else{
						outToItems=new string[0];
						outLB4_Additional_SelectNodes=new LB4_Additional_SelectNode_WebHook[0];
						outLB4_Additional_SelectTags=new LB4_Additional_SelectTag_WebHook[0];
						return false;
					}
				}catch(UserException){
					outToItems=new string[0];
					outLB4_Additional_SelectNodes=new LB4_Additional_SelectNode_WebHook[0];
					outLB4_Additional_SelectTags=new LB4_Additional_SelectTag_WebHook[0];
					return false;
				}catch(Exception){
					throw;
				}
				return true;
			}

			private static string doGetKicker(string inItem){
				string  l_Kicker=inItem.ToLower();
				if(l_Kicker!="kicker") throw new UserException("Invalid 1st Item(Not Kicker)");
				return l_Kicker;
			}
			
			private static string doGetTaskCD(string inItem){
				string  l_TaskCD;
				// The value returned is the normalized code from Code_LB4TaskCD.Check, not the
				// input text.
				if(Code_LB4TaskCD.Check(inItem,out l_TaskCD)!=Code_LB4TaskCD.CheckResultCode.OK) throw new UserException("Invalid TaskCD");
				return l_TaskCD;
			}
			public static string GetCloudWatchRelayPoint(string inOwnerCD,string inToken){
				// Every %OwnerCD% and %Token% in the configured template is replaced.
				return INISystemValues.GetInstance().WebHook_RelayPoint_CloudWatch
					.Replace("%OwnerCD%",inOwnerCD)
					.Replace("%Token%",inToken);
			}
			public static string GetSendGridRelayPoint(string inToken){
				return INISystemValues.GetInstance().WebHook_RelayPoint_EMail
					.Replace("%Token%",inToken);
			}
			#endregion
		}///class WebHookCommon
}///namespace
