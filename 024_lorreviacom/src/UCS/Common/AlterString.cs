/*
 * Holds a key and value pair that is serialized as a two-slot plain BSTRX string. The setter is
 * private and used only by the string constructor, so an instance does not change after it is
 * built.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common{
	public class AlterString{
		#region メンバ変数
		private string m_Key;
		private string m_Value;
		#endregion
		#region プロパティ
		public string Key{ get{return m_Key;} }
		public string Value{ get{return m_Value;} }
		#endregion
		#region コンストラクタ
		public AlterString(string inKey,string inValue){
			m_Key=inKey;
			m_Value=inValue;
		}
		public AlterString(string inEncodeString){ EncodeString=inEncodeString; }
		#endregion
		#region EncodeString
		public string EncodeString{
			get{
				BSTRX  l_BSTRX=new BSTRX(2);
				l_BSTRX[0]=m_Key;
				l_BSTRX[1]=m_Value;
				return l_BSTRX.Plain;
			}
			private set{
				BSTRX  l_BSTRX=new BSTRX(value,BSTRX.StringStyle.Plain);
				m_Key=l_BSTRX[0];
				m_Value=l_BSTRX[1];
			}
		}
		#endregion
	}///class
}///namespace
