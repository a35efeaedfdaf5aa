/*
 * Tracks opposing characters as BattleBlockData entries. BlockAppend adds an entry, or calls
 * AppendWork on an existing one, and BlockRelease and AllBlockCancel only set Cond to release. The
 * entries stay in the list until doRelease removes those that report isRelease. The counts and
 * lookups look only at entries with isBlockChara set.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleBlockManager
{
    private List<BattleBlockData> data = new List<BattleBlockData>();

    public BattleBlockManager()
    {

    }

    public List<BattleBlockData> Data { get { return data; } }
    /// <summary>
    /// 앞에 메뉴 열었을 때 뒤로 못넘어 가는 로직 실행하기 위해.
    /// </summary>
    public void BlockAppend(BaseCharaPrefab bcp)
    {
        // ContentsBlock ignores entries without isBlockChara, so a character whose entry exists
        // but is not blocking gets a second entry below.
        if (ContentsBlock(bcp))
        {
            foreach (var item in data)
            {
                if (item == null)
                    continue;
                if (item.Opponent == bcp)
                {
                    item.AppendWork(); //이미 있으니 안전해지게 해줌.
                    // Only the first matching entry is touched, even if duplicates exist.
                    break;
                }
            }
            return;
        }
        data.Add(new BattleBlockData(bcp));
    }

    public List<BaseCharaPrefab> ListCharaPrefab
    {
        get
        {
            // A new list is built on every access.
            List<BaseCharaPrefab> temp = new List<BaseCharaPrefab>();
            foreach (var item in data)
            {
                if (item == null || !item.isBlockChara)
                    continue;
                temp.Add(item.Opponent);
            }
            return temp;
        }
    }
    public int BlockCharaCount
    {
        get
        {
            int size = 0;
            foreach (var item in data)
            {
                if (item == null || !item.isBlockChara)
                    continue;
                size++;
            }
            return size;
        }
    }
    /// <summary>
    /// True once at least one entry reports isBlockChara, recounted over the whole list each call.
    /// </summary>
    public bool AlreadyBlock { get { return BlockCharaCount >= 1; } }
    public bool ContentsBlock(BaseCharaPrefab target)
    {
        foreach (var item in ListCharaPrefab)
        {
            if (item == null)
                continue;
            if (item == target)
                return true;
        }
        return false;
    }
    /// <summary>
    /// 뒤에 메뉴 닫혔을 때 안전하게 하는 로직 실행하기 위해.
    /// </summary>
    public void BlockRelease(BaseCharaPrefab bcp)
    {
        foreach (var item in data)
        {
            if (item == null)
                continue;
            if (item.Opponent == bcp)
            {
                // Every matching entry is marked, not just the first.
                item.Cond = BattleBlockData.eCond.release;
            }
        }
    }

    public void AllBlockCancel()
    {
        foreach (var item in data)
        {
            if (item == null)
                continue;
            item.Cond = BattleBlockData.eCond.release;
        }
    }

    public void doRelease()
    {
        // The matches are collected first because removing from data while it is being enumerated
        // would throw InvalidOperationException.
        List<BattleBlockData> removeData = new List<BattleBlockData>();
        foreach (var item in data)
        {
            if (item == null)
                continue;
            if (item.isRelease)
                removeData.Add(item);
        }

        foreach (var item in removeData)
        {
            data.Remove(item);
        }
    }
}
