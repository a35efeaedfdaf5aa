/*
 * One comment entry whose text passes straight through to a TextMesh, tagged by Id.
 */
using UnityEngine;
/// <summary>
/// comment panel.
/// </summary>

public class multiCommentPanel : Control
{
	[SerializeField]
	private TextMesh comment;
	
	public string Comment{
		get { return comment.text; }
		set { comment.text = value; }
	}
	
	public int Id { get; set; }
}
