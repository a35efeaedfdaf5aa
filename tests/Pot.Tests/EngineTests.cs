/*
 * Builds a fader by hand, with a child sprite plane and its own camera, then drives engine frames
 * to check that the sprite starts opaque and fades to clear after fadeIn.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    public class EngineTests
    {
        [Fact]
        public void FaderFadesInOverFrames()
        {
            EngineHost.Init(Path.Combine(Path.GetTempPath(), "pot-engine-tests"));
            var root = new GameObject("fader");
            var plane = new GameObject("fadePlane");
            var sprite = plane.AddComponent<SpriteRenderer>();
            plane.transform.parent = root.transform;
            var fader = root.AddComponent<Fader>();
            fader.fadeCamera = new GameObject("camera").AddComponent<Camera>();

            // After one frame, the fader reports itself covered and the sprite is fully opaque.
            EngineHost.Frame();
            Assert.True(fader.isCoverd);
            Assert.Equal(1f, sprite.color.a);

            fader.fadeIn();
            EngineHost.RunFrames(3);
            // Three frames into the fade, alpha is only partway down, so the fade runs over
            // several frames rather than jumping.
            Assert.InRange(sprite.color.a, 0.5f, 0.7f);
            // A further quarter second finishes the fade: the fader stays, and alpha is zero.
            EngineHost.RunSeconds(0.25f);
            Assert.True(fader.isStay);
            Assert.Equal(0f, sprite.color.a);
        }
    }
}
