/*
 * Holds one geographic line or polygon as a clsPoints coordinate array plus optional per-point
 * arrays for time, height, elevation, speed and user data, with an ID, figure type, datum and a
 * cached length. Each optional array exists only if its name was passed to setNumPoints or a
 * constructor; after that, resize, insertPoint, addPoint and removePoint keep it the same length
 * as the points. The length is cached in m_distance, and -1 marks it as stale, so the distance
 * getter recomputes it on the next read. Most methods catch exceptions, show them with Util.MsgBox
 * and return -1 instead of throwing.
 */
using System;
using System.Windows.Forms;

namespace GeoMapLib
{

	/// <summary>
	/// 線データを管理するクラス
	/// clsPointsを継承している。
	/// 各種座標データのほかIDと形状の別、測地系、経過時間、高度、標高などの付加データを含む
	/// </summary>
	[Serializable]
	public class clsGeoLine : clsPoints
	{
		//処理系定数：形状
		public enum figureType
		{
			/// <summary>指定されていない</summary>
			notSpecified	= 0,
			/// <summary>点属性</summary>
			points			= 1,
			/// <summary>線</summary>
			line			= 2,
			/// <summary>外周ポリゴン</summary>
			outerPolygon	= 3,
			/// <summary>内周ポリゴン</summary>
			innerPolygon	= 4
		};
		
		// メンバ変数一覧
		private string			m_id;
		private figureType		m_figureType;
		/// <summary>
		/// Chooses the ellipsoid in setDistance. Constructors start it at Const.DATUM_WORLD.
		/// </summary>
		private int				m_datum;
		/// <summary>
		/// Cached total length from setDistance. A negative value (-1) means it is stale, and the
		/// distance getter recomputes it when read.
		/// </summary>
		private double			m_distance;
		/// <summary>
		/// This and the following per-point arrays stay null unless their type name was requested.
		/// Once created, each has one entry per point at the same index as m_point.
		/// </summary>
		private long[]			m_time;
		private double[]		m_height;
		private double[]		m_elevation;
		private double[]		m_speed;
		private object[]		m_userData;
		private string			m_comment;


		//****************************************************************************
		// プロパティ
		//****************************************************************************
		#region プロパティ******************************************************
		/// <summary>線データのIDを取得設定</summary>
		public string id
		{
			get
			{
				return m_id;
			}
			set
			{
				m_id = value;
			}
		}

		/// <summary>形状を取得設定</summary>
		public figureType type
		{
			get
			{
				return m_figureType;
			}
			set
			{
				m_figureType = value;
			}
		}
		
		/// <summary>測地系を取得設定</summary>
		public int datum
		{
			get
			{
				return m_datum;
			}
			set
			{
				m_datum = value;
			}
		}
		
		/// <summary>長さを取得する（未計算なら計算する）</summary>
		public double distance
		{
			get
			{
				// Lazy recompute: any call that reset the cache to -1 (insert, remove, resize,
				// setNumPoints) is paid for here on first read.
				if(m_distance < 0) setDistance();
				return m_distance;
			}
		}

		/// <summary>経過時間</summary>
		public long[] time
		{
			get
			{
				// Returns the internal array itself, or null if "time" was never requested, so
				// writes through it change this line's data directly; the same holds for the other
				// array getters below.
				return m_time;
			}
		}

		/// <summary>高度</summary>
		public double[] height
		{
			get
			{
				return m_height;
			}
		}
		
		/// <summary>標高</summary>
		public double[] elevation
		{
			get
			{
				return m_elevation;
			}
		}

		/// <summary>速度</summary>
		public double[] speed
		{
			get
			{
				return m_speed;
			}
		}

		/// <summary>任意のデータを保持する</summary>
		public object[] userData
		{
			get
			{
				return m_userData;
			}
		}

