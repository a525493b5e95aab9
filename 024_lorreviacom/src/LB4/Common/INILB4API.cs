/*
 * Holds the settings from LB4API.ini as typed values: retry counts and intervals, HTTP and S3
 * timeouts, S3 bandwidth limits and piece sizes. Each setting has a key constant, a backing field
 * and a dirty flag. Loading reads every key with a default, checks the bandwidth and piece-size
 * values against fixed sets and then clears the flags. Setters raise a flag only when the value
 * changes, and Save writes only the flagged keys before storing the file and clearing the flags
 * again. A shared instance is created lazily under a process-wide named mutex, although the public
 * constructor still allows separate instances.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common {
	//LB4API.ini
	/// <summary>
	/// LB4API.iniクラス
	/// </summary>
	public class INILB4API {
		/// <summary>
		/// Shared instance; it stays null until the first read of INIInstance succeeds.
		/// </summary>
		private static INILB4API s_INIInstance = null;
		private const string c_INIInstanceLock = "lorrevia.com.LB4.Common.INILB4API.INIInstance";//singleton-lock-key

		public const string c_FileName = "LB4API.ini";
		/// <summary>
		/// singletonインスタンス(LB4API.ini)
		/// </summary>
		public static INILB4API INIInstance {
			get {
				if (s_INIInstance == null) {
					// Double-checked creation: the outer test skips the mutex once the instance
					// exists, and the inner test stops a second thread that waited on the mutex
					// from building another copy. If the constructor throws, the field stays null
					// and the next read tries again.
					using (new WaitMutex(c_INIInstanceLock, WaitMutex.MutexRangeCode.Process)) {
						if (s_INIInstance == null)
							s_INIInstance = new INILB4API();
					}
				}
				return s_INIInstance;
			}
		}

		private INIFile m_INIFile;

		//* 設定値

		#region リトライ回数 等
		private const string c_RetryCount = "RetryCount";
		/// <summary>
		/// Each setting follows the same pattern: the key constant names the INI entry, the field
		/// holds the current value, and the Updated flag records an unsaved change.
		/// </summary>
		private int m_RetryCount;
		private bool m_UpdatedRetryCount;
		/// <summary>
		/// リトライ回数
		/// </summary>
		public int RetryCount {
			get { return m_RetryCount; }
			set {
				// Assigning the current value again leaves the flag unset, so Save will not
				// rewrite that key.
				if(m_RetryCount != value) {
					m_RetryCount = value;
					m_UpdatedRetryCount = true;
				}
			}
		}
		private const string c_RetryIntervalMilliseconds = "RetryIntervalMilliseconds";
		private int m_RetryIntervalMilliseconds;
		private bool m_UpdatedRetryIntervalMilliseconds;
		/// <summary>
		/// リトライ間隔（ミリ秒）
		/// </summary>
		public int RetryIntervalMilliseconds {
			get { return m_RetryIntervalMilliseconds; }
			set {
				if(m_RetryIntervalMilliseconds != value) {
					m_RetryIntervalMilliseconds = value;
					m_UpdatedRetryIntervalMilliseconds = true;
				}
			}
		}

		private const string c_HTTPTimeoutMilliseconds = "HTTPTimeoutMilliseconds";
		private int m_HTTPTimeoutMilliseconds;
		private bool m_UpdatedHTTPTimeoutMilliseconds;
		/// <summary>
		/// HTTPタイムアウト（ミリ秒）
		/// </summary>
		public int HTTPTimeoutMilliseconds {
			get { return m_HTTPTimeoutMilliseconds; }
			set {
				if(m_HTTPTimeoutMilliseconds != value) {
					m_HTTPTimeoutMilliseconds = value;
					m_UpdatedHTTPTimeoutMilliseconds = true;
				}
			}
		}

		private const string c_S3RetryCount = "S3RetryCount";
		private int m_S3RetryCount;
		private bool m_UpdatedS3RetryCount;
		/// <summary>
		/// S3リトライ回数
		/// </summary>
		public int S3RetryCount {
			get { return m_S3RetryCount; }
			set {
				if(m_S3RetryCount != value) {
					m_S3RetryCount = value;
					m_UpdatedS3RetryCount = true;
				}
			}
		}
		private const string c_S3RetryIntervalMilliseconds = "S3RetryIntervalMilliseconds";
		private int m_S3RetryIntervalMilliseconds;
		private bool m_UpdatedS3RetryIntervalMilliseconds;
		/// <summary>
		/// S3リトライ間隔（ミリ秒）
		/// </summary>
		public int S3RetryIntervalMilliseconds {
			get { return m_S3RetryIntervalMilliseconds; }
			set {
				if(m_S3RetryIntervalMilliseconds != value) {
					m_S3RetryIntervalMilliseconds = value;
					m_UpdatedS3RetryIntervalMilliseconds = true;
				}
			}
		}

		private const string c_S3TimeoutMilliseconds = "S3TimeoutMilliseconds";
		private int m_S3TimeoutMilliseconds;
		private bool m_UpdatedS3TimeoutMilliseconds;
		/// <summary>
		/// S3タイムアウト（ミリ秒）
		/// </summary>
		public int S3TimeoutMilliseconds {
			get { return m_S3TimeoutMilliseconds; }
			set {
				if(m_S3TimeoutMilliseconds != value) {
					m_S3TimeoutMilliseconds = value;
					m_UpdatedS3TimeoutMilliseconds = true;
				}
			}
		}

		private const string c_S3UploadMaximumBandwidthMbps = "S3UploadMaximumBandwidthMbps";
		private int m_S3UploadMaximumBandwidthMbps;
		private bool m_UpdatedS3UploadMaximumBandwidthMbps;
		/// <summary>
		/// S3アップロード帯域（Mbps）
		/// </summary>
		public int S3UploadMaximumBandwidthMbps {
			get { return m_S3UploadMaximumBandwidthMbps; }
			set {
				if(m_S3UploadMaximumBandwidthMbps != value) {
					m_S3UploadMaximumBandwidthMbps = value;
					m_UpdatedS3UploadMaximumBandwidthMbps = true;
				}
			}
		}

		private const string c_S3UploadPieceSizeMB_Data = "S3UploadPieceSizeMB_Data";
		private int m_S3UploadPieceSizeMB_Data;
		private bool m_UpdatedS3UploadPieceSizeMB_Data;
		/// <summary>
		/// S3アップロード分割数_Data
		/// </summary>
		public int S3UploadPieceSizeMB_Data {
			get { return m_S3UploadPieceSizeMB_Data; }
			set {
				if(m_S3UploadPieceSizeMB_Data != value) {
					m_S3UploadPieceSizeMB_Data = value;
					m_UpdatedS3UploadPieceSizeMB_Data = true;
				}
			}
		}

		private const string c_S3UploadPieceSizeMB_Module = "S3UploadPieceSizeMB_Module";
		private int m_S3UploadPieceSizeMB_Module;
		private bool m_UpdatedS3UploadPieceSizeMB_Module;
		/// <summary>
		/// S3アップロード分割数_Module
		/// </summary>
		public int S3UploadPieceSizeMB_Module {
			get { return m_S3UploadPieceSizeMB_Module; }
			set {
				if(m_S3UploadPieceSizeMB_Module != value) {
					m_S3UploadPieceSizeMB_Module = value;
					m_UpdatedS3UploadPieceSizeMB_Module = true;
				}
			}
		}

		private const string c_S3DownloadMaximumBandwidthMbps = "S3DownloadMaximumBandwidthMbps";
		private int m_S3DownloadMaximumBandwidthMbps;
		private bool m_UpdatedS3DownloadMaximumBandwidthMbps;
		/// <summary>
		/// S3ダウンロード帯域（Mbps）
		/// </summary>
		public int S3DownloadMaximumBandwidthMbps {
			get { return m_S3DownloadMaximumBandwidthMbps; }
			set {
				if(m_S3DownloadMaximumBandwidthMbps != value) {
					m_S3DownloadMaximumBandwidthMbps = value;
					m_UpdatedS3DownloadMaximumBandwidthMbps = true;
				}
			}
		}

		#endregion

		/// <summary>
		/// コンストラクタ(LB4API.iniファイルのロード)
		/// </summary>
		public INILB4API() {
			// The file is opened from the folder given by LB4Environments.BRGEnvironments and
			// loaded at once, so a constructed instance already holds validated values or the
			// constructor has thrown.
			m_INIFile = new INIFile(LB4Environments.BRGEnvironments.INIFileFolderPath, INILB4API.c_FileName, false, false);
			doLoad();
		}
		private void doLoad() {
			// Defaults apply when a key gives no value: 10 retries, 1000 ms between retries, a
			// 60,000 ms HTTP timeout, 10 S3 retries, 1000 ms S3 interval, a 90,000 ms S3 timeout,
			// 128 Mbps for both bandwidths, 2 MB data pieces and 1 MB module pieces.
			m_RetryCount = m_INIFile[c_RetryCount].GetIntSingleValue(10);
			m_RetryIntervalMilliseconds = m_INIFile[c_RetryIntervalMilliseconds].GetIntSingleValue(1000);
			m_HTTPTimeoutMilliseconds = m_INIFile[c_HTTPTimeoutMilliseconds].GetIntSingleValue(60 * 1000);
			m_S3RetryCount = m_INIFile[c_S3RetryCount].GetIntSingleValue(10);
			m_S3RetryIntervalMilliseconds = m_INIFile[c_S3RetryIntervalMilliseconds].GetIntSingleValue(1000);
			m_S3TimeoutMilliseconds = m_INIFile[c_S3TimeoutMilliseconds].GetIntSingleValue(90 * 1000);
			m_S3UploadMaximumBandwidthMbps = m_INIFile[c_S3UploadMaximumBandwidthMbps].GetIntSingleValue(128);
			// Upload bandwidth must be 8, 16, 32, 64, 128, 256 or 512; any other value throws
			// UserException with the value in the message.
			if (m_S3UploadMaximumBandwidthMbps != 8 && m_S3UploadMaximumBandwidthMbps != 16 && m_S3UploadMaximumBandwidthMbps != 32 && m_S3UploadMaximumBandwidthMbps != 64
				&& m_S3UploadMaximumBandwidthMbps != 128 && m_S3UploadMaximumBandwidthMbps != 256 && m_S3UploadMaximumBandwidthMbps != 512)
				throw new UserException("S3UploadMaximumBandwidthMbps Error : " + m_S3UploadMaximumBandwidthMbps);
			m_S3UploadPieceSizeMB_Data = m_INIFile[c_S3UploadPieceSizeMB_Data].GetIntSingleValue(2);
			// Data and module piece sizes must each be 1, 2, 4 or 8. A value such as 3 throws, and
			// any fields read before the failing check already hold their new values.
			if (m_S3UploadPieceSizeMB_Data != 1 && m_S3UploadPieceSizeMB_Data != 2 && m_S3UploadPieceSizeMB_Data != 4 && m_S3UploadPieceSizeMB_Data != 8)
				throw new UserException("S3UploadPieceSizeMB_Data Error : " + this.m_S3UploadPieceSizeMB_Data);
			m_S3UploadPieceSizeMB_Module = m_INIFile[c_S3UploadPieceSizeMB_Module].GetIntSingleValue(1);
			if (m_S3UploadPieceSizeMB_Module != 1 && m_S3UploadPieceSizeMB_Module != 2 && m_S3UploadPieceSizeMB_Module != 4 && m_S3UploadPieceSizeMB_Module != 8)
				throw new UserException("S3UploadPieceSizeMB_Module Error : " + this.m_S3UploadPieceSizeMB_Module);
			m_S3DownloadMaximumBandwidthMbps = m_INIFile[c_S3DownloadMaximumBandwidthMbps].GetIntSingleValue(128);
			// Download bandwidth accepts the same set as upload except 512; a value of 512 throws
			// here.
			if (m_S3DownloadMaximumBandwidthMbps != 8 && m_S3DownloadMaximumBandwidthMbps != 16 && m_S3DownloadMaximumBandwidthMbps != 32 && m_S3DownloadMaximumBandwidthMbps != 64
				&& m_S3DownloadMaximumBandwidthMbps != 128 && m_S3DownloadMaximumBandwidthMbps != 256)
				throw new UserException("S3DownloadMaximumBandwidthMbps Error : " + m_S3DownloadMaximumBandwidthMbps);

			//UnKeep(clear)
			doClearUpdate();
		}
		/// <summary>
		/// Clearing every flag marks the in-memory values as matching the file; it runs after each
		/// load and after each save.
		/// </summary>
		private void doClearUpdate() {
			m_UpdatedRetryCount = false;
			m_UpdatedRetryIntervalMilliseconds = false;
			m_UpdatedHTTPTimeoutMilliseconds = false;
			m_UpdatedS3RetryCount = false;
			m_UpdatedS3RetryIntervalMilliseconds = false;
			m_UpdatedS3TimeoutMilliseconds = false;
			m_UpdatedS3UploadMaximumBandwidthMbps = false;
			m_UpdatedS3UploadPieceSizeMB_Data = false;
			m_UpdatedS3UploadPieceSizeMB_Module = false;
			m_UpdatedS3DownloadMaximumBandwidthMbps = false;
		}
		/// <summary>
		/// LB4API.iniファイルを再ロードします。
		/// </summary>
		public void Refresh() {
			// The settings are reloaded only when INIFile.Refresh returns true; otherwise the
			// current values and any unsaved changes are kept. A reload overwrites unsaved changes
			// and can throw the same validation errors as the constructor.
			if (m_INIFile.Refresh() != true) return;
			doLoad();
		}

		/// <summary>
		/// LB4API.iniファイルに値を保存します。
		/// </summary>
		public void Save() {
			// Only changed keys are written. Setters do not check the allowed sets that load
			// enforces, so an out-of-set value is saved here and then rejected when the file is
			// next loaded.
			if (m_UpdatedRetryCount) m_INIFile[c_RetryCount].SetIntSingleValue(m_RetryCount);
			if (m_UpdatedRetryIntervalMilliseconds) m_INIFile[c_RetryIntervalMilliseconds].SetIntSingleValue(m_RetryIntervalMilliseconds);
			if (m_UpdatedHTTPTimeoutMilliseconds) m_INIFile[c_HTTPTimeoutMilliseconds].SetIntSingleValue(m_HTTPTimeoutMilliseconds);
			if (m_UpdatedS3RetryCount) m_INIFile[c_S3RetryCount].SetIntSingleValue(m_S3RetryCount);
			if (m_UpdatedS3RetryIntervalMilliseconds) m_INIFile[c_S3RetryIntervalMilliseconds].SetIntSingleValue(m_S3RetryIntervalMilliseconds);
			if (m_UpdatedS3TimeoutMilliseconds) m_INIFile[c_S3TimeoutMilliseconds].SetIntSingleValue(m_S3TimeoutMilliseconds);
			if (m_UpdatedS3UploadMaximumBandwidthMbps) m_INIFile[c_S3UploadMaximumBandwidthMbps].SetIntSingleValue(m_S3UploadMaximumBandwidthMbps);
			if (m_UpdatedS3UploadPieceSizeMB_Data) m_INIFile[c_S3UploadPieceSizeMB_Data].SetIntSingleValue(m_S3UploadPieceSizeMB_Data);
			if (m_UpdatedS3UploadPieceSizeMB_Module) m_INIFile[c_S3UploadPieceSizeMB_Module].SetIntSingleValue(m_S3UploadPieceSizeMB_Module);
			if (m_UpdatedS3DownloadMaximumBandwidthMbps) m_INIFile[c_S3DownloadMaximumBandwidthMbps].SetIntSingleValue(m_S3DownloadMaximumBandwidthMbps);
			// The file is stored with LB4Environments.SystemCD as the argument, whether or not any
			// key changed.
			m_INIFile.Save(LB4Environments.SystemCD);
			// The flags are cleared after the save so that a second Save without new changes
			// writes no keys.
			doClearUpdate();
		}
	}
}
