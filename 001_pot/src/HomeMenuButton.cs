/*
 * Button that shrinks each frame as it moves away from local x = 0; it also holds a scene name
 * field that defaults to ui_title.
 */
using UnityEngine;
using Calrivio.control;

public class HomeMenuButton : CtrlButton
{
    [SerializeField]
    public string nextSceneName = "ui_title";

    float abs(float value)
    {
        if (value < 0)
        {
            return -value;
        }
        return value;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // For example, x = 12 gives _per 0.5 and a scale of 0.9, and any |x| of 24 or more clamps
        // the scale to 0.8.
        float _per = Mathf.Clamp(Mathf.Abs(this.gameObject.transform.localPosition.x) / 24, 0f, 1f);
        float _scale = 0.8f * _per + 1f * (1f - _per);
        this.gameObject.transform.localScale = new Vector3(_scale, _scale, _scale);
    }
}
