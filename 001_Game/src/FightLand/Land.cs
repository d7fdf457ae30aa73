using System;
using UnityEngine;

namespace FightLand
{
	/// <summary>
	/// Answers questions on a LandData grid and changes it: walking, falling, slopes, lines and
	/// craters. A walker stands on a ground cell: its position is the cell under its feet. The
	/// world origin is the centre of the land, world y points up like land y.
	/// </summary>
	public class Land
	{
		public LandData _land_data;
		// The y that goes with the last answer of can_walk_ahead or find_land_cross_point.
		public int temporary_y;

		public void init(LandData land_data)
		{
			_land_data = land_data;
			temporary_y = 0;
		}

		/// <summary>
		/// The cell value at (x, y); 0 beyond the grid.
		/// </summary>
		public byte get_data(int x, int y)
		{
			return _land_data.get_data(x, y);
		}

		/// <summary>
		/// Stores value at (x, y); ignored beyond the grid.
		/// </summary>
		public void set_data(int x, int y, byte value)
		{
			_land_data.set_data(x, y, value);
		}

		/// <summary>
		/// The cell holding a world point; a point beyond the land gives a cell beyond the grid
		/// (rounded down, so just left of the land is column -1).
		/// </summary>
		public LandPos world_to_land_pos(float x, float y)
		{
			Vector2 factor = _land_data.world_to_land_factor;
			int landX = (int)Math.Floor((x + _land_data.world_width * 0.5f) * factor.x);
			int landY = (int)Math.Floor((y + _land_data.world_height * 0.5f) * factor.y);
			return new LandPos(landX, landY);
		}

		/// <summary>
		/// The world point at the centre of cell (x, y), with z 0.
		/// </summary>
		public Vector3 land_to_world_pos(int x, int y)
		{
			Vector2 factor = _land_data.world_to_land_factor;
			float worldX = (x + 0.5f) / factor.x - _land_data.world_width * 0.5f;
			float worldY = (y + 0.5f) / factor.y - _land_data.world_height * 0.5f;
			return new Vector3(worldX, worldY, 0f);
		}

		/// <summary>
		/// True when a cell value means no ground.
		/// </summary>
		public bool is_land_empty(byte value)
		{
			return value == 0;
		}

		public bool is_land_pos_empty(int x, int y)
		{
			return is_land_empty(get_data(x, y));
		}

		/// <summary>
		/// Empties every cell within radius cells of (x, y), a round crater; cells beyond the
		/// grid are left alone.
		/// </summary>
		public void land_pos_impact(int x, int y, byte radius)
		{
			int r = radius;

			for (int dy = -r; dy <= r; dy++)
			{
				for (int dx = -r; dx <= r; dx++)
				{
					if (dx * dx + dy * dy <= r * r)
					{
						set_data(x + dx, y + dy, 0);
					}
				}
			}
		}

		/// <summary>
		/// Walks a walker standing on (x, y) up to step cells towards dir (its sign), climbing or
		/// going down at most step_height cells a step. It stops before a wall higher than
		/// step_height or the side of the land; a step over a deeper drop, or down past the bottom
		/// row, is a fall, which ends the walk on the ground below (y -1 when there is none).
		/// </summary>
		public WalkOnLandResult walk_on_land(int x, int y, int dir, int step, int step_height)
		{
			LandPos pos = new LandPos(x, y);
			int remain = step;
			int times = 0;

			while (remain > 0)
			{
				if (!can_walk_ahead(pos.x, pos.y, dir, step_height))
				{
					break;
				}

				bool falls = pos.y - temporary_y > step_height || temporary_y < 0;
				pos = new LandPos(pos.x + Math.Sign(dir), temporary_y);
				remain--;
				times++;

				if (falls)
				{
					break;
				}
			}

			return new WalkOnLandResult(remain, times, pos);
		}

		/// <summary>
		/// Where a fall from (x, y) lands: the first ground cell at or below (x, y). With no
		/// ground below the result has y -1, beyond the grid.
		/// </summary>
		public LandPos get_touch(int x, int y)
		{
			int height = _land_data.land_size.height;

			for (int cy = Math.Min(y, height - 1); cy >= 0; cy--)
			{
				if (!is_land_pos_empty(x, cy))
				{
					return new LandPos(x, cy);
				}
			}

			return new LandPos(x, -1);
		}

