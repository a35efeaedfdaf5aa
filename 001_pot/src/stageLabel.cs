using UnityEngine;

/// <summary>
/// A row of the quest map list: stage title, stamina and wave count. size is its tap area.
/// </summary>
public class stageLabel : Control {

	[SerializeField] private SpriteRenderer title;
	[SerializeField] private TextMesh stage_text;
	[SerializeField] private TextMesh stamina_text;
	[SerializeField] private TextMesh wave_text;

	private int map_id;

	public int MapID {
		get { return map_id; }
		set { map_id = value; }
	}

	public int StageID {
		set { stage_text.text = value.ToString(); }
	}

	public int stamina {
		set { stamina_text.text = value.ToString(); }
	}

	public int wave {
		set { wave_text.text = value.ToString(); }
	}

	public Sprite titleSprite {
		get { return title.sprite; }
		set { title.sprite = value; }
	}

	public Vector2 size {
		get { return GetComponent<BoxCollider2D>().size; }
	}
}
