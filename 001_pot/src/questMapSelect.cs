/*
 * Manages a vertical list of quest map labels under origin for one stage. show(int) loads the
 * stage, and initMap clears the list, prepends one stageLabel per open map and sets scroll limits
 * from the title sprites. Every row forwards its press, release, move and tap events to this
 * control, so pressing a row sets focused and a tap selects that map. rows is the single record of
 * created labels: apend, prepend and clear keep it in step with the scene, and layoutRows
 * repositions every row after each insert.
 */
using UnityEngine;
using System.Collections.Generic;

public class questMapSelect : Control
{

    public delegate void Event(object sender, int value);

    [SerializeField]
    Transform origin;
    /// <summary>
    /// Holds the start position of origin, captured in onStart and restored by clear. If clear runs
    /// before onStart, origin is reset to the zero vector.
    /// </summary>
    Vector3 both;
    [SerializeField]
    GameObject mapLabelPrefab;


    public Event onSelect;


    List<GameObject> rows = new List<GameObject>();

    /// <summary>
    /// Both scroll limits are overwritten by initMap from both.y and the title bounds.
    /// </summary>
    float scrollMin = 14.0f;
    float scrollMax = 14.0f;

    public override void onStart()
	{
        both = this.origin.localPosition;
    }

    Vector3 lastPos;
    float velocity;

    /// <summary>
    /// While nothing is pressed, velocity is divided by 1.25 each frame and added to origin's y. A
    /// velocity of 1.0 moves origin by 0.8, then 0.64, then 0.512.
    /// </summary>
    public override void onUpdate()
	{
        if(!focused){
            velocity /= 1.25f;
            this.origin.localPosition += new Vector3(0, velocity);
        }
    }

    bool focused = false;

    public override void onPressed(Control sender, Vector2 pos, Vector2 dif)
	{
        focused = true;
    }

    public override void onReleased(Control sender, Vector2 pos, Vector2 dif)
	{
        focused = false;
    }

    public override void onMoved(Control sender, Vector2 pos, Vector2 dif)
	{
    }


    public override void onTaped(Control sender, Vector2 pos, Vector2 dif)
	{
        if (sender != null)
		{
            stageLabel label = sender as stageLabel;

            if (label != null)
			{
                // The tapped row's position in rows sets this control's y to index times 6.1, so
                // index 2 gives 12.2. The first row leaves the position unchanged.
                int index = this.rows.IndexOf(sender.gameObject);

                if (index >= 1)
				{
                    Vector3 nPos = this.transform.localPosition;
                    nPos.y = index * 6.1f;
                    this.transform.localPosition = nPos;
                }

                // Reports the map through onTapedEvent, then hides every row and reactivates only
                // the tapped one.
                onTapedEvent(sender, label.MapID, 2);

                hide();
                rows[index].SetActive(true);
            }

        }
    }

    public void show()
	{
        foreach (GameObject go in rows)
		{
            go.SetActive(true);
        }
    }

    public void hide()
	{
        foreach (GameObject go in rows)
		{
            go.SetActive(false);
        }
    }


    public void clear()
	{
        // Destroys every row object, empties rows and returns origin to its start position.
        foreach (GameObject t in this.rows)
		{
            GameObject.Destroy(t);
        }

        this.rows.Clear();
        this.origin.localPosition = both;
    }


    /// <summary>
    /// Builds a standalone label for map id with StageID set to id / 100. It is not parented, wired
    /// to events or added to rows.
    /// </summary>
    public static stageLabel 
        ceratePrefab(GameObject prefab ,int id)
    {

        pot.MstMapData map = pot.MstData.LibraryQuestStage.getMap(id);


        // クエストステージロード
        GameObject questRow = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
        stageLabel stageLabel = questRow.GetComponent<stageLabel>();

        stageLabel.MapID = id;
        stageLabel.StageID = id / 100;

        stageLabel.stamina = map.Stamina;
        stageLabel.wave = map.MapSelectEncountNum;

        return stageLabel;
    }



