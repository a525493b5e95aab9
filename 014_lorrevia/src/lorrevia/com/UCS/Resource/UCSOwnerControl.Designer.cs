namespace lorrevia.com.UCS.Resource {
    using System;
    
    
    /// <summary>
    ///   指定した型を厳密に指定するリソース クラスなどを使用して、
    ///   ローカライズされた文字列を検索するためのリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class UCSOwnerControl {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UCSOwnerControl() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.UCS.Resource.UCSOwnerControl", typeof(UCSOwnerControl).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   ファイル{0}、行{1}で障害が発生
        ///   に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1001 {
            get {
                return ResourceManager.GetString("msg1001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エージェントプロパティの取得に失敗しました。(notEnableId={0})
        ///                 に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1002 {
            get {
                return ResourceManager.GetString("msg1002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エージェントプロパティの取得に失敗しました。(
        ///                requestId={0})
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1003 {
            get {
                return ResourceManager.GetString("msg1003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エージェント接続情報プロパティの取得に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1004 {
            get {
                return ResourceManager.GetString("msg1004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ドメイン名取得に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1005 {
            get {
                return ResourceManager.GetString("msg1005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エージェントプロパティの取得に失敗しました。(maxTypeCount={0}) 
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1006 {
            get {
                return ResourceManager.GetString("msg1006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エージェントプロパティの取得に失敗しました。(maxIdNum={0})
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1007 {
            get {
                return ResourceManager.GetString("msg1007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エージェント参照 パラメータが未設定
        ///   に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1101 {
            get {
                return ResourceManager.GetString("msg1101", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エージェント参照　PARAMETER変換に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1102 {
            get {
                return ResourceManager.GetString("msg1102", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エージェント参照　ROW変換に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1103 {
            get {
                return ResourceManager.GetString("msg1103", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エージェント参照処理に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1104 {
            get {
                return ResourceManager.GetString("msg1104", resourceCulture);
            }
        }
        
        /// <summary>
        ///   範囲IPアドレス範囲外の値が入力されました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1105 {
            get {
                return ResourceManager.GetString("msg1105", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コンバート処理でエラー発生(Convert)
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1107 {
            get {
                return ResourceManager.GetString("msg1107", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エージェント更新　PARAMETER変換に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1108 {
            get {
                return ResourceManager.GetString("msg1108", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エージェント確認更新処理に失敗しました。(更新対象データ0件)
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1109 {
            get {
                return ResourceManager.GetString("msg1109", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エージェント削除　PARAMETER変換に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1113 {
            get {
                return ResourceManager.GetString("msg1113", resourceCulture);
            }
        }
        
        /// <summary>
        ///   削除対象データが存在しません。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1114 {
            get {
                return ResourceManager.GetString("msg1114", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エージェント確認削除処理に失敗しました。(更新対象データ0件)
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1115 {
            get {
                return ResourceManager.GetString("msg1115", resourceCulture);
            }
        }
        
        /// <summary>
        ///   使用中ホストのテーブルの削除が失敗したので処理を中断しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1116 {
            get {
                return ResourceManager.GetString("msg1116", resourceCulture);
            }
        }
        
        /// <summary>
        ///   削除対象エージェントのエラー原因情報テーブルの削除に失敗したので処理を中断しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1117 {
            get {
                return ResourceManager.GetString("msg1117", resourceCulture);
            }
        }
        
        /// <summary>
        ///   マスタIDの取得に失敗したので処理を中断しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1118 {
            get {
                return ResourceManager.GetString("msg1118", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エージェントの作成のみの設定が失敗したので処理を中断しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1119 {
            get {
                return ResourceManager.GetString("msg1119", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エージェントのコンフィグ情報登録に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1120 {
            get {
                return ResourceManager.GetString("msg1120", resourceCulture);
            }
        }
        
        /// <summary>
        ///   未使用ホストファイルの削除に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1121 {
            get {
                return ResourceManager.GetString("msg1121", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エージェントの使用状態の登録に失敗したので処理を中断しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1122 {
            get {
                return ResourceManager.GetString("msg1122", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー原因情報の登録に失敗しました。　引数：{0}　理由：{1}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1123 {
            get {
                return ResourceManager.GetString("msg1123", resourceCulture);
            }
        }
        
        internal static string msg1201 {
            get {
                return ResourceManager.GetString("msg1201", resourceCulture);
            }
        }
        
        internal static string msg1202 {
            get {
                return ResourceManager.GetString("msg1202", resourceCulture);
            }
        }
        
        internal static string msg1203 {
            get {
                return ResourceManager.GetString("msg1203", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行中エージェント情報参照 パラメータが未設定
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1301 {
            get {
                return ResourceManager.GetString("msg1301", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行中エージェント情報参照　PARAMETER変換に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1302 {
            get {
                return ResourceManager.GetString("msg1302", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行中エージェント情報参照　ROW変換に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1303 {
            get {
                return ResourceManager.GetString("msg1303", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行中エージェント情報参照に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1304 {
            get {
                return ResourceManager.GetString("msg1304", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エージェント未使用設定　PARAMETER変換に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1305 {
            get {
                return ResourceManager.GetString("msg1305", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エージェント情報存在しません。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1306 {
            get {
                return ResourceManager.GetString("msg1306", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エージェント設定済みのため設定できませんでした。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1307 {
            get {
                return ResourceManager.GetString("msg1307", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー原因情報参照に失敗しました。引数：可視化ドメイン管理ID：{0}マスタID：{1}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1308 {
            get {
                return ResourceManager.GetString("msg1308", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ＰＩＤ情報テーブル登録に失敗しました。理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1309 {
            get {
                return ResourceManager.GetString("msg1309", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サービスエージェント情報取得に失敗しました(PID='{0}', DMC='{1}')
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1310 {
            get {
                return ResourceManager.GetString("msg1310", resourceCulture);
            }
        }
        
        /// <summary>
        ///   引き数IDがありません
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1311 {
            get {
                return ResourceManager.GetString("msg1311", resourceCulture);
            }
        }
        
        /// <summary>
        ///    PARAMETER変換に失敗しました
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1312 {
            get {
                return ResourceManager.GetString("msg1312", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エージェント情報参照　ROW変換に失敗しました
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1313 {
            get {
                return ResourceManager.GetString("msg1313", resourceCulture);
            }
        }
        
        /// <summary>
        ///   参照処理に失敗しました
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1314 {
            get {
                return ResourceManager.GetString("msg1314", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー原因情報参照 パラメータが未設定
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1315 {
            get {
                return ResourceManager.GetString("msg1315", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー原因情報参照　PARAMETER変換に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1316 {
            get {
                return ResourceManager.GetString("msg1316", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー原因情報参照　ROW変換に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1317 {
            get {
                return ResourceManager.GetString("msg1317", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー原因情報参照に失敗しました
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1318 {
            get {
                return ResourceManager.GetString("msg1318", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ＰＩＤ情報取得に失敗しました（SID={0}）
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1319 {
            get {
                return ResourceManager.GetString("msg1319", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ＰＩＤ情報登録に失敗しました。　(SID={0}, PID={1}, イベントタイプ={2})
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1320 {
            get {
                return ResourceManager.GetString("msg1320", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PID情報削除に失敗しました。（PID={0}）
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1322 {
            get {
                return ResourceManager.GetString("msg1322", resourceCulture);
            }
        }
        
        /// <summary>
        ///   監視スレッド スレッド取得の中断に失敗しました。(MCF名={0})
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1401 {
            get {
                return ResourceManager.GetString("msg1401", resourceCulture);
            }
        }
        
        /// <summary>
        ///   監視スレッド スレッド取得の中断に失敗しました。(MCF名={0})
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1402 {
            get {
                return ResourceManager.GetString("msg1402", resourceCulture);
            }
        }
        
        /// <summary>
        ///   監視スレッド スレッド取得の中断に失敗しました。(MCF名={0},スレッド名={1})
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1403 {
            get {
                return ResourceManager.GetString("msg1403", resourceCulture);
            }
        }
        
        /// <summary>
        ///   監視対象のメモリ情報参照 パラメータが未設定
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1404 {
            get {
                return ResourceManager.GetString("msg1404", resourceCulture);
            }
        }
        
        /// <summary>
        ///   監視対象のメモリ情報参照　スレッド情報取得が中断しているため処理を中断しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1406 {
            get {
                return ResourceManager.GetString("msg1406", resourceCulture);
            }
        }
        
        /// <summary>
        ///   監視対象のメモリ情報参照　PARAMETER変換に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1407 {
            get {
                return ResourceManager.GetString("msg1407", resourceCulture);
            }
        }
        
        /// <summary>
        ///   監視対象のメモリ情報参照　ROW変換に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1408 {
            get {
                return ResourceManager.GetString("msg1408", resourceCulture);
            }
        }
        
        /// <summary>
        ///   監視対象のメモリ情報参照処理に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1409 {
            get {
                return ResourceManager.GetString("msg1409", resourceCulture);
            }
        }
        
        /// <summary>
        ///   該当するMCF情報が存在しないため、情報更新を行うことが出来ませんでした。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1410 {
            get {
                return ResourceManager.GetString("msg1410", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サーバ管理メモリテーブル更新に失敗処理を中止しました。エラー原因：{0}。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1411 {
            get {
                return ResourceManager.GetString("msg1411", resourceCulture);
            }
        }
        
        /// <summary>
        ///   または、解放に失敗　理由：{1}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1412 {
            get {
                return ResourceManager.GetString("msg1412", resourceCulture);
            }
        }
        
        /// <summary>
        ///   確保 - サーバ管理メモリテーブル確保失敗または、設定に失敗　理由：{1}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1413 {
            get {
                return ResourceManager.GetString("msg1413", resourceCulture);
            }
        }
        
        /// <summary>
        ///   初期化 - サーバ管理テーブルのメモリ情報初期化に失敗した　理由：{1}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1414 {
            get {
                return ResourceManager.GetString("msg1414", resourceCulture);
            }
        }
        
        /// <summary>
        ///   監視スレッドのスレッド情報登録で失敗しました。　理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1415 {
            get {
                return ResourceManager.GetString("msg1415", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サーバ管理メモリテーブル更新失敗に失敗した。　理由：{1}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1416 {
            get {
                return ResourceManager.GetString("msg1416", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サーバ管理メモリテーブル更新の確定に失敗しました。　理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1417 {
            get {
                return ResourceManager.GetString("msg1417", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サーバ管理メモリテーブル更新のロールバック失敗　理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1418 {
            get {
                return ResourceManager.GetString("msg1418", resourceCulture);
            }
        }
        
        /// <summary>
        ///   更新 - サーバ管理メモリテーブル更新の確定に失敗　理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1419 {
            get {
                return ResourceManager.GetString("msg1419", resourceCulture);
            }
        }
        
        /// <summary>
        ///   監視対象としてのスレッド更新で失敗した　理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1421 {
            get {
                return ResourceManager.GetString("msg1421", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サーバ管理テーブルのメモリ情報解放に失敗した　理由：{1}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1422 {
            get {
                return ResourceManager.GetString("msg1422", resourceCulture);
            }
        }
        
        /// <summary>
        ///   状態更新 - テーブルロック(UPDATE)情報設定に失敗　理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1426 {
            get {
                return ResourceManager.GetString("msg1426", resourceCulture);
            }
        }
        
        /// <summary>
        ///   監視状態対象情報テーブルの解放失敗または、設定に失敗　理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1428 {
            get {
                return ResourceManager.GetString("msg1428", resourceCulture);
            }
        }
        
        /// <summary>
        ///   監視対象数の取得に失敗　理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1429 {
            get {
                return ResourceManager.GetString("msg1429", resourceCulture);
            }
        }
        
        /// <summary>
        ///   監視スレッドの状態のみの更新で失敗した。理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1430 {
            get {
                return ResourceManager.GetString("msg1430", resourceCulture);
            }
        }
        
        /// <summary>
        ///   監視対象のメモリ情報確保で失敗した。理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1431 {
            get {
                return ResourceManager.GetString("msg1431", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Agent情報参照失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1501 {
            get {
                return ResourceManager.GetString("msg1501", resourceCulture);
            }
        }
        
        /// <summary>
        ///   監視スレッド更新 PARAMETER変換に失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1508 {
            get {
                return ResourceManager.GetString("msg1508", resourceCulture);
            }
        }
        
        /// <summary>
        ///   監視スレッドの状態のみの更新処理で失敗した。　引数：{0}　理由：{1}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1509 {
            get {
                return ResourceManager.GetString("msg1509", resourceCulture);
            }
        }
        
        /// <summary>
        ///   更新対象情報が存在しない（引数：SID={0}，TID={1}）
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1510 {
            get {
                return ResourceManager.GetString("msg1510", resourceCulture);
            }
        }
        
        /// <summary>
        ///   監視状態対象情報テーブル更新に失敗、または引数が不正　理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1511 {
            get {
                return ResourceManager.GetString("msg1511", resourceCulture);
            }
        }
        
        /// <summary>
        ///   状態監視テーブルの更新の確定に失敗　理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1512 {
            get {
                return ResourceManager.GetString("msg1512", resourceCulture);
            }
        }
        
        /// <summary>
        ///   状態監視テーブルの更新のロールバック失敗　理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1513 {
            get {
                return ResourceManager.GetString("msg1513", resourceCulture);
            }
        }
        
        /// <summary>
        ///   該当する情報が存在しない（引数：SID={0}, TID={1}）
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1515 {
            get {
                return ResourceManager.GetString("msg1515", resourceCulture);
            }
        }
        
        /// <summary>
        ///   情報の更新に失敗しました。　理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1516 {
            get {
                return ResourceManager.GetString("msg1516", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PerformanceCounter情報の取得に失敗  理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1601 {
            get {
                return ResourceManager.GetString("msg1601", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ExeFile Name：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1701 {
            get {
                return ResourceManager.GetString("msg1701", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アプリケーションコンフィグ読み込みに失敗しました。引数はパスです。　{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1801 {
            get {
                return ResourceManager.GetString("msg1801", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定情報ファイル入力ﾁｪｯｸに失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1802 {
            get {
                return ResourceManager.GetString("msg1802", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定情報取得に失敗しました。引数はセットアップ設定情報配列キー情報です。　{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1803 {
            get {
                return ResourceManager.GetString("msg1803", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サービスファイル監視ファイルエラー...ファイル名     理由
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1804 {
            get {
                return ResourceManager.GetString("msg1804", resourceCulture);
            }
        }
        
        /// <summary>
        ///   該当するデータが無いため、情報更新を行うことが出来ませんでした。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1901 {
            get {
                return ResourceManager.GetString("msg1901", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブルの更新の解放に失敗または割当に失敗しました。　理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1902 {
            get {
                return ResourceManager.GetString("msg1902", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブルのコミットに失敗しました。　理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1904 {
            get {
                return ResourceManager.GetString("msg1904", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブルのロールバックに失敗しました。　理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1905 {
            get {
                return ResourceManager.GetString("msg1905", resourceCulture);
            }
        }
        
        /// <summary>
        ///   状態更新情報解放に失敗しました。　理由：{1}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1906 {
            get {
                return ResourceManager.GetString("msg1906", resourceCulture);
            }
        }
        
        /// <summary>
        ///   共通ライブラリの実行が失敗しました。　引数１：[{0}]　引数２：[{1}]　理由：[{2}]　共通ライブラリ名：[{3}]　エラー行：[{4}]
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1907 {
            get {
                return ResourceManager.GetString("msg1907", resourceCulture);
            }
        }
        
        /// <summary>
        ///   メモリ確保に失敗。要求値{0}　理由{1}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1908 {
            get {
                return ResourceManager.GetString("msg1908", resourceCulture);
            }
        }
        
        /// <summary>
        ///   速度入力値範囲外（任意設定）
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1909 {
            get {
                return ResourceManager.GetString("msg1909", resourceCulture);
            }
        }
        
        /// <summary>
        ///   任意で指定された空き容量情報があった場合にその空き容量が内蔵共通ＤＢ設定規定値より小さい有った場合にアラートが出力されます。警告：エラー値：
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1910 {
            get {
                return ResourceManager.GetString("msg1910", resourceCulture);
            }
        }
        
        /// <summary>
        ///   内蔵共通ＤＢ情報参照時に値が変換できなかった場合にアラートが出力されます。警告：エラー値：
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1911 {
            get {
                return ResourceManager.GetString("msg1911", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MCFが存在しないため、情報更新を行うことが出来ませんでした。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1920 {
            get {
                return ResourceManager.GetString("msg1920", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サービスの入力パラメータが DLL の入力パラメータ[MIN]未満です。SID：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1921 {
            get {
                return ResourceManager.GetString("msg1921", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サービスの入力パラメータが DLL の入力パラメータ[MAX]を超えています。SID：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1922 {
            get {
                return ResourceManager.GetString("msg1922", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブルの情報参照に失敗しました。　理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2001 {
            get {
                return ResourceManager.GetString("msg2001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブルの情報参照に失敗しました。該当する情報が存在しない　引数：プロセス単位設定情報={0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2101 {
            get {
                return ResourceManager.GetString("msg2101", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブル参照　PARAMETER変換に失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2201 {
            get {
                return ResourceManager.GetString("msg2201", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブル登録 PARAMETER変換に失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2202 {
            get {
                return ResourceManager.GetString("msg2202", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブル 更新 PARAMETER変換に失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2203 {
            get {
                return ResourceManager.GetString("msg2203", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブルの参照/登録/更新の引数が不正です。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2204 {
            get {
                return ResourceManager.GetString("msg2204", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブル 削除 PARAMETER変換に失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2205 {
            get {
                return ResourceManager.GetString("msg2205", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブルの削除処理に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2207 {
            get {
                return ResourceManager.GetString("msg2207", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブルの参照/更新処理に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2217 {
            get {
                return ResourceManager.GetString("msg2217", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブルの登録/更新処理に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2218 {
            get {
                return ResourceManager.GetString("msg2218", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブルの更新/削除処理に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2219 {
            get {
                return ResourceManager.GetString("msg2219", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブルの状態更新処理に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2220 {
            get {
                return ResourceManager.GetString("msg2220", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブルの状態更新処理に失敗しました。 更新対象データが存在しません。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2221 {
            get {
                return ResourceManager.GetString("msg2221", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブルのステータス値の取得に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2222 {
            get {
                return ResourceManager.GetString("msg2222", resourceCulture);
            }
        }
        
        /// <summary>
        ///   状態更新情報ＴＢＬの新規作成処理に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2223 {
            get {
                return ResourceManager.GetString("msg2223", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブルの新規登録情報更新に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2227 {
            get {
                return ResourceManager.GetString("msg2227", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブルの参照処理に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2229 {
            get {
                return ResourceManager.GetString("msg2229", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブルの更新処理に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2230 {
            get {
                return ResourceManager.GetString("msg2230", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定テーブル存在チェック処理に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2231 {
            get {
                return ResourceManager.GetString("msg2231", resourceCulture);
            }
        }
        
        /// <summary>
        ///   状態更新情報置き場ＴＢＬの削除処理に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2232 {
            get {
                return ResourceManager.GetString("msg2232", resourceCulture);
            }
        }
        
        /// <summary>
        ///   状態更新情報置き場ＴＢＬの削除処理に失敗しました。 削除対象データが存在しません。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2233 {
            get {
                return ResourceManager.GetString("msg2233", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブルの参照処理に失敗しました。 検索対象データが存在しません。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2234 {
            get {
                return ResourceManager.GetString("msg2234", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブルの削除処理に失敗しました。同じエージェント予約IDの設定情報がプロセス単位設定情報ビューに存在します。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2235 {
            get {
                return ResourceManager.GetString("msg2235", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス単位設定情報テーブルの参照処置でエラーが発生しました。増分更新固定値テーブルの取得エラー。処理を中断します
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2236 {
            get {
                return ResourceManager.GetString("msg2236", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定情報参照　PARAMETER変換に失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2237 {
            get {
                return ResourceManager.GetString("msg2237", resourceCulture);
            }
        }
        
        /// <summary>
        ///   状態更新情報テーブルから処理状態移行中情報の取得に失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2238 {
            get {
                return ResourceManager.GetString("msg2238", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PerformanceCounter情報の変換処理に失敗しました。理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2301 {
            get {
                return ResourceManager.GetString("msg2301", resourceCulture);
            }
        }
        
        /// <summary>
        ///   監視対象情報参照 パラメータが未設定
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2302 {
            get {
                return ResourceManager.GetString("msg2302", resourceCulture);
            }
        }
        
        /// <summary>
        ///   監視情報参照　ROW変換に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2401 {
            get {
                return ResourceManager.GetString("msg2401", resourceCulture);
            }
        }
        
        /// <summary>
        ///   効率化監視情報参照に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2402 {
            get {
                return ResourceManager.GetString("msg2402", resourceCulture);
            }
        }
        
        /// <summary>
        ///   移行完了情報確認 PARAMETER変換に失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2403 {
            get {
                return ResourceManager.GetString("msg2403", resourceCulture);
            }
        }
        
        /// <summary>
        ///   シートイベント設定時にエラーが発生。SID：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2404 {
            get {
                return ResourceManager.GetString("msg2404", resourceCulture);
            }
        }
        
        /// <summary>
        ///   移行機能呼出時にエラーが発生。SID：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2405 {
            get {
                return ResourceManager.GetString("msg2405", resourceCulture);
            }
        }
        
        /// <summary>
        ///   状態更新処理エラー。SID：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2406 {
            get {
                return ResourceManager.GetString("msg2406", resourceCulture);
            }
        }
        
        /// <summary>
        ///   定周期処理エラー。SID：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2407 {
            get {
                return ResourceManager.GetString("msg2407", resourceCulture);
            }
        }
        
        /// <summary>
        ///   異常処理エラー #000：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2408 {
            get {
                return ResourceManager.GetString("msg2408", resourceCulture);
            }
        }
        
        /// <summary>
        ///   異常処理エラー #001：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2409 {
            get {
                return ResourceManager.GetString("msg2409", resourceCulture);
            }
        }
        
        /// <summary>
        ///   異常処理エラー #999：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2410 {
            get {
                return ResourceManager.GetString("msg2410", resourceCulture);
            }
        }
        
        /// <summary>
        ///   バッチ処理実行に失敗しました。ファイル名：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2411 {
            get {
                return ResourceManager.GetString("msg2411", resourceCulture);
            }
        }
        
        /// <summary>
        ///   内蔵ＤＢＮｏ情報参照失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2501 {
            get {
                return ResourceManager.GetString("msg2501", resourceCulture);
            }
        }
        
        /// <summary>
        ///   内蔵ＤＢＮｏ情報取得に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2502 {
            get {
                return ResourceManager.GetString("msg2502", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DB No＝{0}は、今存在するので、次のDB No＝{1}を調べた。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2503 {
            get {
                return ResourceManager.GetString("msg2503", resourceCulture);
            }
        }
        
        /// <summary>
        ///   内蔵ＤＢＮｏ情報に登録に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2504 {
            get {
                return ResourceManager.GetString("msg2504", resourceCulture);
            }
        }
        
        /// <summary>
        ///   方言情報参照失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2601 {
            get {
                return ResourceManager.GetString("msg2601", resourceCulture);
            }
        }
        
        /// <summary>
        ///   NextDIMO取得に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2701 {
            get {
                return ResourceManager.GetString("msg2701", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル生成の失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2702 {
            get {
                return ResourceManager.GetString("msg2702", resourceCulture);
            }
        }
        
        /// <summary>
        ///   他のアプリケーションで使用しているため、操作できません。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2703 {
            get {
                return ResourceManager.GetString("msg2703", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PS、VMモードファイル生成の失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2704 {
            get {
                return ResourceManager.GetString("msg2704", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PF管理テーブル存在しません。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2705 {
            get {
                return ResourceManager.GetString("msg2705", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PFメモリ使用量存在しません。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2706 {
            get {
                return ResourceManager.GetString("msg2706", resourceCulture);
            }
        }
        
        /// <summary>
        ///   VMメモリ使用量存在しません。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2707 {
            get {
                return ResourceManager.GetString("msg2707", resourceCulture);
            }
        }
        
        /// <summary>
        ///   検出情報テーブルの登録作業に失敗しました。理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2708 {
            get {
                return ResourceManager.GetString("msg2708", resourceCulture);
            }
        }
        
        /// <summary>
        ///   検出情報テーブルの取得作業に失敗しました。理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2709 {
            get {
                return ResourceManager.GetString("msg2709", resourceCulture);
            }
        }
        
        /// <summary>
        ///   文字列の取得に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2710 {
            get {
                return ResourceManager.GetString("msg2710", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アプリケーション設定情報参照に失敗しました。引数はキー情報です。　キー情報：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2801 {
            get {
                return ResourceManager.GetString("msg2801", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アプリケーション設定情報参照 PARAMETER変換に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2802 {
            get {
                return ResourceManager.GetString("msg2802", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アプリケーション設定情報参照 ROW変換に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2803 {
            get {
                return ResourceManager.GetString("msg2803", resourceCulture);
            }
        }
        
        /// <summary>
        ///   情報参照に失敗しました。引数はキー情報、値情報です。キー情報：{0}　値情報：{1}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2804 {
            get {
                return ResourceManager.GetString("msg2804", resourceCulture);
            }
        }
        
        /// <summary>
        ///   該当する情報が存在しません
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2805 {
            get {
                return ResourceManager.GetString("msg2805", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グローバルメモリ管理テーブル参照失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2901 {
            get {
                return ResourceManager.GetString("msg2901", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グローバルメモリ管理テーブル更新失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2902 {
            get {
                return ResourceManager.GetString("msg2902", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グローバルメモリ管理テーブル参照 パラメータが未設定
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2903 {
            get {
                return ResourceManager.GetString("msg2903", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グローバルメモリ管理テーブル参照　PARAMETER変換に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2904 {
            get {
                return ResourceManager.GetString("msg2904", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グローバルメモリ管理テーブル参照　ROW変換に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2905 {
            get {
                return ResourceManager.GetString("msg2905", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グローバルメモリ管理テーブル参照　に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2906 {
            get {
                return ResourceManager.GetString("msg2906", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グローバルメモリ管理テーブル参照 パラメータが未設定
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2907 {
            get {
                return ResourceManager.GetString("msg2907", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グローバルメモリ管理テーブル参照　PARAMETER変換に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2908 {
            get {
                return ResourceManager.GetString("msg2908", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グローバルメモリ管理テーブル参照　ROW変換に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2909 {
            get {
                return ResourceManager.GetString("msg2909", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グローバルメモリ管理テーブル参照　に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2910 {
            get {
                return ResourceManager.GetString("msg2910", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グローバルメモリ管理テーブル更新 PARAMETER変換に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2911 {
            get {
                return ResourceManager.GetString("msg2911", resourceCulture);
            }
        }
        
        /// <summary>
        ///   更新対象情報が存在しない（引数：SID={0}）
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2912 {
            get {
                return ResourceManager.GetString("msg2912", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グローバルメモリ管理テーブルの更新処理に失敗 理由：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg2913 {
            get {
                return ResourceManager.GetString("msg2913", resourceCulture);
            }
        }
        
        /// <summary>
        ///   初期化 - DF/BK情報確保失敗　理由：{1}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3001 {
            get {
                return ResourceManager.GetString("msg3001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   終了 - DF/BK情報解放失敗 理由：{1}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3002 {
            get {
                return ResourceManager.GetString("msg3002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DF/BK情報参照失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3101 {
            get {
                return ResourceManager.GetString("msg3101", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DF/BK情報参照 PARAMETER変換に失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3102 {
            get {
                return ResourceManager.GetString("msg3102", resourceCulture);
            }
        }
        
        /// <summary>
        ///   BK情報参照失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3103 {
            get {
                return ResourceManager.GetString("msg3103", resourceCulture);
            }
        }
        
        /// <summary>
        ///   BK情報参照 PARAMETER変換に失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3104 {
            get {
                return ResourceManager.GetString("msg3104", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DF/BK情報、AVドライブ名初期化失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3105 {
            get {
                return ResourceManager.GetString("msg3105", resourceCulture);
            }
        }
        
        /// <summary>
        ///   AV情報参照失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3106 {
            get {
                return ResourceManager.GetString("msg3106", resourceCulture);
            }
        }
        
        /// <summary>
        ///   AV情報参照 PARAMETER変換に失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3107 {
            get {
                return ResourceManager.GetString("msg3107", resourceCulture);
            }
        }
        
        /// <summary>
        ///   AV情報参照 PARAMETER変換に失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3108 {
            get {
                return ResourceManager.GetString("msg3108", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OS予約情報登録失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3109 {
            get {
                return ResourceManager.GetString("msg3109", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OS予約情報更新失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3110 {
            get {
                return ResourceManager.GetString("msg3110", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OS予約情報削除失
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3111 {
            get {
                return ResourceManager.GetString("msg3111", resourceCulture);
            }
        }
        
        /// <summary>
        ///   VMプロセスID情報初期化失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3112 {
            get {
                return ResourceManager.GetString("msg3112", resourceCulture);
            }
        }
        
        /// <summary>
        ///   管理対象DF1領域指定値不正
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3113 {
            get {
                return ResourceManager.GetString("msg3113", resourceCulture);
            }
        }
        
        /// <summary>
        ///   管理対象DF1領域指定値不正
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3114 {
            get {
                return ResourceManager.GetString("msg3114", resourceCulture);
            }
        }
        
        /// <summary>
        ///   管理対象BK領域指定値不正
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3115 {
            get {
                return ResourceManager.GetString("msg3115", resourceCulture);
            }
        }
        
        /// <summary>
        ///   管理対象BK領域指定値不正
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3116 {
            get {
                return ResourceManager.GetString("msg3116", resourceCulture);
            }
        }
        
        /// <summary>
        ///   管理対象ＤＦ/ＢＫ領域不正
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3117 {
            get {
                return ResourceManager.GetString("msg3117", resourceCulture);
            }
        }
        
        /// <summary>
        ///   画面保存処理情報参照失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3201 {
            get {
                return ResourceManager.GetString("msg3201", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定ドライブからの情報取得失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3301 {
            get {
                return ResourceManager.GetString("msg3301", resourceCulture);
            }
        }
        
        /// <summary>
        ///   AV ドライブ情報 取得失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3302 {
            get {
                return ResourceManager.GetString("msg3302", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DF ドライブ名情報 取得失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3303 {
            get {
                return ResourceManager.GetString("msg3303", resourceCulture);
            }
        }
        
        /// <summary>
        ///   BK ドライブ情報 取得失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3304 {
            get {
                return ResourceManager.GetString("msg3304", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DF にスプールが発生しました
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3305 {
            get {
                return ResourceManager.GetString("msg3305", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DF 容量が限界を超えました
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3306 {
            get {
                return ResourceManager.GetString("msg3306", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DF にリスポーリング不可のスプールが発生しました
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3307 {
            get {
                return ResourceManager.GetString("msg3307", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DF処理限界を超えました
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3308 {
            get {
                return ResourceManager.GetString("msg3308", resourceCulture);
            }
        }
        
        /// <summary>
        ///   BK にスプールが発生しました
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3309 {
            get {
                return ResourceManager.GetString("msg3309", resourceCulture);
            }
        }
        
        /// <summary>
        ///   BK 容量が限界を超えました
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3310 {
            get {
                return ResourceManager.GetString("msg3310", resourceCulture);
            }
        }
        
        /// <summary>
        ///   BK 処理限界を超えました
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3311 {
            get {
                return ResourceManager.GetString("msg3311", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Minimum Size of Work Set>Maximum Size of Work Set
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3401 {
            get {
                return ResourceManager.GetString("msg3401", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サービスファイルの取得失敗　理由：
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3402 {
            get {
                return ResourceManager.GetString("msg3402", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DLL 開始 AgentID＝{0}　ProcessID＝{1}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3403 {
            get {
                return ResourceManager.GetString("msg3403", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DLL 終了　戻り値＝{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3404 {
            get {
                return ResourceManager.GetString("msg3404", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DF検索プロセス開始
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3405 {
            get {
                return ResourceManager.GetString("msg3405", resourceCulture);
            }
        }
        
        /// <summary>
        ///   BS情報取得失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3406 {
            get {
                return ResourceManager.GetString("msg3406", resourceCulture);
            }
        }
        
        /// <summary>
        ///   監視スレッド スレッド取得の中断に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3407 {
            get {
                return ResourceManager.GetString("msg3407", resourceCulture);
            }
        }
        
        /// <summary>
        ///   使用中と認識しているが、PIDは取れてくる。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3408 {
            get {
                return ResourceManager.GetString("msg3408", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Processes Idle Alarmは無効です
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3409 {
            get {
                return ResourceManager.GetString("msg3409", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセスが起動していません、再起動が必要な場合は起動後、再開してください。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3410 {
            get {
                return ResourceManager.GetString("msg3410", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再起動に失敗しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3411 {
            get {
                return ResourceManager.GetString("msg3411", resourceCulture);
            }
        }
        
        /// <summary>
        ///   閾値処理を開始します。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3412 {
            get {
                return ResourceManager.GetString("msg3412", resourceCulture);
            }
        }
        
        /// <summary>
        ///   メモリテーブル情報の取得に失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3502 {
            get {
                return ResourceManager.GetString("msg3502", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CPU情報取得失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3503 {
            get {
                return ResourceManager.GetString("msg3503", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パフォーマンスモニタのプロセス情報(%Processor Time)取得失敗
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3504 {
            get {
                return ResourceManager.GetString("msg3504", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル参照エラー：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3601 {
            get {
                return ResourceManager.GetString("msg3601", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル削除エラー：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3602 {
            get {
                return ResourceManager.GetString("msg3602", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル更新エラー：{0}
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3603 {
            get {
                return ResourceManager.GetString("msg3603", resourceCulture);
            }
        }
        
        /// <summary>
        ///   GetFileChrrkResponse時にエラーが発生しました。 理由：｛0｝
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3604 {
            get {
                return ResourceManager.GetString("msg3604", resourceCulture);
            }
        }
        
        /// <summary>
        ///   FileChrrkPostRequest時にエラーが発生しました。 理由：｛0｝
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3605 {
            get {
                return ResourceManager.GetString("msg3605", resourceCulture);
            }
        }
        
        /// <summary>
        ///   FileChrrkPutRequest時にエラーが発生しました。 理由：｛0｝
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3606 {
            get {
                return ResourceManager.GetString("msg3606", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コピー元のチェックサム値とコピー先のチェックサム値が不正しましたので、処理を中断しました。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3607 {
            get {
                return ResourceManager.GetString("msg3607", resourceCulture);
            }
        }
        
        /// <summary>
        ///   削除対象データが存在しません。
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3608 {
            get {
                return ResourceManager.GetString("msg3608", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ProcessIdle Service Processing
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3701 {
            get {
                return ResourceManager.GetString("msg3701", resourceCulture);
            }
        }
        
        /// <summary>
        ///   JOHOCHECKER Normal
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3702 {
            get {
                return ResourceManager.GetString("msg3702", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スレッド結合時にエラーが発生しました。 理由：
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3801 {
            get {
                return ResourceManager.GetString("msg3801", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スレッド分離時にエラーが発生しました。 理由：
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3802 {
            get {
                return ResourceManager.GetString("msg3802", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スレッド終了に失敗しました。 理由：
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg3803 {
            get {
                return ResourceManager.GetString("msg3803", resourceCulture);
            }
        }
        
        /// <summary>
        ///   障害:{0},処理列:{1},処理番号［{2}］,行番号［{3}］
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg4000 {
            get {
                return ResourceManager.GetString("msg4000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   流れ:{0},行番号［{1}］
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg4010 {
            get {
                return ResourceManager.GetString("msg4010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   正常終了:
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg4100 {
            get {
                return ResourceManager.GetString("msg4100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   戻り値:
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg4200 {
            get {
                return ResourceManager.GetString("msg4200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   障害メッセージ:
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg4205 {
            get {
                return ResourceManager.GetString("msg4205", resourceCulture);
            }
        }
        
        /// <summary>
        ///   終了処理
        ///                に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg4220 {
            get {
                return ResourceManager.GetString("msg4220", resourceCulture);
            }
        }
    }
}
