/*
 * Releases a wipe item's settings block through AUTOMATIONLIB.free when the item is disposed. It
 * also keeps the column, sort type and sort order used to compare list view items, and its
 * constructors turn a boolean into Ascending or Descending and default the sort type to string.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using CG.Aegis.Shell;
using CG.IronKeyAPM;
using CG.Aegis.Util;

namespace Axiom
{
	public class TABYWipeInternetItem
		:CG.IronKeyAPM.tag_TABYWipeInternetItem,
		IDisposable
	{

		private void Destroy()
		{
			if (pAPMWipeInternetSettings != 0)
			{
				AUTOMATIONLIB.free( pAPMWipeInternetSettings );
			}
			// Zeroing after the free makes a later Destroy skip the free, so a repeated Dispose
			// does not release the same block twice.
			pAPMWipeInternetSettings = 0;

		}

		protected virtual void Dispose( bool disposing )
		{

			// Only explicit disposal frees the block; a call with false releases nothing.
			if( disposing )
				this.Destroy();
		}

		public void Dispose()
		{
			Dispose( true );
			System.GC.SuppressFinalize(this);

		}

	}


	internal partial class ListViewItemComparer : IComparer
	{
		private int m_col;
		private uint m_dwType;
		private SortOrder m_sorting;

		public ListViewItemComparer(int column, SortOrder sorting, uint dwType)
		{
			m_col = column;
			m_dwType = dwType;
			m_sorting = sorting;
		}
		public ListViewItemComparer(int column, bool bSorting, uint dwType)
		{
			m_col = column;
			m_dwType = dwType;
			// True maps to Ascending and false to Descending.
			if ( bSorting )
			{
				m_sorting = SortOrder.Ascending;
			}
			else
			{
				m_sorting = SortOrder.Descending;
			}
		}
		public ListViewItemComparer(int column, bool bSorting)
		{
			m_col = column;
			m_dwType = (uint)enumTYWipeSortType.enumTYWipeSortTypeString;
			if ( bSorting )
			{
				m_sorting = SortOrder.Ascending;
			}
			else
			{
				m_sorting = SortOrder.Descending;
			}
		}
		public ListViewItemComparer(SortOrder sorting)
		{
			// Defaults to the first column and the string sort type.
			m_col = 0;
			m_dwType = (uint)enumTYWipeSortType.enumTYWipeSortTypeString;
			m_sorting = sorting;
		}


		}

	}
