namespace lorrevia.com.UCS.Common
{
	/// <summary>
	/// DNSRecovery型の定義
	/// </summary>
	public enum DNSRecoveryTypeCode : int
	{
		/// <summary>
		/// リカバー処理なし
		/// </summary>
		NoRecovery = 100,
		/// <summary>
		/// リトライを実施
		/// </summary>
		Retry = 200,
		/// <summary>
		/// フラッシュ後にリトライを実施
		/// </summary>
		Flush_Retry = 300
	}

	/// <summary>
	/// HttpAutoRedirect型
	/// </summary>
	public enum HttpAutoRedirectTypeCode : int
	{
		/// <summary>
		/// リダイレクトなし
		/// </summary>
		NoRedirect = 100,
		/// <summary>
		/// 手動でリダイレクト
		/// </summary>
		Manual = 200,
		/// <summary>
		/// 自動でリダイレクト
		/// </summary>
		Auto = 300,
		/// <summary>
		/// Redirects switched off (name used by the watch service)
		/// </summary>
		Disabled = NoRedirect,
		/// <summary>
		/// Redirects followed automatically (name used by the watch service)
		/// </summary>
		Enabled = Auto
	}
}
