/*
 * Validates webhook destination addresses written as dot-separated items and rebuilds them in a
 * normalized form. CheckWebHookAddr tries the Teams, Slack and Kicker formats in that order, each
 * switched on by its own INI flag, and returns the first match. The per-format checks return the
 * split items, and the Kicker check also returns the parsed node and tag selections. The two
 * relay-point helpers fill placeholders in configured URL templates.
 */
namespace lorrevia.com.UCS.Central
{
  using System.Text;
  using lorrevia.com.Bridge.Common;
  using lorrevia.com.LB4.Common;

  public class WebHookCommon
  {
    public static bool CheckWebHookAddr(string inToAddr, out string outToAddr)
    {
      string[] _Items;

      // Teams is tried first, so an address whose first item is 'teams' and that passes the Teams
      // pattern never reaches the other checks; for example 'Teams.abc.def' comes out as
      // 'teams.abc.def'.
      if (CheckTeamsAddr(inToAddr, out _Items))
      {
        // Teamsのアドレス
        outToAddr = _Items[0] + "." + _Items[1];
        return true;
      }

      // Slack needs exactly three items, and the result rejoins them with item 0 lowercased, so
      // 'Slack.C1.tok' becomes 'slack.C1.tok' if C1 and tok pass the configured patterns.
      if (CheckSlackAddr(inToAddr, out _Items))
      {
        // Slackのアドレス
        outToAddr = _Items[0] + "." + _Items[1] + "." + _Items[2];
        return true;
      }

      LB4_Additional_SelectNode_WebHook[] _LB4_Additional_SelectNodes;
      LB4_Additional_SelectTag_WebHook[] _LB4_Additional_SelectTags;
      if (CheckKickerAddr(inToAddr, out _Items, out _LB4_Additional_SelectNodes, out _LB4_Additional_SelectTags))
      {
        // KickerのWebHook用アドレス

        StringBuilder _UriBuilder = new StringBuilder();

        // Kicker
        _UriBuilder.Append(_Items[0]);
        _UriBuilder.Append(".");

        // TaskCD
        _UriBuilder.Append(_Items[1]);
        _UriBuilder.Append(".");

        // Selectノード情報GroupCD
        CSV _SelectNodesCSV = new CSV(_LB4_Additional_SelectNodes.Length);
        // Each selected node is written as its EncodeString into one CSV, and that CSV text
        // becomes the third item.
        for (int i = 0; i < _LB4_Additional_SelectNodes.Length; i++)
        {
          _SelectNodesCSV.Items[i] = _LB4_Additional_SelectNodes[i].EncodeString;
        }
        _UriBuilder.Append(_SelectNodesCSV.Plain);
        _UriBuilder.Append(".");

        // Selectタグ情報
        CSV _SelectTagsCSV = new CSV(_LB4_Additional_SelectTags.Length);
        for (int i = 0; i < _LB4_Additional_SelectTags.Length; i++)
        {
          _SelectTagsCSV.Items[i] = _LB4_Additional_SelectTags[i].EncodeString;
        }
        _UriBuilder.Append(_SelectTagsCSV.Plain);

        outToAddr = _UriBuilder.ToString();
        // When both CSV parts come out empty, the text ends in two dots, as in 'kicker.X..', and
        // the first branch trims it to 'kicker.X'; when there are nodes but no tags, only the
        // final dot is removed.
        if (outToAddr.EndsWith(".."))
        {
          // 追加情報なし
          outToAddr = outToAddr.Substring(0, outToAddr.Length - 2);
        }
        else if (outToAddr.EndsWith("."))
        {
          // Selectタグ情報なし
          outToAddr = outToAddr.Substring(0, outToAddr.Length - 1);
        }

        return true;
      }

      outToAddr = string.Empty;
      return false;
    }

    public static bool CheckTeamsAddr(string inToAddr, out string[] outToItems)
    {
      if (!INISystemValues.INIInstance.Teams_Enable)
      {
        outToItems = new string[] { };
        return false;
      }
      // Two or more items are enough here; everything after the six characters 'teams.' is kept as
      // one item, so 'teams.a.b' yields 'a.b' for the pattern check.
      string[] _Items = inToAddr.Split('.');
      if (_Items.Length <= 1)
      {
        outToItems = new string[] { };
        return false;
      }
      // The array is returned even when the prefix or pattern check fails, but CheckWebHookAddr
      // reads it only on a true result.
      outToItems = new string[2];
      outToItems[0] = _Items[0].ToLower();
      if (outToItems[0] != "teams")
      {
        return false;
      }
      outToItems[1] = inToAddr.Substring(6);
      if (!CheckMethod.RegularExpression(outToItems[1], INISystemValues.INIInstance.Teams_Pattern, false))
      {
        return false;
      }
      return true;
    }

