/*
 * Starts executables through ProcessControlBase with no window and without the shell, optionally
 * under another account. Each static helper builds a throwaway wrapper, sets credentials before
 * Start, and returns only the underlying Process, either at once or after Wait returns.
 */
using System.Diagnostics;

namespace lorrevia.com.Bridge.Common {
  public class ProcessControl : ProcessControlBase {
    #region static method

    /// <summary>
    /// Runs the executable with an empty argument string.
    /// </summary>
    public static Process CreateProcess(string inExePath) {
      return ProcessControl.CreateProcess(inExePath, string.Empty);
    }

    /// <summary>
    /// The wrapper itself is not returned, so only the Process remains for the caller.
    /// </summary>
    public static Process CreateProcess(string inExePath, string inArgument) {
      ProcessControl aProcess = new ProcessControl( inExePath, inArgument);
      aProcess.Start();
      return aProcess.Process;
    }


    /// <summary>
    /// Passes a null domain to the five-argument overload.
    /// </summary>
    public static Process CreateProcess(string inExePath, string inArgument, string inUserName, string inPassword) {
      return CreateProcess(inExePath, inArgument,  inUserName, null, inPassword);
    }

    public static Process CreateProcess(string inExePath, string inArgument, string inUserName, string inDomain, string inPassword) {
      ProcessControl aProcess = new ProcessControl(inExePath, inArgument);
      aProcess.SetUserInfo(inUserName, inDomain, inPassword);
      aProcess.Start();
      return aProcess.Process;
    }

    public static Process CreateProcessWithWait(string inExePath) {
      return ProcessControl.CreateProcessWithWait(inExePath, string.Empty);
    }

    /// <summary>
    /// Calls Wait after Start, so the Process is returned only after Wait returns.
    /// </summary>
    public static Process CreateProcessWithWait(string inExePath, string inArgument) {
      ProcessControl aProcess = new ProcessControl(inExePath, inArgument);
      aProcess.Start();
      aProcess.Wait();
      return aProcess.Process;
    }


    /// <summary>
    /// Passes a null domain to the five-argument waiting overload.
    /// </summary>
    public static Process CreateProcessWithWait(string inExePath, string inArgument, string inUserName, string inPassword) {
      return ProcessControl.CreateProcessWithWait(inExePath, inArgument,  inUserName, null, inPassword);
    }

    public static Process CreateProcessWithWait(string inExePath, string inArgument, string inUserName, string inDomain, string inPassword) {
      ProcessControl aProcess = new ProcessControl(inExePath, inArgument);
      aProcess.SetUserInfo(inUserName, inDomain, inPassword);
      aProcess.Start();
      aProcess.Wait();
      return aProcess.Process;
    }
    #endregion
    #region contructor, destructor

    public ProcessControl(string inExePath) : base(inExePath) {
    }

    public ProcessControl(string inExePath, string inArgument) : base(inExePath, inArgument) {
    }
    #endregion

    /// <summary>
    /// UseShellExecute set to false launches the file directly rather than through the shell, and
    /// CreateNoWindow suppresses a console window for it.
    /// </summary>
    protected override ProcessStartInfo GetStartInfo(string inExePath, string inArgument) {
      ProcessStartInfo aStart = new ProcessStartInfo(inExePath, inArgument);
      aStart.CreateNoWindow = true;
      aStart.UseShellExecute = false;
      return aStart;
    }
  }
}
