/*
 * Holds a list of item containers and builds it either from parsed JSON, which sorts it by ID, or
 * from encounter data through random drop lotteries. createChestStandalone and
 * createChipStandalone both delegate to createWaveStandalone, which walks each encountered hero
 * once per appearance and adds at most one container per appearance. The older createStandalone
 * variant takes the number and ratio as arguments instead of reading them from each hero. toJson
 * and Json write the list back as an object with a single data array.
 */
using System.Collections.Generic;
using System.Text;

namespace pot
{
    /// <summary>
    /// アイテムコンテナライブラリ
    /// </summary>
    public class UsrLibraryItemContainer
    {
        /// <summary>
        /// Orders containers by ascending ID; loadJson uses it after filling the list.
        /// </summary>
        static System.Comparison<UsrItemContainer> acb = (a, b) => { return a.ID - b.ID; };
        List<UsrItemContainer> data = new List<UsrItemContainer>();
        public UsrLibraryItemContainer()
        {
        }

        public UsrLibraryItemContainer(List<object> json)
        {
            loadJson(json);
        }

        public List<UsrItemContainer> Data
        {
            get { return data; }
        }

        /// <summary>
        /// JSONからインスタンスを復元
        /// </summary>
        public void loadJson(List<object> json)
        {
            // Replaces the list rather than appending, so calling loadJson again discards earlier
            // contents; every element of json must be a string-keyed dictionary or the foreach
            // cast throws.
            data = new List<UsrItemContainer>();
            foreach (Dictionary<string, object> dic in json) {
                data.Add(new UsrItemContainer(dic));
            }
            data.Sort(acb);
        }

        /// <summary>
        /// インスタンスからJSONを作成
        /// </summary>
        public string toJson()
        {
            // An empty list still yields a data key with an empty array; the first flag keeps a
            // comma out before the first element only.
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            bool first = true;
            sb.Append("\"data\":[");
            {
                foreach (UsrItemContainer container in data) {
                    if (!first) {
                        sb.Append(',');
                    }
                    sb.Append(container.toJson());
                    first = false;
                }
            }
            sb.Append("]");
            sb.Append("}");

            return sb.ToString();
        }

        /// <summary>
        /// インスタンスからJSONを作成したものを取得
        /// </summary>
        public string Json { get { return this.toJson(); } }

        static ContainerKind lotContainer(UsrUnitData u, int raito)
        {
            // 抽選に失敗したら宝箱は手に入らない
            if (Env.Random.Next(0, 100) > raito) {
                return ContainerKind._none_;
            }

            // 当たったらレアリティによって種別を返す
            switch (u.MstUnitData.Rarity) {
            case RarityKind.N:
            case RarityKind.HN:
                return ContainerKind.wood;

            case RarityKind.R:
                return ContainerKind.bronze;

            default:
                return ContainerKind.gold;
            }
        }

		public static UsrLibraryItemContainer createChestStandalone(
	        MstMapData map_data,
	        UsrLibraryEncountUnitData encount)
		{
			// The chest path passes false, so there is no consolation orb and no second orb roll
			// for non-unit items.
			return createWaveStandalone (MstData.DropChestData, encount, false);
		}


		public static UsrLibraryItemContainer createChipStandalone(
	        MstMapData map_data,
	        UsrLibraryEncountUnitData encount)
		{
            return createWaveStandalone(MstData.DropChipData, encount, true);
		}

		/// <summary>
		/// ウェーブ単位での報酬作成
		/// </summary>
		/// <param name="chip_drop">チップドロップフラグ</param>
		static UsrLibraryItemContainer createWaveStandalone (
	        MstDropData drop_data,
	        UsrLibraryEncountUnitData encount, bool chip_drop)
		{
			var container = new UsrLibraryItemContainer ();
			int ratio = 0;
			int number = 0;
			int indexNum = 0;
			// indexNum counts every appearance, including those that drop nothing, so a
			// container's index is its appearance slot and not its position in the result.
			foreach (var hero in encount.Data) {
				for (var i = 0; i < hero.AppearNum; i++) {
					UsrItemContainer cont = null;
					bool lotFlg = true;
					if (chip_drop) {
						ratio = hero.ChipRaito;
						number = hero.ChipNumber;
					} else {
						ratio = hero.ChestRaito;
						number = hero.ChestNumber;
					}
					// 抽選に失敗したら抽選フラグを落とす
					if (Env.Random.Next (0, 100) > ratio) {
						lotFlg = false;
					}
					int lotNumber = number;
					// チップドロップのハズレは豆配置
					if(chip_drop) {
						if (lotFlg){
						} else {
							if(hero.DropOrbRaito == 0) {
								cont = UsrItemContainer.createDrop(indexNum, ItemKind.no_hazure_point_orb, 1,CC_Material._none_);
							}
						}
					}
					if (lotFlg) {
						MstDropItem item = drop_data.Lot (lotNumber);
						// チップハズレ・ドロップ抽選ハズレの場合はドロップ枠がおちないので救済で豆を入れる
						if(chip_drop && hero.DropOrbRaito == 0) {
							cont = UsrItemContainer.createDrop(indexNum, ItemKind.no_hazure_point_orb, 1,CC_Material._none_);
						}
						if (item != null) {
							switch (item.ItemKind) {
							case ItemKind.unit:
							case ItemKind.spirit_N:
							case ItemKind.spirit_R:
							case ItemKind.spirit_HR:
							case ItemKind.spirit_SR:
							case ItemKind.spirit_SP:
								// ドロップ抽選に失敗したら出てこない
								if (Env.Random.Next (0, 100) > hero.DropDollRaito) {
									break;
								}
								// アイテムにユニット指定がなければ出現ユニットを使う
								int hero_id = 0;
								// A UnitId of zero or below means the item names no unit.
								if (item.UnitId <= 0) {
									hero_id = hero.UnitData.MstID;
								} else {
									hero_id = item.UnitId;
								}
								UsrUnitData unit = UsrUnitData.createStandalone (hero_id, 0);
								if (unit != null) {
									unit.Level = hero.DropDollLevel;
									// The level comes from DropDollLevel first and is then
									// replaced by MaxLevel whenever isLevelMax holds.
									if (unit.isLevelMax) {
										unit.Level = unit.MaxLevel;
									}
								}
								cont = UsrItemContainer.createContainer (indexNum, item, unit);
								break;
							default:
								if (chip_drop) {
									// 豆ドロップに失敗したら出てこない
									if (Env.Random.Next (0, 100) > hero.DropOrbRaito) {
										break;
									}
									cont = UsrItemContainer.createContainer (indexNum, item, null);

								} else {
									cont = UsrItemContainer.createContainer (indexNum, item, null);
								}
								break;
							}
						}
					}
					// At most one container is added per appearance, because later assignments
					// overwrite earlier ones.
					if (cont != null) {
						container.Data.Add (cont);
					}
					indexNum++;
				}
			}

			return container;
		}


