using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using LuaInterface;
using UnityEngine;

namespace FightLand
{
	/// <summary>
	/// A land as a grid of byte cells (0 is empty, anything else is ground) with its size in
	/// world units. Cell (0, 0) is the bottom-left one; the cells are stored row by row from the
	/// bottom, land_data[y * width + x].
	/// </summary>
	/// <remarks>
	/// Land file (text, read by load):
	///   - lines that are blank or start with '#' are skipped;
	///   - the first other line is "width height world_width world_height": the grid size in
	///     cells and the land's size in world units (numbers with a '.' decimal point);
	///   - then one line per row, the top row first, each with width cell values 0-255 separated
	///     by spaces or tabs.
	/// </remarks>
	public class LandData
	{
		/// <summary>
		/// The grid size in cells.
		/// </summary>
		public struct LandSize
		{
			public int width;
			public int height;

			public LandSize(int width, int height)
			{
				this.width = width;
				this.height = height;
			}
		}

		/// <summary>
		/// The smallest cell rectangle holding every ground cell, edges included. An empty land
		/// has right &lt; left.
		/// </summary>
		public struct LandBorder
		{
			public int left;
			public int bottom;
			public int right;
			public int top;

			public LandBorder(int left, int bottom, int right, int top)
			{
				this.left = left;
				this.bottom = bottom;
				this.right = right;
				this.top = top;
			}
		}

		// The path of the file last loaded.
		public string bfile_path;
		// The bounds of the ground cells, worked out when the file is loaded.
		public LandBorder land_border;
		public LandSize land_size;
		public byte[] land_data;
		// Cells per world unit along x and y: land = world * factor.
		public Vector2 world_to_land_factor;
		public float world_width;
		public float world_height;

		/// <summary>
		/// Reads the land file at path, then calls callback with this LandData. A missing or
		/// malformed file throws, and the callback is not called.
		/// </summary>
		public void load(string path, LuaFunction callback)
		{
			string[] lines = File.ReadAllLines(path);
			List<string[]> rows = new List<string[]>();
			char[] separators = new char[] { ' ', '\t' };

			foreach (string line in lines)
			{
				string text = line.Trim();

				if (text.Length == 0 || text[0] == '#')
				{
					continue;
				}

				rows.Add(text.Split(separators, StringSplitOptions.RemoveEmptyEntries));
			}

			if (rows.Count == 0 || rows[0].Length != 4)
			{
				throw new FormatException(path + ": the first line must be \"width height world_width world_height\"");
			}

			int width = int.Parse(rows[0][0], CultureInfo.InvariantCulture);
			int height = int.Parse(rows[0][1], CultureInfo.InvariantCulture);
			float worldWidth = float.Parse(rows[0][2], CultureInfo.InvariantCulture);
			float worldHeight = float.Parse(rows[0][3], CultureInfo.InvariantCulture);

			if (rows.Count - 1 != height)
			{
				throw new FormatException(path + ": " + height + " rows expected, " + (rows.Count - 1) + " found");
			}

			byte[] cells = new byte[width * height];

			for (int i = 0; i < height; i++)
			{
				string[] row = rows[i + 1];

				if (row.Length != width)
				{
					throw new FormatException(path + ": row " + (i + 1) + " has " + row.Length + " cells, " + width + " expected");
				}

				// The file lists the top row first.
				int y = height - 1 - i;

				for (int x = 0; x < width; x++)
				{
					cells[y * width + x] = byte.Parse(row[x], CultureInfo.InvariantCulture);
				}
			}

			bfile_path = path;
			land_size = new LandSize(width, height);
			land_data = cells;
			world_width = worldWidth;
			world_height = worldHeight;
			world_to_land_factor = new Vector2(width / worldWidth, height / worldHeight);
			land_border = find_border();

			if (callback != null)
			{
				callback.Call(this);
			}
		}

		/// <summary>
		/// True when (x, y) is not a cell of the grid.
		/// </summary>
		public bool is_beyond_valid_data(int x, int y)
		{
			return x < 0 || y < 0 || x >= land_size.width || y >= land_size.height;
		}

		/// <summary>
		/// The cell value at (x, y); 0 (empty) beyond the grid.
		/// </summary>
		public byte get_data(int x, int y)
		{
			if (is_beyond_valid_data(x, y))
			{
				return 0;
			}

			return land_data[y * land_size.width + x];
		}

		/// <summary>
		/// Stores value at (x, y); a cell beyond the grid is ignored.
		/// </summary>
		public void set_data(int x, int y, byte value)
		{
			if (is_beyond_valid_data(x, y))
			{
				return;
			}

			land_data[y * land_size.width + x] = value;
		}

		// The bounds of the ground cells; right < left when there are none.
		private LandBorder find_border()
		{
			LandBorder border = new LandBorder(land_size.width, land_size.height, -1, -1);

			for (int y = 0; y < land_size.height; y++)
			{
				for (int x = 0; x < land_size.width; x++)
				{
					if (land_data[y * land_size.width + x] != 0)
					{
						border.left = Math.Min(border.left, x);
						border.bottom = Math.Min(border.bottom, y);
						border.right = Math.Max(border.right, x);
						border.top = Math.Max(border.top, y);
					}
				}
			}

			return border;
		}
	}
}