    public void apend(int id)
	{
        // Closed maps are skipped and no row is added. Unlike prepend, this does not set a title
        // sprite.
        if (pot.UsrData.isMapOpen(id))
		{

            pot.MstMapData map = pot.MstData.LibraryQuestStage.getMap(id);

            // クエストステージロード
            GameObject questRow = Instantiate(mapLabelPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            stageLabel stageLabel = questRow.GetComponent<stageLabel>();

            questRow.transform.parent = this.origin;
            questRow.transform.localPosition = Vector3.zero;
            questRow.transform.localScale = Vector3.one;

            stageLabel.MapID = id;
            stageLabel.StageID = id / 100;

            stageLabel.stamina = map.Stamina;
            stageLabel.wave = map.MapSelectEncountNum;

            stageLabel.controlOnPressed += this.onPressed;
            stageLabel.controlOnReleased += this.onReleased;
            stageLabel.controlOnMoved += this.onMoved;
            stageLabel.controlOnTaped += this.onTaped;

            this.rows.Add(questRow);
            this.layoutRows();
        }
    }

    public void prepend(int id)
	{
        if (pot.UsrData.isMapOpen(id))
		{
            pot.MstMapData map = pot.MstData.LibraryQuestStage.getMap(id);
            // クエストステージロード
            GameObject questRow = Instantiate(mapLabelPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            stageLabel stageLabel = questRow.GetComponent<stageLabel>();

            questRow.transform.parent = this.origin;
            questRow.transform.localPosition = Vector3.zero;
            questRow.transform.localScale = Vector3.one;

            stageLabel.MapID = id;
            stageLabel.StageID = id / 100;


            stageLabel.stamina = map.Stamina;
            stageLabel.wave = map.MapSelectEncountNum;

            stageLabel.titleSprite = findTitle(id);

            stageLabel.controlOnPressed += this.onPressed;
            stageLabel.controlOnReleased += this.onReleased;
            stageLabel.controlOnMoved += this.onMoved;
            stageLabel.controlOnTaped += this.onTaped;

            // Inserting at index 0 puts the newest row first, so initMap's loop lists the maps in
            // the reverse order of stage.MapData.
            this.rows.Insert(0, questRow);
            this.layoutRows();
        }
    }



    Sprite findTitle(int id)
    {
        // The name joins the stage part id / 100, padded to three digits, with id % 100 unpadded,
        // so id 1203 gives qstage_012_3. If the quest bundle is missing, this returns null.
        string fileName = string.Format("qstage_{0}_{1}", (id/100).ToString("000"), id%100);
        AssetBundle bundle = RuntimeData.GetBundle("quest");
        if (bundle != null)
        {
            return bundle.Load(fileName, typeof(Sprite)) as Sprite;
        }
        else
        {
            return null;
        }
    }


    void layoutRows()
	{
        // Rows run downward from the origin, each offset by the previous row's size.y plus 0.8.
        // Rows of height 5 land at y 0, -5.8 and -11.6. All rows share the z of -0.01.
        Vector3 pos = Vector3.zero;
        pos.z = -0.01f;

        foreach (GameObject go in rows)
		{
            go.transform.localPosition = pos;
            pos.y -= go.GetComponent<stageLabel>().size.y + 0.8f;
        }
    }

    public void show(int stage_id)
    {
        initMap(pot.MstData.LibraryQuestStage.getStage(stage_id));
    }

    void initMap(pot.MstStageData stage)
    {
        // Clearing first removes rows left over from an earlier stage.
        this.clear();

        foreach (pot.MstMapData mapData in stage.MapData)
        {
            // Each map id goes through OldConvertReferenceMapId before prepend checks whether the
            // map is open.
            this.prepend(pot.MstData.OldConvertReferenceMapId(mapData.MapID, mapData.StageID));
        }



        // pb starts as a zero-size box at the origin, so the origin point is always inside it.
        Bounds pb = new Bounds();
        pb = new Bounds();
        // This reads titleSprite from every row; rows without a title sprite are skipped.
        foreach (GameObject row in rows)
		{
            var title = row.GetComponent<stageLabel>().titleSprite;
            if (title == null) continue;
            Bounds b = title.bounds;
            pb.Encapsulate(b);
        }

        // The scroll range starts at origin's saved y and extends by the height of the title
        // bounds minus 40.
        scrollMin = both.y;
        scrollMax = scrollMin + pb.size.y - 40;
    }


}
