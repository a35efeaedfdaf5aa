using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Xml;
using pot;
using Calrivio;
using calrivio.math;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    public class BattleTests : System.IDisposable
    {
        // Positions in a unit table (ResUnitSprite.EAnim): 1 STAND_R_ANIM, 9 ATACK_F_ANIM.
        const int STAND_R_ANIM = 1, ATACK_F_ANIM = 9;

        static int Pattern(float time, Anim.SPRITE_ANIMATION anim)
        {
            int key;
            Vector3 move;
            return Anim.stepAnim(time, anim, out key, out move);
        }

        [Fact]
        public void StepAnimWalksKeyframesOfUnitTable()
        {
            // Attack: keys 0.06 → 13, 0.08 → 14, 0.154 → 15, one-shot of 0.294 s.
            var attack = ResUnitSprite_normal._animSet[ATACK_F_ANIM];
            Assert.Equal(14, Pattern(0.1f, attack));
            Assert.Equal(15, Pattern(0.2f, attack));
            Assert.Equal(15, Pattern(5f, attack));
            Assert.False(Anim.isEnd(0.2f, attack));
            Assert.True(Anim.isEnd(0.3f, attack));

            // Stand loops over 1 s: 0 → 1, 0.5 → 2, and wraps.
            var stand = ResUnitSprite_normal._animSet[STAND_R_ANIM];
            Assert.Equal(1, Pattern(0.2f, stand));
            Assert.Equal(2, Pattern(0.7f, stand));
            Assert.Equal(1, Pattern(1.2f, stand));
            Assert.False(Anim.isEnd(10f, stand));
        }

        [Fact]
        public void RoutesLoadFromMapXmlAndCirclesHitWhenTouching()
        {
            var xml = new XmlDocument();
            xml.LoadXml("<map><route_ground><route><point value=\"0,5\"/><point value=\"1, 5\"/><point value=\"1,4\"/></route>"
                      + "<route><point value=\"9,0\"/></route></route_ground></map>");
            ResRoute[] ground = ResRoute.loadFromXmlArray(xml.SelectSingleNode("/map/route_ground"));
            Assert.Equal(2, ground.Length);
            Assert.Equal(new[] { new Point2(0, 5), new Point2(1, 5), new Point2(1, 4) }, ground[0].points);
            Assert.Empty(ResRoute.loadFromXmlArray(xml.SelectSingleNode("/map/route_air")));

            var a = new Circle2D(new Vector2(0f, 0f), 1f);
            Assert.True(a.overlaped(new Circle2D(new Vector2(3f, 0f), 2f)));
            Assert.False(a.overlaped(new Circle2D(new Vector2(3f, 0.5f), 2f)));
        }

        static Dictionary<string, object> Json(string text)
        {
            return MiniJSON.Json.Deserialize(text) as Dictionary<string, object>;
        }

        // Master tables and settings the game keeps in statics; put back after the test.
        readonly List<(FieldInfo, object)> saved = new List<(FieldInfo, object)>();

        void SetField(System.Type type, string field, object value)
        {
            FieldInfo f = type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static);
            saved.Add((f, f.GetValue(null)));
            f.SetValue(null, value);
        }

        public void Dispose()
        {
            foreach (var (f, old) in saved) f.SetValue(null, old);
        }

        // A map package as ResMap(byte[]) reads it: content.xml in a zip, a 4×3 grid, one ground route.
        static ResMap MapPackage()
        {
            var bytes = new MemoryStream();
            using (var zip = new ZipArchive(bytes, ZipArchiveMode.Create, true))
            using (var w = new StreamWriter(zip.CreateEntry("map/content.xml").Open()))
            {
                w.Write("<map version=\"1.1\"><crystal value=\"3,1\"/>"
                      + "<map-attribute location=\"0,0\" size=\"256,192\" grid-size=\"64\" attribute-width=\"4\" attribute-height=\"3\">"
                      + "0 0 0 0  0x804 0x801 0x801 2  0 0 0 0</map-attribute>"
                      + "<route_ground><route><point value=\"0,1\"/><point value=\"1,1\"/><point value=\"2,1\"/><point value=\"3,1\"/></route></route_ground></map>");
            }
            return new ResMap(bytes.ToArray());
        }

        [Fact]
        public void WaveManagerSchedulesEncountGroupsAsWaves()
        {
            string unit = "{\"mst_id\":11000100,\"type\":1,\"rarity\":1,\"zokusei\":1,\"hp\":450,\"hp_curve\":\"flat\",\"atk_ground\":90,\"atk_curve\":\"flat\","
                        + "\"atk_speed\":1,\"atk_speed_curve\":\"flat\",\"defence\":40,\"defence_curve\":\"flat\",\"magic_defence\":30,"
                        + "\"magic_defence_curve\":\"flat\",\"move_speed\":1,\"move_speed_curve\":\"flat\",\"hit_radius\":30}";
            SetField(typeof(MstData), "unit_data", new MstLibraryUnitData(Json("{\"items\":[" + unit + "]}")));
            SetField(typeof(MstData), "doll_type_data", new MstLibraryDollTypeData(Json("{\"items\":[{\"type\":1,\"move_type\":1}]}")));
            SetField(typeof(MstData), "move_speed_data", new MstLibraryMoveSpeedData(Json("{\"items\":[{\"type\":1,\"speed\":500}]}")));
            SetField(typeof(MstData), "battle_levelup_status_data", new MstLibraryBattleLevelSparationData(
                Json("{\"items\":[{\"identifier\":\"flat\",\"value\":[\"100\",\"100\"],\"level\":[1,90]}]}")));
            SetField(typeof(MstData), "attack_data", new MstLibraryAttackData(Json("{\"data\":[{\"attack_id\":1,\"attack_type\":1}]}")));
            SetField(typeof(MstData), "attack_interval_data", new MstLibraryAttackIntervalData(Json("{\"items\":[{\"type\":1,\"wait_time_ms\":1500}]}")));
            SetField(typeof(MstData), "stage_data", new MstLibraryStageData(Json("{\"stages\":[{\"stage_id\":1,\"title\":\"\"}],\"maps\":[{\"stage_id\":1,\"map_id\":101,\"encount\":[],\"summon_encount\":[]}]}")));
            SetField(typeof(MstData), "drop_chip_data", new MstDropData(Json("{\"items\":[]}")));

            // game/start's game_settings: two waves (3 s, then 5 s) and one initial unit placed at (2,0).
            string cell = "{{\"group\":{0},\"group_type\":{1},\"mst_id\":11000100,\"min\":1,\"max\":1,\"rate_hp\":100,\"rate_atk\":100,\"rate_def\":100,"
                        + "\"rate_wt\":100,\"wait_time\":{2},\"distance\":50,\"entrance_number\":1,\"initial_x\":2,\"initial_y\":0}}";
            string encounts = string.Join(",", string.Format(cell, 1, 0, 3000), string.Format(cell, 1, 0, 3000),
                                          string.Format(cell, 2, 0, 5000), string.Format(cell, 3, (int)EncountGroupTypes.initial, 0));
            SetField(typeof(UsrData), "gameSettings", new UsrGameSettings(Json(
                "{\"game_id\":1,\"stage_id\":1,\"map_id\":101,\"encounts\":[" + encounts + "],\"drop_items\":[]}")));

            var waves = new WaveManager(MstData.LibraryQuestStage.getMap(101));
            waves.Init(MapPackage(), new int[0]);

            // The initial unit takes serial 0 and stands at its own place; the waves count on from 1.
            Assert.Single(waves.InitEnemyData);
            Assert.Equal(new Point2(2, 0), waves.InitEnemyData[0].sortiePos);
            Assert.Equal(new[] { 1, 2, 3 }, waves.EnemyCharaParameters.ConvertAll(p => p.enemyId));
            Assert.Equal(2, waves.getWaveMax());
            Assert.Equal(4, waves.AllWaveEnemys);
            Assert.Equal(1, waves.CreateSerial);
            Assert.Equal(new Point2(0, 1), waves.getEnemyCreateParamter(2).SortiePoint);
            Assert.Equal(1.052374f / 0.5f, waves.getParameter(2).aperRate, 4);

            // A wave waits its interval before its first unit only; the last of a wave ends it.
            Assert.Equal(3f, waves.getWaveIntervalTime(1));
            Assert.Equal(0f, waves.getWaveIntervalTime(2));
            Assert.Equal(5f, waves.getWaveIntervalTime(3));
            Assert.False(waves.WaveLastCheck(1));
            Assert.True(waves.WaveLastCheck(2));
            Assert.Equal(1, waves.SerialWavePresent(3));
            Assert.False(waves.LastEnemyCheck(2));
            Assert.True(waves.LastEnemyCheck(3));

            // The sortie fires once the wave's interval has run, then waits for the next serial.
            EngineHost.Init(Path.Combine(Path.GetTempPath(), "pot-battle-waves"));
            int frames = 0;
            while (!waves.MultiBattleMain() && frames < 200) { EngineHost.Frame(); frames++; }
            Assert.InRange(frames * Time.deltaTime, 2.9f, 3.1f);
            EngineHost.Frame();
            Assert.False(waves.MultiBattleMain());
            waves.SerialIdSet(waves.getNextSortieEnemySerialId(1));
            Assert.True(waves.MultiBattleMain());
        }

        [Fact]
        public void AttackTriggerFiresOnceAnAttackAndNotAgainOnATurn()
        {
            EngineHost.Init(Path.Combine(Path.GetTempPath(), "pot-battle-sprite"));
            var chara = new GameObject("chara").AddComponent<SpriteRenderer>().gameObject.AddComponent<CharaSprite>();
            chara.ResSprite = new ResUnitSprite(new MstUnitData(Json("{\"res_name\":\"a_n_0001\",\"type\":1}")), new AssetBundle());

            // Frames of 1/30 s over the attack (trigger key at 0.154 s); turning keeps the time, as
            // BaseCharaPrefab does when the target moves round the unit mid-attack.
            chara.setAnim(ResUnitSprite.EAnim.ATACK_F_ANIM, 0f);
            var fired = new List<int>();
            for (int frame = 1; frame <= 9; frame++)
            {
                if (frame == 3) chara.setAnim(ResUnitSprite.EAnim.ATACK_L_ANIM, chara.Time);
                if (frame == 7) chara.setAnim(ResUnitSprite.EAnim.ATACK_R_ANIM, chara.Time);
                chara.doUpdateSprite(1f / 30f);
                if (chara.AttackTrigger) fired.Add(frame);
            }
            Assert.Equal(new[] { 5 }, fired);
            Assert.True(chara.isEnd);

            // The next attack starts over and fires again.
            chara.setAnim(ResUnitSprite.EAnim.ATACK_F_ANIM, 0f);
            chara.doUpdateSprite(0.2f);
            Assert.True(chara.AttackTrigger);
        }
    }
    public class BattlePlaceTests : GameSession
    {
        /// <summary>
        /// A finger pressed on a card of the hand, moved in steps and lifted over the map: the card is held,
        /// dropped on a placeable cell and its unit stands on the map.
        /// </summary>
        [Fact]
        public void DraggedCardPlacesItsUnitOnTheMap()
        {
            Start("main");
            MainCardScreen cards = null;
            Assert.True(RunUntil(() => (cards = Find<MainCardScreen>()) != null && cards.contorlCard.CardList.Count > 0
                && cards.contorlCost.CostValue >= cards.contorlCard.CardList[0].Cost));
            // The main phase's cost check marks the card usable.
            MainBattleChara battle = Find<MainBattleChara>();
            Assert.True(RunUntil(() => cards.contorlCard.CardList[0].CardUse));
            Assert.Equal(0, battle.TowerExistenceCount());

            Vector3 card = ui_root.instance.controlCamera.WorldToScreenPoint(cards.contorlCard.CardList[0].GetComponent<Collider2D>().bounds.center);
            var from = new Vector2(card.x, card.y);
            // A cell where a unit can stand, on the screen where the map camera shows it.
            MapPrefab cell = Find<ControlMap>().MapPrefabData.First(m => m.placeKind == MapConst.PlaceKind.SetTower && OnScreen(MapPoint(m)));
            Vector2 to = MapPoint(cell);
            Drag(from, to);

            Assert.True(RunUntil(() => battle.TowerExistenceCount() == 1, 10));

            // A max HP gain (the overthrow effect, +50 %) raises the placed unit's HP by the gain.
            BaseCharaPrefab doll = battle.controlTowerChara.GetComponentInChildren<BaseCharaPrefab>();
            int hp = doll.CharaPara.Hp, max = doll.CharaPara.MaxHp;
            doll.BattleStatusEffectAppend(BattleStatusEffect.GetOverthrowParameterData(0.5f));
            Assert.Equal(max + max / 2, doll.CharaPara.MaxHp);
            Assert.Equal(hp + max / 2, doll.CharaPara.Hp);

            // An orb added while another waits for cleanup, flagged for erase, takes its room: the full count stays.
            SkillOrbManager orbs = Find<SkillOrbManager>();
            while (orbs.OrbCount() < orbs.MaxOrb) orbs.OrbAdd(CharaAttributeKind.Fire);
            orbs.OldOrbDelete();
            orbs.OrbAdd(CharaAttributeKind.Fire);
            Assert.Equal(orbs.MaxOrb, orbs.OrbCount());
        }

        static Vector2 MapPoint(MapPrefab m)
        {
            Vector3 p = GameObjectCommon.MapCamera.WorldToScreenPoint(GameObjectCommon.gameScreenObj.transform.position + (Vector3)m.boundLayout.center);
            return new Vector2(p.x, p.y);
        }

        static bool OnScreen(Vector2 p) => p.x > 0 && p.x < Screen.width && p.y > 0 && p.y < Screen.height;
    }
}
