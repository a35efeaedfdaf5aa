using UnityEngine;

//ドール素材プレファブ（ドールを並べる前提ではない）
public class UnitMaterialPrefab : Control
{
    public SpriteRenderer nomal;
    
    public TextMesh   level;
    
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Changes only the alpha of the normal sprite; a is expected in 0-1.
    /// </summary>
    public void Transparency(float a)
    {
        nomal.color = new Color(nomal.color.r, nomal.color.g, nomal.color.b, a);
    }
}
