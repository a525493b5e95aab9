/*
 * Collects the machine's IPv4 addresses and offers checks on dotted IPv4 text. MyIPAddrs scans the
 * network interfaces once and caches the result, and GetIPAddr4Access uses that list to turn a
 * host string equal to a local address into 127.0.0.1. doCheckIP parses four decimal parts into
 * bytes for CheckIP and the string CheckPrivateIP, which passes the bytes through GetIPAddrInt to
 * the int-array range checks. CheckIPMask parses its three inputs with a separate, looser parser
 * and compares them octet by octet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// App-Bridge 実行環境IP情報
    /// </summary>
    public class IPEnvironments
    {
        /// <summary>
        /// IPv4のみ。
        /// loopbackは含みません。
        /// </summary>
        private static string[] s_MyIPAddrs;
        /// <summary>
        /// IPAddressから正しい解釈が可能なループバックのIPアドレス以外の
        /// 文字列で表現されたIPアドレスを取得、
        /// 内部でキャッシュを作成し、実行環境のIPアドレスを保持します。
        /// loopbackを含みません。
        /// </summary>
        public static string[] MyIPAddrs
        {
            get
            {
                //--- キャッシュチェック ---//
                if (s_MyIPAddrs == null)
                {
                    //--- IPアドレス文字列リストをインスタンス化 ---//
                    List<string> vIPAddrList = new List<string>();

                    //--- 実行環境上のネットワークインタフェースの数だけループ ---//
                    foreach(NetworkInterface vNetworkInterface in NetworkInterface.GetAllNetworkInterfaces())
                    {
                        //--- インタフェースにMACアドレスを取得する ---//
                        PhysicalAddress vPhysicalAddress = vNetworkInterface.GetPhysicalAddress();

                        //--- ループバック以外のインタフェースならば ---//
                        if (!vNetworkInterface.Name.ToLower().EndsWith("loopback interface"))
                        {
                            //--- 各ネットワークインタフェースに付与された IP アドレスを得る ---//                            
                            foreach (IPAddressInformation vIPAddressInformation in vNetworkInterface.GetIPProperties().UnicastAddresses)
                            {
                                //--- IPv4のみ --//
                                if (vIPAddressInformation.Address.AddressFamily == AddressFamily.InterNetwork)
                                {
                                    //--- 文字列取得 ---//
                                    string vString = vIPAddressInformation.Address.ToString();

                                    //--- loopbackを含まない ---//
                                    if (vString == "127.0.0.1") continue;

                                    //--- IPアドレスとしてリストに格納する ---//
                                    vIPAddrList.Add(vString);
                                }
                            } // foreach
                        } // loopbackでない場合
                    } // foreach

                    //--- 配列保持 ---//
                    s_MyIPAddrs = vIPAddrList.ToArray();
                }
                
                // When no address qualifies, an empty array rather than null is stored, so the
                // cache is still set and the scan does not run again.
                return s_MyIPAddrs;
            }
        }

        /// <summary>
        /// 指定されたFQDNが実行環境IPアドレスに解釈できた場合、
        /// ローカルループバックIPアドレスを返す。
        /// </summary>
        /// <param name="inFQDN">指定されたFQDN</param>
        /// <returns>解釈できた場合、ローカルループバックIPアドレスを返す</returns>
        public static string GetIPAddr4Access(string inFQDN)
        {
            //--- loopbackへのアクセス ---//
            if (inFQDN == "127.0.0.1") return inFQDN;

            //--- 実行環境上の全IPアドレス分ループ ---//
            foreach(string vMyIP in MyIPAddrs)
            {
                //--- 解釈可能なIPアドレスだった ---//
                if (inFQDN == vMyIP) return "127.0.0.1";
            }
            //--- FQDNをそのまま返す ---//
            return inFQDN;
        }

        /// <summary>
        /// IPアドレスとしてプログラムが正常に解釈できるか調べます。
        /// </summary>
        /// <param name="inIPAddr">調査対象のIPアドレス</param>
        /// <returns>正常に解釈できるIPアドレスの場合True</returns>
        public static bool CheckIP(string inIPAddr)
        {
            // Only whether doCheckIP passes matters here; the parsed bytes are discarded.
            byte[] vDummy;
            if (!doCheckIP(inIPAddr, out vDummy)) return false;
            return true;
        }
        private static bool doCheckIP(string inIPAddr, out byte[] outBytes)
        {
            outBytes = new byte[4]; // 返却先

            //--- 渡された文字列が想定のフォーマットになっているか確認 ---//
            string[] vPartIP = inIPAddr.Split('.');

            //--- パートが4つでなかった ---//
            if (vPartIP.Length != 4) return false;

            //--- パート文字列が正常ではないパートがあったか
            //    すべてゼロ値かどうか ---//
            bool vExistNZero = true;

            // vExistNZero starts true and turns false at the first part above zero, so it stays
            // true only when every part is 0.
            for (int vK = 0; vK < 4; vK++)
            {
                //--- 数値変換 ---//
                int vInt;
                // int.TryParse fails on empty or non-numeric parts, so "1..2.3" splits into four
                // parts but fails on the empty second one.
                if (!int.TryParse(vPartIP[vK], out vInt)) return false;

                //--- 正常ではない数値 --//
                if (vInt < 0) return false;

                //--- ゼロ値 ---//
                if (vInt > 0)
                {
                    //--- ゼロでない数値が入っていた ---//
                    vExistNZero = false;

                    //--- 正常ではない数値 --//
                    if (vInt > 255) return false;
                }

                //--- パート格納 ---//
                outBytes[vK] = (byte)vInt;
            }
            //--- すべてゼロ値だった ---//
            if (vExistNZero) return false;

            return true;
        }

        /// <summary>
        /// IPアドレスが正しく解釈できるか、また
        /// プライベートIPアドレスであるかどうかを確認します。
        /// </summary>
        /// <param name="inIPAddr">調査対象のIPアドレス</param>
        /// <returns>
        /// IPアドレスが正しく解釈できるプライベートIPアドレスの場合True</returns>
        public static bool CheckPrivateIP(string inIPAddr)
        {
            //--- テキスト => byte配列 展開 ---//
            byte[] vBytes;
            // Text that fails doCheckIP returns false before any range check, so only well-formed,
            // not all-zero addresses reach the byte overload.
            if (!doCheckIP(inIPAddr, out vBytes)) return false;

            return CheckPrivateIP(vBytes);
        }

        /// <summary>
        /// 念のため、生アドレスをコピーする。
        /// </summary>
        /// <param name="inIPAddressBytes">IPアドレスバイト配列</param>
        /// <returns>整数化したアドレス</returns>
        public static int[] GetIPAddrInt(byte[] inIPAddressBytes)
        {
            // Expects at least four elements. Each byte widens to an int from 0 to 255 in a new
            // array, so the caller's array is not shared.
            return new int[4]
            {
                inIPAddressBytes[0],
                inIPAddressBytes[1],
                inIPAddressBytes[2],
                inIPAddressBytes[3]
            };
        }

        /// <summary>
        /// IPアドレスバイト配列がプライベートIPであるかどうかを確認する。
        /// </summary>
        /// <param name="inIPAddressBytes">IPアドレスバイト配列</param>
        /// <returns>プライベートアドレスの場合True</returns>
        public static bool CheckPrivateIP(byte[] inIPAddressBytes)
        {
            // Routes through GetIPAddrInt so that byte input goes through the same int-array range
            // checks.
            return IPEnvironments.CheckPrivateIP(IPEnvironments.GetIPAddrInt(inIPAddressBytes));
        }
        /// <summary>
        /// IPアドレスが正しく解釈できるプライベートIPアドレスであるかどうかを確認する。
        /// </summary>
        /// <param name="inIPAddress">IPアドレス</param>
        /// <returns>プライベートアドレスの場合 true</returns>
        public static bool CheckPrivateIP(int[] inIPAddress)
        {
            //--- プライベートIPアドレスの範囲情報

            //--- 10.〇.〇.〇 ---//
            if (inIPAddress[0] == 10) return true;

            //--- 172.16〜31.〇.〇 ---//
            if (inIPAddress[0] == 172)
            {
                if (inIPAddress[1] >= 16 && inIPAddress[1] <= 31)
                {
                    return true;
                }
                return false;
            }

            //--- 192.168.〇.〇 ---//
            if (inIPAddress[0] == 192 && inIPAddress[1] == 168) return true;

            //--- どれにも当てはまらない場合 ---//
            return false;
        }

        /// <summary>
        /// IPアドレスが正しく解釈できるクラスDのIPアドレスであるかどうかを確認する。
        /// </summary>
        /// <param name="inIPAddress">IPアドレス</param>
        /// <returns>クラスDの場合 true</returns>
        public static bool IsClassD(int[] inIPAddress)
        {
            // Only the first element is read, so any address starting with 230 is class D whatever
            // its other parts are.
            if (inIPAddress[0] < 224) return false; // 1.0.0.0 ~ 223.255.255.255
            if (inIPAddress[0] < 240) return true;  // 224.0.0.0 ~ 239.255.255.255
            return false;
        }

        /// <summary>
        /// IPアドレスが正しく解釈できるクラスEのIPアドレスであるかどうかを確認する。
        /// </summary>
        /// <param name="inIPAddress">IPアドレス</param>
        /// <returns>クラスEの場合 true</returns>
        public static bool IsClassE(int[] inIPAddress)
        {
            // No upper bound is checked, so any first value of 240 or more, including numbers
            // above 255, counts as class E.
            if (inIPAddress[0] < 240) return false; // 1.0.0.0 ~ 239.255.255.255
            return true; // 240.0.0.0 ~ 255.255.255.255
        }
        
        /// <summary>
        /// 指定したIPアドレスがネットワークアドレスに含まれるか確認する。
        /// </summary>
        /// <param name="inIP">確認対象IPアドレス</param>
        /// <param name="inNetwork">ネットワークアドレス</param>
        /// <param name="inMask">ネットワークマスク</param>
        /// <returns>マスクの対象アドレスに含まれる場合 true</returns>
        public static bool CheckIPMask(string inIP, string inNetwork, string inMask)
        {
            // If any of the three strings fails to parse, the method returns false. doGetIPs_Int
            // checks the part count and the digits, but not the 0 to 255 range.
            uint[] vIPint = doGetIPs_Int(inIP);
            if (vIPint == null) return false;
            uint[] vNetworkInt = doGetIPs_Int(inNetwork);
            if (vNetworkInt == null) return false;
            uint[] vMaskInt = doGetIPs_Int(inMask);
            if (vMaskInt == null) return false;

            for (int vK = 0; vK < 4; vK++)
            {
                //--- ネットワーク ≠ IP And マスク ---//
                if (vNetworkInt[vK] != (vIPint[vK] & vMaskInt[vK]))
                    return false;
            }

            //--- すべてのループをパスしたということは、
            //    引数 inIP は 引数 inNetwork / 引数 inMask に含まれている ---//
            return true;
        }

        /// <summary>
        /// 文字列のIPアドレスを整数配列に変換する。
        /// </summary>
        /// <param name="inIPString">文字列のIPアドレス</param>
        /// <returns>整数配列に変換したIPアドレス</returns>
        private static uint[] doGetIPs_Int(string inIPString)
        {
            //--- 入力を4分割する。 ---//
            string[] vParts = inIPString.Split('.');

            //--- 4分割に出来なかったので不正なIPアドレス ---//
            if (vParts.Length != 4) return null;

            //--- 結果整数配列 ---//
            uint[] vInts = new uint[4];
            // uint.TryParse fails on empty parts, letters and values such as "-1", and one failed
            // part makes the whole result null.
            for (int vK = 0; vK < 4; vK++)
            {
                //--- それぞれのパーツを数値化できなかった ---//
                if (!uint.TryParse(vParts[vK], out vInts[vK])) return null;
            }
            //--- 整数配列のIPアドレスを返す ---//
            return vInts;
        }

    }
}
