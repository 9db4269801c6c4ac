/*
 * Filters window messages for one custom message number and, when it arrives, restores the wait
 * form and swallows the message. The constructor takes a reference on the native owner and Dispose
 * returns it, so the filter must be disposed once done.
 */
namespace SELVONOR
{
    using System;
    using System.Windows.Forms;

    public class LSPreMessage : IMessageFilter, IDisposable
    {
        private unsafe TLSOwner* m_pLSOwner;
        private WaitFrm m_pOwner;

        /// <summary>
        /// A null owner is allowed: no reference is taken and none is released later.
        /// </summary>
        public unsafe LSPreMessage(TLSOwner* pLSOwner, WaitFrm pOwner)
        {
            this.m_pLSOwner = pLSOwner;
            if (this.m_pLSOwner != null)
            {
                Module1.AddRefLSOwner(this.m_pLSOwner);
            }
            this.m_pOwner = pOwner;
        }

        public virtual bool PreFilterMessage(ref Message m)
        {
            bool ret = false;
            // Returning true stops this message from being dispatched; all other messages pass
            // through.
            if (m.Msg == 0x7f3)
            {
                ret = true;
                this.m_pOwner.DoShowNormal();
            }
            return ret;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only explicit disposal releases the owner, since no finalizer calls this.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ReleaseOwner();
            }
        }

        private unsafe void ReleaseOwner()
        {
            if (this.m_pLSOwner != null)
            {
                Module1.ReleaseLSOwner(this.m_pLSOwner);
            }
            // Clearing the pointer keeps a second Dispose from calling ReleaseLSOwner again, so the count
            // drops once per AddRefLSOwner.
            this.m_pLSOwner = null;
        }
    }
}