		/// <summary>コメントを取得設定</summary>
		public string comment
		{
			get
			{
				return m_comment;
			}
			set
			{
				m_comment = value;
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
		/// <remarks>
		/// 座標データの数、含まれる付加データの種類がわからない場合に使う
		/// ごく簡単なパラメータ初期化のみ
		///</remarks>
		public clsGeoLine()
		{
			// Only the datum and the stale-distance marker are set; every per-point array stays
			// null until setNumPoints names it.
			m_datum = Const.DATUM_WORLD;
			m_distance = -1;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="numPoints">座標の数</param>
		/// <param name="dataTypes">含まれる付加データの種類をコンマ区切り</param>
		/// <remarks>
		/// 引数numPointsにより、座標値データ配列に保持するポイント数を指定する。
		/// 引数dataTypesにより、含まれる付加データの種類をコンマ区切りで複数指定する。
		/// 各データの種類は「time」「height」「elevation」「speed」「userdata」(大文字小文字を区別する)
		/// ごく簡単なパラメータの初期化と内部データ配列のサイズ変更を行う。
		///</remarks>
		public clsGeoLine(int numPoints, string dataTypes)
		{
			// デフォルトの測地系は以下の通り
			m_datum = Const.DATUM_WORLD;

			// 指定された引数で内部データ配列のサイズを確保する
			setNumPoints(numPoints, dataTypes);
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="points">座標値</param>
		/// <param name="dataTypes">含まれる付加データの種類をコンマ区切り</param>
		/// <remarks>
		/// 引数pointsで指定された座標値のみの線データ。
		/// 引数dataTypesにより、含まれる付加データの種類をコンマ区切りで複数指定する。
		/// 各データの種類は「time」「height」「elevation」「speed」「userdata」(大文字小文字を区別する)
		/// </remarks>
		public clsGeoLine(clsPoints points, string dataTypes)
		{
			// On failure the constructor still completes: the exception is only shown, and the
			// object keeps whatever state it had reached.
			try
			{
				// デフォルトの測地系は以下の通り
				m_datum = Const.DATUM_WORLD;

				// データポイント数を取得する
				
				// データポイント数
				int numPoints = points.numPoints;

				// 指定された引数で内部データ配列のサイズを確保する
				setNumPoints(numPoints, dataTypes);

				// 指定された座標を内部データ配列にコピーする
				base.loadPoints(points);

				// 距離を計算する
				setDistance();
			}
			catch(Exception e)
			{
				// For example, a null points argument fails on points.numPoints before any array
				// is sized.
				Util.MsgBox(e.ToString());
			}
		}

		#endregion

		//****************************************************************************
		// 外部提供メソッド
		//****************************************************************************
		#region 外部提供メソッド

		/// <summary>
		/// 測地系の設定
		/// </summary>
		/// <param name="datum">1..世界測地系、2..日本測地系</param>
		/// <returns>0..正常終了、-1..異常終了</returns>
		public int setDatum(int datum)
		{
			// Out-of-range values leave m_datum unchanged. An accepted change does not reset
			// m_distance, so the distance getter keeps the old length until setDistance runs.
			if(datum < Const.DATUM_WORLD || datum > Const.DATUM_TOKYO) return -1;

			m_datum = datum;
			return 0;
		}

		/// <summary>
		/// ポイント数の設定と併せて、付加データの種類を指定していた場合は内部配列のサイズも変更する
		/// </summary>
		/// <param name="numPoints">格納ポイントの数 </param>
		/// <param name="dataTypes">含まれる付加データの種類をコンマ区切り</param>
		/// <returns>0..正常終了、-1..異常終了</returns>
		public int setNumPoints(int numPoints, string dataTypes)
		{
			try
			{
				// 親クラスのm_pointのサイズを拡張する
				int ret = base.setNumPoints(numPoints);
				// If the base resize fails, no per-point array is touched and the cached distance
				// is not reset.
				if(ret < 0) return-1;

				// 付加データの種類を取り出す
				string[] dataTypeArray = dataTypes.Split(",".ToCharArray());

                // 付加データの種類ごとに配列数を拡張する
				if(dataTypeArray.Length < 1) return 0;

				// Names are matched exactly and are case-sensitive, with no trimming, so "time,
				// height" creates m_time but ignores " height". Unknown names are skipped.
				foreach(string dataType in dataTypeArray)
				{
                    switch (dataType)
					{
					case "time":
						// Array.Resize keeps existing entries and creates a new array if m_time is
						// null, so asking for a type a second time only changes its length.
						Array.Resize(ref m_time, numPoints);
						break;
					case "height":
						Array.Resize(ref m_height, numPoints);
						break;
					case "elevation":
						Array.Resize(ref m_elevation, numPoints);
						break;
                    case "speed":
                        Array.Resize(ref m_speed, numPoints);
                        break;
					case "userdata":
						Array.Resize(ref m_userData, numPoints);
						break;
					}
				}
			}
			catch(Exception)
			{
				// A null dataTypes ends up here, after the point array has already been resized.
				return -1;
			}

			// 距離の属性をリセット
			m_distance = -1;

			return 0;
		}

		/// <summary>
		///ポイント数の再設定（オーバーライド）
		/// </summary>
		/// <param name="numPoints">ポイント数</param>
		/// <returns>ポイント数、-1..異常終了</returns>
		public override int resize(int numPoints)
		{
			try
			{
				// 親クラスのサイズ拡張を行う
				int ret = base.resize(numPoints);
				// The base override has already set m_numPoints; the per-point arrays below are
				// then brought to the same length.
				if(ret < 0) return -1;

				// 付加データ配列のサイズ拡張を行う
				if(m_time != null) Array.Resize(ref m_time, numPoints);
				// Arrays that were never requested stay null rather than being created here.
				if(m_height != null) Array.Resize(ref m_height, numPoints);
				if(m_elevation != null) Array.Resize(ref m_elevation, numPoints);
				if(m_speed != null) Array.Resize(ref m_speed, numPoints);
				if(m_userData != null) Array.Resize(ref m_userData, numPoints);
				

				// 距離の属性をリセット
				m_distance = -1;

				// Returns the new count rather than 0, matching the base resize convention that
				// addPoint relies on.
				return numPoints;
			}
			catch(Exception e)
			{
				Util.MsgBox(e.ToString());
				return -1;
			}
		}

		/// <summary>
		///指定された座標値を読み込む。
		/// </summary>
		/// <param name="source">指定座標値のインスタンス</param>
		/// <returns>0..正常終了、-1..座標数不一致、-2..読込失敗</returns>		
		public override int loadPoints(clsPoints source)
		{
			// 座標数チェック
			if(numPoints != source.numPoints) return -1;

			// 座標値部分のロード（親クラスのメソッド）
			int ret = base.loadPoints(source);

			// 座標値のロードに失敗したらエラー
			if(ret < 0) return -2;

			// 距離を再計算
			setDistance();

			// 終了コード
			return 0;
		}

		/// <summary>
		///経過時間の格納
		/// </summary>
		/// <param name="index">座標インデックス</param>
		/// <param name="time">経過時間（UTC）</param>
		/// <returns>0..正常終了、-1..異常終了</returns>
		public int storeTime(int index, long time)
		{
			// The index must address an existing point (0..m_numPoints-1). -2 means the time array
			// was never requested; the other store methods use the same codes.
			if( index < 0 || index > (m_numPoints - 1) ) return -1;
			if( m_time == null) return -2;

			// Values are read back as DateTime ticks by getTime and getStartEndTime.
			m_time[index] = time;

			return 0;
		}

		/// <summary>
		///高度の格納
		/// </summary>
		/// <param name="index">座標インデックス</param>
		/// <param name="height">高度（m）</param>
		/// <returns>0..正常終了、-1..異常終了</returns>
		public int storeHeight(int index, double height)
		{
			if( index < 0 || index > (m_numPoints - 1) ) return -1;
			// As in storeTime, -2 distinguishes "height not requested" from a bad index.
			if( m_height == null) return -2;

			m_height[index] = height;

			return 0;
		}

		/// <summary>
		///標高の格納
		/// </summary>
		/// <param name="index">座標インデックス</param>
		/// <param name="elevation">標高（m）</param>
		/// <returns>0..正常終了、-1..異常終了</returns>
		public int storeElevation(int index, double elevation)
		{
			if( index < 0 || index > (m_numPoints - 1) ) return -1;
			if( m_elevation == null) return -2;

			m_elevation[index] = elevation;

			return 0;
		}

		/// <summary>
		///速度の格納
		/// </summary>
		/// <param name="index">座標インデックス</param>
		/// <param name="speed">速度（m/s）</param>
		/// <returns>0..正常終了、-1..異常終了</returns>
		public int storeSpeed(int index, double speed)
		{
			if( index < 0 || index > (m_numPoints - 1) ) return -1;
			if( m_speed == null) return -2;

			m_speed[index] = speed;

			return 0;
		}

		/// <summary>
		///ユーザーデータの格納
		/// </summary>
		/// <param name="index">座標インデックス</param>
		/// <param name="userData">ユーザーデータ</param>
		/// <returns>0..正常終了、-1..異常終了</returns>
		public int storeUserData(int index, object userData)
		{
			if( index < 0 || index > (m_numPoints - 1) ) return -1;
			if( m_userData == null) return -2;
			m_userData[index] = userData;
			return 0;
		}

		#endregion


		//****************************************************************************
		// オーバーライド メソッド
		//****************************************************************************
		#region オーバーライド メソッド
		
		#region insertPoint

		/// <summary>
		///任意の位置に挿入
		/// </summary>
		/// <param name="index">格納インデックス</param>
		/// <param name="x">X座標値</param>
		/// <param name="y">Y座標値</param>
		/// <returns>0..正常終了、-1..異常終了</returns>
		public override int insertPoint(int index, double x, double y)
		{

			try
			{
				// 挿入インデックスチェック
				if( index < 0 || index > m_numPoints)
				{
					return -1;
				}

				// 座標自体の挿入オーバーライド元のメソッドを実行
				int ret = base.insertPoint(index, x, y);

				// 終了コードチェック
				if(ret < 0) return ret;

				// 付加データを持つ場合は、配列を再構成する
				if(m_time != null) insertArray(ref m_time, index);
				// The base call has already grown m_point, so each existing per-point array grows
				// by one at the same index to stay aligned.
				if(m_height != null) insertArray(ref m_height, index);
				if(m_elevation != null) insertArray(ref m_elevation, index);
				if(m_speed != null) insertArray(ref m_speed, index);
				if(m_userData != null) insertArray(ref m_userData, index);
				
				
				// 距離を再設定
				m_distance = -1;

				return 0;
			}
			catch(Exception ex)
			{
				Util.MsgBox(ex.ToString());
				return -1;
			}
		}

		/// <summary>
		/// Grows the array by one and shifts entries from index onward up one place; the slot at
		/// index keeps its previous value. Example: [t0,t1,t2] at index 1 becomes [t0,t1,t2,0] and
		/// then [t0,t1,t1,t2]. Inserting at the end leaves the default value.
		/// </summary>
		private int insertArray<T>(ref T[] data, int index)
		{
			try
			{
			    // 新規格納領域を確保する
				Array.Resize<T>(ref data, data.Length + 1);

			    // 挿入インデックス以降を後方へ詰める
				Array.Copy(data, index, data, index + 1, data.Length - index - 1);

		 		return 0;
		    }
		    catch (Exception ex)
		    {
				Util.MsgBox(ex.ToString());
				return -1;
		    }
		}

		#endregion

		#region addPoint

		/// <summary>
		///末尾に座標値を追加
		/// </summary>
		/// <param name="x">X座標値</param>
		/// <param name="y">Y座標値</param>
		/// <returns>ポイント数、-1は異常終了</returns>
		public override int addPoint(double x, double y)
		{
			// The increment is followed by the overriding resize, which grows m_point and every
			// per-point array and marks the distance stale. The new slot in each per-point array
			// holds its default value.
			try
			{
				// ポイント数カウントアップ
				m_numPoints++;

				// 配列のサイズを変更する
				resize(m_numPoints);

				// データを末尾に格納する
				storePoint(m_numPoints - 1, x, y);

				//格納した座標の数を返す
				return m_numPoints;
			}
			catch(Exception ex)
			{
				Util.MsgBox(ex.ToString());
				return -1;
			}
		}
		#endregion

		#region closeLine

		/// <summary>
		/// 追加する座標値に先頭と同じ値を格納する。
		/// </summary>
		/// <returns>0..正常終了、-1..異常終了</returns>
		public override int closeLine()
		{
			// With no points, reading m_point[0] throws and the catch returns -1.
			try
			{
				// 末尾に始点を格納する
				addPoint(m_point[0].x, m_point[0].y);

				// 終点情報を取得する
				int lastIndex = m_numPoints - 1;

				//付加データを持つ場合は、値も合わせて格納する
				if(m_time != null) storeTime(lastIndex, m_time[0]);
				// The closing point copies the first point's extra values too, so a closed track
				// ends with the same time, height and other values as it starts.
				if(m_height != null) storeHeight(lastIndex, m_height[0]);
				if(m_elevation != null) storeElevation(lastIndex, m_elevation[0]);
				if(m_speed != null) storeSpeed(lastIndex, m_speed[0]);
				if(m_userData != null) storeUserData(lastIndex, m_userData[0]);

				return 0;
			}
			catch(Exception ex)
			{
				Util.MsgBox(ex.ToString());
				return -1;
			}
		}
		#endregion

		#region removePoint

		/// <summary>
		/// 指定された座標を削除する。
		/// </summary>
		/// <param name="index">削除位置</param>
		/// <returns>0..正常終了、-1..異常終了</returns>
		public override int removePoint(int index)
		{
			// This check allows index == m_numPoints, but the base removePoint rejects it and its
			// -1 is returned before any per-point array is touched.
			try
			{
				// 削除座標の確認
				if(index <0 || index > m_numPoints)
				{
					return -1;
				}

				// 指定された座標を削除する（親クラスのメソッド）
				int ret = base.removePoint(index);

				// 終了コードチェック
				if(ret < 0) return ret;

				// 配列の再フォーマット
				if(m_time != null) removeArray(ref m_time, index);
				// Each per-point array loses the same index so entries stay paired with their
				// points. When the last point is removed, they shrink to length 0 rather than
				// becoming null.
				if(m_height != null) removeArray(ref m_height, index);
				if(m_elevation != null) removeArray(ref m_elevation, index);
				if(m_speed != null) removeArray(ref m_speed, index);
				if(m_userData != null) removeArray(ref m_userData, index);

				// 距離を再設定
				m_distance = -1;

				return 0;
			}
			catch(Exception ex)
			{
				Util.MsgBox(ex.ToString());
				return -1;
			}
		}

		/// <summary>
		/// Shifts entries after index down one place, then drops the last slot. Example: [a,b,c]
		/// with index 1 becomes [a,c,c] and then [a,c].
		/// </summary>
		private int removeArray<T>(ref T[] data, int index)
		{
			try
			{
				// 削除インデックス以降を前方へ詰める
				Array.Copy(data, index + 1, data, index, data.Length - index - 1);

				// 配列サイズを変更
				Array.Resize(ref data, data.Length - 1);

				return 0;
			}
			catch (Exception ex)
			{
				Util.MsgBox(ex.ToString());
				return -1;
			}
		}

		#endregion
		#endregion

		/// <summary>
		/// 保持している座標から、全線分の距離を計算する
		/// </summary>
		/// <returns>0未満を返したら異常</returns>
		public double setDistance()
		{
			try
			{
				int ellipsoidNum;

				// The datum picks the ellipsoid: DATUM_TOKYO uses BESSEL, and DATUM_WORLD or any
				// other value uses GRS80.
				switch(m_datum)
				{
					case Const.DATUM_WORLD:
						ellipsoidNum = Const.GRS80;
						break;
					case Const.DATUM_TOKYO:
						ellipsoidNum = Const.BESSEL;
						break;
					default:
						ellipsoidNum = Const.GRS80;
						break;
				}

				// A new ellipsoid object is built on every call, and only the first m_numPoints
				// entries of m_point are passed for measuring.
				clsEllipsoid ellip = new clsEllipsoid(ellipsoidNum);

				// 距離を求める
				double dis = ellip.getDistance(m_point, m_numPoints);

				// 属性に距離を格納する
				m_distance = dis;

				// 距離を返す
				return dis;
			}
			catch(Exception e)
			{
				Util.MsgBox(e.ToString());
				return -1;
			}
		}
		
		/// <summary>
		/// 指定インデックスの時刻を取得する
		/// </summary>
		/// <param name="index">インデックス</param>
		/// <returns>日付クラスを返却する。時刻データがなければDateTime(0)を返す。</returns>
		public DateTime getTime(int index)
		{
			// 時刻要素がなく、引数が不正な場合はデフォルトの日付を返す
			if(m_time == null || index < 0 || index >= m_numPoints) return new DateTime(0);

			// 日付クラスへ変換して返す
			return new DateTime(m_time[index], DateTimeKind.Utc);
		}

		/// <summary>
		/// 線データの最初と終点の時刻を取得する
		/// </summary>
		/// <param name="startTime">始点の日時</param>
		/// <param name="endTime">終点の日時</param>
		/// <returns>0..正常終了、-1..異常終了</returns>
		public int getStartEndTime(out DateTime startTime, out DateTime endTime)
		{
			// 引数の初期化
			startTime = new DateTime();
			// Both outputs stay default when there is no time array. Unlike getTime, the values
			// built below have an unspecified DateTimeKind rather than Utc.
			endTime = new DateTime();

			// If a time array exists but there are no points, m_time[0] throws and the method
			// returns -1.
			try
			{
				// 時刻要素がなければ終了
				if(m_time == null) return 0;

				// 最初の時刻を取得する
				startTime = new DateTime(m_time[0]);

				// 最後の時刻を取得する
				endTime = new DateTime(m_time[m_numPoints - 1]);
				return 0;
			}
			catch(Exception e)
			{
				Util.MsgBox(e.ToString());
				return -1;
			}
		}
		
		/// <summary>
		/// 座標点を交換する
		/// </summary>
		/// <param name="points">交換したい点のリスト</param>
		/// <returns>0..正常終了、-1..異常終了</returns>
		public int changeCoordinates(stXY[] points)
		{
			// The new coordinates are copied element by element into m_point, so the caller's
			// array is not kept. Bounds, center and distance are then recomputed.
			try
			{
				// 現在の点数
				int numPoints = m_numPoints;

				// 交換点数を取得
				int numChange = points.Length;

				// 交換前後の点数が違っていたら配列も再構築
				if( numPoints != numChange )
				{
					// 座標配列を再構成する
					m_point = new stXY[numChange];
					
					// 各種データを格納する配列の数を変更
					if(m_time != null) m_time = new long[numChange];
					// When the count changes, every existing per-point array is replaced by a new,
					// default-filled one, so all their old values are dropped. When the count is
					// the same, they are kept unchanged.
					if(m_height != null) m_height = new double[numChange];
					if(m_elevation != null) m_elevation = new double[numChange];
					if(m_speed != null) m_speed = new double[numChange];
					if(m_userData != null) m_userData = new object[numChange];
				}

				// 交換点の数だけ繰り返す
				for(int cntIn=0; cntIn < numChange; cntIn++)
				{
					// 座標値を格納する
					m_point[cntIn] = points[cntIn] ;
				}

				// ポイント数を再設定する
				m_numPoints = numChange;

				// 中心、最小、最大を計算して格納
				calcCenterMinMax();

				// 距離を再設定する
				setDistance();

				return 0;
			}
			catch(Exception e)
			{
				Util.MsgBox(e.ToString());
				return -1;
			}
		}
	}//public class clsGeoLine : clsPoints
}//namespace GeoMapLib
