using System.Xml;
using Calrivio;
using calrivio.math;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    public class BattleTests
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
            // A moved copy leaves the stored circle in place (BaseCharaPrefab's range getters).
            Circle2D moved = a;
            moved.point = new Vector2(10f, 0f);
            Assert.Equal(Vector2.zero, a.point);
        }
    }
}
