/*
 * Plays a sequence of full-screen images, showing each named child sprite in turn behind the
 * shared body fader. Start gathers the direct children by name and makes them transparent. start()
 * then sets the state to covered, and Update walks covered, fadeIn, stay and fadeOut for each
 * entry of pics until it reaches end. A tap during fade-in jumps the fader to stay, and a tap
 * during stay hides the image and moves on. Callers poll isEnd.
 */
using UnityEngine;
using System.Collections.Generic;

public class Logo : MonoBehaviour
{
    [SerializeField]
    private GameObject faderObject;

    private int pic = 0;
    private enum State
    {
        _none_ = 0,
        fadeIn,
        stay,
        fadeOut,
        covered,
        end
    }
    private State state;
    private float time;


    private class LOGO
    {
        public string res_name;
        public float timeSec;
        public LOGO(string res_name, float timeSec)
        {
            this.res_name = res_name;
            this.timeSec = timeSec;
        }
    }

    /// <summary>
    /// Each res_name must match a direct child's name, or the items lookup throws; timeSec is how
    /// long the image holds before fading out, here 5 seconds.
    /// </summary>
    private LOGO[] pics = new LOGO[]
    {
		new LOGO("attention",5),
	};

    private Dictionary<string, GameObject> items = new Dictionary<string, GameObject>();

    /// <summary>
    /// Only direct children are added, keyed as path plus name; Dictionary.Add throws if two
    /// children share a name.
    /// </summary>
    private void collectItems(Transform transform, string path)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject child = transform.GetChild(i).gameObject;
            items.Add(path + child.name, child);
        }
    }

    private Fader fader
    {
        get
        {
            return ui_root.instance.bodyFader;
        }
    }
    public bool isEnd
    {
        get
        {
            return state == State.end;
        }
    }

    //----------------------------------------
    public void start()
    {
        pic = 0;
        state = State.covered;
    }

    // Use this for initialization
    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        collectItems(transform, string.Empty);
        foreach (string key in items.Keys)
        {
            items[key].GetComponent<SpriteRenderer>().color = new Vector4(1f, 1f, 1f, 0f);

        }
    }

    void Update()
    {
        time += Time.deltaTime;

        switch (state)
        {
            case State.covered:
                items[pics[pic].res_name].GetComponent<SpriteRenderer>().color = new Vector4(1f, 1f, 1f, 1f);
                fader.fadeIn();
                state = State.fadeIn;
                break;
            case State.fadeIn:
                if (Calrivio.peripheral.Touch.Instance.isTaped(0))
                {
                    fader.stay();
                }
                if (fader.isStay)
                {
                    // Resetting time here measures timeSec from the end of the fade-in, not from
                    // its start.
                    time = 0;
                    state = State.stay;
                }
                break;
            case State.stay:
                if (Calrivio.peripheral.Touch.Instance.isTaped(0))
                {
                    items[pics[pic].res_name].GetComponent<SpriteRenderer>().enabled = false;
                    pic++;
                    // The end test counts pics entries, so pics[pic] stays in range.
                    if (pic >= pics.Length)
                    {
                        // A tap on the last image covers the screen at once and ends the sequence
                        // without a fade-out.
                        fader.covered();
                        state = State.end;
                        break;
                    }
                    else
                    {
                        items[pics[pic].res_name].GetComponent<SpriteRenderer>().color = new Vector4(1f, 1f, 1f, 1f);
                        time = 0;
                    }
                }
                // After a tap that advanced to another image, time has been reset, so this
                // compares against the new image's timeSec.
                if (time > pics[pic].timeSec)
                {
                    time = 0;
                    fader.fadeOut();
                    state = State.fadeOut;
                }
                break;
            case State.fadeOut:
                if (fader.isCoverd)
                {
                    // Once the fader fully covers the screen, the old image is hidden, and then
                    // either the next one starts from covered or the sequence ends.
                    items[pics[pic].res_name].GetComponent<SpriteRenderer>().enabled = false;
                    pic++;
                    if (pic >= pics.Length)
                        state = State.end;
                    else
                    {
                        time = 0;
                        state = State.covered;
                    }
                }
                break;
        }
    }
}
