/*
 * Caches sprites, audio and Unity asset bundles for units, cards and dolls in static dictionaries,
 * and loads them through a request queue. Callers add work with the requestLoad methods, which
 * skip items that are already cached or already queued. The coroutine loadResource then drains the
 * queue: it downloads bundles with WWW from pot.Env.ContentsPath and fills the caches. The Get
 * methods read those caches or load directly from the bundles kept in libraryBundles, and the card
 * getters need the "card" and "card_01" bundles to be loaded first. releaseAll and the unload
 * methods empty the caches and release bundles.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class RuntimeData
{
    /// <summary>
    /// Unit id recorded by OkStlengthenRepeat. NotStlengthenRepeat clears only the flag, so this
    /// field keeps the last id.
    /// </summary>
    public static long stlengthen_repeat_unit_id = 0;

    private static string IMG_SURFIX { get { return ".png"; } }
    private static TextureFormat TEX_FMT { get { return TextureFormat.RGBA32; } }

    /// <summary>
    /// Bundles kept open by name. They come from BUNDLE and COMMON_SE requests, and from unit
    /// bundles while those are being read. GetBundle, GetSE and the card getters load assets from
    /// these.
    /// </summary>
    private static Dictionary<string,AssetBundle>	libraryBundles = new Dictionary<string, AssetBundle>();
    /// <summary>
    /// Unit sprites keyed by unit id, filled only by the UNIT_MC branch of loadResource.
    /// </summary>
    private static Dictionary<int,ResUnitSprite>	libraryUnitSpriteMC = new Dictionary<int,ResUnitSprite>();
    private static Dictionary<string,Sprite>		libraryCCMaterialSprite = new Dictionary<string, Sprite>();
    /// <summary>
    /// Holds card sprites keyed by unit id. It also holds card frame sprites keyed by the frame id
    /// from getCardFrameID, which is a multiple of 1,000,000.
    /// </summary>
    private static Dictionary<int,ResCardSprite>	libraryUnitSpriteDP = new Dictionary<int,ResCardSprite>();
    private static Dictionary<int,ResCardSprite>	libraryUnitSpriteDoll = new Dictionary<int,ResCardSprite>();
    private static string							unitSubdir = "unit";

    /// <summary>
    /// Added to the queue length in numLoading and isLoading; no code here changes it.
    /// </summary>
    private static int								req_num = 0;
    /// <summary>
    /// FIFO of pending loads. Entries are unique by type and id, because every request method
    /// checks Contains, which uses REQ.Equals.
    /// </summary>
    private static Queue<REQ>						requests = new Queue<REQ>();

    /// <summary>
    /// Clears every cache and calls Unload(true) on each kept bundle. That also unloads the assets
    /// already loaded from those bundles, so sprites handed out earlier no longer have their
    /// textures.
    /// </summary>
    public static void	releaseAll()
    {
        libraryUnitSpriteMC.Clear ();
        libraryUnitSpriteDP.Clear ();
        libraryCCMaterialSprite.Clear ();
        libraryUnitSpriteDoll.Clear();

        foreach(var key in libraryBundles.Keys)
        {
            libraryBundles[key].Unload(true);
        }
        libraryBundles.Clear();
    }

    /// <summary>
    /// Queued requests plus req_num. A request that loadResource has already dequeued is not
    /// counted.
    /// </summary>
    public static int	numLoading {
        get {
            return req_num + requests.Count;
        }
    }

    /// <summary>
    /// busyLoading keeps this true while loadResource is still working on its last dequeued
    /// request, when the queue is already empty.
    /// </summary>
    public static bool	isLoading {
        get {
            return busyLoading || (req_num + requests.Count) > 0;
        }
    }

    /// <summary>
    /// Load callback. loadResource always passes status 0, even on failure, where data is the boxed
    /// int 0 instead of an asset. loadPlate passes -1 on a download error.
    /// </summary>
    public delegate void	Event (int status, long id, System.Object data);

    /// <summary>
    /// Coroutine that downloads the bundle listed for name and passes the sprite of the same name
    /// to the callback. It then calls Unload(false), so the bundle is freed but the sprite stays
    /// valid. When name is not listed in LibraryAsset, nothing happens and the callback is never
    /// called.
    /// </summary>
    public static IEnumerator loadPlate(string name, RuntimeData.Event callback)
    {
        if (pot.MstData.LibraryAsset.contains(name))
        {
            WWW	www = new WWW(pot.Env.ContentsPath+"/" + pot.MstData.LibraryAsset[name]);
            yield return www;
            if (string.IsNullOrEmpty(www.error))
            {
                AssetBundle bundle = www.assetBundle;
                if (callback != null)
                {
                    callback(0, 0, bundle.Load(name, typeof(Sprite)));
                }
                bundle.Unload(false);
            }
            else
            {
                Debug.Log(www.error);
                if (callback != null)
                {
                    callback(-1, 0, null);
                }
                yield break;
            }
        }
    }

    private void	_loadPlate ()
    {
    }

    private enum REQ_TYPE {
        BUNDLE,
        UNIT_MC,
        UNIT_DP,
        UNIT_DP_FRAME,
        UNIT_DOLL,
        COMMON_SE,
    }

    /// <summary>
    /// One queued load. For bundle requests, mst_id holds the hash of res_name, so Equals can
    /// compare ids for both constructors.
    /// </summary>
    private class REQ {
        public REQ_TYPE				type;
        public int					mst_id;
        public string				res_name;
        public RuntimeData.Event	callback;

        public REQ (REQ_TYPE type, int mst_id, RuntimeData.Event callback) {
            this.type = type; this.mst_id = mst_id; this.callback += callback;
        }

        public REQ (REQ_TYPE type, string res_name, RuntimeData.Event callback) {
            this.type = type; this.res_name = res_name; this.mst_id = res_name.GetHashCode(); this.callback += callback;
        }

        /// <summary>
        /// Two requests match when their type and id are equal. A second request for the same item
        /// is therefore not queued, and its callback is dropped.
        /// </summary>
        public override bool Equals (object obj)
        {
            var rq = obj as REQ;
            return rq.mst_id == this.mst_id && rq.type == this.type;
        }

        public override int GetHashCode ()
        {
            return base.GetHashCode ();
        }
    }

    /// <summary>
    /// Looks up the cache by the unit's resource id from MstUnitData.ResId. The indexer throws
    /// KeyNotFoundException if that unit was never loaded.
    /// </summary>
    public static ResUnitSprite	GetUnitSprite (int mst_id)
    {
        mst_id = pot.MstUnitData.ResId(mst_id);
        return libraryUnitSpriteMC[mst_id];
    }

    /// <summary>
    /// Looks up the sprite "&lt;res_name&gt;_dp". Only found sprites are cached, so a miss is
    /// searched for in the bundles again on each call.
    /// </summary>
    public static Sprite	GetCCMaterialCardSprite(string res_name)
    {
        var path = res_name + "_dp";
        if (libraryCCMaterialSprite.ContainsKey(path)) {
            return libraryCCMaterialSprite[path];
        }

        // Looks in "card" first, when it is loaded, then "card_01".
        Sprite sprite = GetBundle("card") != null ? GetBundle("card").Load(path, typeof(Sprite)) as Sprite : null;
        if (sprite != null)
        {
            libraryCCMaterialSprite.Add(path, sprite);
        }
        else
        {
            sprite = GetBundle("card_01").Load(path, typeof(Sprite)) as Sprite;
            if (sprite != null)
            {
                libraryCCMaterialSprite.Add(path, sprite);
            }
        }
        return sprite;
    }

    /// <summary>
    /// Reads the shared cache but never adds to it. On a miss it loads a sprite named res_name from
    /// the bundle of the same name, or returns null when that bundle is not kept.
    /// </summary>
    public static Sprite	GetCCMaterialUnitSprite(string res_name)
    {
        if (libraryCCMaterialSprite.ContainsKey(res_name)) {
            return libraryCCMaterialSprite[res_name];
        }
        Sprite sprite = null;

        AssetBundle bundle = GetBundle(res_name);
        if (bundle != null)
        {
            sprite = bundle.Load(res_name, typeof(Sprite)) as Sprite;
        }

        return sprite;
    }

    /// <summary>
    /// Tries "&lt;ResName&gt;_dp" in "card", then in "card_01". If card_01 lacks it, falls back to
    /// the frame sprite for the unit's element and rarity. Direct hits are returned without
    /// caching; only frame fallbacks are stored under the unit id.
    /// </summary>
    public static ResCardSprite	GetCardSprite (int mst_id)
    {
        if (libraryUnitSpriteDP.ContainsKey(mst_id)) {
            return libraryUnitSpriteDP[mst_id];
        }

        ResCardSprite resSpr = null;

        if (libraryBundles.ContainsKey("card"))
        {
            var mst	= pot.MstData.LibraryUnit.Get(mst_id);
            var res		= mst.ResName + "_dp";

            Sprite	sprite = GetBundle("card").Load(res, typeof(Sprite)) as Sprite;
            if (sprite != null)
            {
                resSpr = new ResCardSprite(res, null, sprite);
                return resSpr;
            }
        }
        if (libraryBundles.ContainsKey("card_01"))
        {
            var mst	= pot.MstData.LibraryUnit.Get(mst_id);
            var res		= mst.ResName + "_dp";

            Sprite	sprite = GetBundle("card_01").Load(res, typeof(Sprite)) as Sprite;
            if (sprite != null)
            {
                resSpr = new ResCardSprite(res, null, sprite);
                return resSpr;
            }
            else
            {
                // Frame name built from the unit's element and rarity digits, for example
                // "b_r_dp".
                var frm_name	= getCardFrameResName(getCardFrameID(mst_id));

                // "card" is looked in only when it is loaded.
                sprite = libraryBundles.ContainsKey("card") ? libraryBundles["card"].Load(frm_name, typeof(Sprite)) as Sprite : null;
                if (sprite != null)
                {
                    resSpr = new ResCardSprite(res, null, sprite);
                    libraryUnitSpriteDP.Add(mst.Id, resSpr);
                    return resSpr;
                }

                sprite = libraryBundles["card_01"].Load(frm_name, typeof(Sprite)) as Sprite;
                if (sprite != null)
                {
                    resSpr = new ResCardSprite(res, null, sprite);
                    libraryUnitSpriteDP.Add(mst.Id, resSpr);
                    return resSpr;
                }
            }
        }

        // With nothing found, returns the first cached card entry of any unit, or null when the
        // cache is empty.
        Debug.Log(string.Format("error GetCardSprite({0})", mst_id));

        foreach (var item in libraryUnitSpriteDP)
        {
            return item.Value;
        }

        return null;
    }

    /// <summary>
    /// Frame sprite for the unit's element and rarity. Unlike the other getters, it prefers
    /// "card_01" and reads "card" only when card_01 is not loaded, and it does not cache the
    /// result.
    /// </summary>
    public static	ResCardSprite	GetCardFrameSprite (int mst_id)
    {
        var frm_type	= getCardFrameID(mst_id);

        if (libraryUnitSpriteDP.ContainsKey(frm_type)) {
            return libraryUnitSpriteDP[frm_type];
        }

        var res_name	= getCardFrameResName(getCardFrameID(mst_id));
        Sprite		sprite	= null;

        if (GetBundle("card_01") != null)
        {
            sprite = GetBundle("card_01").Load(res_name, typeof(Sprite)) as Sprite;
            if (sprite != null)
            {
                ResCardSprite resSpr = new ResCardSprite(res_name, null, sprite);
                
                return resSpr;
            }
        }
        else if (GetBundle("card") != null)
        {
            sprite = GetBundle("card").Load(res_name, typeof(Sprite)) as Sprite;
            if (sprite != null)
            {
                ResCardSprite resSpr = new ResCardSprite(res_name, null, sprite);
                
                return resSpr;
            }
        }

        Debug.Log(string.Format("error GetCardSprite({0})", frm_type));

        return null;
    }

    /// <summary>
    /// Doll sprites come only from the UNIT_DOLL request. A miss logs and calls Debug.Break, which
    /// pauses play mode in the editor.
    /// </summary>
    public static ResCardSprite GetDollSprite (int mst_id)
    {
        if (libraryUnitSpriteDoll.ContainsKey(mst_id)) {
            return libraryUnitSpriteDoll[mst_id];
        }

        Debug.Log(string.Format("error GetCardSprite({0})", mst_id));
        Debug.Break();
        return null;
    }
    public static void	unloadUnitSpriteAll ()
    {
        libraryUnitSpriteMC.Clear ();
    }
    /// <summary>
    /// Also unloads the unit's "&lt;ResName&gt;_mc" bundle if it is still registered, keeping the
    /// assets already loaded from it.
    /// </summary>
    public static void	unloadUnitSprite (int mst_id)
    {
        if (libraryUnitSpriteMC.ContainsKey(mst_id)) {
            var mst	= pot.MstData.LibraryUnit.Get(mst_id);

            libraryUnitSpriteMC.Remove(mst_id);
            unloadBundle(mst.ResName	+ "_mc", false);
        }
    }

    public static void	unloadCardSpriteAll ()
    {
        libraryUnitSpriteDP.Clear();
        libraryCCMaterialSprite.Clear();
    }
    /// <summary>
    /// Removes only the cache entry; no bundle is unloaded.
    /// </summary>
    public static void	unloadCardSprite (int mst_id)
    {
        if (libraryUnitSpriteDP.ContainsKey(mst_id)) {
            var mst	= pot.MstData.LibraryUnit.Get(mst_id);

            libraryUnitSpriteDP.Remove(mst_id);
        }
    }

    public static void	unloadDollSpriteAll ()
    {
        libraryUnitSpriteDoll.Clear();
    }
    public static void	unloadDollSprite (int mst_id)
    {
        if (libraryUnitSpriteDoll.ContainsKey(mst_id)) {
            var mst	= pot.MstData.LibraryUnit.Get(mst_id);
            var res		= mst.ResName;
            libraryUnitSpriteDoll.Remove(mst_id);
            unloadBundle(res, false);
        }
    }

    /// <summary>
    /// Returns null and logs when no bundle of that name has been loaded and kept.
    /// </summary>
    public static AssetBundle GetBundle (string bundleName)
    {
        if (libraryBundles.ContainsKey (bundleName)) {
            return libraryBundles[bundleName];
        }
        Debug.Log(string.Format("error GetBundle({0}) = null", bundleName));
        return null;
    }

    /// <summary>
    /// With the default false, the bundle is freed but assets already loaded from it stay valid.
    /// </summary>
    public static void			unloadBundle (string bundleName, bool unloadResouece = false)
    {
        if (libraryBundles.ContainsKey(bundleName)) {
            libraryBundles[bundleName].Unload(unloadResouece);
            libraryBundles.Remove(bundleName);
        }
    }

    /// <summary>
    /// Maps seName through SeTable to an asset name and loads that clip from the "SE" bundle.
    /// Returns null when the table is missing, the name is unmapped or the SE bundle is not loaded
    /// yet. It logs only when the bundle lacks the clip.
    /// </summary>
    public static AudioClip	GetSE (string seName)
    {
        if (pot.MstData.SeTable != null)
        {
            var name = pot.MstData.SeTable.FindSingle(seName);
            if (name != null && libraryBundles.ContainsKey("SE"))
            {
                AudioClip	clip = libraryBundles["SE"].Load(name) as AudioClip;
                if (clip == null)
                {
                    Debug.Log(string.Format("error GetSE({0})=?", seName));
                }
                return clip;
            }
        }

        return null;
    }
    
    public static void	requestLoadBundle (string bundleName, RuntimeData.Event callback = null)
    {
        // A bundle already kept is not requested again, and the callback passed here is then not
        // called.
        if (libraryBundles.ContainsKey(bundleName)) {
            return;
        }

        var REQ = new REQ(REQ_TYPE.BUNDLE, bundleName, callback);
        if (!requests.Contains(REQ)) {
            requests.Enqueue(REQ);
        }
    }

    /// <summary>
    /// Keyed by the resource id, so units that map to the same ResId share one request and one
    /// cache entry.
    /// </summary>
    public static void	requestLoadUnit (pot.MstUnitData mst_unit, RuntimeData.Event callback = null)
    {
        var id = pot.MstUnitData.ResId(mst_unit.Id);
        if (libraryUnitSpriteMC.ContainsKey(id)) {
            return;
        }

        var REQ = new REQ(REQ_TYPE.UNIT_MC, id, callback);
        if (!requests.Contains(REQ)) {
            requests.Enqueue(REQ);
        }
    }

    /// <summary>
    /// Queues the two card bundles ahead of the card request, so the FIFO loader has them open when
    /// it reaches UNIT_DP. The frame is queued after the card request.
    /// </summary>
    public static void	requestLoadCard (pot.MstUnitData mst_unit, RuntimeData.Event callback = null)
    {
        requestLoadBundle("card", null);
        requestLoadBundle("card_01", null);

        if (libraryUnitSpriteDP.ContainsKey(mst_unit.Id)) {
            return;
        }

        var REQ = new REQ(REQ_TYPE.UNIT_DP, mst_unit.Id, callback);
        if (!requests.Contains(REQ)) {
            requests.Enqueue(REQ);
        }

        requestLoatCardFrame(mst_unit);
    }

    /// <summary>
    /// The frame sprite is cached under the frame id, so units of the same element and rarity share
    /// one frame request.
    /// </summary>
    public static void	requestLoatCardFrame (pot.MstUnitData mst_unit)
    {
        var frm_type	= getCardFrameID(mst_unit);

        if (libraryUnitSpriteDP.ContainsKey(frm_type)) {
            return;
        }

        var REQ = new REQ(REQ_TYPE.UNIT_DP_FRAME, frm_type, null);
        if (!requests.Contains(REQ)) {
            requests.Enqueue(REQ);
        }
    }

    /// <summary>
    /// Queued under the unit id; the UNIT_DOLL branch of loadResource stores the result in
    /// libraryUnitSpriteDoll.
    /// </summary>
    public static void	requestLoadDoll (pot.MstUnitData mst_unit, RuntimeData.Event callback = null)
    {
        if (libraryUnitSpriteDoll.ContainsKey(mst_unit.Id)) {
            return;
        }

        var REQ = new REQ(REQ_TYPE.UNIT_DOLL, mst_unit.Id, null);
        if (!requests.Contains(REQ)) {
            requests.Enqueue(REQ);
        }
    }

    /// <summary>
    /// One SE bundle is shared, so the request uses id 0 and repeated calls collapse into one
    /// queued entry.
    /// </summary>
    public static void	requestLoadSE ()
    {
        if (libraryBundles.ContainsKey("SE")) {
            return;
        }

        var REQ = new REQ(REQ_TYPE.COMMON_SE, 0, null);
        if (!requests.Contains(REQ)) {
            requests.Enqueue(REQ);
        }
    }

    /// <summary>
    /// Drops the cached doll sprite without unloading any bundle.
    /// </summary>
    public static void	releaseDoll (pot.MstUnitData mst_unit)
    {
        if (libraryUnitSpriteDoll.ContainsKey(mst_unit.Id)) {
            libraryUnitSpriteDoll.Remove(mst_unit.Id);
        }
    }

    /// <summary>
    /// Packs the element into the ten-millions digit and the rarity into the millions digit.
    /// Element 2 and rarity 3 give 23,000,000, which getCardFrameResName turns into "b_r_dp".
    /// </summary>
    public static int	getCardFrameID (pot.MstUnitData mst_unit)
    {
        // カードフレーム
        return (int)mst_unit.Zokusei * 10000000 + (int)mst_unit.Rarity * 1000000;
    }
    public static int	getCardFrameID (int mst_id)
    {
        return getCardFrameID(pot.MstData.GetUnit(mst_id));
    }

    /// <summary>
    /// Indexed by the digits that getCardFrameID packs; index 0 maps to an empty string.
    /// </summary>
    private static string[]	_zokusei = { "", "a", "b", "c", "d", "e" };
    private static string[]	_rarity  = { "", "n", "hn", "r", "sr", "ssr", "l" };

    /// <summary>
    /// Reverses getCardFrameID: 23,000,000 / 10,000,000 = 2 selects "b", and 23,000,000 / 1,000,000
    /// % 10 = 3 selects "r". An element above 5 or a rarity above 6 indexes past the arrays and
    /// throws IndexOutOfRangeException.
    /// </summary>
    private static string	getCardFrameResName (int id)
    {
        return string.Format("{0}_{1}_dp",
                             _zokusei[id / 10000000],
                             _rarity[id / 1000000 % 10]);
    }

    public static string	getResName (int id)
    {
        return pot.MstData.MstIDToResName(id);
    }

    // --------------------
    // ステータスの限界強化
    private static bool									stlengthen_repeat = false;
    public static bool									StlengthenRepeat		{ get { return stlengthen_repeat; } }
    /// <summary>
    /// Sets the flag read through StlengthenRepeat and records which unit it applies to.
    /// </summary>
    public static void									OkStlengthenRepeat (long unit_id)
    {
        stlengthen_repeat	= true;
        stlengthen_repeat_unit_id = unit_id;
    }

    public static void									NotStlengthenRepeat ()
    {
        stlengthen_repeat	= false;
    }

    // 並び順保持用 20131127
    public static List<pot.UsrUnitData> _temp_debug_party = null;

    public static bool multi_debug_battle = false;

    public enum MultiKind
    {
        host = 0,
        client = 1
    }
    /// <summary>
    /// Defaults to host.
    /// </summary>
    public static MultiKind _multi_kind = MultiKind.host;
    /// <summary>
    /// Rewards of one battle: map and stage, player experience, coin, experience for five unit
    /// slots, acquired units and chests.
    /// </summary>
    public class BattleAcquireData {

        public int mapId;
        public int stageId;
        public int playerExp;
        public int coin;
        public int[] arrayUnitExp = new int[5];
        public List<pot.UsrUnitData> acqUnit = new List<pot.UsrUnitData>();
        public List<TreasureChest> chest = new List<TreasureChest>();

        public BattleAcquireData()
        {
            for(int i=0; i<arrayUnitExp.Length; i++)
            {
                arrayUnitExp[i] = 0;
            }
        }
    }
    // BATTLE結果保持用
    public static BattleAcquireData _battle_acquire_temp_data = null;

    /// <summary>
    /// Set for the whole run of loadResource, so isLoading stays true until the run ends.
    /// </summary>
    private static bool	busyLoading = false;

    /// <summary>
    /// Coroutine that serves queued requests in order. Requests added while it runs are served in
    /// the same run, because the loop rechecks the queue. Unit and doll bundles are read and then
    /// unloaded with false, while SE and named bundles stay in libraryBundles for later Get calls.
    /// </summary>
    public static IEnumerator	loadResource ()
    {
        busyLoading = true;

        while (requests.Count > 0)
        {
            var req = requests.Dequeue();

            switch (req.type)
            {
            case REQ_TYPE.UNIT_MC:
                {
                    var	mst_unit	= pot.MstData.LibraryUnit.Get(req.mst_id);
                    var	path		= mst_unit.ResName + "_mc";

                    AssetBundle	bundle;

                    // Loops until a bundle exists; if the placeholder "0000_mc" cannot be found
                    // either, it gives up.
                    while(true)
                    {
                        if (libraryBundles.ContainsKey(path)) {
                            bundle	= libraryBundles[path];
                        }
                        else if (pot.MstData.LibraryAsset.contains(path)) {
                            WWW	www = new WWW(pot.Env.ContentsPath+"/" + pot.MstData.LibraryAsset[path]);
                            yield return www;

                            if (string.IsNullOrEmpty(www.error))
                            {
                                bundle = www.assetBundle;
                                libraryBundles.Add(path, bundle);
                            }
                            else
                            {
                                Debug.Log(www.error);

                                if (req.callback != null) {
                                    // The callback hears of each failed attempt, so it can run
                                    // once for the unit's own path and again for "0000_mc".
                                    req.callback(0, mst_unit.Id, 0);
                                }
                                if (path == "0000_mc") {
                                    break;
                                }
                                path = "0000_mc";
                                continue;
                            }
                        }
                        else
                        {
                            if (req.callback != null) {
                                req.callback(0, mst_unit.Id, 0);
                            }
                            if (path == "0000_mc") {
                                break;
                            }
                            path = "0000_mc";
                            continue;
                        }

                        // Even when the "0000_mc" bundle was used, the sprite is cached under the
                        // requested unit's id.
                        ResUnitSprite	sprite = new ResUnitSprite(mst_unit, bundle);

                        libraryUnitSpriteMC.Add (mst_unit.Id, sprite);
                        if (req.callback != null) {
                            req.callback(0, mst_unit.Id, libraryUnitSpriteMC[mst_unit.Id]);
                        }
                    
                        // Unload(false) frees the bundle but keeps the assets the ResUnitSprite
                        // took from it.
                        libraryBundles.Remove(path);
                        bundle.Unload(false);

                        break;
                    }
                }
                break;
            case REQ_TYPE.UNIT_DP:
                {
                    var mst	= pot.MstData.LibraryUnit.Get(req.mst_id);
                    var res		= mst.ResName + "_dp";

                    ResCardSprite sprite = null;

                    Sprite  spr = null;
                    if (GetBundle("card") != null)
                    {
                        spr = GetBundle("card").Load(res, typeof(Sprite)) as Sprite;
                        // When "card" is loaded, the entry is built even if the lookup failed. spr
                        // stays null in that case, so the later steps still try card_01 and the
                        // frame.
                        sprite = new ResCardSprite(res, null, spr);
                    }

                    if (spr == null && GetBundle("card_01") != null)
                    {
                        spr = GetBundle("card_01").Load(res, typeof(Sprite)) as Sprite;
                        if (spr != null)
                        {
                            sprite = new ResCardSprite(res, null, spr);
                        }
                    }

                    // The frame fallback reads only "card", so when only card_01 is loaded the
                    // cached entry can be null.
                    if (spr == null)
                    {
                        Debug.Log(" is not found dp sprite");

                        var frm_name	= getCardFrameResName(getCardFrameID(req.mst_id));
                        if (GetBundle("card") != null)
                        {
                            spr = libraryBundles["card"].Load(frm_name, typeof(Sprite)) as Sprite;
                        }
                        if (spr != null)
                        {
                            sprite = new ResCardSprite(res, null, spr);
                        }
                    }

                    // Caches whatever was found, null included, under the unit id, where
                    // GetCardSprite's cache check returns it.
                    libraryUnitSpriteDP.Add(mst.Id, sprite);

                    if (req.callback != null) {
                        req.callback(0, mst.Id, libraryUnitSpriteDP[mst.Id]);
                    }
                }
                break;
            case REQ_TYPE.UNIT_DP_FRAME:
                {
                    // Here mst_id carries a frame id from getCardFrameID, not a unit id.
                    var res		= getCardFrameResName(req.mst_id);

                    ResCardSprite	sprite = null;

                    if (GetBundle("card") != null)
                    {
                        Sprite	spr = GetBundle("card").Load(res, typeof(Sprite)) as Sprite;
                        sprite = new ResCardSprite(res, null, spr);
                    }
                    else
                    {
                        Sprite	spr = GetBundle("card_01").Load(res, typeof(Sprite)) as Sprite;
                        if (spr != null)
                        {
                            sprite = new ResCardSprite(res, null, spr);
                        }
                        else
                        {
                            if (req.callback != null) {
                                req.callback(0, req.mst_id, 0);
                            }
                            // break leaves the switch, so this request is dropped and the rest of
                            // the queue is still served.
                            break;
                        }
                    }
                    libraryUnitSpriteDP.Add(req.mst_id, sprite);

                    if (req.callback != null) {
                        req.callback(0, req.mst_id, libraryUnitSpriteDP[req.mst_id]);
                    }
                }

                break;
            case REQ_TYPE.UNIT_DOLL:
                {
                    var mst_unit	= pot.MstData.LibraryUnit.Get(req.mst_id);
                    var	path		= mst_unit.ResName;

                    AssetBundle	bundle;

                    while(true)
                    {
                        if (libraryBundles.ContainsKey(path)) {
                            bundle	= libraryBundles[path];
                        }
                        else if (pot.MstData.LibraryAsset.contains(path)) {
                            WWW	www = new WWW(pot.Env.ContentsPath+"/" + pot.MstData.LibraryAsset[path]);
                            yield return www;

                            if (string.IsNullOrEmpty(www.error))
                            {
                                // A downloaded doll bundle is not added to libraryBundles; it is
                                // unloaded with false once the sprite is built.
                                bundle = www.assetBundle;
                            }
                            else
                            {
                                Debug.Log(string.Format("error assetBundles:{0}\n{1}", path, www.error));

                                if (req.callback != null) {
                                    req.callback(0, mst_unit.Id, 0);
                                }
                                // After the first failure the placeholder "XX_hn_0000" is tried
                                // once. A second failure leaves the loop with nothing cached.
                                if (path == "XX_hn_0000") {
                                    break;
                                }
                                path = "XX_hn_0000"; // dummy
                                continue;
                            }
                        }
                        else
                        {
                            if (req.callback != null) {
                                req.callback(0, mst_unit.Id, 0);
                            }

                            if (path == "XX_hn_0000") {
                                break;
                            }
                            path = "XX_hn_0000"; // dummy
                            continue;
                        }

                        // Built with the unit's own ResName even when the placeholder bundle was
                        // loaded.
                        ResCardSprite	sprite = new ResCardSprite(mst_unit.ResName, bundle);

                        // An earlier run may already have cached this unit, and Dictionary.Add
                        // would throw on a duplicate key.
                        if (!libraryUnitSpriteDoll.ContainsKey(mst_unit.Id)) {
                            libraryUnitSpriteDoll.Add (mst_unit.Id, sprite);
                        }
                        if (req.callback != null) {
                            req.callback(0, mst_unit.Id, libraryUnitSpriteDoll[mst_unit.Id]);
                        }

                        bundle.Unload(false);
                        break;
                    }
                }
                break;
            case REQ_TYPE.COMMON_SE:
                // Checked again at run time, since the bundle may have been loaded after the
                // request was queued. A download failure is only logged.
                if (!libraryBundles.ContainsKey("SE") && pot.MstData.LibraryAsset.contains("SE"))
                {
                    WWW	www = new WWW(pot.Env.ContentsPath+"/" + pot.MstData.LibraryAsset["SE"]);
                    yield return www;

                    if (string.IsNullOrEmpty(www.error))
                    {
                        libraryBundles.Add("SE", www.assetBundle);
                    }
                    else
                    {
                        Debug.Log(string.Format("error:{0}\n{1}", "SE", www.error));
                    }
                }
                break;
            case REQ_TYPE.BUNDLE:
                // Same recheck as for SE. Only a successful load calls the callback, with id 0 and
                // the AssetBundle as data.
                if (!libraryBundles.ContainsKey(req.res_name) && pot.MstData.LibraryAsset.contains(req.res_name))
                {
                    WWW	www = new WWW(pot.Env.ContentsPath+"/" + pot.MstData.LibraryAsset[req.res_name]);
                    yield return www;

                    if (string.IsNullOrEmpty(www.error))
                    {
                        libraryBundles.Add(req.res_name, www.assetBundle);
                        if (req.callback != null) {
                            req.callback(0, 0, libraryBundles[req.res_name]);
                        }
                    }
                    else
                    {
                        Debug.Log(string.Format("error:{0}\n{1}", req.res_name, www.error));
                    }
                }
                break;
            }
        }

        busyLoading = false;
    }

    /// <summary>
    /// Unlike releaseAll, this leaves every bundle in libraryBundles loaded.
    /// </summary>
    public static void 	releaseSpriteAll()
    {
        libraryCCMaterialSprite.Clear();
        libraryUnitSpriteMC.Clear();
        libraryUnitSpriteDP.Clear();
        libraryUnitSpriteDoll.Clear();
    }
}
