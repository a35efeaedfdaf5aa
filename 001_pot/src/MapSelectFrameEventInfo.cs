/*
 * Shows or hides this object and sets or reads its label string through the TextMesh assigned in
 * the Inspector.
 */
using UnityEngine;

public class MapSelectFrameEventInfo : MonoBehaviour {
  [SerializeField]
  TextMesh textMesh;

  public void show(string text) {
    gameObject.SetActive(true);
    Text = text;
  }

  public void hide() {
    gameObject.SetActive(false);
  }

  public string Text {
    get { return textMesh.text; }
    set { textMesh.text = value; }
  }
}
