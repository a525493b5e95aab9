/*
 * Wraps one Windows service controller. Callers can find a service by display name or key name,
 * read its state, and start, stop, pause or continue it while waiting for pending states to
 * settle. Each state change first calls Wait, so a pending service finishes moving before the
 * action is chosen; it then either waits again or just refreshes. Dependency wrappers are built
 * lazily, cached, refreshed along with their owner and disposed when it is released. Startup type,
 * binary path and logon account come from one WMI Win32_Service query, which runs on the first
 * read of any of those properties and is cached in nullable fields.
 */
using System;
using System.Management;
using System.ServiceProcess;
using ServiceController = WindowsServices.ServiceController;               // Mono has no service manager: stand-in in stubs/WindowsServices
using ManagementObjectSearcher = WindowsServices.ManagementObjectSearcher; // Mono has no WMI: stand-in in stubs/WindowsServices
using ManagementObject = WindowsServices.ManagementObject;                 // Mono has no WMI: stand-in in stubs/WindowsServices
using ManagementException = WindowsServices.ManagementException;           // Mono has no WMI: stand-in in stubs/WindowsServices
using System.Threading;


namespace lorrevia.com.Bridge.Common {
  /// <summary>
  /// NTService wrapper class (ServiceProcess.ServiceController)
  /// </summary>
  public class NTService : DisposeBase {

    #region static methods

    /// <summary>
    /// Seeds WaitSeconds for each new instance. Changing it later does not affect instances already
    /// built.
    /// </summary>
    private static int s_DefaultWaitSeconds = 30;

    /// <summary>
    /// Retries the enumeration after any exception and sleeps between attempts. With a maximum
    /// retry count of 3 that is up to four calls and three sleeps, after which the last exception
    /// is rethrown with its original stack.
    /// </summary>
    public static ServiceController[] GetServiceControllers() {
      int aCount = 0;
      while (true) {
        try {
          return ServiceController.GetServices();
        }
        catch {
          if (aCount >= BRGEnvironments.GetNTServiceMaximumRetryCount) throw;
          aCount = aCount + 1;
          Thread.Sleep(BRGEnvironments.GetNTServiceRetryIntervalMilliseconds);
        };
      };
    }

    /// <summary>
    /// Same retry loop as the local overload, run against the named machine.
    /// </summary>
    public static ServiceController[] GetServiceControllers(string inMachineName) {

      int aCount = 0;
      while (true) {
        try {
          return ServiceController.GetServices(inMachineName);
        }
        catch {
          if (aCount >= BRGEnvironments.GetNTServiceMaximumRetryCount) throw;
          aCount = aCount + 1;
          Thread.Sleep(BRGEnvironments.GetNTServiceRetryIntervalMilliseconds);
        };
      };
    }

    /// <summary>
    /// Returns the first entry whose display name or key name equals inServiceName ignoring case,
    /// or null if none does. Only the candidate names are trimmed, so a search name with
    /// surrounding spaces never matches, and a null search name throws.
    /// </summary>
    public static ServiceController GetServiceController(ServiceController[] inServiceControllers,  string inServiceName) {

      string aServiceName = inServiceName.ToLower();
      foreach (ServiceController aService in inServiceControllers) {
        if (aService.DisplayName.Trim().ToLower() == (aServiceName )) {
          return aService;
        }
        if (aService.ServiceName.Trim().ToLower() == (aServiceName)) {
          return aService;
        }
      }

      return null;
    }

    public static ServiceController GetServiceController(string inServiceName) {
      return GetServiceController(GetServiceControllers(), inServiceName);
    }

    public static ServiceController GetServiceController(string inServiceName, string inMachineName) {
      return GetServiceController(GetServiceControllers(inMachineName), inServiceName);
    }

    /// <summary>
    /// Returns null rather than throwing when no service matches, so callers must check the result.
    /// </summary>
    public static NTService GetNTService(string inServiceName) {
      ServiceController aServiceController = GetServiceController(inServiceName);
      if (aServiceController == null) return null;
      return new NTService(aServiceController);
    }

    public static NTService GetNTService(string inServiceName, string inMachineName) {
      ServiceController aServiceController = GetServiceController(inServiceName, inMachineName);
      if (aServiceController == null) return null;
      return new NTService(aServiceController);
    }

