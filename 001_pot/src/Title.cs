/*
 * Title screen controller with five buttons and an intro animation. Start collects the direct
 * children and routes every button to buttons_onTpedEvent, which tells the buttons apart by the id
 * each one carries. Taps are ignored until start() sets the state to stay. The first button ends
 * the screen, which the owning scene sees through isEnd. The other buttons open data migration,
 * compose a support mail with version and device details, clear cached web responses, or skip the
 * intro animation.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using Calrivio.peripheral;
using Calrivio.render;

public class Title : MonoBehaviour
{
    [SerializeField]
    private TitleRoot titleRoot;
    [SerializeField]
    private TextButton back;
    [SerializeField]
    private TextButton dataMigrationButton;
    [SerializeField]
    private TextButton inquiryButton;
    [SerializeField]
    private TextButton chcheClear;
    [SerializeField]
    private TextButton animeSkip;
    [SerializeField]
    private Animator animator;
    [SerializeField]
    private GameObject skipObj;


    private enum State
    {
        _none_ = 0,
        fadeIn,
        stay,
        fadeOut,
        end
    }
    private State state;
    private float time;

    private Dictionary<string, GameObject> items = new Dictionary<string, GameObject>();

    private void collectItems(Transform transform, string path)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject child = transform.GetChild(i).gameObject;
            items.Add(path + child.name, child);
        }
    }

    private void dumpItems()
    {
        foreach (string name in items.Keys)
        {
            Debug.Log(name);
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
        state = State.stay;
    }

    // Use this for initialization
    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        collectItems(transform, string.Empty);
        back.onTapedEvent = new Control.Event(buttons_onTpedEvent);
        dataMigrationButton.onTapedEvent = new Control.Event(buttons_onTpedEvent);
        inquiryButton.onTapedEvent = new Control.Event(buttons_onTpedEvent);
        chcheClear.onTapedEvent = new Control.Event(buttons_onTpedEvent);
        animeSkip.onTapedEvent = new Control.Event(buttons_onTpedEvent);
    }

    void Update()
    {
        // Update only advances time and neither case does any work, so state changes come only
        // from start() and the button handler.
        time += Time.deltaTime;

        switch (state)
        {
            case State.stay:
                break;
            case State.end:
                break;
        }
    }

    public void buttons_onTpedEvent(Control sender, int id, int status)
    {
        if (state != State.stay)
        {
            return;
        }

        switch (id)
        {
            case 0:
                // Leaving stay here also makes the guard above drop every later tap.
                state = State.end;
                ui_root.instance.audioSourceBgm.Stop();
                ui_root.instance.SE("18決定音");
                break;
            case 1:
                ui_root.instance.showMenu("ui_data_migration");
                break;
            case 2:
                // The mail body lists the client version, master data version, player id and the
                // device lines from getSystemInfoString, each on its own line.
                string msg1 = string.Format("パペスラ\nver.{0}\ndat.{1}\nPlayerID:{2}\n{3}\n",
                    pot.Env.clientVersionString,
                    pot.MstData.LibraryAsset.VersionString,
                    pot.Env.PlayerID,
                    getSystemInfoString());
                ApiService.mailTo("support@mail.example",
                    "[パぺスラ]お問い合わせ",
                    string.Format("お問い合わせ内容：\n\n{0}", msg1));
                break;
            case 3:
                Debug.Log("removeAllCachedResponses");
                WebViewObject.removeAllCachedResponses();
                break;
            case 4:
                // Jumps the animator's current state to a fixed normalized time, which skips the
                // intro.
                animator.ForceStateNormalizedTime(3.1f);
                break;
        }
    }

    /// <summary>
    /// Builds one line per field: OS, device model, system memory in MB, graphics device name and
    /// graphics memory in MB.
    /// </summary>
    private string getSystemInfoString()
    {
        var buffer = new StringBuilder();
        buffer.AppendFormat("OS:{0}\n", SystemInfo.operatingSystem);
        buffer.AppendFormat("CPU:{0}\n", SystemInfo.deviceModel);
        buffer.AppendFormat("SystemMemory:{0}MB\n", SystemInfo.systemMemorySize);
        buffer.AppendFormat("GraphicsDevice:{0}\n", SystemInfo.graphicsDeviceName);
        buffer.AppendFormat("GraphicsMemory:{0}MB\n", SystemInfo.graphicsMemorySize);
        return buffer.ToString();
    }
    public void AnimeEnd()
    {
        animator.SetInteger("state", 1);
    }

}
