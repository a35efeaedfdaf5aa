/*
 * Loads a map resource from either a zip archive holding content.xml plus layer images, or an
 * asset bundle whose main asset is the XML text, and exposes what it parsed. ResMap.loadXml reads
 * point lists for the crystal, encounter spots, gates and cannons, builds one MapImage per
 * map-image node and one MapAttribute from the map-attribute node, then reads the ground and air
 * routes. MapAttribute keeps a row-major grid of uint cells, addressed either by array index or by
 * map position with Y counted from the bottom. MapImage and MapBanner read only a path from XML;
 * their textures and sprites are built later by loadImage from a Zip container.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;
using System.Collections.Generic;
using System.ComponentModel;


//unity用
namespace Calrivio
{
	/// <summary>
	/// マップリソース
	/// </summary>
	public class ResMap {
		/// <summary>
		/// Walkability grid plus the map's placement and view rectangle, read from the
		/// map-attribute element; data holds attribute_width × attribute_height cells in rows, so
		/// cell (x, y) sits at data[attribute_width * y + x].
		/// </summary>
		public class MapAttribute {
			private Vector2	location;
			private Vector2	size;
			private Vector2	view_location;
			private Vector2	view_size;
			private float	grid_size;
			private uint	attribute_width;
			private uint	attribute_height;
			private uint[]	data;

			public MapAttribute( XmlNode attr_node ) {
				loadXml( attr_node );
			}

			/// <summary>
			/// With this constructor data stays null until loadXml runs, so the indexers must not
			/// be used before then.
			/// </summary>
			public MapAttribute() {
			}
			public Vector2 Loacation {
				get { return location; }
			}

			public Vector2 Size {
				get { return size; }
			}

			public Vector2 ViewLoacation {
				get { return view_location; }
			}

			public Vector2 ViewSize {
				get { return view_size; }
			}

			public float GridSize {
				get { return grid_size; }
			}
			public uint Width {
				get { return attribute_width; }
			}

			public uint Height {
				get { return attribute_height; }
			}
			public uint[] Data {
				get { return data; }
			}

			/// <summary>
			/// マップ属性取得
			/// </summary>
			public uint this[int x,int y] {
				get {
					// Coordinates outside the grid read as 0, the same value as ATTR_NONE, so
					// callers see the map edge as impassable; inside a 10-wide grid, (3, 2) reads
					// data[23].
					if ( x < 0 || x >= attribute_width || y < 0 || y >= attribute_height ) {
						return 0;
					}
					return data[ attribute_width * y + x ];
				}
			}
			public uint this[Point2 location] {
				get {
					if ( location.x < 0 || location.x >= attribute_width || location.y < 0 || location.y >= attribute_height ) {
						return 0;
					}
					return data[ attribute_width * location.y + location.x ];
				}
			}

			/// <summary>
			/// Map-space lookup: x is truncated to a column and Y is flipped, e.g. with
			/// attribute_height 10, y = 2.5 gives (int)7.5 = 7, so array row 7.
			/// </summary>
			public uint this[float x,float y] {
				get {
					int xx = (int)x;
					int yy = (int)((float)attribute_height - y);	//-- Yは下から上になる
					return this[ xx, yy ];
				}
			}
			public uint this[Vector2 location] {
				get {
					int xx = (int)location.x;
					int yy = (int)((float)attribute_height - location.y);	//-- Yは下から上になる
					return this[ xx, yy ];
				}
			}

			/// <summary>
			/// 配列座標をマップ位置に変換する
			/// </summary>
			public Vector2 convertLocation( int x, int y ) {
				// Inverse of the flip used by the float indexers, without truncation: with
				// attribute_height 10, array row 7 maps to y = 3.
				float xx = x;
				float yy = attribute_height - y;
				return new Vector2( xx, yy );
			}

			/// <summary>
			/// 指定座標がビュー範囲内
			/// </summary>
			public bool inboundView( Vector2 pos ) {
				// Bounds are inclusive on every edge, so a point exactly on view_location +
				// view_size still counts as inside.
				Vector2 s = view_location;
				Vector2 e = view_location + view_size;
				if ( pos.x < s.x ) {
					return false;
				}
				if ( pos.x > e.x ) {
					return false;
				}
				if ( pos.y < s.y ) {
					return false;
				}
				if ( pos.y > e.y ) {
					return false;
				}
				return true;
			}

			/// <summary>
			/// ビューの中心座標 
			/// </summary>
			public Vector2 Center {
				get {
					// Uses the attribute grid dimensions, not view_location or view_size; a 9×6
					// grid gives (4.5, 3).
					return new Vector2( attribute_width / 2.0f, attribute_height / 2.0f );
				}
			}

			/// <summary>
			/// A missing location, size, grid-size, attribute-width or attribute-height attribute
			/// makes the collection indexer return null and the .Value access throw; view-location
			/// defaults to the origin and view-size to size, and the x shift below applies to the
			/// default as well.
			/// </summary>
			internal void loadXml( XmlNode node ) {
				//-- 確認：属性データの左下が原点である
				//--       属性データのZは、図形の前面からアクセスに対応している
				//--       属性データのYは、逆さま

				location = Calrivio.Parser.ParseVector2( node.Attributes[ "location" ].Value );
				size = Calrivio.Parser.ParseVector2( node.Attributes[ "size" ].Value );;
				grid_size = float.Parse( node.Attributes[ "grid-size" ].Value );
				attribute_width = uint.Parse( node.Attributes[ "attribute-width" ].Value );
				attribute_height = uint.Parse( node.Attributes[ "attribute-height" ].Value );

				XmlNode n = node.Attributes.GetNamedItem( "view-location" );
				if ( n != null ) {
					view_location = Calrivio.Parser.ParseVector2( n.Value );
				} else {
					view_location = new Vector2( 0.0f, 0.0f );
				}

				n = node.Attributes.GetNamedItem( "view-size" );
				if ( n != null ) {
					view_size = Calrivio.Parser.ParseVector2( n.Value );
				} else {
					view_size = size;
				}

				// The indexers assume this flat array holds at least attribute_width ×
				// attribute_height entries in row order.
				data = Calrivio.Parser.ParseUint( node.InnerText );

				//-- ビューが1セルぶんズレていたので調整
				view_location.x = view_location.x - 26.0f;
			}


			//---< データバージョンを1.1にあげる >----------
			internal void to_1_1() {
				// Each cell is switched once, so an old 3 that becomes ATTR_NONE is not caught
				// again by the ATTR_NONE case; the new value 0x00010000 lies outside both AtrMask
				// and DirMask, so masking it with either gives 0.
				for ( int i = 0; i < data.Length; ++i ) {
					switch( data[i] ) {
					case ATTR_NONE:			//-- 存在なし -> 0x00010000
						data[i] = 0x00010000;
						break;
					case 3:					//-- 壊れた壁 -> 0
						data[i] = ResMap.ATTR_NONE;
						break;
					default:
						break;
					}
				}
			}
		}

		/// <summary>
		/// One image layer of the map: loadXml takes its placement and archive path, and loadImage
		/// later decodes the stored bytes into a texture and a sprite.
		/// </summary>
		public class MapImage {
			private string		source_path;
			private string		content_path;
			private Vector2		location;
			private Vector2		size;
			private Texture2D	image;
			private Sprite		sprite;

			public MapImage( XmlNode img_node ) {
				loadXml( img_node );
			}
			public MapImage() {
			}

			public string ContentPath {
				get { return content_path; }
			}

			public Vector2 Location {
				get { return location; }
			}

			public Vector2 Size {
				get { return size; }
			}

			public Texture2D Image {
				get { return image; }
			}
			public Sprite Sprite {
				get { return sprite;}
			}


			internal void loadXml( XmlNode node ) {
				location = Calrivio.Parser.ParseVector2( node.Attributes[ "location" ].Value );
				size = Calrivio.Parser.ParseVector2( node.Attributes[ "size" ].Value );
				content_path = node.Attributes[ "content-path" ].Value;
			}

			internal void loadImage( Zip container ) {
				byte[] bin = container.ReadBinary( content_path );

				// LoadImage replaces the texture's size and pixels with the decoded image, so the
				// XML size only sets the initial allocation, while the sprite rect below still
				// uses the XML size.
				image = new Texture2D((int)(this.Size.x), (int)(this.Size.y), TextureFormat.RGBA32, false);
				image.filterMode = FilterMode.Bilinear;
				image.wrapMode = TextureWrapMode.Clamp;
				image.Apply();
				image.LoadImage(bin);


				Debug.Log(Size.ToString());
				// Pivot (0,0) anchors the sprite at its bottom-left corner, and 64 is the
				// pixels-per-unit value, so a 640-pixel-wide layer spans 10 world units.
				sprite = Sprite.Create(image, new Rect(0,0,Size.x,Size.y),new Vector2(0,0), 64.0f);//150〜100の間
				sprite.name = content_path;
			}
		}

		/// <summary>
		/// Banner image whose archive path comes from the src attribute; unlike MapImage its size
		/// does not come from XML.
		/// </summary>
		public class MapBanner {
			private string		content_path;
			private Texture2D	image;
			private Sprite		sprite;

			public MapBanner( XmlNode banner_node ) {
				loadXml( banner_node );
			}
			public MapBanner() {
			}

			public string ContentPath {
				get { return content_path; }
			}

			public Texture2D Image {
				get { return image; }
			}

			public Sprite Sprite {
				get { return sprite; }
			}
			
			internal void loadXml( XmlNode node ) {
				content_path = node.Attributes[ "src" ].Value;
			}

			internal void loadImage( Zip container ) {
				byte[] bin = container.ReadBinary( content_path );

				//バナー画像は固定サイズ
				image = new Texture2D( 480, 225, TextureFormat.RGBA32, false);
				image.filterMode = FilterMode.Bilinear;
				image.wrapMode = TextureWrapMode.Clamp;
				image.Apply();
				image.LoadImage(bin);

				// Center pivot and 10 pixels per unit make the banner 48 × 22.5 world units.
				sprite = Sprite.Create(image, new Rect(0,0,480,225),new Vector2(0.5f,0.5f), 10.0f);
				sprite.name = content_path;
			}
		}

		/// <summary>
		/// Cell values pack a kind in the low byte (AtrMask) and direction flags in bits 8–11
		/// (DirMask); e.g. 0x00000501 &amp; AtrMask gives ATTR_WAY and &amp; DirMask gives DIR_UP |
		/// DIR_LEFT.
		/// </summary>
		public const uint AtrMask = 0x000000ff;
		public const uint DirMask = 0x00000f00;

		public const uint ATTR_NONE			= 0x00000000;	//-- 移動不可
		public const uint ATTR_WAY			= 0x00000001;	//-- 移動方向に沿って移動可
		public const uint ATTR_CRYSTAL		= 0x00000002;	//-- クリスタル
		public const uint ATTR_ENCOUNT		= 0x00000004;	//-- 出現地点(地上)
		public const uint ATTR_GATE			= 0x00000005;	//-- 敵ゲート
		public const uint ATTR_CANNON		= 0x00000006;	//-- 迎撃地点
		public const uint ATTR_ENCOUNT_AIR	= 0x00000008;	//-- 出現地点(空中)

		public const uint DIR_UP			= 0x00000100;
		public const uint DIR_DOWN			= 0x00000200;
		public const uint DIR_LEFT			= 0x00000400;
		public const uint DIR_RIGHT			= 0x00000800;

		private string				path;
		private MapAttribute		attribute;
		private MapBanner			banner;
		private List<MapImage>		layers = new List<MapImage>();

		private Point2				crystal_location;
		private Point2[]			encount_locations;
		private ResRoute[]				route_ground;
		private ResRoute[]				route_air;
		private Point2[]			gate_locations;
		private Point2[]			cannon_locations;

		private string				map_id;

		private GameObject			mapObject;

		public ResMap() {
		}

		/// <summary>
		/// The container must hold content.xml; layer images are decoded only after loadXml has
		/// filled layers, since loadImage reads each layer's content_path.
		/// </summary>
		public ResMap( byte[] data ) {
			Calrivio.Zip container = new Calrivio.Zip( data, "map" );
			loadXml( container.ReadXml( "content.xml" ) );
			
			foreach ( MapImage img in layers ) {
				img.loadImage( container );
			}
		}

		/// <summary>
		/// Parses the bundle's main TextAsset as the map XML and loads a GameObject with the same
		/// name; layer textures are not decoded on this path, so each MapImage.Image stays null.
		/// </summary>
		public ResMap(AssetBundle bundle) {
			 
			map_id = bundle.mainAsset.name;

			TextAsset textAsset = bundle.mainAsset as TextAsset;
			XmlDocument xmlDoc = new XmlDocument(); // xmlファイルを扱うための型XmlDocumentを扱うための変数を宣言した
			xmlDoc.LoadXml(textAsset.text);

			loadXml(xmlDoc);
			
			this.mapObject = bundle.Load( map_id, typeof(GameObject) ) as GameObject;
		}




		[CategoryAttribute("ファイル")]
		public string Path {
			set { path = value; }
			get { return path; }
		}

		[CategoryAttribute("設定")]
		public MapAttribute Attribute {
			set { attribute = value; }
			get { return attribute; }
		}

		[CategoryAttribute("画像")]
		public List<MapImage> Layers {
			set { layers = value; }
			get { return layers; }
		}

		[CategoryAttribute("画像")]
		public MapBanner Banner {
			get { return banner; } 
		}

		public Point2 CrystalLocation {
			get { return crystal_location; }
		}

		public Point2[] EncountLocations {
			get { return encount_locations; }
		}

		public ResRoute[] EncountRouteGround {
			get { return route_ground; }
		}
		//-- マップに定義されていなければ、地上ルートを返す 
		public ResRoute[] EncountRouteAir {
			get { if ( route_air.Length == 0 ) return route_ground;
				return route_air; }
		}

		public Point2[] GateLocations {
			get { return gate_locations; }
		}

		public Point2[] CannonLocations {
			get { return cannon_locations; }
		}


		public GameObject MapObject {
			get { return mapObject; }
		}


		private void loadXml( XmlDocument xml ) {
			// A missing /map node or version attribute leaves ver as "0", which sorts before "1.1"
			// and triggers the old-format conversion at the end.
			string ver = "0";
			XmlNode n1 = xml.SelectSingleNode( "/map" );
			if ( n1 != null ) {
				XmlNode n2 = n1.Attributes.GetNamedItem( "version" );
				if ( n2 != null ) {
					ver = n2.Value;
				}
			}
			XmlNode n = xml.SelectSingleNode( "/map/crystal" );
			if ( n != null ) {
				crystal_location = Point2.Parse( n.Attributes[ "value" ].Value );
			}
			// Each point list gets one Point2 per matching node; an empty selection yields a
			// zero-length array.
			XmlNodeList list = xml.SelectNodes( "/map/encounts/encount" );
			if ( list != null ) {
				encount_locations = new Point2[ list.Count ];
				for ( int i = 0; i < list.Count; ++i ) {
					encount_locations[ i ] = Point2.Parse( list[i].Attributes[ "value" ].Value );
				}
			} else {
				encount_locations = new Point2[ 0 ];
			}
			list = xml.SelectNodes( "/map/gates/gate" );
			if ( list != null ) {
				gate_locations = new Point2[ list.Count ];
				for ( int i = 0; i < list.Count; ++i ) {
					gate_locations[ i ] = Point2.Parse( list[i].Attributes[ "value" ].Value );
				}
			} else {
				gate_locations = new Point2[ 0 ];
			}
			list = xml.SelectNodes( "/map/cannons/cannon" );
			if ( list != null ) {
				cannon_locations = new Point2[ list.Count ];
				for ( int i = 0; i < list.Count; ++i ) {
					cannon_locations[ i ] = Point2.Parse( list[i].Attributes[ "value" ].Value );
				}
			} else {
				cannon_locations = new Point2[ 0 ];
			}
			list = xml.SelectNodes( "/map/map-images/map-image" );
			// Layers are appended to the existing list in document order.
			foreach ( XmlNode mi in list ) {
				Console.WriteLine( "{0}", mi.Attributes[ "content-path" ].Value );
				MapImage img = new MapImage( mi );
				layers.Add( img );
			}
			XmlNode attr_node = xml.SelectSingleNode( "/map/map-attribute" );
			// The attribute must exist before the version check below, since to_1_1 rewrites its
			// data.
			attribute = new MapAttribute( attr_node );

			n = xml.SelectSingleNode( "/map/route_ground" );
			route_ground = ResRoute.loadFromXmlArray( n );
			n = xml.SelectSingleNode( "/map/route_air" );
			route_air = ResRoute.loadFromXmlArray( n );
			// String.Compare is a culture-aware text comparison, not a numeric one: "0" and "1.0"
			// sort before "1.1" and are converted, while "1.1" and "1.2" are not.
			if ( 0 > String.Compare( ver, "1.1" ) ) {	//-- バージョンが1.1の前なら、新形式のアトリビュートに変換する
				attribute.to_1_1();
			}
		}
	}
}