    public static int DefaultWaitSeconds {
      get {
        return s_DefaultWaitSeconds;
      }
      set {
        s_DefaultWaitSeconds = value;
      }
    }
    #endregion

    #region constructor

    /// <summary>
    /// Close sets this to null, after which every member that reads it fails.
    /// </summary>
    private ServiceController m_Controller;

    public NTService(string inServiceName): base() {
      base.AddRelease(new ReleaseMethod(doRelease));
      m_WaitSeconds = s_DefaultWaitSeconds;

      // The service-manager stand-in (alias above), not System.ServiceProcess: Mono has no service manager.
      m_Controller = new ServiceController(inServiceName);
    }

    public NTService(string inServiceName, string inMachineName) : base() {
      base.AddRelease(new ReleaseMethod(doRelease));
      m_WaitSeconds = s_DefaultWaitSeconds;

      // The service-manager stand-in (alias above), not System.ServiceProcess: Mono has no service manager.
      m_Controller = new ServiceController(inServiceName, inMachineName);
    }

    /// <summary>
    /// Takes over the given controller; doRelease closes it when this wrapper is disposed.
    /// </summary>
    public NTService(ServiceController inServiceController) : base() {
      base.AddRelease(new ReleaseMethod(doRelease));
      m_WaitSeconds = s_DefaultWaitSeconds;

      m_Controller = inServiceController;
    }

    /// <summary>
    /// Each constructor registers this with the base class. It closes the controller and disposes
    /// only the dependency wrappers that ServiceDependedOn or DependentServices have already built.
    /// </summary>
    private void doRelease() {
      Close();
      if (m_ServiceDependedOn != null) {
        foreach (NTService aService in m_ServiceDependedOn) {
          aService.Dispose();
        }
      }
      if (m_DependentServices != null) {
        foreach (NTService aService in m_DependentServices) {
          aService.Dispose();
        }
      }     
    }
    #endregion

    #region properties

    public void Close() {
      if (m_Controller != null) {
        m_Controller.Close();
        m_Controller = null;
      }
    }

    public string MachineName {
      get {
        return m_Controller.MachineName;
      }
    }

    /// <summary>
    /// Returns the trimmed display name, not the key name. ServiceName_Simple gives the key name,
    /// which is what the WMI query uses.
    /// </summary>
    public string ServiceName {
      get {
        return m_Controller.DisplayName.Trim();
      }
    }

    public string ServiceName_Simple {
      get {
        return m_Controller.ServiceName.Trim();
      }
    }


    private int m_WaitSeconds;   // sec

    public int WaitSeconds {
      get {
        return m_WaitSeconds;
      }
      set {
        m_WaitSeconds = value;
      }
    }

    /// <summary>
    /// These numbers differ from ServiceControllerStatus, so Status maps values by name and never
    /// casts.
    /// </summary>
    public enum NTServiceStatus {
      Running = 0, Stopped = 1, Paused = 2, StartPending = 3, StopPending = 4,
      PausePending = 5, ContinuePending = 6,
    }

    public NTServiceStatus Status {
      get {
        // Reads the controller's cached status, so callers must refresh first to get a current
        // value. Any status not matched by an earlier branch, including ContinuePending, ends in
        // the last branch.
        if (m_Controller.Status == ServiceControllerStatus.Running) {
          return NTServiceStatus.Running;
        }
        else if (m_Controller.Status == ServiceControllerStatus.Paused) {
          return NTServiceStatus.Paused;
        }
        else if (m_Controller.Status == ServiceControllerStatus.Stopped) {
          return NTServiceStatus.Stopped;
        }
        else if (m_Controller.Status == ServiceControllerStatus.StartPending) {
          return NTServiceStatus.StartPending;
        }
        else if (m_Controller.Status == ServiceControllerStatus.StopPending) {
          return NTServiceStatus.StopPending;
        }
        else if (m_Controller.Status == ServiceControllerStatus.PausePending) {
          return NTServiceStatus.PausePending;
        }
        else {
          return NTServiceStatus.ContinuePending;
        }
      }
    }

