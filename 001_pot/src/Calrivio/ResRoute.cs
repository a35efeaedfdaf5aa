/*
 * Loads enemy routes from the map XML; each route node becomes an array of cell points in document
 * order.
 */
using System.Collections.Generic;
using System.Xml;

namespace Calrivio
{
	/// <summary>
	/// 敵の移動ルート: 出現地点からクリスタルまでのセル座標の列。
	/// </summary>
	public class ResRoute
	{
		/// <summary>
		/// Starts empty, so a route built without XML never has null points.
		/// </summary>
		public Point2[] points = new Point2[ 0 ];

		public ResRoute() {
		}

		/// <summary>
		/// &lt;route&gt; の子 &lt;point value="x,y"/&gt; を順に読む。
		/// </summary>
		public static ResRoute loadFromXml( XmlNode node ) {
			ResRoute route = new ResRoute();
			XmlNodeList list = node.SelectNodes( "point" );
			route.points = new Point2[ list.Count ];
			for ( int i = 0; i < list.Count; ++i ) {
				// A point without a value attribute makes Attributes return null here, so loading
				// throws rather than skipping that point.
				route.points[ i ] = Point2.Parse( list[ i ].Attributes[ "value" ].Value );
			}
			return route;
		}

		/// <summary>
		/// &lt;route_ground&gt; / &lt;route_air&gt; の子 &lt;route&gt; をすべて読む。ノードが無ければ空。
		/// </summary>
		public static ResRoute[] loadFromXmlArray( XmlNode node ) {
			List<ResRoute> routes = new List<ResRoute>();
			if ( node != null ) {
				foreach ( XmlNode n in node.SelectNodes( "route" ) ) {
					routes.Add( loadFromXml( n ) );
				}
			}
			return routes.ToArray();
		}
	}
}
