using System.Collections.Generic;
using pot;
using Xunit;

namespace Pot.Tests
{
    public class CompileFixTests
    {
        static MstDollTypeData DollType(PlaceType move, PutPosition put)
        {
            return new MstDollTypeData(new Dictionary<string, object> { { "move_type", (long)move }, { "put_position", (long)put } });
        }

        [Fact]
        public void PlaceLabelAddsForwardOneAndBackwardThreeAndLeavesNoPositionAlone()
        {
            Assert.Equal(PlaceLabel.PlacePosition.ground_forward, PlaceLabel.GetPlacePosition(DollType(PlaceType.ground, PutPosition.forward)));
            Assert.Equal(PlaceLabel.PlacePosition.sky_backward, PlaceLabel.GetPlacePosition(DollType(PlaceType.sky, PutPosition.backward)));
            Assert.Equal(PlaceLabel.PlacePosition._none_, PlaceLabel.GetPlacePosition(DollType(PlaceType.ground, PutPosition._none_)));
        }
    }
}