    /// <summary>
    /// Refreshes the dependency wrappers that are already built before refreshing this controller,
    /// then returns the mapped status. Lists that are not built yet are not created here.
    /// </summary>
    public NTServiceStatus Refresh() {
      if (m_ServiceDependedOn != null) {
        foreach (NTService aService in m_ServiceDependedOn) {
          aService.Refresh();
        }
      }
      if (m_DependentServices != null) {
        foreach (NTService aService in m_DependentServices) {
          aService.Refresh();
        }
      }
      m_Controller.Refresh();
      return Status;
    }

    public NTServiceStatus Wait() {

      return Wait(m_WaitSeconds);
    }

    /// <summary>
    /// Polls until the service reaches Running, Stopped or Paused and returns that state. While it
    /// is pending, the deadline is checked after each poll, a UserException is thrown once it has
    /// passed, and the loop sleeps between polls.
    /// </summary>
    public NTServiceStatus Wait(int inWaitSeconds ) {

      UTCDateTime aMaxWaitDateTime;
      // Zero means no deadline: MaxDateTime is never earlier than now, so the loop waits as long
      // as the service stays pending.
      if (inWaitSeconds == 0) {
        aMaxWaitDateTime = UTCDateTime.MaxDateTime;
      }
      else {
        aMaxWaitDateTime = UTCDateTime.NowDateTime;
        aMaxWaitDateTime.AddSeconds(inWaitSeconds);
      }
      while (true) {
        m_Controller.Refresh();

        NTServiceStatus aStatus = Status;


        if (aStatus == NTServiceStatus.Running) {
          return aStatus;
        }
        else if (aStatus == NTServiceStatus.Stopped) {
          return aStatus;
        }
        else if (aStatus == NTServiceStatus.Paused) {
          return aStatus;
        }
        else {
          if (aMaxWaitDateTime.DateTime < UTCDateTime.NowDateTime.DateTime) throw new UserException("Waiting Error on Windows Service(" + ServiceName + ") --- Status: " + aStatus.ToString());
        }
        Thread.Sleep(BRGEnvironments.DefaultServiceSleepIntervalMilliSeconds);
      }
    }

    /// <summary>
    /// Starts with an empty argument array and waits for the start to settle.
    /// </summary>
    public NTServiceStatus Start() {
      return doStart(new string[] { }, true);
    }

    public NTServiceStatus Start_NoWait( ) {
      return doStart(new string[] { }, false);
    }

    public NTServiceStatus Start(string[] inArgs) {
      return doStart(inArgs, true);
    }

    public NTServiceStatus Start_NoWait(string[] inArgs) {
      return doStart(inArgs, false);
    }

    /// <summary>
    /// Waits out any pending state first, and only a Stopped service is started; for example, a
    /// Paused service returns Paused untouched. Without waiting, the result is whatever Refresh
    /// reads right after the request, which may be a pending state.
    /// </summary>
    private NTServiceStatus doStart(string[] inArgs, bool inWait) {
      NTServiceStatus aStatus = Wait();
      if (aStatus != NTServiceStatus.Stopped) return aStatus;

      {
        m_Controller.Start(inArgs);
      }

      if (inWait) {
        return Wait();
      }
      else {
        return Refresh();
      }
    }

    public NTServiceStatus Stop() {
      return doStop(true);
    }

    public NTServiceStatus Stop_NoWait() {
      return doStop(false);
    }

    /// <summary>
    /// Only Running or Paused services are sent Stop. Stopped is returned as it is, and the first
    /// Wait has already settled any pending state.
    /// </summary>
    private NTServiceStatus doStop(bool inWait) {
      NTServiceStatus aStatus = Wait();
      switch (aStatus) {
        case NTServiceStatus.Running:
        case NTServiceStatus.Paused:
          {
            m_Controller.Stop();

            if (inWait) {
              return Wait();
            }
            else {
              return Refresh();
            }
          }
        default:
          return aStatus;
      }
    }

    public NTServiceStatus Continue() {
      return doContinue(true);
    }

    public NTServiceStatus Continue_NoWait() {
      return doContinue(false);
    }

    /// <summary>
    /// Continue is sent only from Paused; any other settled state is returned without a request.
    /// </summary>
    private NTServiceStatus doContinue(bool inWait) {
      NTServiceStatus aStatus = Wait();
      if (aStatus != NTServiceStatus.Paused) return aStatus;

      m_Controller.Continue();

      if (inWait) {
        return Wait();
      }
      else {
        return Refresh();
      }
    }