		/// <summary>
		/// Whether a walker on (x, y) can take one step towards dir (its sign). True with the new
		/// ground y in temporary_y: the top of the ground ahead when it rises at most step_height,
		/// else the ground below (get_touch, so -1 with none). False before a higher wall, the
		/// side of the land or with dir 0; temporary_y is then y.
		/// </summary>
		public bool can_walk_ahead(int x, int y, int dir, int step_height)
		{
			int nx = x + Math.Sign(dir);
			temporary_y = y;

			if (dir == 0 || nx < 0 || nx >= _land_data.land_size.width)
			{
				return false;
			}

			if (is_land_pos_empty(nx, y))
			{
				temporary_y = get_touch(nx, y).y;
				return true;
			}

			int top = ground_top(nx, y);

			if (top - y > step_height)
			{
				return false;
			}

			temporary_y = top;
			return true;
		}

		/// <summary>
		/// The signed angle in degrees from vector a to vector b, counter-clockwise positive, in
		/// -180 to 180; 0 when either is zero.
		/// </summary>
		public static double vector_angle(Vector2 a, Vector2 b)
		{
			double cross = (double)a.x * b.y - (double)a.y * b.x;
			double dot = (double)a.x * b.x + (double)a.y * b.y;
			return Math.Atan2(cross, dot) * 180.0 / Math.PI;
		}

		/// <summary>
		/// The slope of the ground around (x, y) in degrees, rising to the right positive: the
		/// angle of the line between the ground range columns to the left and to the right.
		/// </summary>
		public double get_angle(int x, int y, int range)
		{
			int left = surface_y(x - range, y);
			int right = surface_y(x + range, y);
			return vector_angle(new Vector2(1f, 0f), new Vector2(2 * range, right - left));
		}

		/// <summary>
		/// The first ground cell on the line from (x0, y0) to (x1, y1), both ends included:
		/// returns its x and puts its y in temporary_y; -1 in both when the line meets none.
		/// </summary>
		public int find_land_cross_point(int x0, int y0, int x1, int y1)
		{
			// Bresenham's line, one cell at a time from the start.
			int dx = Math.Abs(x1 - x0);
			int dy = -Math.Abs(y1 - y0);
			int sx = x0 < x1 ? 1 : -1;
			int sy = y0 < y1 ? 1 : -1;
			int err = dx + dy;
			int x = x0;
			int y = y0;

			while (true)
			{
				if (!is_land_pos_empty(x, y))
				{
					temporary_y = y;
					return x;
				}

				if (x == x1 && y == y1)
				{
					break;
				}

				int e2 = 2 * err;

				if (e2 >= dy)
				{
					err += dy;
					x += sx;
				}

				if (e2 <= dx)
				{
					err += dx;
					y += sy;
				}
			}

			temporary_y = -1;
			return -1;
		}

		/// <summary>
		/// Cuts the shape of other (its ground cells) out of this land, with other's cell
		/// (anchor_x, anchor_y) put on this land's cell (x, y); cells beyond the grid are skipped.
		/// </summary>
		public void destory_by_other_land_data(LandData other, int x, int y, int anchor_x, int anchor_y)
		{
			for (int oy = 0; oy < other.land_size.height; oy++)
			{
				for (int ox = 0; ox < other.land_size.width; ox++)
				{
					if (!is_land_empty(other.get_data(ox, oy)))
					{
						set_data(x + ox - anchor_x, y + oy - anchor_y, 0);
					}
				}
			}
		}

		// The top ground cell of the run of ground that holds (x, y).
		private int ground_top(int x, int y)
		{
			int top = y;

			while (!is_land_pos_empty(x, top + 1))
			{
				top++;
			}

			return top;
		}

		// The ground height of column x seen from y: the top of the ground there, or the ground
		// below; y itself when the column has none.
		private int surface_y(int x, int y)
		{
			if (!is_land_pos_empty(x, y))
			{
				return ground_top(x, y);
			}

			int below = get_touch(x, y).y;
			return below < 0 ? y : below;
		}
	}
}
