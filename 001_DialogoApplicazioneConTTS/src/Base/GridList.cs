using Android.Content;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Base
{
	/// <summary>
	/// Caches grids. Manages lists of grids. Lazy load only the gridNames.
	/// </summary>
	public class GridList : IEnumerable, IDisposable
	{
		private Context ctx = null;
		private string pathStruct;
		public List<string> ListaNomi { get { return listaNomi; } }

		private List<string> listaNomi = new List<string>();
		private List<Grid> loaded = new List<Grid>();

		public GridList(Context ctx, string pathStruct)
		{
			this.ctx = ctx;
			this.pathStruct = pathStruct;
		}

		public GridList(string pathStruct)
		{
			this.pathStruct = pathStruct;
		}


		public int Count
		{
			get
			{
				return listaNomi.Count;
			}
		}


		/// <summary>
		/// Returns loaded grid with that index, else loads it and adds it to the cache.
		/// Returns null if the index is out of range.
		/// </summary>
		/// <value>The item.</value>
		public Grid this[int index]
		{
			get
			{
				if (index < 0 || index >= listaNomi.Count)
					return null;
				Grid toRet = isLoaded(listaNomi[index]);
				if (toRet == null)
				{
					if (ctx != null)
						toRet = Grid.Carica(pathStruct + "/Griglie/" + listaNomi[index] + "/" + listaNomi[index] + ".dgr", ctx);
					else
						toRet = Grid.CaricaSenzaView(pathStruct + "/Griglie/" + listaNomi[index] + "/" + listaNomi[index] + ".dgr");
					loaded.Add(toRet);
				}
				return toRet;

			}
			set
			{
				if (value != null)
				{
					Remove(index);
					listaNomi[index] = value.name;
					loaded.Add(value);
				}
				else
				{
					Remove(index);
				}
			}
		}

		/// <summary>
		/// Add the grid name to the list.
		/// </summary>
		/// <param name="grid">Grid.</param>
		public void Add(Grid grid)
		{
			listaNomi.Add(grid.name);
		}

		public void Add(string gridName)
		{
			listaNomi.Add(gridName);
		}

		public void Remove(int index)
		{
			try
			{
				loaded.Remove(isLoaded(listaNomi[index]));
			}
			catch
			{

			}
		}

		private Grid isLoaded(string gridName)
		{
			foreach (Grid grid in loaded)
			{
				if (grid != null && grid.name == gridName)
					return grid;
			}
			return null;
		}


		#region IEnumerable implementation

		public IEnumerator GetEnumerator()
		{
			return new GridListEnumerator(this.listaNomi, ctx, pathStruct);
		}

		#endregion

		#region IDisposable implementation

		public void Dispose()
		{
			foreach (var grid in loaded)
				grid.Dispose();
		}

		#endregion

		/// <summary>
		/// Enumerator for GridList. Creates a new grid at each iteration, but does not cache it.
		/// </summary>
		internal class GridListEnumerator : IEnumerator
		{
			string[] gridNames;
			Context ctx;
			int position = -1;
			private string pathStruct;
			public GridListEnumerator(List<String> gridNames, Context ctx, string pathStruct)
			{
				this.gridNames = gridNames.ToArray();
				this.ctx = ctx;
				this.pathStruct = pathStruct;
			}
			public bool MoveNext()
			{
				position++;
				return (position < gridNames.Length);
			}

			public void Reset()
			{
				position = -1;
			}

			object IEnumerator.Current
			{
				get
				{
					return Current;
				}
			}

			public Grid Current
			{
				get
				{
					try
					{
						return Grid.Carica(pathStruct + "/Griglie/" + gridNames[position] + "/" + gridNames[position] + ".dgr", ctx);
					}
					catch (IndexOutOfRangeException)
					{
						return null;
					}
				}
				set
				{
				}
			}
		}
	}
}
