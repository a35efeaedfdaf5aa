/*
 * MonoBehaviour holding one public BarGage reference for the EXP bar.
 */
using UnityEngine;

public class DollEnhance_SpriteInfo : MonoBehaviour {
	
	//表示の項目をまとめるクラス
	public BarGage expBar;
}
