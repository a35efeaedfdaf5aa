/*
 * Shows acquisition telops, either for an obtained item or for plain text, in eight fixed slots
 * stacked downward, and queues any that arrive while every slot is busy. Init must run first,
 * because it builds the slot array that TelopAdd, GetAddTelopPos and doCleanup walk. In the main
 * phase, each doUpdate runs doCleanup. That pass frees slots whose telop has ended, moves one
 * queued reservation into each freed slot, and then drops reservations already shown. A request
 * therefore goes from TelopAdd either straight into a slot or into reservationItem, and from there
 * back through TelopAdd once a slot opens.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AcquireTelopManager : MonoBehaviour {

    private class TelopPost {
        private bool telop_use = false;
        private AcquireTelop acquire_telop = null;
        public Vector3 telop_pos = Vector3.zero;

        public TelopPost() {
            this.telop_use = false;
            this.telop_pos = Vector3.zero;
            this.acquire_telop = null;
        }

        public bool isUse {
            get { return this.telop_use; }
        }

        /// <summary>
        /// テロップ終了判定
        /// </summary>
        public bool TelopEnd {
            // A slot holding no telop object counts as ended, so doCleanup frees it on its next
            // pass.
            get {
                if (acquire_telop == null)  return true;

                return acquire_telop.isEnd;
            }
        }


        public void setTelop(AcquireTelop at) {
            this.acquire_telop = at;
            this.telop_use = true;
        }

        /// <summary>
        /// Destroys the telop through its own destroy call and marks the slot free; on a slot with
        /// no telop it only clears the busy flag.
        /// </summary>
        public void deleteTelop() {
            if(this.acquire_telop != null) {
                this.acquire_telop.destroy();
                this.acquire_telop = null;
            }
            this.telop_use = false;
        }
    }

    [SerializeField] private Transform telops;
    [SerializeField] private GameObject acquireTelopPrefab;

    private TelopPost[] telop_post;

    public void Init() {
        this._phase = ePhase.main;

        // アイテムテロップ初期化
        Vector3 startPos = Vector3.zero;
        // Each slot sits 2.5 units below the previous one, so the eight y positions run 0, -2.5,
        // -5 and so on down to -17.5.
        float itemPosYAdrupOffset = -2.5f;

        int telop_max = 8;

        this.telop_post = new TelopPost[telop_max];
        for(int i = 0; i < telop_max; i++)
            this.telop_post[i] = new TelopPost();

        foreach(TelopPost post in this.telop_post) {
            post.telop_pos = startPos;
            startPos.y += itemPosYAdrupOffset;
        }
    }

    /// <summary>
    /// Returns the lowest-index free slot, or null when all eight are busy; the callers take null
    /// as the signal to queue the request instead.
    /// </summary>
    private TelopPost GetAddTelopPos() {
        foreach(TelopPost post in this.telop_post) {
            if(post.isUse)
                continue;

            return post;
        }

        return null;
    }

    /// <summary>
    /// 取得アイテムテロップの予約データ追加
    /// </summary>
    /// <param name="data">取得アイテムテロップの予約データ追加</param>
    private void TelopAdd(AcquireTelopReservationData data) {
        // Replays a queued reservation through the public overloads; a reservation with no item
        // data is shown as a text telop.
        if(data == null)    return;

        if(data.itemData == null) {
            this.TelopAdd(data.str);
        }
        else {
            this.TelopAdd(data.itemData);
        }
    }

    /// <summary>
    /// 取得アイテムのテロップ表示予約を追加
    /// </summary>
    /// <param name="item">取得アイテムのデータ</param>
    public void TelopAdd(pot.UsrItemContainer item) {
        TelopPost post = GetAddTelopPos();
        if(post == null) {
            this.reservationItem.Add(new AcquireTelopReservationData(item));
        }
        else {
            AcquireTelop _acquire_telop = AcquireTelop.show(
                acquireTelopPrefab,
                post.telop_pos,
                AcquireTelop.GetTelopKind(item),
                AcquireTelop.GetRarity(item)
            );

            // Reparents the telop under telops and sets the slot position as its local position,
            // so slot offsets are relative to that container.
            _acquire_telop.transform.parent = telops;
            _acquire_telop.transform.localPosition = post.telop_pos;

            post.setTelop(_acquire_telop);
        }
    }

    /// <summary>
    /// 取得アイテムのテロップ表示予約を追加
    /// </summary>
    /// <param name="str">表示データ</param>
    public void TelopAdd(string str) {
        TelopPost post = GetAddTelopPos();
        if(post == null) {
            this.reservationItem.Add(new AcquireTelopReservationData(str));
        }
        else {
            AcquireTelop _acquire_telop = AcquireTelop.show(
                acquireTelopPrefab,
                post.telop_pos,
                str
            );

            _acquire_telop.transform.parent = telops;
            _acquire_telop.transform.localPosition = post.telop_pos;

            post.setTelop(_acquire_telop);
        }
    }

#region FIELD
    public enum ePhase {
        _none_ = 0,
        main,
        stop,
    }
    private ePhase _phase;
#endregion

    /// <summary>
    /// Only the main phase does work; in stop or _none_, telops neither expire nor get replaced.
    /// </summary>
    public void doUpdate() {
        switch(this._phase) {
            case ePhase.main:
                this.PhaseMain();
                break;
        }
    }

    private void PhaseMain() {
        // 終了判定
        this.doCleanup();
    }

    private class AcquireTelopReservationData {
        public pot.UsrItemContainer itemData = null;
        public bool show = false;
        public string str = string.Empty;

        public AcquireTelopReservationData() { }
        public AcquireTelopReservationData(pot.UsrItemContainer item) {
            this.itemData = item;
        }
        public AcquireTelopReservationData(string str) {
            this.str = str;
        }

        public bool isShow {
            get { return this.show;}
        }
    }
    private List<AcquireTelopReservationData> reservationItem = new List<AcquireTelopReservationData>();

    /// <summary>
    /// テロップ予約チェック
    /// </summary>
    public void ReservationItemCheck() {
        if(this.reservationItem == null)    return;
        if(this.reservationItem.Count <= 0) return;

        AcquireTelopReservationData data = null;
        // Takes only the first unshown reservation per call, which matches the single slot just
        // freed; with three queued and one slot freed, one is shown and two remain.
        foreach(var it in this.reservationItem) {
            if(it == null)      continue;
            if(it.isShow)       continue;

            data = it;
            // Marked before TelopAdd so that the removal pass at the end of doCleanup takes it out
            // of the queue.
            data.show = true;
            this.TelopAdd(data);
            break;
        }
        data = null;
    }

    /// <summary>
    /// リソースの解放処理
    /// </summary>
    public void doCleanup() {
        foreach(TelopPost post in this.telop_post) {
            if(post == null)        continue;
            if(!post.isUse)         continue;

            // Each ended telop frees its slot and refills it from the queue right away, so several
            // slots freed in the same pass each get one reservation.
            if(post.TelopEnd) {
                post.deleteTelop();
                // テロップ消えてから追加しよう
                this.ReservationItemCheck();
            }
        }

        if(this.reservationItem == null)        return;
        if(this.reservationItem.Count <= 0)     return;

        // イベント終了しているデータは削除
        List<AcquireTelopReservationData> delData = new List<AcquireTelopReservationData>();

        // ループ中にリストを更新させないように
        foreach(var it in this.reservationItem) {
            if(it == null)      continue;
            if(it.isShow)       delData.Add(it);
        }

        foreach(var it in delData) {
            this.reservationItem.Remove(it);
        }
    }
}
