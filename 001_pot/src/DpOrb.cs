/*
 * One attribute orb sprite. It can be spawned from a prefab, tinted or faded, and lit or unlit
 * through Lampturn.
 */
using UnityEngine;

public class DpOrb : MonoBehaviour {

		[SerializeField] private Sprite[] resSprite = null;
		[SerializeField] private SpriteRenderer orb = null;
		[SerializeField] private SpriteRenderer empty_orb = null;
		private     pot.CharaAttributeKind         attribute = pot.CharaAttributeKind._none_;
		/// <summary>
		/// Stays _none_ until Init runs.
		/// </summary>
		public		pot.CharaAttributeKind			Attribute	{get{return attribute;}}

		/// <summary>
		/// Used by DpOrbManager to space orbs side by side in world units.
		/// </summary>
		public Vector2 OrbSize {get{return orb.bounds.size;}}


    	public void OrbTransparency(float a) {
			if(orb == null) {
				return;
			}
        	orb.color = new Color(orb.color.r, orb.color.g, orb.color.b, a);
    	}
    	public void OrbColor(Color color) {
			if(orb == null) {
				return;
			}
        	orb.color = new Color(color.r, color.g, color.b, orb.color.a);
    	}

		/// <summary>
		/// Spawns at the world origin and sets the attribute at once. The caller does the parenting
		/// and the placement.
		/// </summary>
		public static DpOrb show(GameObject prefab, pot.CharaAttributeKind zokusei) {
			GameObject obj = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
			DpOrb rCom = obj.GetComponent<DpOrb>();
			rCom.Init(zokusei);

			return rCom;
		}
		public void Init(pot.CharaAttributeKind zokusei) {
			// The attribute's integer value indexes resSprite directly. A missing slot logs an
			// error and pauses the editor, and the old sprite is kept.
			if(resSprite[(int)zokusei] == null) {
				Debug.LogError("errorNumber3:オーブが不正です");
				Debug.Break();
			}
			else {
				orb.sprite = resSprite[(int)zokusei];
			}
			// Recorded even when the sprite was missing, so lamp matching still works.
			attribute = zokusei;
		}

		public bool Lampturn {
			get { return _lampturn;}
			// Lighting only turns the orb renderer on or off. The object and its color stay as
			// they are.
			set { _lampturn = value; orb.enabled = value;}
		}
		private bool _lampturn = false;
}