    public NTServiceStatus Pause() {
      return doPause(true);
    }

    public NTServiceStatus Pause_NoWait() {
      return doPause(false);
    }

    private NTServiceStatus doPause(bool inWait) {
      // ポーズ送信前：　起動状態でないと状態が変化しない。
      NTServiceStatus aStatus = Wait();
      switch (aStatus) {
        case NTService.NTServiceStatus.Running:
          break;
        default:
          return aStatus;
      }

      // Reached only from Running. The result then follows the same wait-or-refresh choice as the
      // other actions.
      m_Controller.Pause();

      if (inWait) {
        return Wait();
      }
      else {
        return Refresh();
      }
    }

    #endregion

    #region dependency

    /// <summary>
    /// Both arrays stay null until first read through their properties. Once non-null, they hold
    /// owned wrappers that Refresh updates and doRelease disposes.
    /// </summary>
    private NTService[] m_ServiceDependedOn;
    private NTService[] m_DependentServices;

    public NTService[] ServiceDependedOn {
      get {
        if (m_ServiceDependedOn == null) {
          // Built once from the controller's list and cached, so later changes to the service's
          // dependencies are not seen by this instance.
          m_ServiceDependedOn = new NTService[m_Controller.ServicesDependedOn.Length];
          for (int i = 0; i < m_Controller.ServicesDependedOn.Length;i++ ) {
            m_ServiceDependedOn[i] = new NTService(m_Controller.ServicesDependedOn[i]);
          }
        }

        return m_ServiceDependedOn;
      }
    }

    public NTService[] DependentServices {
      get {
        if (m_DependentServices == null) {
          m_DependentServices = new NTService[m_Controller.DependentServices.Length];
          for (int i = 0; i < m_Controller.DependentServices.Length; i++) {
            m_DependentServices[i] = new NTService(m_Controller.DependentServices[i]);
          }
        }

        return m_DependentServices;
      }
    }

    public bool CanStop {
      get {
        return m_Controller.CanStop;
      }
    }


    /// <summary>
    /// Returns true when this service and every service that depends on it, directly or indirectly,
    /// end up stopped or were already stopped. With no callback, nothing can abort the walk.
    /// </summary>
    public bool StopServiceWithDependentServices() {

      return doStopServiceWithDependentServices(this, this, null);
    }


    public delegate bool ServiceStopCallBack(NTService inBaseNTService, NTService inTargetNTService);
    public bool StopServiceWithDependentServices(ServiceStopCallBack inServiceStopCallBack) {

      return doStopServiceWithDependentServices(this, this, inServiceStopCallBack);
    }


    /// <summary>
    /// Walks depth-first, stopping dependents before the target: for A with dependent B, and B with
    /// dependent C, the order is C, B, A. Services already stopped skip both Stop and the callback.
    /// A callback returning false aborts the rest of the walk and returns false. inBaseNTService
    /// stays the service the call began on.
    /// </summary>
    private bool doStopServiceWithDependentServices(NTService inBaseNTService, NTService inTargetNTService, ServiceStopCallBack inServiceStopCallBack) {
      foreach (NTService aService in inTargetNTService.DependentServices) {
        if (!this.doStopServiceWithDependentServices(inBaseNTService,  aService, inServiceStopCallBack)) return false;
      }

      if (inTargetNTService.Wait() == NTService.NTServiceStatus.Stopped) return true;
      // Stop waits for the service to settle; the status it returns is not checked.
      inTargetNTService.Stop();

      if (inServiceStopCallBack != null) {
        if (!inServiceStopCallBack(inBaseNTService, inTargetNTService)) return false;
      }
      return true;
    }

    public bool StartServiceWithDependedOn() {
      return doStartServiceWithDependedOn(this, this, null);
    }

    public delegate bool ServiceStartCallBack(NTService inBaseNTService, NTService inTargetNTService);
    public bool StartServiceWithDependedOn(ServiceStartCallBack inServiceStartCallBack) {
      return doStartServiceWithDependedOn(this, this, inServiceStartCallBack);
    }

