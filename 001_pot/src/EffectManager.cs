/*
 * Spawns visual effects by id. It resolves each id pair to an asset name, loads the prefab from
 * the EFFECTS bundle once per name and keeps it cached, then creates an instance under the given
 * parent. The static entry point reaches the cache through the instance set in Awake, so one
 * EffectManager must have woken first.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectManager : MonoBehaviour {

    /// <summary>
    /// Caches loaded prefabs by asset name. A load that returns null is cached too, so that name
    /// keeps returning null without being loaded again.
    /// </summary>
    Dictionary<string, GameObject> _cash = new Dictionary<string, GameObject>();

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        static EffectManager __instance = null;
        void Awake()
        {
            __instance = this;
        }
        public static GameObject createEffect(int effect_id, int effect_sub, Vector3 pos, Quaternion rot, Transform parent)
        {
            GameObject _data;
            // 指定したエフェクトを生成
            string name = pot.MstData.EffectTable.get(effect_id, effect_sub);
            if (__instance._cash.ContainsKey(name))
            {
                _data = __instance._cash[name];
            }
            else
            {
                _data = RuntimeData.GetBundle("EFFECTS").Load(name, typeof(GameObject)) as GameObject;
                __instance._cash.Add(name, _data);
            }

            if (_data != null)
            {
                GameObject obj = Instantiate(_data) as GameObject;
                obj.transform.parent = parent;
                // Effect ids 14 and 10 ignore the pos argument and use fixed local positions
                // instead.
                if (effect_id == 14) {
                     obj.transform.localPosition = Vector3.zero;
                }
                else if (effect_id == 10) {
                    obj.transform.localPosition = new Vector3(0, 0.75f, 0);
                }
                else {
                    obj.transform.localPosition = pos;
                }
                // EffectSelf destroys the instance once its particles stop, so callers need not
                // clean it up.
                obj.AddComponent("EffectSelf");
                return obj;
            }
            return null;
        }
}
