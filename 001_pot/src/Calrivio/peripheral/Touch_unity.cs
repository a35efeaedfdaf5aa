using System.Collections.Generic;
using UnityEngine;

namespace Calrivio.peripheral {

	/// <summary>
	/// タッチ情報。Unity版
	/// </summary>
	public class Touch_unity : Touch {
		/// <summary>
		/// タッチ数上限
		/// </summary>
		private const int TCH_MAX = 10;
		/// <summary>
		/// フリック発生距離
		/// </summary>
		private const float FLICK_LEN = 30f;
		/// <summary>
		/// フリック発生距離(平方)
		/// </summary>
		private const float FLICK_LEN_SQ = FLICK_LEN * FLICK_LEN;
		/// <summary>
		/// タッチ化発生距離
		/// </summary>
		private const float TAP_LEN = 20f;
		/// <summary>
		/// タッチ化発生距離(平方)
		/// </summary>
		private const float TAP_LEN_SQ = TAP_LEN * TAP_LEN;
		/// <summary>
		/// タップ化発生時間
		/// </summary>
		private const float TAP_SINGLE_DELAY = 0.1f;
		/// <summary>
		/// ダブルタップ化発生時間
		/// </summary>
		private const float TAP_DOUBLE_DELAY = 0.2f;
		/// <summary>
		/// フリック化発生時間
		/// </summary>
		private const float FLICK_DELAY = 0.15f;

		/// <summary>
		/// タッチソース
		/// </summary>
		private List<TCH_SOURCE> touchSource = new List<TCH_SOURCE>();
		// タッチ情報
		/// <summary>
		/// タッチ情報
		/// </summary>
		private TCH_DATA[] touchData = new TCH_DATA[] {
			new TCH_DATA(), new TCH_DATA(), new TCH_DATA(), new TCH_DATA(), new TCH_DATA(),
			new TCH_DATA(), new TCH_DATA(), new TCH_DATA(), new TCH_DATA(), new TCH_DATA(),
		};

		public Touch_unity() {
			// Turns on mouse simulation from touches on platforms other than Android and iOS.
			if ((Application.platform != RuntimePlatform.Android) && (Application.platform != RuntimePlatform.IPhonePlayer)) {
				Input.simulateMouseWithTouches = true;
			}
		}

		// ------------------------------------------------------------------
		// マルチタッチ用アクセサメソッド
		// ------------------------------------------------------------------

		/// <summary>
		/// 指定したIDの位置取得
		/// </summary>
		/// <returns>指定IDの位置</returns>
		/// <param name="num">ID</param>
		public override Vector2 getPosition(int num) {
			// Callers index the fixed ten-slot table directly, so the argument must be a slot
			// index from 0 to 9, not a finger id. Any other value throws IndexOutOfRangeException.
			return this.touchData[num].position;
		}

		/// <summary>
		/// 指定したIDの押下値取得
		/// </summary>
		/// <returns>指定IDの押下値</returns>
		/// <param name="num">ID</param>
		public override float getValue(int num) {
			// Pressure is not read from the device, so this always reports full press.
			return 1f;
		}

		/// <summary>
		/// 指定したIDの状態、ホールドを調べる
		/// </summary>
		/// <returns>指定IDのホールド情報</returns>
		/// <param name="num">ID</param>
		public override bool isHold(int num) {
			// ここの判定も同じｗ
			return this.touchData[num].touched;
		}

		/// <summary>
		/// 指定したIDの状態、タッチを調べる
		/// </summary>
		/// <returns>指定IDのタッチ情報</returns>
		/// <param name="num">ID</param>
		public override bool isTaped(int num) {
			// A tap is reported only in the frame the finger lifts with little movement.
			return this.touchData[num].taped;
		}

		/// <summary>
		/// 指定したIDの状態、シングルタッチを調べる
		/// </summary>
		/// <returns>指定IDのシングルタッチ情報</returns>
		/// <param name="num">ID</param>
		public override bool isSingleTaped(int num) {
			return this.touchData[num].singleTaped;
		}

		/// <summary>
		/// 指定したIDの状態、ダブルタッチを調べる
		/// </summary>
		/// <returns>指定IDのダブルタッチ情報</returns>
		/// <param name="num">ID</param>
		public override bool isDoubleTaped(int num) {
			return this.touchData[num].doubleTaped;
		}

