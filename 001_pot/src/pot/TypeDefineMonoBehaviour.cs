using UnityEngine;
using System;

namespace pot
{
    /// <summary>
	/// 属性の加護種別定義
    /// </summary>
    [Flags]
    public enum TargetAttribute
    {
        /// <summary>
        /// Powers of two, so several attributes fit in one value, for example fire | light = 9. No
        /// member has the value 0, so an empty set prints as "0".
        /// </summary>
        fire  = 1,
        water = 2,
        wood  = 4,
        light = 8,
        darkness = 16,
    }

    /// <summary>
    /// 表示内容 : ロビーテロップグループ
    /// </summary>
    public enum TelopGroup
    {
        /// <summary>
        /// Values come from the order, H = 1 up to Z = 14. The single letters are group keys, so
        /// renaming one changes its string form.
        /// </summary>
        _none_ = 0,
        H,          // 一般テロップ
        D,          // イベントテロップ1
        S,          // イベントテロップ2
        P,          // イベントテロップ3
        F,          // 年数
        // Frags Start 
        M,          // マルチプレイ
        Q,          // クエストイベント系踏破前
        E,          // グランクエスト最終ステージ踏破後
        G,          // GET演出
        B,          // フルブーステージ開幕
        O,          // シンクロステージ開幕
        R,          // シンクロ踏破後
        C,          // プレゼント(SC/CC) [時限グランクエ開幕]
        Z,          // ANABlow  [グランクエ第六章勝利]
        // Frags End
    }

}