		/// <summary>
		/// ウェーブ単位での報酬作成
		/// </summary>
		/// <param name="chip_drop">チップドロップフラグ</param>
		static UsrLibraryItemContainer createStandalone (
	        MstDropData drop_data,
	        MstMapData map_data,
	        UsrLibraryEncountUnitData encount,
	        int number, int raito, bool chip_drop)
		{
			var container = new UsrLibraryItemContainer ();
            int indexNum = 0;
            foreach (var hero in encount.Data) {
                // index2_num is only ever a copy of indexNum taken at the start of each
                // appearance.
                int index2_num = indexNum;
                for (var i = 0; i < hero.AppearNum; i++) {
                    index2_num = indexNum;
                    UsrItemContainer container_item = null;
					bool lotFlg = true;
					// 抽選に失敗したら抽選フラグを落とす
					if (Env.Random.Next (0, 100) > raito) {
						lotFlg = false;
					}
					int lotNumber = number;
					// チップドロップのハズレは豆配置
					if(chip_drop) {
						if (lotFlg){
						} else {
							if(hero.DropOrbRaito == 0) {
                                container_item = UsrItemContainer.createDrop(index2_num, ItemKind.no_hazure_point_orb, 1, CC_Material._none_);
							}
						}
					}
					if (lotFlg) {
						MstDropItem item = drop_data.Lot (lotNumber);
						// チップハズレ・ドロップ抽選ハズレの場合はドロップ枠がおちないので救済で豆を入れる
						if(chip_drop && hero.DropOrbRaito == 0) {
                            container_item = UsrItemContainer.createDrop(index2_num, ItemKind.no_hazure_point_orb, 1, CC_Material._none_);
						}
						if (item != null) {
							switch (item.ItemKind) {
							case ItemKind.unit:
							case ItemKind.spirit_N:
							case ItemKind.spirit_R:
							case ItemKind.spirit_HR:
							case ItemKind.spirit_SR:
							case ItemKind.spirit_SP:
								// ドロップ抽選に失敗したら出てこない
								if (Env.Random.Next (0, 100) > hero.DropDollRaito) {
									break;
								}
								// Unlike createWaveStandalone, this always uses the encountered
								// hero's unit, ignores the item's UnitId and leaves the level as
								// set.
								UsrUnitData unit = UsrUnitData.createStandalone (hero.UnitData.MstID, 0);
								if (unit != null) {
									unit.Level = hero.DropDollLevel;
								}
                                container_item = UsrItemContainer.createUnit(index2_num, unit);
								break;
							default:
								if (chip_drop) {
									// 豆ドロップに失敗したら出てこない
									if (Env.Random.Next (0, 100) > hero.DropOrbRaito) {
										break;
									}
                                    // Both branches build the same drop from the item's kind,
                                    // amount and material; the chip branch only adds the orb roll
                                    // before it.
                                    container_item = UsrItemContainer.createDrop(index2_num, item.ItemKind, item.Amount, item.CcMaterial);
								} else {
                                    container_item = UsrItemContainer.createDrop(index2_num, item.ItemKind, item.Amount, item.CcMaterial);
								}
								break;
							}
						}
					}
					if (container_item != null) {
						container.Data.Add (container_item);
					}
                    indexNum++;
				}
			}

			return container;
		}

		public static UsrLibraryItemContainer createOpposeDrop()
		{
			var container = new UsrLibraryItemContainer ();
            // Both units get index 0 and level argument 0 and are looked up by resource name
            // through MstData.
            container.Data.Add(UsrItemContainer.createUnit(0, UsrUnitData.createStandalone (MstData.ResNameToMstID ("a_hn_0001"), 0)));
			container.Data.Add (UsrItemContainer.createUnit(0, UsrUnitData.createStandalone (MstData.ResNameToMstID ("b_n_0004"), 0)));
			return container;
		}
    }
}
