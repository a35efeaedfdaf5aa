/*
 * Checks two pieces of game logic against master tables built in memory: the attribute-scaled
 * damage formula with its rarity floor, and the place position picked from a doll type. Map builds
 * a disposition table from a few percent cells. SetMaster swaps that table into a private static
 * of MstData by reflection and hands back the old value so the test can put it back.
 */
using System.Collections.Generic;
using System.Reflection;
using pot;
using Xunit;

namespace Pot.Tests
{
    public class CompileFixTests
    {
        // Percent rows per attribute (Fire..Darkness), as MstDispositionData reads them.
        static MstDispositionMap Map(params (CharaAttributeKind row, CharaAttributeKind col, long pct)[] cells)
        {
            // One row for each attribute value from 1 to 5; any cell not named stays at 0 %, so
            // only the listed pairings change a result.
            var rows = new List<object>();
            for (int r = 1; r <= 5; r++)
            {
                var values = new List<object> { 0L, 0L, 0L, 0L, 0L };
                // The column index is the attribute value minus one, so each cell lands in its
                // attacker's row at the opposing attribute's slot.
                foreach (var c in cells) if ((int)c.row == r) values[(int)c.col - 1] = c.pct;
                rows.Add(new Dictionary<string, object> { { "disposition", (long)r }, { "values", values } });
            }
            return new MstDispositionMap(new Dictionary<string, object> { { "data", rows } });
        }

        static object SetMaster(string field, object value)
        {
            // The old value is read before the write so the caller can restore it; a misspelt
            // field name gives a null FieldInfo, and the next line throws.
            var f = typeof(MstData).GetField(field, BindingFlags.NonPublic | BindingFlags.Static);
            var old = f.GetValue(null);
            f.SetValue(null, value);
            return old;
        }

        [Fact]
        public void DamageCalculateScalesByAttributeAndKeepsTheRarityMinimum()
        {
            var fields = new[] { "disposition_attack_map", "disposition_defence_map", "min_damage_data" };
            // In the defence map the row is the defender's attribute, so Wood facing a Fire attack
            // at −50 % halves the 40 defence in the first check. The min_damage table has a single
            // row, rarity R at 10, so Wood against Water below (no cells, 20 − 60 = −40) is raised
            // to 10.
            var old = new[] {
                SetMaster(fields[0], Map((CharaAttributeKind.Fire, CharaAttributeKind.Wood, 50), (CharaAttributeKind.Light, CharaAttributeKind.Darkness, 100), (CharaAttributeKind.Fire, CharaAttributeKind.Fire, 50))),
                SetMaster(fields[1], Map((CharaAttributeKind.Wood, CharaAttributeKind.Fire, -50), (CharaAttributeKind.Darkness, CharaAttributeKind.Light, 100), (CharaAttributeKind.Fire, CharaAttributeKind.Fire, 50))),
                SetMaster(fields[2], new MstLibraryMinDamageData(new Dictionary<string, object> { { "items", new List<object> { new Dictionary<string, object> { { "rarity", (long)RarityKind.R }, { "damage", 10L } } } } })),
            };
            // These fields are process-wide statics, so the finally restores them even when an
            // assertion fails, and later tests see the previous tables.
            try
            {
                var wood = new CharaParameter { attribute = CharaAttributeKind.Wood };
                var darkness = new CharaParameter { attribute = CharaAttributeKind.Darkness };
                var fire = new CharaParameter { attribute = CharaAttributeKind.Fire, attack = 200 };

                // Other pairings scale both sides: 100×1.5 − 40×0.5.
                Assert.Equal(130, BaseCharaPrefab.DamageCalculate(wood, 100, 40, CharaAttributeKind.Fire, RarityKind.R));
                // Light against Darkness scales the attack only: 100×2 − 40.
                Assert.Equal(160, BaseCharaPrefab.DamageCalculate(darkness, 100, 40, CharaAttributeKind.Light, RarityKind.R));
                // Same attribute: scaled only when the attack is above the defender's own.
                Assert.Equal(60, BaseCharaPrefab.DamageCalculate(fire, 100, 40, CharaAttributeKind.Fire, RarityKind.R));
                // 300 is above the defender's own attack of 200, so both Fire-Fire cells apply:
                // 300×1.5 − 120×1.5 = 270.
                Assert.Equal(270, BaseCharaPrefab.DamageCalculate(fire, 300, 120, CharaAttributeKind.Fire, RarityKind.R));
                // Below the rarity's minimum the minimum is dealt.
                Assert.Equal(10, BaseCharaPrefab.DamageCalculate(wood, 20, 60, CharaAttributeKind.Water, RarityKind.R));
            }
            finally
            {
                for (int i = 0; i < fields.Length; i++) SetMaster(fields[i], old[i]);
            }
        }

        static MstDollTypeData DollType(PlaceType move, PutPosition put)
        {
            // Builds a doll type from only move_type and put_position, given as longs.
            return new MstDollTypeData(new Dictionary<string, object> { { "move_type", (long)move }, { "put_position", (long)put } });
        }

        [Fact]
        public void PlaceLabelAddsForwardOneAndBackwardThreeAndLeavesNoPositionAlone()
        {
            Assert.Equal(PlaceLabel.PlacePosition.ground_forward, PlaceLabel.GetPlacePosition(DollType(PlaceType.ground, PutPosition.forward)));
            Assert.Equal(PlaceLabel.PlacePosition.sky_backward, PlaceLabel.GetPlacePosition(DollType(PlaceType.sky, PutPosition.backward)));
            // A _none_ put position gives _none_ even with a ground move type.
            Assert.Equal(PlaceLabel.PlacePosition._none_, PlaceLabel.GetPlacePosition(DollType(PlaceType.ground, PutPosition._none_)));
        }
    }
}
