using System;
using System.IO;
using FightLand;
using UnityEngine;
using Xunit;

namespace Tests
{
    // The land model of FightLand: loading, conversions, craters, falls, walks, slopes and lines.
    public class FightLandTests
    {
        // data/fightland_land.txt: 6 x 4 cells over 3 x 2 world units, rows bottom up:
        //   y=0  1 1 1 1 1 1
        //   y=1  1 1 0 1 1 1
        //   y=2  0 0 0 0 7 0
        //   y=3  0 0 0 0 0 0
        static string DataPath(string name)
        {
            string path = Path.Combine(AppContext.BaseDirectory, "data", name);

            for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); !File.Exists(path) && dir != null; dir = dir.Parent)
            {
                path = Path.Combine(dir.FullName, "tests", "data", name);
            }

            return path;
        }

        static LandData LoadShipped()
        {
            LandData data = new LandData();
            data.load(DataPath("fightland_land.txt"), null);
            return data;
        }

        // A land from rows of '0'/'1' written top row first, one world unit per cell.
        static Land Make(params string[] rows)
        {
            string file = Path.GetTempFileName();

            try
            {
                using (StreamWriter w = new StreamWriter(file))
                {
                    w.WriteLine(rows[0].Length + " " + rows.Length + " " + rows[0].Length + " " + rows.Length);

                    foreach (string row in rows)
                    {
                        w.WriteLine(string.Join(" ", row.ToCharArray()));
                    }
                }

                LandData data = new LandData();
                data.load(file, null);
                Land land = new Land();
                land.init(data);
                return land;
            }
            finally
            {
                File.Delete(file);
            }
        }

        static Land Shipped()
        {
            Land land = new Land();
            land.init(LoadShipped());
            return land;
        }

        [Fact]
        public void LoadReadsSizesCellsFactorAndBorder()
        {
            LandData data = LoadShipped();
            Assert.Equal(6, data.land_size.width);
            Assert.Equal(4, data.land_size.height);
            Assert.Equal(3f, data.world_width);
            Assert.Equal(2f, data.world_height);
            Assert.Equal(new Vector2(2f, 2f), data.world_to_land_factor);
            Assert.EndsWith("fightland_land.txt", data.bfile_path);
            Assert.Equal(7, data.get_data(4, 2));
            Assert.Equal(0, data.get_data(2, 1));
            Assert.Equal(1, data.get_data(0, 0));
            Assert.Equal(0, data.get_data(4, 3));
            Assert.Equal(new LandData.LandBorder(0, 0, 5, 2), data.land_border);
        }

        [Fact]
        public void LoadRejectsARowOfTheWrongLength()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "3 2 3 2\n0 0 0\n1 1\n");

            try
            {
                Assert.Throws<FormatException>(() => new LandData().load(file, null));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Theory]
        [InlineData(-1, 0)]
        [InlineData(6, 0)]
        [InlineData(0, -1)]
        [InlineData(0, 4)]
        public void CellsBeyondTheGridReadEmptyAndIgnoreWrites(int x, int y)
        {
            LandData data = LoadShipped();
            Assert.True(data.is_beyond_valid_data(x, y));
            data.set_data(x, y, 9);
            Assert.Equal(0, data.get_data(x, y));
            Assert.False(data.is_beyond_valid_data(5, 3));
        }

        [Fact]
        public void WorldAndLandPositionsInvertOnCellCentres()
        {
            Land land = Shipped();

            for (int y = 0; y < 4; y++)
            {
                for (int x = 0; x < 6; x++)
                {
                    Vector3 world = land.land_to_world_pos(x, y);
                    LandPos pos = land.world_to_land_pos(world.x, world.y);
                    Assert.Equal(x, pos.x);
                    Assert.Equal(y, pos.y);
                }
            }
        }

        [Fact]
        public void TheWorldOriginIsTheCentreOfTheLand()
        {
            Land land = Shipped();
            Assert.Equal(new Vector3(-1.25f, -0.75f, 0f), land.land_to_world_pos(0, 0));
            Assert.Equal(new Vector3(1.25f, 0.75f, 0f), land.land_to_world_pos(5, 3));
        }

        [Theory]
        [InlineData(-1.5f, -1f, 0, 0)]
        [InlineData(1.49f, 0.99f, 5, 3)]
        [InlineData(1.5f, 1f, 6, 4)]
        [InlineData(-1.51f, -1.01f, -1, -1)]
        public void WorldPointsAtAndBeyondTheBordersMapDownward(float wx, float wy, int x, int y)
        {
            LandPos pos = Shipped().world_to_land_pos(wx, wy);
            Assert.Equal(x, pos.x);
            Assert.Equal(y, pos.y);
        }

        [Fact]
        public void SetDataEmptiesACell()
        {
            Land land = Shipped();
            Assert.False(land.is_land_pos_empty(4, 2));
            land.set_data(4, 2, 0);
            Assert.True(land.is_land_pos_empty(4, 2));
            Assert.True(land.is_land_empty(0));
            Assert.False(land.is_land_empty(7));
        }

        [Fact]
        public void AnImpactEmptiesARoundCrater()
        {
            Land land = Make("11111", "11111", "11111", "11111", "11111");
            land.land_pos_impact(2, 2, 1);
            Assert.True(land.is_land_pos_empty(2, 2));
            Assert.True(land.is_land_pos_empty(1, 2));
            Assert.True(land.is_land_pos_empty(2, 3));
            Assert.False(land.is_land_pos_empty(1, 1));
            Assert.False(land.is_land_pos_empty(0, 2));
        }

        [Fact]
        public void AnImpactAtTheEdgeCutsOnlyTheLand()
        {
            Land land = Make("111", "111", "111");
            land.land_pos_impact(0, 0, 1);
            Assert.True(land.is_land_pos_empty(0, 0));
            Assert.True(land.is_land_pos_empty(1, 0));
            Assert.True(land.is_land_pos_empty(0, 1));
            Assert.False(land.is_land_pos_empty(1, 1));
            Assert.False(land._land_data.is_beyond_valid_data(0, 0));
        }

        [Fact]
        public void AFallTouchesTheFirstGroundBelow()
        {
            Land land = Make("000", "011", "000", "111");
            LandPos ledge = land.get_touch(1, 3);
            Assert.Equal(1, ledge.x);
            Assert.Equal(2, ledge.y);
            Assert.Equal(0, land.get_touch(0, 3).y);
            Assert.Equal(2, land.get_touch(2, 99).y);
        }

        [Fact]
        public void AFallWithNoGroundBelowEndsBeyondTheLand()
        {
            Land land = Make("000", "101");
            LandPos pos = land.get_touch(1, 1);
            Assert.Equal(-1, pos.y);
            Assert.True(land._land_data.is_beyond_valid_data(pos.x, pos.y));
        }

        [Fact]
        public void AWalkOnFlatGroundTakesAllItsSteps()
        {
            Land land = Make("000000", "111111");
            WalkOnLandResult r = land.walk_on_land(0, 0, 1, 3, 1);
            Assert.Equal(0, r.remain_step);
            Assert.Equal(3, r.walk_times);
            Assert.Equal(3, r.target_pos.x);
            Assert.Equal(0, r.target_pos.y);
        }

        [Fact]
        public void AWalkStopsAtTheSideOfTheLand()
        {
            Land land = Make("000", "111");
            WalkOnLandResult r = land.walk_on_land(1, 0, -1, 5, 1);
            Assert.Equal(4, r.remain_step);
            Assert.Equal(1, r.walk_times);
            Assert.Equal(0, r.target_pos.x);
        }

        [Fact]
        public void AWalkClimbsASlopeWithinTheStepHeight()
        {
            Land land = Make("0000", "0001", "0011", "0111", "1111");
            WalkOnLandResult r = land.walk_on_land(0, 0, 1, 3, 1);
            Assert.Equal(0, r.remain_step);
            Assert.Equal(3, r.target_pos.x);
            Assert.Equal(3, r.target_pos.y);
        }

        [Fact]
        public void AWalkStopsBeforeAWallHigherThanTheStepHeight()
        {
            Land land = Make("0001", "0001", "1111");
            WalkOnLandResult r = land.walk_on_land(0, 0, 1, 5, 1);
            Assert.Equal(3, r.remain_step);
            Assert.Equal(2, r.walk_times);
            Assert.Equal(2, r.target_pos.x);
            Assert.Equal(0, r.target_pos.y);
        }

        [Fact]
        public void AWalkGoesDownASlopeWithinTheStepHeight()
        {
            Land land = Make("1000", "1100", "1110", "1111");
            WalkOnLandResult r = land.walk_on_land(0, 3, 1, 3, 1);
            Assert.Equal(0, r.remain_step);
            Assert.Equal(3, r.target_pos.x);
            Assert.Equal(0, r.target_pos.y);
        }

        [Fact]
        public void AStepOverADeeperDropFallsAndEndsTheWalk()
        {
            Land land = Make("1100", "1100", "1100", "1111");
            WalkOnLandResult r = land.walk_on_land(0, 3, 1, 3, 1);
            Assert.Equal(1, r.remain_step);
            Assert.Equal(2, r.walk_times);
            Assert.Equal(2, r.target_pos.x);
            Assert.Equal(0, r.target_pos.y);
        }

        [Fact]
        public void CanWalkAheadGivesTheNewGroundInTemporaryY()
        {
            Land land = Make("001", "011", "111");
            Assert.True(land.can_walk_ahead(0, 0, 1, 1));
            Assert.Equal(1, land.temporary_y);
            Assert.False(land.can_walk_ahead(0, 0, 1, 0));
            Assert.Equal(0, land.temporary_y);
            Assert.False(land.can_walk_ahead(0, 0, 0, 1));
        }

        [Theory]
        [InlineData(1f, 0f, 1f, 1f, 45.0)]
        [InlineData(1f, 0f, 1f, -1f, -45.0)]
        [InlineData(1f, 0f, 0f, 2f, 90.0)]
        [InlineData(1f, 0f, -1f, 0f, 180.0)]
        [InlineData(0f, 0f, 1f, 1f, 0.0)]
        public void VectorAngleIsSignedDegrees(float ax, float ay, float bx, float by, double angle)
        {
            Assert.Equal(angle, Land.vector_angle(new Vector2(ax, ay), new Vector2(bx, by)), 4);
        }

        [Fact]
        public void GetAngleGivesTheSlopeOfTheGround()
        {
            Land up = Make("00001", "00011", "00111", "01111", "11111");
            Land down = Make("10000", "11000", "11100", "11110", "11111");
            Land flat = Make("00000", "11111");
            Assert.Equal(45.0, up.get_angle(2, 2, 1), 4);
            Assert.Equal(-45.0, down.get_angle(2, 2, 2), 4);
            Assert.Equal(0.0, flat.get_angle(2, 0, 1), 4);
        }

        [Fact]
        public void ALineFirstMeetsTheLandAtItsNearestGroundCell()
        {
            Land land = Make("00000", "00011", "00011", "11111");
            Assert.Equal(3, land.find_land_cross_point(0, 2, 4, 2));
            Assert.Equal(2, land.temporary_y);
            Assert.Equal(3, land.find_land_cross_point(0, 3, 3, 0));
            Assert.Equal(0, land.temporary_y);
            Assert.Equal(1, land.find_land_cross_point(1, 3, 1, -5));
            Assert.Equal(0, land.temporary_y);
            Assert.Equal(-1, land.find_land_cross_point(0, 3, 4, 3));
            Assert.Equal(-1, land.temporary_y);
        }

        [Fact]
        public void AnotherLandsShapeIsCutOutAroundItsAnchor()
        {
            Land land = Make("1111", "1111", "1111");
            LandData cross = Make("010", "111", "010")._land_data;
            land.destory_by_other_land_data(cross, 1, 1, 1, 1);
            Assert.True(land.is_land_pos_empty(1, 1));
            Assert.True(land.is_land_pos_empty(0, 1));
            Assert.True(land.is_land_pos_empty(2, 1));
            Assert.True(land.is_land_pos_empty(1, 0));
            Assert.True(land.is_land_pos_empty(1, 2));
            Assert.False(land.is_land_pos_empty(0, 0));
            Assert.False(land.is_land_pos_empty(3, 1));
        }

        [Fact]
        public void AShapeOverTheEdgeCutsOnlyTheLand()
        {
            Land land = Make("11", "11");
            LandData block = Make("11", "11")._land_data;
            land.destory_by_other_land_data(block, -1, -1, 0, 0);
            Assert.True(land.is_land_pos_empty(0, 0));
            Assert.False(land.is_land_pos_empty(1, 0));
            Assert.False(land.is_land_pos_empty(0, 1));
        }
    }
}
