/*
 * Exposes the text of an optional TextMesh; without a mesh, writes are ignored and reads return an
 * empty string.
 */
using UnityEngine;

public class DollSurplusDialogText : MonoBehaviour {

	[SerializeField]
	private TextMesh	over = null;

	public string Over
	{
		set
		{
			if( over == null )return;
			over.text	= value;
		}
		get
		{
			if( over == null )return string.Empty;
			return over.text;
		}
	}

}
