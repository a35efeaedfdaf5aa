using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Holds experience totals for the player and for up to five party units. Init records the units'
/// ids and zeroes the five per-unit totals.
/// </summary>
public class ExperiencePoint{

		private int player = 0;

		private List<long> chara_unit_id = null;
		private int[] array_chara_exp = new int[5];

		public int[] ArrayCharaExp { get{ return array_chara_exp; }}
		public int PlayerExp
		{
			get {return player;}
			set {player = value;}
		}
		public ExperiencePoint() {
			player = 0;
		}
		public void Init(List<CharaParameter> cp_list) {
			chara_unit_id = new List<long>();
			foreach(CharaParameter param in cp_list) {
				// Only the first five entries are kept, to match the five experience slots.
				if(chara_unit_id.Count >= 5) {
					break;
				}
				if(param == null) {
					// A null entry still takes a slot, with id 0, so slot positions stay in step
					// with the party list.
					chara_unit_id.Add(0);
				}
				else {
					chara_unit_id.Add(param.usrUnit.UnitID);
				}
			}
			array_chara_exp = new int[5];
			for(int i = 0;i < array_chara_exp.Length;++i) {
				array_chara_exp[i] = 0;
			}
		}
		public void ExpAdd(CharaParameter charaPara, long unit_id) {
		}
		public void Riz() {
		}
}
