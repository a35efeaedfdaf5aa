/*
 * Tracks which numbered player slots are present in a match. The constructor creates one entry per
 * slot, numbered 0 to max-1. Later calls find entries by slot number or by player id and set their
 * existence flag, and the indexer and count read those flags back. Unknown numbers or ids are
 * ignored rather than added.
 */
using System.Collections.Generic;
using System.Linq;

public class ExistencePlayerManager
{
    private List<ExistencePlayerData> data = new List<ExistencePlayerData>();
    private int max_player = 4;

    public ExistencePlayerManager(int max)
    {
        this.max_player = max;
        for (int i = 0; i < max; i++) {
            data.Add(new ExistencePlayerData(i));
        }
    }

    public List<ExistencePlayerData> Data { get { return data; } }
    public int MapPlayer { get { return max_player; } }

    public int ExistencePlayerCount
    {
        get
        {
            int result = 0;
            foreach (var item in data) {
                if (item == null ||  !item.existence) continue;
                result++;
            }
            return result;
        }
    }

    /// <summary>
    /// Returns false, instead of throwing, for a number that matches no entry.
    /// </summary>
    public bool this[int number]
    {
        get
        {
            var ep = getData(number);
            if (ep == null) return false;
            return ep.existence;
        }
    }

    private ExistencePlayerData getData(int number)
    {
        if (this.data == null) return null;
        // Matches on the number field rather than the list position; if numbers repeat, the first
        // entry wins.
        ExistencePlayerData d = data.FirstOrDefault(p => p.number == number);

        return d;
    }

    private ExistencePlayerData getData(long id)
    {
        foreach (var item in this.data) {
            if (item == null) continue;
            if (item.player_id == id) {
                return item;
            }
        }
        return null;
    }

    public void SetExistence(int number, bool exi)
    {
        var ed = getData(number);
        if (ed == null) return;
        ed.existence = exi;
    }

    public void SetExistenceList(HashSet<long> existence_id)
    {
        //誰も存在しない状態にして、鯖から送られてきた参加者Idを含むデータを存在ありとする
        foreach (var item in data) {
            if (item == null) continue;
            item.existence = false;
        }
        // An id only matches once an entry holds it as player_id, for example after SetData has
        // run. Unmatched ids are skipped, so those players stay marked absent.
        foreach (var item in existence_id) {
            var ed = getData(item);
            if (ed == null) continue;
            ed.existence = true;
        }
    }

    public void SetData(int number, long id, bool exi)
    {
        var ed = getData(number);
        if (ed == null) return;
        ed.player_id = id;
        ed.existence = exi;
    }

}
