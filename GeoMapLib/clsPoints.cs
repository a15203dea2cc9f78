/*
 * Keeps an array of stXY coordinates with its point count and the X/Y minimum, maximum and mean
 * (center), all as public fields that subclasses and callers use directly. Methods that add,
 * insert, remove or resize points keep m_numPoints equal to the array length. Only insertPoint,
 * removePoint, changeCoordinates in subclasses and explicit calls to calcCenterMinMax refresh the
 * bounds and center; storePoint, addPoint and resize leave them as they were. Grow and resize
 * steps go through the virtual resize, so a subclass override also runs when addPoint is called on
 * the base.
 */
using System;

namespace GeoMapLib
{
	/// <summary>
	/// 座標値（stXY）の配列を扱うためのクラス
	/// </summary>
	[Serializable]
	public class clsPoints
	{
		/// <summary>
		/// Represents the constant tera (1e+12)
		/// </summary>
		public const double MAX_TERA = 1000000000000;
		/// <summary>
		/// Represents the constant pico (1e-12)
		/// </summary>
		public const double MIN_PICO = 0.000000000001;

		/// <summary>各データポイントの座標</summary>

		public stXY[] m_point = new stXY[0];
		/// <summary>ポイントの数</summary>
		public int m_numPoints = 0;
		/// <summary>X座標の最小値</summary>
		public double m_minX = 0;
		/// <summary>Y座標の最小値</summary>
		public double m_minY = 0;
		/// <summary>X座標の最大値</summary>
		public double m_maxX = 0;
		/// <summary>X座標の平均  </summary>
		public double m_centerX = 0;
		/// <summary>Y座標の平均   </summary>
		public double m_centerY = 0;

		/// <summary>Y座標の最大値</summary>
		public double m_maxY = 0;
		
		//****************************************************************************
		// プロパティ
		//****************************************************************************
		#region プロパティ******************************************************

		/// <summary>データポイント</summary>
		public int numPoints
		{
			get
			{
				return m_numPoints;
			}
		}

		/// <summary>各座標値  </summary>
		public stXY[] points
		{
			get
			{
				return m_point;
			}
		}

		/// <summary>X座標の最小値</summary>
		public double minX
		{
			get
			{
				return m_minX;
			}
		}
		
		/// <summary>Y座標の最小値</summary>
		public double minY
		{
			get
			{
				return m_minY;
			}
		}
		
		/// <summary>X座標の最大値</summary>
		public double maxX
		{
			get
			{
				return m_maxX;
			}
		}

		/// <summary>Y座標の最大値</summary>
		public double maxY
		{
			get
			{
				return m_maxY;
			}
		}
		
		/// <summary>X座標の平均 </summary>
		public double centerX
		{
			get
			{
				return m_centerX;
			}
		}
		
		/// <summary>Y座標の平均  </summary>
		public double centerY
		{
			get
			{
				return m_centerY;
			}
		}

		#endregion

