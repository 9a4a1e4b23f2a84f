/*
 * Static helpers for bool-to-number conversion, sign checks, fixed Vector3 values, placeholder
 * sprites and filling multi-dimensional tables by repeating one data block; each method stands
 * alone and no state is shared.
 */
using UnityEngine;

namespace Funk {
	public struct _F {

		public	static	int	BoolToInt(bool bool_f){
			int result = 0;
			if(bool_f){result = 1;}
			return result;
		}

		public	static	int	BoolTo1(bool bool_f){
			return BoolTo1(bool_f, false);
		}

		/// <summary>
		/// Returns 1 when bool_f differs from rev_f and -1 when they match, e.g. (true,false) gives
		/// 1, (false,false) gives -1 and (true,true) gives -1.
		/// </summary>
		public	static	int	BoolTo1(bool bool_f, bool rev_f){
			int result = 1;
			if(rev_f == false && bool_f == false){
				result = -1;
			}
			if(rev_f == true && bool_f == true){
				result = -1;
			}
			return result;
		}

		//符号判定スする。例：int型のvalに-400が入ったの場合、-1を返す。0だったら0を返す。
		public static int GetSign_I(int val){
			int result = 0;
			if (val != 0) {
				result = val / Mathf.Abs(val);
			}
			return result;
		}
		//符号判定スする。例：float型のvalに-400が入ったの場合、-1を返す。0だったら0を返す。
		public static float GetSign_F(float val){
			float result = 0;
			if (val != 0) {
				// Dividing by the absolute value keeps only the sign, e.g. 0.25 / 0.25 = 1 and -3
				// / 3 = -1.
				result = val / Mathf.Abs(val);
			}
			return result;
		}

		//ベクター3を初期化する。コードが約３行短くなります。
		public	static	Vector3 SetVecZero(){
			return new Vector3(0f,0f,0f);
		}

		//ベクター3を通常設定する。コードが約３行短くなります。
		public	static	Vector3 SetVecNormal(){
			return new Vector3(1f,1f,1f);
		}

		//ベクター3をX反転設定する。コードが約３行短くなります。
		public	static	Vector3 SetVecXNega(){
			return new Vector3(-1f,1f,1f);
		}

		//既に初期化されているベクター3をX反転設定する。コードが約３行短くなります。
		public	static	Vector3 SetVecXRev(Vector3 vec){
			var work = vec;
			// Only x is negated and y and z keep their values; since Vector3 is a struct, the
			// caller's own vector is not changed.
			work.x = work.x * -1;
			return vec = work;
		}

		//名前付きの空のSprite（絵の代わり）
		public	static	Sprite	NewSprite(string name){
			// Uses a 1x1 area of the built-in white texture with the pivot at the bottom-left
			// corner.
			Sprite sp = Sprite.Create(Texture2D.whiteTexture, new Rect(0, 0, 1, 1), Vector2.zero);
			sp.name = name;
			return sp;
		}

		// 同じデータを添字ぶん並べる（データ表の初期化用）
		public static T[,,,] Rep<T>( int n0 , int n1 , T[,] dt )
		{
			// Copies dt into every [a,b] slot, e.g. n0=2, n1=3 and a 4x5 dt give a 2x3x4x5 array
			// holding six copies; reference-type elements are shared, not cloned.
			T[,,,] r = new T[ n0 , n1 , dt.GetLength( 0 ) , dt.GetLength( 1 ) ];
			for ( int a = 0; a < n0; a++ )
				for ( int b = 0; b < n1; b++ )
					for ( int c = 0; c < dt.GetLength( 0 ); c++ )
						for ( int d = 0; d < dt.GetLength( 1 ); d++ )
							r[ a , b , c , d ] = dt[ c , d ];
			return r;
		}
		public static T[,,] Rep<T>( int n0 , int n1 , T[] dt )
		{
			T[,,] r = new T[ n0 , n1 , dt.Length ];
			for ( int a = 0; a < n0; a++ )
				for ( int b = 0; b < n1; b++ )
					for ( int c = 0; c < dt.Length; c++ )
						r[ a , b , c ] = dt[ c ];
			return r;
		}
		public static T[,,] Rep<T>( int n0 , T[,] dt )
		{
			T[,,] r = new T[ n0 , dt.GetLength( 0 ) , dt.GetLength( 1 ) ];
			for ( int a = 0; a < n0; a++ )
				for ( int b = 0; b < dt.GetLength( 0 ); b++ )
					for ( int c = 0; c < dt.GetLength( 1 ); c++ )
						r[ a , b , c ] = dt[ b , c ];
			return r;
		}
	}

}
