using UnityEngine;

public class EnemyCharaPrefab : BaseCharaPrefab {
		public int hp = 0;

		// Use this for initialization
		void Start () {
		}
	
		// Update is called once per frame
		void Update () {
	
		}
}