		/// <summary>
		/// 指定したIDの状態、プレスを調べる
		/// </summary>
		/// <returns>指定IDのプレス情報</returns>
		/// <param name="num">ID</param>
		public override bool isPressed(int num) {
			return this.touchData[num].pressed;
		}

		/// <summary>
		/// 指定したIDの状態、离しを調べる
		/// </summary>
		/// <returns>指定IDの离し情報</returns>
		/// <param name="num">ID</param>
		public override bool isReleased(int num) {
			return this.touchData[num].released;
		}

		/// <summary>
		/// 指定したIDの状態、移動を調べる
		/// </summary>
		/// <returns>指定IDの移動情報</returns>
		/// <param name="num">ID</param>
		public override bool isMoved(int num) {
			return this.touchData[num].moved;
		}

		/// <summary>
		/// 指定したIDの状態、フリック入力を調べる
		/// </summary>
		/// <returns>指定IDのフリック情報</returns>
		/// <param name="num">ID</param>
		public override bool isFlicked(int num) {
			return this.touchData[num].flicked;
		}

		/// <summary>
		/// フリック入力されたベクトル取得を取得
		/// </summary>
		/// <returns>フリック入力されたベクトル</returns>
		/// <param name="num">ID</param>
		public override Vector2 getFlickedVec(int num) {
			return this.touchData[num].flickVector;
		}

		/// <summary>
		/// フリック時間取得
		/// </summary>
		/// <returns>フリック時間</returns>
		/// <param name="num">ID</param>
		public override float getFlickedTime(int num) {
			return this.touchData[num].flickTime;
		}
		/// <summary>
		/// 移動ベクトル取得
		/// </summary>
		/// <returns>移動量</returns>
		/// <param name="num">ID</param>
		public override Vector2 getVelocity(int num) {
			return this.touchData[num].velocity;
		}
		// ============================================================
		// パブリック更新メソッド
		// ============================================================
		/// <summary>
		/// フレーム更新時にコールされる
		/// </summary>
		/// <param name="elapsedTime">1フレームあたりの経過時間</param>
		public override void updateFrame(float elapsedTime) {
			// The source list is rebuilt from scratch each frame, so any touch missing from it is
			// treated as released in endUpdate.
			touchSource.Clear();
			// 端末依存処理
			// --------------------------------
			// マウス
			if (Input.GetMouseButton(0)) {
				// The mouse is given id 1. Slot lookup treats id 0 as a free slot, so a real touch
				// with fingerId 0 would always claim a new slot rather than reuse its own.
				touchSource.Add(new TCH_SOURCE(1, new Vector2(Input.mousePosition.x, Input.mousePosition.y)));
			}
			// タッチ
			for (int i = 0;i < Input.touchCount;i++) {
				touchSource.Add(new TCH_SOURCE(Input.touches[i]));
			}

			// マルチタッチ処理へ渡す。
			beginUpdate(elapsedTime);
			foreach (TCH_SOURCE touch in this.touchSource) {
				updateData(touch.fingerId, touch.position, 1f, elapsedTime);
			}
			endUpdate();
		}

