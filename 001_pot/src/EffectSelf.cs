/*
 * Destroys its game object once the particle system on it, or on its first child, is no longer
 * alive. If neither has a particle system, the object is never destroyed by this component.
 */
using UnityEngine;

public class EffectSelf : MonoBehaviour {

        ParticleSystem __particleSystem;
        void Awake()
        {
            __particleSystem = gameObject.particleSystem;
			if(__particleSystem == null) {
				Transform child = transform.GetChild(0);
				if(child != null) {
            		__particleSystem = child.particleSystem;
				}
			}
        }

        // Update is called once per frame
        void Update()
        {
            if (__particleSystem != null && !__particleSystem.IsAlive())
            {
                Object.DestroyObject(gameObject);
            }
        }
}
