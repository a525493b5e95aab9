namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// UCS Dataset DB のJxx テーブル ( SKJ（作物ステージ） / LAJ（病虫雑草発生） ) に関する定数を取得するクラス
    /// </summary>
    public class JxxConst
    {
        private StatisticsSumTypeCode m_StatisticsSumType ;
        private string  m_Prefix ;
        private string  m_JxxT ;
        private string  m_Jxx000 ;
        private string  m_Jxx001 ;
        private string  m_Jxx002 ;
        private string  m_Jxx101 ;
        private string  m_Jxx102;
        private string  m_Jxx201;
        private string  m_Jxx401 ;
        private string  m_Jxx402 ;
        private string  m_Jxx403 ;
        private string  m_Jxx404 ;
        private string  m_Jxx405 ;
        private string  m_Jxx901 ;
        private string  m_Jxx902 ;
        private string  m_Jxx903 ;

        #region 定数
        /// <summary>
        /// StatisticsSumTypeCode からJxx テーブルのPrefix を取得する
        /// </summary>
        /// <param name="inStatisticsSumType">Dataset DB 領域集計方法の区分値</param>
        /// <returns>JxxConst.Prefix</returns>
        public static string GetTablePrefix(StatisticsSumTypeCode inStatisticsSumType)
        {
            // Only Date selects J13. Every other StatisticsSumTypeCode value maps to J11.
            if (inStatisticsSumType == StatisticsSumTypeCode.Date)
                return "J13" ;
            else  
                return "J11" ;
        }
        /// <summary>Dataset DB 領域集計方法の区分値</summary>
        public StatisticsSumTypeCode StatisticsSumType { get => m_StatisticsSumType;}
        /// <summary>Jxx Table Prefix</summary>
        public string  Prefix { get => m_Prefix; }
        /// <summary>Jxx Table Name : Jxx001７コードごとの画像数集計テーブル</summary>
        public string  JxxT { get => m_JxxT; }
        /// <summary>Jxx Table Name : 全期間の領域集計</summary>
        public string  Jxx000 { get => m_Jxx000; }
        /// <summary>Jxx Table Name : Jxx001７コードごとの画像数集計テーブル</summary>
        public string  Jxx001 { get => m_Jxx001; }
        /// <summary>Jxx Table Name : Jxx001/Jxx101/Jxx401 から参照されるデータセット単位の集計</summary>
        public string  Jxx002 { get => m_Jxx002; }
        /// <summary>Jxx Table Name : 圃場作業時期[播・植付・移植]単位の集計</summary>
        public string  Jxx101 { get => m_Jxx101; }
        /// <summary>Jxx Table Name : Jxx101/Jxx401 から参照される圃場作業時期[播・植付・移植]と作業日が近い場合の集計</summary>
        public string  Jxx102 { get => m_Jxx102; }
        /// <summary>Jxx Table Name : 群落集計テーブル</summary>
        public string  Jxx201 { get => m_Jxx201; }
        /// <summary>Jxx Table Name : 観測情報単位の集計</summary>
        public string  Jxx401 { get => m_Jxx401; }
        /// <summary>Jxx Table Name : Jxx401 から参照される４区画（ｂ、ｃ）の場合の集計</summary>
        public string  Jxx402 { get => m_Jxx402; }
         /// <summary>Jxx Table Name : Jxx401 から参照されるｂの場合の集計</summary>
       public string  Jxx403 { get => m_Jxx403; }
         /// <summary>Jxx Table Name : Jxx401 から参照されるｃの場合の集計</summary>
       public string  Jxx404 { get => m_Jxx404; }
         /// <summary>Jxx Table Name : Jxx401 から参照される株集計テーブル（２～１２株）</summary>
       public string  Jxx405 { get => m_Jxx405; }
        /// <summary>Jxx Table Name : Jxx201/Jxx401 から参照される作物名・作物品種名単位の集計</summary>
        public string  Jxx901 { get => m_Jxx901; }
        /// <summary>Jxx Table Name : 圃場単位の集計</summary>
        public string  Jxx902 { get => m_Jxx902; }
        /// <summary>Jxx Table Name : Jxx902 から参照される作物名・作物品種名単位の集計</summary>
        public string  Jxx903 { get => m_Jxx903; }
        #endregion

        /// <summary>
        /// StatisticsSumTypeCode を指定して、JxxConst インスタンス作成 （Constractor)
        /// </summary>
        /// <param name="inStatisticsSumType">Dataset DB 領域集計方法の区分値</param>
        public JxxConst(StatisticsSumTypeCode inStatisticsSumType)
        {
            // All table names are fixed here from the prefix and have no setters, so an instance
            // never changes. Date yields J13T, J13000, J13001 and so on. Any other type yields
            // J11T, J11000, J11001 and so on.
            m_StatisticsSumType = inStatisticsSumType ;
            m_Prefix = GetTablePrefix(inStatisticsSumType) ;

            // The summary table name is the prefix plus "T" with no number, for example J11T.
            m_JxxT = m_Prefix + "T" ;
            m_Jxx000 = m_Prefix + "000" ;
            m_Jxx001 = m_Prefix + "001" ;
            m_Jxx002 = m_Prefix + "002" ;
            m_Jxx101 = m_Prefix + "101" ;
            m_Jxx102 = m_Prefix + "102" ;
            m_Jxx201 = m_Prefix + "201" ;
            m_Jxx401 = m_Prefix + "401" ;
            m_Jxx402 = m_Prefix + "402" ;
            m_Jxx403 = m_Prefix + "403";
            m_Jxx404 = m_Prefix + "404";
            m_Jxx405 = m_Prefix + "405" ;
            m_Jxx901 = m_Prefix + "901" ;
            m_Jxx902 = m_Prefix + "902" ;
            m_Jxx903 = m_Prefix + "903" ;
        }
    }
}
