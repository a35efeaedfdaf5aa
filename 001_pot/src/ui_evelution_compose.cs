using UnityEngine;

/// <summary>
/// 進化合成演出
/// Shows the doll before evolving, then fades it into the evolved doll. isBusy stays true until
/// the effect has played out (DollEvolveResult waits on it).
/// </summary>
public class ui_evelution_compose : MonoBehaviour
{
	[SerializeField]
	private SpriteRenderer before_doll = null;
	[SerializeField]
	private SpriteRenderer after_doll = null;

	/// <summary>素体を見せる時間・入れ替わる時間（秒）</summary>
	[SerializeField]
	private float show_time = 1.0f;
	[SerializeField]
	private float change_time = 1.0f;

	private float timer = 0f;
	private bool busy = false;

	public bool isBusy
	{
		get { return busy; }
	}

	/// <summary>
	/// before_id, after_id: MstIDs of the doll before and after; their doll sprites must be loaded.
	/// </summary>
	public void init(int before_id, int after_id)
	{
		before_doll.sprite = RuntimeData.GetDollSprite(before_id).Sprite;
		after_doll.sprite = RuntimeData.GetDollSprite(after_id).Sprite;
		before_doll.color = new Color(1f, 1f, 1f, 1f);
		after_doll.color = new Color(1f, 1f, 1f, 0f);
		timer = 0f;
		busy = true;
	}

	void Update()
	{
		if (!busy)
		{
			return;
		}
		timer += Time.deltaTime;
		float rate = Mathf.Clamp((timer - show_time) / change_time, 0f, 1f);
		before_doll.color = new Color(1f, 1f, 1f, 1f - rate);
		after_doll.color = new Color(1f, 1f, 1f, rate);
		if (rate >= 1f)
		{
			busy = false;
		}
	}
}
