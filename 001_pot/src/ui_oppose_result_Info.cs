/*
 * Shows the result counters and keeps a suffix sprite placed directly after each win count.
 */
using UnityEngine;

public class ui_oppose_result_Info : MonoBehaviour {

	public headerNum gp_text;
	public headerNum continuity_win;
	public headerNum total_win;

	public SpriteRenderer map_name;
	[SerializeField]
	private SpriteRenderer beContinuityWin;
	[SerializeField]
	private SpriteRenderer beTotalWin;
	/// <summary>
	/// The number is written left-anchored, then the suffix's x is moved to the counter's right
	/// edge so it follows however many digits are drawn, while y and z stay unchanged.
	/// </summary>
	public void ContinuityWinSetValue(int num)
	{
		continuity_win.setValue(num, headerNum.Anchor.left);
		Vector3 pos = beContinuityWin.transform.localPosition;
		pos.x = continuity_win.RightWidthPos;
		beContinuityWin.transform.localPosition = pos;

	}
	public void TotalWinSetValue(int num)
	{
		total_win.setValue(num, headerNum.Anchor.left);
		Vector3 pos = beTotalWin.transform.localPosition;
		pos.x = total_win.RightWidthPos;
		beTotalWin.transform.localPosition = pos;

	}
}
