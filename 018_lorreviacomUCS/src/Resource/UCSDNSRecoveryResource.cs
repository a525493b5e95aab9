using System;

using System.Reflection;
using System.Resources;

namespace lorrevia.com.UCS.Resource
{
  ///-----------------------------------------------------------------------
  /// <summary>
  ///   ローカライズされた文字列を検索する、厳密に型指定されたリソース クラスです。
  /// </summary>
  ///-----------------------------------------------------------------------
  public class UCSDNSRecoveryResource : UCSResource
  {
    ///---------------------------------------------------------------------
    /// <summary>
    ///   標準の UCS メッセージリソースのインスタンスを初期化する。
    /// </summary>
    /// <param name="inCallingAssembly">呼出し元アセンブリ</param>
    ///---------------------------------------------------------------------
    public UCSDNSRecoveryResource(Assembly inCallingAssembly) : base(inCallingAssembly) { }

    ///---------------------------------------------------------------------
    /// <summary>
    ///   指定した名前のメッセージリソースのインスタンスを初期化する。
    /// </summary>
    /// <param name="inResourceName">リソース名</param>
    ///---------------------------------------------------------------------
    public UCSDNSRecoveryResource(String inResourceName) : base(inResourceName) { }

    ///---------------------------------------------------------------------
    /// <summary>
    ///   リソース名をリソースクラス名（UCS + クラス名）としたメッセージリソースのインスタンスを初期化する。
    /// </summary>
    /// <param name="inCallingObject">呼出し元オブジェクト</param>
    ///---------------------------------------------------------------------
    public UCSDNSRecoveryResource(Object inCallingObject) : base(inCallingObject) { }
  }
}