    public static bool CheckSlackAddr(string inToAddr, out string[] outToItems)
    {
      if (!INISystemValues.INIInstance.Slack_Enable)
      {
        outToItems = new string[] { };
        return false;
      }

      outToItems = inToAddr.Split('.');
      if (outToItems.Length != 3)
      {
        return false;
      }

      outToItems[0] = outToItems[0].ToLower();
      if (outToItems[0] != "slack")
      {
        return false;
      }

      // The channel must match its pattern, and the token must match either the user-token pattern
      // or the bot-token pattern.
      if (!CheckMethod.RegularExpression(outToItems[1], INISystemValues.INIInstance.Slack_Channel_Pattern, true))
      {
        return false;
      }

      if (!CheckMethod.RegularExpression(outToItems[2], INISystemValues.INIInstance.Slack_UserToken_Pattern, true)
        && !CheckMethod.RegularExpression(outToItems[2], INISystemValues.INIInstance.Slack_BotToken_Pattern, true))
      {
        return false;
      }

      return true;
    }

    public static bool CheckKickerAddr(string inToAddr, out string[] outToItems,
      out LB4_Additional_SelectNode_WebHook[] outLB4_Additional_SelectNodes, out LB4_Additional_SelectTag_WebHook[] outLB4_Additional_SelectTags)
    {
      // Kicker is switched on by the central INI values, unlike Teams and Slack, which read the
      // system INI values.
      if (!INICentralValues.INIInstance.LB4_Enable)
      {
        outToItems = new string[] { };
        outLB4_Additional_SelectNodes = new LB4_Additional_SelectNode_WebHook[] { };
        outLB4_Additional_SelectTags = new LB4_Additional_SelectTag_WebHook[] { };
        return false;
      }

      try
      {
        outToItems = inToAddr.Split('.');
        // Two to four items are accepted: kicker and TaskCD are required, the third item holds
        // node selections and the fourth holds tag selections, and any missing part becomes an
        // empty array.
        if (outToItems.Length == 4)
        {
          outToItems[0] = doGetKicker(outToItems[0]);
          outToItems[1] = doGetTaskCD(outToItems[1]);
          outLB4_Additional_SelectNodes = LB4_Additionals<LB4_Additional_SelectNode_WebHook>.GetMembers(outToItems[2]);
          outLB4_Additional_SelectTags = LB4_Additionals<LB4_Additional_SelectTag_WebHook>.GetMembers(outToItems[3]);
        }
        else if (outToItems.Length == 3)
        {
          outToItems[0] = doGetKicker(outToItems[0]);
          outToItems[1] = doGetTaskCD(outToItems[1]);
          outLB4_Additional_SelectNodes = LB4_Additionals<LB4_Additional_SelectNode_WebHook>.GetMembers(outToItems[2]);
          outLB4_Additional_SelectTags = new LB4_Additional_SelectTag_WebHook[] { };
        }
        else if (outToItems.Length == 2)
        {
          outToItems[0] = doGetKicker(outToItems[0]);
          outToItems[1] = doGetTaskCD(outToItems[1]);
          outLB4_Additional_SelectNodes = new LB4_Additional_SelectNode_WebHook[] { };
          outLB4_Additional_SelectTags = new LB4_Additional_SelectTag_WebHook[] { };
        }
        else
        {
          outToItems = new string[] { };
          outLB4_Additional_SelectNodes = new LB4_Additional_SelectNode_WebHook[] { };
          outLB4_Additional_SelectTags = new LB4_Additional_SelectTag_WebHook[] { };
          return false;
        }
      }
      catch (UserException)
      {
        outToItems = new string[] { };
        outLB4_Additional_SelectNodes = new LB4_Additional_SelectNode_WebHook[] { };
        outLB4_Additional_SelectTags = new LB4_Additional_SelectTag_WebHook[] { };
        return false;
      }
      catch
      {
        throw;
      }

      return true;
    }

    private static string doGetKicker(string inItem)
    {
      // Matching ignores case, and the lowercased item is returned.
      string _TaskCD = inItem.ToLower();
      if (_TaskCD != "kicker")
      {
        throw new UserException("Invalid 1st Item(Not Kicker)");
      }

      return _TaskCD;
    }

    private static string doGetTaskCD(string inItem)
    {
      string _TaskCD;
      // The TaskCD is accepted only when the check reports Selected, and the value the check
      // outputs replaces the item.
      if (Code_LB4TaskCD.Check(inItem, out _TaskCD) != SelectCheckResult.Selected)
      {
        throw new UserException("Invalid TaskCD");
      }

      return _TaskCD;
    }

    public static string GetCloudWatchRelayPoint(string inOwnerCD, string inToken)
    {
      // Replaces %OwnerCD% and %Token% in the configured CloudWatch relay template; a placeholder
      // missing from the template leaves that part unchanged.
      return INISystemValues.GetInstance().WebHook_RelayPoint_CloudWatch.Replace("%OwnerCD%", inOwnerCD).Replace("%Token%", inToken);
    }

    public static string GetSendGridRelayPoint(string inToken)
    {
      return INISystemValues.GetInstance().WebHook_RelayPoint_EMail.Replace("%Token%", inToken);
    }
  }
}