		//****************************************************************************
		// コンストラクタ
		//****************************************************************************
		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public clsPoints()
		{
			// Starts with an empty array and count 0. The bounds stay 0 until calcCenterMinMax
			// runs with points present.
			setNumPoints(0);
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="numPoints">ポイント数</param>
		public clsPoints(int numPoints)
		{
			setNumPoints(numPoints);
		}

		/// <summary>
		/// 指定された緯度経度を持つコンストラクタ
		/// </summary>
		/// <param name="lat">緯度</param>
		/// <param name="lon">経度</param>
		public clsPoints(double lat, double lon)
		{
			// One-point instance. Note the argument order: longitude is stored as x and latitude
			// as y.
			setNumPoints(1);
			storePoint(0, lon, lat);
			calcCenterMinMax();
			
		}

		#endregion

		//****************************************************************************
		// オーバーライド可能なメソッド
		//****************************************************************************
		#region オーバーライド可能なメソッド

		/// <summary>
		///ポイント数をセットする。
		/// </summary>
		/// <param name="numPoints">ポイント数を指定</param>
		/// <returns>0..正常終了、-1..異常終了</returns>
		public virtual int setNumPoints(int numPoints)
		{
			try{
				// A negative count is treated as 0. Existing points up to the new size are kept,
				// and the bounds are not recomputed.
				if(numPoints < 0) numPoints = 0;

				// 配列のサイズを再設定
				Array.Resize(ref m_point, numPoints);
				
				//引数を属性に
				m_numPoints = numPoints;
			}
			catch(Exception)
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		///ポイント数の再設定（オーバーライド可能）
		/// </summary>
		/// <param name="numPoints">ポイント数</param>
		/// <returns>ポイント数、-1..異常終了</returns>
		public virtual int resize(int numPoints)
		{
			// No clamping here, so a negative count makes Array.Resize throw and returns -1.
			// addPoint calls this virtually, so a subclass override runs instead.
			try{
				// 配列のサイズを再設定
				Array.Resize(ref m_point, numPoints);

				// 属性に代入
				m_numPoints = numPoints;

				return numPoints;
			}
			catch(Exception e)
			{
				Util.MsgBox(e.ToString());
				return -1;
			}
		}



		/// <summary>
		///指定位置に座標値を格納
		/// </summary>
		/// <param name="index">格納インデックス</param>
		/// <param name="x">X座標値</param>
		/// <param name="y">Y座標値</param>
		/// <returns>0..正常終了、-1..異常終了</returns>
		public virtual int storePoint(int index, double x, double y)
		{
			// Writes in place into the existing slot. The bounds and center are not refreshed, so
			// call calcCenterMinMax after a batch of stores.
			if( index < 0 || index > (m_numPoints - 1) ) return -1;

			m_point[index].x = x;
			m_point[index].y = y;

			return 0;
		}


		/// <summary>
		///末尾に座標値を追加
		/// </summary>
		/// <param name="x">X座標値</param>
		/// <param name="y">Y座標値</param>
		/// <returns>ポイント数、-1は異常終了</returns>
		public virtual int addPoint(double x, double y)
		{
			// The count is raised first so that resize and the write below use the new last index.
			// The bounds are not refreshed.
			try
			{
				// ポイント数カウントアップ
				m_numPoints++;

				// 配列のサイズを変更する
				resize(m_numPoints);

				// データを末尾に格納する
				m_point[m_numPoints - 1].x = x;
				m_point[m_numPoints - 1].y = y;

				// 格納した座標の数を返す
				return (m_numPoints);
			}
			catch(Exception e)
			{
				Util.MsgBox(e.ToString());
				return -1;
			}
		}


		/// <summary>
		///任意の位置に挿入
		/// </summary>
		/// <param name="index">挿入位置</param>
		/// <param name="x">X座標値</param>
		/// <param name="y">Y座標値</param>
		/// <returns>0..正常終了、-1..異常終了</returns>	
		public virtual int insertPoint(int index, double x, double y)
		{

			try
			{
				// index may equal m_numPoints, which appends at the end.
				if( index < 0 || index > m_numPoints)
				{
					return -1;
				}

				// 変数宣言
				int cntIn=0,cntOld=0;

				// 新しい点数
				stXY [] newArray = new stXY[m_numPoints+1];

				// 初期化
				cntOld = 0;
				cntIn =  0;

				// 挿入と、既存点の格納処理をループ
				for(cntIn=0; cntIn <= m_numPoints; cntIn ++)
				{
					// Fills the new array in one pass, taking old points in order except at index.
					// Example: [A,B,C] with index 1 gives [A,P,B,C].
					if( cntIn == index )
					{
						// 引数で与えられた座標値を格納する
						newArray[cntIn].x = x;
						newArray[cntIn].y = y;
					}
					else
					{
						// 格納前の座標値配列から格納後の座標値配列へ格納する
						newArray[cntIn] = m_point[cntOld];
						// 格納前の座標値配列のインデックスをカウントアップする
						cntOld ++;
					}
				}

				// データ数カウントアップ
				m_numPoints++;

				// The array is swapped only after the copy is complete, so an exception during the
				// loop leaves the old array and count unchanged.
				m_point = newArray;

				// 最大、最小へ再設定
				calcCenterMinMax();
				
				return 0;
			}
			catch(Exception ex)
			{
				Util.MsgBox(ex.ToString());
				return -1;
			}
		}

		
		/// <summary>
		/// 追加する座標値に先頭と同じ値を格納する。
		/// </summary>
		/// <returns>addPointの戻り値</returns>
		public virtual int closeLine()
		{
			// 単純に先頭の座標値を取得し、末尾へ追加する
			return addPoint(m_point[0].x,m_point[0].y);
		}

		
		/// <summary>
		/// 指定されたポイントを削除する。
		/// </summary>
		/// <param name="index">削除位置</param>
		/// <returns>0..正常終了、-1..異常終了</returns>	
		public virtual int removePoint(int index)
		{
			try
			{
				if( index < 0 || index > (m_numPoints - 1) )
				{
					return -1;
				}

				// カウンタ初期化
				int cntIn=0;

				// Removing the only point resets the bounds and center to 0, since
				// calcCenterMinMax leaves them untouched when there are no points.
				if( m_numPoints == 1)
				{
					// 最終データだったときは属性も初期化して処理終了

					// 各メンバの初期化
					m_numPoints = 0;
					Array.Resize(ref m_point, 0);
					m_minX =0;
					m_minY =0;
					m_maxX =0;
					m_maxY =0;
					m_centerX=0;
					m_centerY=0;

					return 0;

				}
				else
				{
					// 削除対象ポイント以降へデータを前に詰めて格納する
					for(cntIn=index; cntIn < m_numPoints -1; cntIn++)
					{
						// Shifts later points down over the removed one. Example: [A,B,C] with
						// index 0 gives [B,C,C], which is then cut to [B,C].
						m_point[cntIn] = m_point[cntIn+1];
					}

					// データ数をカウントダウンする
					m_numPoints --;

					// 配列のサイズを変更する
					Array.Resize(ref m_point, m_numPoints);

					//  最大、最小等をプロパティへ格納
					calcCenterMinMax();
				}
				return 0;
			}
			catch(Exception ex)
			{
				Util.MsgBox(ex.ToString());
				return -1;
			}
		}


		/// <summary>
		/// 座標の最大、最小を計算し、算出した値をプロパティへ格納する
		/// </summary>
		/// <returns>0の場合は正常終了、-1は異常</returns>
		public object calcCenterMinMax()
		{
			// 変数宣言
			int cntIn=0,cntMax=0;

			// 座標がなければ処理しない
			if(m_numPoints == 0) return 0;

			// 各変数に初期値を代入する
			double sumX = 0,sumY = 0,x= 0,y= 0;

			// Returns a boxed int. With no points it returns 0 without touching any field, so
			// stale bounds from earlier remain.
			try
			{
				// 各変数の初期化
				sumX = 0;
				sumY = 0;

				// 最大、最小の初期値
				m_minX = MAX_TERA;
				// Bounds start at ±MAX_TERA so the first point replaces them. Coordinates outside
				// ±1e12 would never do so.
				m_minY = MAX_TERA;
				m_maxX = -MAX_TERA;
				m_maxY = -MAX_TERA;
				
				// 座標の数までカウント
				cntMax = m_numPoints - 1;
				for(cntIn=0; cntIn<=cntMax; cntIn++)
				{
					// 座標値を取得する
					x = m_point[cntIn].x;
					y = m_point[cntIn].y;

					// 座標値へ加算
					sumX += x;
					sumY += y;

					// 座標値を比較して、最大、最小を代入する
					if(x < m_minX) m_minX = x;
					if(y < m_minY) m_minY = y;
					if(x > m_maxX) m_maxX = x;
					if(y > m_maxY) m_maxY = y;
				}

				// 各属性へ値を格納する
				m_centerX = sumX / m_numPoints;
				// Center is the plain arithmetic mean, not the box midpoint. Example: (1,2) and
				// (3,6) give min (1,2), max (3,6) and center (2,4).
				m_centerY = sumY / m_numPoints;

				return 0;
			}
			catch(Exception e)
			{
				MsgBox(e.ToString());
				return -1;

			}
		}

		/// <summary>
		///指定された座標値を読み込む。
		/// </summary>
		/// <param name="source">指定座標値のインスタンス</param>
		/// <returns>0..正常終了、-1..異常終了</returns>		
		public virtual int loadPoints(clsPoints source)
		{
			// 引数が指定されていなければエラー
			if(source == null) return -1;

			// 座標数の取得
			m_numPoints = source.numPoints;

			// 座標配列参照
			m_point = source.m_point;

			// 最大、最小、中心の値を引き継ぐ
			m_minX = source.m_minX ;
			// The bounds are copied from the source rather than recomputed. m_point above now
			// refers to the source's own array, so in-place edits through either object are seen
			// by both.
			m_minY = source.m_minY ;
			m_maxX = source.m_maxX ;
			m_maxY = source.m_maxY ;
			m_centerX = source.m_centerX ;
			m_centerY = source.m_centerY ;


			return 0;
		}

		/// <summary>
		///clone
		/// </summary>
		/// <returns></returns>
		public clsPoints getClone()
		{
			// Copies coordinates into a new array, so the clone does not share storage with this
			// instance. The result is always a plain clsPoints, so subclass data such as the
			// per-point arrays is not carried over.
			try
			{
				// カウンタ変数
				int cntIn = 0;
				
	
				// インスタンスのコピーを準備
				clsPoints output = new clsPoints();
				output.setNumPoints(m_numPoints);
	
				// コピーする
				for(cntIn=0; cntIn <= (m_numPoints - 1); cntIn++)
				{
					output.m_point[cntIn] = m_point[cntIn];
					// The bounds are recomputed after each copied point, so after the last one
					// they cover all points. With zero points they stay 0.
					output.calcCenterMinMax();
				}

				return output;
			}
			catch(Exception e)
			{
				Util.MsgBox(e.ToString());
				return null;

			}
		}
		#endregion

		/// <summary>
		/// Lets calcCenterMinMax report errors through Util.MsgBox like the other methods.
		/// </summary>
		private void MsgBox(string message)
		{
			Util.MsgBox(message);
		}
	}
}