		/// <summary>
		/// タッチ情報更新開始
		/// </summary>
		/// <param name="elapsedTime">経過時間</param>
		private void beginUpdate(float elapsedTime) {
			for (int i = 0;i < TCH_MAX;i++) {
				this.touchData[i].updated = false;	// タッチ更新フラグ false
				this.touchData[i].pressed = false;
				this.touchData[i].released = false;
				// pressedTime runs in every slot, even idle ones, so it also measures the gap
				// between one release and the next press for double taps.
				this.touchData[i].pressedTime += elapsedTime;
			}
		}
		/// <summary>
		/// タッチ情報更新終了
		/// </summary>
		private void endUpdate() {
			foreach (TCH_DATA tch_dat in this.touchData) {
				// This clears released again before the checks below, so it is true only for the
				// one frame after a finger lifts.
				tch_dat.released = false;
				if (!tch_dat.updated) {
					// 更新されていないタッチ情報は離されたタッチ状態。　開始フラグ false
					if (tch_dat.touched) {
						tch_dat.released = true;
						// フリックチェック
						tch_dat.flickVector = tch_dat.position - tch_dat.flickBeginPosition;
						// A flick needs at least 30 px from flickBeginPosition, compared as
						// squared lengths (900). flickBeginPosition is reset whenever the finger
						// holds still, so a slow drag does not count as a flick.
						if (tch_dat.flickVector.sqrMagnitude >= FLICK_LEN_SQ) {
							// フリックされた
							tch_dat.touched = false;
							tch_dat.flicked = true;
							// continue skips the reset below, so fingerId stays set and flicked
							// stays visible until the next frame.
							continue;
						} else {
							// タップチェック
							// 移動距離
							Vector2 len = tch_dat.position - tch_dat.beginLocation;
							// A tap needs no move step during the touch and an end within 20 px of
							// the start (400 squared).
							if ((tch_dat.moved == false) && (len.sqrMagnitude <= TAP_LEN_SQ)) {
								// タップされた
								tch_dat.touched = false;
								tch_dat.taped = true;
								// Taps only count toward a double tap while pressedTime is under
								// 0.2 s.
								if (tch_dat.pressedTime < TAP_DOUBLE_DELAY) {
									tch_dat.tapCount += 1;
								}
								// The result is held back until 0.1 s has passed. Setting
								// pressedTime to 0.2 then makes the next press start a fresh
								// count.
								if (tch_dat.pressedTime >= TAP_SINGLE_DELAY) {
									if (tch_dat.tapCount >= 2) {
										tch_dat.doubleTaped = true;
										tch_dat.pressedTime = TAP_DOUBLE_DELAY;
									} else if (tch_dat.tapCount == 1) {
										tch_dat.singleTaped = true;
										tch_dat.pressedTime = TAP_DOUBLE_DELAY;
									}
									tch_dat.tapCount = 0;
								}
								continue;
							}
						}
					}

					// 他はリセット
					tch_dat.fingerId = 0;
					tch_dat.touched = false;
					tch_dat.flicked = false;
					tch_dat.taped = false;
					tch_dat.singleTaped = false;
					tch_dat.doubleTaped = false;
					tch_dat.moved = false;
					// An idle slot still finishes a pending tap count once 0.1 s has passed, so a
					// single or double tap can be reported after the finger has already left.
					if (tch_dat.pressedTime >= TAP_SINGLE_DELAY) {
						if (tch_dat.tapCount >= 2) {
							tch_dat.doubleTaped = true;
							tch_dat.pressedTime = TAP_DOUBLE_DELAY;
						} else if (tch_dat.tapCount == 1) {
							tch_dat.singleTaped = true;
							tch_dat.pressedTime = TAP_DOUBLE_DELAY;
						}
						tch_dat.tapCount = 0;
					}
				}
			}
		}

		/// <summary>
		/// 指定fingerIDのタッチ情報を更新する
		/// </summary>
		/// <returns> ０：正常終了</returns>
		/// <param name="fingerId">タッチ指ID</param>
		/// <param name="location">Location.</param>
		/// <param name="force">タッチ押下値</param>
		/// <param name="elapsedTime">経過時間</param>
		private int updateData(int fingerId, Vector2 location, float force, float elapsedTime) {
			TCH_DATA tou_dat = getData(fingerId);

			// そんなにタッチしなかったはずだぞ！ｗ
			if (tou_dat == null) {
				// A return of 1 means all ten slots are in use, and this touch is ignored for the
				// frame.
				return 1;
			}

			// IDや処理状態更新
			tou_dat.fingerId = fingerId;		// タッチ指ID
			if (!tou_dat.touched) {
				// 新規場所を記録
				tou_dat.beginLocation = location;
				tou_dat.flickBeginPosition = location;
				tou_dat.MoveLocation = location;
				tou_dat.velocity = Vector2.zero;
				tou_dat.moved = false;
				// フリック用時間をクリア
				tou_dat.flickTime = 0f;
				// ホールド化用時間をクリア
				tou_dat.holdTime = 0f;

				tou_dat.pressed = true;
				// もしプレスしていなかったらタップカウントをリセット
				if (tou_dat.pressedTime >= TAP_DOUBLE_DELAY) {
					tou_dat.tapCount = 0;
					tou_dat.pressedTime = 0f;
				}
			} else {
				// 移動量を記録
				tou_dat.velocity = location - tou_dat.MoveLocation;
				// A move is counted only when the step since the last recorded move point is over
				// 20 px, so small jitter is ignored. velocity is measured as current point minus
				// last point.
				if (tou_dat.velocity.sqrMagnitude > TAP_LEN_SQ) {
					tou_dat.moved = true;
					tou_dat.MoveLocation = location;
					// ホールド化用時間をクリア
					tou_dat.holdTime = 0f;
				} else if (tou_dat.holdTime > FLICK_DELAY) {
					// ホールド状態でそろそろフリック消す
					tou_dat.flickBeginPosition = location;
					tou_dat.flickTime = 0f;
					tou_dat.holdTime = 0f;
				}
			}
			if (tou_dat.pressedTime >= TAP_DOUBLE_DELAY) {
				tou_dat.tapCount = 0;
				tou_dat.pressedTime = 0f;
			}


			// 状態フラグ更新
			tou_dat.updated = true;			// タッチ更新フラグ
			tou_dat.touched = true;
			tou_dat.flicked = false;			// フリック入力検出フラグ
			tou_dat.singleTaped = false;		// シングルタッチ入力検出フラグ
			tou_dat.position = location;		// タッチ位置ベクトル
			tou_dat.value = force;				// タッチ押下値

			// 時間記録
			tou_dat.flickTime += elapsedTime;
			tou_dat.holdTime += elapsedTime;

			return 0;
		}

