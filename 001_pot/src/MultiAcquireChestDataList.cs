/*
 * Records pairs of chest id and player id in one in-memory list, in call order, and returns the
 * chest ids recorded for a given player.
 */
using System.Collections.Generic;



public class MultiAcquireChestDataList
{
    /// <summary>
    /// Duplicates are not filtered, so appending the same pair twice stores it twice.
    /// </summary>
    private List<MultiAcquireChestData> data = new List<MultiAcquireChestData>();

    public MultiAcquireChestDataList() { }


    public List<MultiAcquireChestData> Data
    {
        // Returns the live list, so callers can add or remove records directly.
        get { return data; }
    }


    /// <summary>
    /// 初期化
    /// </summary>
    public void Init()
    {
    }


    /// <summary>
    /// データを追加
    /// </summary>
    /// <param name="chest_id"></param>
    /// <param name="player_id"></param>
    public void Append(int chest_id, long player_id)
    {
        var data_ = new MultiAcquireChestData(chest_id, player_id);
        data.Add(data_);
    }


    /// <summary>
    /// 指定のplayer_idに合致するデータを返す
    /// </summary>
    /// <param name="player_id"></param>
    /// <returns></returns>
    public List<int> GetData(long player_id)
    {
        var ret = new List<int>();
        foreach (var item in data)
        {
            // Append never adds null, so a null here could only come through Data.
            if (item == null) continue;
            if (item.player_id != player_id) continue;

            // Matches keep insertion order, duplicates included. With no match, the result is an
            // empty list, not null.
            ret.Add(item.chest_id);
        }
        return ret;
    }


}
