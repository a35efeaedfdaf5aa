/*
 * Exposes an inspector-assigned Transform through the read-only client property.
 */
using UnityEngine;

public class InfomationSpace : MonoBehaviour {
    [SerializeField]
    private Transform m_client;
    
	public Transform client { get { return m_client; } }
}
