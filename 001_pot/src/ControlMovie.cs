using UnityEngine;

/// <summary>
/// デバッグメニューの動画再生枠(参照のみ)。
/// </summary>
public class ControlMovie : MonoBehaviour {
}
