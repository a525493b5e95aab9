namespace lorrevia.com.UCS.Resource {
    /// <summary>
    ///   一つに型付けされたリソース クラスです。ローカライズされた文字列を検索するためなどに使用されます。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder が StronglyTypedResourceBuilder
    // クラスを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集し、/str 
    //オプションを指定して ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UCSServiceControl {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UCSServiceControl() {
        }
        
        /// <summary>
        ///   このクラスによって使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.UCS.Resource.UCSServiceControl", typeof(UCSServiceControl).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての資源参照の現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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
        
        internal static string msg1001 {
            get {
                return ResourceManager.GetString("msg1001", resourceCulture);
            }
        }
        
        internal static string msg1002 {
            get {
                return ResourceManager.GetString("msg1002", resourceCulture);
            }
        }
        
        internal static string msg1003 {
            get {
                return ResourceManager.GetString("msg1003", resourceCulture);
            }
        }
        
        internal static string msg1005 {
            get {
                return ResourceManager.GetString("msg1005", resourceCulture);
            }
        }
        
        internal static string msg1006 {
            get {
                return ResourceManager.GetString("msg1006", resourceCulture);
            }
        }
        
        internal static string msg1007 {
            get {
                return ResourceManager.GetString("msg1007", resourceCulture);
            }
        }
        
        internal static string msg1008 {
            get {
                return ResourceManager.GetString("msg1008", resourceCulture);
            }
        }
        
        internal static string msg1009 {
            get {
                return ResourceManager.GetString("msg1009", resourceCulture);
            }
        }
        
        internal static string msg1010 {
            get {
                return ResourceManager.GetString("msg1010", resourceCulture);
            }
        }
        
        internal static string msg1011 {
            get {
                return ResourceManager.GetString("msg1011", resourceCulture);
            }
        }
        
        internal static string msg1016 {
            get {
                return ResourceManager.GetString("msg1016", resourceCulture);
            }
        }
        
        internal static string msg1017 {
            get {
                return ResourceManager.GetString("msg1017", resourceCulture);
            }
        }
        
        internal static string msg1018 {
            get {
                return ResourceManager.GetString("msg1018", resourceCulture);
            }
        }
        
        internal static string msg1022 {
            get {
                return ResourceManager.GetString("msg1022", resourceCulture);
            }
        }
        
        internal static string msg1023 {
            get {
                return ResourceManager.GetString("msg1023", resourceCulture);
            }
        }
        
        internal static string msg1024 {
            get {
                return ResourceManager.GetString("msg1024", resourceCulture);
            }
        }
        
        internal static string msg1025 {
            get {
                return ResourceManager.GetString("msg1025", resourceCulture);
            }
        }
        
        internal static string msg1026 {
            get {
                return ResourceManager.GetString("msg1026", resourceCulture);
            }
        }
        
        internal static string msg1027 {
            get {
                return ResourceManager.GetString("msg1027", resourceCulture);
            }
        }
        
        internal static string msg1028 {
            get {
                return ResourceManager.GetString("msg1028", resourceCulture);
            }
        }
        
        internal static string msg1029 {
            get {
                return ResourceManager.GetString("msg1029", resourceCulture);
            }
        }
        
        internal static string msg1030 {
            get {
                return ResourceManager.GetString("msg1030", resourceCulture);
            }
        }
        
        internal static string msg1031 {
            get {
                return ResourceManager.GetString("msg1031", resourceCulture);
            }
        }
        
        internal static string msg1032 {
            get {
                return ResourceManager.GetString("msg1032", resourceCulture);
            }
        }
        
        internal static string msg1033 {
            get {
                return ResourceManager.GetString("msg1033", resourceCulture);
            }
        }
        
        internal static string msg1034 {
            get {
                return ResourceManager.GetString("msg1034", resourceCulture);
            }
        }
        
        internal static string msg1035 {
            get {
                return ResourceManager.GetString("msg1035", resourceCulture);
            }
        }
        
        internal static string msg1036 {
            get {
                return ResourceManager.GetString("msg1036", resourceCulture);
            }
        }
        
        internal static string msg1037 {
            get {
                return ResourceManager.GetString("msg1037", resourceCulture);
            }
        }
        
        internal static string msg1038 {
            get {
                return ResourceManager.GetString("msg1038", resourceCulture);
            }
        }
        
        internal static string msg1039 {
            get {
                return ResourceManager.GetString("msg1039", resourceCulture);
            }
        }
        
        internal static string msg1040 {
            get {
                return ResourceManager.GetString("msg1040", resourceCulture);
            }
        }
        
        internal static string msg1041 {
            get {
                return ResourceManager.GetString("msg1041", resourceCulture);
            }
        }
        
        internal static string msg1042 {
            get {
                return ResourceManager.GetString("msg1042", resourceCulture);
            }
        }
        
        internal static string msg1044 {
            get {
                return ResourceManager.GetString("msg1044", resourceCulture);
            }
        }
        
        internal static string msg1049 {
            get {
                return ResourceManager.GetString("msg1049", resourceCulture);
            }
        }
        
        internal static string msg1050 {
            get {
                return ResourceManager.GetString("msg1050", resourceCulture);
            }
        }
        
        internal static string msg1051 {
            get {
                return ResourceManager.GetString("msg1051", resourceCulture);
            }
        }
        
        internal static string msg1052 {
            get {
                return ResourceManager.GetString("msg1052", resourceCulture);
            }
        }
        
        internal static string msg1053 {
            get {
                return ResourceManager.GetString("msg1053", resourceCulture);
            }
        }
        
        internal static string msg1054 {
            get {
                return ResourceManager.GetString("msg1054", resourceCulture);
            }
        }
        
        internal static string msg1055 {
            get {
                return ResourceManager.GetString("msg1055", resourceCulture);
            }
        }
        
        internal static string msg1060 {
            get {
                return ResourceManager.GetString("msg1060", resourceCulture);
            }
        }
        
        internal static string msg1061 {
            get {
                return ResourceManager.GetString("msg1061", resourceCulture);
            }
        }
        
        internal static string msg1062 {
            get {
                return ResourceManager.GetString("msg1062", resourceCulture);
            }
        }
        
        internal static string msg1063 {
            get {
                return ResourceManager.GetString("msg1063", resourceCulture);
            }
        }
        
        internal static string msg1101 {
            get {
                return ResourceManager.GetString("msg1101", resourceCulture);
            }
        }
        
        internal static string msg1103 {
            get {
                return ResourceManager.GetString("msg1103", resourceCulture);
            }
        }
        
        internal static string msg1104 {
            get {
                return ResourceManager.GetString("msg1104", resourceCulture);
            }
        }
        
        internal static string msg1105 {
            get {
                return ResourceManager.GetString("msg1105", resourceCulture);
            }
        }
        
        internal static string msg1106 {
            get {
                return ResourceManager.GetString("msg1106", resourceCulture);
            }
        }
        
        internal static string msg1108 {
            get {
                return ResourceManager.GetString("msg1108", resourceCulture);
            }
        }
        
        internal static string msg1109 {
            get {
                return ResourceManager.GetString("msg1109", resourceCulture);
            }
        }
        
        internal static string msg1116 {
            get {
                return ResourceManager.GetString("msg1116", resourceCulture);
            }
        }
        
        internal static string msg1199 {
            get {
                return ResourceManager.GetString("msg1199", resourceCulture);
            }
        }
        
        internal static string msg1201 {
            get {
                return ResourceManager.GetString("msg1201", resourceCulture);
            }
        }
        
        internal static string msg1301 {
            get {
                return ResourceManager.GetString("msg1301", resourceCulture);
            }
        }
        
        internal static string msg1302 {
            get {
                return ResourceManager.GetString("msg1302", resourceCulture);
            }
        }
        
        internal static string msg1303 {
            get {
                return ResourceManager.GetString("msg1303", resourceCulture);
            }
        }
        
        internal static string msg1304 {
            get {
                return ResourceManager.GetString("msg1304", resourceCulture);
            }
        }
        
        internal static string msg1305 {
            get {
                return ResourceManager.GetString("msg1305", resourceCulture);
            }
        }
        
        internal static string msg1306 {
            get {
                return ResourceManager.GetString("msg1306", resourceCulture);
            }
        }
        
        internal static string msg1307 {
            get {
                return ResourceManager.GetString("msg1307", resourceCulture);
            }
        }
        
        internal static string msg1308 {
            get {
                return ResourceManager.GetString("msg1308", resourceCulture);
            }
        }
        
        internal static string msg1309 {
            get {
                return ResourceManager.GetString("msg1309", resourceCulture);
            }
        }
        
        internal static string msg1312 {
            get {
                return ResourceManager.GetString("msg1312", resourceCulture);
            }
        }
        
        internal static string msg1313 {
            get {
                return ResourceManager.GetString("msg1313", resourceCulture);
            }
        }
        
        internal static string msg1314 {
            get {
                return ResourceManager.GetString("msg1314", resourceCulture);
            }
        }
        
        internal static string msg1315 {
            get {
                return ResourceManager.GetString("msg1315", resourceCulture);
            }
        }
        
        internal static string msg1501 {
            get {
                return ResourceManager.GetString("msg1501", resourceCulture);
            }
        }
        
        internal static string msg1502 {
            get {
                return ResourceManager.GetString("msg1502", resourceCulture);
            }
        }
        
        internal static string msg1601 {
            get {
                return ResourceManager.GetString("msg1601", resourceCulture);
            }
        }
        
        internal static string msg1602 {
            get {
                return ResourceManager.GetString("msg1602", resourceCulture);
            }
        }
        
        internal static string msg1701 {
            get {
                return ResourceManager.GetString("msg1701", resourceCulture);
            }
        }
        
        internal static string msg1702 {
            get {
                return ResourceManager.GetString("msg1702", resourceCulture);
            }
        }
        
        internal static string msg1703 {
            get {
                return ResourceManager.GetString("msg1703", resourceCulture);
            }
        }
        
        internal static string msg1704 {
            get {
                return ResourceManager.GetString("msg1704", resourceCulture);
            }
        }
        
        internal static string msg1705 {
            get {
                return ResourceManager.GetString("msg1705", resourceCulture);
            }
        }
        
        internal static string msg1706 {
            get {
                return ResourceManager.GetString("msg1706", resourceCulture);
            }
        }
        
        internal static string msg1707 {
            get {
                return ResourceManager.GetString("msg1707", resourceCulture);
            }
        }
        
        internal static string msg1708 {
            get {
                return ResourceManager.GetString("msg1708", resourceCulture);
            }
        }
        
        internal static string msg1709 {
            get {
                return ResourceManager.GetString("msg1709", resourceCulture);
            }
        }
        
        internal static string msg1710 {
            get {
                return ResourceManager.GetString("msg1710", resourceCulture);
            }
        }
        
        internal static string msg1801 {
            get {
                return ResourceManager.GetString("msg1801", resourceCulture);
            }
        }
        
        internal static string msg1901 {
            get {
                return ResourceManager.GetString("msg1901", resourceCulture);
            }
        }
        
        internal static string msg1902 {
            get {
                return ResourceManager.GetString("msg1902", resourceCulture);
            }
        }
        
        internal static string msg1903 {
            get {
                return ResourceManager.GetString("msg1903", resourceCulture);
            }
        }
        
        internal static string msg1904 {
            get {
                return ResourceManager.GetString("msg1904", resourceCulture);
            }
        }
        
        internal static string msg2001 {
            get {
                return ResourceManager.GetString("msg2001", resourceCulture);
            }
        }
        
        internal static string msg2002 {
            get {
                return ResourceManager.GetString("msg2002", resourceCulture);
            }
        }
        
        internal static string msg2003 {
            get {
                return ResourceManager.GetString("msg2003", resourceCulture);
            }
        }
        
        internal static string msg2099 {
            get {
                return ResourceManager.GetString("msg2099", resourceCulture);
            }
        }
        
        internal static string msg2201 {
            get {
                return ResourceManager.GetString("msg2201", resourceCulture);
            }
        }
        
        internal static string msg2202 {
            get {
                return ResourceManager.GetString("msg2202", resourceCulture);
            }
        }
        
        internal static string msg2203 {
            get {
                return ResourceManager.GetString("msg2203", resourceCulture);
            }
        }
        
        internal static string msg2204 {
            get {
                return ResourceManager.GetString("msg2204", resourceCulture);
            }
        }
        
        internal static string msg2205 {
            get {
                return ResourceManager.GetString("msg2205", resourceCulture);
            }
        }
        
        internal static string msg2206 {
            get {
                return ResourceManager.GetString("msg2206", resourceCulture);
            }
        }
        
        internal static string msg2301 {
            get {
                return ResourceManager.GetString("msg2301", resourceCulture);
            }
        }
        
        internal static string msg2302 {
            get {
                return ResourceManager.GetString("msg2302", resourceCulture);
            }
        }
        
        internal static string msg2401 {
            get {
                return ResourceManager.GetString("msg2401", resourceCulture);
            }
        }
        
        internal static string msg2501 {
            get {
                return ResourceManager.GetString("msg2501", resourceCulture);
            }
        }
        
        internal static string msg2502 {
            get {
                return ResourceManager.GetString("msg2502", resourceCulture);
            }
        }
        
        internal static string msg2503 {
            get {
                return ResourceManager.GetString("msg2503", resourceCulture);
            }
        }
        
        internal static string msg2504 {
            get {
                return ResourceManager.GetString("msg2504", resourceCulture);
            }
        }
        
        internal static string msg2505 {
            get {
                return ResourceManager.GetString("msg2505", resourceCulture);
            }
        }
        
        internal static string msg2506 {
            get {
                return ResourceManager.GetString("msg2506", resourceCulture);
            }
        }
        
        internal static string msg2507 {
            get {
                return ResourceManager.GetString("msg2507", resourceCulture);
            }
        }
        
        internal static string msg2508 {
            get {
                return ResourceManager.GetString("msg2508", resourceCulture);
            }
        }
        
        internal static string msg3001 {
            get {
                return ResourceManager.GetString("msg3001", resourceCulture);
            }
        }
        
        internal static string msg3002 {
            get {
                return ResourceManager.GetString("msg3002", resourceCulture);
            }
        }
        
        internal static string msg3003 {
            get {
                return ResourceManager.GetString("msg3003", resourceCulture);
            }
        }
        
        internal static string msg3101 {
            get {
                return ResourceManager.GetString("msg3101", resourceCulture);
            }
        }
        
        internal static string msg3102 {
            get {
                return ResourceManager.GetString("msg3102", resourceCulture);
            }
        }
        
        internal static string msg3103 {
            get {
                return ResourceManager.GetString("msg3103", resourceCulture);
            }
        }
        
        internal static string msg3105 {
            get {
                return ResourceManager.GetString("msg3105", resourceCulture);
            }
        }
        
        internal static string msg3106 {
            get {
                return ResourceManager.GetString("msg3106", resourceCulture);
            }
        }
        
        internal static string msg3201 {
            get {
                return ResourceManager.GetString("msg3201", resourceCulture);
            }
        }
        
        internal static string msg3202 {
            get {
                return ResourceManager.GetString("msg3202", resourceCulture);
            }
        }
        
        internal static string msg3203 {
            get {
                return ResourceManager.GetString("msg3203", resourceCulture);
            }
        }
        
        internal static string msg3301 {
            get {
                return ResourceManager.GetString("msg3301", resourceCulture);
            }
        }
        
        internal static string msg3302 {
            get {
                return ResourceManager.GetString("msg3302", resourceCulture);
            }
        }
        
        internal static string msg3303 {
            get {
                return ResourceManager.GetString("msg3303", resourceCulture);
            }
        }
        
        internal static string msg3401 {
            get {
                return ResourceManager.GetString("msg3401", resourceCulture);
            }
        }
        
        internal static string msg3501 {
            get {
                return ResourceManager.GetString("msg3501", resourceCulture);
            }
        }
        
        internal static string msg3502 {
            get {
                return ResourceManager.GetString("msg3502", resourceCulture);
            }
        }
        
        internal static string msg3601 {
            get {
                return ResourceManager.GetString("msg3601", resourceCulture);
            }
        }
        
        internal static string msg3602 {
            get {
                return ResourceManager.GetString("msg3602", resourceCulture);
            }
        }
        
        internal static string msg3603 {
            get {
                return ResourceManager.GetString("msg3603", resourceCulture);
            }
        }
        
        internal static string msg3604 {
            get {
                return ResourceManager.GetString("msg3604", resourceCulture);
            }
        }
        
        internal static string msg3605 {
            get {
                return ResourceManager.GetString("msg3605", resourceCulture);
            }
        }
        
        internal static string msg3701 {
            get {
                return ResourceManager.GetString("msg3701", resourceCulture);
            }
        }
        
        internal static string msg3702 {
            get {
                return ResourceManager.GetString("msg3702", resourceCulture);
            }
        }
        
        internal static string msg3703 {
            get {
                return ResourceManager.GetString("msg3703", resourceCulture);
            }
        }
        
        internal static string msg3704 {
            get {
                return ResourceManager.GetString("msg3704", resourceCulture);
            }
        }
        
        internal static string msg3705 {
            get {
                return ResourceManager.GetString("msg3705", resourceCulture);
            }
        }
        
        internal static string msg3706 {
            get {
                return ResourceManager.GetString("msg3706", resourceCulture);
            }
        }
        
        internal static string msg3707 {
            get {
                return ResourceManager.GetString("msg3707", resourceCulture);
            }
        }
        
        internal static string msg3708 {
            get {
                return ResourceManager.GetString("msg3708", resourceCulture);
            }
        }
        
        internal static string msg3803 {
            get {
                return ResourceManager.GetString("msg3803", resourceCulture);
            }
        }
        
        internal static string msg3804 {
            get {
                return ResourceManager.GetString("msg3804", resourceCulture);
            }
        }
        
        internal static string msg3805 {
            get {
                return ResourceManager.GetString("msg3805", resourceCulture);
            }
        }
        
        internal static string msg4000 {
            get {
                return ResourceManager.GetString("msg4000", resourceCulture);
            }
        }
        
        internal static string msg4001 {
            get {
                return ResourceManager.GetString("msg4001", resourceCulture);
            }
        }
        
        internal static string msg4101 {
            get {
                return ResourceManager.GetString("msg4101", resourceCulture);
            }
        }
		
        internal static string msg4102 {
            get {
                return ResourceManager.GetString("msg4102", resourceCulture);
            }
        }
		
        internal static string msg4103 {
            get {
                return ResourceManager.GetString("msg4103", resourceCulture);
            }
        }
		
        internal static string msg4104 {
            get {
                return ResourceManager.GetString("msg4104", resourceCulture);
            }
        }
		
        internal static string msg4105 {
            get {
                return ResourceManager.GetString("msg4105", resourceCulture);
            }
        }

        internal static string msg4201 {
            get {
                return ResourceManager.GetString("msg4201", resourceCulture);
            }
        }
		
        internal static string msg4202 {
            get {
                return ResourceManager.GetString("msg4202", resourceCulture);
            }
        }
		
        internal static string msg4203 {
            get {
                return ResourceManager.GetString("msg4203", resourceCulture);
            }
        }

        internal static string msg4205 {
            get {
                return ResourceManager.GetString("msg4205", resourceCulture);
            }
        }
		
        internal static string msg4301 {
            get {
                return ResourceManager.GetString("msg4301", resourceCulture);
            }
        }
		
        internal static string msg4302 {
            get {
                return ResourceManager.GetString("msg4302", resourceCulture);
            }
        }
		
        internal static string msg4303 {
            get {
                return ResourceManager.GetString("msg4303", resourceCulture);
            }
        }
		
        internal static string msg4304 {
            get {
                return ResourceManager.GetString("msg4304", resourceCulture);
            }
        }
		
        internal static string msg4391 {
            get {
                return ResourceManager.GetString("msg4391", resourceCulture);
            }
        }
		
        internal static string msg4392 {
            get {
                return ResourceManager.GetString("msg4392", resourceCulture);
            }
        }
		
        internal static string msg4393 {
            get {
                return ResourceManager.GetString("msg4393", resourceCulture);
            }
        }
		
        internal static string msg4394 {
            get {
                return ResourceManager.GetString("msg4394", resourceCulture);
            }
        }
		
        internal static string msg4395 {
            get {
                return ResourceManager.GetString("msg4395", resourceCulture);
            }
        }
		
        internal static string msg4401 {
            get {
                return ResourceManager.GetString("msg4401", resourceCulture);
            }
        }
		
        internal static string msg4402 {
            get {
                return ResourceManager.GetString("msg4402", resourceCulture);
            }
        }
		
        internal static string msg4501 {
            get {
                return ResourceManager.GetString("msg4501", resourceCulture);
            }
        }
		
        internal static string msg4502 {
            get {
                return ResourceManager.GetString("msg4502", resourceCulture);
            }
        }
		
        internal static string msg4503 {
            get {
                return ResourceManager.GetString("msg4503", resourceCulture);
            }
        }
		
        internal static string msg4504 {
            get {
                return ResourceManager.GetString("msg4504", resourceCulture);
            }
        }
		
        internal static string msg4505 {
            get {
                return ResourceManager.GetString("msg4505", resourceCulture);
            }
        }
		
        internal static string msg4506 {
            get {
                return ResourceManager.GetString("msg4506", resourceCulture);
            }
        }
		
        internal static string msg4507 {
            get {
                return ResourceManager.GetString("msg4507", resourceCulture);
            }
        }
		
        internal static string msg4508 {
            get {
                return ResourceManager.GetString("msg4508", resourceCulture);
            }
        }
		
        internal static string msg4510 {
            get {
                return ResourceManager.GetString("msg4510", resourceCulture);
            }
        }
		
        internal static string msg4511 {
            get {
                return ResourceManager.GetString("msg4511", resourceCulture);
            }
        }
		
        internal static string msg4513 {
            get {
                return ResourceManager.GetString("msg4513", resourceCulture);
            }
        }
		
        internal static string msg4514 {
            get {
                return ResourceManager.GetString("msg4514", resourceCulture);
            }
        }
		
        internal static string msg4515 {
            get {
                return ResourceManager.GetString("msg4515", resourceCulture);
            }
        }

        internal static string msg4516 {
            get {
                return ResourceManager.GetString("msg4516", resourceCulture);
            }
        }
		
        internal static string msg4517 {
            get {
                return ResourceManager.GetString("msg4517", resourceCulture);
            }
        }
		
        internal static string msg4518 {
            get {
                return ResourceManager.GetString("msg4518", resourceCulture);
            }
        }
		
        internal static string msg4519 {
            get {
                return ResourceManager.GetString("msg4519", resourceCulture);
            }
        }

        internal static string msg4521 {
            get {
                return ResourceManager.GetString("msg4521", resourceCulture);
            }
        }
		
        internal static string msg4522 {
            get {
                return ResourceManager.GetString("msg4522", resourceCulture);
            }
        }
		
        internal static string msg4523 {
            get {
                return ResourceManager.GetString("msg4523", resourceCulture);
            }
        }
		
        internal static string msg4526 {
            get {
                return ResourceManager.GetString("msg4526", resourceCulture);
            }
        }
		
        internal static string msg4528 {
            get {
                return ResourceManager.GetString("msg4528", resourceCulture);
            }
        }
		
        internal static string msg4529 {
            get {
                return ResourceManager.GetString("msg4529", resourceCulture);
            }
        }
		
        internal static string msg4531 {
            get {
                return ResourceManager.GetString("msg4531", resourceCulture);
            }
        }
		
        internal static string msg4532 {
            get {
                return ResourceManager.GetString("msg4532", resourceCulture);
            }
        }

        internal static string msg4533 {
            get {
                return ResourceManager.GetString("msg4533", resourceCulture);
            }
        }

        internal static string msg4534 {
            get {
                return ResourceManager.GetString("msg4534", resourceCulture);
            }
        }
		
        internal static string msg4535 {
            get {
                return ResourceManager.GetString("msg4535", resourceCulture);
            }
        }

        internal static string msg4541 {
            get {
                return ResourceManager.GetString("msg4541", resourceCulture);
            }
        }
		
        internal static string msg4601 {
            get {
                return ResourceManager.GetString("msg4601", resourceCulture);
            }
        }
		
        internal static string msg4701 {
            get {
                return ResourceManager.GetString("msg4701", resourceCulture);
            }
        }

        internal static string msg4801 {
            get {
                return ResourceManager.GetString("msg4801", resourceCulture);
            }
        }
		
        internal static string msg4802 {
            get {
                return ResourceManager.GetString("msg4802", resourceCulture);
            }
        }

        internal static string msg4803 {
            get {
                return ResourceManager.GetString("msg4803", resourceCulture);
            }
        }

        internal static string msg4804 {
            get {
                return ResourceManager.GetString("msg4804", resourceCulture);
            }
        }
		
        internal static string msg4805 {
            get {
                return ResourceManager.GetString("msg4805", resourceCulture);
            }
        }
		
        internal static string msg4806 {
            get {
                return ResourceManager.GetString("msg4806", resourceCulture);
            }
        }
		
        internal static string msg4807 {
            get {
                return ResourceManager.GetString("msg4807", resourceCulture);
            }
        }
		
        internal static string msg4808 {
            get {
                return ResourceManager.GetString("msg4808", resourceCulture);
            }
        }
		
        internal static string msg4809 {
            get {
                return ResourceManager.GetString("msg4809", resourceCulture);
            }
        }

        internal static string msg4901 {
            get {
                return ResourceManager.GetString("msg4901", resourceCulture);
            }
        }
		
        internal static string msg5001 {
            get {
                return ResourceManager.GetString("msg5001", resourceCulture);
            }
        }

        internal static string msg5002 {
            get {
                return ResourceManager.GetString("msg5002", resourceCulture);
            }
        }
		
        internal static string msg5310 {
            get {
                return ResourceManager.GetString("msg5310", resourceCulture);
            }
        }

        internal static string msg5320 {
            get {
                return ResourceManager.GetString("msg5320", resourceCulture);
            }
        }
		
        internal static string msg5510 {
            get {
                return ResourceManager.GetString("msg5510", resourceCulture);
            }
        }
		
        internal static string msg5601 {
            get {
                return ResourceManager.GetString("msg5601", resourceCulture);
            }
        }
		
        internal static string msg5602 {
            get {
                return ResourceManager.GetString("msg5602", resourceCulture);
            }
        }
		
        internal static string msg5603 {
            get {
                return ResourceManager.GetString("msg5603", resourceCulture);
            }
        }
		
        internal static string msg5701 {
            get {
                return ResourceManager.GetString("msg5701", resourceCulture);
            }
        }
		
        internal static string msg5702 {
            get {
                return ResourceManager.GetString("msg5702", resourceCulture);
            }
        }

        internal static string msg5710 {
            get {
                return ResourceManager.GetString("msg5710", resourceCulture);
            }
        }
		
        internal static string msg5720 {
            get {
                return ResourceManager.GetString("msg5720", resourceCulture);
            }
        }

        internal static string msg6001 {
            get {
                return ResourceManager.GetString("msg6001", resourceCulture);
            }
        }
		
        internal static string msg6003 {
            get {
                return ResourceManager.GetString("msg6003", resourceCulture);
            }
        }
		
        internal static string msg6004 {
            get {
                return ResourceManager.GetString("msg6004", resourceCulture);
            }
        }

        internal static string msg6005 {
            get {
                return ResourceManager.GetString("msg6005", resourceCulture);
            }
        }

        internal static string msg6006 {
            get {
                return ResourceManager.GetString("msg6006", resourceCulture);
            }
        }
		
        internal static string msg6021 {
            get {
                return ResourceManager.GetString("msg6021", resourceCulture);
            }
        }
		
        internal static string msg6022 {
            get {
                return ResourceManager.GetString("msg6022", resourceCulture);
            }
        }

        internal static string msg6023 {
            get {
                return ResourceManager.GetString("msg6023", resourceCulture);
            }
        }

        internal static string msg6024 {
            get {
                return ResourceManager.GetString("msg6024", resourceCulture);
            }
        }
		
        internal static string msg6025 {
            get {
                return ResourceManager.GetString("msg6025", resourceCulture);
            }
        }
		
        internal static string msg6026 {
            get {
                return ResourceManager.GetString("msg6026", resourceCulture);
            }
        }
		
        internal static string msg6101 {
            get {
                return ResourceManager.GetString("msg6101", resourceCulture);
            }
        }
		
        internal static string msg9000 {
            get {
                return ResourceManager.GetString("msg9000", resourceCulture);
            }
        }

        internal static string msg9001 {
            get {
                return ResourceManager.GetString("msg9001", resourceCulture);
            }
        }

        internal static string msg9002 {
            get {
                return ResourceManager.GetString("msg9002", resourceCulture);
            }
        }
		
        internal static string msg9009 {
            get {
                return ResourceManager.GetString("msg9009", resourceCulture);
            }
        }
    }
}
