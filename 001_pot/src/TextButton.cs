/*
 * Button whose label is a TextMesh or a sprite image. When a TextMesh is assigned, setting Text
 * shows it with the new text and hides the image. Otherwise it only activates the image object,
 * with its renderer disabled.
 */
using UnityEngine;

public class TextButton : CtrlButton {
	public TextMesh text_mesh;
	public SpriteRenderer text_image;
	public string Text { 
		get {
			return this.text_mesh.text;
		} 
		set {
			if (this.text_image != null) {
				if(this.text_mesh != null)this.text_mesh.gameObject.SetActive(false);
				this.text_image.gameObject.SetActive(true);
				this.text_image.enabled = false;
			}
			if (this.text_mesh != null) {
				if(this.text_image != null)this.text_image.gameObject.SetActive(false);
				this.text_mesh.gameObject.SetActive (true);
				this.text_mesh.GetComponent<MeshRenderer>().enabled = true;  
				this.text_mesh.text = value;
			}
		} 
	}
}
