/*
 * Holds the party-screen labels and exposes them as typed properties. Numeric setters write
 * ToString or Format text into TextMesh labels, and the total, skill-name and description setters
 * skip any label left unassigned in the inspector.
 */
using UnityEngine;

public class dollmenu_party_parameters : MonoBehaviour {
	//シーン内のオブジェクト一覧
	[SerializeField]
	private TextMesh labelCost;
	[SerializeField]
	private TextMesh labelHp;
	[SerializeField]
	private TextMesh[] labelAtk;
	[SerializeField]
	private TextMesh[] labelDfn;
	[SerializeField]
	private TextMesh labelSkil;
	[SerializeField]
	private TextMesh skill_name;
	[SerializeField]
	private TextMesh skill_description;
	[SerializeField]
	private TextMesh friend_skill_name;
	[SerializeField]
	private TextMesh friend_skill_description;
	[SerializeField]
	private TextMesh labelTotalAtk;
	[SerializeField]
	private TextMesh labelTotalDef;
	[SerializeField]
	private TextMesh labelTotalMagicDef;

	public int cost {
		// Reads the value back by parsing the label, so text that is not an integer makes
		// int.Parse throw.
		get { return int.Parse( this.labelCost.text ); }
		set { this.labelCost.text = value.ToString(); }
	}
	
	public int hp {
		get { return int.Parse( this.labelHp.text ); }
		set { this.labelHp.text = value.ToString(); }
	}

	public int totalAtk{
		set{
			if( this.labelTotalAtk != null ){
				this.labelTotalAtk.text = string.Format("{0}",value);
			}
		}
	}
	public int totalDef{
		set{
			if( this.labelTotalDef != null ){
				this.labelTotalDef.text = string.Format("{0}",value);
			}
		}
	}

	public int totalMagicDef{
		set{
			if( this.labelTotalMagicDef != null ){
				this.labelTotalMagicDef.text = string.Format("{0}",value);
			}
		}
	}

	/// <summary>
	/// Indexer view over a TextMesh array: each get parses and each set writes the label at index,
	/// so the index must fall inside the array.
	/// </summary>
	public class smartNum {
		private TextMesh[] text;
		public smartNum( TextMesh[] text ) {
			this.text = text;
		}
		//atk/dfn読み書き
		public int this[ int index ] {
			get { return int.Parse( this.text[ index ].text ); }
			set { this.text[ index ].text = value.ToString(); }
		}
	}
	//属性別の攻撃力・防御力のラベル
	public smartNum atk { get { return new smartNum( this.labelAtk ); } }
	public smartNum dfn { get { return new smartNum( this.labelDfn ); } }
	//スキル
	public string skil {
		// Unlike SkillName, this has no null check, so labelSkil must be assigned.
		get { return this.labelSkil.text; }
		set { this.labelSkil.text = value; }
	}
	public string SkillName{
		set{
			if( this.skill_name == null ){ return; }
			this.skill_name.text = value;
		}
	}
	string SkillDescription{
		set{
			if( this.skill_description == null ){ return; }
			this.skill_description.text = value;
		}
	}
	public string FriendSkillName{
		set{
			if( this.friend_skill_name == null ){ return; }
			this.friend_skill_name.text = value;
		}
	}
	string FriendSkillDescription{
		set{
			if( this.friend_skill_description == null ){ return; }
			this.friend_skill_description.text = value;
		}
	}
}
