/*
 * Static helpers shared by the screens. They hold references to the screen roots and cameras set
 * once by Init, compute z values for draw order from position, re-parent objects under a screen
 * root, and copy layers or sprite colors down a hierarchy.
 */
using UnityEngine;

public class GameObjectCommon {

	#region static

	public static GameObject	gameScreenObj;
	public static GameObject	statusScreenObj;
    public static GameObject    allScreenObj;
    public static Camera        allCamera;
    public static Camera        MapCamera;


	public static void Init(GameObject game, GameObject status, GameObject all, Camera allc, Camera game_camera) {
		gameScreenObj = game;
		statusScreenObj = status;
        allScreenObj = all;
        // allCamera comes from ui_root.instance.controlCamera, not from the allc argument.
        allCamera = ui_root.instance.controlCamera;
        MapCamera = game_camera;
	}

	/// <summary>
	/// Lower y and x give a smaller value, and each kind of object has its own base offset.
	/// Example: a chara at (2, 3) gets -100 + 3 + 0.2 = -96.8.
	/// </summary>
	public static float CharaDrawOrder(Vector3 vec) {
		return -100.0f + (vec.y * 1.0f + vec.x * 0.1f);
	}
	public static float ItemDrawOrder(Vector3 vec) {
		return -50.0f + (vec.y * 1.0f + vec.x * 0.1f);
	}
	public static float MapDrawOrder(float y) {
		return -20.0f + y * 1.0f;
	}
	public static float PartyUnitDrawOrder(Vector3 vec)
	{
		// The same idea at a much smaller scale, so party units stay close to -0.1.
		return -0.1f + (vec.y * 0.001f + vec.x * 0.0001f);
	}

	/// <summary>
	/// The child's world position is reused as its local position under the new parent. It keeps
	/// the same numbers but is measured from the parent.
	/// </summary>
	public static void ObjectParent(GameObject parent, GameObject child) {
		Vector3 vec = child.transform.position;
		child.transform.parent = parent.transform;
		child.transform.localPosition = vec;
	}
	public static void GameScreenParent(GameObject obj) {
		ObjectParent(gameScreenObj, obj);
	}
	public static Vector3 GameScreenScale() {
		return gameScreenObj.transform.localScale;
	}
	public static void StatusScreenParent(GameObject obj) {
		ObjectParent(statusScreenObj, obj);
	}
    public static void AllScreenParent (GameObject obj) {
        ObjectParent (allScreenObj, obj);
    }

	/// <summary>
	/// Covers direct children only. The object itself and deeper descendants keep their layers.
	/// </summary>
	public static void ChildLayerUnify(GameObject obj, int layer) {
		int count = obj.transform.childCount;
		for(int i = 0; i < count; ++i) {
			Transform child = obj.transform.GetChild(i);
			child.gameObject.layer = layer;
		}
	}

	public static void ChildSetActiveUnify(GameObject obj, bool flag) {
		int count = obj.transform.childCount;
		for(int i = 0; i < count; ++i) {
			Transform child = obj.transform.GetChild(i);
			child.gameObject.SetActive(flag);
		}
	}

	public static void ChildLayerUnifyAll(GameObject obj, int layer) {

		ChildLayerUnifyChk(obj, layer);
	}

	/// <summary>
	/// Recurses through all descendants. The object passed in keeps its own layer.
	/// </summary>
	public static void ChildLayerUnifyChk(GameObject obj, int layer) {
		int count = obj.transform.childCount;
		for(int i = 0; i < count; ++i) {
			Transform child = obj.transform.GetChild(i);
			child.gameObject.layer = layer;

			int child_cnt = child.childCount;
			if(child_cnt >= 1) {
				ChildLayerUnifyChk(child.gameObject, layer);
			}
		}
	}
    public static void ChildSpriteColorUnifyChk(GameObject obj, Color parentColor) {
        int count = obj.transform.childCount;
        for(int i = 0; i < count; ++i) {
            Transform child = obj.transform.GetChild(i);
            SpriteRenderer render = child.gameObject.GetComponent<SpriteRenderer>();
            if(render != null) {
                // Sets the whole color, alpha included, on every descendant that has a
                // SpriteRenderer.
                render.color = parentColor;
            }

            int child_cnt = child.childCount;
            if(child_cnt >= 1) {
                ChildSpriteColorUnifyChk(child.gameObject, parentColor);
            }
        }
    }

	/// <summary>
	/// Maps a point seen by one camera to the world point at the same screen spot in another. The
	/// depth from the first camera is carried over as the distance from the second.
	/// </summary>
	public static Vector3  CameraToCameraWorldPos(Camera before, Camera after, Vector3 obj_pos){
			Vector3 pos = before.WorldToScreenPoint(obj_pos);
			pos = after.ScreenToWorldPoint(pos);
			return pos;
	}

	/// <summary>
	/// Creates a named child at the parent's origin with a circle collider of the circle's radius.
	/// </summary>
	public static GameObject DebugCircle2DCreate(Transform parent, string name, calrivio.math.Circle2D circle) {
			GameObject obj = new GameObject();
			obj.transform.parent = parent;
			obj.name = name;
			obj.AddComponent<CircleCollider2D>();
			obj.GetComponent<CircleCollider2D>().radius = circle.radius;
			obj.transform.localPosition = Vector3.zero;
			return obj;
	}

	#endregion
}
