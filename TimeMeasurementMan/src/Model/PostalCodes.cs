using System;
using System.Collections;

namespace TimeMeasurementMan.Model
{
	/// <summary>
	/// PostalCodes の概　　要:郵便番号のテーブルデータです。
	/// PostalCodes の説　　明:
	/// 郵便番号の番号の並びを管理し、１件ずつの住所を取得できるインスタンスです。
	/// 注意：IndexはstringのCompareToを使用します。
	/// </summary>
	public class PostalCodes:IComparer
	{
		/// <summary>
		/// Entries must stay in ascending string CompareTo order by PostalCode. Add only appends,
		/// so FindTop's binary search gives wrong results if callers add codes out of order.
		/// </summary>
		private ArrayList postalList;
		/// <summary>
		/// PostalCodes の機　　能:コンストラクタです。
		/// PostalCodes の説　　明:
		/// このクラスのインスタンス生成時に呼び出されます。
		/// </summary>
		public PostalCodes()
		{
			postalList = new ArrayList();
		}

		/// <summary>
		/// PostalCodes の機　　能:リストを追加します。
		/// PostalCodes の説　　明:
		/// インスタンスが１件づつの郵便番号住所のセットを保持して
		/// 追加します。
		/// </summary>
		/// <param name="postalCode">郵便番号</param>
		/// <param name="address">住所</param>
		public void Add(string postalCode, string address)
		{
			PostalCodeItem item = new PostalCodeItem(postalCode, address);
			postalList.Add(item);
		}

		/// <summary>
		/// PostalCodes の機　　能:リストを初期化します。
		/// PostalCodes の説　　明:
		/// 郵便番号リストをクリアし、初期化します。
		/// </summary>
		public void Clear()
		{
			postalList.Clear();
		}

		/// <summary>
		/// PostalCodes の機　　能:一致する指定部分の郵便番号の先頭の位置を見つけます。
		/// PostalCodes の説　　明:
		/// ２分探索法を利用して、検索を行います。
		/// 注意：IndexはstringのCompareToを使用します。
		/// </summary>
		/// <param name="postalCode">郵便番号の部分文字列</param>
		/// <returns>テーブルの最初の行の添え字</returns>
		private int FindTop(string postalCode)
		{
			int index = -1;
			int left = 0;
			int right = postalList.Count - 1;
			while(left <= right)
			{
				int middle = (left + right) / 2;
				PostalCodeItem item = (PostalCodeItem)postalList[middle];
				int cmp = postalCode.CompareTo(item.PostalCode);
				if(cmp < 0)
				{
					right = middle - 1;
				}
				else if(cmp > 0)
				{
					left = middle + 1;
				}
				else
				{
					index = middle;
					break;
				}
			}
			// On a miss, left is the insertion point, where codes starting with the search text
			// begin. For example, "10" in "099","100","101","200" gives 1. It equals Count when
			// every code sorts lower.
			if(index < 0)
			{
				index = left;
			}
			// An exact hit may land anywhere inside a run of equal codes, so step back to the
			// first one.
			while(index > 0)
			{
				PostalCodeItem item = (PostalCodeItem)postalList[index - 1];
				if(item.PostalCode.StartsWith(postalCode))
				{
					index--;
				}
				else
				{
					break;
				}
			}
			return index;
		}

		/// <summary>
		/// PostalCodes の機　　能:渡した文字列で検索を行います。
		/// PostalCodes の説　　明:
		/// 渡された郵便番号の部分文字列を利用して、検索を行います。
		/// </summary>
		/// <param name="postalCode">郵便番号の部分文字列</param>
		/// <returns>PostalCodeItemの開始配列</returns>
		public IList Find(string postalCode)
		{
			ArrayList result = new ArrayList();
			if(postalCode == null)
			{
				return result;
			}
			int i = FindTop(postalCode);
			// FindTop can return Count, so the bounds check must come before indexing. An empty
			// string matches every entry.
			if(i >= 0 && i < postalList.Count)
			{
				PostalCodeItem item = (PostalCodeItem)postalList[i];
				while(item.PostalCode.StartsWith(postalCode))
				{
					result.Add(item);
					i++;
					if(i >= postalList.Count)
					{
						break;
					}
					item = (PostalCodeItem)postalList[i];
				}
			}
			return result;
		}

		/// <summary>
		/// PostalCodes の機　　能:郵便番号の比較を行います。
		/// PostalCodes の説　　明:
		/// ２つの郵便番号の文字列の比較を行います。
		/// </summary>
		/// <param name="x">比較する郵便番号の文字列</param>
		/// <param name="y">比較する郵便番号の文字列</param>
		public int Compare(object x, object y)
		{
			// Both arguments must be strings. Other types throw InvalidCastException, and a null x
			// throws NullReferenceException.
			string s1 = (string)x, s2 = (string)y;
			return s1.CompareTo(s2);
		}
	}

	/// <summary>
	/// PostalCodeItem の概　　要:郵便番号クラスの基点を管理するクラスです。
	/// PostalCodeItem の説　　明:
	/// コードの基点となる大元の郵便番号・住所を管理します。
	/// この基点の郵便番号と前方一致する郵便番号を、住所録から呼出できます。
	/// </summary>
	public class PostalCodeItem
	{
		private string postalCode;
		private string address;
		/// <summary>
		/// PostalCodeItem の機　　能:郵便番号のプロパティです。
		/// PostalCodeItem の説　　明:
		/// このインスタンスが管理している郵便を取得できます。
		/// </summary>
		public string PostalCode
		{
			get{return postalCode;}
		}
		/// <summary>
		/// PostalCodeItem の機　　能:住所のプロパティです。
		/// PostalCodeItem の説　　明:
		/// このインスタンスが管理している住所の文字列を取得できます。
		/// </summary>
		public string Address
		{
			get{return address;}
		}

		/// <summary>
		/// PostalCodeItem の機　　能:コンストラクタです。
		/// PostalCodeItem の説　　明:
		/// このクラスのインスタンス生成時に呼び出されます。
		/// 郵便番号と住所のセットで郵便番号の基点を作成します。
		/// </summary>
		public PostalCodeItem(string postalCode, string address)
		{
			this.postalCode = postalCode;
			this.address = address;
		}
	}
}
