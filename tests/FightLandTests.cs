/*
 * Checks the cell grid behind FightLand's Land: loading a text map, converting positions, reading
 * and writing cells, impacts, falls, walks, slopes, line crossings and cut-outs. Make writes a
 * small map to a temporary file and loads it through Load, the same path the shipped map takes.
 * One test makes the same calls from Lua, whose numbers come back to C# as doubles.
 */
using System;
using System.IO;
using FightLand;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace Tests
{
    // The land model of FightLand: a walk and an impact from Lua, then the rules they rest on.
    public class FightLandTests
    {
        // data/fightland_land.txt: 6 x 4 cells over 3 x 2 world units, rows bottom up:
        //   y=0  1 1 1 1 1 1
        //   y=1  1 1 0 1 1 1
        //   y=2  0 0 0 0 7 0
        //   y=3  0 0 0 0 0 0
        static readonly string Shipped = Path.Combine(AppContext.BaseDirectory, "data", "fightland_land.txt");

        static Land Load(string path)
        {
            LandData data = new LandData();
            data.load(path, null);
            Land land = new Land();
            land.init(data);
            return land;
        }

        // A land from rows of '0'/'1' written top row first, one world unit per cell.
        static Land Make(params string[] rows)
        {
            string file = Path.GetTempFileName();

            try
            {
                // The header gives the column and row counts twice, so the world size equals the
                // cell count; each row becomes space-separated digits.
                File.WriteAllText(file, rows[0].Length + " " + rows.Length + " " + rows[0].Length + " " + rows.Length + "\n"
                    + string.Join("\n", Array.ConvertAll(rows, r => string.Join(" ", r.ToCharArray()))));
                return Load(file);
            }
            finally
            {
                // Load has read the file before it returns, so the file can go at once, and it
                // also goes when loading throws.
                File.Delete(file);
            }
        }

        [Fact]
        public void LuaWalksAndImpactsOnALoadedLand()
        {
            EngineLoop.Reset();
            LuaScriptMgr mgr = LuaManager.Lua;
            FightLand_LandDataWrap.Register(mgr.lua.L);
            FightLand_LandWrap.Register(mgr.lua.L);
            FightLand_LandPosWrap.Register(mgr.lua.L);
            FightLand_WalkOnLandResultWrap.Register(mgr.lua.L);
            object[] r = LuaChunk.Run(@"
                local got
                FightLand.LandData.New():load(..., function(d) got = d end)
                local cell = got:get_data(4, 2)
                local land = FightLand.Land.New()
                land:init(got)
                local r = land:walk_on_land(3, 1, 1, 3, 1)
                land:land_pos_impact(4, 2, 1)
                local b = got.land_border
                return got, cell, r.walk_times, r.remain_step, r.target_pos.x, r.target_pos.y,
                    land:is_land_pos_empty(4, 1), land:is_land_pos_empty(3, 1),
                    got.land_size.width, got.land_size.height, b.left, b.bottom, b.right, b.top", Shipped);

            // Up one cell onto the 7, down one, then the side of the land stops the last step.
            Assert.Equal(new LandData.LandBorder(0, 0, 5, 2), ((LandData)r[0]).land_border);
            // Cell (4,2) holds 7; two steps of three are taken, ending at (5,1); the size-1 impact
            // at the 7 empties (4,1) but not the diagonal (3,1); the border keeps top 2 although
            // the impact cleared the only land in that row.
            Assert.Equal(new object[] { 7.0, 2.0, 1.0, 5.0, 1.0, true, false, 6.0, 4.0, 0.0, 0.0, 5.0, 2.0 }, r[1..]);
        }

        [Fact]
        public void PositionsConvertBothWaysUpToTheBorders()
        {
            Land land = Load(Shipped);

            for (int y = 0; y < 4; y++)
            {
                for (int x = 0; x < 6; x++)
                {
                    // A round trip from every cell centre must come back to the same cell.
                    Vector3 world = land.land_to_world_pos(x, y);
                    LandPos pos = land.world_to_land_pos(world.x, world.y);
                    Assert.Equal((x, y), (pos.x, pos.y));
                }
            }

            // The origin is the centre; a border point belongs to the cell above/right of it.
            Assert.Equal(new Vector3(-1.25f, -0.75f, 0f), land.land_to_world_pos(0, 0));
            // Cells are 0.5 wide and the land spans -1.5..1.5 by -1..1: the lower-left corner
            // falls in cell (0,0), a hundredth further out floors to (-1,-1), and the upper-right
            // corner gives (6,4), one past the last cell.
            LandPos low = land.world_to_land_pos(-1.5f, -1f);
            LandPos below = land.world_to_land_pos(-1.51f, -1.01f);
            LandPos high = land.world_to_land_pos(1.5f, 1f);
            Assert.Equal((0, 0, -1, -1, 6, 4), (low.x, low.y, below.x, below.y, high.x, high.y));
            Assert.True(land._land_data.is_beyond_valid_data(high.x, high.y));
        }

        [Fact]
        public void CellsInsideTakeWritesAndCellsBeyondReadEmpty()
        {
            Land land = Load(Shipped);
            land.set_data(4, 2, 0);
            Assert.True(land.is_land_pos_empty(4, 2));

            Assert.True(land._land_data.is_beyond_valid_data(-1, 0));
            Assert.True(land._land_data.is_beyond_valid_data(0, 4));
            Assert.False(land._land_data.is_beyond_valid_data(5, 3));
            // Column 6 is one past the last, so the write is dropped and the cell reads 0.
            land.set_data(6, 0, 9);
            Assert.Equal(0, land.get_data(6, 0));
        }

        [Fact]
        public void AnImpactAtTheEdgeCutsARoundCraterOfTheLandOnly()
        {
            Land land = Make("111", "111", "111");
            // At the corner, size 1 empties the cell and its in-land neighbours at distance 1,
            // keeps the diagonal (1,1) at distance √2 and skips cells outside the land.
            land.land_pos_impact(0, 0, 1);
            Assert.True(land.is_land_pos_empty(0, 0));
            Assert.True(land.is_land_pos_empty(1, 0));
            Assert.True(land.is_land_pos_empty(0, 1));
            Assert.False(land.is_land_pos_empty(1, 1));
        }

        [Fact]
        public void AFallTouchesTheFirstGroundBelowOrEndsBeyondTheLand()
        {
            Land land = Make("000", "001", "000", "101");
            // Rows are given top first, so column 2 reads 0,1,0,1 from y=3 down: the first ground
            // below is y=2, even from y=99, and column 1, all empty, gives y=-1.
            LandPos ledge = land.get_touch(2, 3);
            Assert.Equal((2, 2), (ledge.x, ledge.y));
            Assert.Equal(2, land.get_touch(2, 99).y);
            Assert.Equal(-1, land.get_touch(1, 3).y);
        }

        [Fact]
        public void AWalkClimbsWithinTheStepHeightAndStopsBeforeAHigherWall()
        {
            Land land = Make("00001", "00001", "00111", "11111");
            // Surface heights from x=0 are 0,0,1,1,3: rises of one are climbed, but x=4 is two
            // higher, so three steps are taken and two remain.
            WalkOnLandResult r = land.walk_on_land(0, 0, 1, 5, 1);
            Assert.Equal((2, 3, 3, 1), (r.remain_step, r.walk_times, r.target_pos.x, r.target_pos.y));
        }

        [Fact]
        public void AWalkGoesDownWithinTheStepHeightAndFallsOverADeeperDrop()
        {
            Land land = Make("10000", "11000", "11000", "11111");
            // Surface heights from x=0 are 3,2,0,0,0: down one to x=1, then a drop of two falls
            // onto (2,0) and ends the walk after two steps.
            WalkOnLandResult r = land.walk_on_land(0, 3, 1, 5, 1);
            Assert.Equal((3, 2, 2, 0), (r.remain_step, r.walk_times, r.target_pos.x, r.target_pos.y));

            // One cell down past the bottom row is a fall too: the walk ends where it leaves the land.
            land.set_data(3, 0, 0);
            // With (3,0) cleared, column 3 has no ground, so the first step falls out and reports
            // y=-1, as get_touch does.
            r = land.walk_on_land(2, 0, 1, 5, 1);
            Assert.Equal((4, 1, 3, -1), (r.remain_step, r.walk_times, r.target_pos.x, r.target_pos.y));
        }

        [Fact]
        public void AnglesOfKnownSlopes()
        {
            // Rising to the right is positive.
            Land hill = Make("00100", "01110", "11111");
            // The surface rises from y=0 at x=0 to y=2 at x=2, one cell up per cell across, hence
            // 45 degrees.
            Assert.Equal(45.0, hill.get_angle(1, 1, 1), 4);
        }

        [Fact]
        public void ALineMeetsTheLandAtItsFirstGroundCell()
        {
            Land land = Make("00000", "00011", "00011", "11111");
            // From (1,3) to (4,0) the first ground met is (3,1): x is returned and y is left in
            // temporary_y; a line that meets no ground gives -1 for both.
            Assert.Equal(3, land.find_land_cross_point(1, 3, 4, 0));
            Assert.Equal(1, land.temporary_y);
            Assert.Equal(-1, land.find_land_cross_point(0, 3, 4, 3));
            Assert.Equal(-1, land.temporary_y);
        }

        [Fact]
        public void AnotherLandsShapeIsCutOutAtItsAnchorWithinTheLand()
        {
            Land land = Make("1111", "1111", "1111");
            LandData cross = Make("010", "111", "010")._land_data;
            // Only (0,1) and its neighbours empty, so the cross's middle lands on (0,1); its left
            // arm at x=-1 is outside and skipped, and (2,1) keeps its ground.
            land.destory_by_other_land_data(cross, 0, 1, 1, 1);
            Assert.True(land.is_land_pos_empty(0, 1));
            Assert.True(land.is_land_pos_empty(1, 1));
            Assert.True(land.is_land_pos_empty(0, 0));
            Assert.True(land.is_land_pos_empty(0, 2));
            Assert.False(land.is_land_pos_empty(1, 0));
            Assert.False(land.is_land_pos_empty(2, 1));
        }
    }
}