    /// <summary>
    /// Mirrors the stop walk: dependencies are started before the target, but only those whose WMI
    /// startup type is Auto, so Manual or Disabled dependencies are skipped. A target that is
    /// already Running returns true with no callback.
    /// </summary>
    private bool doStartServiceWithDependedOn(NTService inBaseNTService, NTService inTargetNTService, ServiceStartCallBack inServiceStartCallBack) {
      NTServiceStatus aStatus = inTargetNTService.Wait();
      if (aStatus == NTServiceStatus.Running) return true;

      foreach (NTService aService in inTargetNTService.ServiceDependedOn) {
        if (aService.StartupType != StartupTypeCode.Auto) continue;
        if (!this.doStartServiceWithDependedOn(inBaseNTService, aService, inServiceStartCallBack)) return false;
      }

      { // quick start begin
        // Compares against the display name. The matching service gets the quick-start argument;
        // every other service is started with no arguments.
        if (inTargetNTService.ServiceName == BRGEnvironments_Service.UCSLeadingSRV) {
          inTargetNTService.Start(new string[] { BRGEnvironments_Service.Argument_QuickStart });
        }
        else {
          inTargetNTService.Start();
        }
      } // quick start end

      // The callback runs after Start even when Start returned a state other than Running, for
      // example a Paused target that was left unstarted.
      if (inServiceStartCallBack != null) {
        if (!inServiceStartCallBack(inBaseNTService, inTargetNTService)) return false;
      }
      return true;
    }
    #endregion

    #region win32 WMI

    /// <summary>
    /// Explicit values that differ from the WMI strings. Other covers modes such as Boot or System
    /// as well as the default used when no row matches.
    /// </summary>
    public enum StartupTypeCode { Auto = 100, Manual = 200, Disabled = 300, Other = 900 }

    /// <summary>
    /// doGetWin32 sets m_StartupType before it queries, so the cast has a value even when no row
    /// matches.
    /// </summary>
    public StartupTypeCode StartupType {
      get {
        if( m_StartupType == null ) {
          doGetWin32(ServiceName_Simple);
        }
        return (StartupTypeCode)m_StartupType;
      }
    }

    public bool DelayedAutoStart {
      get {
        if( m_DelayedAutoStart == null ) {
          doGetWin32(ServiceName_Simple);
        }
        return (bool)m_DelayedAutoStart;
      }
    }

    public string ServicePath {
      get {
        if (m_ServicePath == null) {
          doGetWin32(ServiceName_Simple);
        }
        return m_ServicePath;
      }
    }

    public string StartName {
      get {
        if (m_StartName == null) {
          doGetWin32(ServiceName_Simple);
        }
        return m_StartName;
      }
    }

    /// <summary>
    /// Unlike the fields that doGetWin32 presets, this one and ServiceLogonDomain are set only when
    /// a row is found. With no match they stay null, and each read repeats the query.
    /// </summary>
    public string ServiceLogon_UserName {
      get {
        if (m_ServiceLogon_UserName == null) {
          doGetWin32(ServiceName_Simple);
        }
        return m_ServiceLogon_UserName;
      }
    }

    public string ServiceLogonDomain {
      get {
        if (m_ServiceLogon_Domain == null) {
          doGetWin32(ServiceName_Simple);
        }
        return m_ServiceLogon_Domain;
      }
    }

    /// <summary>
    /// Compares case-insensitively: "LocalSystem" gives true, ".\svc" gives false, and an empty
    /// StartName after a failed lookup gives false.
    /// </summary>
    public bool UseLocalSystem {
      get {
        if (StartName.ToLower() == "localsystem") return true;

        return false;
      }
    }


    /// <summary>
    /// Null means not yet loaded. The first property read triggers one query that fills all of
    /// these fields.
    /// </summary>
    StartupTypeCode? m_StartupType = null;
    bool? m_DelayedAutoStart = null;
    string m_ServicePath = null;
    string m_StartName = null;

    string m_ServiceLogon_UserName = null;
    string m_ServiceLogon_Domain = null;

