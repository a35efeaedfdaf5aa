/*
 * Exposes one picker panel's number label as a string, read and written straight through.
 */
using UnityEngine;
using pot;
/// <summary>
/// マップ番号のパネル.
/// ステージ・マップ選択のスクロールに並べる.
/// </summary>
public class mapNumberPanel : Control
{
	[SerializeField]
	private TextMesh mapNumber;

	public string MapNumber{
		get { return mapNumber.text; }
		set { mapNumber.text = value; }
	}
}
