using UnityEngine;

namespace Calrivio.peripheral {
	/// <summary>
	/// タッチ情報
	/// </summary>
	public class Touch {
		/// <summary>
		/// 本体
		/// </summary>
		private static Touch instance;

		/// <summary>
		/// 本体作成
		/// </summary>
		/// <returns>作成したインスタンス</returns>
		public static Touch CreateInstance() {
			// The base factory always builds the Unity implementation.
			if (instance == null) {
				instance = new Touch_unity();
			}
			return instance;
		}
		/// <summary>
		/// 開放
		/// </summary>
		public static void Dispose() {
			// This drops the shared instance, so the next Instance access builds a new one with
			// all touch state empty.
			instance = null;
		}
		/// <summary>
		/// インスタンス取得
		/// </summary>
		/// <value>インスタンス</value>
		public static Touch Instance {
			get {
				// CreateInstance already handles null, so this lazy check only avoids an extra
				// call.
				if (instance == null) {
					instance = CreateInstance();
				}
				return instance;
			}
		}

		/// <summary>
		/// フレーム更新時にコールされる
		/// </summary>
		/// <param name="elapsedTime">1フレームあたりの経過時間</param>
		public virtual void updateFrame(float elapsedTime) {
		}

		// ============================================================
		// マルチタッチ用アクセサメソッド
		// ============================================================

		/// <summary>
		/// タッチ数の取得
		/// </summary>
		/// <returns>指しているだす数</returns>
		public virtual int getPoints() {
			// Touch_unity does not override this method, so it reports 0 touches there too.
			return 0;
		}

		/// <summary>
		/// 指定したIDの位置取得
		/// </summary>
		/// <returns>指定IDの位置</returns>
		/// <param name="Id">ID</param>
		public virtual Vector2 getPosition(int Id = 0) {
			return Vector2.zero;
		}

		/// <summary>
		/// 指定したIDの押下値取得
		/// </summary>
		/// <returns>指定IDの押下値</returns>
		/// <param name="Id">ID</param>
		public virtual float getValue(int Id) {
			// The base class stub reports full pressure, matching the value Touch_unity always
			// returns.
			return (1);
		}

		/// <summary>
		/// 指定したIDの状態、プレス中を調べる
		/// </summary>
		/// <returns>指定IDのプレス中の状態</returns>
		/// <param name="Id">ID</param>
		public virtual bool isHold(int Id) {
			return false;
		}

		/// <summary>
		/// 指定したIDの状態、タッチを調べる
		/// </summary>
		/// <returns>指定IDのタッチ中の状態</returns>
		/// <param name="Id">ID</param>
		public virtual bool isTaped(int Id) {
			return false;
		}
		/// <summary>
		/// 指定したIDの状態、シングルタッチを調べる
		/// </summary>
		/// <returns>指定IDのシングルタッチ中の状態</returns>
		/// <param name="Id"> ID</param>
		public virtual bool isSingleTaped(int Id) {
			return false;
		}
		/// <summary>
		/// 指定したIDの状態、ダブルタッチを調べる
		/// </summary>
		/// <returns>指定IDのダブルタッチ中の状態</returns>
		/// <param name="Id">ID</param>
		public virtual bool isDoubleTaped(int Id) {
			return false;
		}
		/// <summary>
		/// 指定したIDの状態、プレスを調べる
		/// </summary>
		/// <returns>指定IDのボタンを押す動作</returns>
		/// <param name="Id">ID</param>
		public virtual bool isPressed(int Id = 0) {
			return false;
		}

		/// <summary>
		/// 指定したIDの状態、離しを調べる
		/// </summary>
		/// <returns>指定IDのボタンを離す動作</returns>
		/// <param name="Id">ID</param>
		public virtual bool isReleased(int Id = 0) {
			return false;
		}

		/// <summary>
		/// 指定したIDの状態、移動を調べる
		/// </summary>
		/// <returns>指定IDのタッチ位置が移動しているか</returns>
		/// <param name="Id">ID</param>
		public virtual bool isMoved(int Id = 0) {
			return false;
		}

		/// <summary>
		/// 指定したIDの状態、フリックを調べる
		/// </summary>
		/// <returns>指定IDのフリック入力があったか</returns>
		/// <param name="Id">ID</param>
		public virtual bool isFlicked(int Id) {
			return false;
		}

		/// <summary>
		/// 指定したIDのフリック情報取得
		/// </summary>
		/// <returns>フリック情報</returns>
		/// <param name="Id">ID</param>
		public virtual Vector2 getFlickedVec(int Id) {
			return Vector2.zero;
		}

		/// <summary>
		/// フリック時間取得を取得
		/// </summary>
		/// <returns>フリック時間</returns>
		/// <param name="Id">ID</param>
		public virtual float getFlickedTime(int Id) {
			return 0f;
		}

		/// <summary>
		/// 移動ベクトル取得
		/// </summary>
		/// <returns>移動量</returns>
		/// <param name="Id">ID</param>
		public virtual Vector2 getVelocity(int Id) {
			return Vector2.zero;
		}
	}

}
