/*
 * Intercepts one window message in the application's message loop and passes it to a GUIDlgSafe
 * owner. It also holds a reference on a native TLSOwner, taken in the constructor and released on
 * dispose.
 */
using System;
using System.Windows.Forms;

namespace SELVONOR
{
	public class LSMessageFilter : IMessageFilter, IDisposable
	{
		private GUIDlgSafe FOwner;

		private unsafe TLSOwner* m_pLSOwner;

		/// <summary>
		/// A null pointer is accepted and skips the reference count, so ReleaseOwner also skips the
		/// release.
		/// </summary>
		public unsafe LSMessageFilter(TLSOwner* pLSOwner, GUIDlgSafe aOwner)
		{
			m_pLSOwner = pLSOwner;
			if (m_pLSOwner != null)
			{
				// Paired with Module1.ReleaseLSOwner in ReleaseOwner.
				Module1.AddRefLSOwner(m_pLSOwner);
			}
			FOwner = aOwner;
		}

		private unsafe void ReleaseOwner()
		{
			if (m_pLSOwner != null)
			{
				Module1.ReleaseLSOwner(m_pLSOwner);
			}
			// Clearing the pointer keeps a second Dispose from calling ReleaseLSOwner again.
			m_pLSOwner = null;
		}

		public virtual bool PreFilterMessage(ref Message m)
		{
			bool result = false;
			// Only message 0x7F3 is consumed; returning true keeps it from being dispatched, while
			// other messages return false and pass on.
			if (m.Msg == 0x7F3)
			{
				result = true;
				FOwner.DoShowNormal();
			}
			return result;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseOwner();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