    private void doGetWin32(string inServiceName) {
      // Defaults are stored before the query, so a missing service or a failed query still leaves
      // non-null values and later reads do not query again.
      m_StartupType = StartupTypeCode.Other;
      m_ServicePath = string.Empty;
      m_DelayedAutoStart = false;
      m_StartName = string.Empty;
      // Doubles backslashes and escapes single quotes so the name can sit inside the quoted WQL
      // literal. A null name becomes empty text.
      string aEscapedName = (inServiceName ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
      ManagementObjectSearcher aSearcher = new ManagementObjectSearcher(string.Format("SELECT * FROM Win32_Service WHERE Name = '{0}'", aEscapedName));
      if (aSearcher == null) return;

      try {
        // Only the first matching row is used. Exceptions during the query or enumeration are
        // written to the console and swallowed, leaving the defaults in place.
        foreach (ManagementObject aService in aSearcher.Get()) {

          m_StartupType = doGetStartupType(aService);
          m_ServicePath = doGetServicePath(aService);
          m_DelayedAutoStart = doGetDelayedAutoStart(aService);
          m_StartName = doGetStartName(aService);

          m_ServiceLogon_UserName = string.Empty;
          m_ServiceLogon_Domain = string.Empty;
          // Splits StartName on backslash. "CORP\svc" gives domain CORP and user svc, and ".\svc"
          // turns the local-machine dot into an empty domain. "LocalSystem" gives only a user, and
          // any other count of parts leaves both empty.
          if (!string.IsNullOrEmpty(m_StartName)) { 
            string[] aWords = m_StartName.Split('\\');
            if (aWords.Length == 2) {
              // domain
              m_ServiceLogon_Domain = aWords[0];
              m_ServiceLogon_UserName = aWords[1];

              if (m_ServiceLogon_Domain == ".") {
                m_ServiceLogon_Domain = string.Empty;
              }
            }
            else if (aWords.Length == 1) {
              m_ServiceLogon_Domain = string.Empty;
              m_ServiceLogon_UserName = aWords[0];
            }
          }


          // 複数返り値はないはず。
          break;
        }
      }
      catch (Exception ex) {
        // ServiceManager is NotFound
        Console.WriteLine(ex.Message);
      }
    }

    /// <summary>
    /// A property the object does not have is reported as NotFound and reads as empty text; any
    /// other management error propagates.
    /// </summary>
    private string doGetProperty(ManagementObject inManagementObject, string inPropertyName) {

      try {
        string aValue = inManagementObject.GetPropertyValue(inPropertyName).ToString();

        if (aValue == null) return string.Empty;
        return aValue;
      }
      catch (ManagementException ex ) {
        if(ex.ErrorCode != ManagementStatus.NotFound) throw;
        return string.Empty;
      }
    }

    /// <summary>
    /// Compares in lowercase, so "Auto" and "Automatic" both map to Auto; unknown modes map to
    /// Other.
    /// </summary>
    private StartupTypeCode doGetStartupType(ManagementObject inManagementObject) {
      string aValue = doGetProperty(inManagementObject, "StartMode").ToLower();
      if (aValue == "manual") return StartupTypeCode.Manual;
      if (aValue == "auto") return StartupTypeCode.Auto;
      if (aValue == "automatic") return StartupTypeCode.Auto;
      if (aValue == "disabled") return StartupTypeCode.Disabled;
      return StartupTypeCode.Other;
    }

    /// <summary>
    /// Parses text such as "True" with bool.TryParse; empty or unparsable text gives false.
    /// </summary>
    private bool doGetDelayedAutoStart(ManagementObject inManagementObject) {
      string aValue = doGetProperty(inManagementObject, "DelayedAutoStart");
      if (string.IsNullOrEmpty(aValue)) return false;
      bool afalse = false;
      if (bool.TryParse(aValue, out afalse) ) return afalse;
      return false;
    }

    private string doGetStartName(ManagementObject inManagementObject) {
      return doGetProperty(inManagementObject, "StartName");
    }

    /// <summary>
    /// Strips one pair of enclosing quotes, so a value of C:\app\svc.exe wrapped in quotes becomes
    /// C:\app\svc.exe. A quoted path followed by arguments does not end with a quote, so it is
    /// returned whole.
    /// </summary>
    private string doGetServicePath(ManagementObject inManagementObject) {

      string aPathName = doGetProperty(inManagementObject, "PathName");

      if (string.IsNullOrEmpty(aPathName)) return string.Empty;
      if (aPathName.StartsWith("\"") &&
          aPathName.EndsWith("\"")) {
        return aPathName.Substring(1, aPathName.Length - 2);
      }
      else {
        return aPathName;
      }
    }
    #endregion
  }
}
