/*
 * Pairs a user unit with a new empty GameObject that carries a SpriteRenderer, assembled through
 * Create.
 */
using UnityEngine;
using pot;

namespace pot {
	public class UnitSprite {

		UsrUnitData			m_unitData;
		Sprite				m_sprite;
		SpriteRenderer		m_renderer;
		GameObject			m_gameObject;

		public UsrUnitData unitData {
			get { return m_unitData; }
		}
		public Sprite sprite {
			get { return m_sprite; }
		}
		public SpriteRenderer renderer {
			get { return m_renderer; }
		}
		public GameObject gameObject {
			get { return m_gameObject; }
		}
		public Transform transform {
			get { return m_gameObject.transform; }
		}

		/// <summary>
		/// m_sprite is never assigned here, so sprite stays null after
		/// Create.
		/// </summary>
		static public UnitSprite Create(long unit_id) {

			UnitSprite	obj				= new UnitSprite();

			// The unit is whatever UsrData.GetUnit returns for the id; transform reads
			// m_gameObject, so an instance made with new instead of Create throws there.
			obj.m_unitData				= UsrData.GetUnit( unit_id );

			obj.m_gameObject			= new GameObject();
			obj.m_renderer				= obj.m_gameObject.AddComponent<SpriteRenderer>();


			return obj;
		}
	}
}
