/*
 * Init first destroys any managers left from an earlier call. Then, unless the kind is none or no
 * prefab is set, it makes three FireworksManager children of this object, one per size, each with
 * its own frame interval range. The owner must call doUpdate every frame; it forwards to each
 * manager that still exists.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 大中小の FireworksManager を同時に打ち上げる。
/// </summary>
public class PluralFireworksManager : MonoBehaviour {
	public enum PluralFireworksKind {
		none = 0,
		normal,
	}

	[SerializeField]
	private GameObject fireworksPrefab;

	private List<FireworksManager> managers = new List<FireworksManager>();

	public void Init(PluralFireworksKind kind) {
		foreach (FireworksManager m in managers) {
			if (m != null) { Destroy(m.gameObject); }
		}
		managers.Clear();
		// With no prefab the list stays empty, so doUpdate does nothing.
		if (kind == PluralFireworksKind.none || fireworksPrefab == null) {
			return;
		}
		// 小は頻繁に、大はまれに(間隔はフレーム数 60/秒)
		managers.Add(create(FireworksManager.FireworksKind.small, 30, 60));
		managers.Add(create(FireworksManager.FireworksKind.medium, 60, 120));
		managers.Add(create(FireworksManager.FireworksKind.large, 90, 180));
	}

	private FireworksManager create(FireworksManager.FireworksKind kind, int frame_min, int frame_max) {
		FireworksManager m = FireworksManager.show(fireworksPrefab, kind, frame_min, frame_max, 75);
		m.transform.parent = this.transform;
		m.transform.localPosition = Vector3.zero;
		return m;
	}

	public void doUpdate() {
		foreach (FireworksManager m in managers) {
			if (m != null) { m.doUpdate(); }
		}
	}
}
