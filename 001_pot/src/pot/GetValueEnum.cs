/*
 * Converts text labels from master data into enum values and back. Most parsers find the exact
 * label in an array and return its index plus one, falling back to a default or _none_ when it is
 * absent. The Get…Name methods invert this by subtracting one, so each shared array must keep its
 * order aligned with its enum's numbering. A few parsers match substrings instead, and there the
 * earliest listed label wins. paresStageSortieLimitKind classifies text by running several parsers
 * in turn, and parseItem and parseTelopGroup end in Enum.Parse on member names.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace pot
{
	public static class GetValueEnum
	{
		private static Dictionary<string,int> vg;
		private static Dictionary<string,int> vh;

		/// <summary>
		/// Entry i stands for DollAttackType value i+1 in GetDollAttackType, GetDollTypeName and,
		/// through them, paresStageSortieLimitKind, so inserting an entry shifts every later value.
		/// </summary>
		private static string[] _dollAttackTypeText = new string[]
		{
			"ファイター",
			"ライダー",
			"マジックナイト",
			"ウィザード",
			"ハンター",
			"ヒーラー",
			"ドーリー",
			"ゲート",
			"地底族",
			"時限爆弾",
			"カエル",
			"大砲",
			"召喚士",
			"超能力者",
			"メタルスライム",
			
			"忍者",
			"ゴースト",
			"精子",
			"魔術師",
			"張り手力士",
			"猛禽類",
			"吸血鬼",
			"地上に降り立つドラゴン",
			"巨大なボス",
			"速攻持ち",
			"フュージョン持ち",
			"ゴーレム",
			"漂う暗雲",
			"デビル",
			"棍棒使い",
			"ワイバーン",
			"テストスケール125",
			"テストスケール150",
			"テストスケール175",
			"テストスケール200",
			"テストスケール225",
			"テストスケール250",
			"限界突破パペット",
			"パペットのコア",
		};


		/// <summary>
		/// Same index-plus-one mapping for PutPosition, shared by GetPutPosition and
		/// GetPutPositionName.
		/// </summary>
		private static string[] _putPositionText = new string[]
		{
			"前衛",
			"後衛",
		};

		/// <summary>
		/// Beyond the index-plus-one mapping, toAttributeCcMaterial relies on this order: three
		/// base materials at 1 to 3, the rainbow entry at 4, then a block of three per attribute
		/// starting at 5.
		/// </summary>
		private static string[] _cc_material_text = new string[]
		{
			"糸",
			"鋏",
			"布",
			"レインボードーリー",
			"糸水",
			"鋏水",
			"布水",
			"糸木",
			"鋏木",
			"布木",
			"糸光",
			"鋏光",
			"布光",
			"糸闇",
			"鋏闇",
			"布闇",
		};

		/// <summary>
		/// Same index-plus-one mapping for RarityKind, shared by paresRarity, GetRarityName and
		/// paresStageSortieLimitKind.
		/// </summary>
		private static string[] _rarity_text = new string[]
		{
			"N",
			"HN",
			"R",
			"SR",
			"SSR",
		};

		#region GetValue
		//---------------------------------------------------------------------

		[System.Obsolete]
		public static DollAttackType OLD_GetDollAttackType(string t) 
		{
			// This list has its own order, unlike _dollAttackTypeText. n ends as the 1-based
			// position of the first label found anywhere in t, and no match gives 0. For example,
			// text containing the thirteenth label, ヒーラー, yields 13.
			List<string> dat = new List<string>();
			dat.Add("ソルジャー");
			dat.Add("モンク");
			dat.Add("ヘビーアーマー");
			dat.Add("ローグ");
			dat.Add("バーサーカー");
			dat.Add("キャヴァリアー");
			dat.Add("ガーディアン");
			dat.Add("マジックナイト");
			dat.Add("アーチャー");
			dat.Add("スピリット");
			dat.Add("ウィッチ");
			dat.Add("メイジ");
			dat.Add("ヒーラー");
			dat.Add("ダンサー");
			dat.Add("ハンター");
			dat.Add("ドラゴン");
			dat.Add("エンジェル");
			
			int n = 0;
			bool ng = false;
			foreach(string dt in dat)
			{
				n++;
				if(t.Contains(dt))
				{
					ng = true;
					break;
				}
			}
			if(!ng)
			{
				n = 0;
			}
			return (DollAttackType)n;
		}

		public static DollAttackType GetDollAttackType(string t)
		{
			// Only an exact, case-sensitive match counts; ヒーラー sits at index 5 and returns value
			// 6.
			int n = Array.IndexOf(_dollAttackTypeText,t);
			if(n < 0)
			{
				return DollAttackType._none_;
			}
			return (DollAttackType)(n+1);
		}

		public static string GetDollTypeName(DollAttackType dat)
		{
			// Values 1 to the array length map back to their labels; 0, negatives and anything
			// past the end give the fallback label なし.
			int n =((int)dat-1);
			if(_dollAttackTypeText.Length <= n)
			{
				return "なし";
			}
			else
			{
				if(n < 0)
				{
					return "なし";
				}
				return 	_dollAttackTypeText[n];
			}
		}


		public static DollAttackType GetDollAttackTypeEnglish(string text)
		{
			// Spaces become underscores and letters become lower case, so text written with spaces
			// and capitals can match lower-case, underscore-separated member names; Enum.Parse
			// here is case-sensitive.
			text = text.Replace(" ","_");
			text = text.ToLower();
			try
			{
				if(String.IsNullOrEmpty(text))
				{
					return DollAttackType._none_;
				}
				// Enum.Parse also accepts a numeric string and returns that value even when no
				// member has it; any other unknown name throws and is caught below.
				return (DollAttackType)Enum.Parse(typeof(DollAttackType),text);
			}
			catch
			{
				return DollAttackType._none_;
			}
		}


		public static PlaceType parsePlaceType(string text,PlaceType def_value)
		{
			PlaceType type = def_value;
			// Both checks run, so text containing both 地 and 空 ends up as sky, and text with
			// neither keeps def_value.
			if(0 <= text.IndexOf("地"))
			{
				type = PlaceType.ground;
			}
			if(0 <= text.IndexOf("空"))
			{
				type = PlaceType.sky;
			}
			return type;
		}

		public static PlaceType parseTargetType(string text,PlaceType def_value)
		{
			// Unlike parsePlaceType, the two characters combine: 地 adds 1 and 空 adds 2, so text
			// with both yields 3.
			int val = 0;
			if(0 <= text.IndexOf("地"))
			{
				val +=1;
			}
			if(0 <= text.IndexOf("空"))
			{
				val += 2;
			}
			if(val == 0)
			{
				return def_value;
			}
			return (PlaceType)val;
		}

		public static PutPosition GetPutPosition(string text)
		{
			int n = Array.IndexOf(_putPositionText,text);
			if(n < 0)
			{
				return PutPosition._none_;
			}
			return (PutPosition)(n+1);
		}

		public static string GetPutPositionName(PutPosition put_pos)
		{
			int n =((int)put_pos-1);
			if(_putPositionText.Length <= n)
			{
				return "なし";
			}
			else
			{
				if(n < 0)
				{
					return "なし";
				}
				return 	_putPositionText[n];
			}
		}

		public static CharaAttributeKind parseZokusei(string value,CharaAttributeKind def_value)
		{
			string[] remotes = {"火","水","木","光","闇","虹",};
			int n = Array.IndexOf(remotes,value);
			if(n < 0)
			{
				return def_value;
			}
			return (CharaAttributeKind)(n+1);
		}

		public static AttackMeans parseAttackMeans(string text,AttackMeans def_value)
		{
			string[] atk_anim = new string[]{ 
				"近接物理攻撃",
				"遠方物理攻撃",
				"遠方魔法攻撃",
				"遠方魔法攻撃低速",
				"HP回復",
				"支援",
				"ゲート完成",
				"爆風",
				"ゲート召喚",
				"超能力攻撃",
				"張り手攻撃",
				"垂直ジャンプ攻撃",
				"落雷攻撃",
				"雹攻撃",
				"氷柱攻撃",
				"毒吐き攻撃",
				"振り回し攻撃",
				"射程1舌攻撃",
				"射程2舌攻撃",
			};
			// The array is built on each call; index plus one is the AttackMeans value, so the
			// first label gives 1.
			int n = Array.IndexOf(atk_anim,text);
			if(n < 0)
			{
				return def_value;
			}
			return (AttackMeans)(n+1);
		}
		
		public static AttackType parseAttackType(string text,AttackType def_value)
		{
			string[] atk_type = new string[]{ 
				"打撃",
				"斬る",
				"突き",
				"斬撃",
				"弓",
				"火弾",
				"炎弾",
				"魔法弾",
				"呪文",
				"ゲート完成",
				"爆風",
				"ゲート召喚",
				"超能力",
				"張り手",
				"衝撃波",
				"落雷",
				"雹",
				"氷柱",
				"毒吐き",
				"振り回し",
				"全体魔法",
			};
			int n = Array.IndexOf(atk_type,text);
			if(n < 0)
			{
				return def_value;
			}
			return (AttackType)(n+1);
		}

		public static ItemKind parseItem(string value)
		{
			// Matching is exact, and several labels map to one kind. The SC labels contain a
			// full-width space, so a half-width space does not match them.
			switch(value)
			{
			case "魂":
			case "魂指定":
				return ItemKind.unit;

			case "コイン":
				return ItemKind.coin;

			case "N&HN魂":
				return ItemKind.spirit_N;
			case "R魂":
				return ItemKind.spirit_R;
			case "HR魂":
				return ItemKind.spirit_HR;
			case "SR&SSR魂":
				return ItemKind.spirit_SR;
			case "サポート魂":
				return ItemKind.spirit_SP;

			case "レアガチャチケット":
				return ItemKind.gacha_ticket;

			case "聖魂石":
				return ItemKind.stone;

			case "ガチャポイント":
				return ItemKind.gacha_point;

			case "マップ":
				return ItemKind.map;

			case "レアマップ":
				return ItemKind.rare_map;

			case "SC　小":
			case "SC　中":
			case "SC　大":
				return ItemKind.soul_chip;

			case "オーブ":
				return ItemKind.orb;

			case "アイテム１":
			case "聖水":
				return ItemKind.holy_water;

			case "アイテム２":
			case "スモークボール":
				return ItemKind.smoke_ball;

			case "アイテム３":
			case "ピットホール":
				return ItemKind.pitfall;

			case "アイテム４":
			case "パワーブースター":
				return ItemKind.power_booster;

			case "アイテム５":
			case "元気玉":
				return ItemKind.vigor_ball;

			case "SC満開玉":
				return ItemKind.sc_full_ball;

			case "はずれポイントを増やさないダミーオーブ":
				return ItemKind.no_hazure_point_orb;
			}
			{
				// Text not handled by the switch is tried next as one of the sixteen
				// _cc_material_text labels, and any hit yields cc_material.
				CC_Material cc = paresCcMaterial(value,CC_Material._none_);
				if(cc != CC_Material._none_)
				{
					return ItemKind.cc_material;
				}
			}
			// As a last resort the text must equal an ItemKind member name. Enum.Parse throws for
			// unknown names, and unlike the other parsers there is no default value here.
			return (ItemKind)Enum.Parse(typeof(ItemKind),value);
		}

		public static ItemTarget parseItemTarget(string text,ItemTarget def_value)
		{
			string[] remotes = {"通路","ソウルクリスタル","味方ドール","(ナシ)",};
			int n = Array.IndexOf(remotes,text);
			if(n < 0)
			{
				return def_value;
			}
			return (ItemTarget)(n+1);
		}

		public static EnhanceCoinCoefficientKind paresEnhanceCoinCoefficientKind(string text,EnhanceCoinCoefficientKind def_value)
		{
			string[] remotes = {"強化",};
			int n = Array.IndexOf(remotes,text);
			if(n < 0)
			{
				return def_value;
			}
			return (EnhanceCoinCoefficientKind)(n+1);
		}

		public static ContainerKind paresContainerKind(string text,ContainerKind def_value)
		{
			string[] remotes = {"木箱","銅箱","銀箱","金箱",};
			int n = Array.IndexOf(remotes,text);
			if(n < 0)
			{
				return def_value;
			}
			return (ContainerKind)(n+1);
		}

		public static SkillType paresSkillType(string t)
		{
			List<string> s = new List<string>();
			s.Add("攻撃");
			s.Add("防御");
			s.Add("回復");
			s.Add("能力ダウン");
			s.Add("補助");
			s.Add("コストゲット");
			s.Add("コイン出現率");
			s.Add("空→地");
			s.Add("ダメージ");			
			// Substring search where the earliest listed label wins, so text containing both 攻撃
			// and ダメージ gives 1. When nothing matches, the loop finishes with n at 9, the same
			// value the last label produces.
			int n = 0;
			foreach(string st in s)
			{
				n++;
				if(t.Contains(st))
				{
					break;
				}
			}
			return (SkillType)n;
		}

		public static bool paresBool(string t)
		{
			// True if t contains any of the three markers anywhere. String.Contains is ordinal and
			// case-sensitive, so a lower-case "true" returns false.
			List<string> s = new List<string>();
			s.Add("あり");
			s.Add("True");
			s.Add("○");
			int n = 0;
			foreach(string st in s)
			{
				n++;
				if(t.Contains(st))
				{
					return true;
				}
			}
			return false;
		}

		public static DamageType paresDamageType(string text,DamageType def_value)
		{
			string[] remotes = {"物理","魔法","回復","支援",};
			int n = Array.IndexOf(remotes,text);
			if(n < 0)
			{
				return def_value;
			}
			return (DamageType)(n+1);
		}
		
		public static CC_Material paresCcMaterial(string text,CC_Material def_value)
		{
			int n = Array.IndexOf(_cc_material_text,text);
			if(n < 0)
			{
				return def_value;
			}
			return (CC_Material)(n+1);
		}

		public static string GetCcMaterialName(CC_Material put_pos)
		{
			int n =((int)put_pos-1);
			if(_cc_material_text.Length <= n)
			{
				return "なし";
			}
			else
			{
				if(n < 0)
				{
					return "なし";
				}
				return 	_cc_material_text[n];
			}
		}

		public static CC_Material toAttributeCcMaterial(CC_Material material,CharaAttributeKind attribute)
		{
			// The rainbow material and _none_ have no attribute variants and are returned
			// unchanged.
			if(material == CC_Material.rainbow_dorry
			|| material == CC_Material._none_)
			{
				return material;
			}
			// This reduces to the base material: thread 1, scissors 2, cloth 3. Example:
			// thread_water (5) gives 1.
			int val = ((int)material) < 5 ? (int)material : ((int)material - 5) % 3 + 1;	// 属性なし用

			// Each offset moves the base into its attribute's block of three: scissors (2) with
			// Wood gives 9, scissors_wood. Fire keeps the base material, and so does any attribute
			// not listed.
			switch(attribute)
			{
			case CharaAttributeKind.Fire:		break;
			case CharaAttributeKind.Water:		val += 4;	break;
			case CharaAttributeKind.Wood:		val += 7;	break;
			case CharaAttributeKind.Light:		val += 10;	break;
			case CharaAttributeKind.Darkness:	val += 13;	break;
			}

			return (CC_Material)val;
		}

		public static CharaAttributeKind toCcMaterialAttribute(CC_Material material)
		{
			// Base materials count as Fire and the rainbow material as Light; _none_ and any value
			// outside these sixteen cases give _none_.
			switch(material)
			{
			case CC_Material.thread:		return CharaAttributeKind.Fire;
			case CC_Material.scissors:		return CharaAttributeKind.Fire;
			case CC_Material.cloth:			return CharaAttributeKind.Fire;
			case CC_Material.thread_water:		return CharaAttributeKind.Water;
			case CC_Material.scissors_water:	return CharaAttributeKind.Water;
			case CC_Material.cloth_water:		return CharaAttributeKind.Water;
			case CC_Material.thread_wood:		return CharaAttributeKind.Wood;
			case CC_Material.scissors_wood:	return CharaAttributeKind.Wood;
			case CC_Material.cloth_wood:		return CharaAttributeKind.Wood;
			case CC_Material.rainbow_dorry:	return CharaAttributeKind.Light;
			case CC_Material.thread_light:		return CharaAttributeKind.Light;
			case CC_Material.scissors_light:	return CharaAttributeKind.Light;
			case CC_Material.cloth_light:		return CharaAttributeKind.Light;
			case CC_Material.thread_darkness:	return CharaAttributeKind.Darkness;
			case CC_Material.scissors_darkness:return CharaAttributeKind.Darkness;
			case CC_Material.cloth_darkness:	return CharaAttributeKind.Darkness;
			}

			return CharaAttributeKind._none_;
		}

		public static StageConnectionKind paresStageInstituteKind(string text,StageConnectionKind def_value)
		{
			string[] remotes = {"順番","フリー",};
			int n = Array.IndexOf(remotes,text);
			if(n < 0)
			{
				return def_value;
			}
			return (StageConnectionKind)(n+1);
		}
		
		public static RarityKind paresRarity(string text,RarityKind def_value)
		{
			int n = Array.IndexOf(_rarity_text,text);
			if(n < 0)
			{
				return def_value;
			}
			return (RarityKind)(n+1);
		}

		public static string GetRarityName(RarityKind put_pos)
		{
			// For out-of-range values this returns an empty string, where the other name lookups
			// return なし.
			int n =((int)put_pos-1);
			if(_rarity_text.Length <= n)
			{
				return string.Empty;
			}
			else
			{
				if(n < 0)
				{
					return string.Empty;
				}
				return 	_rarity_text[n];
			}
		}

		public static StageSortieLimitKind paresStageSortieLimitKind(string text,StageSortieLimitKind def_value)
		{
			// The checks run in this order and the first hit wins: doll type, position, rarity,
			// integer cost, attribute. For example, "SR" gives rarity_and_fewer and "5" gives
			// cost_and_fewer; the parsed cost itself is discarded.
			if(GetDollAttackType(text) != DollAttackType._none_)
			{
				return StageSortieLimitKind.doll_type;
			}
			if(GetPutPosition(text) != PutPosition._none_)
			{
				return StageSortieLimitKind.put_position;
			}
			if(paresRarity(text,RarityKind._none_) != RarityKind._none_)
			{
				return StageSortieLimitKind.rarity_and_fewer;
			}
			int cost = 0;
			if(int.TryParse(text,out cost))
			{
				return StageSortieLimitKind.cost_and_fewer;
			}
			if(parseZokusei(text,CharaAttributeKind._none_) != CharaAttributeKind._none_)
			{
				return StageSortieLimitKind.attribute;
			}
			return def_value;			
		}

		public static TelopGroup parseTelopGroup(string value)
		{
			// - を削除する
			{
				Regex re = new Regex("-");                    
				value = re.Replace(value, string.Empty);
			}
			{
				// Digits are stripped as well, so a code like "H-12" reduces to "H" and maps to
				// TelopGroup.H.
				Regex re = new Regex("[0-9]");
				value = re.Replace(value ,string.Empty);
			}			
			switch(value)
			{
			case "H":		return TelopGroup.H;
			case "D":		return TelopGroup.D;
			case "S":		return TelopGroup.S;				
			case "P":		return TelopGroup.P;
			case "F":		return TelopGroup.F;
			case "M":		return TelopGroup.M;
			case "Q":		return TelopGroup.Q;				
			case "E":		return TelopGroup.E;
			case "G":		return TelopGroup.G;
			case "B":		return TelopGroup.B;				
			case "O":		return TelopGroup.O;
			case "R":		return TelopGroup.R;
			case "C":		return TelopGroup.C;
			case "Z":		return TelopGroup.Z;
			}
			// Letters outside the switch must name a TelopGroup member exactly; an empty or
			// unknown result makes Enum.Parse throw.
			return (TelopGroup)Enum.Parse(typeof(TelopGroup),value);
		}


		#endregion
	}
}
