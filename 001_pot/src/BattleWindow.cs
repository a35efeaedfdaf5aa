/*
 * Shows a dialog for one battle character with a cost label, a skill button and skill orb lamps.
 * show instantiates the dialog, runs Init to set the button's visibility and the text, runs
 * doUpdate to set the button's state, and then sets up the orb manager from the character's
 * attribute and orb spending.
 */
using UnityEngine;

public class BattleWindow : CommonDialog {

    [SerializeField]
    private BoxCollider2D hit_collider;
    [SerializeField]
    private DpOrbManager dp_orb_manager;

    private bool skill_button_show = true;

    public BoxCollider2D HitCollider { get { return this.hit_collider; } }

    /// <summary>
    /// Hides or shows the first button and the orb display together, and keeps the flag so that
    /// doUpdate leaves a hidden button alone.
    /// </summary>
    private bool SkillButtonShow
    {
        set
        {
            this.skill_button_show = value;
            this.buttons[0].gameObject.SetActive(value);
            this.dp_orb_manager.OrbShow = value;
        }
    }

    //////////////////////////////////////////////////////////////

    public static BattleWindow show(GameObject prefab, BaseCharaPrefab bcp, bool skillActive, bool skillUsed)
    {
        GameObject summon = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;

        BattleWindow battleWindow = summon.GetComponent<BattleWindow>();

        // Init runs before doUpdate because doUpdate reads the skill_button_show flag that Init
        // sets.
        battleWindow.Init(bcp, skillUsed);
        battleWindow.doUpdate( skillActive );

        battleWindow.dp_orb_manager.Init(bcp.getCharaParameter().attribute, bcp.SpendSkillOrbSelf);

        return battleWindow;
    }

    public void Init(BaseCharaPrefab bcp, bool skillUsed)
    {
        if (bcp == null)
        {
            Debug.LogError("BattleWindow.Init()");
            return;
        }

        this.SkillButtonShow = skillUsed;

        if(bcp.getBaseData().charaParameter.usrUnit.Skill != null)
        {
            ValueText.text = string.Format("スキル：\n発動確認", bcp.getBaseData().charaParameter.usrUnit.Skill.SkillName);
        }

        // The cost shown is the value PlayerConst.CostAdd returns for the character's cost.
        ValueText.text = string.Format("コスト +{0}", PlayerConst.CostAdd(bcp.getCharaParameter().cost));
    }

    /// <summary>
    /// When the skill is not available, the button gets Id 100 and is grayed. When it is available,
    /// it gets Id 1 and is enabled.
    /// </summary>
    public void doUpdate( bool skillActive )
    {
        if (this.skill_button_show)
        {
            if (!skillActive)
            {
                buttons[0].Id = 100;
                buttons[0].Grayed = true;
            }
            else
            {
                buttons[0].Id = 1;
                buttons[0].Grayed = false;
            }
        }
    }

    public void LampturnCheck( System.Collections.Generic.List<SkillOrb> check_list )
    {
        this.dp_orb_manager.LampturnCheck(check_list);
    }
}