		/// <summary>
		/// 指定fingerIDのタッチデータを取得する。なければ、新しいデータを返す
		/// </summary>
		/// <returns> 指定したfingerIDのタッチ情報</returns>
		/// <param name="fingerId">Finger identifier.</param>
		private TCH_DATA getData(int fingerId) {
			TCH_DATA getd = null;

			for (int i = 0;i < TCH_MAX;i++) {
				// ID指定のタッチ情報があったらそいつを返す
				if (touchData[i].fingerId == fingerId) {
					return touchData[i];
				}
				// 未使用があったら記録しとく
				if ((touchData[i].fingerId == 0) && (getd == null)) {
					getd = touchData[i];
				}
			}

			// 無かったら未使用を返そう
			return getd;
		}

		/// <summary>
		/// タッチのソース。デバイスに依存した情報
		/// </summary>
		private class TCH_SOURCE {
			/// <summary>
			/// ID
			/// </summary>
			public int fingerId;
			/// <summary>
			/// 場所
			/// </summary>
			public Vector2 position;

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="fingerId">Id</param>
			/// <param name="position">Position.</param>
			public TCH_SOURCE(int fingerId, Vector2 position) {
				this.fingerId = fingerId;
				this.position = position;
			}

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="touch">Touch.</param>
			public TCH_SOURCE(UnityEngine.Touch touch) {
				this.fingerId = touch.fingerId;
				this.position = touch.position;
			}
		}

		/// <summary>
		/// タッチ情報
		/// </summary>
		private class TCH_DATA {
			/// <summary>
			/// 指ID
			/// </summary>
			public int fingerId;		// タッチ指ID
			/// <summary>
			/// Set true only while the touch is seen in the current frame. endUpdate uses it to
			/// detect a release.
			/// </summary>
			public bool updated;			// タッチ更新フラグ
			public bool touched;
			/// <summary>
			/// タップフラグ
			/// </summary>
			public bool taped;
			public bool singleTaped;		// シングルタッチ入力検出フラグ
			public bool doubleTaped;		// ダブルタッチ入力検出フラグ
			public bool flicked;			// フリック入力検出フラグ
			public bool moved;			// 移動入力検出フラグ
			/// <summary>
			/// プレスフラグ
			/// </summary>
			public bool pressed;
			/// <summary>
			/// リリースフラグ
			/// </summary>
			public bool released;
			public int tapCount;
			public Vector2 beginLocation;	// タッチ開始ベクトル
			public Vector2 position;			// タッチ位置ベクトル
			public Vector2 velocity;			// 移動量ベクトル
			public Vector2 flickBeginPosition;	// フリック開始ベクトル
			public Vector2 flickVector;		// フリック位置ベクトル
			public Vector2 MoveLocation;	// 移動ベクトル
			// 時間
			public float holdTime;			// 静止時間
			public float flickTime;			// フリック時間
			public float pressedTime;		// プレス開始からの経過時間
			public float value;			// タッチ押下値
		}
	}
}
