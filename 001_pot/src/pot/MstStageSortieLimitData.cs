/*
 * Holds deployment restrictions for single maps. Each row is keyed by sheet, stage number and map
 * number, and carries one restriction kind plus the values that the kinds compare against. The
 * library loads rows from a JSON "data" array, and LimitCheckList returns every restriction for
 * one map. LimitCheck then tells whether one unit meets one restriction, using only the field that
 * its kind selects.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace pot
{
    public class MstStageSortieLimitData
    {
		int sheet_id;	// 出撃限定データID
		int reference_stage_number;	// ステージ連番
		int map_reference_number;	// マップ連番
		StageSortieLimitKind sortie_limit;	// 出撃限定種類
		DollAttackType doll_type;	// 攻撃タイプ
		PutPosition put_position;	// 配置場所(攻撃タイプ class化)
		RarityKind rarity;	// レアリティ
		int cost;	// コスト
		CharaAttributeKind attribute;	// 属性

		public MstStageSortieLimitData( Dictionary<string,object> json )
		{
			loadJson( json );
		}

		public int SheetId { get { return sheet_id; } }
		public int ReferenceStageNumber { get { return reference_stage_number; } }
		public int ReferenceMapNumber { get { return map_reference_number; } }
		public StageSortieLimitKind SortieLimit { get { return sortie_limit; } }
		public DollAttackType DollType { get { return doll_type; } }
		public PutPosition PutPosition { get { return put_position; } }
		public RarityKind Rarity { get { return rarity; } }
		public int Cost { get { return cost; } }
		public CharaAttributeKind Attribute { get { return attribute; } }

		public void loadJson( Dictionary<string,object> json )
		{
			sheet_id = JsonValue.get( json, "sheet_id", sheet_id );
			reference_stage_number = JsonValue.get( json, "reference_stage_number", reference_stage_number );
			map_reference_number = JsonValue.get( json, "map_reference_number", map_reference_number );
			sortie_limit = JsonValue.get( json, "sortie_limit", sortie_limit );
			doll_type = JsonValue.get( json, "doll_type", doll_type );
			put_position = JsonValue.get( json, "put_position", put_position );
			rarity = JsonValue.get( json, "rarity", rarity );
			cost = JsonValue.get( json, "cost", cost );
			attribute = JsonValue.get( json, "attribute", attribute );
		}

		public string toJson()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append( "{" );
			sb.Append( JsonValue.encode( "sheet_id", sheet_id ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "reference_stage_number", reference_stage_number ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "map_reference_number", map_reference_number ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "sortie_limit", sortie_limit ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "doll_type", doll_type ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "put_position", put_position ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "rarity", rarity ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "cost", cost ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "attribute", attribute ) );
			sb.Append( "}" );
			return sb.ToString();
		}

		public string Json { get { return toJson(); } }

		/// <summary>
		/// A null unit, or a kind not handled by the switch, gives false. Only the field that
		/// matches sortie_limit is compared, and the row's other fields are ignored.
		/// </summary>
		public bool LimitCheck( UsrUnitData unit )
		{
			if (unit == null) { return false; }
			switch (sortie_limit)
			{
				case StageSortieLimitKind.doll_type:		// 攻撃タイプ指定
					{
						return unit.MstUnitData.DollType == doll_type;
					}

				case StageSortieLimitKind.put_position:	// 配置位置指定
					{
						// The position is not read from the unit but from the doll-type master row
						// for the unit's DollType; when no such row exists, the result is false.
						var type = MstData.LibraryDollTypeData.Get(unit.MstUnitData.DollType);
						if (type == null) { return false; }

						return type.PutPosition == put_position;
					}

				case StageSortieLimitKind.rarity_and_fewer:	// レアリティ指定(以下)
					{
						// All bounds are inclusive and compare enum or integer values directly.
						// Example: cost_and_over with cost 10 accepts units of cost 10 and 12 and
						// rejects cost 9, while cost_and_fewer with the same value accepts 9 and
						// 10.
						return unit.Rarity <= rarity;
					}

				case StageSortieLimitKind.rarity_and_over:	// レアリティ指定(以上)
					{
						return unit.Rarity >= rarity;
					}

				case StageSortieLimitKind.cost_and_fewer:	// コスト指定(以下)
					{
						return unit.Cost <= cost;
					}

				case StageSortieLimitKind.cost_and_over:	// コスト指定(以上)
					{
						return unit.Cost >= cost;
					}

				case StageSortieLimitKind.attribute:		// 属性指定
					{
						return unit.MstUnitData.Zokusei == attribute;
					}
			}
			return false;
		}
	}

	public class MstLibraryStageSortieLimitData
	{
		List<MstStageSortieLimitData> data = new List<MstStageSortieLimitData>();
		public MstLibraryStageSortieLimitData( Dictionary<string,object> json )
		{
			loadJson( json );
		}

		public List<MstStageSortieLimitData> Data { get { return data; } }
		public void loadJson( Dictionary<string,object> json )
		{
			// The "data" key must hold a List<object> of Dictionary<string,object> elements, or
			// the indexer or the casts throw. Rows are appended to any already loaded.
			List<object> json_array = (List<object>)json["data"];
			foreach( Dictionary<string,object> prop_json in json_array )
			{
				data.Add( new MstStageSortieLimitData(prop_json) );
			}
		}
		
		public string toJson()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append( "{" );
			sb.Append( "\"data\":[" ); // 属性配列
			bool head = true;
			foreach( MstStageSortieLimitData prop in data )
			{
				// Rows are separated by commas, and AppendLine ends each row with a newline.
				if( !head ) sb.Append( "," );
				sb.AppendLine( prop.toJson() );
				head = false;
			}
			sb.Append( "]" );
			sb.Append( "}" );
			return sb.ToString();
		}
		
		public string Json { get { return toJson(); } }

		/// <summary>
		/// 編成出来ない理由を返す
		/// </summary>
		/// <param name="sheet_id"></param>
		/// <param name="stage_number"></param>
		/// <param name="map_number"></param>
		/// <returns></returns>
		public List<MstStageSortieLimitData> LimitCheckList( int sheet_id, int stage_number, int map_number )
		{

			// Returns a new list of every row whose sheet, stage number and map number all match
			// exactly, or an empty list when the map has no restrictions. Callers can test a unit
			// against each returned row with LimitCheck.
			var list = data.Where((u) => u.SheetId == sheet_id && u.ReferenceStageNumber == stage_number && u.ReferenceMapNumber == map_number).ToList();
			return list;
		}
	}
}
