/*
 * Counts the bronze, silver and gold containers in an item list and shows each total in its own
 * number widget.
 */
using UnityEngine;
using System.Collections.Generic;


public class DropNumManager : MonoBehaviour {

		[SerializeField] private headerNum[] drop_num = null;

		public void doUpdate(List<pot.UsrItemContainer> items) {
			// Slots 0, 1 and 2 hold bronze, silver and gold. Other kinds and null entries are not
			// counted.
			int[] num = new int[3];
			for(int i = 0; i < num.Length; i++) {
					num[i] = 0;
			}
			foreach(pot.UsrItemContainer con in items) {
					if(con == null) {
						continue;
					}
					switch(con.containerKind) {
					case pot.ContainerKind.bronze:
							++num[0];
							break;
					case pot.ContainerKind.silver:
							++num[1];
							break;
					case pot.ContainerKind.gold:
							++num[2];
							break;
					}
			}
			for(int i = 0; i < num.Length; i++) {
					// drop_num needs at least three widgets, in the same slot order.
					drop_num[i].setValue(num[i], 2, false);
			}
		}
}
