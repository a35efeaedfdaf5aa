using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;
#endif

// ゲーム内で「LEVEL」の横の数字を表示するときに使うクラス

public class ResLevelSet : MonoBehaviour {

	[SerializeField]
	public Sprite 	        spritePrefix;

	public Sprite[]         spriteNumbers;
}
