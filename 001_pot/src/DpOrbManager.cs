/*
 * Builds and lays out a row of DpOrb objects under one transform, and lights them to match a list
 * of skill orbs. Init destroys the old row and adds orbs one by one. Each add re-parents the orb,
 * copies the layer down to it and re-runs the layout with the stored anchor. LampturnCheck turns
 * every orb off and then lights them by attribute, with Rainbow skill orbs as wildcards.
 */
using UnityEngine;
using System.Collections.Generic;

public class DpOrbManager : MonoBehaviour {

		[SerializeField] private GameObject dpOrbPrefab = null;

		private List<DpOrb> dp_orb_list = new List<DpOrb>();

		[SerializeField] private Transform orb_transform = null;
		/// <summary>
		/// The anchor used on every add. Setting TextAnchor does not re-lay out the orbs until the
		/// next add or an explicit UpdateShow.
		/// </summary>
		[SerializeField] private Anchor _anchor = Anchor.right;
		public Anchor TextAnchor {set {_anchor = value;}}
		public enum Anchor {
			left = 0,
			center,
			right,
		}

		public void OrbTransparency(float a) {
			if(dp_orb_list == null) {
				return;
			}
			foreach(DpOrb n_orb in dp_orb_list) {
				n_orb.OrbTransparency(a);
			}
		}
		public void OrbColor(Color color) {
			if(dp_orb_list == null) {
				return;
			}
			foreach(DpOrb n_orb in dp_orb_list) {
				n_orb.OrbColor(color);
			}
		}
		
		private int maxOrb = 5;

		public bool OrbShow {set {if(orb_transform != null) orb_transform.gameObject.SetActive(value);}}

		public int MaxOrb {
			get {
				return maxOrb;
			}
			set {
				maxOrb = value;
			}
		}

		/// <summary>
		/// A count of zero or less leaves the row empty. With _none_ as the attribute no orbs are
		/// added either, because OrbAdd refuses it.
		/// </summary>
		public void Init(pot.CharaAttributeKind attribute, int cnt) {
			foreach(DpOrb n_orb in dp_orb_list) {
				Destroy(n_orb.gameObject);
			}
			dp_orb_list.Clear();

			for(int i = 0; i < cnt; i++) {
				OrbAdd(attribute);
			}
		}

		public bool CanOrbAdd(pot.CharaAttributeKind zokusei) {
				if(zokusei == pot.CharaAttributeKind._none_) {
					return false;
				}
				return true;
		}
		private void OrbAdd(pot.CharaAttributeKind zokusei){
				if(!CanOrbAdd(zokusei)) {
					return;
				}
				DpOrb new_orb = DpOrb.show(dpOrbPrefab, zokusei);
				new_orb.transform.parent = orb_transform;
				new_orb.gameObject.layer = orb_transform.gameObject.layer;
				GameObjectCommon.ChildLayerUnifyAll(new_orb.gameObject, orb_transform.gameObject.layer);
				dp_orb_list.Add(new_orb);
				// Layout runs after each add, so the final positions come from the last call.
				UpdateShow(_anchor);
		}

		/// <summary>
		/// The first pass lines orbs up from 0 and adds up their widths. The second pass overwrites
		/// those positions from a start x that depends on the anchor. With three orbs of width 1:
		/// right starts at -3 and places them at -2, -1, 0; center starts at -1.5 and gives -1, 0,
		/// 1; left starts at 0 and gives 0, 1, 2.
		/// </summary>
		public void UpdateShow(Anchor anchor){
				Vector3 vec = new Vector3(0.0f, 0.0f, -0.01f);
				float all_x = 0.0f;
				int dp_cnt = 0;
				foreach(var n_orb in dp_orb_list) {
					if(n_orb == null) {
						Debug.LogError("errorNumber1:オブジェクトが存在しない");
						Debug.Break();
						continue;
					}
					++dp_cnt;
					n_orb.transform.localPosition = vec;
					vec.x += n_orb.OrbSize.x;
					all_x += n_orb.OrbSize.x;
				}
				GameObjectCommon.ChildLayerUnifyAll(this.gameObject, this.gameObject.layer);
				// Right alignment is also the fallback for any anchor value not listed below.
				float x = -all_x;
				switch(anchor) {
				case Anchor.left:
					x = 0;
					break;
				case Anchor.center:
					x = -(all_x/2.0f);
					break;
				case Anchor.right:
					x = -all_x;
					break;
				}
				for(int i = dp_cnt-1; i > -1; --i) {
					float offset_x = dp_orb_list[i].OrbSize.x;
					if(anchor == Anchor.left) {
						offset_x = 0;
					} else if(anchor == Anchor.center) {
						offset_x /= 2;
					}
					// From the second orb on, the step is half of each neighbour's width, that is,
					// the distance from center to center.
					if(dp_orb_list.Count > (i+1)) {
						offset_x = dp_orb_list[i+1].OrbSize.x*0.5f + dp_orb_list[i].OrbSize.x*0.5f;
					}
					dp_orb_list[dp_cnt-1-i].transform.localPosition = new Vector3(x + offset_x, 0.0f, 0.0f);
					x += offset_x;

				}
		}


		public void doUpdate() {
		}
		
		/// <summary>
		/// First every orb is turned off. Then each skill orb that is not erased lights the first
		/// unlit orb of its own attribute. Last, each Rainbow skill orb that is not erased lights
		/// the first orb still unlit, of any attribute. Example: orbs A, A, B with skill orbs A and
		/// Rainbow light the first two.
		/// </summary>
		public void LampturnCheck(List<SkillOrb> check_list) {
			foreach(var orb in dp_orb_list) {
				if(orb == null) {
					continue;
				}
				orb.Lampturn = false;
			}
			foreach(var s_orb in check_list) {
				if(s_orb == null || s_orb.Cond == SkillOrb.eCond.erase) {
					continue;
				}
				foreach(var orb in dp_orb_list) {
					if(orb.Attribute == s_orb.Attribute && orb.Lampturn == false) {
						orb.Lampturn = true;
						break;
					}
				}
			}
			foreach(var s_orb in check_list) {
				if(s_orb == null || s_orb.Cond == SkillOrb.eCond.erase) {
					continue;
				}
				if(s_orb.Attribute != pot.CharaAttributeKind.Rainbow) {
					continue;
				}
				foreach(var orb in dp_orb_list) {
					if(orb.Lampturn) {
						continue;
					}
					orb.Lampturn = true;
					break;
				}
			}

		}
}
