/*
 * Checks the agent environment before a command runs, throwing UserException with a resource
 * message when a condition fails, and flattens message text to one line. Check_Custom runs the
 * owner-ID check, then the service check, and then requires custom watch to be enabled.
 */
namespace lorrevia.com.UCS.Common
{
  using System;
  using lorrevia.com.Bridge.Common;

  public class CommandEnvironments
  {
    private const string c_C996 = "C996";
    private const string c_C998 = "C998";
    private const string c_C999 = "C999";

    public static void Check(ResourceBase inResource)
    {
      // check ownerID
      if (string.IsNullOrEmpty(INIAgentENV.OwnerID))
      {
        throw new UserException(inResource.GetMessage(c_C999));
      }
    }

    public static void CheckAgentRunning(ResourceBase inResource)
    {
      if (!INIAgentENV.IsMultiInstanceNode)
      {
        return;
      }

      // Only multi-instance nodes require the UCSWatchSRV service to be Running.
      if (NTService.GetNTService(BRGEnvironments_Service.UCSWatchSRV).Status != NTService.NTServiceStatus.Running)
      {
        // 起動中ではない
        throw new UserException(inResource.GetMessage(c_C998));
      }
    }

    public static string ShrinkMessage(string inMessage)
    {
      // Removes line breaks and tabs and then trims, so ' a\r\n\tb ' becomes 'ab'.
      return inMessage.Replace(Environment.NewLine, string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty).Replace("\t", string.Empty).Trim();
    }

    public static void Check_Custom(ResourceBase inResource)
    {
      CommandEnvironments.Check(inResource);
      CommandEnvironments.CheckAgentRunning(inResource);
      if (!INIAgentENV.UseCustomWatch)
      {
        throw new UserException(inResource.GetMessage(c_C996));
      }
    }
  }
}
