// クラス名   : 月額課金明細

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using System.Collections.Generic;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// Keeps billing name, remarks, node ID and link type inside the base's Information text as
    /// Base64Extension slots. GetValue packs them into slots 0 to 3, and SetValue unpacks them.
    /// Static methods run SELECTs against U12T and build each row with Creator.
    /// </summary>
    public class TBLMonthlyBillingDetail : TBLMonthlyBillingDetail_Base
    {

        /// <summary>
        /// TBLMonthlyBillingDetailのコンストラクタ
        /// </summary>
        public TBLMonthlyBillingDetail()
            : base()
        {
        }

        /// <summary>
        /// TBLMonthlyBillingDetailのコンストラクタ
        /// DBReaderBaseから再生する場合に用いる。 
        /// </summary>
        /// <param name="inReader">DBReaderBase</param>
        public TBLMonthlyBillingDetail( DBReaderBase inReader )
            : base( inReader )
        {
        }
        
        /// <summary>
        /// 課金名称
        /// </summary>
        public string BillingName{ get; set; }

        /// <summary>
        /// 備考
        /// </summary>
        public string Remarks{ get; set; }

        /// <summary>
        /// ノードID
        /// </summary>
        public string NodeID{ get; private set; }

        /// <summary>
        /// The numbers are stored as decimal text in slot 3 of Information, so existing values must
        /// keep their numbers.
        /// </summary>
        public enum DetailLinkTypeCode
        {
            None = 0,
            NodeLink = 100,
            OtherLink = 200,
        }

        /// <summary>
        /// 明細リンク先 0:なし, 100:ノードリンク, 200:その他リンク
        /// </summary>
        public DetailLinkTypeCode DetailLinkType{ get; set; }

        /// <summary>
        /// フィールド定義をクリア
        /// </summary>
        protected override void ClearValue()
        {
            // Resets the packed fields to empty and None for a cleared record.
            BillingName = string.Empty;
            Remarks = string.Empty;
            NodeID = string.Empty;

            DetailLinkType = DetailLinkTypeCode.None;
        }

        /// <summary>
        /// フィールド定義を内部定義に設定
        /// </summary>
        protected override void SetValue()
        {
            // When Information is empty, BillingName and Remarks come from m_BillingName and
            // m_Remarks, and the node ID and link type fall back to empty and None.
            if( string.IsNullOrEmpty( Information ) )
            {
                BillingName = m_BillingName;
                Remarks = m_Remarks;
                NodeID = string.Empty;
                DetailLinkType = DetailLinkTypeCode.None;
            }
            else
            {
                BSTRX work = new BSTRX( Information,
                    BSTRX.StringStyle.Base64Extension );

                BillingName = work[0];
                Remarks = work[1];

                // Information may hold fewer than four slots, so each slot after the first two is
                // checked before it is read.
                if( work.Items.Length < 3 )
                {
                    NodeID = string.Empty;
                }
                else
                {
                    NodeID = work[2];
                }
                    
                if( work.Items.Length < 4 )
                {
                    // With no link-type slot, the type is chosen from the billing app type:
                    // Monitor_Node gives NodeLink, and any other type gives None.
                    if( BillingAppType == BillingAppTypeCode.Monitor_Node )
                    {
                        DetailLinkType = DetailLinkTypeCode.NodeLink;
                    }
                    else
                    {
                        DetailLinkType = DetailLinkTypeCode.None;
                    }
                }
                else
                {
                    // Casting the parsed int to the enum accepts any integer, even one with no
                    // named member. For example, "200" gives OtherLink.
                    DetailLinkType = (DetailLinkTypeCode)int.Parse( work[3] );
                }
            }
        }

        /// <summary>
        /// フィールド定義
        /// </summary>
        protected override void GetValue()
        {
            // Always writes all four slots, so a record saved through this class gets the full
            // layout, and later reads take the slot 3 path.
            BSTRX work = new BSTRX( 4 );
            work[0] = BillingName;
            work[1] = Remarks;
            work[2] = NodeID;
            work[3] = ( (int)DetailLinkType ).ToString();
            Information = work.Base64Extension;
        }

        public static TBLMonthlyBillingDetail[] GetTBLMonthlyBillingDetails(string inSelect , DBConnectionBase inConnection)
        {
            // Creator turns each row into a TBLMonthlyBillingDetail through the reader
            // constructor, and the shared helper casts the results to this type.
            return doGetTBLMonthlyBillingDetails( DBTableSQLBase.GetTBL( inSelect , inConnection , new NewObjectDelegate( Creator ) ) );
        }
        
        public static TBLMonthlyBillingDetail[] GetTBLMonthlyBillingDetails(string inSelect , DBConnectionBase inConnection , int inCommandTimeout)
        {
            return doGetTBLMonthlyBillingDetails( DBTableSQLBase.GetTBL( inSelect , inConnection , new NewObjectDelegate( Creator ) , inCommandTimeout ) );
        }
        
        public static TBLMonthlyBillingDetail GetTBLMonthlyBillingDetail(string inPrimaryKey , DBConnectionBase inConnection)
        {
            // Fills c_UniqueSelect with table U12T, key column U12000 and the key passed through
            // SetDBString.
            return doGetTBLMonthlyBillingDetail( DBTableSQLBase.GetTBL( string.Format( c_UniqueSelect , "U12T" , "U12000" , SetDBString( inPrimaryKey ) ) , inConnection , new NewObjectDelegate( Creator ) ) );
        }

        public static TBLMonthlyBillingDetail GetTBLMonthlyBillingDetail(string inPrimaryKey , DBConnectionBase inConnection , int inCommandTimeout)
        {
            return doGetTBLMonthlyBillingDetail( DBTableSQLBase.GetTBL( string.Format( c_UniqueSelect , "U12T" , "U12000" , SetDBString( inPrimaryKey ) ) , inConnection , new NewObjectDelegate( Creator ) , inCommandTimeout ) );
        }
        
        public static TBLMonthlyBillingDetail GetTBLMonthlyBillingDetailWithLock(string inPrimaryKey , DBConnectionBase inConnection)
        {
            // The lock form throws DBUserException unless the connection is inside a transaction,
            // and only then runs c_UniqueSelectLock.
            if( inConnection.InTransaction == false ) throw new DBUserException( "Transaction Error" );
            return doGetTBLMonthlyBillingDetail( DBTableSQLBase.GetTBL( string.Format( c_UniqueSelectLock , "U12T" , "U12000" , SetDBString( inPrimaryKey ) ) , inConnection , new NewObjectDelegate( Creator ) ) );
        }
        
        public static TBLMonthlyBillingDetail GetTBLMonthlyBillingDetailWithLock(string inPrimaryKey , DBConnectionBase inConnection , int inCommandTimeout)
        {
            if( inConnection.InTransaction == false ) throw new DBUserException( "Transaction Error" );
            return doGetTBLMonthlyBillingDetail( DBTableSQLBase.GetTBL( string.Format( c_UniqueSelectLock , "U12T" , "U12000" , SetDBString( inPrimaryKey ) ) , inConnection , new NewObjectDelegate( Creator ) , inCommandTimeout ) );
        }
        
        public static TBLMonthlyBillingDetail[] GetTBLMonthlyBillingDetailsPage(string inSelect , int inRowNumber , int inOffset , DBConnectionBase inConnection)
        {
            // inRowNumber and inOffset are passed to GetTBL unchanged to select one page of rows.
            return doGetTBLMonthlyBillingDetails( DBTableSQLBase.GetTBL( inSelect, inRowNumber, inOffset , inConnection, new NewObjectDelegate( Creator ) ) );
        }
        
        public static TBLMonthlyBillingDetail[] GetTBLMonthlyBillingDetailsPage(string inSelect , int inRowNumber , int inOffset , DBConnectionBase inConnection , int inCommandTimeout)
        {
            return doGetTBLMonthlyBillingDetails( DBTableSQLBase.GetTBL( inSelect, inRowNumber, inOffset , inConnection, new NewObjectDelegate( Creator ) , inCommandTimeout ) );
        }
        
        private static TBLMonthlyBillingDetail[] doGetTBLMonthlyBillingDetails(DBTableBase[] inTableBases)
        {
            System.Collections.Generic.List<TBLMonthlyBillingDetail> list = new System.Collections.Generic.List<TBLMonthlyBillingDetail>();
            foreach (DBTableBase work in inTableBases)
            {
                list.Add( (TBLMonthlyBillingDetail)work );
            }
            return list.ToArray();
        }

        private static TBLMonthlyBillingDetail doGetTBLMonthlyBillingDetail(DBTableBase[] inTableBases)
        {
            
            // Returns the row only when exactly one came back. No rows, or more than one, gives
            // null.
            if( inTableBases.Length == 1 ) return (TBLMonthlyBillingDetail)inTableBases[0];
            return null;
        }

        private static TBLMonthlyBillingDetail Creator(DBReaderBase inReader)
        {
            return new TBLMonthlyBillingDetail(inReader);
        }
    }
}
