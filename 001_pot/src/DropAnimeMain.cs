/*
 * Keeps track of the drop objects spawned as children of this object, and tells when they are all
 * gone. Init must run first, because it creates the list and stores the end callback that each new
 * drop receives.
 */
using UnityEngine;
using System.Collections.Generic;

public class DropAnimeMain : MonoBehaviour {
		private List<DropPrefab> dropItem;
		public List<DropPrefab> DropItem {get{return dropItem;}}
		private DropPrefab.EndEvent onEndEvent = null;

		[SerializeField] private List<GameObject> prefabs = null;
		
		public void Init(DropPrefab.EndEvent onEvent) {
			dropItem = new List<DropPrefab>();
			onEndEvent = onEvent;
		}

		public void Add(pot.ContainerKind type, Vector3 pos) {
			// prefabs is indexed by the container kind's integer value, so it needs one entry per
			// kind, including _none_.
			GameObject prefab = Instantiate(prefabs[(int)type], pos, Quaternion.identity) as GameObject;
			Vector3 addpos = pos;
			prefab.transform.localPosition = addpos;
			prefab.transform.parent = this.transform;
			DropPrefab com = prefab.GetComponent<DropPrefab>();
			// A _none_ drop is still tracked, but it gets no container and no end callback.
			if(type != pot.ContainerKind._none_) {
				com.Container = type;
				com.onEndEvent = this.onEndEvent;
			}
			dropItem.Add(com);
		}
		/// <summary>
		/// Collects entries that now compare equal to null, such as destroyed drops, and removes
		/// them outside the loop so the list is not changed while it is being walked.
		/// </summary>
		public void doUpdate() {

			List<DropPrefab> delete_data = new List<DropPrefab>();
			foreach(var data in dropItem){
				if(data != null) {
					continue;
				}
				delete_data.Add(data);
			}
			foreach(var data in delete_data){
					dropItem.Remove(data);
			}
		}
		
		public bool DropItmeSetActive {set{gameObject.SetActive(value);}}

		/// <summary>
		/// True when Init has not run yet, or when every tracked drop has been destroyed.
		/// </summary>
		public bool GameClearCheck() {
			if(DropItem == null) {
				return true;
			}

			int cnt = 0;
			foreach(var item in dropItem){
				if(item == null) {
					continue;
				}
				++cnt;
			}
			return cnt <= 0;
		}

}
