/*
 * Wraps a service object so callers can write resource-based log messages tagged with a SubModule
 * and an OwnerCD. Each level method forwards to the matching method on
 * NTServiceBase4UCSGrandService, passing the tag pair, a resource and a message code with its
 * values. The overloads that take a UCSResource use it instead of the one chosen at construction.
 * Debug and exception writes carry no resource or message code.
 */
using System;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Resource;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Watch
{
  /// <summary>
  /// サービスのログ出力先を使って、SubModuleと主体を指定してログを出力するクラス
  /// </summary>
  public class LogWriterForWTC
  {

    /// <summary>
    /// 何を届けるかを指定するSubModule
    /// </summary>
    private string m_SubModule;

    /// <summary>
    /// 主体は何か
    /// </summary>
    private string m_OwnerCD;


    /// <summary>
    /// SubModule
    /// </summary>
    public string SubModule
    {
      // Settable after construction; every later write uses the current value.
      get { return m_SubModule; }
      set { m_SubModule = value; }
    }

    /// <summary>
    /// OwnerCD
    /// </summary>
    public string OwnerCD
    {
      get { return m_OwnerCD; }
      set { m_OwnerCD = value; }
    }


    /// <summary>
    /// NTService
    /// </summary>
    private NTServiceBase4UCSGrandService m_NTServiceBase;

    /// <summary>
    /// usrMessageResource
    /// </summary>
    private UCSResource m_UCSResource;

    /// <summary>
    /// NTService
    /// </summary>
    public NTServiceBase4UCSGrandService NTServiceBase
    {
      get { return m_NTServiceBase; }
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="inNTServiceBase">親のサービスクラス</param>
    /// <param name="inSubModule">何を届けるかを指定するSubModule</param>
    /// <param name="inOwnerCD">主体は何か</param>
    public LogWriterForWTC(lorrevia.com.Bridge.Common.NTServiceBase inNTServiceBase, string inSubModule, string inOwnerCD)
    {
      m_SubModule = inSubModule;
      m_OwnerCD = inOwnerCD;

      // The cast requires the service to be an NTServiceBase4UCSGrandService; any other
      // NTServiceBase throws InvalidCastException here.
      m_NTServiceBase = (NTServiceBase4UCSGrandService)inNTServiceBase;
      // Reuses the resource of the service's own BRGLogWriter, which must be a UCSResource for the
      // cast to succeed.
      m_UCSResource = (UCSResource)m_NTServiceBase.BRGLogWriter.Resource;
    }

    public LogWriterForWTC(lorrevia.com.Bridge.Common.NTServiceBase inNTServiceBase, string inResourceName, string inSubModule, string inOwnerCD)
    {
      m_SubModule = inSubModule;
      m_OwnerCD = inOwnerCD;

      m_NTServiceBase = (NTServiceBase4UCSGrandService)inNTServiceBase;
      // Unlike the other constructor, builds a separate UCSResource from the given name instead of
      // reusing the service's resource.
      m_UCSResource = new UCSResource(inResourceName);
    }

    public void WriteDebugLogMessage(string inMessage)
    {
      // Debug text goes straight to the service without SubModule or OwnerCD.
      m_NTServiceBase.WriteDebugMessage(inMessage);
    }

    /// <summary>
    /// Uses the resource chosen at construction; the message values are passed on unchanged.
    /// </summary>
    public void WriteLogLowMessage(int inMessageCD, params string[] inMessageValues)
    {
      m_NTServiceBase.WriteLowMessage(
          m_SubModule, m_OwnerCD, m_UCSResource, inMessageCD, inMessageValues);
    }

    public void WriteLogLowMessage(UCSResource inUCSResource, int inMessageCD, params string[] inMessageValues)
    {
      m_NTServiceBase.WriteLowMessage(
          m_SubModule, m_OwnerCD, inUCSResource, inMessageCD, inMessageValues);
    }

    public void WriteLogInformationMessage(int inMessageCD, params string[] inMessageValues)
    {
      m_NTServiceBase.WriteInformationMessage(
          m_SubModule, m_OwnerCD, m_UCSResource, inMessageCD, inMessageValues);
    }

    public void WriteLogInformationMessage(UCSResource inUCSResource, int inMessageCD, params string[] inMessageValues)
    {
      // The explicit upcast to ResourceBase only decides which overload is called; the same object
      // is passed on.
      m_NTServiceBase.WriteInformationMessage(
          m_SubModule, m_OwnerCD, (ResourceBase)inUCSResource, inMessageCD, inMessageValues);
    }

    public void WriteLogWarningMessage(int inMessageCD, params string[] inMessageValues)
    {
      m_NTServiceBase.WriteWarningMessage(
          m_SubModule, m_OwnerCD, m_UCSResource, inMessageCD, inMessageValues);
    }

    public void WriteLogWarningMessage(UCSResource inUCSResource, int inMessageCD, params string[] inMessageValues)
    {
      m_NTServiceBase.WriteWarningMessage(
          m_SubModule, m_OwnerCD, (ResourceBase)inUCSResource, inMessageCD, inMessageValues);
    }

    public void WriteLogErrorMessage(int inMessageCD, params string[] inMessageValues)
    {
      m_NTServiceBase.WriteErrorMessage(
          m_SubModule, m_OwnerCD, m_UCSResource, inMessageCD, inMessageValues);
    }

    public void WriteLogErrorMessage(UCSResource inUCSResource, int inMessageCD, params string[] inMessageValues)
    {
      m_NTServiceBase.WriteErrorMessage(
          m_SubModule, m_OwnerCD, (ResourceBase)inUCSResource, inMessageCD, inMessageValues);
    }

    public void WriteLogExceptionMessage(Exception inException)
    {
      // Exceptions are logged with the tag pair but without a resource or message code.
      m_NTServiceBase.WriteExceptionMessage(
          m_SubModule, m_OwnerCD, inException);
    }
  }

}
